using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ControlButton;
using Janus.Windows.GridEX;

namespace LORDELIX.ThongTinKSK.FORMS
{
    public partial class FrmGiayBaoTu : Form
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.Common.JanusColorScheme janusColorScheme1 = new Janus.Windows.Common.JanusColorScheme();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem4 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem5 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem6 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem7 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem8 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem9 = new Janus.Windows.EditControls.UIComboBoxItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGiayBaoTu));
            Janus.Windows.GridEX.GridEXLayout dgSo_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.visualStyleManager = new Janus.Windows.Common.VisualStyleManager(this.components);
            this.chkAll = new Janus.Windows.EditControls.UICheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbThoiGian = new Janus.Windows.EditControls.UIGroupBox();
            this.chkDaGui = new Janus.Windows.EditControls.UICheckBox();
            this.cbThangKT = new Janus.Windows.EditControls.UIComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtDatDCTC = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.txtTinhTrang = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtLoaiGiayTo = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtsigndata = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtGt = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtGioiTinh = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.txtThuocTiem = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.txtTrietSan = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.txtThuocCay = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.cbTinhTrang = new Janus.Windows.EditControls.UIComboBox();
            this.cbLoaiGiayTo = new Janus.Windows.EditControls.UIComboBox();
            this.txtDiaChiBV = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtMabv = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtSoQuyenBD = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtSoGiayBaoBD = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtSoQuyen = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtNguyenNhan = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.cboNgayTuVong = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label15 = new System.Windows.Forms.Label();
            this.cboNgayVaoVien = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label14 = new System.Windows.Forms.Label();
            this.txtMaXaHT = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtMaHuyenHT = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtMaTinhHT = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDiaChiHT = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNoiCap = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboNgayCap = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSoGiayTo = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMaba = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaqg = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtMadt = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cboNgayCapGBT = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label34 = new System.Windows.Forms.Label();
            this.txtThuTruongDonVi = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtSoGiayBao = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtNoiCuTru = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cboNgaySinh = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label26 = new System.Windows.Forms.Label();
            this.txtBHYT = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txtNguoiThan = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtNguoiGhiGiay = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label19 = new System.Windows.Forms.Label();
            this.gbGioiTinh = new Janus.Windows.EditControls.UIGroupBox();
            this.optNam = new Janus.Windows.EditControls.UIRadioButton();
            this.optNu = new Janus.Windows.EditControls.UIRadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.txtMaXaTT = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtMaHuyenTT = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMaTinhTT = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHoTen = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtMaGiayBaoTu = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label = new System.Windows.Forms.Label();
            this.txtMabn = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.cbButton = new ControlButton.ControlButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgSo = new Janus.Windows.GridEX.GridEX();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbThoiGian)).BeginInit();
            this.gbThoiGian.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
            this.uiGroupBox3.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbGioiTinh)).BeginInit();
            this.gbGioiTinh.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            this.uiGroupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSo)).BeginInit();
            this.SuspendLayout();
            // 
            // visualStyleManager
            // 
            janusColorScheme1.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            janusColorScheme1.Name = "Office2007";
            janusColorScheme1.Office2007CustomColor = System.Drawing.Color.Empty;
            janusColorScheme1.VisualStyle = Janus.Windows.Common.VisualStyle.Office2007;
            this.visualStyleManager.ColorSchemes.Add(janusColorScheme1);
            this.visualStyleManager.DefaultColorScheme = "Office2007";
            // 
            // chkAll
            // 
            this.chkAll.Location = new System.Drawing.Point(38, 24);
            this.chkAll.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(78, 19);
            this.chkAll.TabIndex = 12;
            this.chkAll.Text = "Chọn tất cả";
            this.chkAll.VisualStyleManager = this.visualStyleManager;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gbThoiGian);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel1.Size = new System.Drawing.Size(1108, 58);
            this.panel1.TabIndex = 11;
            // 
            // gbThoiGian
            // 
            this.gbThoiGian.Controls.Add(this.chkDaGui);
            this.gbThoiGian.Controls.Add(this.cbThangKT);
            this.gbThoiGian.Controls.Add(this.label30);
            this.gbThoiGian.Controls.Add(this.chkAll);
            this.gbThoiGian.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbThoiGian.Location = new System.Drawing.Point(2, 0);
            this.gbThoiGian.Name = "gbThoiGian";
            this.gbThoiGian.Size = new System.Drawing.Size(1104, 58);
            this.gbThoiGian.TabIndex = 0;
            this.gbThoiGian.Text = "Thời gian";
            this.gbThoiGian.VisualStyleManager = this.visualStyleManager;
            // 
            // chkDaGui
            // 
            this.chkDaGui.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkDaGui.Location = new System.Drawing.Point(1035, 16);
            this.chkDaGui.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.chkDaGui.Name = "chkDaGui";
            this.chkDaGui.Size = new System.Drawing.Size(66, 39);
            this.chkDaGui.TabIndex = 17;
            this.chkDaGui.Text = "Đã gửi";
            this.chkDaGui.VisualStyleManager = this.visualStyleManager;
            // 
            // cbThangKT
            // 
            this.cbThangKT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbThangKT.Location = new System.Drawing.Point(545, 20);
            this.cbThangKT.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cbThangKT.Name = "cbThangKT";
            this.cbThangKT.Size = new System.Drawing.Size(77, 20);
            this.cbThangKT.TabIndex = 16;
            this.cbThangKT.VisualStyleManager = this.visualStyleManager;
            // 
            // label30
            // 
            this.label30.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(473, 24);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(68, 13);
            this.label30.TabIndex = 15;
            this.label30.Text = "Chọn tháng :";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.uiGroupBox3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 298);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel4.Size = new System.Drawing.Size(1108, 244);
            this.panel4.TabIndex = 13;
            // 
            // uiGroupBox3
            // 
            this.uiGroupBox3.Controls.Add(this.panel5);
            this.uiGroupBox3.Controls.Add(this.cbTinhTrang);
            this.uiGroupBox3.Controls.Add(this.cbLoaiGiayTo);
            this.uiGroupBox3.Controls.Add(this.txtDiaChiBV);
            this.uiGroupBox3.Controls.Add(this.label29);
            this.uiGroupBox3.Controls.Add(this.txtMabv);
            this.uiGroupBox3.Controls.Add(this.label28);
            this.uiGroupBox3.Controls.Add(this.txtSoQuyenBD);
            this.uiGroupBox3.Controls.Add(this.label22);
            this.uiGroupBox3.Controls.Add(this.label25);
            this.uiGroupBox3.Controls.Add(this.txtSoGiayBaoBD);
            this.uiGroupBox3.Controls.Add(this.txtSoQuyen);
            this.uiGroupBox3.Controls.Add(this.label17);
            this.uiGroupBox3.Controls.Add(this.txtNguyenNhan);
            this.uiGroupBox3.Controls.Add(this.label18);
            this.uiGroupBox3.Controls.Add(this.label16);
            this.uiGroupBox3.Controls.Add(this.cboNgayTuVong);
            this.uiGroupBox3.Controls.Add(this.label15);
            this.uiGroupBox3.Controls.Add(this.cboNgayVaoVien);
            this.uiGroupBox3.Controls.Add(this.label14);
            this.uiGroupBox3.Controls.Add(this.txtMaXaHT);
            this.uiGroupBox3.Controls.Add(this.label23);
            this.uiGroupBox3.Controls.Add(this.txtMaHuyenHT);
            this.uiGroupBox3.Controls.Add(this.label24);
            this.uiGroupBox3.Controls.Add(this.txtMaTinhHT);
            this.uiGroupBox3.Controls.Add(this.label27);
            this.uiGroupBox3.Controls.Add(this.txtDiaChiHT);
            this.uiGroupBox3.Controls.Add(this.label12);
            this.uiGroupBox3.Controls.Add(this.txtNoiCap);
            this.uiGroupBox3.Controls.Add(this.label10);
            this.uiGroupBox3.Controls.Add(this.cboNgayCap);
            this.uiGroupBox3.Controls.Add(this.label5);
            this.uiGroupBox3.Controls.Add(this.txtSoGiayTo);
            this.uiGroupBox3.Controls.Add(this.label4);
            this.uiGroupBox3.Controls.Add(this.label1);
            this.uiGroupBox3.Controls.Add(this.txtMaba);
            this.uiGroupBox3.Controls.Add(this.label2);
            this.uiGroupBox3.Controls.Add(this.txtMaqg);
            this.uiGroupBox3.Controls.Add(this.label38);
            this.uiGroupBox3.Controls.Add(this.txtMadt);
            this.uiGroupBox3.Controls.Add(this.label36);
            this.uiGroupBox3.Controls.Add(this.cboNgayCapGBT);
            this.uiGroupBox3.Controls.Add(this.label34);
            this.uiGroupBox3.Controls.Add(this.txtThuTruongDonVi);
            this.uiGroupBox3.Controls.Add(this.label33);
            this.uiGroupBox3.Controls.Add(this.txtSoGiayBao);
            this.uiGroupBox3.Controls.Add(this.label32);
            this.uiGroupBox3.Controls.Add(this.txtNoiCuTru);
            this.uiGroupBox3.Controls.Add(this.label11);
            this.uiGroupBox3.Controls.Add(this.cboNgaySinh);
            this.uiGroupBox3.Controls.Add(this.label26);
            this.uiGroupBox3.Controls.Add(this.txtBHYT);
            this.uiGroupBox3.Controls.Add(this.label21);
            this.uiGroupBox3.Controls.Add(this.txtNguoiThan);
            this.uiGroupBox3.Controls.Add(this.label20);
            this.uiGroupBox3.Controls.Add(this.txtNguoiGhiGiay);
            this.uiGroupBox3.Controls.Add(this.label19);
            this.uiGroupBox3.Controls.Add(this.gbGioiTinh);
            this.uiGroupBox3.Controls.Add(this.label13);
            this.uiGroupBox3.Controls.Add(this.txtMaXaTT);
            this.uiGroupBox3.Controls.Add(this.label9);
            this.uiGroupBox3.Controls.Add(this.txtMaHuyenTT);
            this.uiGroupBox3.Controls.Add(this.label8);
            this.uiGroupBox3.Controls.Add(this.txtMaTinhTT);
            this.uiGroupBox3.Controls.Add(this.label7);
            this.uiGroupBox3.Controls.Add(this.txtHoTen);
            this.uiGroupBox3.Controls.Add(this.label6);
            this.uiGroupBox3.Controls.Add(this.txtMaGiayBaoTu);
            this.uiGroupBox3.Controls.Add(this.label);
            this.uiGroupBox3.Controls.Add(this.txtMabn);
            this.uiGroupBox3.Controls.Add(this.label3);
            this.uiGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGroupBox3.Location = new System.Drawing.Point(2, 0);
            this.uiGroupBox3.Name = "uiGroupBox3";
            this.uiGroupBox3.Size = new System.Drawing.Size(1104, 244);
            this.uiGroupBox3.TabIndex = 2;
            this.uiGroupBox3.Text = "Thông tin chi tiết";
            this.uiGroupBox3.VisualStyleManager = this.visualStyleManager;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.txtDatDCTC);
            this.panel5.Controls.Add(this.txtTinhTrang);
            this.panel5.Controls.Add(this.txtLoaiGiayTo);
            this.panel5.Controls.Add(this.txtsigndata);
            this.panel5.Controls.Add(this.txtGt);
            this.panel5.Controls.Add(this.txtGioiTinh);
            this.panel5.Controls.Add(this.txtThuocTiem);
            this.panel5.Controls.Add(this.txtTrietSan);
            this.panel5.Controls.Add(this.txtThuocCay);
            this.panel5.Location = new System.Drawing.Point(575, 20);
            this.panel5.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(8, 8);
            this.panel5.TabIndex = 26;
            // 
            // txtDatDCTC
            // 
            this.txtDatDCTC.Location = new System.Drawing.Point(129, 3);
            this.txtDatDCTC.Name = "txtDatDCTC";
            this.txtDatDCTC.Size = new System.Drawing.Size(18, 20);
            this.txtDatDCTC.TabIndex = 16;
            this.txtDatDCTC.VisualStyleManager = this.visualStyleManager;
            // 
            // txtTinhTrang
            // 
            this.txtTinhTrang.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTinhTrang.Location = new System.Drawing.Point(6, -9);
            this.txtTinhTrang.MaxLength = 255;
            this.txtTinhTrang.Name = "txtTinhTrang";
            this.txtTinhTrang.Size = new System.Drawing.Size(19, 20);
            this.txtTinhTrang.TabIndex = 25;
            this.txtTinhTrang.VisualStyleManager = this.visualStyleManager;
            this.txtTinhTrang.TextChanged += new System.EventHandler(this.txtTinhTrang_TextChanged);
            // 
            // txtLoaiGiayTo
            // 
            this.txtLoaiGiayTo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtLoaiGiayTo.Location = new System.Drawing.Point(-20, -9);
            this.txtLoaiGiayTo.MaxLength = 255;
            this.txtLoaiGiayTo.Name = "txtLoaiGiayTo";
            this.txtLoaiGiayTo.Size = new System.Drawing.Size(20, 20);
            this.txtLoaiGiayTo.TabIndex = 13;
            this.txtLoaiGiayTo.VisualStyleManager = this.visualStyleManager;
            this.txtLoaiGiayTo.TextChanged += new System.EventHandler(this.txtLoaiGiayTo_TextChanged);
            // 
            // txtsigndata
            // 
            this.txtsigndata.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtsigndata.Location = new System.Drawing.Point(-44, -9);
            this.txtsigndata.MaxLength = 255;
            this.txtsigndata.Name = "txtsigndata";
            this.txtsigndata.Size = new System.Drawing.Size(19, 20);
            this.txtsigndata.TabIndex = 21;
            this.txtsigndata.VisualStyleManager = this.visualStyleManager;
            // 
            // txtGt
            // 
            this.txtGt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtGt.Location = new System.Drawing.Point(-68, -9);
            this.txtGt.MaxLength = 255;
            this.txtGt.Name = "txtGt";
            this.txtGt.Size = new System.Drawing.Size(18, 20);
            this.txtGt.TabIndex = 22;
            this.txtGt.VisualStyleManager = this.visualStyleManager;
            this.txtGt.TextChanged += new System.EventHandler(this.txtGt_TextChanged);
            // 
            // txtGioiTinh
            // 
            this.txtGioiTinh.Location = new System.Drawing.Point(102, 3);
            this.txtGioiTinh.Name = "txtGioiTinh";
            this.txtGioiTinh.Size = new System.Drawing.Size(21, 20);
            this.txtGioiTinh.TabIndex = 20;
            this.txtGioiTinh.VisualStyleManager = this.visualStyleManager;
            this.txtGioiTinh.TextChanged += new System.EventHandler(this.txtGioiTinh_TextChanged);
            // 
            // txtThuocTiem
            // 
            this.txtThuocTiem.Location = new System.Drawing.Point(27, 3);
            this.txtThuocTiem.Name = "txtThuocTiem";
            this.txtThuocTiem.Size = new System.Drawing.Size(19, 20);
            this.txtThuocTiem.TabIndex = 17;
            this.txtThuocTiem.VisualStyleManager = this.visualStyleManager;
            // 
            // txtTrietSan
            // 
            this.txtTrietSan.Location = new System.Drawing.Point(77, 3);
            this.txtTrietSan.Name = "txtTrietSan";
            this.txtTrietSan.Size = new System.Drawing.Size(19, 20);
            this.txtTrietSan.TabIndex = 19;
            this.txtTrietSan.VisualStyleManager = this.visualStyleManager;
            // 
            // txtThuocCay
            // 
            this.txtThuocCay.Location = new System.Drawing.Point(52, 3);
            this.txtThuocCay.Name = "txtThuocCay";
            this.txtThuocCay.Size = new System.Drawing.Size(20, 20);
            this.txtThuocCay.TabIndex = 18;
            this.txtThuocCay.VisualStyleManager = this.visualStyleManager;
            // 
            // cbTinhTrang
            // 
            this.cbTinhTrang.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem1.FormatStyle.Alpha = 0;
            uiComboBoxItem1.IsSeparator = false;
            uiComboBoxItem1.Text = "Tại CSKCB";
            uiComboBoxItem2.FormatStyle.Alpha = 0;
            uiComboBoxItem2.IsSeparator = false;
            uiComboBoxItem2.Text = "Trên đường đến CSKCB";
            this.cbTinhTrang.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem1,
            uiComboBoxItem2});
            this.cbTinhTrang.Location = new System.Drawing.Point(678, 99);
            this.cbTinhTrang.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cbTinhTrang.Name = "cbTinhTrang";
            this.cbTinhTrang.Size = new System.Drawing.Size(116, 20);
            this.cbTinhTrang.TabIndex = 133;
            this.cbTinhTrang.VisualStyleManager = this.visualStyleManager;
            this.cbTinhTrang.TextChanged += new System.EventHandler(this.cbTinhTrang_TextChanged);
            // 
            // cbLoaiGiayTo
            // 
            this.cbLoaiGiayTo.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem3.FormatStyle.Alpha = 0;
            uiComboBoxItem3.IsSeparator = false;
            uiComboBoxItem3.Text = "CCCD";
            uiComboBoxItem4.FormatStyle.Alpha = 0;
            uiComboBoxItem4.IsSeparator = false;
            uiComboBoxItem4.Text = "CMND";
            uiComboBoxItem5.FormatStyle.Alpha = 0;
            uiComboBoxItem5.IsSeparator = false;
            uiComboBoxItem5.Text = "HỘ CHIẾU";
            uiComboBoxItem6.FormatStyle.Alpha = 0;
            uiComboBoxItem6.IsSeparator = false;
            uiComboBoxItem6.Text = "GIẤY KHAI SINH";
            uiComboBoxItem7.FormatStyle.Alpha = 0;
            uiComboBoxItem7.IsSeparator = false;
            uiComboBoxItem7.Text = "GIẤY CHỨNG SINH";
            uiComboBoxItem8.FormatStyle.Alpha = 0;
            uiComboBoxItem8.IsSeparator = false;
            uiComboBoxItem8.Text = "KHÔNG GIẤY TỜ";
            uiComboBoxItem9.FormatStyle.Alpha = 0;
            uiComboBoxItem9.IsSeparator = false;
            uiComboBoxItem9.Text = "";
            this.cbLoaiGiayTo.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem3,
            uiComboBoxItem4,
            uiComboBoxItem5,
            uiComboBoxItem6,
            uiComboBoxItem7,
            uiComboBoxItem8,
            uiComboBoxItem9});
            this.cbLoaiGiayTo.Location = new System.Drawing.Point(116, 150);
            this.cbLoaiGiayTo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cbLoaiGiayTo.Name = "cbLoaiGiayTo";
            this.cbLoaiGiayTo.Size = new System.Drawing.Size(58, 20);
            this.cbLoaiGiayTo.TabIndex = 97;
            this.cbLoaiGiayTo.VisualStyleManager = this.visualStyleManager;
            this.cbLoaiGiayTo.TextChanged += new System.EventHandler(this.cbLoaiGiayTo_TextChanged);
            // 
            // txtDiaChiBV
            // 
            this.txtDiaChiBV.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtDiaChiBV.Location = new System.Drawing.Point(230, 206);
            this.txtDiaChiBV.MaxLength = 255;
            this.txtDiaChiBV.Name = "txtDiaChiBV";
            this.txtDiaChiBV.Size = new System.Drawing.Size(340, 20);
            this.txtDiaChiBV.TabIndex = 18;
            this.txtDiaChiBV.VisualStyleManager = this.visualStyleManager;
            // 
            // label29
            // 
            this.label29.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(179, 210);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(46, 13);
            this.label29.TabIndex = 132;
            this.label29.Text = "Địa chỉ :";
            // 
            // txtMabv
            // 
            this.txtMabv.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMabv.Location = new System.Drawing.Point(116, 206);
            this.txtMabv.MaxLength = 255;
            this.txtMabv.Name = "txtMabv";
            this.txtMabv.Size = new System.Drawing.Size(58, 20);
            this.txtMabv.TabIndex = 17;
            this.txtMabv.VisualStyleManager = this.visualStyleManager;
            // 
            // label28
            // 
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(41, 210);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(78, 13);
            this.label28.TabIndex = 130;
            this.label28.Text = "Mã bệnh viện :";
            // 
            // txtSoQuyenBD
            // 
            this.txtSoQuyenBD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSoQuyenBD.Location = new System.Drawing.Point(1039, 206);
            this.txtSoQuyenBD.MaxLength = 255;
            this.txtSoQuyenBD.Name = "txtSoQuyenBD";
            this.txtSoQuyenBD.Size = new System.Drawing.Size(51, 20);
            this.txtSoQuyenBD.TabIndex = 34;
            this.txtSoQuyenBD.VisualStyleManager = this.visualStyleManager;
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(959, 210);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(76, 13);
            this.label22.TabIndex = 127;
            this.label22.Text = "Số quyển BĐ :";
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(808, 210);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(87, 13);
            this.label25.TabIndex = 126;
            this.label25.Text = "Số giấy báo BĐ :";
            // 
            // txtSoGiayBaoBD
            // 
            this.txtSoGiayBaoBD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSoGiayBaoBD.Location = new System.Drawing.Point(895, 206);
            this.txtSoGiayBaoBD.MaxLength = 255;
            this.txtSoGiayBaoBD.Name = "txtSoGiayBaoBD";
            this.txtSoGiayBaoBD.Size = new System.Drawing.Size(56, 20);
            this.txtSoGiayBaoBD.TabIndex = 33;
            this.txtSoGiayBaoBD.VisualStyleManager = this.visualStyleManager;
            // 
            // txtSoQuyen
            // 
            this.txtSoQuyen.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSoQuyen.Location = new System.Drawing.Point(1039, 176);
            this.txtSoQuyen.MaxLength = 255;
            this.txtSoQuyen.Name = "txtSoQuyen";
            this.txtSoQuyen.Size = new System.Drawing.Size(51, 20);
            this.txtSoQuyen.TabIndex = 31;
            this.txtSoQuyen.VisualStyleManager = this.visualStyleManager;
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(976, 180);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(58, 13);
            this.label17.TabIndex = 123;
            this.label17.Text = "Số quyển :";
            // 
            // txtNguyenNhan
            // 
            this.txtNguyenNhan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNguyenNhan.Location = new System.Drawing.Point(895, 98);
            this.txtNguyenNhan.MaxLength = 255;
            this.txtNguyenNhan.Name = "txtNguyenNhan";
            this.txtNguyenNhan.Size = new System.Drawing.Size(195, 20);
            this.txtNguyenNhan.TabIndex = 26;
            this.txtNguyenNhan.VisualStyleManager = this.visualStyleManager;
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(801, 102);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(94, 13);
            this.label18.TabIndex = 121;
            this.label18.Text = "Nguyên nhân TV :";
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(601, 102);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(75, 13);
            this.label16.TabIndex = 120;
            this.label16.Text = "Tình trạng TV:";
            // 
            // cboNgayTuVong
            // 
            this.cboNgayTuVong.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayTuVong.CustomFormat = "dd/MM/yyyy HH:mm";
            this.cboNgayTuVong.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.cboNgayTuVong.DropDownCalendar.Name = "";
            this.cboNgayTuVong.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayTuVong.Location = new System.Drawing.Point(940, 73);
            this.cboNgayTuVong.Name = "cboNgayTuVong";
            this.cboNgayTuVong.Size = new System.Drawing.Size(150, 20);
            this.cboNgayTuVong.TabIndex = 24;
            this.cboNgayTuVong.UseCompatibleTextRendering = true;
            this.cboNgayTuVong.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayTuVong.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayTuVong.VisualStyleManager = this.visualStyleManager;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(859, 77);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 13);
            this.label15.TabIndex = 118;
            this.label15.Text = "Ngày tử vong :";
            // 
            // cboNgayVaoVien
            // 
            this.cboNgayVaoVien.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayVaoVien.CustomFormat = "dd/MM/yyyy HH:mm";
            this.cboNgayVaoVien.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.cboNgayVaoVien.DropDownCalendar.Name = "";
            this.cboNgayVaoVien.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayVaoVien.Location = new System.Drawing.Point(678, 74);
            this.cboNgayVaoVien.Name = "cboNgayVaoVien";
            this.cboNgayVaoVien.Size = new System.Drawing.Size(175, 20);
            this.cboNgayVaoVien.TabIndex = 23;
            this.cboNgayVaoVien.UseCompatibleTextRendering = true;
            this.cboNgayVaoVien.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayVaoVien.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayVaoVien.VisualStyleManager = this.visualStyleManager;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(596, 76);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(82, 13);
            this.label14.TabIndex = 116;
            this.label14.Text = "Ngày vào viện :";
            // 
            // txtMaXaHT
            // 
            this.txtMaXaHT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaXaHT.Location = new System.Drawing.Point(1013, 45);
            this.txtMaXaHT.MaxLength = 255;
            this.txtMaXaHT.Name = "txtMaXaHT";
            this.txtMaXaHT.Size = new System.Drawing.Size(77, 20);
            this.txtMaXaHT.TabIndex = 22;
            this.txtMaXaHT.VisualStyleManager = this.visualStyleManager;
            this.txtMaXaHT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaXaHT_KeyDown);
            this.txtMaXaHT.Leave += new System.EventHandler(this.txtMaXaHT_Leave);
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(933, 49);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(79, 13);
            this.label23.TabIndex = 114;
            this.label23.Text = "Mã xã hiện tại :";
            // 
            // txtMaHuyenHT
            // 
            this.txtMaHuyenHT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaHuyenHT.Location = new System.Drawing.Point(853, 47);
            this.txtMaHuyenHT.MaxLength = 255;
            this.txtMaHuyenHT.Name = "txtMaHuyenHT";
            this.txtMaHuyenHT.Size = new System.Drawing.Size(74, 20);
            this.txtMaHuyenHT.TabIndex = 21;
            this.txtMaHuyenHT.VisualStyleManager = this.visualStyleManager;
            this.txtMaHuyenHT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaHuyenHT_KeyDown);
            this.txtMaHuyenHT.Leave += new System.EventHandler(this.txtMaHuyenHT_Leave);
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(760, 49);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(94, 13);
            this.label24.TabIndex = 113;
            this.label24.Text = "Mã huyện hiện tại:";
            // 
            // txtMaTinhHT
            // 
            this.txtMaTinhHT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaTinhHT.Location = new System.Drawing.Point(678, 47);
            this.txtMaTinhHT.MaxLength = 255;
            this.txtMaTinhHT.Name = "txtMaTinhHT";
            this.txtMaTinhHT.Size = new System.Drawing.Size(76, 20);
            this.txtMaTinhHT.TabIndex = 20;
            this.txtMaTinhHT.VisualStyleManager = this.visualStyleManager;
            this.txtMaTinhHT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaTinhHT_KeyDown);
            this.txtMaTinhHT.Leave += new System.EventHandler(this.txtMaTinhHT_Leave);
            // 
            // label27
            // 
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(591, 51);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(85, 13);
            this.label27.TabIndex = 110;
            this.label27.Text = "Mã tỉnh hiện tại :";
            // 
            // txtDiaChiHT
            // 
            this.txtDiaChiHT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtDiaChiHT.Location = new System.Drawing.Point(888, 20);
            this.txtDiaChiHT.MaxLength = 255;
            this.txtDiaChiHT.Name = "txtDiaChiHT";
            this.txtDiaChiHT.Size = new System.Drawing.Size(202, 20);
            this.txtDiaChiHT.TabIndex = 19;
            this.txtDiaChiHT.VisualStyleManager = this.visualStyleManager;
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(801, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(83, 13);
            this.label12.TabIndex = 107;
            this.label12.Text = "Địa chỉ hiện tại :";
            // 
            // txtNoiCap
            // 
            this.txtNoiCap.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNoiCap.Location = new System.Drawing.Point(116, 176);
            this.txtNoiCap.MaxLength = 255;
            this.txtNoiCap.Name = "txtNoiCap";
            this.txtNoiCap.Size = new System.Drawing.Size(454, 20);
            this.txtNoiCap.TabIndex = 16;
            this.txtNoiCap.VisualStyleManager = this.visualStyleManager;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(69, 180);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.TabIndex = 106;
            this.label10.Text = "Nơi cấp :";
            // 
            // cboNgayCap
            // 
            this.cboNgayCap.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayCap.CustomFormat = "dd/MM/yyyy";
            this.cboNgayCap.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.cboNgayCap.DropDownCalendar.Name = "";
            this.cboNgayCap.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCap.Location = new System.Drawing.Point(417, 150);
            this.cboNgayCap.Name = "cboNgayCap";
            this.cboNgayCap.Size = new System.Drawing.Size(153, 20);
            this.cboNgayCap.TabIndex = 15;
            this.cboNgayCap.UseCompatibleTextRendering = true;
            this.cboNgayCap.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayCap.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCap.VisualStyleManager = this.visualStyleManager;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(357, 154);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 13);
            this.label5.TabIndex = 103;
            this.label5.Text = "Ngày cấp :";
            // 
            // txtSoGiayTo
            // 
            this.txtSoGiayTo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSoGiayTo.Location = new System.Drawing.Point(239, 150);
            this.txtSoGiayTo.MaxLength = 255;
            this.txtSoGiayTo.Name = "txtSoGiayTo";
            this.txtSoGiayTo.Size = new System.Drawing.Size(110, 20);
            this.txtSoGiayTo.TabIndex = 14;
            this.txtSoGiayTo.VisualStyleManager = this.visualStyleManager;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(179, 154);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 101;
            this.label4.Text = "Số giấy tờ :";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(50, 154);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 99;
            this.label1.Text = "Loại giấy tờ :";
            // 
            // txtMaba
            // 
            this.txtMaba.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaba.Location = new System.Drawing.Point(247, 20);
            this.txtMaba.MaxLength = 255;
            this.txtMaba.Name = "txtMaba";
            this.txtMaba.Size = new System.Drawing.Size(102, 20);
            this.txtMaba.TabIndex = 2;
            this.txtMaba.VisualStyleManager = this.visualStyleManager;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(209, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 96;
            this.label2.Text = "Maba :";
            // 
            // txtMaqg
            // 
            this.txtMaqg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaqg.Location = new System.Drawing.Point(526, 73);
            this.txtMaqg.MaxLength = 255;
            this.txtMaqg.Name = "txtMaqg";
            this.txtMaqg.Size = new System.Drawing.Size(45, 20);
            this.txtMaqg.TabIndex = 8;
            this.txtMaqg.VisualStyleManager = this.visualStyleManager;
            this.txtMaqg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaqg_KeyDown);
            this.txtMaqg.Leave += new System.EventHandler(this.txtMaqg_Leave);
            // 
            // label38
            // 
            this.label38.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(473, 76);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(56, 13);
            this.label38.TabIndex = 94;
            this.label38.Text = "Quốc gia :";
            // 
            // txtMadt
            // 
            this.txtMadt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMadt.Location = new System.Drawing.Point(417, 73);
            this.txtMadt.MaxLength = 255;
            this.txtMadt.Name = "txtMadt";
            this.txtMadt.Size = new System.Drawing.Size(50, 20);
            this.txtMadt.TabIndex = 7;
            this.txtMadt.VisualStyleManager = this.visualStyleManager;
            this.txtMadt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMadt_KeyDown);
            this.txtMadt.Leave += new System.EventHandler(this.txtMadt_Leave);
            // 
            // label36
            // 
            this.label36.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(365, 77);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(51, 13);
            this.label36.TabIndex = 92;
            this.label36.Text = "Dân tộc :";
            // 
            // cboNgayCapGBT
            // 
            this.cboNgayCapGBT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayCapGBT.CustomFormat = "dd/MM/yyyy";
            this.cboNgayCapGBT.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.cboNgayCapGBT.DropDownCalendar.Name = "";
            this.cboNgayCapGBT.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCapGBT.Location = new System.Drawing.Point(678, 206);
            this.cboNgayCapGBT.Name = "cboNgayCapGBT";
            this.cboNgayCapGBT.Size = new System.Drawing.Size(116, 20);
            this.cboNgayCapGBT.TabIndex = 32;
            this.cboNgayCapGBT.UseCompatibleTextRendering = true;
            this.cboNgayCapGBT.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayCapGBT.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCapGBT.VisualStyleManager = this.visualStyleManager;
            // 
            // label34
            // 
            this.label34.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(593, 210);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(84, 13);
            this.label34.TabIndex = 85;
            this.label34.Text = "Ngày cấp GBT :";
            // 
            // txtThuTruongDonVi
            // 
            this.txtThuTruongDonVi.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtThuTruongDonVi.Location = new System.Drawing.Point(678, 176);
            this.txtThuTruongDonVi.MaxLength = 255;
            this.txtThuTruongDonVi.Name = "txtThuTruongDonVi";
            this.txtThuTruongDonVi.Size = new System.Drawing.Size(141, 20);
            this.txtThuTruongDonVi.TabIndex = 29;
            this.txtThuTruongDonVi.VisualStyleManager = this.visualStyleManager;
            // 
            // label33
            // 
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(825, 180);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(69, 13);
            this.label33.TabIndex = 83;
            this.label33.Text = "Số giấy báo :";
            // 
            // txtSoGiayBao
            // 
            this.txtSoGiayBao.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSoGiayBao.Location = new System.Drawing.Point(895, 176);
            this.txtSoGiayBao.MaxLength = 255;
            this.txtSoGiayBao.Name = "txtSoGiayBao";
            this.txtSoGiayBao.Size = new System.Drawing.Size(56, 20);
            this.txtSoGiayBao.TabIndex = 30;
            this.txtSoGiayBao.VisualStyleManager = this.visualStyleManager;
            // 
            // label32
            // 
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(593, 180);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(83, 13);
            this.label32.TabIndex = 81;
            this.label32.Text = "Thủ trưởng ĐV :";
            // 
            // txtNoiCuTru
            // 
            this.txtNoiCuTru.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNoiCuTru.Location = new System.Drawing.Point(116, 98);
            this.txtNoiCuTru.MaxLength = 255;
            this.txtNoiCuTru.Name = "txtNoiCuTru";
            this.txtNoiCuTru.Size = new System.Drawing.Size(455, 20);
            this.txtNoiCuTru.TabIndex = 9;
            this.txtNoiCuTru.VisualStyleManager = this.visualStyleManager;
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(21, 102);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(97, 13);
            this.label11.TabIndex = 62;
            this.label11.Text = "Địa chỉ thường trú :";
            // 
            // cboNgaySinh
            // 
            this.cboNgaySinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgaySinh.CustomFormat = "dd/MM/yyyy";
            this.cboNgaySinh.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.cboNgaySinh.DropDownCalendar.Name = "";
            this.cboNgaySinh.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgaySinh.Location = new System.Drawing.Point(417, 47);
            this.cboNgaySinh.MaxDate = new System.DateTime(9998, 12, 23, 0, 0, 0, 0);
            this.cboNgaySinh.Name = "cboNgaySinh";
            this.cboNgaySinh.Size = new System.Drawing.Size(154, 20);
            this.cboNgaySinh.TabIndex = 5;
            this.cboNgaySinh.UseCompatibleTextRendering = true;
            this.cboNgaySinh.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgaySinh.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgaySinh.VisualStyleManager = this.visualStyleManager;
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(355, 51);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(60, 13);
            this.label26.TabIndex = 58;
            this.label26.Text = "Ngày sinh :";
            // 
            // txtBHYT
            // 
            this.txtBHYT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtBHYT.Location = new System.Drawing.Point(116, 74);
            this.txtBHYT.MaxLength = 255;
            this.txtBHYT.Name = "txtBHYT";
            this.txtBHYT.Size = new System.Drawing.Size(233, 20);
            this.txtBHYT.TabIndex = 6;
            this.txtBHYT.VisualStyleManager = this.visualStyleManager;
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(77, 78);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(42, 13);
            this.label21.TabIndex = 45;
            this.label21.Text = "BHYT :";
            // 
            // txtNguoiThan
            // 
            this.txtNguoiThan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNguoiThan.Location = new System.Drawing.Point(678, 150);
            this.txtNguoiThan.MaxLength = 255;
            this.txtNguoiThan.Name = "txtNguoiThan";
            this.txtNguoiThan.Size = new System.Drawing.Size(412, 20);
            this.txtNguoiThan.TabIndex = 28;
            this.txtNguoiThan.VisualStyleManager = this.visualStyleManager;
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(611, 154);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 13);
            this.label20.TabIndex = 44;
            this.label20.Text = "Người thân :";
            // 
            // txtNguoiGhiGiay
            // 
            this.txtNguoiGhiGiay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNguoiGhiGiay.Location = new System.Drawing.Point(678, 123);
            this.txtNguoiGhiGiay.MaxLength = 255;
            this.txtNguoiGhiGiay.Name = "txtNguoiGhiGiay";
            this.txtNguoiGhiGiay.Size = new System.Drawing.Size(412, 20);
            this.txtNguoiGhiGiay.TabIndex = 27;
            this.txtNguoiGhiGiay.VisualStyleManager = this.visualStyleManager;
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(596, 127);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(80, 13);
            this.label19.TabIndex = 42;
            this.label19.Text = "Người ghi giấy :";
            // 
            // gbGioiTinh
            // 
            this.gbGioiTinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbGioiTinh.Controls.Add(this.optNam);
            this.gbGioiTinh.Controls.Add(this.optNu);
            this.gbGioiTinh.Location = new System.Drawing.Point(681, 12);
            this.gbGioiTinh.Name = "gbGioiTinh";
            this.gbGioiTinh.Size = new System.Drawing.Size(112, 26);
            this.gbGioiTinh.TabIndex = 30;
            this.gbGioiTinh.VisualStyleManager = this.visualStyleManager;
            // 
            // optNam
            // 
            this.optNam.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.optNam.Enabled = false;
            this.optNam.Location = new System.Drawing.Point(63, 9);
            this.optNam.Name = "optNam";
            this.optNam.Size = new System.Drawing.Size(44, 16);
            this.optNam.TabIndex = 1;
            this.optNam.Text = "Nam";
            this.optNam.VisualStyleManager = this.visualStyleManager;
            // 
            // optNu
            // 
            this.optNu.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.optNu.Checked = true;
            this.optNu.Enabled = false;
            this.optNu.Location = new System.Drawing.Point(14, 9);
            this.optNu.Name = "optNu";
            this.optNu.Size = new System.Drawing.Size(43, 16);
            this.optNu.TabIndex = 0;
            this.optNu.TabStop = true;
            this.optNu.Text = "Nữ";
            this.optNu.VisualStyleManager = this.visualStyleManager;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(624, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 29;
            this.label13.Text = "Giới tính :";
            // 
            // txtMaXaTT
            // 
            this.txtMaXaTT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaXaTT.Location = new System.Drawing.Point(494, 123);
            this.txtMaXaTT.MaxLength = 255;
            this.txtMaXaTT.Name = "txtMaXaTT";
            this.txtMaXaTT.Size = new System.Drawing.Size(77, 20);
            this.txtMaXaTT.TabIndex = 12;
            this.txtMaXaTT.VisualStyleManager = this.visualStyleManager;
            this.txtMaXaTT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaXa_KeyDown);
            this.txtMaXaTT.Leave += new System.EventHandler(this.txtMaXa_Leave);
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(396, 127);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Mã xã thường trú :";
            // 
            // txtMaHuyenTT
            // 
            this.txtMaHuyenTT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaHuyenTT.Location = new System.Drawing.Point(308, 123);
            this.txtMaHuyenTT.MaxLength = 255;
            this.txtMaHuyenTT.Name = "txtMaHuyenTT";
            this.txtMaHuyenTT.Size = new System.Drawing.Size(82, 20);
            this.txtMaHuyenTT.TabIndex = 11;
            this.txtMaHuyenTT.VisualStyleManager = this.visualStyleManager;
            this.txtMaHuyenTT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaHuyen_KeyDown);
            this.txtMaHuyenTT.Leave += new System.EventHandler(this.txtMaHuyen_Leave);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(197, 127);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(111, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Mã huyện thường trú :";
            // 
            // txtMaTinhTT
            // 
            this.txtMaTinhTT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaTinhTT.Location = new System.Drawing.Point(116, 123);
            this.txtMaTinhTT.MaxLength = 255;
            this.txtMaTinhTT.Name = "txtMaTinhTT";
            this.txtMaTinhTT.Size = new System.Drawing.Size(76, 20);
            this.txtMaTinhTT.TabIndex = 10;
            this.txtMaTinhTT.VisualStyleManager = this.visualStyleManager;
            this.txtMaTinhTT.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaTinh_KeyDown);
            this.txtMaTinhTT.Leave += new System.EventHandler(this.txtMaTinh_Leave);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 127);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Mã tỉnh thường trú :";
            // 
            // txtHoTen
            // 
            this.txtHoTen.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtHoTen.Location = new System.Drawing.Point(116, 47);
            this.txtHoTen.MaxLength = 255;
            this.txtHoTen.Name = "txtHoTen";
            this.txtHoTen.Size = new System.Drawing.Size(233, 20);
            this.txtHoTen.TabIndex = 4;
            this.txtHoTen.VisualStyleManager = this.visualStyleManager;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(73, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Họ tên :";
            // 
            // txtMaGiayBaoTu
            // 
            this.txtMaGiayBaoTu.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaGiayBaoTu.Location = new System.Drawing.Point(417, 20);
            this.txtMaGiayBaoTu.MaxLength = 255;
            this.txtMaGiayBaoTu.Name = "txtMaGiayBaoTu";
            this.txtMaGiayBaoTu.Size = new System.Drawing.Size(154, 20);
            this.txtMaGiayBaoTu.TabIndex = 3;
            this.txtMaGiayBaoTu.VisualStyleManager = this.visualStyleManager;
            // 
            // label
            // 
            this.label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(363, 24);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(53, 13);
            this.label.TabIndex = 77;
            this.label.Text = "Mã GBT :";
            // 
            // txtMabn
            // 
            this.txtMabn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMabn.Location = new System.Drawing.Point(116, 20);
            this.txtMabn.MaxLength = 255;
            this.txtMabn.Name = "txtMabn";
            this.txtMabn.Size = new System.Drawing.Size(88, 20);
            this.txtMabn.TabIndex = 1;
            this.txtMabn.VisualStyleManager = this.visualStyleManager;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(78, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Mabn :";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.uiGroupBox2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 542);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.panel3.Size = new System.Drawing.Size(1108, 62);
            this.panel3.TabIndex = 12;
            // 
            // uiGroupBox2
            // 
            this.uiGroupBox2.Controls.Add(this.cbButton);
            this.uiGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGroupBox2.Location = new System.Drawing.Point(2, 0);
            this.uiGroupBox2.Name = "uiGroupBox2";
            this.uiGroupBox2.Size = new System.Drawing.Size(1104, 60);
            this.uiGroupBox2.TabIndex = 1;
            this.uiGroupBox2.VisualStyleManager = this.visualStyleManager;
            // 
            // cbButton
            // 
            this.cbButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbButton.BackColor = System.Drawing.Color.Transparent;
            this.cbButton.BtnChonState = false;
            this.cbButton.BtnExcelState = false;
            this.cbButton.BtnInBTCState = false;
            this.cbButton.BtnInChiTietState = true;
            this.cbButton.BtnLapState = false;
            this.cbButton.BtnPrintState = true;
            this.cbButton.BtnSuaState = true;
            this.cbButton.BtnThemState = false;
            this.cbButton.BtnThoatState = true;
            this.cbButton.BtnWordState = true;
            this.cbButton.BtnXemState = true;
            this.cbButton.BtnXoaState = false;
            this.cbButton.ButtonSize = new System.Drawing.Size(106, 34);
            this.cbButton.ButtonSpace = 0;
            this.cbButton.CtrlBtnBackColor = System.Drawing.SystemColors.Control;
            this.cbButton.CtrlBtnBackgroundImage = null;
            this.cbButton.CtrlBtnFlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbButton.CtrlBtnForeColor = System.Drawing.SystemColors.ControlText;
            this.cbButton.CtrlBtnGroupBoxVisible = false;
            this.cbButton.CtrlBtnStyle = ControlButton.CtrlBtnStyleEnum.One;
            this.cbButton.CtrlBtnStyleGroup = ControlButton.CtrlBtnStyleGroupEnum.ThemXoaSuaChonLuuInQuaBoqua;
            this.cbButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbButton.ImgChinh = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgChinh")));
            this.cbButton.ImgChon = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgChon")));
            this.cbButton.ImgExcel = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgExcel")));
            this.cbButton.ImgIn = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgIn")));
            this.cbButton.ImgInBTC = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgInBTC")));
            this.cbButton.ImgInChiTiet = null;
            this.cbButton.ImgLap = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgLap")));
            this.cbButton.ImgThem = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgThem")));
            this.cbButton.ImgThoat = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgThoat")));
            this.cbButton.ImgWord = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgWord")));
            this.cbButton.ImgXem = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgXem")));
            this.cbButton.ImgXoa = ((System.Drawing.Image)(resources.GetObject("cbButton.ImgXoa")));
            this.cbButton.Location = new System.Drawing.Point(275, 2);
            this.cbButton.Margin = new System.Windows.Forms.Padding(0);
            this.cbButton.Name = "cbButton";
            this.cbButton.Size = new System.Drawing.Size(662, 58);
            this.cbButton.TabIndex = 2;
            this.cbButton.TextBoqua = "  &Bỏ qua";
            this.cbButton.TextChon = "&Chọn";
            this.cbButton.TextExcel = "&Excel";
            this.cbButton.TextIn = "&Gửi";
            this.cbButton.TextInBTC = "     In &BTC";
            this.cbButton.TextInChiTiet = "Gửi lại";
            this.cbButton.TextLap = "Lậ&p";
            this.cbButton.TextLuu = "&Lưu";
            this.cbButton.TextSua = "C&hỉnh";
            this.cbButton.TextThem = "&Thêm";
            this.cbButton.TextThoat = "Đó&ng";
            this.cbButton.TextWord = "&Ký XML";
            this.cbButton.TextXem = "X&em";
            this.cbButton.TextXoa = "&Xóa";
            this.cbButton.ButtonEvtThoat_click += new System.EventHandler(this.cbButton_ButtonEvtThoat_click);
            this.cbButton.ButtonEvtPrint_click += new System.EventHandler(this.cbButton_ButtonEvtPrint_click);
            this.cbButton.ButtonEvtInChiTiet_click += new System.EventHandler(this.cbButton_ButtonEvtInChiTiet_click);
            this.cbButton.ButtonEvtBoqua_click += new System.EventHandler(this.cbButton_ButtonEvtBoqua_click);
            this.cbButton.ButtonEvtLuu_click += new System.EventHandler(this.cbButton_ButtonEvtLuu_click);
            this.cbButton.ButtonEvtSua_click += new System.EventHandler(this.cbButton_ButtonEvtSua_click);
            this.cbButton.ButtonEvtXem_click += new System.EventHandler(this.cbButton_ButtonEvtXem_click);
            this.cbButton.ButtonEvtWord_click += new System.EventHandler(this.cbButton_ButtonEvtWord_click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgSo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 58);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel2.Size = new System.Drawing.Size(1108, 240);
            this.panel2.TabIndex = 14;
            // 
            // dgSo
            // 
            this.dgSo.BuiltInTextsData = "<LocalizableData ID=\"LocalizableStrings\" Collection=\"true\"><RecordNavigator>Dòng" +
    ":|/</RecordNavigator><FilterRowInfoText>Tìm kiếm</FilterRowInfoText></Localizabl" +
    "eData>";
            this.dgSo.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            dgSo_DesignTimeLayout.LayoutString = resources.GetString("dgSo_DesignTimeLayout.LayoutString");
            this.dgSo.DesignTimeLayout = dgSo_DesignTimeLayout;
            this.dgSo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSo.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dgSo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgSo.GroupByBoxVisible = false;
            this.dgSo.GroupTotals = Janus.Windows.GridEX.GroupTotals.Auto;
            this.dgSo.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.dgSo.Location = new System.Drawing.Point(2, 0);
            this.dgSo.Name = "dgSo";
            this.dgSo.RecordNavigator = true;
            this.dgSo.Size = new System.Drawing.Size(1104, 240);
            this.dgSo.TabIndex = 15;
            this.dgSo.TotalRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgSo.TotalRowFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgSo.TotalRowFormatStyle.ForeColor = System.Drawing.Color.Blue;
            this.dgSo.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dgSo.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgSo.VisualStyleManager = this.visualStyleManager;
            // 
            // FrmGiayBaoTu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1108, 604);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.Name = "FrmGiayBaoTu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GIẤY BÁO TỬ";
            this.Load += new System.EventHandler(this.FrmGiayBaoTu_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbThoiGian)).EndInit();
            this.gbThoiGian.ResumeLayout(false);
            this.gbThoiGian.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
            this.uiGroupBox3.ResumeLayout(false);
            this.uiGroupBox3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbGioiTinh)).EndInit();
            this.gbGioiTinh.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            this.uiGroupBox2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
