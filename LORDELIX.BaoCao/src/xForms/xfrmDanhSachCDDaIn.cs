/*
 * Lists locked records on two tabs and lets the user unlock the focused one. The constructor
 * stores the filter and user values. Load calls loadData, which binds the conversion grid to
 * getDSChuyenDoi_DaKhoa and the other-export grid to getDSXuatKhac_DaKhoa. Both buttons share
 * Button_Click, which dispatches on the sender's Name. Unlock acts on whichever tab is selected,
 * calls the matching update adapter, then reloads both grids. Exceptions in Load and clicks are
 * shown through Msg.Error instead of propagating.
 */
using System;
using System.Windows.Forms;
using LORDELIX.Classes;
using LORDELIX.BHYT.GiamDinhKPLamSan;
using System.Data;

namespace LORDELIX.BaoCao.xForms
{
    public partial class xfrmDanhSachCDDaIn : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Values set once in the constructor and reused by every adapter call in loadData and
        /// Button_Click.
        /// </summary>
        private string madv;
        private string thangkt;
        private string namkt;
        private string dain;
        private string username;
        private string tenmay;
        /// <summary>
        /// Current grid data, read by Button_Click for its row-count checks; null until loadData
        /// has run.
        /// </summary>
        private DataTable dtSL;
        private DataTable dtXK;
        private int noitru = 0;
        private string matutuc;

        xAdaptersBC xadaptersbc = new LORDELIX.Classes.xAdaptersBC();
        Adapters adapters = new Adapters();

        public xfrmDanhSachCDDaIn(string pmadv, string pthangkt,string pnamkt, string pdain, string pusername, string ptenmay, int pNoiTru, string pmatutruc)
        {
            InitializeComponent();
            madv = pmadv;
            thangkt = pthangkt;
            namkt = pnamkt;
            dain = pdain;
            username = pusername;
            tenmay = ptenmay;
            noitru = pNoiTru;
            matutuc = pmatutruc;
        }

        private void xfrmDanhSachCDDaIn_Load(object sender, EventArgs e)
        {
            try
            {
                loadData();
            }
            catch (Exception ex)
            {
                Msg.Error("Thông báo lỗi", ex);
            }
        }

        private void loadData()
        {
           
            dtSL = new DataTable();
            dgDS.DataSource = null;
            // Conversion rows are filtered by all stored values, including dain, noitru and
            // matutuc.
            dtSL = xadaptersbc.getDSChuyenDoi_DaKhoa(madv,thangkt,namkt,dain,noitru,matutuc);
            dgDS.DataSource = dtSL;
            
            dtXK = new DataTable();          
            // This query takes only madv, thangkt and namkt, with fixed 1 and 1 in place of the
            // other stored filters.
            dtXK = xadaptersbc.getDSXuatKhac_DaKhoa(madv, thangkt, namkt, 1,1);
            dgXuatKhac.DataSource = dtXK;
          
        }

        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads Name by reflection so one handler serves both buttons; a null Name becomes
                // "" and matches no case.
                string name = sender.GetType().GetProperty("Name").GetValue(sender, null) == null ? "" : sender.GetType().GetProperty("Name").GetValue(sender, null).ToString();
                switch (name)
                {
                    case "btnMoKhoa":                        
                        if(xTabMoKhoa.SelectedTabPage == xtabChuyenDoi)
                        {
                            // Stops with a warning before GetFocusedRowCellValue is reached on an
                            // empty grid.
                            if(dtSL.Rows.Count.Equals(0))
                            {
                                Msg.Warn("Không có số liệu!");
                                return;
                            }

                            if (Msg.Confirm("Thông báo", "Anh (chị) có muốn mở khóa số tổng hợp này không ?"))
                            {
                                // The unlocked record is the grid's focused row, not a checked
                                // selection.
                                string soctcd = vDs.GetFocusedRowCellValue("soctcd").ToString();
                                xadaptersbc.Update_Dain_ChuyenDoi(soctcd, "", username, tenmay, matutuc);
                                Msg.Info("Đã mở khóa số tổng hợp: " + soctcd);
                                // loadData rebinds both grids, so the other tab also shows fresh
                                // data after an unlock.
                                loadData();
                                xTabMoKhoa.SelectedTabPage = xtabChuyenDoi;
                            }
                        }
                        else
                        {
                            if (dtXK.Rows.Count.Equals(0))
                            {
                                Msg.Warn("Không có số liệu!");
                                return;
                            }

                            if (Msg.Confirm("Thông báo", "Anh (chị) có muốn mở khóa chứng từ này không ?"))
                            {
                                string sohd = gvXK.GetFocusedRowCellValue("sohd").ToString();                               
                                xadaptersbc.Update_Dain_XuatKhac(sohd, 0, username, tenmay);
                                Msg.Info("Đã mở khóa số chứng từ: " + sohd);
                                // Here the tab is reselected before reloading, the reverse of the
                                // conversion branch; both grids are rebound either way.
                                xTabMoKhoa.SelectedTabPage = xtabXuatKhac;
                                loadData();                                
                            }
                           
                        }
                        break;
                        

                    case "btnClose":
                        this.Close();
                        break;
                }
            }
            catch (Exception ex)
            {

                Msg.Error("Thông báo lỗi", ex);
            }
        }

    }
}
