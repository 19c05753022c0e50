using CrystalDecisions.Shared;
using Janus.Windows.GridEX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Janus.Windows.EditControls;
namespace LORDELIX.ThongTinKSK.FORMS
{
    partial class FrmGiayChungSinh
    {
        /// <summary>
        /// Helper text boxes sit at negative offsets inside the 8x8 panel5, so they stay hidden but
        /// still raise TextChanged.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.Common.JanusColorScheme janusColorScheme1 = new Janus.Windows.Common.JanusColorScheme();
            Janus.Windows.GridEX.GridEXLayout dgSo_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGiayChungSinh));
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem10 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem11 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem12 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem13 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem14 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem15 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem16 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem17 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem18 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem19 = new Janus.Windows.EditControls.UIComboBoxItem();
            this.visualStyleManager = new Janus.Windows.Common.VisualStyleManager(this.components);
            this.txtCanNang = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cboNgaySinhCon = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtSinhConDuoi32Tuan = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtSinhConPhauThuat = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtNoiSinh = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtTinhTrang = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtSoConSong = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label15 = new System.Windows.Forms.Label();
            this.optNam = new Janus.Windows.EditControls.UIRadioButton();
            this.optNu = new Janus.Windows.EditControls.UIRadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgSo = new Janus.Windows.GridEX.GridEX();
            this.txtsigndata = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtGioiTinh = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.txtLoaiGiayTo = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtLanSinh = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label14 = new System.Windows.Forms.Label();
            this.gbGioiTinh = new Janus.Windows.EditControls.UIGroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.chkAll = new Janus.Windows.EditControls.UICheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbThoiGian = new Janus.Windows.EditControls.UIGroupBox();
            this.chkDaGui = new Janus.Windows.EditControls.UICheckBox();
            this.cbThangKT = new Janus.Windows.EditControls.UIComboBox();
            this.chkKyTheoBacSy = new Janus.Windows.EditControls.UICheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaXa = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtMaHuyen = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMaTinh = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtMatinh_ht = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtMahuyen_ht = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtMaba = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtGt = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cbSinhConDuoi32Tuan = new Janus.Windows.EditControls.UIComboBox();
            this.cbSinhConPhauThuat = new Janus.Windows.EditControls.UIComboBox();
            this.cbLoaiGiayTo = new Janus.Windows.EditControls.UIComboBox();
            this.txtNoiCapCCCD = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label39 = new System.Windows.Forms.Label();
            this.txtMaqg = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtMadt = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cboNgayCapGCS = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label37 = new System.Windows.Forms.Label();
            this.txtGhiChu = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label35 = new System.Windows.Forms.Label();
            this.cboNgayCap = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label34 = new System.Windows.Forms.Label();
            this.txtThuTruongDonVi = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtMaDinhDanh = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtNguoiGhiPhieu = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtNguoiDode = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label30 = new System.Windows.Forms.Label();
            this.txtQuyen = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtSo = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtSoCon = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtBHYTcon = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtHoTenCon = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtHoTenCha = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtNoiCuTru = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtCCCD = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboNgaySinhMe = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtBHYT = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtHoTenMe = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBHXH = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMaChungTu = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSeri = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMaGiayChungSinh = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label = new System.Windows.Forms.Label();
            this.txtMabn = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.cbButton = new ControlButton.ControlButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGioiTinh)).BeginInit();
            this.gbGioiTinh.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbThoiGian)).BeginInit();
            this.gbThoiGian.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
            this.uiGroupBox3.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            this.uiGroupBox2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // visualStyleManager
            // 
            janusColorScheme1.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
            janusColorScheme1.Name = "Office2007";
            janusColorScheme1.Office2007CustomColor = new System.Drawing.Color();
            janusColorScheme1.VisualStyle = Janus.Windows.Common.VisualStyle.Office2007;
            this.visualStyleManager.ColorSchemes.Add(janusColorScheme1);
            this.visualStyleManager.DefaultColorScheme = "Office2007";
            // 
            // txtCanNang
            // 
            this.txtCanNang.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtCanNang.Location = new System.Drawing.Point(935, 74);
            this.txtCanNang.MaxLength = 5;
            this.txtCanNang.Name = "txtCanNang";
            this.txtCanNang.Size = new System.Drawing.Size(154, 20);
            this.txtCanNang.TabIndex = 28;
            this.txtCanNang.VisualStyleManager = this.visualStyleManager;
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(876, 78);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(61, 13);
            this.label25.TabIndex = 55;
            this.label25.Text = "Cân Nặng :";
            // 
            // cboNgaySinhCon
            // 
            this.cboNgaySinhCon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgaySinhCon.CustomFormat = "dd/MM/yyyy HH:mm";
            this.cboNgaySinhCon.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.cboNgaySinhCon.DropDownCalendar.Name = "";
            this.cboNgaySinhCon.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgaySinhCon.Location = new System.Drawing.Point(935, 47);
            this.cboNgaySinhCon.Name = "cboNgaySinhCon";
            this.cboNgaySinhCon.Size = new System.Drawing.Size(154, 20);
            this.cboNgaySinhCon.TabIndex = 25;
            this.cboNgaySinhCon.UseCompatibleTextRendering = true;
            this.cboNgaySinhCon.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgaySinhCon.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgaySinhCon.VisualStyleManager = this.visualStyleManager;
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(876, 51);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 13);
            this.label23.TabIndex = 51;
            this.label23.Text = "Ngày sinh :";
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(282, 78);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(42, 13);
            this.label21.TabIndex = 45;
            this.label21.Text = "BHYT :";
            // 
            // txtSinhConDuoi32Tuan
            // 
            this.txtSinhConDuoi32Tuan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSinhConDuoi32Tuan.Location = new System.Drawing.Point(-58, -33);
            this.txtSinhConDuoi32Tuan.MaxLength = 255;
            this.txtSinhConDuoi32Tuan.Name = "txtSinhConDuoi32Tuan";
            this.txtSinhConDuoi32Tuan.Size = new System.Drawing.Size(28, 20);
            this.txtSinhConDuoi32Tuan.TabIndex = 32;
            this.txtSinhConDuoi32Tuan.VisualStyleManager = this.visualStyleManager;
            this.txtSinhConDuoi32Tuan.TextChanged += new System.EventHandler(this.txtSinhConDuoi32Tuan_TextChanged);
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(733, 158);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(74, 13);
            this.label20.TabIndex = 44;
            this.label20.Text = "Dưới 32 tuần :";
            // 
            // txtSinhConPhauThuat
            // 
            this.txtSinhConPhauThuat.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSinhConPhauThuat.Location = new System.Drawing.Point(-58, 17);
            this.txtSinhConPhauThuat.MaxLength = 255;
            this.txtSinhConPhauThuat.Name = "txtSinhConPhauThuat";
            this.txtSinhConPhauThuat.Size = new System.Drawing.Size(28, 20);
            this.txtSinhConPhauThuat.TabIndex = 31;
            this.txtSinhConPhauThuat.VisualStyleManager = this.visualStyleManager;
            this.txtSinhConPhauThuat.TextChanged += new System.EventHandler(this.txtSinhConPhauThuat_TextChanged);
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(611, 158);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 13);
            this.label19.TabIndex = 42;
            this.label19.Text = "Phẩu thuật :";
            // 
            // txtNoiSinh
            // 
            this.txtNoiSinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNoiSinh.Location = new System.Drawing.Point(678, 102);
            this.txtNoiSinh.MaxLength = 255;
            this.txtNoiSinh.Name = "txtNoiSinh";
            this.txtNoiSinh.Size = new System.Drawing.Size(412, 20);
            this.txtNoiSinh.TabIndex = 29;
            this.txtNoiSinh.VisualStyleManager = this.visualStyleManager;
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(615, 131);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(61, 13);
            this.label18.TabIndex = 40;
            this.label18.Text = "Tình trạng :";
            // 
            // txtTinhTrang
            // 
            this.txtTinhTrang.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTinhTrang.Location = new System.Drawing.Point(678, 127);
            this.txtTinhTrang.MaxLength = 255;
            this.txtTinhTrang.Name = "txtTinhTrang";
            this.txtTinhTrang.Size = new System.Drawing.Size(412, 20);
            this.txtTinhTrang.TabIndex = 30;
            this.txtTinhTrang.VisualStyleManager = this.visualStyleManager;
            // 
            // txtSoConSong
            // 
            this.txtSoConSong.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSoConSong.Location = new System.Drawing.Point(842, 74);
            this.txtSoConSong.MaxLength = 255;
            this.txtSoConSong.Name = "txtSoConSong";
            this.txtSoConSong.Size = new System.Drawing.Size(28, 20);
            this.txtSoConSong.TabIndex = 27;
            this.txtSoConSong.VisualStyleManager = this.visualStyleManager;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(770, 78);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 13);
            this.label15.TabIndex = 34;
            this.label15.Text = "Số con sống :";
            // 
            // optNam
            // 
            this.optNam.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.optNam.Enabled = false;
            this.optNam.Location = new System.Drawing.Point(62, 10);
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
            this.optNu.Location = new System.Drawing.Point(13, 10);
            this.optNu.Name = "optNu";
            this.optNu.Size = new System.Drawing.Size(43, 16);
            this.optNu.TabIndex = 0;
            this.optNu.TabStop = true;
            this.optNu.Text = "Nữ";
            this.optNu.VisualStyleManager = this.visualStyleManager;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgSo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 58);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel2.Size = new System.Drawing.Size(1108, 240);
            this.panel2.TabIndex = 9;
            // 
            // dgSo
            // 
            this.dgSo.BuiltInTextsData = "<LocalizableData ID=\"LocalizableStrings\" Collection=\"true\"><RecordNavigator>Dòng" +
    ":|/</RecordNavigator><FilterRowInfoText>Tìm kiếm</FilterRowInfoText></LocalizableD" +
    "ata>";
            this.dgSo.DefaultFilterRowComparison = Janus.Windows.GridEX.FilterConditionOperator.Contains;
            dgSo_DesignTimeLayout.LayoutString = resources.GetString("dgSo_DesignTimeLayout.LayoutString");
            this.dgSo.DesignTimeLayout = dgSo_DesignTimeLayout;
            this.dgSo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSo.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.dgSo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.dgSo.GroupByBoxVisible = false;
            this.dgSo.GroupTotals = Janus.Windows.GridEX.GroupTotals.Always;
            this.dgSo.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.dgSo.Location = new System.Drawing.Point(2, 0);
            this.dgSo.Name = "dgSo";
            this.dgSo.RecordNavigator = true;
            this.dgSo.Size = new System.Drawing.Size(1104, 240);
            this.dgSo.TabIndex = 15;
            this.dgSo.TotalRow = Janus.Windows.GridEX.InheritableBoolean.True;
            this.dgSo.TotalRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgSo.TotalRowFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgSo.TotalRowFormatStyle.ForeColor = System.Drawing.Color.Blue;
            this.dgSo.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dgSo.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgSo.VisualStyleManager = this.visualStyleManager;
            // 
            // txtsigndata
            // 
            this.txtsigndata.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtsigndata.Location = new System.Drawing.Point(-19, 14);
            this.txtsigndata.MaxLength = 255;
            this.txtsigndata.Name = "txtsigndata";
            this.txtsigndata.Size = new System.Drawing.Size(32, 20);
            this.txtsigndata.TabIndex = 21;
            this.txtsigndata.VisualStyleManager = this.visualStyleManager;
            // 
            // txtGioiTinh
            // 
            this.txtGioiTinh.Location = new System.Drawing.Point(46, 29);
            this.txtGioiTinh.Name = "txtGioiTinh";
            this.txtGioiTinh.Size = new System.Drawing.Size(28, 20);
            this.txtGioiTinh.TabIndex = 20;
            this.txtGioiTinh.VisualStyleManager = this.visualStyleManager;
            // 
            // txtLoaiGiayTo
            // 
            this.txtLoaiGiayTo.Location = new System.Drawing.Point(46, 54);
            this.txtLoaiGiayTo.MaxLength = 255;
            this.txtLoaiGiayTo.Name = "txtLoaiGiayTo";
            this.txtLoaiGiayTo.Size = new System.Drawing.Size(28, 20);
            this.txtLoaiGiayTo.TabIndex = 22;
            this.txtLoaiGiayTo.VisualStyleManager = this.visualStyleManager;
            this.txtLoaiGiayTo.TextChanged += new System.EventHandler(this.txtLoaiGiayTo_TextChanged);
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(625, 106);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(51, 13);
            this.label16.TabIndex = 36;
            this.label16.Text = "Nơi sinh :";
            // 
            // txtLanSinh
            // 
            this.txtLanSinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtLanSinh.Location = new System.Drawing.Point(678, 74);
            this.txtLanSinh.MaxLength = 255;
            this.txtLanSinh.Name = "txtLanSinh";
            this.txtLanSinh.Size = new System.Drawing.Size(86, 20);
            this.txtLanSinh.TabIndex = 26;
            this.txtLanSinh.VisualStyleManager = this.visualStyleManager;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(623, 78);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 13);
            this.label14.TabIndex = 32;
            this.label14.Text = "Lần sinh :";
            // 
            // gbGioiTinh
            // 
            this.gbGioiTinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbGioiTinh.Controls.Add(this.optNam);
            this.gbGioiTinh.Controls.Add(this.optNu);
            this.gbGioiTinh.Location = new System.Drawing.Point(678, 39);
            this.gbGioiTinh.Name = "gbGioiTinh";
            this.gbGioiTinh.Size = new System.Drawing.Size(112, 28);
            this.gbGioiTinh.TabIndex = 30;
            this.gbGioiTinh.VisualStyleManager = this.visualStyleManager;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(624, 51);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 29;
            this.label13.Text = "Giới tính :";
            // 
            // chkAll
            // 
            this.chkAll.Location = new System.Drawing.Point(38, 24);
            this.chkAll.Margin = new System.Windows.Forms.Padding(2);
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
            this.panel1.TabIndex = 6;
            // 
            // gbThoiGian
            // 
            this.gbThoiGian.Controls.Add(this.chkDaGui);
            this.gbThoiGian.Controls.Add(this.cbThangKT);
            this.gbThoiGian.Controls.Add(this.chkKyTheoBacSy);
            this.gbThoiGian.Controls.Add(this.chkAll);
            this.gbThoiGian.Controls.Add(this.label2);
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
            this.chkDaGui.Location = new System.Drawing.Point(945, 16);
            this.chkDaGui.Margin = new System.Windows.Forms.Padding(2);
            this.chkDaGui.Name = "chkDaGui";
            this.chkDaGui.Size = new System.Drawing.Size(62, 39);
            this.chkDaGui.TabIndex = 15;
            this.chkDaGui.Text = "Đã gửi";
            this.chkDaGui.VisualStyleManager = this.visualStyleManager;
            // 
            // cbThangKT
            // 
            this.cbThangKT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbThangKT.Location = new System.Drawing.Point(533, 24);
            this.cbThangKT.Margin = new System.Windows.Forms.Padding(2);
            this.cbThangKT.Name = "cbThangKT";
            this.cbThangKT.Size = new System.Drawing.Size(77, 20);
            this.cbThangKT.TabIndex = 14;
            this.cbThangKT.VisualStyleManager = this.visualStyleManager;
            // 
            // chkKyTheoBacSy
            // 
            this.chkKyTheoBacSy.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkKyTheoBacSy.Location = new System.Drawing.Point(1007, 16);
            this.chkKyTheoBacSy.Margin = new System.Windows.Forms.Padding(2);
            this.chkKyTheoBacSy.Name = "chkKyTheoBacSy";
            this.chkKyTheoBacSy.Size = new System.Drawing.Size(94, 39);
            this.chkKyTheoBacSy.TabIndex = 13;
            this.chkKyTheoBacSy.Text = "Ký theo bác sỹ";
            this.chkKyTheoBacSy.VisualStyleManager = this.visualStyleManager;
            this.chkKyTheoBacSy.CheckedChanged += new System.EventHandler(this.chkKyTheoBacSy_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(461, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Chọn tháng :";
            // 
            // txtMaXa
            // 
            this.txtMaXa.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaXa.Location = new System.Drawing.Point(514, 180);
            this.txtMaXa.MaxLength = 255;
            this.txtMaXa.Name = "txtMaXa";
            this.txtMaXa.Size = new System.Drawing.Size(57, 20);
            this.txtMaXa.TabIndex = 19;
            this.txtMaXa.VisualStyleManager = this.visualStyleManager;
            this.txtMaXa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaXa_KeyDown);
            this.txtMaXa.Leave += new System.EventHandler(this.txtMaXa_Leave);
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(477, 184);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Mã xã :";
            // 
            // txtMaHuyen
            // 
            this.txtMaHuyen.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaHuyen.Location = new System.Drawing.Point(418, 180);
            this.txtMaHuyen.MaxLength = 255;
            this.txtMaHuyen.Name = "txtMaHuyen";
            this.txtMaHuyen.Size = new System.Drawing.Size(55, 20);
            this.txtMaHuyen.TabIndex = 18;
            this.txtMaHuyen.VisualStyleManager = this.visualStyleManager;
            this.txtMaHuyen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaHuyen_KeyDown);
            this.txtMaHuyen.Leave += new System.EventHandler(this.txtMaHuyen_Leave);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(363, 184);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Mã huyện :";
            // 
            // txtMaTinh
            // 
            this.txtMaTinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaTinh.Location = new System.Drawing.Point(317, 180);
            this.txtMaTinh.MaxLength = 255;
            this.txtMaTinh.Name = "txtMaTinh";
            this.txtMaTinh.Size = new System.Drawing.Size(40, 20);
            this.txtMaTinh.TabIndex = 17;
            this.txtMaTinh.VisualStyleManager = this.visualStyleManager;
            this.txtMaTinh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaTinh_KeyDown);
            this.txtMaTinh.Leave += new System.EventHandler(this.txtMaTinh_Leave);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(273, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Mã tỉnh :";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.uiGroupBox3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 298);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel4.Size = new System.Drawing.Size(1108, 244);
            this.panel4.TabIndex = 8;
            // 
            // uiGroupBox3
            // 
            this.uiGroupBox3.Controls.Add(this.panel5);
            this.uiGroupBox3.Controls.Add(this.cbSinhConDuoi32Tuan);
            this.uiGroupBox3.Controls.Add(this.cbSinhConPhauThuat);
            this.uiGroupBox3.Controls.Add(this.cbLoaiGiayTo);
            this.uiGroupBox3.Controls.Add(this.txtNoiCapCCCD);
            this.uiGroupBox3.Controls.Add(this.label39);
            this.uiGroupBox3.Controls.Add(this.txtMaqg);
            this.uiGroupBox3.Controls.Add(this.label38);
            this.uiGroupBox3.Controls.Add(this.txtMadt);
            this.uiGroupBox3.Controls.Add(this.label36);
            this.uiGroupBox3.Controls.Add(this.cboNgayCapGCS);
            this.uiGroupBox3.Controls.Add(this.label37);
            this.uiGroupBox3.Controls.Add(this.txtGhiChu);
            this.uiGroupBox3.Controls.Add(this.label35);
            this.uiGroupBox3.Controls.Add(this.cboNgayCap);
            this.uiGroupBox3.Controls.Add(this.label34);
            this.uiGroupBox3.Controls.Add(this.txtThuTruongDonVi);
            this.uiGroupBox3.Controls.Add(this.label33);
            this.uiGroupBox3.Controls.Add(this.txtMaDinhDanh);
            this.uiGroupBox3.Controls.Add(this.label32);
            this.uiGroupBox3.Controls.Add(this.txtNguoiGhiPhieu);
            this.uiGroupBox3.Controls.Add(this.label31);
            this.uiGroupBox3.Controls.Add(this.txtNguoiDode);
            this.uiGroupBox3.Controls.Add(this.label30);
            this.uiGroupBox3.Controls.Add(this.txtQuyen);
            this.uiGroupBox3.Controls.Add(this.label22);
            this.uiGroupBox3.Controls.Add(this.txtSo);
            this.uiGroupBox3.Controls.Add(this.label17);
            this.uiGroupBox3.Controls.Add(this.txtSoCon);
            this.uiGroupBox3.Controls.Add(this.label24);
            this.uiGroupBox3.Controls.Add(this.txtBHYTcon);
            this.uiGroupBox3.Controls.Add(this.label29);
            this.uiGroupBox3.Controls.Add(this.txtHoTenCon);
            this.uiGroupBox3.Controls.Add(this.label28);
            this.uiGroupBox3.Controls.Add(this.txtHoTenCha);
            this.uiGroupBox3.Controls.Add(this.label12);
            this.uiGroupBox3.Controls.Add(this.txtNoiCuTru);
            this.uiGroupBox3.Controls.Add(this.label11);
            this.uiGroupBox3.Controls.Add(this.txtCCCD);
            this.uiGroupBox3.Controls.Add(this.label10);
            this.uiGroupBox3.Controls.Add(this.cboNgaySinhMe);
            this.uiGroupBox3.Controls.Add(this.label27);
            this.uiGroupBox3.Controls.Add(this.label26);
            this.uiGroupBox3.Controls.Add(this.txtBHYT);
            this.uiGroupBox3.Controls.Add(this.txtCanNang);
            this.uiGroupBox3.Controls.Add(this.label25);
            this.uiGroupBox3.Controls.Add(this.cboNgaySinhCon);
            this.uiGroupBox3.Controls.Add(this.label23);
            this.uiGroupBox3.Controls.Add(this.label21);
            this.uiGroupBox3.Controls.Add(this.label20);
            this.uiGroupBox3.Controls.Add(this.label19);
            this.uiGroupBox3.Controls.Add(this.txtNoiSinh);
            this.uiGroupBox3.Controls.Add(this.label18);
            this.uiGroupBox3.Controls.Add(this.txtTinhTrang);
            this.uiGroupBox3.Controls.Add(this.label16);
            this.uiGroupBox3.Controls.Add(this.txtSoConSong);
            this.uiGroupBox3.Controls.Add(this.label15);
            this.uiGroupBox3.Controls.Add(this.txtLanSinh);
            this.uiGroupBox3.Controls.Add(this.label14);
            this.uiGroupBox3.Controls.Add(this.gbGioiTinh);
            this.uiGroupBox3.Controls.Add(this.label13);
            this.uiGroupBox3.Controls.Add(this.txtMaXa);
            this.uiGroupBox3.Controls.Add(this.label9);
            this.uiGroupBox3.Controls.Add(this.txtMaHuyen);
            this.uiGroupBox3.Controls.Add(this.label8);
            this.uiGroupBox3.Controls.Add(this.txtMaTinh);
            this.uiGroupBox3.Controls.Add(this.label7);
            this.uiGroupBox3.Controls.Add(this.txtHoTenMe);
            this.uiGroupBox3.Controls.Add(this.label6);
            this.uiGroupBox3.Controls.Add(this.txtBHXH);
            this.uiGroupBox3.Controls.Add(this.label5);
            this.uiGroupBox3.Controls.Add(this.txtMaChungTu);
            this.uiGroupBox3.Controls.Add(this.label4);
            this.uiGroupBox3.Controls.Add(this.txtSeri);
            this.uiGroupBox3.Controls.Add(this.label1);
            this.uiGroupBox3.Controls.Add(this.txtMaGiayChungSinh);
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
            this.panel5.Controls.Add(this.txtMatinh_ht);
            this.panel5.Controls.Add(this.txtMahuyen_ht);
            this.panel5.Controls.Add(this.txtMaba);
            this.panel5.Controls.Add(this.txtLoaiGiayTo);
            this.panel5.Controls.Add(this.txtsigndata);
            this.panel5.Controls.Add(this.txtSinhConDuoi32Tuan);
            this.panel5.Controls.Add(this.txtGt);
            this.panel5.Controls.Add(this.txtGioiTinh);
            this.panel5.Controls.Add(this.txtSinhConPhauThuat);
            this.panel5.Location = new System.Drawing.Point(575, 20);
            this.panel5.Margin = new System.Windows.Forms.Padding(2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(8, 8);
            this.panel5.TabIndex = 32;
            // 
            // txtMatinh_ht
            // 
            this.txtMatinh_ht.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMatinh_ht.Location = new System.Drawing.Point(-93, -33);
            this.txtMatinh_ht.MaxLength = 255;
            this.txtMatinh_ht.Name = "txtMatinh_ht";
            this.txtMatinh_ht.Size = new System.Drawing.Size(28, 20);
            this.txtMatinh_ht.TabIndex = 34;
            this.txtMatinh_ht.VisualStyleManager = this.visualStyleManager;
            // 
            // txtMahuyen_ht
            // 
            this.txtMahuyen_ht.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMahuyen_ht.Location = new System.Drawing.Point(-93, -9);
            this.txtMahuyen_ht.MaxLength = 255;
            this.txtMahuyen_ht.Name = "txtMahuyen_ht";
            this.txtMahuyen_ht.Size = new System.Drawing.Size(28, 20);
            this.txtMahuyen_ht.TabIndex = 33;
            this.txtMahuyen_ht.VisualStyleManager = this.visualStyleManager;
            // 
            // txtMaba
            // 
            this.txtMaba.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaba.Location = new System.Drawing.Point(21, 14);
            this.txtMaba.MaxLength = 255;
            this.txtMaba.Name = "txtMaba";
            this.txtMaba.Size = new System.Drawing.Size(20, 20);
            this.txtMaba.TabIndex = 17;
            this.txtMaba.VisualStyleManager = this.visualStyleManager;
            // 
            // txtGt
            // 
            this.txtGt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtGt.Location = new System.Drawing.Point(-58, -9);
            this.txtGt.MaxLength = 255;
            this.txtGt.Name = "txtGt";
            this.txtGt.Size = new System.Drawing.Size(28, 20);
            this.txtGt.TabIndex = 3;
            this.txtGt.VisualStyleManager = this.visualStyleManager;
            this.txtGt.TextChanged += new System.EventHandler(this.txtGioiTinh_TextChanged);
            // 
            // cbSinhConDuoi32Tuan
            // 
            this.cbSinhConDuoi32Tuan.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem10.FormatStyle.Alpha = 0;
            uiComboBoxItem10.IsSeparator = false;
            uiComboBoxItem10.Text = "có";
            uiComboBoxItem11.FormatStyle.Alpha = 0;
            uiComboBoxItem11.IsSeparator = false;
            uiComboBoxItem11.Text = "không";
            uiComboBoxItem12.FormatStyle.Alpha = 0;
            uiComboBoxItem12.IsSeparator = false;
            uiComboBoxItem12.Text = "";
            this.cbSinhConDuoi32Tuan.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem10,
            uiComboBoxItem11,
            uiComboBoxItem12});
            this.cbSinhConDuoi32Tuan.Location = new System.Drawing.Point(811, 154);
            this.cbSinhConDuoi32Tuan.Margin = new System.Windows.Forms.Padding(2);
            this.cbSinhConDuoi32Tuan.Name = "cbSinhConDuoi32Tuan";
            this.cbSinhConDuoi32Tuan.Size = new System.Drawing.Size(50, 20);
            this.cbSinhConDuoi32Tuan.TabIndex = 98;
            this.cbSinhConDuoi32Tuan.VisualStyleManager = this.visualStyleManager;
            this.cbSinhConDuoi32Tuan.TextChanged += new System.EventHandler(this.cbSinhConDuoi32Tuan_TextChanged);
            // 
            // cbSinhConPhauThuat
            // 
            this.cbSinhConPhauThuat.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem13.FormatStyle.Alpha = 0;
            uiComboBoxItem13.IsSeparator = false;
            uiComboBoxItem13.Text = "có";
            uiComboBoxItem14.FormatStyle.Alpha = 0;
            uiComboBoxItem14.IsSeparator = false;
            uiComboBoxItem14.Text = "không";
            uiComboBoxItem15.FormatStyle.Alpha = 0;
            uiComboBoxItem15.IsSeparator = false;
            uiComboBoxItem15.Text = "";
            this.cbSinhConPhauThuat.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem13,
            uiComboBoxItem14,
            uiComboBoxItem15});
            this.cbSinhConPhauThuat.Location = new System.Drawing.Point(678, 154);
            this.cbSinhConPhauThuat.Margin = new System.Windows.Forms.Padding(2);
            this.cbSinhConPhauThuat.Name = "cbSinhConPhauThuat";
            this.cbSinhConPhauThuat.Size = new System.Drawing.Size(50, 20);
            this.cbSinhConPhauThuat.TabIndex = 97;
            this.cbSinhConPhauThuat.VisualStyleManager = this.visualStyleManager;
            this.cbSinhConPhauThuat.TextChanged += new System.EventHandler(this.cbSinhConPhauThuat_TextChanged);
            // 
            // cbLoaiGiayTo
            // 
            this.cbLoaiGiayTo.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem16.FormatStyle.Alpha = 0;
            uiComboBoxItem16.IsSeparator = false;
            uiComboBoxItem16.Text = "CCCD";
            uiComboBoxItem17.FormatStyle.Alpha = 0;
            uiComboBoxItem17.IsSeparator = false;
            uiComboBoxItem17.Text = "CMND";
            uiComboBoxItem18.FormatStyle.Alpha = 0;
            uiComboBoxItem18.IsSeparator = false;
            uiComboBoxItem18.Text = "HỘ CHIẾU";
            uiComboBoxItem19.FormatStyle.Alpha = 0;
            uiComboBoxItem19.IsSeparator = false;
            uiComboBoxItem19.Text = "";
            this.cbLoaiGiayTo.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem16,
            uiComboBoxItem17,
            uiComboBoxItem18,
            uiComboBoxItem19});
            this.cbLoaiGiayTo.Location = new System.Drawing.Point(501, 102);
            this.cbLoaiGiayTo.Margin = new System.Windows.Forms.Padding(2);
            this.cbLoaiGiayTo.Name = "cbLoaiGiayTo";
            this.cbLoaiGiayTo.Size = new System.Drawing.Size(70, 20);
            this.cbLoaiGiayTo.TabIndex = 96;
            this.cbLoaiGiayTo.VisualStyleManager = this.visualStyleManager;
            this.cbLoaiGiayTo.TextChanged += new System.EventHandler(this.cbLoaiGiayTo_TextChanged);
            // 
            // txtNoiCapCCCD
            // 
            this.txtNoiCapCCCD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNoiCapCCCD.Location = new System.Drawing.Point(116, 154);
            this.txtNoiCapCCCD.MaxLength = 255;
            this.txtNoiCapCCCD.Name = "txtNoiCapCCCD";
            this.txtNoiCapCCCD.Size = new System.Drawing.Size(127, 20);
            this.txtNoiCapCCCD.TabIndex = 13;
            this.txtNoiCapCCCD.VisualStyleManager = this.visualStyleManager;
            // 
            // label39
            // 
            this.label39.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(36, 158);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(82, 13);
            this.label39.TabIndex = 95;
            this.label39.Text = "Nơi cấp CCCD :";
            // 
            // txtMaqg
            // 
            this.txtMaqg.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaqg.Location = new System.Drawing.Point(231, 180);
            this.txtMaqg.MaxLength = 255;
            this.txtMaqg.Name = "txtMaqg";
            this.txtMaqg.Size = new System.Drawing.Size(38, 20);
            this.txtMaqg.TabIndex = 16;
            this.txtMaqg.VisualStyleManager = this.visualStyleManager;
            this.txtMaqg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaqg_KeyDown);
            this.txtMaqg.Leave += new System.EventHandler(this.txtMaqg_Leave);
            // 
            // label38
            // 
            this.label38.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(159, 184);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(72, 13);
            this.label38.TabIndex = 94;
            this.label38.Text = "Mã quốc gia :";
            // 
            // txtMadt
            // 
            this.txtMadt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMadt.Location = new System.Drawing.Point(116, 180);
            this.txtMadt.MaxLength = 255;
            this.txtMadt.Name = "txtMadt";
            this.txtMadt.Size = new System.Drawing.Size(38, 20);
            this.txtMadt.TabIndex = 15;
            this.txtMadt.VisualStyleManager = this.visualStyleManager;
            this.txtMadt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMadt_KeyDown);
            this.txtMadt.Leave += new System.EventHandler(this.txtMadt_Leave);
            // 
            // label36
            // 
            this.label36.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(51, 184);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(67, 13);
            this.label36.TabIndex = 92;
            this.label36.Text = "Mã dân tộc :";
            // 
            // cboNgayCapGCS
            // 
            this.cboNgayCapGCS.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayCapGCS.CustomFormat = "dd/MM/yyyy";
            this.cboNgayCapGCS.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.cboNgayCapGCS.DropDownCalendar.Name = "";
            this.cboNgayCapGCS.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCapGCS.Location = new System.Drawing.Point(678, 206);
            this.cboNgayCapGCS.Name = "cboNgayCapGCS";
            this.cboNgayCapGCS.Size = new System.Drawing.Size(116, 20);
            this.cboNgayCapGCS.TabIndex = 37;
            this.cboNgayCapGCS.UseCompatibleTextRendering = true;
            this.cboNgayCapGCS.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayCapGCS.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCapGCS.VisualStyleManager = this.visualStyleManager;
            // 
            // label37
            // 
            this.label37.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(416, 131);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(59, 13);
            this.label37.TabIndex = 90;
            this.label37.Text = "Ngày cấp :";
            // 
            // txtGhiChu
            // 
            this.txtGhiChu.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtGhiChu.Location = new System.Drawing.Point(854, 206);
            this.txtGhiChu.MaxLength = 255;
            this.txtGhiChu.Name = "txtGhiChu";
            this.txtGhiChu.Size = new System.Drawing.Size(236, 20);
            this.txtGhiChu.TabIndex = 38;
            this.txtGhiChu.VisualStyleManager = this.visualStyleManager;
            // 
            // label35
            // 
            this.label35.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(801, 210);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(50, 13);
            this.label35.TabIndex = 87;
            this.label35.Text = "Ghi chú :";
            // 
            // cboNgayCap
            // 
            this.cboNgayCap.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayCap.CustomFormat = "dd/MM/yyyy";
            this.cboNgayCap.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.cboNgayCap.DropDownCalendar.Name = "";
            this.cboNgayCap.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCap.Location = new System.Drawing.Point(479, 127);
            this.cboNgayCap.Name = "cboNgayCap";
            this.cboNgayCap.Size = new System.Drawing.Size(92, 20);
            this.cboNgayCap.TabIndex = 12;
            this.cboNgayCap.UseCompatibleTextRendering = true;
            this.cboNgayCap.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayCap.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCap.VisualStyleManager = this.visualStyleManager;
            // 
            // label34
            // 
            this.label34.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(593, 210);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(84, 13);
            this.label34.TabIndex = 85;
            this.label34.Text = "Ngày cấp GCS :";
            // 
            // txtThuTruongDonVi
            // 
            this.txtThuTruongDonVi.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtThuTruongDonVi.Location = new System.Drawing.Point(897, 180);
            this.txtThuTruongDonVi.MaxLength = 255;
            this.txtThuTruongDonVi.Name = "txtThuTruongDonVi";
            this.txtThuTruongDonVi.Size = new System.Drawing.Size(193, 20);
            this.txtThuTruongDonVi.TabIndex = 36;
            this.txtThuTruongDonVi.VisualStyleManager = this.visualStyleManager;
            // 
            // label33
            // 
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(800, 184);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(98, 13);
            this.label33.TabIndex = 83;
            this.label33.Text = "Thủ trưởng đơn vị :";
            // 
            // txtMaDinhDanh
            // 
            this.txtMaDinhDanh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaDinhDanh.Location = new System.Drawing.Point(678, 180);
            this.txtMaDinhDanh.MaxLength = 255;
            this.txtMaDinhDanh.Name = "txtMaDinhDanh";
            this.txtMaDinhDanh.Size = new System.Drawing.Size(116, 20);
            this.txtMaDinhDanh.TabIndex = 35;
            this.txtMaDinhDanh.VisualStyleManager = this.visualStyleManager;
            this.txtMaDinhDanh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaDinhDanh_KeyDown);
            // 
            // label32
            // 
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(599, 184);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(79, 13);
            this.label32.TabIndex = 81;
            this.label32.Text = "Mã định danh :";
            // 
            // txtNguoiGhiPhieu
            // 
            this.txtNguoiGhiPhieu.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNguoiGhiPhieu.Location = new System.Drawing.Point(399, 206);
            this.txtNguoiGhiPhieu.MaxLength = 255;
            this.txtNguoiGhiPhieu.Name = "txtNguoiGhiPhieu";
            this.txtNguoiGhiPhieu.Size = new System.Drawing.Size(172, 20);
            this.txtNguoiGhiPhieu.TabIndex = 21;
            this.txtNguoiGhiPhieu.VisualStyleManager = this.visualStyleManager;
            // 
            // label31
            // 
            this.label31.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(306, 210);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(87, 13);
            this.label31.TabIndex = 79;
            this.label31.Text = "Người ghi phiếu :";
            // 
            // txtNguoiDode
            // 
            this.txtNguoiDode.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNguoiDode.Location = new System.Drawing.Point(116, 206);
            this.txtNguoiDode.MaxLength = 255;
            this.txtNguoiDode.Name = "txtNguoiDode";
            this.txtNguoiDode.Size = new System.Drawing.Size(184, 20);
            this.txtNguoiDode.TabIndex = 20;
            this.txtNguoiDode.VisualStyleManager = this.visualStyleManager;
            // 
            // label30
            // 
            this.label30.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(45, 210);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(73, 13);
            this.label30.TabIndex = 77;
            this.label30.Text = "Người đở đẻ :";
            // 
            // txtQuyen
            // 
            this.txtQuyen.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtQuyen.Location = new System.Drawing.Point(1004, 154);
            this.txtQuyen.MaxLength = 255;
            this.txtQuyen.Name = "txtQuyen";
            this.txtQuyen.Size = new System.Drawing.Size(86, 20);
            this.txtQuyen.TabIndex = 34;
            this.txtQuyen.VisualStyleManager = this.visualStyleManager;
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(954, 158);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(44, 13);
            this.label22.TabIndex = 75;
            this.label22.Text = "Quyển :";
            // 
            // txtSo
            // 
            this.txtSo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSo.Location = new System.Drawing.Point(897, 154);
            this.txtSo.MaxLength = 255;
            this.txtSo.Name = "txtSo";
            this.txtSo.Size = new System.Drawing.Size(51, 20);
            this.txtSo.TabIndex = 33;
            this.txtSo.VisualStyleManager = this.visualStyleManager;
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(867, 158);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(26, 13);
            this.label17.TabIndex = 73;
            this.label17.Text = "Số :";
            // 
            // txtSoCon
            // 
            this.txtSoCon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSoCon.Location = new System.Drawing.Point(842, 47);
            this.txtSoCon.MaxLength = 255;
            this.txtSoCon.Name = "txtSoCon";
            this.txtSoCon.Size = new System.Drawing.Size(28, 20);
            this.txtSoCon.TabIndex = 24;
            this.txtSoCon.VisualStyleManager = this.visualStyleManager;
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(796, 51);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(47, 13);
            this.label24.TabIndex = 71;
            this.label24.Text = "Số con :";
            // 
            // txtBHYTcon
            // 
            this.txtBHYTcon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtBHYTcon.Location = new System.Drawing.Point(897, 20);
            this.txtBHYTcon.MaxLength = 255;
            this.txtBHYTcon.Name = "txtBHYTcon";
            this.txtBHYTcon.Size = new System.Drawing.Size(193, 20);
            this.txtBHYTcon.TabIndex = 23;
            this.txtBHYTcon.VisualStyleManager = this.visualStyleManager;
            // 
            // label29
            // 
            this.label29.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(856, 24);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(42, 13);
            this.label29.TabIndex = 68;
            this.label29.Text = "BHYT :";
            // 
            // txtHoTenCon
            // 
            this.txtHoTenCon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtHoTenCon.Location = new System.Drawing.Point(678, 20);
            this.txtHoTenCon.MaxLength = 255;
            this.txtHoTenCon.Name = "txtHoTenCon";
            this.txtHoTenCon.Size = new System.Drawing.Size(172, 20);
            this.txtHoTenCon.TabIndex = 22;
            this.txtHoTenCon.VisualStyleManager = this.visualStyleManager;
            // 
            // label28
            // 
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(611, 24);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(66, 13);
            this.label28.TabIndex = 67;
            this.label28.Text = "Họ tên con :";
            // 
            // txtHoTenCha
            // 
            this.txtHoTenCha.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtHoTenCha.Location = new System.Drawing.Point(116, 127);
            this.txtHoTenCha.MaxLength = 255;
            this.txtHoTenCha.Name = "txtHoTenCha";
            this.txtHoTenCha.Size = new System.Drawing.Size(141, 20);
            this.txtHoTenCha.TabIndex = 10;
            this.txtHoTenCha.VisualStyleManager = this.visualStyleManager;
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(51, 131);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(66, 13);
            this.label12.TabIndex = 65;
            this.label12.Text = "Họ tên cha :";
            // 
            // txtNoiCuTru
            // 
            this.txtNoiCuTru.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNoiCuTru.Location = new System.Drawing.Point(309, 154);
            this.txtNoiCuTru.MaxLength = 255;
            this.txtNoiCuTru.Name = "txtNoiCuTru";
            this.txtNoiCuTru.Size = new System.Drawing.Size(262, 20);
            this.txtNoiCuTru.TabIndex = 14;
            this.txtNoiCuTru.VisualStyleManager = this.visualStyleManager;
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(245, 158);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 13);
            this.label11.TabIndex = 62;
            this.label11.Text = "Nơi cư trú :";
            // 
            // txtCCCD
            // 
            this.txtCCCD.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtCCCD.Location = new System.Drawing.Point(309, 127);
            this.txtCCCD.MaxLength = 255;
            this.txtCCCD.Name = "txtCCCD";
            this.txtCCCD.Size = new System.Drawing.Size(101, 20);
            this.txtCCCD.TabIndex = 11;
            this.txtCCCD.VisualStyleManager = this.visualStyleManager;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(263, 131);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 61;
            this.label10.Text = "CCCD :";
            // 
            // cboNgaySinhMe
            // 
            this.cboNgaySinhMe.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgaySinhMe.CustomFormat = "dd/MM/yyyy";
            this.cboNgaySinhMe.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
            this.cboNgaySinhMe.DropDownCalendar.Name = "";
            this.cboNgaySinhMe.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgaySinhMe.Location = new System.Drawing.Point(324, 102);
            this.cboNgaySinhMe.Name = "cboNgaySinhMe";
            this.cboNgaySinhMe.Size = new System.Drawing.Size(106, 20);
            this.cboNgaySinhMe.TabIndex = 8;
            this.cboNgaySinhMe.UseCompatibleTextRendering = true;
            this.cboNgaySinhMe.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgaySinhMe.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgaySinhMe.VisualStyleManager = this.visualStyleManager;
            // 
            // label27
            // 
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(437, 106);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(67, 13);
            this.label27.TabIndex = 38;
            this.label27.Text = "Loại giấy tờ :";
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(263, 106);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(60, 13);
            this.label26.TabIndex = 58;
            this.label26.Text = "Ngày sinh :";
            // 
            // txtBHYT
            // 
            this.txtBHYT.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtBHYT.Location = new System.Drawing.Point(324, 74);
            this.txtBHYT.MaxLength = 255;
            this.txtBHYT.Name = "txtBHYT";
            this.txtBHYT.Size = new System.Drawing.Size(247, 20);
            this.txtBHYT.TabIndex = 6;
            this.txtBHYT.VisualStyleManager = this.visualStyleManager;
            // 
            // txtHoTenMe
            // 
            this.txtHoTenMe.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtHoTenMe.Location = new System.Drawing.Point(116, 102);
            this.txtHoTenMe.MaxLength = 255;
            this.txtHoTenMe.Name = "txtHoTenMe";
            this.txtHoTenMe.Size = new System.Drawing.Size(141, 20);
            this.txtHoTenMe.TabIndex = 7;
            this.txtHoTenMe.VisualStyleManager = this.visualStyleManager;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(54, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(62, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Họ tên mẹ :";
            // 
            // txtBHXH
            // 
            this.txtBHXH.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtBHXH.Location = new System.Drawing.Point(116, 74);
            this.txtBHXH.MaxLength = 255;
            this.txtBHXH.Name = "txtBHXH";
            this.txtBHXH.Size = new System.Drawing.Size(166, 20);
            this.txtBHXH.TabIndex = 5;
            this.txtBHXH.VisualStyleManager = this.visualStyleManager;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(75, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "BHXH :";
            // 
            // txtMaChungTu
            // 
            this.txtMaChungTu.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaChungTu.Location = new System.Drawing.Point(324, 47);
            this.txtMaChungTu.MaxLength = 255;
            this.txtMaChungTu.Name = "txtMaChungTu";
            this.txtMaChungTu.Size = new System.Drawing.Size(247, 20);
            this.txtMaChungTu.TabIndex = 4;
            this.txtMaChungTu.VisualStyleManager = this.visualStyleManager;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(70, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Số seri :";
            // 
            // txtSeri
            // 
            this.txtSeri.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSeri.Location = new System.Drawing.Point(116, 47);
            this.txtSeri.MaxLength = 255;
            this.txtSeri.Name = "txtSeri";
            this.txtSeri.Size = new System.Drawing.Size(97, 20);
            this.txtSeri.TabIndex = 3;
            this.txtSeri.VisualStyleManager = this.visualStyleManager;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(251, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Mã chứng từ :";
            // 
            // txtMaGiayChungSinh
            // 
            this.txtMaGiayChungSinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaGiayChungSinh.Location = new System.Drawing.Point(324, 20);
            this.txtMaGiayChungSinh.MaxLength = 255;
            this.txtMaGiayChungSinh.Name = "txtMaGiayChungSinh";
            this.txtMaGiayChungSinh.Size = new System.Drawing.Size(247, 20);
            this.txtMaGiayChungSinh.TabIndex = 2;
            this.txtMaGiayChungSinh.VisualStyleManager = this.visualStyleManager;
            // 
            // label
            // 
            this.label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(219, 24);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(105, 13);
            this.label.TabIndex = 7;
            this.label.Text = "Mã giấy chứng sinh :";
            // 
            // txtMabn
            // 
            this.txtMabn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMabn.Location = new System.Drawing.Point(116, 20);
            this.txtMabn.MaxLength = 255;
            this.txtMabn.Name = "txtMabn";
            this.txtMabn.Size = new System.Drawing.Size(97, 20);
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
            this.cbButton.CtrlBtnStyle = ControlButton.CtrlBtnStyleEnum.ButtonGroup;
            this.cbButton.CtrlBtnStyleGroup = ControlButton.CtrlBtnStyleGroupEnum.CurvedGroup;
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
            // panel3
            // 
            this.panel3.Controls.Add(this.uiGroupBox2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 542);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.panel3.Size = new System.Drawing.Size(1108, 62);
            this.panel3.TabIndex = 7;
            // 
            // FrmGiayChungSinh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1108, 604);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "FrmGiayChungSinh";
            this.Text = "GIẤY CHỨNG SINH";
            this.Load += new System.EventHandler(this.FrmGiayChungSinh_Load);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGioiTinh)).EndInit();
            this.gbGioiTinh.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            this.uiGroupBox2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
