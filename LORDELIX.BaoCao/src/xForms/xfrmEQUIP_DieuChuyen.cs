/*
 * Shows the transfer records returned by xEquip.getDieuChuyen for _makhoa in the grid and binds
 * the seven text boxes to that same source, so the selected row fills them. Both buttons share
 * Button_Click, which reads the current mode from btnMove's and btnPrint's captions; setButtonEnum
 * sets those captions along with _status. In Add mode, leaving txtMaTS or txtMaDVCD looks up the
 * typed code and falls back to a FrmDanhMuc picker. Saving sends the boxes, plus the sohd and stt
 * built when Add began, to insertDieuChuyenTS, then reloads and rebinds.
 */
using System;
using System.Collections;
using System.Data;
using LORDELIX.Forms;
using LORDELIX.Classes;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using LORDELIX.Common;

namespace LORDELIX.BaoCao.xForms
{
    public partial class xfrmEQUIP_DieuChuyen : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Limits the grid list, the direct asset lookup and the asset picker's madv filter.
        /// </summary>
        private string _makhoa;
        private string taikhoan;
        private string tenmay;
        private string loaixn;
        private string thangkt;
        private string namkt;
        /// <summary>
        /// sohd and stt are set when Add mode starts and are read back on save, so they belong to
        /// one entry cycle.
        /// </summary>
        private string sohd = "";
        private string stt;
        /// <summary>
        /// _status gates both Leave handlers: their lookups run only while it is Add.
        /// </summary>
        private enum status { Load, Add, Edit, Save, Abort, Print }
        private status _status;
        xAdaptersBC xadaptersbc = new xAdaptersBC();
        xEquip xEquip = new xEquip();
        public xfrmEQUIP_DieuChuyen(string pmakhoa, string ptaikhoan, string ptenmay, string ploaixn, string pthangkt, string pnamkt)
        {
            InitializeComponent();
            _makhoa = pmakhoa;
            taikhoan = ptaikhoan;
            tenmay = ptenmay;
            loaixn = ploaixn;
            thangkt = pthangkt;
            namkt = pnamkt;
        }
        /// <summary>
        /// setButtonEnum must run first because Button_Click branches on the captions it sets.
        /// loadData must come before DataBinding, since the bindings attach to whatever
        /// dgLuoi.DataSource holds at that moment.
        /// </summary>
        private void xfrmEQUIP_DieuChuyen_Load(object sender, EventArgs e)
        {
            try
            {
                setButtonEnum(status.Load);
                setStatus(false);
                loadData();
                DataBinding();
            }
            catch (Exception ex)
            {
                Msg.ErrorEx(ex);
            }
        }
        /// <summary>
        /// The source is set to null first so the grid drops the old source before the fresh table
        /// is assigned.
        /// </summary>
        private void loadData()
        {
            dgLuoi.DataSource = null;
            dgLuoi.DataSource = xEquip.getDieuChuyen(_makhoa);
        }
        /// <summary>
        /// Each Clear is needed because WinForms throws if a second binding targets the same Text
        /// property. This is called again after every reload so the boxes follow the new table
        /// rather than the old one.
        /// </summary>
        private void DataBinding()
        {
            this.txtMaTS.DataBindings.Clear();
            this.txtTenTS.DataBindings.Clear();
            this.txtMaDVSD.DataBindings.Clear();
            this.txtTenDVSD.DataBindings.Clear();
            this.txtMaDVCD.DataBindings.Clear();
            this.txtTenDVCD.DataBindings.Clear();
            this.txtGhiChu.DataBindings.Clear();


            this.txtMaTS.DataBindings.Add("Text", dgLuoi.DataSource, "mats");
            this.txtTenTS.DataBindings.Add("Text", dgLuoi.DataSource, "tents");
            this.txtMaDVSD.DataBindings.Add("Text", dgLuoi.DataSource, "madvbd");
            this.txtTenDVSD.DataBindings.Add("Text", dgLuoi.DataSource, "tendvbd");
            this.txtMaDVCD.DataBindings.Add("Text", dgLuoi.DataSource, "madvchuyen");
            this.txtTenDVCD.DataBindings.Add("Text", dgLuoi.DataSource, "tendvchuyen");
            this.txtGhiChu.DataBindings.Add("Text", dgLuoi.DataSource, "ghichu");
        }
        /// <summary>
        /// Called when Add mode starts so the entry begins with empty boxes in place of the
        /// selected row's values.
        /// </summary>
        private void ClearText()
        {
            this.txtMaTS.Text = "";
            this.txtTenTS.Text = "";
            this.txtMaDVSD.Text = "";
            this.txtTenDVSD.Text = "";
            this.txtMaDVCD.Text = "";
            this.txtTenDVCD.Text = "";
            this.txtGhiChu.Text = "";
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, and turns null
        /// into an empty string; for example, a'b becomes a''b.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        /// <summary>
        /// The mode is read from each button's caption, not from _status, so any caption change has
        /// to stay in step with setButtonEnum.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                string name = sender.GetType().GetProperty("Name").GetValue(sender, null)?.ToString() ?? "";
                switch (name)
                {
                    case "btnMove":
                        // This caption is the browse-mode text that setButtonEnum gives for Load,
                        // Save and Abort. In Add mode it reads "Lưu", which sends control to the
                        // save branch.
                        if (btnMove.Text.Equals("Điều chuyển thiết bị"))
                        {
                            setButtonEnum(status.Add);
                            setStatus(true);
                            ClearText();
                            txtMaTS.Focus();
                            stt = this.xEquip.GenerateSoHD(thangkt,namkt,loaixn)?.ToString() ?? "";
                            // Example: tenmay "M1", loaixn "dc", stt "7", thangkt "3", namkt "9"
                            // give "M1.DC.00007/39". PadLeft only pads, so an stt longer than five
                            // characters is kept whole.
                            sohd = tenmay + "." + loaixn.ToUpper() + "." + stt.PadLeft(5, '0') + "/" + thangkt + namkt;
                        }
                        else
                        {
                            // Only the two code boxes are required. The names and the source unit
                            // come from the lookups, and the note may be empty.
                            if (this.txtMaTS.Text == "")
                            {
                                Msg.Warn("Chưa chọn tài sản để chuyển!");
                                return;
                            }
                            if (this.txtMaDVCD.Text == "")
                            {
                                Msg.Warn("Chưa chọn đơn vị chuyển đến!");
                                return;
                            }
                            xEquip.insertDieuChuyenTS(sohd,stt,this.txtMaTS.Text,this.txtMaDVSD.Text,this.txtMaDVCD.Text,this.txtGhiChu.Text,"",thangkt,namkt,loaixn,tenmay,taikhoan);
                            // After the insert the form returns to browse mode, and the reload and
                            // rebind make the new record appear in the grid.
                            setButtonEnum(status.Save);
                            setStatus(false);
                            loadData();
                            DataBinding();
                        }
                        break;
                    case "btnPrint":
                        // In browse mode this only sets _status to Print; the captions and images
                        // stay as they are.
                        if (btnPrint.Text.Equals("In ấn"))
                        {
                            setButtonEnum(status.Print);
                        }
                        else
                        {
                            // The Add-mode caption of this button leads here. The form returns to
                            // browse mode and reloads, which discards whatever was typed.
                            setButtonEnum(status.Abort);
                            setStatus(false);
                            loadData();
                            DataBinding();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Msg.ErrorEx(ex);
            }
        }
        /// <summary>
        /// Only the three boxes the user fills in are toggled. The name boxes and txtMaDVSD stay
        /// read-only because of their designer settings.
        /// </summary>
        private void setStatus(bool status)
        {
            Common.Common.setStatusControl(txtMaTS, status);
            Common.Common.setStatusControl(txtMaDVCD, status);
            Common.Common.setStatusControl(txtGhiChu, status);
        }
        /// <summary>
        /// Load, Save and Abort give identical captions and images. Add swaps both buttons to their
        /// save and cancel forms. The image indexes follow the key order set on imglist.
        /// </summary>
        private void setButtonEnum(status status)
        {
            switch (status)
            {
                case status.Load:
                    _status = status.Load;
                    btnMove.ImageOptions.Image = imglist.Images[0];
                    btnPrint.ImageOptions.Image = imglist.Images[3];
                    btnMove.Text = "Điều chuyển thiết bị";
                    btnPrint.Text = "In ấn";
                    break;
                case status.Add:
                    _status = status.Add;
                    btnMove.ImageOptions.Image = imglist.Images[1];
                    btnPrint.ImageOptions.Image = imglist.Images[2];
                    btnMove.Text = "Lưu";
                    btnPrint.Text = "Bỏ qua";
                    break;
                case status.Save:
                    _status = status.Save;
                    btnMove.ImageOptions.Image = imglist.Images[0];
                    btnPrint.ImageOptions.Image = imglist.Images[3];
                    btnMove.Text = "Điều chuyển thiết bị";
                    btnPrint.Text = "In ấn";
                    break;
                case status.Abort:
                    _status = status.Abort;
                    btnMove.ImageOptions.Image = imglist.Images[0];
                    btnPrint.ImageOptions.Image = imglist.Images[3];
                    btnMove.Text = "Điều chuyển thiết bị";
                    btnPrint.Text = "In ấn";
                    break;
                case status.Print:
                    _status = status.Print;
                    break;
            }
        }
        /// <summary>
        /// A direct lookup is tried first. The picker opens only when it returns null or an empty
        /// mats.
        /// </summary>
        private void txtMaTS_Leave(object sender, EventArgs e)
        {
            if (_status == status.Add)
            {
                Hashtable hs = xEquip.getThietBiKhoa(_makhoa,0, 1, 0, "01", this.txtMaTS.Text);
                if (hs == null || (hs["mats"]?.ToString() ?? "") == "")
                {
                    // The picker lists rows from this unit only. COALESCE makes a NULL flag count
                    // as 0 and a NULL madv count as ''.
                    var sql = " SELECT a.mats, a.tents, a.madv, c.tendv FROM  equip.dmtaisan a LEFT JOIN current.dmdonvi c on a.madv = c.madv WHERE COALESCE(a.phanbo,0) = 1 AND COALESCE(a.ts,0) = 0 AND COALESCE(a.thanhly,0) = 0 AND COALESCE(a.duyet,0) = 1";
                    sql = sql + " AND COALESCE(a.madv,'') = '" + SqlText(_makhoa) + "'";
                    sql = sql + " ORDER BY a.mats ";
                    DataTable dtDanhMuc = this.xadaptersbc.getDanhMuc(sql);
                    FrmDanhMuc fDanhMuc = new FrmDanhMuc(dtDanhMuc, "Danh mục tài sản", new string[] { "Mã số", "Tên tài sản","Mã khoa","Tên khoa" });
                    fDanhMuc.gviewDanhMuc.Columns["mats"].Width = 20;
                    fDanhMuc.ShowDialog();
                    if (fDanhMuc.drResult != null)
                    {
                        this.txtMaTS.Text = fDanhMuc.drResult["mats"]?.ToString() ?? "";
                        this.txtTenTS.Text = fDanhMuc.drResult["tents"]?.ToString() ?? "";
                        this.txtMaDVSD.Text = fDanhMuc.drResult["madv"]?.ToString() ?? "";
                        this.txtTenDVSD.Text = fDanhMuc.drResult["tendv"]?.ToString() ?? "";
                    }
                    else
                    {
                        // If the picker is closed without a choice, all four asset boxes are
                        // cleared. Focus still moves on to txtMaDVCD below.
                        this.txtMaTS.Text = "";
                        this.txtTenTS.Text = "";
                        this.txtMaDVSD.Text = "";
                        this.txtTenDVSD.Text = "";
                    }
                }
                else
                {
                    // The unit name is read from key tendvsd here, while the picker row uses
                    // tendv.
                    this.txtMaTS.Text = hs["mats"]?.ToString() ?? "";
                    this.txtTenTS.Text = hs["tents"]?.ToString() ?? "";
                    this.txtMaDVSD.Text = hs["madv"]?.ToString() ?? "";
                    this.txtTenDVSD.Text = hs["tendvsd"]?.ToString() ?? "";
                }
                this.txtMaDVCD.Focus();
            }
        }
        /// <summary>
        /// Fills the destination boxes. The picker opens when the typed code is unknown, empty, or
        /// equal to txtMaDVSD; for example, typing the source code "K1" when txtMaDVSD is "K1"
        /// opens a list with loaidv 1 that excludes K1. Cancelling the picker clears both
        /// destination boxes.
        /// </summary>
        private void DisplayPhongBan()
        {
            Hashtable hs = xEquip.getKhoa(this.txtMaDVCD.Text);
            if (hs == null || (hs["madv"]?.ToString() ?? "") == "" || (hs["madv"]?.ToString() ?? "") == this.txtMaDVSD.Text)
            {
                String sqlDM = "SELECT a.madv, a.tendv FROM  current.dmdonvi a WHERE COALESCE(a.loaidv,0) = 1 and a.madv not in ('" + SqlText(this.txtMaDVSD.Text) + "') ORDER BY a.madv ";
                DataTable dtDM = xadaptersbc.getDanhMuc(sqlDM);
                FrmDanhMuc fhDM = new FrmDanhMuc(dtDM, "Danh mục phòng ban", new string[] { "Mã số", "Tên phòng ban" });
                fhDM.gviewDanhMuc.Columns["madv"].Width = 20;
                fhDM.ShowDialog();
                if (fhDM.drResult != null)
                {
                    this.txtMaDVCD.Text = fhDM.drResult["madv"]?.ToString() ?? "";
                    this.txtTenDVCD.Text = fhDM.drResult["tendv"]?.ToString() ?? "";
                }
                else
                {
                    this.txtMaDVCD.Text = "";
                    this.txtTenDVCD.Text = "";
                }
            }
            else
            {
                this.txtMaDVCD.Text = hs["madv"]?.ToString() ?? "";
                this.txtTenDVCD.Text = hs["tendv"]?.ToString() ?? "";
            }

        }
        /// <summary>
        /// Outside Add mode the boxes are bound to grid rows, so no lookup runs here.
        /// </summary>
        private void txtMaDVCD_Leave(object sender, EventArgs e)
        {
            if (_status == status.Add)
            {
                DisplayPhongBan();
            }
        }
        /// <summary>
        /// All seven text boxes share this handler; it passes the key event and layoutControl1 to
        /// Common.OnControlKeyDown.
        /// </summary>
        private void devKeydown(object sender, KeyEventArgs e)
        {
            LORDELIX.Common.Common.OnControlKeyDown(sender, e, layoutControl1);
        }
    }
}
