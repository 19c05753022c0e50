/*
 * A Windows Forms screen for birth-certificate records. In month mode it loads a month's records
 * into the grid; in single-record mode it loads one record chosen by the caller. Both constructors
 * read API credentials from stored parameters and build data adapters that share one Npgsql
 * connection. The month-mode constructor also writes an empty XML skeleton under CKSFOLDER. The
 * Load event fills lookup tables and sets control states, and the Xem button reloads the grid.
 * Several methods switch buttons on or off from the row count, the record status and the kyso
 * flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Status;
using Npgsql;
using LORDELIX.ThongTinKSK.CLASSES;
using LORDELIX.ThongTinKSK.DAL;
using LORDELIX.XML4750.FORMS;
using Janus.Windows.GridEX;
using System.Xml.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.IO;
using LORDELIX.DanhMuc.HISADO;

namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmGiayChungSinh : Form
    {
        /// <summary>
        /// Status window shown during long loads. A new instance is created and shown each time,
        /// and it is closed when the work ends.
        /// </summary>
        FrmStatus objFrmStatus;
        NpgsqlConnection conn;
        Chuoi.EncryptDecrypt ed = new Chuoi.EncryptDecrypt();
        ThongTinKSKAdapter objThongTinKSKAdapter;
        /// <summary>
        /// Value supplied by the caller. When it is 0, the Word and Inan buttons (and in
        /// single-record mode also Xem) are disabled after each load.
        /// </summary>
        int kyso = 0;
        GiayChungSinhAdapter objGiayChungSinh;
        ClsCommon objClsCommon = new ClsCommon();
        MaTinhAdapter objMaTinhAdapter;
        MaHuyenAdapter objMaHuyenAdapter;
        MaXaAdapter objMaXaAdapter;
        MaQuocGiaAdapter objMaQuocGia;
        MaDanTocAdapter objMaDanToc;
        TTDVAdapter objTTDV;
        GetThamSo objGetTS;
        /// <summary>
        /// Holds the records currently shown. Each load replaces the whole table, and the
        /// single-record constructor reads the status columns of its first row.
        /// </summary>
        DataTable dtThongTinGCS = new DataTable();
        DataTable dtMaTinh = new DataTable();
        DataTable dtTTDV = new DataTable();
        DataTable dtMaHuyen = new DataTable();
        DataTable dtMaXa = new DataTable();
        DataTable dtQg = new DataTable();
        DataTable dtDt = new DataTable();
        XDocument xmldoc;
        XDocument xmluser;
        DataTable dtthangkt = new DataTable();
        DataTable dtloaigiayto = new DataTable();
        /// <summary>
        /// These fields are set only by the single-record constructor, which passes them to
        /// InsertMotBenhNhan and LoadMotBenhNhan.
        /// </summary>
        string thang_kt;
        string nam_kt;
        string ma_ba;
        string taikhoan_nv;
        string maba_me;
        string mabn_me;
        DataTable dtNhanVien = new DataTable();
        /// <summary>
        /// Working date. It supplies the default month when the month combo is empty, and the
        /// initial GCS issue date in single-record mode.
        /// </summary>
        DateTime ngaylv= new DateTime();
        /// <summary>
        /// Staff code given to the constructor. In the sent-records view, the codes "00" and "000"
        /// re-enable the btnInChiTiet button.
        /// </summary>
        string taikhoan = "";
        string taikhoan_bv = "";
        /// <summary>
        /// Holds the MD5 hash of the API password that GetMD5 returns, not the plain password.
        /// </summary>
        string matkhau_bv = "";
        string tk = "";
        /// <summary>
        /// Relative path, resolved against the process working directory. It names the same file
        /// that CreateGCSXML writes.
        /// </summary>
        string URL_XML_FILE_GCS = "CKSFOLDER/XmlGiayChungSinh.xml";
        bool check = false;
        bool kiemtra = false;
        bool chukyso = true;
        private System.ComponentModel.IContainer components = null;
        private Janus.Windows.Common.VisualStyleManager visualStyleManager;
        private Janus.Windows.GridEX.EditControls.EditBox txtCanNang;
        private System.Windows.Forms.Label label25;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgaySinhCon;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label21;
        private Janus.Windows.GridEX.EditControls.EditBox txtSinhConDuoi32Tuan;
        private System.Windows.Forms.Label label20;
        private Janus.Windows.GridEX.EditControls.EditBox txtSinhConPhauThuat;
        private System.Windows.Forms.Label label19;
        private Janus.Windows.GridEX.EditControls.EditBox txtNoiSinh;
        private System.Windows.Forms.Label label18;
        private Janus.Windows.GridEX.EditControls.EditBox txtTinhTrang;
        private Janus.Windows.GridEX.EditControls.EditBox txtSoConSong;
        private System.Windows.Forms.Label label15;
        private Janus.Windows.EditControls.UIRadioButton optNam;
        private Janus.Windows.EditControls.UIRadioButton optNu;
        private System.Windows.Forms.Panel panel2;
        private Janus.Windows.GridEX.GridEX dgSo;
        private Janus.Windows.GridEX.EditControls.EditBox txtsigndata;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown txtGioiTinh;
        private System.Windows.Forms.Label label16;
        private Janus.Windows.GridEX.EditControls.EditBox txtLanSinh;
        private System.Windows.Forms.Label label14;
        private Janus.Windows.EditControls.UIGroupBox gbGioiTinh;
        private System.Windows.Forms.Label label13;
        private Janus.Windows.EditControls.UICheckBox chkAll;
        private System.Windows.Forms.Panel panel1;
        private Janus.Windows.EditControls.UIGroupBox gbThoiGian;
        private System.Windows.Forms.Label label2;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaXa;
        private System.Windows.Forms.Label label9;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaHuyen;
        private System.Windows.Forms.Label label8;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaTinh;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel4;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
        private Janus.Windows.GridEX.EditControls.EditBox txtBHXH;
        private System.Windows.Forms.Label label5;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaChungTu;
        private System.Windows.Forms.Label label4;
        private Janus.Windows.GridEX.EditControls.EditBox txtSeri;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaGiayChungSinh;
        private System.Windows.Forms.Label label;
        private Janus.Windows.GridEX.EditControls.EditBox txtMabn;
        private System.Windows.Forms.Label label3;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
        private System.Windows.Forms.Panel panel3;
        private Janus.Windows.GridEX.EditControls.EditBox txtBHYT;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgaySinhMe;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private Janus.Windows.GridEX.EditControls.EditBox txtBHYTcon;
        private System.Windows.Forms.Label label29;
        private Janus.Windows.GridEX.EditControls.EditBox txtHoTenCon;
        private System.Windows.Forms.Label label28;
        private Janus.Windows.GridEX.EditControls.EditBox txtHoTenCha;
        private System.Windows.Forms.Label label12;
        private Janus.Windows.GridEX.EditControls.EditBox txtNoiCuTru;
        private System.Windows.Forms.Label label11;
        private Janus.Windows.GridEX.EditControls.EditBox txtCCCD;
        private System.Windows.Forms.Label label10;
        private Janus.Windows.GridEX.EditControls.EditBox txtSoCon;
        private System.Windows.Forms.Label label24;
        private Janus.Windows.GridEX.EditControls.EditBox txtSo;
        private System.Windows.Forms.Label label17;
        private Janus.Windows.GridEX.EditControls.EditBox txtGhiChu;
        private System.Windows.Forms.Label label35;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayCap;
        private System.Windows.Forms.Label label34;
        private Janus.Windows.GridEX.EditControls.EditBox txtThuTruongDonVi;
        private System.Windows.Forms.Label label33;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaDinhDanh;
        private System.Windows.Forms.Label label32;
        private Janus.Windows.GridEX.EditControls.EditBox txtNguoiGhiPhieu;
        private System.Windows.Forms.Label label31;
        private Janus.Windows.GridEX.EditControls.EditBox txtNguoiDode;
        private System.Windows.Forms.Label label30;
        private Janus.Windows.GridEX.EditControls.EditBox txtQuyen;
        private System.Windows.Forms.Label label22;
        private Janus.Windows.GridEX.EditControls.EditBox txtHoTenMe;
        private System.Windows.Forms.Label label6;
        public ControlButton.ControlButton cbButton;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayCapGCS;
        private System.Windows.Forms.Label label37;
        private Janus.Windows.EditControls.UICheckBox chkKyTheoBacSy;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaqg;
        private System.Windows.Forms.Label label38;
        private Janus.Windows.GridEX.EditControls.EditBox txtMadt;
        private System.Windows.Forms.Label label36;
        private Janus.Windows.GridEX.EditControls.EditBox txtNoiCapCCCD;
        private System.Windows.Forms.Label label39;
        private Janus.Windows.GridEX.EditControls.EditBox txtGt;
        private Janus.Windows.EditControls.UIComboBox cbThangKT;
        private Janus.Windows.EditControls.UIComboBox cbLoaiGiayTo;
        private Janus.Windows.GridEX.EditControls.EditBox txtLoaiGiayTo;
        private Janus.Windows.EditControls.UIComboBox cbSinhConPhauThuat;
        private Janus.Windows.EditControls.UIComboBox cbSinhConDuoi32Tuan;
        private System.Windows.Forms.Panel panel5;
        private Janus.Windows.EditControls.UICheckBox chkDaGui;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaba;
        private Janus.Windows.GridEX.EditControls.EditBox txtMatinh_ht;
        private Janus.Windows.GridEX.EditControls.EditBox txtMahuyen_ht;
        /// <summary>
        /// Evaluated on every read. It is true only while the shared location-list setting equals
        /// the two-level mode.
        /// </summary>
        private bool IsUseDmDiaphuong4750_2Cap => XML4750.Adapters.DmDiaphuong4750_2Cap.Ts_dmdiaphuong_loai == dmxa4750_loai.Theo2Cap;
        /// <summary>
        /// Month-mode constructor. It loads no records itself, because FrmGiayChungSinh_Load does
        /// that once motbenhnhan is false.
        /// </summary>
        public FrmGiayChungSinh(DateTime ngaylv,string manv, NpgsqlConnection conn, int kyso)
        {
            InitializeComponent();
            this.conn = conn;
            objGetTS = new GetThamSo(conn);
            // Reads the API account and password from the parameter store by key. The account is
            // kept as it is and the password is hashed below.
            string taikhoan_api = objGetTS.ThamSo("taikhoan_api_ksk");
            string matkhau_api = objGetTS.ThamSo("matkhau_api_ksk");
            this.ngaylv = ngaylv;
            this.taikhoan = manv;
            this.taikhoan_bv = taikhoan_api;
            this.tk = taikhoan;
            this.taikhoan_nv = manv;
            this.kyso = kyso;
            // Registers the grid with the shared copy helper so cell contents can be copied from
            // it.
            Ctrl.CopyOnGrid.SetCopyOnGrid(new GridEX[] { dgSo });
            objThongTinKSKAdapter = new ThongTinKSKAdapter(conn);
            objGiayChungSinh = new GiayChungSinhAdapter(conn);
            objMaTinhAdapter = new MaTinhAdapter(conn);
            objMaHuyenAdapter = new MaHuyenAdapter(conn);
            objMaXaAdapter = new MaXaAdapter(conn);
            objMaQuocGia = new MaQuocGiaAdapter(conn);
            objMaDanToc = new MaDanTocAdapter(conn);
            objTTDV = new TTDVAdapter(conn);
            matkhau_bv = objGiayChungSinh.GetMD5(matkhau_api);
            // CreateDirectory does nothing when the folder already exists. The folder must exist
            // before the XmlWriter calls below, because creating a file under a missing relative
            // folder throws DirectoryNotFoundException.
            Directory.CreateDirectory("CKSFOLDER");
            CreateUserXML();
            CreateGCSXML();
        }
        // tạo file xml để ký số
        public void CreateGCSXML()
        {
            using (XmlWriter writer = XmlWriter.Create("CKSFOLDER/XmlGiayChungSinh.xml"))
            {
                writer.WriteStartElement("HSDLGCS");
                writer.WriteAttributeString("id", "SigningData");
                writer.WriteStartElement("GIAYCHUNGSINH");
                writer.WriteAttributeString("id", "Id-b5dafee8ea9f451d89430ba276cb4153");
                writer.WriteElementString("MA_GCS", "");
                writer.WriteElementString("MA_BN", "");
                writer.WriteElementString("MA_CT", "");
                writer.WriteElementString("SO_SERI", "");
                writer.WriteElementString("MA_BHXH_NND", "");
                writer.WriteElementString("MA_THE_NND", "");
                writer.WriteElementString("HOTEN_NND", "");
                writer.WriteElementString("NGAYSINH_NND", "");
                writer.WriteElementString("MA_DANTOC_NND", "");
                writer.WriteElementString("MA_QUOCTICH_NND", "");
                writer.WriteElementString("LOAI_GIAYTO_NND", "");
                writer.WriteElementString("SO_CCCD_NND", "");
                writer.WriteElementString("NGAYCAP_CCCD_NND", "");
                writer.WriteElementString("NOICAP_CCCD_NND", "");
                writer.WriteElementString("NOI_CU_TRU_NND", "");
                writer.WriteElementString("MATINH_CU_TRU", "");
                writer.WriteElementString("MAHUYEN_CU_TRU", "");
                writer.WriteElementString("MAXA_CU_TRU", "");
                writer.WriteElementString("HO_TEN_CHA", "");
                writer.WriteElementString("MA_THE_TAM", "");
                writer.WriteElementString("TEN_CON", "");
                writer.WriteElementString("GIOI_TINH_CON", "");
                writer.WriteElementString("SO_CON", "");
                writer.WriteElementString("LAN_SINH", "");
                writer.WriteElementString("SO_CON_SONG", "");
                writer.WriteElementString("CAN_NANG_CON", "");
                writer.WriteElementString("NGAY_SINH_CON", "");
                writer.WriteElementString("NOI_SINH_CON", "");
                writer.WriteElementString("TINH_TRANG_CON", "");
                writer.WriteElementString("SINHCON_PHAUTHUAT", "");
                writer.WriteElementString("SINHCON_DUOI32TUAN", "");
                writer.WriteElementString("GHI_CHU", "");
                writer.WriteElementString("NGUOI_DO_DE", "");
                writer.WriteElementString("NGUOI_GHI_PHIEU", "");
                writer.WriteElementString("MA_TTDV", "");
                writer.WriteElementString("THU_TRUONG_DVI", "");
                writer.WriteElementString("NGAY_CT", "");
                writer.WriteElementString("SO", "");
                writer.WriteElementString("QUYEN_SO", "");
                // Closes GIAYCHUNGSINH only. The HSDLGCS root stays open and is closed when the
                // writer is disposed at the end of the using block.
                writer.WriteEndElement();
                // CHUKYDONVI is written with no content, as the second child of the root.
                writer.WriteStartElement("CHUKYDONVI");
                writer.WriteEndElement();
                writer.Flush();
            }
        }
        /// <summary>
        /// Creates or truncates temp.xml in CKSFOLDER. Nothing is written between creation and
        /// disposal, so the file holds no elements.
        /// </summary>
        public void CreateUserXML()
        {
            using (XmlWriter writer = XmlWriter.Create("CKSFOLDER/temp.xml"))
            {
            }
        }
        /// <summary>
        /// True only after the single-record constructor runs. It makes the Load event skip the
        /// monthly load, and the Xem handler sets it back to false.
        /// </summary>
        bool motbenhnhan = false;
        /// <summary>
        /// Single-record constructor. It hides the list panels, runs InsertMotBenhNhan for the
        /// given record, loads that record, and sets button states from its status before the form
        /// is shown.
        /// </summary>
        public FrmGiayChungSinh(DateTime ngaylv,string manv, NpgsqlConnection conn, int kyso, string maba,string mabame,string mabnme,string thangkt,string namkt,string taikhoannv)
        {
            InitializeComponent();
            this.conn = conn;
            objGetTS = new GetThamSo(conn);
            string taikhoan_api = objGetTS.ThamSo("taikhoan_api_ksk");
            string matkhau_api = objGetTS.ThamSo("matkhau_api_ksk");
            this.ngaylv = ngaylv;
            this.taikhoan = manv;
            this.taikhoan_bv = taikhoan_api;
            this.tk = taikhoan;
            this.kyso = kyso;
            this.ma_ba = maba;
            this.maba_me = mabame;
            this.mabn_me = mabnme;
            this.thang_kt = thangkt;
            this.nam_kt = namkt;
            this.taikhoan_nv = taikhoannv;
            this.motbenhnhan = true;
            Ctrl.CopyOnGrid.SetCopyOnGrid(new GridEX[] { dgSo });
            objThongTinKSKAdapter = new ThongTinKSKAdapter(conn);
            objGiayChungSinh = new GiayChungSinhAdapter(conn);
            objMaTinhAdapter = new MaTinhAdapter(conn);
            objMaHuyenAdapter = new MaHuyenAdapter(conn);
            objMaXaAdapter = new MaXaAdapter(conn);
            objMaQuocGia = new MaQuocGiaAdapter(conn);
            objMaDanToc = new MaDanTocAdapter(conn);
            matkhau_bv = objGiayChungSinh.GetMD5(matkhau_api);
            // Disposing panel1 and panel2 removes them from the form. Docking panel4 with Fill
            // lets it take the space they leave.
            this.panel1.Dispose();
            this.panel2.Dispose();
            this.panel4.Dock = DockStyle.Fill;
            // Runs before the load below, so the load reads the table after this insert for the
            // given record and staff account.
            decimal temp = objGiayChungSinh.InsertMotBenhNhan(maba,taikhoan_nv);
            this.Cursor = Cursors.WaitCursor;
            objFrmStatus = new FrmStatus();
            objFrmStatus.ShowForm();
            // Loading and binding happen here in the constructor, so the Load event only adds
            // lookup tables and control states for this mode.
            loadThongTinGCSMotBenhNhan();
            dataBingding();
            objClsCommon.SetEnableControl(dgSo, new Control[] { cbButton.btnWord, cbButton.btnInan });
            // Editing is allowed only when neither trangthai nor ravien is "1". For example,
            // trangthai "0" with ravien "1" disables btnSua. A DBNull value becomes "" through
            // ToString, and a null goes through the ?? fallback, so either counts as not "1".
            if (dtThongTinGCS.Rows.Count > 0)
            {
                string trangthai = dtThongTinGCS.Rows[0]["trangthai"]?.ToString() ?? "";
                string ravien = dtThongTinGCS.Rows[0]["ravien"]?.ToString() ?? "";
                if (trangthai.Equals("1") || ravien.Equals("1"))
                {
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnSua }, false);
                }
                else
                {
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnSua }, true);
                }
            }
            else
            {
                MessageBox.Show("Không tìm thấy thông tin giấy chứng sinh !!!");
            }
            this.Cursor = Cursors.Default;
            objFrmStatus.Close();
            // This check runs after the status window closes. It overrides the earlier enabling of
            // btnWord and btnInan, and also disables btnXem.
            if(kyso == 0)
            {
                objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan, cbButton.btnXem }, false);
            }
        }
        /// <summary>
        /// Sets the GCS issue date to the working date, makes every grid column except "checkbox"
        /// read-only, then replaces dtThongTinGCS with the single record and clears the edit boxes.
        /// </summary>
        private void loadThongTinGCSMotBenhNhan()
        {
            this.cboNgayCapGCS.Value = ngaylv;
            chkAll.Checked = false;
            try
            {
                // Only the "checkbox" column stays editable, so the grid can still be used to tick
                // rows.
                for(int i = 0; i < dgSo.RootTable.Columns.Count; ++i)
                {
                    if (!dgSo.RootTable.Columns[i].Key.Equals("checkbox"))
                    {
                        dgSo.RootTable.Columns[i].EditType = EditType.NoEdit;
                        dgSo.RootTable.Columns[i].FilterEditType = FilterEditType.NoEdit;
                    }
                }
                dtThongTinGCS = objGiayChungSinh.LoadMotBenhNhan(ma_ba,maba_me, mabn_me,thang_kt,nam_kt);
                objClsCommon.SetNullTextField(new Control[] { txtMabn, txtMaGiayChungSinh, txtSeri, txtMaChungTu, txtBHXH, txtBHYT, txtHoTenMe, txtHoTenCha, txtCCCD, txtNoiCuTru, txtMaTinh, txtMaHuyen, txtMaXa, txtNguoiDode, txtNguoiGhiPhieu, txtHoTenCon, txtBHYTcon, txtSoCon, txtLanSinh, txtSoConSong, txtCanNang, txtNoiSinh, txtTinhTrang, txtSinhConPhauThuat, txtSinhConDuoi32Tuan, txtSo, txtQuyen, txtMaDinhDanh, txtThuTruongDonVi, txtGhiChu, txtMadt, txtMaqg, txtNoiCapCCCD, txtGt });
                objClsCommon.SetEnableControl(new Control[] { cbButton.btnXem, cbButton.btnInChiTiet }, false);
            }
            catch(Exception ex)
            {
                // ErrorGetData reports the exception. The constructor then continues with whatever
                // dtThongTinGCS held before the failed call.
                objClsCommon.ErrorGetData(ex);
            }
        }
        
        /// <summary>
        /// In month mode the record list is loaded first. The lookup tables for province, district,
        /// commune, country, ethnicity and closing months are loaded before dataBingding runs, and
        /// control states are set last.
        /// </summary>
        private void FrmGiayChungSinh_Load(object sender, EventArgs e)
        {
            if (!motbenhnhan)
            {
                loadThongTinGCS();
            }
                loadMaTinh();
                loadMaHuyen();
                loadMaXa();
                loadMaQuocGia();
                loadMaDanToc();
                loadThangKT();
                dataBingding();
                objClsCommon.SetEnableControl(new Control[] { dgSo }, true);
                objClsCommon.SetReadOnlyCalendarCombo(new Janus.Windows.CalendarCombo.CalendarCombo[] { cboNgayCap, cboNgaySinhCon, cboNgaySinhMe, cboNgayCapGCS }, false);
                objClsCommon.SetReadOnlyEditBox(new Janus.Windows.GridEX.EditControls.EditBox[] { txtMabn, txtMaGiayChungSinh, txtSeri, txtMaChungTu, txtBHXH, txtBHYT, txtHoTenMe, txtHoTenCha, txtCCCD, txtNoiCuTru, txtMaTinh, txtMaHuyen, txtMaXa, txtNguoiDode, txtNguoiGhiPhieu, txtHoTenCon, txtBHYTcon, txtSoCon, txtLanSinh, txtSoConSong, txtCanNang, txtNoiSinh, txtTinhTrang, txtSinhConPhauThuat, txtSinhConDuoi32Tuan, txtSo, txtQuyen, txtMaDinhDanh, txtThuTruongDonVi, txtGhiChu, txtMadt,txtMaqg,txtNoiCapCCCD,txtGt }, false);
                objClsCommon.SetReadOnlyUIComboBox(new Janus.Windows.EditControls.UIComboBox[] { cbLoaiGiayTo, cbSinhConPhauThuat, cbSinhConDuoi32Tuan }, false);
                objClsCommon.SetEnableControl(dgSo, new Control[] { cbButton.btnWord, cbButton.btnInan });
                // When kyso is 0, btnWord and btnInan are disabled after the preceding call that
                // sets their state from the grid.
                if (kyso == 0)
                {
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan }, false);
                }
         }

         /// <summary>
         /// Adds the parameter ma_ttdv to current.system only when no row with that name exists,
         /// compared case-insensitively. The new id is the current maximum id plus one, so a
         /// maximum of 41 gives 42. Running it again inserts nothing. An NpgsqlException is thrown
         /// on to the caller.
         /// </summary>
         private void CapNhatThamSo()
         {
            try
            {
                // If current.system has no rows, MAX(id) is NULL, so the computed id is NULL as
                // well.
                string sql = @" INSERT INTO  current.system(id,tents,diengiai,giatri,loai,module)  SELECT (SELECT CAST(MAX(id) AS DECIMAL)+ 1 FROM current.system),   'ma_ttdv', 'Ghi mã số định danh y tế (mã số BHXH) của Thủ trưởng cơ sở KBCB cấp giấy chứng sinh.', '1','1','0'   WHERE NOT EXISTS ( SELECT tents FROM current.system WHERE UPPER(tents) = UPPER('ma_ttdv') ); ";
                NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }
         }


        /// <summary>
        /// Returns true when GetTrangThai gives "" or "0" for the patient code, and false for any
        /// other value, such as "1".
        /// </summary>
        public bool UpdateThongTin(string mabn)
         {
            string ravien = objGiayChungSinh.GetTrangThai(mabn);
            if(ravien.Equals("") || ravien.Equals("0"))
            {
                return true;
            } else
            {
                return false;
            }
        }
        /// <summary>
        /// Loads the month chosen in cbThangKT, or the working date's month when the combo is
        /// empty. It rebinds the grid, reloads the staff table for taikhoan, and enables btnSua
        /// only when the grid has rows.
        /// </summary>
        private void loadThongTinGCS()
        {
            chkAll.Checked = false;
            try
            {
                for (int i = 0; i < dgSo.RootTable.Columns.Count; ++i)
                {
                    if (!dgSo.RootTable.Columns[i].Key.Equals("checkbox"))
                    {
                        dgSo.RootTable.Columns[i].EditType = EditType.NoEdit;
                        dgSo.RootTable.Columns[i].FilterEditType = FilterEditType.NoEdit;
                    }
                }
                string thang = "";
                // The format "MM/yyyy" gives two-digit month, separator, four-digit year. For
                // example, a working date in March of year Y gives "03/Y". In a custom format, "/"
                // is replaced by the current culture's date separator.
                if (cbThangKT.Text.Equals(""))
                {
                    thang = ngaylv.ToString("MM/yyyy");
                }
                else
                {
                    thang = cbThangKT.Text;
                }
                dtThongTinGCS = objGiayChungSinh.GetThongTinGCS(thang);
                // The staff rows for the logged-in code are fetched again on every monthly load.
                dtNhanVien = objGiayChungSinh.GetNhanVien(taikhoan);
                dgSo.DataSource = dtThongTinGCS;
                objClsCommon.SetEnableControl(new Control[] { cbButton.btnInChiTiet }, false);
                // With no rows there is nothing to show or edit, so the edit boxes are cleared and
                // btnSua is disabled.
                if (dgSo.RowCount == 0)
                {
                    objClsCommon.SetNullTextField(new Control[] { txtMabn, txtMaGiayChungSinh, txtSeri, txtMaChungTu, txtBHXH, txtBHYT, txtHoTenMe, txtHoTenCha, txtCCCD, txtNoiCuTru, txtMaTinh, txtMaHuyen, txtMaXa, txtNguoiDode, txtNguoiGhiPhieu, txtHoTenCon, txtBHYTcon, txtSoCon, txtLanSinh, txtSoConSong, txtCanNang, txtNoiSinh, txtTinhTrang, txtSinhConPhauThuat, txtSinhConDuoi32Tuan, txtSo, txtQuyen, txtMaDinhDanh, txtThuTruongDonVi, txtGhiChu, txtMadt, txtMaqg, txtNoiCapCCCD, txtGt });
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnSua }, false);
                }
                else
                {
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnSua }, true);
                }
            }
            catch (Exception ex)
            {
                // On failure, the grid keeps its previous data source and the button states stay
                // as they were.
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// DisplayMember is set before DataSource, so the combo shows the "kt" column as soon as
        /// the table is bound.
        /// </summary>
        private void loadThangKT()
        {
            try
            {
                dtthangkt = objGiayChungSinh.GetThangKT();
                cbThangKT.DisplayMember = "kt";
                cbThangKT.DataSource = dtthangkt;
            } catch(Exception ex)
            {
                objClsCommon.ErrorGetData(ex);
            }
        }

        /// <summary>
        /// Requires a selected month. With chkDaGui ticked, it shows that month's sent records with
        /// btnWord, btnInan and btnSua disabled. Otherwise it inserts the month's records for the
        /// staff account and then reloads the normal list.
        /// </summary>
        private void cbButton_ButtonEvtXem_click(object sender, EventArgs e)
        {
            // Leaving single-record mode here means later loads follow the monthly path.
            motbenhnhan = false;
            if (cbThangKT.Text.Equals(""))
            {
                MessageBox.Show("Vui lòng chọn tháng cần xem");
                return;
            }
            if (chkDaGui.Checked)
            {
                Cursor = Cursors.WaitCursor;
                objFrmStatus = new FrmStatus();
                objFrmStatus.ShowForm();
                string thang = "";
                if (cbThangKT.Text.Equals(""))
                {
                    thang = ngaylv.ToString("MM/yyyy");
                }
                else
                {
                    thang = cbThangKT.Text;
                }
                dtThongTinGCS = objGiayChungSinh.GetThongTinGCSDaGui(thang);
                dgSo.DataSource = dtThongTinGCS;
                dataBingding();
                Cursor = Cursors.Default;
                objFrmStatus.Close();
                // The sent list opens as view-only. Only the codes "00" and "000" get btnInChiTiet
                // enabled again.
                objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan, cbButton.btnSua }, false);
                if (taikhoan.Equals("00") || taikhoan.Equals("000"))
                {
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnInChiTiet }, true);
                }
            }
            else
            {
                // This local tk hides the string field tk within this block.
                DateTime tk;
                // "03/2024" becomes the first day of that month; it is rewritten as MM/dd/yyyy
                // and parsed again, both in the invariant (month-first) form.
                tk = DateTime.Parse(cbThangKT.Text);
                tk = DateTime.Parse(cbThangKT.Text);
                string strtk;
                strtk = tk.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                tk = DateTime.Parse(strtk, System.Globalization.CultureInfo.InvariantCulture);
                // Receives the first day of the chosen month and the staff account. It runs before
                // loadThongTinGCS, so the reload reads the table after this insert.
                decimal insert = objGiayChungSinh.Insert(tk, taikhoan_nv);
                Cursor = Cursors.WaitCursor;
                objFrmStatus = new FrmStatus();
                objFrmStatus.ShowForm();
                // loadThongTinGCS reads cbThangKT.Text again, so it loads the same month that was
                // just passed to Insert.
                loadThongTinGCS();
                dataBingding();
                objClsCommon.SetEnableControl(dgSo, new Control[] { cbButton.btnWord, cbButton.btnInan });
                Cursor = Cursors.Default;
                objFrmStatus.Close();
                // As in the other load paths, kyso 0 disables btnWord and btnInan after their
                // state has been set from the grid.
                if (kyso == 0)
                {
                    objClsCommon.SetEnableControl(new Control[] { cbButton.btnWord, cbButton.btnInan }, false);
                }
            }

        }

    }
}
