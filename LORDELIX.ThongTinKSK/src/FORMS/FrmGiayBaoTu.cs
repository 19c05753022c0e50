/*
 * Drives a Windows form that lists records from GiayBaoTuAdapter in a grid, either for a chosen
 * month or for one patient and record, and lets the user pick province, district and commune codes
 * for two address sets through lookup dialogs. The first constructor prepares the list mode and
 * writes an XML template with empty field elements into CKSFOLDER. The second constructor switches
 * to the single-record mode: it removes two panels, calls InsertMotBenhNhan and loads the grid at
 * once. Both constructors share one NpgsqlConnection with every adapter and dialog. The Load
 * handler later fills the lookup tables, binds details and sets which fields and buttons are
 * usable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.EditControls;
using Janus.Windows.Common;
using Npgsql;
using Status;
using ControlButton;
using System.IO;
using System.Xml.Linq;

using LORDELIX.ThongTinKSK.DAL;
using LORDELIX.ThongTinKSK.CLASSES;
using LORDELIX.ThongTinKSK.XML;
using LORDELIX.ThongTinKSK.VIENPHI;
using RestSharp;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Ctrl;
using OTH.Common;
using Chuoi;
using VnptHashSignatures.Interface;
namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmGiayBaoTu : Form
    {
        #region "PrivateVariables"

        /// <summary>
        /// Status window, used only by the single-record constructor: it is shown before the grid
        /// loads and closed once loading and button setup are done.
        /// </summary>
        private FrmStatus objFrmStatus;
        /// <summary>
        /// The one connection handed to every adapter, to GetThamSo and to each FrmFind lookup
        /// dialog, so they all query the same database session.
        /// </summary>
        private NpgsqlConnection conn;
        private ThongTinKSKAdapter objThongTinKSKAdapter;
        private GiayBaoTuAdapter objGiayBaoTu;
        private MaTinhAdapter objMaTinhAdapter;
        private MaHuyenAdapter objMaHuyenAdapter;
        private MaXaAdapter objMaXaAdapter;
        /// <summary>
        /// Shared helper for clearing text fields, toggling controls, setting read-only state and
        /// reporting load errors; every load method sends its exceptions to ErrorGetData here.
        /// </summary>
        private ClsCommon objClsCommon = new ClsCommon();
        private MaQuocGiaAdapter objMaQuocGia;
        private MaDanTocAdapter objMaDanToc;
        private GetThamSo objGetTS;
        /// <summary>
        /// Rows currently bound to dgSo; each load replaces the whole table, and nothing here
        /// merges old and new rows.
        /// </summary>
        private DataTable dtThongTinGBT = new DataTable();
        private DataTable dtMaTinh = new DataTable();
        private DataTable dtMaHuyen = new DataTable();
        private DataTable dtMaXa = new DataTable();
        private DataTable dtQg = new DataTable();
        private DataTable dtDt = new DataTable();
        /// <summary>
        /// Month list bound to cbThangKT, which shows its "kt" column.
        /// </summary>
        private DataTable dtthangkt = new DataTable();
        private XDocument xmldoc, xmluser;
        /// <summary>
        /// Working date: DateTime.Today in the list constructor, the caller's value in the
        /// single-record one; it supplies the default month filter and the issue date in
        /// single-record mode.
        /// </summary>
        private DateTime ngaylv = new DateTime();
        /// <summary>
        /// taikhoan and tk both get the manv argument; taikhoan_bv holds the "taikhoan_api_ksk"
        /// parameter and matkhau_bv the GetMD5 result for "matkhau_api_ksk".
        /// </summary>
        private String taikhoan = "", taikhoan_bv = "", matkhau_bv = "", tk = "",thang_kt,nam_kt;
        /// <summary>
        /// ma_ba, ma_bn and taikhoan_nv are set only by the single-record constructor and are
        /// passed together to LoadMotBenhNhan.
        /// </summary>
        private string ma_ba;
        private string taikhoan_nv;
        private string ma_bn;
        /// <summary>
        /// Same relative path as the literal in CreateGBTXML; both resolve against the process
        /// working directory, not the executable folder.
        /// </summary>
        private string URL_XML_FILE_GBT = "CKSFOLDER/XmlGiayChungTu.xml";
        private bool check = false;
        private bool kiemtra = false;
        private bool chukyso = true;
        /// <summary>
        /// When this is 0, both constructors and Load disable the Word and Inan buttons after every
        /// other enable step, so those buttons stay off whatever the grid contains.
        /// </summary>
        private int kyso = 0;
        /// <summary>
        /// True only after the single-record constructor; Load checks it so it does not replace the
        /// single-record rows with the monthly list.
        /// </summary>
        private bool motbenhnhan = false;
        
        #endregion "PrivateVariables"

        private System.ComponentModel.IContainer components = null;
        private VisualStyleManager visualStyleManager;
        private UICheckBox chkAll;
        private Panel panel1;
        private UIGroupBox gbThoiGian;
        private Panel panel4;
        private UIGroupBox uiGroupBox3;
        private EditBox txtMaqg;
        private Label label38;
        private EditBox txtMadt;
        private Label label36;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayCapGBT;
        private Label label34;
        private EditBox txtThuTruongDonVi;
        private Label label33;
        private EditBox txtSoGiayBao;
        private Label label32;
        private EditBox txtNoiCuTru;
        private Label label11;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgaySinh;
        private Label label26;
        private EditBox txtBHYT;
        private Label label21;
        private EditBox txtNguoiThan;
        private Label label20;
        private EditBox txtNguoiGhiGiay;
        private Label label19;
        private UIGroupBox gbGioiTinh;
        private UIRadioButton optNam;
        private UIRadioButton optNu;
        private Label label13;
        private EditBox txtMaXaTT;
        private Label label9;
        private EditBox txtMaHuyenTT;
        private Label label8;
        private EditBox txtMaTinhTT;
        private Label label7;
        private EditBox txtHoTen;
        private Label label6;
        private EditBox txtMaGiayBaoTu;
        private Label label;
        private EditBox txtMabn;
        private Label label3;
        private Panel panel3;
        private UIGroupBox uiGroupBox2;
        /// <summary>
        /// Public button strip; its Sua, Xem, InChiTiet, Word and Inan buttons are switched on and
        /// off by the load methods.
        /// </summary>
        public ControlButton.ControlButton cbButton;
        private Panel panel2;
        private Janus.Windows.GridEX.GridEX dgSo;
        private EditBox txtsigndata;
        private IntegerUpDown txtGioiTinh;
        private IntegerUpDown txtTrietSan;
        private IntegerUpDown txtThuocCay;
        private IntegerUpDown txtThuocTiem;
        private IntegerUpDown txtDatDCTC;
        private EditBox txtMaba;
        private Label label2;
        private EditBox txtNguyenNhan;
        private Label label18;
        private EditBox txtTinhTrang;
        private Label label16;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayTuVong;
        private Label label15;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayVaoVien;
        private Label label14;
        private EditBox txtMaXaHT;
        private Label label23;
        private EditBox txtMaHuyenHT;
        private Label label24;
        private EditBox txtMaTinhHT;
        private Label label27;
        private EditBox txtDiaChiHT;
        private Label label12;
        private EditBox txtNoiCap;
        private Label label10;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayCap;
        private Label label5;
        private EditBox txtSoGiayTo;
        private Label label4;
        private EditBox txtLoaiGiayTo;
        private Label label1;
        private EditBox txtSoQuyen;
        private Label label17;
        private EditBox txtDiaChiBV;
        private Label label29;
        private EditBox txtMabv;
        private Label label28;
        private EditBox txtSoQuyenBD;
        private Label label22;
        private Label label25;
        private EditBox txtSoGiayBaoBD;
        /// <summary>
        /// Hidden gender source: txtGioiTinh_TextChanged reads this box, not txtGioiTinh, to set
        /// the radio buttons.
        /// </summary>
        private EditBox txtGt;
        private UIComboBox cbLoaiGiayTo;
        private UIComboBox cbTinhTrang;
        /// <summary>
        /// Month filter; while its text is empty, loadThongTinGBT falls back to the month of
        /// ngaylv.
        /// </summary>
        private UIComboBox cbThangKT;
        private Label label30;
        private Panel panel5;
        private UICheckBox chkDaGui;

        /// <summary>
        /// List-mode constructor. InitializeComponent must run first because later steps touch
        /// dgSo; the API account parameters are read before any adapter exists, and the folder is
        /// created before the template is written.
        /// </summary>
        public FrmGiayBaoTu(string manv, NpgsqlConnection conn, int kyso)
        {
            
            InitializeComponent();
            this.conn = conn;
            objGetTS = new GetThamSo(conn);
            String tk_api = objGetTS.ThamSo("taikhoan_api_ksk");
            String mk_api = objGetTS.ThamSo("matkhau_api_ksk");
            taikhoan = manv;
            taikhoan_bv = tk_api;
            tk = taikhoan;
            ngaylv = DateTime.Today;
           
            objThongTinKSKAdapter = new ThongTinKSKAdapter(conn);
            objGiayBaoTu = new GiayBaoTuAdapter(conn);
            objMaTinhAdapter = new MaTinhAdapter(conn);
            objMaHuyenAdapter = new MaHuyenAdapter(conn);
            objMaXaAdapter = new MaXaAdapter(conn);
            objMaQuocGia = new MaQuocGiaAdapter(conn);
            objMaDanToc = new MaDanTocAdapter(conn);
            this.kyso = kyso;
            // The API password is not stored as read: the value returned by GetMD5 for it is what
            // ends up in matkhau_bv.
            matkhau_bv = objGiayBaoTu.GetMD5(mk_api);
            CopyOnGrid.SetCopyOnGrid(dgSo);
            // XmlWriter.Create cannot create missing folders, so CKSFOLDER must exist before
            // CreateGBTXML; creating a folder that already exists does nothing.
            Directory.CreateDirectory("CKSFOLDER");
            CreateGBTXML();
        }
        /// <summary>
        /// Writes a fixed skeleton: root HSDLGBT, a GIAYBAOTU element with one empty element per
        /// field, then an empty CHUKYDONVI element. XmlWriter.Create replaces any existing file, so
        /// each call resets the template to all-empty values.
        /// </summary>
        public void CreateGBTXML()
        {
            // HSDLGBT is never ended explicitly; disposing the writer at the end of this using
            // block closes the still-open root, so the saved file is complete.
            using (XmlWriter writer = XmlWriter.Create("CKSFOLDER/XmlGiayChungTu.xml"))
            {
                writer.WriteStartElement("HSDLGBT");
                // The id attributes on the root and on GIAYBAOTU are fixed literals, so every
                // generated template carries the same identifiers.
                writer.WriteAttributeString("id", "SigningData");

                writer.WriteStartElement("GIAYBAOTU");
                writer.WriteAttributeString("id", "Id-b5dafee8ea9f451d89430ba276cb4153");

                // Field elements are written in this exact order with empty text; anything that
                // matches elements by position depends on this sequence.
                writer.WriteElementString("MA_GBT", "");
                writer.WriteElementString("MA_BN", "");
                writer.WriteElementString("MA_HSBA", "");
                writer.WriteElementString("HO_TEN", "");
                writer.WriteElementString("NGAY_SINH", "");
                writer.WriteElementString("GIOI_TINH", "");
                writer.WriteElementString("MA_THE", "");
                writer.WriteElementString("MA_DANTOC", "");
                writer.WriteElementString("MA_QUOCTICH", "");
                writer.WriteElementString("DCHI_THUONGTRU", "");
                writer.WriteElementString("MATINH_THUONGTRU", "");
                writer.WriteElementString("MAHUYEN_THUONGTRU", "");
                writer.WriteElementString("MAXA_THUONGTRU", "");
                writer.WriteElementString("DCHI_HIENTAI", "");
                writer.WriteElementString("MATINH_HIENTAI", "");
                writer.WriteElementString("MAHUYEN_HIENTAI", "");
                writer.WriteElementString("MAXA_HIENTAI", "");
                writer.WriteElementString("LOAI_GIAYTO", "");
                writer.WriteElementString("SO_GIAYTO", "");
                writer.WriteElementString("NGAY_CAP", "");
                writer.WriteElementString("NOI_CAP", "");
                writer.WriteElementString("NGAYGIO_VV", "");
                writer.WriteElementString("NGAY_TV", "");
                writer.WriteElementString("TINH_TRANG_TV", "");
                writer.WriteElementString("NGUYENNHAN_TV", "");
                writer.WriteElementString("NGUOI_GHIGIAY", "");
                writer.WriteElementString("NGUOI_THANTHICH", "");
                writer.WriteElementString("TTRUONG_DVI", "");
                writer.WriteElementString("SO_BAOTU", "");
                writer.WriteElementString("QUYEN_SO", "");
                writer.WriteElementString("NGAY_CAPGIAYBT", "");
                writer.WriteElementString("SO_BAOTU_BD", "");
                writer.WriteElementString("QUYEN_SO_BD", "");
               
                writer.WriteElementString("MACSKCB", "");
                writer.WriteElementString("DIACHI_CSKCB", "");
                // Closes GIAYBAOTU, so the following CHUKYDONVI becomes its sibling under the
                // root, not a child.
                writer.WriteEndElement();
                writer.WriteStartElement("CHUKYDONVI");
                writer.WriteEndElement();
                // Pushes buffered output before disposal.
                writer.Flush();
            }
        }
        /// <summary>
        /// Single-record constructor. It does everything the list constructor does except create
        /// CKSFOLDER and the template, then loads the grid immediately instead of waiting for Load.
        /// Load still runs when the form is shown and repeats the lookup loading, binding and
        /// button setup.
        /// </summary>
        public FrmGiayBaoTu(DateTime ngaylv, string manv, NpgsqlConnection conn, int kyso,string maba,string mabn, string taikhoannv)
        {
            InitializeComponent();
            this.conn = conn;
            objGetTS = new GetThamSo(conn);
            String tk_api = objGetTS.ThamSo("taikhoan_api_ksk");
            String mk_api = objGetTS.ThamSo("matkhau_api_ksk");
            taikhoan = manv;
            taikhoan_bv = tk_api;
            tk = taikhoan;
            
            this.kyso = kyso;
            this.ngaylv = ngaylv;
            ma_ba = maba;
            ma_bn = mabn;
            taikhoan_nv = taikhoannv;
            motbenhnhan = true;
            CopyOnGrid.SetCopyOnGrid(dgSo);
            // Disposing panel1 and panel2 removes those areas from the form; panel4 is then docked
            // to fill the freed space.
            this.panel1.Dispose();
            this.panel2.Dispose();
            panel4.Dock = DockStyle.Fill;
            objThongTinKSKAdapter = new ThongTinKSKAdapter(conn);
            objGiayBaoTu = new GiayBaoTuAdapter(conn);
            objMaTinhAdapter = new MaTinhAdapter(conn);
            objMaHuyenAdapter = new MaHuyenAdapter(conn);
            objMaXaAdapter = new MaXaAdapter(conn);
            objMaQuocGia = new MaQuocGiaAdapter(conn);
            objMaDanToc = new MaDanTocAdapter(conn);
            matkhau_bv = objGiayBaoTu.GetMD5(mk_api);
            // InsertMotBenhNhan runs before loadThongTinGBTMotBenhNhan, so whatever it changes for
            // this record is in place when the grid query runs.
            decimal pki =objGiayBaoTu.InsertMotBenhNhan(ma_ba);
            // Wait cursor and status window cover the whole load and are reset only after the
            // buttons are set.
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            objFrmStatus.ShowForm();
            loadThongTinGBTMotBenhNhan();
            // dataBingding runs only after dgSo has its new data source.
            dataBingding();
            objClsCommon.SetEnableControl(dgSo, cbButton.btnWord, cbButton.btnInan);
            
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();

            // Applied last, so kyso 0 overrides whatever SetEnableControl just decided for Word
            // and Inan.
            if (kyso == 0)
            {
                objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan }, false);
            }
        }
        /// <summary>
        /// Returns true when GetTrangThai gives "" or "0" for this patient code and false for any
        /// other status; for example "1" gives false.
        /// </summary>
        public bool UpdateThongTin(string mabn)
        {
            string trangthai = objGiayBaoTu.GetTrangThai(mabn);
            if (trangthai.Equals("")||trangthai.Equals("0"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Reads txtGt, trimmed: exactly "1" selects optNam; any other text, empty included (for
        /// example "2" or ""), selects optNu, so one option is always checked.
        /// </summary>
        private void txtGioiTinh_TextChanged(object sender, EventArgs e)
        {
            string gt = txtGt.Text.Trim();
            if (gt.Equals("1"))
            {
                optNam.Checked = true;
                optNu.Checked = false;
            }
            else
            {
                optNam.Checked = false;
                optNu.Checked = true;
            }
        }

        /// <summary>
        /// Load order matters: the province, district, commune, country and ethnic lookup tables
        /// are filled before dataBingding, and the month list is filled after the first grid load,
        /// so list mode starts with the month of ngaylv.
        /// </summary>
        private void FrmGiayBaoTu_Load(object sender, EventArgs e)
        {
            if (!motbenhnhan)
            {
                // Skipped in single-record mode, where the constructor already loaded the grid and
                // this call would replace those rows.
                loadThongTinGBT();
            }
            loadMaTinh();
            loadMaHuyen();
            loadMaXa();
            loadMaQuocGia();
            loadMaDanToc();
            dataBingding();
            loadThangKT();
            // The same ClsCommon read-only setting (false) is applied to all five date pickers,
            // every detail text box and both combo boxes, so all of them share one state.
            objClsCommon.SetEnableControl(new Control[] { dgSo }, true);
            objClsCommon.SetReadOnlyCalendarCombo(new Janus.Windows.CalendarCombo.CalendarCombo[] { cboNgaySinh, cboNgayCap, cboNgayVaoVien, cboNgayTuVong, cboNgayCapGBT }, false);
            objClsCommon.SetReadOnlyEditBox(new EditBox[] { txtMaGiayBaoTu, txtMabn, txtMaba, txtHoTen, txtBHYT, txtMadt, txtMaqg, txtNoiCuTru, txtMaTinhTT, txtMaHuyenTT, txtMaXaTT, txtDiaChiHT, txtMaTinhHT, txtMaXaHT, txtMaHuyenHT, txtLoaiGiayTo, txtSoGiayTo, txtNoiCap, txtTinhTrang, txtNguyenNhan, txtNguoiGhiGiay, txtNguoiThan, txtThuTruongDonVi, txtSoGiayBao, txtSoQuyen,txtSoGiayBaoBD,txtSoQuyenBD, txtMabv, txtDiaChiBV }, false);
            objClsCommon.SetReadOnlyUIComboBox(new UIComboBox[] { cbLoaiGiayTo, cbTinhTrang }, false);
            objClsCommon.SetEnableControl(dgSo, cbButton.btnWord, cbButton.btnInan);
            if (kyso == 0)
            {
                objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan }, false);
            }
        }

        #region PrivateFuntions

        /// <summary>
        /// Loads the list-mode grid: it clears chkAll, locks every column except "checkbox" against
        /// editing, queries by month and sets Sua and InChiTiet from the row count. Any exception
        /// goes to ErrorGetData; if the query throws, dgSo keeps its previous data source.
        /// </summary>
        private void loadThongTinGBT()
        {
            
            chkAll.Checked = false;
            try
            {
             
                // Only the "checkbox" column stays editable, so ticking rows is the one edit the
                // grid allows; all other columns get numeric filter editors.
                for (int i = 0; i < dgSo.RootTable.Columns.Count; i++)
                {
                    if (!dgSo.RootTable.Columns[i].Key.Equals("checkbox"))
                    {
                        dgSo.RootTable.Columns[i].EditType = EditType.NoEdit;
                        dgSo.RootTable.Columns[i].FilterEditType = FilterEditType.NumericEdit;
                    }
                }
                // This local hides the thang_kt field, so the month chosen here is never stored on
                // the form.
                string thang_kt;
                if (cbThangKT.Text.Equals(""))
                {
                    // The fallback uses the "MM/yyyy" pattern: a working date in month 3 gives
                    // "03/" followed by the four-digit year.
                    thang_kt = ngaylv.ToString("MM/yyyy");
                }
                else
                {
                    thang_kt = cbThangKT.Text;
                }
                dtThongTinGBT = objGiayBaoTu.GetThongTinGBT(thang_kt);
                dgSo.DataSource = dtThongTinGBT;
                

                // With no rows, every detail field is cleared and both Sua and InChiTiet are
                // turned off; with rows, Sua is enabled while InChiTiet is still kept off.
                if (dgSo.RowCount == 0)
                {
                    objClsCommon.SetNullTextField(txtMaGiayBaoTu, txtMabn, txtMaba, txtHoTen, txtBHYT, txtMadt, txtMaqg, txtNoiCuTru, txtMaTinhTT, txtMaHuyenTT, txtMaXaTT, txtDiaChiHT, txtMaTinhHT, txtMaXaHT, txtMaHuyenHT, txtLoaiGiayTo, txtSoGiayTo, txtNoiCap, txtTinhTrang, txtNguyenNhan, txtNguoiGhiGiay, txtNguoiThan, txtThuTruongDonVi, txtSoGiayBao, txtSoQuyen, txtSoGiayBaoBD, txtSoQuyenBD, txtMabv, txtDiaChiBV);
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnSua, cbButton.btnInChiTiet }, false);                
                }
                else
                {
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnSua }, true);
                    
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnInChiTiet }, false);
                }
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Fills cbThangKT from GetThangKT; the display member is set before the data source so the
        /// first shown text already comes from "kt".
        /// </summary>
        private void loadThangKT()
        {
            try
            {
                dtthangkt = objGiayBaoTu.GetThangKT();
                cbThangKT.DisplayMember = "kt";
                cbThangKT.DataSource = dtthangkt;
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Single-record version of the grid load: it sets the issue date to ngaylv and queries by
        /// the record, patient and staff keys from the constructor. Unlike list mode, Sua stays
        /// enabled even when no row comes back, while Xem and InChiTiet are then turned off.
        /// </summary>
        private void loadThongTinGBTMotBenhNhan()
        {
           
            chkAll.Checked = false;
            cboNgayCapGBT.Value = ngaylv;
            try
            {
                for (int i = 0; i < dgSo.RootTable.Columns.Count; i++)
                {
                    if (!dgSo.RootTable.Columns[i].Key.Equals("checkbox"))
                    {
                        dgSo.RootTable.Columns[i].EditType = EditType.NoEdit;
                        dgSo.RootTable.Columns[i].FilterEditType = FilterEditType.NumericEdit;
                    }
                }
                dtThongTinGBT = objGiayBaoTu.LoadMotBenhNhan(ma_ba, ma_bn, taikhoan_nv);
     
                dgSo.DataSource = dtThongTinGBT;
               
                if (dgSo.RowCount == 0)
                {
                    objClsCommon.SetNullTextField(txtMaGiayBaoTu, txtMabn, txtMaba, txtHoTen, txtBHYT, txtMadt, txtMaqg, txtNoiCuTru, txtMaTinhTT, txtMaHuyenTT, txtMaXaTT, txtDiaChiHT, txtMaTinhHT, txtMaXaHT, txtMaHuyenHT, txtLoaiGiayTo, txtSoGiayTo, txtNoiCap, txtTinhTrang, txtNguyenNhan, txtNguoiGhiGiay, txtNguoiThan, txtThuTruongDonVi, txtSoGiayBao, txtSoQuyen, txtSoGiayBaoBD, txtSoQuyenBD, txtMabv, txtDiaChiBV);
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnSua }, true);
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnXem, cbButton.btnInChiTiet }, false);

                }
                else
                {
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnSua }, true);
                    
                }
            }
            catch (Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }
        #endregion PrivateFuntions

        #region "Love"

        /// <summary>
        /// Picks the province for the first address set. In two-level mode it goes straight to the
        /// commune picker, which can also fill the province. Otherwise a chosen province clears the
        /// dependent district and commune and moves focus to the district; cancelling (r is null)
        /// clears only the province.
        /// </summary>
        private void showChonMaTinhTT()
        {
            if (IsUseDmDiaphuong4750_2Cap)
            {
                showChonMaXaTT("");
                return;
            }
            string sql = " SELECT matinh, tentinh FROM current.dmtinh ORDER BY matinh ASC ";
            // FrmFind gets the first color scheme's visual style, the query, a title, the column
            // headings and the shared connection; the chosen row comes back in frm.r after
            // ShowDialog returns.
            var frm = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, sql, "Chọn mã tỉnh", new [] { "Mã", "Tên tỉnh" }, conn);

            frm.dgDanhMuc.RootTable.Columns["matinh"].Width = 100;
            frm.dgDanhMuc.RootTable.Columns["tentinh"].Width = 250;
            frm.AddRowCondition("matinh", "matinh");
            frm.AddRowCondition("tentinh", "tentinh");
            frm.ShowDialog(this);

            if (frm.r != null)
            {
                // r[0] is the first selected column, the code; a null cell becomes an empty
                // string.
                txtMaTinhTT.Text = frm.r[0]?.ToString() ?? "";
                txtMaHuyenTT.Text = "";
                txtMaXaTT.Text = "";
                txtMaHuyenTT.Select();
            }
            else
            {
                txtMaTinhTT.Text = "";
            }
        }

        /// <summary>
        /// Same flow as showChonMaTinhHT, but it fills and clears the second address set (the HT
        /// boxes) and hands two-level mode to showChonMaXaHT.
        /// </summary>
        private void showChonMaTinhHT()
        {
            if (IsUseDmDiaphuong4750_2Cap)
            {
                showChonMaXaHT("");
                return;
            }
            string sql = " SELECT matinh, tentinh FROM current.dmtinh ORDER BY matinh ASC ";
            var frm = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, sql, "Chọn mã tỉnh", new [] { "Mã", "Tên tỉnh" }, conn);

            frm.dgDanhMuc.RootTable.Columns["matinh"].Width = 100;
            frm.dgDanhMuc.RootTable.Columns["tentinh"].Width = 250;
            frm.AddRowCondition("matinh", "matinh");
            frm.AddRowCondition("tentinh", "tentinh");
            frm.ShowDialog(this);

            if (frm.r != null)
            {
                txtMaTinhHT.Text = frm.r[0]?.ToString() ?? "";
                txtMaHuyenHT.Text = "";
                txtMaXaHT.Text = "";
                txtMaHuyenHT.Select();
            }
            else
            {
                txtMaTinhHT.Text = "";
            }
        }

        /// <summary>
        /// Lists districts of the given province. The code is embedded in the SQL text with each
        /// single quote doubled, so O'X becomes O''X inside the literal, and null becomes an empty
        /// literal. A choice clears the commune and moves focus to it; cancelling clears the
        /// district.
        /// </summary>
        private void showChonMaHuyenTT(String matinh)
        {
            string sql = " SELECT mahuyen, tenhuyen FROM current.dmhuyen WHERE matinh = '" + (matinh ?? "").Replace("'", "''") + "' ORDER BY mahuyen ASC ";
            var frm = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, sql, "Chọn mã huyện", new[] { "Mã", "Tên huyện" }, conn);
            frm.dgDanhMuc.RootTable.Columns["mahuyen"].Width = 100;
            frm.dgDanhMuc.RootTable.Columns["tenhuyen"].Width = 250;
            frm.AddRowCondition("mahuyen", "mahuyen");
            frm.AddRowCondition("tenhuyen", "tenhuyen");
            frm.ShowDialog(this);

            if (frm.r != null)
            {
                txtMaHuyenTT.Text = frm.r[0]?.ToString() ?? "";
                txtMaXaTT.Text = "";
                txtMaXaTT.Select();
            }
            else
            {
                txtMaHuyenTT.Text = "";
            }
        }

        /// <summary>
        /// Same as showChonMaHuyenTT, applied to the second address set's district and commune
        /// boxes.
        /// </summary>
        private void showChonMaHuyenHT(String matinh)
        {
            string sql = " SELECT mahuyen, tenhuyen FROM current.dmhuyen WHERE matinh = '" + (matinh ?? "").Replace("'", "''") + "' ORDER BY mahuyen ASC ";
            var frm = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, sql, "Chọn mã huyện", new[] { "Mã", "Tên huyện" }, conn);
            frm.dgDanhMuc.RootTable.Columns["mahuyen"].Width = 100;
            frm.dgDanhMuc.RootTable.Columns["tenhuyen"].Width = 250;
            frm.AddRowCondition("mahuyen", "mahuyen");
            frm.AddRowCondition("tenhuyen", "tenhuyen");
            frm.ShowDialog(this);

            if (frm.r != null)
            {
                txtMaHuyenHT.Text = frm.r[0]?.ToString() ?? "";
                txtMaXaHT.Text = "";
                txtMaXaHT.Select();
            }
            else
            {
                txtMaHuyenHT.Text = "";
            }
        }

        /// <summary>
        /// Picks the commune for the first address set. In two-level mode a dialog filtered by the
        /// current province text returns "maxa" and "matinh"; the province box is overwritten only
        /// when the returned province is non-empty, and the district box is left as is. Otherwise
        /// communes of the given district are listed. Either way a choice moves focus to
        /// txtLoaiGiayTo and cancelling clears the commune.
        /// </summary>
        private void showChonMaXaTT(String mahuyen)
        {
            if (IsUseDmDiaphuong4750_2Cap)
            {
                DanhMucB.FrmFind resultFrm = XML4750.Adapters.DmDiaphuong4750_2Cap.showFrmDmDiaphuong2Cap(false, txtMaTinhTT.Text);
                if (resultFrm.resultRow != null)
                {
                    this.txtMaXaTT.Text = resultFrm.resultRow.Cells["maxa"].Value.toVString();
                    var matinh = resultFrm.resultRow.Cells["matinh"].Value.toVString();
                    if (matinh.IsNotEmpty()) this.txtMaTinhTT.Text = matinh;
                    this.txtLoaiGiayTo.Select();
                }
                else { this.txtMaXaTT.Text = ""; }
            }
            else
            {
                // The district code is quoted the same way as in the district picker: single
                // quotes are doubled and null becomes an empty literal.
                string sql = " SELECT maxa, tenxa FROM current.dmxa WHERE mahuyen = '" + (mahuyen ?? "").Replace("'", "''") + "' ORDER BY maxa ASC ";
                var frm = new LORDELIX.DanhMuc.FrmFind(visualStyleManager.ColorSchemes[0].VisualStyle, sql, "Chọn mã xã", new[] { "Mã", "Tên xã" }, conn);

                frm.dgDanhMuc.RootTable.Columns["maxa"].Width = 100;
                frm.dgDanhMuc.RootTable.Columns["tenxa"].Width = 250;
                frm.AddRowCondition("maxa", "maxa");
                frm.AddRowCondition("tenxa", "tenxa");
                frm.ShowDialog(this);

                if (frm.r != null)
                {
                    txtMaXaTT.Text = frm.r[0]?.ToString() ?? "";
                    txtLoaiGiayTo.Select();
                }
                else
                {
                    txtMaXaTT.Text = "";
                }
            }
        }

        /// <summary>
        /// Re-reads the static Ts_dmdiaphuong_loai setting on every access, so a change to it takes
        /// effect on the next picker call without reopening the form.
        /// </summary>
        private bool IsUseDmDiaphuong4750_2Cap { get { return LORDELIX.XML4750.Adapters.DmDiaphuong4750_2Cap.Ts_dmdiaphuong_loai == LORDELIX.XML4750.FORMS.dmxa4750_loai.Theo2Cap; } }
        #endregion "Love"
    }
}
