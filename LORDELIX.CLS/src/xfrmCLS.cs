/*
 * Shows a patient's header details, a catalog of orderable tests, the orders already saved and a
 * pending list of new orders. Clicking Add fetches doctor, diagnosis and location values into
 * string fields and sets isInsert, so double-clicking catalog rows builds pending rows from those
 * fields and the catalog row. Save passes the pending table to adapters.insertCanLamSang and
 * reloads. The EMR button quotes the codes and ids of checked saved orders, fetches a JSON message
 * through adapters.getCLSIPC and broadcasts it on an IPC channel. Button captions and isInsert
 * together hold the form's mode.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using LORDELIX.CLS.Classes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Xml;
using Mirth.Wsinbox.NetClient.Implmentation;
using System.Dynamic;
using Clas.Emr.Ipc.Net.Messaging;
using Clas.Emr.Ipc.Net.Commands;
using Clas.Emr.Ipc.Net.Samples;
using Clas.iMedicalRecord;
using System.Runtime.InteropServices;
using Feri.BLL;
using Newtonsoft.Json;
using System.Data.Common;
using Npgsql;
using Newtonsoft.Json.Linq;
namespace LORDELIX.CLS
{
    public partial class xfrmCLS : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Still null when loadThongTin first passes it to getThongTin; that call then sets it from
        /// the returned makb, and every new row and the insert use that value.
        /// </summary>
        private string strMaKB { get; set; }
        #region "GLOBAL"
        /// <summary>
        /// Pending new orders. loadChiDinhCLS re-clones it from the saved-orders table, so it is
        /// empty after every reload and has the same columns.
        /// </summary>
        DataTable dtChiDinhCLS;
        string strMaDV, strMaPhong, strBuong, strGiuong;
        string strMaDT, strThangKT, strNamKT, strMaICD, strKQCDoan, strMaICDP, strKQCDoanP, strMaThe;
        string msg;
        string patientNo, emrNo, documentName, documentNo;
        string query;
        /// <summary>
        /// tid and gid are filled only in the EMR branch of Button_Click, just before getCLSIPC.
        /// </summary>
        string tid, gid, strMaBN, strMaBA;
        Classes.Adapters adapters = new Classes.Adapters();
        Adapters dhadapter = new Adapters();
        /// <summary>
        /// Saved orders for strMaBN/strMaBA, bound to dgChiTiet; its schema is the template for
        /// dtChiDinhCLS.
        /// </summary>
        DataTable dtCLSDaCo = new DataTable();

        /// <summary>
        /// Lets a catalog double-click add rows. Only Add's start branch sets it true; save, cancel
        /// and Edit all set it false.
        /// </summary>
        bool isInsert = false;

        /// <summary>
        /// Captured once when the form is built, so getCLSIPC receives the time the form opened,
        /// not the time of the click.
        /// </summary>
        string documentDate = DateTime.Now.ToString();
        string dcdate = DateTime.Now.ToString();
        #endregion "GLOBAL"
        #region LOAD FORM        
        public xfrmCLS(string pmabn, string pmaba)
        {
            InitializeComponent();
            strMaBN = pmabn;
            strMaBA = pmaba;
        }
        /// <summary>
        /// Header info loads before the grids. If any step throws, the full exception text is shown
        /// and the later steps do not run.
        /// </summary>
        private void xfrmCLS_Load(object sender, EventArgs e)
        {
            try
            {
                setButton(2);

                loadDMGioiTinh();
                loadThongTin();
                loadDMCLS();
                loadChiDinhCLS();
            }
            catch (Exception ex)
            {
                Msg.Error(ex.ToString());
            }
        }
        #endregion
        #region FUNCTION CUA FORM
        /// <summary>
        /// Mode 1 turns Add into Save and Edit into Cancel and disables the other buttons; mode 2
        /// restores them. Button_Click branches on the captions "Thêm" and "Sửa", so changing these
        /// texts changes what the buttons do. Any other mode value leaves the buttons as they are.
        /// </summary>
        private void setButton(int mode)
        {
            switch (mode)
            {
                case 1:
                    btnAdd.Text = "Lưu";
                    btnAdd.Image = imglist.Images[2];
                    btnUpdate.Text = "Bỏ qua";
                    btnUpdate.Image = imglist.Images[3];
                    btnToEMR.Enabled = false;
                    btnDelete.Enabled = false;
                    btnClose.Enabled = false;
                    btnDelete.Image = imglist.Images[4];
                    btnClose.Image = imglist.Images[5];
                    break;
                case 2:
                    btnAdd.Text = "Thêm";
                    btnAdd.Image = imglist.Images[0];
                    btnUpdate.Text = "Sửa";
                    btnUpdate.Image = imglist.Images[1];
                    btnToEMR.Enabled = true;                    
                    btnDelete.Enabled = true;
                    btnClose.Enabled = true;
                    btnDelete.Image = imglist.Images[4];
                    btnClose.Image = imglist.Images[5];
                    break;

            }
        }

        private void loadDMGioiTinh()
        {
        }
        private void xfrmCLS_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Dispose();
        }

        #endregion
        #region DANH MUC CLS
        private void loadDMCLS()
        {
            dgDMCLS.DataSource = null;
            dgDMCLS.DataSource = adapters.getDMCLS();
        }
        /// <summary>
        /// Reloads saved orders and replaces the pending table with an empty clone, discarding
        /// unsaved rows; save and cancel both rely on this.
        /// </summary>
        private void loadChiDinhCLS()
        {
            dtCLSDaCo=adapters.getChiDinhCLS(strMaBN,strMaBA);
            dtChiDinhCLS = dtCLSDaCo.Clone();
            dgChiTiet.DataSource = null;
            dgChiTiet.DataSource = dtCLSDaCo;
            dgChiDinhCLS.DataSource = null;
        }
        #endregion
        #region THONG TIN CHI DINH CLS
        private void loadThongTin()
        {
            Hashtable hashThongTin = adapters.getThongTin(strMaBN, strMaBA, strMaKB);
            // Taken if mabn is non-empty or the table holds any entry. A missing ngayvv reaches
            // Convert.ToDateTime as null, which yields DateTime.MinValue.
            if ((hashThongTin["mabn"] == null ? "" : hashThongTin["mabn"].ToString()) != "" || hashThongTin.Count > 0)
            {
                datNgayNV.EditValue = Convert.ToDateTime(hashThongTin["ngayvv"]);
                strMaKB = hashThongTin["makb"]?.ToString();
                // A space is appended to each value: maba "A1" shows as "A1 ". strMaThe and
                // strMaDT keep that space when they are later passed to the insert and copied into
                // rows.
                txtMaBA.Text = hashThongTin["maba"]?.ToString() + " ";
                txtHoLot.Text = hashThongTin["holot"]?.ToString() + " ";
                txtTen.Text = hashThongTin["ten"]?.ToString() + " ";
                txtTuoi.Text = hashThongTin["tuoi"]?.ToString() + " " + hashThongTin["dvttuoi"]?.ToString();
                txtGioiTinh.Text = hashThongTin["sgioitinh"]?.ToString() + " ";
                strMaThe = hashThongTin["mathe"]?.ToString() + " ";
                strMaDT = hashThongTin["madt"]?.ToString() + " ";
            }
            else
            {

                // With no data the admission date falls back to the current time and the text
                // fields to blanks.
                datNgayNV.EditValue = DateTime.Now;
                txtMaBA.Text = " ";
                txtHoLot.Text = " ";
                txtTen.Text = " ";
                txtTuoi.Text = " ";
                txtGioiTinh.Text = "";
                strMaThe = "";
                strMaDT = " ";
            }

        }
        #endregion
        private void dgDMCLS_DoubleClick(object sender, EventArgs e)
        {
            // Acts only in insert mode on a real data row; negative handles, such as the
            // auto-filter row, are ignored.
            if (isInsert == true && gvDMCLS.FocusedRowHandle >= 0)
            {
                short bhyt = Convert.ToInt16(Convert.ToDecimal("0" + gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "bhyt")?.ToString()));
                String kho = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "kho").ToString();
                addCLS();
            }
        }
        private void getIDDIenBien()
        {

            // Sets the doctor boxes and the diagnosis, department, room, bed and period strings
            // that chidinhcls copies into each row and Save passes to the insert. A missing key
            // becomes "".
            Hashtable hash = adapters.getHashIDDienBien(strMaBN, strMaBA);
            if (hash.Count > 0)
            {
                txtMaBS.Text = hash["manv"] == null ? "" : hash["manv"].ToString();
                txtTenBS.Text = hash["hotenbs"] == null ? "" : hash["hotenbs"].ToString();
                txtIDDienBien.Text = hash["iddienbien"] == null ? "" : hash["iddienbien"].ToString();
                strMaICD = hash["maicd"] == null ? "" : hash["maicd"].ToString();
                strKQCDoan = hash["kqcdoan"] == null ? "" : hash["kqcdoan"].ToString();
                strMaICDP = hash["maicdp"] == null ? "" : hash["maicdp"].ToString();
                strKQCDoanP = hash["kqcdoanp"] == null ? "" : hash["kqcdoanp"].ToString();
                strMaDV = hash["madv"] == null ? "" : hash["madv"].ToString();
                strMaPhong = hash["maphong"] == null ? "" : hash["maphong"].ToString();
                strBuong = hash["buong"] == null ? "" : hash["buong"].ToString();
                strGiuong = hash["sogiuong"] == null ? "" : hash["sogiuong"].ToString();
                strThangKT = hash["thangkt"] == null ? "" : hash["thangkt"].ToString();
                strNamKT = hash["namkt"] == null ? "" : hash["namkt"].ToString();
            }
            else
            {
                txtMaBS.Text = "";
                txtTenBS.Text = "";
                txtIDDienBien.Text = "";
                strMaICD = "";
                strKQCDoan = "";
                strMaICDP = "";
                strKQCDoanP = "";
                strMaDV = "";
                // With no result, room, ward and bed become a single space while the other fields
                // become "".
                strMaPhong = " ";
                strBuong = " ";
                strGiuong = " ";
                strThangKT = "";
                strNamKT = "";
            }
        }
        private void addCLS()
        {
            chidinhcls();
        }
        private void chidinhcls()
        {

            // The macls key and sort exist only so DefaultView.Find can spot a test that is
            // already pending. Double-clicking the same test twice leaves one row, but that row is
            // still focused and repriced. The key is removed again afterwards.
            dtChiDinhCLS.PrimaryKey = new DataColumn[] {dtChiDinhCLS.Columns["macls"] };
            dtChiDinhCLS.DefaultView.Sort = "macls asc";
            if (
                 dtChiDinhCLS.DefaultView.Find(gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "macls")) == -1)
            {
                DataRow hangmoi = dtChiDinhCLS.NewRow();
                
                hangmoi["macls"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "macls")?.ToString() ?? "";
                hangmoi["tencls"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "tencls")?.ToString() ?? "";
                hangmoi["soluong"] = 1;
                hangmoi["dichvu"] = 0;
                // Prefixing "0" makes a missing value parse as 0. A value of "1" becomes "01",
                // which is 1, so ptmiengiam is 100; anything else gives 0. A non-numeric value
                // throws.
                hangmoi["miengiam"] = Convert.ToInt32("0" + gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "miengiam")?.ToString());
                if (Convert.ToInt32(hangmoi["miengiam"]) == 1) hangmoi["ptmiengiam"] = 100; else hangmoi["ptmiengiam"] = 0;
                hangmoi["tinhtrang"] = 0;  // 	0-chua thuc hien
                hangmoi["thuphi"] =0 ;
                hangmoi["bhyt"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "bhyt");
                hangmoi["bhyt_tam"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "bhyt");
                hangmoi["tile2"] = 100;
                hangmoi["tile_tam"] = 100;
                hangmoi["chiphint"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "chiphint");
                hangmoi["ktcao"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "ktcao");
                hangmoi["ldanh"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "ldanh");
                hangmoi["pttraituyen"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "pttraituyen");
                hangmoi["giabh"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "giabh");
                hangmoi["giabhdm"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "giabh");
                hangmoi["giadan"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "giadan");
                hangmoi["giadv"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "giadv");
                // A provisional value; tinhTien overwrites thanhtien right after with quantity
                // times the catalog giadan.
                hangmoi["thanhtien"] = hangmoi["giabh"];
                // Copies the new row's own giausd column, not a catalog value.
                hangmoi["thanhtienusd"] = hangmoi["giausd"];
                hangmoi["macha"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "macha")?.ToString() ?? ""; 
                hangmoi["manv"] = txtMaBS.Text;
                hangmoi["laybo"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "laybo");
                // Numbered from the pending grid's row count before rebinding: with 2 pending rows
                // the new one gets stt 3.
                hangmoi["stt"] = Convert.ToInt16(gvChiDinhCLS.RowCount) + 1;
                hangmoi["trangthai"] = 1;
                hangmoi["thuphi"] =0 ;
                hangmoi["maloai"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "maloai");
                hangmoi["kho"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "kho")?.ToString() ?? "";
                hangmoi["mabn"] = strMaBN;
                hangmoi["maba"] = strMaBA;
                hangmoi["makb"] = strMaKB;
                hangmoi["madv"] = strMaDV;
                hangmoi["madv_dichvu"] = strMaDV;
                hangmoi["maphong"] = strMaPhong;
                hangmoi["madt"] = strMaDT;
                hangmoi["madttam"] = strMaDT;
                hangmoi["thangkt"] = strThangKT;
                hangmoi["namkt"] = strNamKT;
                hangmoi["dath"] = 0;
                hangmoi["thuchien"] = gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "thuchien");
                hangmoi["buong"] = strBuong;
                hangmoi["giuong"] = strGiuong;

                dtChiDinhCLS.Rows.Add(hangmoi);
                // After AcceptChanges the new row's RowState is Unchanged, not Added.
                dtChiDinhCLS.AcceptChanges();
            }
            dtChiDinhCLS.PrimaryKey = null;
            
            dgChiDinhCLS.DataSource = dtChiDinhCLS;
            // tinhTien prices the focused pending row: the one of the test just chosen.
            gvChiDinhCLS.FocusedRowHandle = dtChiDinhCLS.DefaultView.Find(gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "macls"));
            tinhTien();
            dgChiDinhCLS.Refresh();
        }
        /// <summary>
        /// Takes its prices from the focused catalog row, not from the pending row. Quantity is
        /// fixed at 1 and the discount percent and amount at 0. Example: giadan 150000 gives
        /// thanhtien 150000, ptmiengiam 0 and thanhtienmg 0; a missing giadan parses as 0.
        /// </summary>
        private void tinhTien()
        {
            dgChiDinhCLS.Refresh();
          
            decimal dDisCount = 0;
            decimal dFeeDM = 0;
            decimal dPriceUSD;
            decimal dQuantity = Decimal.One;
            // The "0" prefix turns a null or empty cell into "0". A negative value such as "-5"
            // becomes "0-5" and fails to parse.
            decimal dPrice = Convert.ToDecimal("0" + gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "giadan")?.ToString());
            decimal dPriceBHUSD=0;
            decimal vPerCentBH=0;
            decimal dTienMG = 0;
            decimal dblPriceHitech = Convert.ToDecimal("0" + gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "giabh")?.ToString());
            decimal dPriceDM=0;
            object isHitech = Convert.ToDecimal("0" + gvDMCLS.GetRowCellValue(gvDMCLS.FocusedRowHandle, "thuphi")?.ToString());

                if (dQuantity <= 0)
                    return;

                if (vPerCentBH < 0 || vPerCentBH > 100)
                {
                    Msg.Warn("Tỉ lệ miễn giảm không hợp lệ.");
                    gvChiDinhCLS.SetRowCellValue(gvChiDinhCLS.FocusedRowHandle, "ptmiengiam", 0);
                    return;
                }
                if ((dTienMG < 0) || (dTienMG > dblPriceHitech))
                {
                Msg.Warn("Tỉ lệ miễn giảm không hợp lệ.");
                    gvChiDinhCLS.SetRowCellValue(gvChiDinhCLS.FocusedRowHandle, "thanhtienmg", 0);
                    return;
                }

                // Replaces the giabh read above with quantity times giadan, so the row is charged
                // at the giadan price.
                dblPriceHitech = dQuantity * dPrice;
                dPriceUSD = dQuantity * dPriceBHUSD;
                if (vPerCentBH > 0)
                {
                    dDisCount = dQuantity * dPrice * (vPerCentBH / 100);
                }
                else
                {
                    dDisCount = 0;
                }
                if(Convert.ToBoolean(isHitech))
                {
                    dPriceDM = 0;
                    dFeeDM = 0;
                }
                else
                {
                    dFeeDM = dPriceDM * dQuantity;
                }


            // Writes go through the grid into the focused row of dtChiDinhCLS, the row chidinhcls
            // just focused by its macls.
            gvChiDinhCLS.SetRowCellValue(gvChiDinhCLS.FocusedRowHandle, "soluong", dQuantity);
            gvChiDinhCLS.SetRowCellValue(gvChiDinhCLS.FocusedRowHandle, "thanhtien", dblPriceHitech);
            gvChiDinhCLS.SetRowCellValue(gvChiDinhCLS.FocusedRowHandle, "thanhtienusd", dPriceUSD);
            gvChiDinhCLS.SetRowCellValue(gvChiDinhCLS.FocusedRowHandle, "ptmiengiam", vPerCentBH);
            gvChiDinhCLS.SetRowCellValue(gvChiDinhCLS.FocusedRowHandle, "thanhtienmg", dDisCount);
            gvChiDinhCLS.SetRowCellValue(gvChiDinhCLS.FocusedRowHandle, "chenhlech", 0);

            dgChiDinhCLS.Update();

        }
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // One handler serves every button. It branches on the sender's Name property, read
                // by reflection, so renaming a button in the designer breaks its case.
                string strName=sender.GetType().GetProperty("Name").GetValue(sender,null)?.ToString() ?? "";
                switch (strName)
                {
                    case "btnAdd":
                        // "Thêm" starts an entry. Both dates take the system date from dhadapter,
                        // and getIDDIenBien loads the values new rows need before isInsert enables
                        // adding.
                        if (btnAdd.Text == "Thêm")
                        {
                            datNgayLap.EditValue = dhadapter.getDateSYS();
                            datNgayTH.EditValue = datNgayLap.EditValue;
                            getIDDIenBien();
                            isInsert = true;
                            setButton(1);
                         }
                        else
                        {
                            // Sends every pending row together with the header values. If it
                            // throws, the catch shows the error and the form stays in edit mode
                            // with the pending rows kept; on success the reload clears them.
                            adapters.insertCanLamSang(strMaBN, strMaBA, strMaKB, 1, strMaDT, strMaDV, strMaDV, strMaPhong, Convert.ToDateTime(datNgayLap.EditValue), txtMaBS.Text, "admin", "EMR", strThangKT, strNamKT, strMaICD, strKQCDoan, strMaICDP, strKQCDoanP, strMaThe, txtIDDienBien.Text, 0, Convert.ToDateTime(datNgayTH.EditValue), strBuong, strGiuong,0,"", txtIDDienBien.Text, dtChiDinhCLS);
                            loadChiDinhCLS();
                            isInsert = false;
                            setButton(2);

                        }
                        break;
                    case "btnUpdate":
                        // Edit enters mode 1 with isInsert false, so double-clicks add nothing.
                        // The other branch is Cancel: reloading discards the pending rows.
                        if (btnUpdate.Text == "Sửa")
                        {
                            isInsert = false;
                            setButton(1);
                        }
                        else
                        {
                            loadChiDinhCLS();
                            isInsert = false;
                            setButton(2);
                        }
                        break;
                    case "btnToEMR":
                        string strCLS = "", strIDCH = "";
                        // Builds quoted, comma-separated lists from the checked rows. Rows with
                        // macls X1, X2 and idchidinh 7, 9 give "'X1','X2'" and "'7','9'". Group
                        // rows are not DataRowView and are skipped.
                        int[] selectedRowHandles = gvChiTiet.GetSelectedRows();
                        for (int i = 0; i < selectedRowHandles.Length; i++)
                        {
                            int selectedRowHandle = selectedRowHandles[i];
                            object row = gvChiTiet.GetRow(selectedRowHandle);
                            if (!(row is DataRowView)) continue;
                            if(strCLS=="") strCLS = "'"+ (row as DataRowView).Row["macls"].ToString()+"'"; else strCLS = strCLS + ",'" + (row as DataRowView).Row["macls"].ToString() + "'";
                            if(strIDCH=="") strIDCH = "'" + (row as DataRowView).Row["idchidinh"].ToString() + "'"; else strIDCH = strIDCH + ",'" + (row as DataRowView).Row["idchidinh"].ToString() + "'";
                        }
                        // Without a checked data row nothing is requested or sent.
                        if (strCLS == "")
                        {
                            Msg.Warn("Chưa chọn cận lâm sàng");
                            return;
                        }
                        msg = "meorders";
                        patientNo = strMaBN;
                        emrNo = strMaBA;
                        documentName = "meorders";
                        // With strMaBN "BN1" and strMaBA "BA2" this gives "meorders_BN1_BA2".
                        documentNo = "meorders_" + strMaBN + "_" + strMaBA;
                        query = "{ }";

                        tid = "123456";
                        gid = "2122ffd7-3a5d-4688-9516-a6e318759b14";
                        DataTable dtCLSIPC = adapters.getCLSIPC(patientNo, emrNo, msg, documentName, documentNo, documentDate, query, tid, gid, strCLS,strIDCH);

                        int jsonColumn = 0;
                        string msgconst="";
                        // The loop keeps only the last row's first column; earlier rows are
                        // overwritten.
                        for (int i = 0; i < dtCLSIPC.Rows.Count; i++)
                        {
                            msgconst = dtCLSIPC.Rows[i][jsonColumn].ToString();
                        }

                        // Text that is not a JSON object throws here, and the outer catch shows
                        // the error, so nothing is broadcast.
                        var json = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(msgconst);

                        // Convert to a human readable string
                        string output = Newtonsoft.Json.JsonConvert.SerializeObject(json, Newtonsoft.Json.Formatting.Indented);

                        Msg.Info(output);
                        // The same indented text shown to the user is sent, with type "Json", on
                        // the named channel.
                        Clas.Emr.Ipc.Net.Messaging.IpcBroadcast.SendToChannel("HIS-TO-EMR-CHANNEL", output, "Json");

                        break;                    
                    case "btnClose":
                        // Closing raises FormClosing, whose handler disposes the form.
                        this.Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                Msg.Error(ex.ToString());
            }

        }
    }   

}
