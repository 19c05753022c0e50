/*
 * Shows one patient's vital-sign records in a read-only grid and prints them as paged report
 * sheets. On Load, getThongTin fills the string fields with patient details and hospital names
 * from Adapters, and then getCNSong loads the vital-sign table into the grid using the record
 * keys. Button_Click handles all three buttons by control Name. The edit and print buttons switch
 * between a view mode and an edit mode, and setButton records that mode in their captions.
 * Printing reuses the header strings from getThongTin, so those fields must be loaded before any
 * print.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using InputUtilities.EMR.Classes;
using InputUtilities.EMR.Reports;

namespace InputUtilities.EMR.xForms
{
    public partial class xfrm25NoitruYHCT_05CNSong : UserControl
    {
        /// <summary>
        /// One report helper is shared by every print. setNew is called on it before each report's
        /// parameters are set.
        /// </summary>
        private xfrmReports rpXtra = new xfrmReports();
        private InputUtilities.EMR.Classes.Adapters adapters = new InputUtilities.EMR.Classes.Adapters();//Sử dụng các hàm chứa các query

        #region Khởi Tạo Class
        //------- Declaration lớp dữ liệu ------------------
        //Khái báo biến thông tin chung
        string
            soyt,
            benhvien,
            strMaBN,
            strMaBA,
            strMaKB,
            strMaHSBA,
            strTenHSBA,
            strTaiKhoan,
            strHoTen,
            strTuoi,
            strDVTuoi,
            strNgsinh,
            strGioiTinh,
            strKQCDoan,
            strKQCDoanP,
            strBuong,
            strGiuong,
            strSoluu;

        // Khái báo dataTable
        private DataTable
            dtCNSong;

        int iNamSinh = 0;
        #endregion
        //----- Khơi tạo ----------------
        public xfrm25NoitruYHCT_05CNSong(string pMaBN, string pMaBA, string pMaKB, string pTaiKhoan)
        {
            // The four keys are only stored here. getThongTin may replace the first three with
            // values from its query, or with empty strings.
            InitializeComponent();
            strMaBN = pMaBN;
            strMaBA = pMaBA;
            strMaKB = pMaKB;
            strTaiKhoan = pTaiKhoan;
        }
        //	---------Load Form-----------
        private void xfrm25NoitruYHCT_05CNSong_Load(object sender, EventArgs e)
        {
            try
            {
                // getThongTin must run first because it can overwrite strMaBN, strMaBA and
                // strMaKB, which getCNSong then passes to its query.
                getThongTin();
                getCNSong();
            }
            catch (Exception ex)
            {
                // An exception in either step is reported here, and the control keeps whatever had
                // loaded before the failure.
                Msg.Error("Thông báo lỗi", ex);
            }
        }

        #region Controls trên form và sự kiện liên quan đến controls trên form
        private void setConTrols(bool flag)
        {
        }
        //-----------------  Xây dựng Buttons trên Form ----------------------
        private void setButton(string ptrangthai)
        {

            // "edit" switches to the Save/Cancel captions, using image slots 1 and 2 (keys
            // Save.png and abort.png), and disables Close. "save" and "abort" restore the same
            // view state. "print" and any unknown value leave the buttons unchanged.
            switch (ptrangthai)
            {
                case "edit":
                    btnEdit.ImageOptions.Image = imglist.Images[1];
                    btnPrint.ImageOptions.Image = imglist.Images[2];
                    btnEdit.Text = "Lưu";
                    btnPrint.Text = "Bỏ qua";
                    btnClose.Enabled = false;
                    break;
                case "save":
                    btnEdit.ImageOptions.Image = imglist.Images[0];
                    btnPrint.ImageOptions.Image = imglist.Images[3];
                    btnEdit.Text = "Cập nhật";
                    btnPrint.Text = "In ấn";
                    btnClose.Enabled = true;
                    break;
                case "abort":
                    btnEdit.ImageOptions.Image = imglist.Images[0];
                    btnPrint.ImageOptions.Image = imglist.Images[3];
                    btnEdit.Text = "Cập nhật";
                    btnPrint.Text = "In ấn";
                    btnClose.Enabled = true;
                    break;
                case "print":
                    break;
            }
        }
        #endregion

        #region Nhóm function xử lý
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // Name is read through reflection, so any sender with a Name property is routed. A
                // null Name becomes "", which matches no case.
                string name = sender.GetType().GetProperty("Name").GetValue(sender, null)?.ToString() ?? "";
                switch (name)
                {
                    case "btnEdit":
                        // When checkUSER returns false, the click ends here and the mode does not
                        // change.
                        if (!adapters.checkUSER(strMaBN, strMaBA, strMaKB, strTaiKhoan)) return;
                        // The caption acts as the mode flag. "Cập nhật" means view mode, and any
                        // other caption (the "Lưu" set by setButton("edit")) takes the save path.
                        if (btnEdit.Text.Equals("Cập nhật"))
                        {
                            setButton("edit");
                            setConTrols(true);
                        }
                        else
                        {
                            setButton("save");
                            setConTrols(false);
                        }
                        break;
                    case "btnPrint":
                        // While in edit mode btnPrint acts as cancel: the caption "Bỏ qua" means
                        // abort, and any other caption prints.
                        if (btnPrint.Text.Equals("Bỏ qua"))
                        {
                            setButton("abort");
                            setConTrols(false);
                        }
                        else
                        {
                            InHanhChanh("CNSONG");
                        }
                        break;
                    case "btnClose":
                        // Close disposes this control itself rather than a parent form.
                        this.Dispose();
                        break;
                }
            }
            catch (Exception ex)
            {
                Msg.Error("Thông báo lỗi", ex);
            }
        }
        private void getThongTin()
        {
            Hashtable hstbl = new Hashtable();
            //----------- Thông tin hành chính người bệnh ---------------------
            hstbl = adapters.getThongTinCNSong(strMaBN, strMaBA, strMaKB);
            // Both names are upper-cased for the report header. Calling ToString on a null
            // parameter value would throw, and the Load handler would catch it.
            soyt = adapters.getThamSo("tensyt").ToString().ToUpper();
            benhvien = adapters.getThamSo("tenbv").ToString().ToUpper();
            if (hstbl.Count > 0)
            {
                strMaBN = hstbl["mabn"]?.ToString() ?? "";
                strMaBA = hstbl["maba"]?.ToString() ?? "";
                strMaKB = hstbl["makb"]?.ToString() ?? "";
                strSoluu = hstbl["soluu"]?.ToString() ?? "";
                // A null part becomes "" in the concatenation, so a missing holot still leaves the
                // leading space, as in " ten".
                strHoTen = hstbl["holot"]?.ToString() + " " + hstbl["ten"]?.ToString();
                strNgsinh = hstbl["ngaysinh"]?.ToString() ?? "";
                // The "0" prefix lets a null or empty year convert to 0; for example "1985"
                // becomes "01985", which is 1985. A non-numeric value or one above 32767 throws.
                iNamSinh = Convert.ToInt16("0" + hstbl["namsinh"]?.ToString());
                strDVTuoi = hstbl["dvttuoi"]?.ToString() ?? "";
                // The unit is appended with no separator: tuoi 45 with unit value u gives "45u".
                strTuoi = hstbl["tuoi"]?.ToString() + strDVTuoi;
                strGioiTinh = hstbl["gioitinh"]?.ToString() ?? "";
                strBuong = hstbl["buong"]?.ToString() ?? "";
                strGiuong = hstbl["sogiuong"]?.ToString() ?? "";
                // Formats the diagnosis as "[code] text". When both values are null the result is
                // "[] ".
                strKQCDoan = "[" + hstbl["maicd"]?.ToString() + "] " + hstbl["kqcdoan"]?.ToString();
                // "; " is prepended only when a secondary diagnosis exists, so at print time the
                // two strings join as "[code] text; extra".
                strKQCDoanP = ((hstbl["kqcdoanp"]?.ToString() ?? "") == "") ? "" : ("; " + hstbl["kqcdoanp"]?.ToString());
            }
            else
            {
                // With no record, the keys are cleared as well, so getCNSong and every later print
                // run with empty keys.
                strMaBN = "";
                strMaBA = "";
                strMaKB = "";
                strSoluu = "";
                strHoTen = "";
                strNgsinh = "";
                iNamSinh = 0;
                strTuoi = "";
                strGioiTinh = "";
                strBuong = "";
                strGiuong = "";
                strKQCDoan = "";
                strKQCDoanP = "";
            }
        }
        // Lấy thông tin theo dõi chức năng sống
        private void getCNSong()
        {
            dtCNSong = new DataTable();
            dtCNSong = adapters.getCNSong(strMaBN, strMaBA, strMaKB);
            // Setting DataSource to null first detaches the old table before the new one is bound.
            // The grid columns bind to it by FieldName.
            dgCNSong.DataSource = null;
            dgCNSong.DataSource = dtCNSong;
        }
        private void DataBinding()
        {
            txtIDDienBien.DataBindings.Clear();
            datNgay.DataBindings.Clear();
        }
        private void InHanhChanh(string pLoai)
        {
            // In the CNSONG branch tbl stays this empty table, so each vital-signs page receives
            // its values only through parameters.
            DataTable tbl = new DataTable();
            switch (pLoai)
            {
                case "TODIEUTRI":
                    // The wait form covers the query and parameter setup, and it closes before the
                    // preview opens.
                    splash.ShowWaitForm();
                    splash.SetWaitFormDescription("Đang in...");
                    tbl = adapters.getInToDieuTriNew(strMaBN, strMaBA);
                    xtraYHCT_04ToDieuTri rpDieutri = new xtraYHCT_04ToDieuTri();
                    rpXtra.setNew();
                    rpXtra.setPara("soyt", soyt);
                    rpXtra.setPara("benhvien", benhvien);
                    rpXtra.setPara("tieude", "PHIẾU ĐIỀU TRỊ");
                    rpXtra.setPara("buong", strBuong);
                    rpXtra.setPara("giuong", strGiuong);
                    rpXtra.setPara("soluu", strSoluu);
                    rpXtra.setPara("mabn", strMaBN);
                    rpXtra.setPara("maba", strMaBA);
                    rpXtra.setPara("makb", strMaKB);
                    rpXtra.setPara("hoten", strHoTen.ToUpper());
                    rpXtra.setPara("gioitinh", strGioiTinh);
                    rpXtra.setPara("tuoi", strTuoi);
                    rpXtra.setPara("chandoan", strKQCDoan + strKQCDoanP);
                    splash.CloseWaitForm();
                    rpXtra.PrintPreview(tbl, rpDieutri);
                    break;
                case "CNSONG":
                    // Copies the grid's bound table through its DefaultView. The cast assumes
                    // getCNSong has already set a DataTable as DataSource.
                    DataTable tblCNSong = ((DataTable)dgCNSong.DataSource).DefaultView.ToTable();
                    int iSoDongCNSong = tblCNSong.Rows.Count;
                    // Number of pages of nine rows. For example, 20 rows gives ceil(2.22) = 3
                    // pages holding 9, 9 and 2 rows, and 0 rows gives no pages, so nothing is
                    // printed.
                    double dbTongSo = Math.Ceiling(iSoDongCNSong / 9.0);
                    // Asks for pages of 9 rows and that many pages. The loop below indexes the
                    // returned list up to the same count.
                    List<DataTable> ltCNSong = adapters.SplitTable(tblCNSong, 9, Convert.ToInt16(dbTongSo));
                    for (int dem = 0; dem < Convert.ToInt16(dbTongSo); dem++)
                    {
                        xtra_CNSong rpCNSong = new xtra_CNSong();
                        rpXtra.setNew();
                        ArrayList arlDataBuChiet = new ArrayList();

                        // Each row becomes a string array so that fields can be read by position
                        // below.
                        foreach (DataRow dataRow in ltCNSong[dem].Rows)
                            arlDataBuChiet.Add(dataRow.ItemArray.Select(item => item.ToString()).ToArray());
                        for (int iRow = 0; iRow < arlDataBuChiet.Count; iRow++)
                        {
                            string[] strCNSongRow = (string[])arlDataBuChiet[iRow];
                            // Fields are read by position: index 4 is the date and indexes 6 to 10
                            // are the five values, so this depends on the column order returned by
                            // getCNSong. An empty date string throws here.
                            DateTime strNgay = Convert.ToDateTime(strCNSongRow[4]);
                            // Parameter names carry the row's slot number from 1 to 9. The date is
                            // printed as day/month, so 5 March becomes "05/03".
                            rpXtra.setPara("ng" + (iRow + 1).ToString(), strNgay.Day.ToString().PadLeft(2, '0') + "/" + strNgay.Month.ToString().PadLeft(2, '0'));
                            rpXtra.setPara("ma" + (iRow + 1).ToString(), strCNSongRow[6].ToString());
                            rpXtra.setPara("nd" + (iRow + 1).ToString(), strCNSongRow[7].ToString());
                            rpXtra.setPara("ha" + (iRow + 1).ToString(), strCNSongRow[8].ToString());
                            rpXtra.setPara("cn" + (iRow + 1).ToString(), strCNSongRow[9].ToString());
                            rpXtra.setPara("nt" + (iRow + 1).ToString(), strCNSongRow[10].ToString());
                        }
                        // Nếu số Row nhỏ hơn 9 thì truyền thêm giá trị cho đủ 9 Row
                        for (int i = 9; i > arlDataBuChiet.Count; i--)
                        {
                            // Runs i from 9 down to the page's row count plus one, so every one of
                            // the nine slots gets a value. For a 2-row page, slots 9 down to 3 are
                            // set to empty.
                            rpXtra.setPara("ng" + (i).ToString(), "");
                            rpXtra.setPara("ma" + (i).ToString(), "");
                            rpXtra.setPara("nd" + (i).ToString(), "");
                            rpXtra.setPara("ha" + (i).ToString(), "");
                            rpXtra.setPara("cn" + (i).ToString(), "");
                            rpXtra.setPara("nt" + (i).ToString(), "");
                        }
                        // The header parameter names here (pTenSYT, pBuong and so on) differ from
                        // those set in the TODIEUTRI branch, so each set follows its own report's
                        // names.
                        rpXtra.setPara("pTenSYT", soyt);
                        rpXtra.setPara("pTenBv", benhvien);
                        rpXtra.setPara("tieude", "PHIẾU THEO DÕI CHỨC NĂNG SỐNG");
                        rpXtra.setPara("pBuong", strBuong);
                        rpXtra.setPara("pGiuong", strGiuong);
                        rpXtra.setPara("pSoLuu", strSoluu);
                        rpXtra.setPara("mabn", strMaBN);
                        rpXtra.setPara("maba", strMaBA);
                        rpXtra.setPara("pMaKb", strMaKB);
                        rpXtra.setPara("pHoTenBN", strHoTen.ToUpper());
                        rpXtra.setPara("pGioiTinh", strGioiTinh);
                        rpXtra.setPara("pTuoi", strTuoi);
                        rpXtra.setPara("pChanDoan", strKQCDoan + strKQCDoanP);
                        // One preview is opened per page, so three pages produce three previews in
                        // turn.
                        rpXtra.PrintPreview(tbl, rpCNSong);
                    }
                    break;
            }
        }
        #endregion

        private void txtIDDienBien_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
