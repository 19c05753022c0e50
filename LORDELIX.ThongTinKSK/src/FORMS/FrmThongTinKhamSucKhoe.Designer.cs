namespace LORDELIX.ThongTinKSK.FORMS
{
    partial class FrmThongTinKhamSucKhoe
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.Common.JanusColorScheme janusColorScheme1 = new Janus.Windows.Common.JanusColorScheme();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmThongTinKhamSucKhoe));
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem4 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem5 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem6 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem7 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem8 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem9 = new Janus.Windows.EditControls.UIComboBoxItem();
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
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem20 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem21 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem22 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem23 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem24 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem25 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem26 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem27 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem28 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem29 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem30 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem31 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem32 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem33 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem34 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem35 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.GridEX.GridEXLayout dgSo_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.visualStyleManager = new Janus.Windows.Common.VisualStyleManager(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.gbThoiGian = new Janus.Windows.EditControls.UIGroupBox();
            this.chkCaThang = new Janus.Windows.EditControls.UICheckBox();
            this.cboDenNgayKham = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label26 = new System.Windows.Forms.Label();
            this.chkDaGui = new Janus.Windows.EditControls.UICheckBox();
            this.chkAll = new Janus.Windows.EditControls.UICheckBox();
            this.cboNgayKham = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.cbButton = new ControlButton.ControlButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
            this.cbHangBangLai_old = new Janus.Windows.EditControls.UIComboBox();
            this.cbHangBangLai = new Janus.Windows.EditControls.UIComboBox();
            this.cbKetLuan = new Janus.Windows.EditControls.UIComboBox();
            this.cbMaTuy = new Janus.Windows.EditControls.UIComboBox();
            this.cbDonViNongDoCon = new Janus.Windows.EditControls.UIComboBox();
            this.txtState = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.cboNgaySinh = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label23 = new System.Windows.Forms.Label();
            this.cboKhamLai = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label22 = new System.Windows.Forms.Label();
            this.cboNgayKetLuan = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.cboNgayCap = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.label21 = new System.Windows.Forms.Label();
            this.txtTinhTrangBenh = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtLyDo = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtBSKetLuan = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtBenhVien = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtMabv = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label14 = new System.Windows.Forms.Label();
            this.gbGioiTinh = new Janus.Windows.EditControls.UIGroupBox();
            this.optNam = new Janus.Windows.EditControls.UIRadioButton();
            this.optNu = new Janus.Windows.EditControls.UIRadioButton();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtNongDoCon = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtMaXa = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtMaHuyen = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtMaTinh = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDiaChi = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNoiCap = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCmnd = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtHoten = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSo = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label = new System.Windows.Forms.Label();
            this.txtMakb = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboNgayKCB = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.txtMaTuy = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtKetLuan = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtDonVi = new Janus.Windows.GridEX.EditControls.EditBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgSo = new Janus.Windows.GridEX.GridEX();
            this.txtSoGKSK = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtsigndata = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtGioiTinh = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.txtTrietSan = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.txtThuocCay = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.txtThuocTiem = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.txtDatDCTC = new Janus.Windows.GridEX.EditControls.IntegerUpDown();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbThoiGian)).BeginInit();
            this.gbThoiGian.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            this.uiGroupBox2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
            this.uiGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbGioiTinh)).BeginInit();
            this.gbGioiTinh.SuspendLayout();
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
            // panel1
            // 
            this.panel1.Controls.Add(this.gbThoiGian);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel1.Size = new System.Drawing.Size(1059, 58);
            this.panel1.TabIndex = 1;
            // 
            // gbThoiGian
            // 
            this.gbThoiGian.Controls.Add(this.chkCaThang);
            this.gbThoiGian.Controls.Add(this.cboDenNgayKham);
            this.gbThoiGian.Controls.Add(this.label26);
            this.gbThoiGian.Controls.Add(this.chkDaGui);
            this.gbThoiGian.Controls.Add(this.chkAll);
            this.gbThoiGian.Controls.Add(this.cboNgayKham);
            this.gbThoiGian.Controls.Add(this.label2);
            this.gbThoiGian.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbThoiGian.Location = new System.Drawing.Point(2, 0);
            this.gbThoiGian.Name = "gbThoiGian";
            this.gbThoiGian.Size = new System.Drawing.Size(1055, 58);
            this.gbThoiGian.TabIndex = 0;
            this.gbThoiGian.Text = "Thời gian";
            this.gbThoiGian.VisualStyleManager = this.visualStyleManager;
            // 
            // chkCaThang
            // 
            this.chkCaThang.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chkCaThang.Location = new System.Drawing.Point(673, 24);
            this.chkCaThang.Margin = new System.Windows.Forms.Padding(2);
            this.chkCaThang.Name = "chkCaThang";
            this.chkCaThang.Size = new System.Drawing.Size(78, 19);
            this.chkCaThang.TabIndex = 21;
            this.chkCaThang.Text = "cả tháng";
            this.chkCaThang.VisualStyleManager = this.visualStyleManager;
            this.chkCaThang.Click += new System.EventHandler(this.chkCaThang_Click);
            // 
            // cboDenNgayKham
            // 
            this.cboDenNgayKham.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboDenNgayKham.CustomFormat = "dd/MM/yyyy";
            this.cboDenNgayKham.DateFormat = Janus.Windows.CalendarCombo.DateFormat.DDMMYYYY;
            // 
            // 
            // 
            this.cboDenNgayKham.DropDownCalendar.Name = "";
            this.cboDenNgayKham.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboDenNgayKham.Location = new System.Drawing.Point(561, 24);
            this.cboDenNgayKham.Name = "cboDenNgayKham";
            this.cboDenNgayKham.Size = new System.Drawing.Size(100, 20);
            this.cboDenNgayKham.TabIndex = 20;
            this.cboDenNgayKham.UseCompatibleTextRendering = true;
            this.cboDenNgayKham.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboDenNgayKham.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboDenNgayKham.VisualStyleManager = this.visualStyleManager;
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(496, 28);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(61, 13);
            this.label26.TabIndex = 19;
            this.label26.Text = "Đến Ngày :";
            // 
            // chkDaGui
            // 
            this.chkDaGui.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkDaGui.Location = new System.Drawing.Point(986, 16);
            this.chkDaGui.Margin = new System.Windows.Forms.Padding(2);
            this.chkDaGui.Name = "chkDaGui";
            this.chkDaGui.Size = new System.Drawing.Size(66, 39);
            this.chkDaGui.TabIndex = 18;
            this.chkDaGui.Text = "Đã gửi";
            this.chkDaGui.VisualStyleManager = this.visualStyleManager;
            // 
            // chkAll
            // 
            this.chkAll.Location = new System.Drawing.Point(34, 24);
            this.chkAll.Margin = new System.Windows.Forms.Padding(2);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(78, 19);
            this.chkAll.TabIndex = 12;
            this.chkAll.Text = "Chọn tất cả";
            this.chkAll.VisualStyleManager = this.visualStyleManager;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // cboNgayKham
            // 
            this.cboNgayKham.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayKham.CustomFormat = "dd/MM/yyyy";
            this.cboNgayKham.DateFormat = Janus.Windows.CalendarCombo.DateFormat.DDMMYYYY;
            // 
            // 
            // 
            this.cboNgayKham.DropDownCalendar.Name = "";
            this.cboNgayKham.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayKham.Location = new System.Drawing.Point(383, 24);
            this.cboNgayKham.Name = "cboNgayKham";
            this.cboNgayKham.Size = new System.Drawing.Size(100, 20);
            this.cboNgayKham.TabIndex = 10;
            this.cboNgayKham.UseCompatibleTextRendering = true;
            this.cboNgayKham.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayKham.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayKham.VisualStyleManager = this.visualStyleManager;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(319, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Từ Ngày :";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.uiGroupBox2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 465);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.panel3.Size = new System.Drawing.Size(1059, 62);
            this.panel3.TabIndex = 3;
            // 
            // uiGroupBox2
            // 
            this.uiGroupBox2.Controls.Add(this.cbButton);
            this.uiGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGroupBox2.Location = new System.Drawing.Point(2, 0);
            this.uiGroupBox2.Name = "uiGroupBox2";
            this.uiGroupBox2.Size = new System.Drawing.Size(1055, 60);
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
            this.cbButton.CtrlBtnStyle = ControlButton.CtrlBtnStyleEnum.Normal;
            this.cbButton.CtrlBtnStyleGroup = ControlButton.CtrlBtnStyleGroupEnum.AllStyle;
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
            this.cbButton.Location = new System.Drawing.Point(214, 6);
            this.cbButton.Margin = new System.Windows.Forms.Padding(0);
            this.cbButton.Name = "cbButton";
            this.cbButton.Size = new System.Drawing.Size(662, 58);
            this.cbButton.TabIndex = 1;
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
            this.cbButton.ButtonEvtExcel_click += new System.EventHandler(this.cbButton_ButtonEvtExcel_click);
            this.cbButton.ButtonEvtPrint_click += new System.EventHandler(this.cbButton_ButtonEvtPrint_click);
            this.cbButton.ButtonEvtInChiTiet_click += new System.EventHandler(this.cbButton_ButtonEvtInChiTiet_click);
            this.cbButton.ButtonEvtBoqua_click += new System.EventHandler(this.cbButton_ButtonEvtBoqua_click);
            this.cbButton.ButtonEvtLuu_click += new System.EventHandler(this.cbButton_ButtonEvtLuu_click);
            this.cbButton.ButtonEvtSua_click += new System.EventHandler(this.cbButton_ButtonEvtSua_click);
            this.cbButton.ButtonEvtXem_click += new System.EventHandler(this.cbButton_ButtonEvtXem_click);
            this.cbButton.ButtonEvtWord_click += new System.EventHandler(this.cbButton_ButtonEvtWord_click);
            this.cbButton.Load += new System.EventHandler(this.cbButton_Load);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.uiGroupBox3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 261);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel4.Size = new System.Drawing.Size(1059, 204);
            this.panel4.TabIndex = 4;
            // 
            // uiGroupBox3
            // 
            this.uiGroupBox3.Controls.Add(this.cbHangBangLai_old);
            this.uiGroupBox3.Controls.Add(this.cbHangBangLai);
            this.uiGroupBox3.Controls.Add(this.cbKetLuan);
            this.uiGroupBox3.Controls.Add(this.cbMaTuy);
            this.uiGroupBox3.Controls.Add(this.cbDonViNongDoCon);
            this.uiGroupBox3.Controls.Add(this.txtState);
            this.uiGroupBox3.Controls.Add(this.label25);
            this.uiGroupBox3.Controls.Add(this.label24);
            this.uiGroupBox3.Controls.Add(this.cboNgaySinh);
            this.uiGroupBox3.Controls.Add(this.label23);
            this.uiGroupBox3.Controls.Add(this.cboKhamLai);
            this.uiGroupBox3.Controls.Add(this.label22);
            this.uiGroupBox3.Controls.Add(this.cboNgayKetLuan);
            this.uiGroupBox3.Controls.Add(this.cboNgayCap);
            this.uiGroupBox3.Controls.Add(this.label21);
            this.uiGroupBox3.Controls.Add(this.txtTinhTrangBenh);
            this.uiGroupBox3.Controls.Add(this.label20);
            this.uiGroupBox3.Controls.Add(this.txtLyDo);
            this.uiGroupBox3.Controls.Add(this.label19);
            this.uiGroupBox3.Controls.Add(this.label18);
            this.uiGroupBox3.Controls.Add(this.txtBSKetLuan);
            this.uiGroupBox3.Controls.Add(this.label17);
            this.uiGroupBox3.Controls.Add(this.label16);
            this.uiGroupBox3.Controls.Add(this.txtBenhVien);
            this.uiGroupBox3.Controls.Add(this.label15);
            this.uiGroupBox3.Controls.Add(this.txtMabv);
            this.uiGroupBox3.Controls.Add(this.label14);
            this.uiGroupBox3.Controls.Add(this.gbGioiTinh);
            this.uiGroupBox3.Controls.Add(this.label13);
            this.uiGroupBox3.Controls.Add(this.label12);
            this.uiGroupBox3.Controls.Add(this.label11);
            this.uiGroupBox3.Controls.Add(this.txtNongDoCon);
            this.uiGroupBox3.Controls.Add(this.label10);
            this.uiGroupBox3.Controls.Add(this.txtMaXa);
            this.uiGroupBox3.Controls.Add(this.label9);
            this.uiGroupBox3.Controls.Add(this.txtMaHuyen);
            this.uiGroupBox3.Controls.Add(this.label8);
            this.uiGroupBox3.Controls.Add(this.txtMaTinh);
            this.uiGroupBox3.Controls.Add(this.label7);
            this.uiGroupBox3.Controls.Add(this.txtDiaChi);
            this.uiGroupBox3.Controls.Add(this.label6);
            this.uiGroupBox3.Controls.Add(this.txtNoiCap);
            this.uiGroupBox3.Controls.Add(this.label5);
            this.uiGroupBox3.Controls.Add(this.txtCmnd);
            this.uiGroupBox3.Controls.Add(this.label4);
            this.uiGroupBox3.Controls.Add(this.txtHoten);
            this.uiGroupBox3.Controls.Add(this.label1);
            this.uiGroupBox3.Controls.Add(this.txtSo);
            this.uiGroupBox3.Controls.Add(this.label);
            this.uiGroupBox3.Controls.Add(this.txtMakb);
            this.uiGroupBox3.Controls.Add(this.label3);
            this.uiGroupBox3.Controls.Add(this.cboNgayKCB);
            this.uiGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiGroupBox3.Location = new System.Drawing.Point(2, 0);
            this.uiGroupBox3.Name = "uiGroupBox3";
            this.uiGroupBox3.Size = new System.Drawing.Size(1055, 204);
            this.uiGroupBox3.TabIndex = 2;
            this.uiGroupBox3.Text = "Thông tin chi tiết";
            this.uiGroupBox3.VisualStyleManager = this.visualStyleManager;
            // 
            // cbHangBangLai_old
            // 
            this.cbHangBangLai_old.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem1.FormatStyle.Alpha = 0;
            uiComboBoxItem1.IsSeparator = false;
            uiComboBoxItem1.Text = "A1";
            uiComboBoxItem2.FormatStyle.Alpha = 0;
            uiComboBoxItem2.IsSeparator = false;
            uiComboBoxItem2.Text = "A";
            uiComboBoxItem3.FormatStyle.Alpha = 0;
            uiComboBoxItem3.IsSeparator = false;
            uiComboBoxItem3.Text = "B1";
            uiComboBoxItem4.FormatStyle.Alpha = 0;
            uiComboBoxItem4.IsSeparator = false;
            uiComboBoxItem4.Text = "B";
            uiComboBoxItem5.FormatStyle.Alpha = 0;
            uiComboBoxItem5.IsSeparator = false;
            uiComboBoxItem5.Text = "C1";
            uiComboBoxItem6.FormatStyle.Alpha = 0;
            uiComboBoxItem6.IsSeparator = false;
            uiComboBoxItem6.Text = "C";
            uiComboBoxItem7.FormatStyle.Alpha = 0;
            uiComboBoxItem7.IsSeparator = false;
            uiComboBoxItem7.Text = "D1";
            uiComboBoxItem8.FormatStyle.Alpha = 0;
            uiComboBoxItem8.IsSeparator = false;
            uiComboBoxItem8.Text = "D2";
            uiComboBoxItem9.FormatStyle.Alpha = 0;
            uiComboBoxItem9.IsSeparator = false;
            uiComboBoxItem9.Text = "D";
            uiComboBoxItem10.FormatStyle.Alpha = 0;
            uiComboBoxItem10.IsSeparator = false;
            uiComboBoxItem10.Text = "BE";
            uiComboBoxItem11.FormatStyle.Alpha = 0;
            uiComboBoxItem11.IsSeparator = false;
            uiComboBoxItem11.Text = "C1E";
            uiComboBoxItem12.FormatStyle.Alpha = 0;
            uiComboBoxItem12.IsSeparator = false;
            uiComboBoxItem12.Text = "CE";
            uiComboBoxItem13.FormatStyle.Alpha = 0;
            uiComboBoxItem13.IsSeparator = false;
            uiComboBoxItem13.Text = "D1E";
            uiComboBoxItem14.FormatStyle.Alpha = 0;
            uiComboBoxItem14.IsSeparator = false;
            uiComboBoxItem14.Text = "DE";
            this.cbHangBangLai_old.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem1,
            uiComboBoxItem2,
            uiComboBoxItem3,
            uiComboBoxItem4,
            uiComboBoxItem5,
            uiComboBoxItem6,
            uiComboBoxItem7,
            uiComboBoxItem8,
            uiComboBoxItem9,
            uiComboBoxItem10,
            uiComboBoxItem11,
            uiComboBoxItem12,
            uiComboBoxItem13,
            uiComboBoxItem14});
            this.cbHangBangLai_old.Location = new System.Drawing.Point(515, 18);
            this.cbHangBangLai_old.Margin = new System.Windows.Forms.Padding(2);
            this.cbHangBangLai_old.Name = "cbHangBangLai_old";
            this.cbHangBangLai_old.Size = new System.Drawing.Size(64, 20);
            this.cbHangBangLai_old.TabIndex = 101;
            this.cbHangBangLai_old.Visible = false;
            this.cbHangBangLai_old.VisualStyleManager = this.visualStyleManager;
            // 
            // cbHangBangLai
            // 
            this.cbHangBangLai.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem15.FormatStyle.Alpha = 0;
            uiComboBoxItem15.IsSeparator = false;
            uiComboBoxItem15.Text = "A.03";
            uiComboBoxItem16.FormatStyle.Alpha = 0;
            uiComboBoxItem16.IsSeparator = false;
            uiComboBoxItem16.Text = "A";
            uiComboBoxItem17.FormatStyle.Alpha = 0;
            uiComboBoxItem17.IsSeparator = false;
            uiComboBoxItem17.Text = "B1";
            uiComboBoxItem18.FormatStyle.Alpha = 0;
            uiComboBoxItem18.IsSeparator = false;
            uiComboBoxItem18.Text = "B0.1";
            uiComboBoxItem19.FormatStyle.Alpha = 0;
            uiComboBoxItem19.IsSeparator = false;
            uiComboBoxItem19.Text = "B";
            uiComboBoxItem20.FormatStyle.Alpha = 0;
            uiComboBoxItem20.IsSeparator = false;
            uiComboBoxItem20.Text = "C1";
            uiComboBoxItem21.FormatStyle.Alpha = 0;
            uiComboBoxItem21.IsSeparator = false;
            uiComboBoxItem21.Text = "C";
            uiComboBoxItem22.FormatStyle.Alpha = 0;
            uiComboBoxItem22.IsSeparator = false;
            uiComboBoxItem22.Text = "D2";
            uiComboBoxItem23.FormatStyle.Alpha = 0;
            uiComboBoxItem23.IsSeparator = false;
            uiComboBoxItem23.Text = "D";
            uiComboBoxItem24.FormatStyle.Alpha = 0;
            uiComboBoxItem24.IsSeparator = false;
            uiComboBoxItem24.Text = "BE";
            uiComboBoxItem25.FormatStyle.Alpha = 0;
            uiComboBoxItem25.IsSeparator = false;
            uiComboBoxItem25.Text = "C1E";
            uiComboBoxItem26.FormatStyle.Alpha = 0;
            uiComboBoxItem26.IsSeparator = false;
            uiComboBoxItem26.Text = "CE";
            uiComboBoxItem27.FormatStyle.Alpha = 0;
            uiComboBoxItem27.IsSeparator = false;
            uiComboBoxItem27.Text = "D2E";
            uiComboBoxItem28.FormatStyle.Alpha = 0;
            uiComboBoxItem28.IsSeparator = false;
            uiComboBoxItem28.Text = "DE";
            this.cbHangBangLai.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem15,
            uiComboBoxItem16,
            uiComboBoxItem17,
            uiComboBoxItem18,
            uiComboBoxItem19,
            uiComboBoxItem20,
            uiComboBoxItem21,
            uiComboBoxItem22,
            uiComboBoxItem23,
            uiComboBoxItem24,
            uiComboBoxItem25,
            uiComboBoxItem26,
            uiComboBoxItem27,
            uiComboBoxItem28});
            this.cbHangBangLai.Location = new System.Drawing.Point(431, 157);
            this.cbHangBangLai.Margin = new System.Windows.Forms.Padding(2);
            this.cbHangBangLai.Name = "cbHangBangLai";
            this.cbHangBangLai.Size = new System.Drawing.Size(64, 20);
            this.cbHangBangLai.TabIndex = 100;
            this.cbHangBangLai.VisualStyleManager = this.visualStyleManager;
            // 
            // cbKetLuan
            // 
            this.cbKetLuan.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem29.FormatStyle.Alpha = 0;
            uiComboBoxItem29.IsSeparator = false;
            uiComboBoxItem29.Text = "A0-1";
            uiComboBoxItem30.FormatStyle.Alpha = 0;
            uiComboBoxItem30.IsSeparator = false;
            uiComboBoxItem30.Text = "A0-2";
            uiComboBoxItem31.FormatStyle.Alpha = 0;
            uiComboBoxItem31.IsSeparator = false;
            uiComboBoxItem31.Text = "A0-3";
            this.cbKetLuan.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem29,
            uiComboBoxItem30,
            uiComboBoxItem31});
            this.cbKetLuan.Location = new System.Drawing.Point(641, 107);
            this.cbKetLuan.Margin = new System.Windows.Forms.Padding(2);
            this.cbKetLuan.Name = "cbKetLuan";
            this.cbKetLuan.Size = new System.Drawing.Size(112, 20);
            this.cbKetLuan.TabIndex = 99;
            this.cbKetLuan.VisualStyleManager = this.visualStyleManager;
            this.cbKetLuan.TextChanged += new System.EventHandler(this.cbKetLuan_TextChanged);
            // 
            // cbMaTuy
            // 
            this.cbMaTuy.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem32.FormatStyle.Alpha = 0;
            uiComboBoxItem32.IsSeparator = false;
            uiComboBoxItem32.Text = "âm tính";
            uiComboBoxItem33.FormatStyle.Alpha = 0;
            uiComboBoxItem33.IsSeparator = false;
            uiComboBoxItem33.Text = "dương tính";
            this.cbMaTuy.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem32,
            uiComboBoxItem33});
            this.cbMaTuy.Location = new System.Drawing.Point(973, 28);
            this.cbMaTuy.Margin = new System.Windows.Forms.Padding(2);
            this.cbMaTuy.Name = "cbMaTuy";
            this.cbMaTuy.Size = new System.Drawing.Size(59, 20);
            this.cbMaTuy.TabIndex = 98;
            this.cbMaTuy.VisualStyleManager = this.visualStyleManager;
            this.cbMaTuy.TextChanged += new System.EventHandler(this.cbMaTuy_TextChanged);
            // 
            // cbDonViNongDoCon
            // 
            this.cbDonViNongDoCon.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiComboBoxItem34.FormatStyle.Alpha = 0;
            uiComboBoxItem34.IsSeparator = false;
            uiComboBoxItem34.Text = "miligam/100 ml máu";
            uiComboBoxItem35.FormatStyle.Alpha = 0;
            uiComboBoxItem35.IsSeparator = false;
            uiComboBoxItem35.Text = "miligam/1 lít khí thở";
            this.cbDonViNongDoCon.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem34,
            uiComboBoxItem35});
            this.cbDonViNongDoCon.Location = new System.Drawing.Point(224, 158);
            this.cbDonViNongDoCon.Margin = new System.Windows.Forms.Padding(2);
            this.cbDonViNongDoCon.Name = "cbDonViNongDoCon";
            this.cbDonViNongDoCon.Size = new System.Drawing.Size(118, 20);
            this.cbDonViNongDoCon.TabIndex = 97;
            this.cbDonViNongDoCon.VisualStyleManager = this.visualStyleManager;
            this.cbDonViNongDoCon.TextChanged += new System.EventHandler(this.cbDonViNongDoCon_TextChanged);
            // 
            // txtState
            // 
            this.txtState.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtState.Location = new System.Drawing.Point(973, 107);
            this.txtState.MaxLength = 5;
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(59, 20);
            this.txtState.TabIndex = 22;
            this.txtState.VisualStyleManager = this.visualStyleManager;
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(930, 111);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(38, 13);
            this.label25.TabIndex = 55;
            this.label25.Text = "State :";
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(930, 30);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(45, 13);
            this.label24.TabIndex = 53;
            this.label24.Text = "Ma túy :";
            // 
            // cboNgaySinh
            // 
            this.cboNgaySinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgaySinh.CustomFormat = "dd/MM/yyyy";
            this.cboNgaySinh.DateFormat = Janus.Windows.CalendarCombo.DateFormat.DDMMYYYY;
            // 
            // 
            // 
            this.cboNgaySinh.DropDownCalendar.Name = "";
            this.cboNgaySinh.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgaySinh.Location = new System.Drawing.Point(824, 28);
            this.cboNgaySinh.Name = "cboNgaySinh";
            this.cboNgaySinh.Size = new System.Drawing.Size(100, 20);
            this.cboNgaySinh.TabIndex = 14;
            this.cboNgaySinh.UseCompatibleTextRendering = true;
            this.cboNgaySinh.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgaySinh.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgaySinh.VisualStyleManager = this.visualStyleManager;
            // 
            // label23
            // 
            this.label23.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(766, 30);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(60, 13);
            this.label23.TabIndex = 51;
            this.label23.Text = "Ngày sinh :";
            // 
            // cboKhamLai
            // 
            this.cboKhamLai.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboKhamLai.CustomFormat = "dd/MM/yyyy";
            this.cboKhamLai.DateFormat = Janus.Windows.CalendarCombo.DateFormat.DDMMYYYY;
            // 
            // 
            // 
            this.cboKhamLai.DropDownCalendar.Name = "";
            this.cboKhamLai.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboKhamLai.Location = new System.Drawing.Point(824, 107);
            this.cboKhamLai.Name = "cboKhamLai";
            this.cboKhamLai.Size = new System.Drawing.Size(100, 20);
            this.cboKhamLai.TabIndex = 21;
            this.cboKhamLai.UseCompatibleTextRendering = true;
            this.cboKhamLai.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboKhamLai.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboKhamLai.VisualStyleManager = this.visualStyleManager;
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(773, 111);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 13);
            this.label22.TabIndex = 49;
            this.label22.Text = "Khám lại :";
            // 
            // cboNgayKetLuan
            // 
            this.cboNgayKetLuan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayKetLuan.CustomFormat = "dd/MM/yyyy";
            this.cboNgayKetLuan.DateFormat = Janus.Windows.CalendarCombo.DateFormat.DDMMYYYY;
            // 
            // 
            // 
            this.cboNgayKetLuan.DropDownCalendar.Name = "";
            this.cboNgayKetLuan.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayKetLuan.Location = new System.Drawing.Point(641, 80);
            this.cboNgayKetLuan.Name = "cboNgayKetLuan";
            this.cboNgayKetLuan.Size = new System.Drawing.Size(112, 20);
            this.cboNgayKetLuan.TabIndex = 18;
            this.cboNgayKetLuan.UseCompatibleTextRendering = true;
            this.cboNgayKetLuan.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayKetLuan.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayKetLuan.VisualStyleManager = this.visualStyleManager;
            // 
            // cboNgayCap
            // 
            this.cboNgayCap.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayCap.CustomFormat = "dd/MM/yyyy";
            this.cboNgayCap.DateFormat = Janus.Windows.CalendarCombo.DateFormat.DDMMYYYY;
            // 
            // 
            // 
            this.cboNgayCap.DropDownCalendar.Name = "";
            this.cboNgayCap.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCap.Location = new System.Drawing.Point(344, 80);
            this.cboNgayCap.Name = "cboNgayCap";
            this.cboNgayCap.Size = new System.Drawing.Size(152, 20);
            this.cboNgayCap.TabIndex = 6;
            this.cboNgayCap.UseCompatibleTextRendering = true;
            this.cboNgayCap.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayCap.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayCap.VisualStyleManager = this.visualStyleManager;
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(280, 84);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(59, 13);
            this.label21.TabIndex = 45;
            this.label21.Text = "Ngày cấp :";
            // 
            // txtTinhTrangBenh
            // 
            this.txtTinhTrangBenh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtTinhTrangBenh.Location = new System.Drawing.Point(641, 158);
            this.txtTinhTrangBenh.MaxLength = 255;
            this.txtTinhTrangBenh.Name = "txtTinhTrangBenh";
            this.txtTinhTrangBenh.Size = new System.Drawing.Size(391, 20);
            this.txtTinhTrangBenh.TabIndex = 24;
            this.txtTinhTrangBenh.VisualStyleManager = this.visualStyleManager;
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(548, 162);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(88, 13);
            this.label20.TabIndex = 44;
            this.label20.Text = "Tình trạng bệnh :";
            // 
            // txtLyDo
            // 
            this.txtLyDo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtLyDo.Location = new System.Drawing.Point(641, 132);
            this.txtLyDo.MaxLength = 255;
            this.txtLyDo.Name = "txtLyDo";
            this.txtLyDo.Size = new System.Drawing.Size(391, 20);
            this.txtLyDo.TabIndex = 23;
            this.txtLyDo.VisualStyleManager = this.visualStyleManager;
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(597, 136);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(39, 13);
            this.label19.TabIndex = 42;
            this.label19.Text = "Lý do :";
            // 
            // label18
            // 
            this.label18.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(584, 111);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(52, 13);
            this.label18.TabIndex = 40;
            this.label18.Text = "Kết luận :";
            // 
            // txtBSKetLuan
            // 
            this.txtBSKetLuan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtBSKetLuan.Location = new System.Drawing.Point(824, 80);
            this.txtBSKetLuan.MaxLength = 255;
            this.txtBSKetLuan.Name = "txtBSKetLuan";
            this.txtBSKetLuan.Size = new System.Drawing.Size(208, 20);
            this.txtBSKetLuan.TabIndex = 19;
            this.txtBSKetLuan.VisualStyleManager = this.visualStyleManager;
            this.txtBSKetLuan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBSKetLuan_KeyDown);
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(758, 84);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(69, 13);
            this.label17.TabIndex = 38;
            this.label17.Text = "BS Kết luận :";
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(558, 84);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(79, 13);
            this.label16.TabIndex = 36;
            this.label16.Text = "Ngày kết luận :";
            // 
            // txtBenhVien
            // 
            this.txtBenhVien.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtBenhVien.Location = new System.Drawing.Point(824, 53);
            this.txtBenhVien.MaxLength = 255;
            this.txtBenhVien.Name = "txtBenhVien";
            this.txtBenhVien.Size = new System.Drawing.Size(208, 20);
            this.txtBenhVien.TabIndex = 17;
            this.txtBenhVien.VisualStyleManager = this.visualStyleManager;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(766, 57);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(61, 13);
            this.label15.TabIndex = 34;
            this.label15.Text = "Bệnh viện :";
            // 
            // txtMabv
            // 
            this.txtMabv.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMabv.Location = new System.Drawing.Point(641, 53);
            this.txtMabv.MaxLength = 255;
            this.txtMabv.Name = "txtMabv";
            this.txtMabv.Size = new System.Drawing.Size(112, 20);
            this.txtMabv.TabIndex = 16;
            this.txtMabv.VisualStyleManager = this.visualStyleManager;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(560, 57);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(78, 13);
            this.label14.TabIndex = 32;
            this.label14.Text = "Mã bệnh viện :";
            // 
            // gbGioiTinh
            // 
            this.gbGioiTinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.gbGioiTinh.Controls.Add(this.optNam);
            this.gbGioiTinh.Controls.Add(this.optNu);
            this.gbGioiTinh.Location = new System.Drawing.Point(641, 18);
            this.gbGioiTinh.Name = "gbGioiTinh";
            this.gbGioiTinh.Size = new System.Drawing.Size(112, 28);
            this.gbGioiTinh.TabIndex = 30;
            this.gbGioiTinh.VisualStyleManager = this.visualStyleManager;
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
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(584, 30);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 29;
            this.label13.Text = "Giới tính :";
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(349, 162);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 13);
            this.label12.TabIndex = 27;
            this.label12.Text = "Hạng bằng lái :";
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(182, 162);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Đơn vị :";
            // 
            // txtNongDoCon
            // 
            this.txtNongDoCon.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNongDoCon.Location = new System.Drawing.Point(103, 158);
            this.txtNongDoCon.MaxLength = 255;
            this.txtNongDoCon.Name = "txtNongDoCon";
            this.txtNongDoCon.Size = new System.Drawing.Size(74, 20);
            this.txtNongDoCon.TabIndex = 11;
            this.txtNongDoCon.VisualStyleManager = this.visualStyleManager;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(31, 162);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(76, 13);
            this.label10.TabIndex = 23;
            this.label10.Text = "Nồng độ cồn :";
            // 
            // txtMaXa
            // 
            this.txtMaXa.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaXa.Location = new System.Drawing.Point(386, 132);
            this.txtMaXa.MaxLength = 255;
            this.txtMaXa.Name = "txtMaXa";
            this.txtMaXa.Size = new System.Drawing.Size(109, 20);
            this.txtMaXa.TabIndex = 10;
            this.txtMaXa.VisualStyleManager = this.visualStyleManager;
            this.txtMaXa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaXa_KeyDown);
            this.txtMaXa.Leave += new System.EventHandler(this.txtMaXa_Leave);
            // 
            // label9
            // 
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(347, 136);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Mã xã :";
            // 
            // txtMaHuyen
            // 
            this.txtMaHuyen.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaHuyen.Location = new System.Drawing.Point(253, 132);
            this.txtMaHuyen.MaxLength = 255;
            this.txtMaHuyen.Name = "txtMaHuyen";
            this.txtMaHuyen.Size = new System.Drawing.Size(88, 20);
            this.txtMaHuyen.TabIndex = 9;
            this.txtMaHuyen.VisualStyleManager = this.visualStyleManager;
            this.txtMaHuyen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaHuyen_KeyDown);
            this.txtMaHuyen.Leave += new System.EventHandler(this.txtMaHuyen_Leave);
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(188, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Mã huyện :";
            // 
            // txtMaTinh
            // 
            this.txtMaTinh.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaTinh.Location = new System.Drawing.Point(103, 132);
            this.txtMaTinh.MaxLength = 255;
            this.txtMaTinh.Name = "txtMaTinh";
            this.txtMaTinh.Size = new System.Drawing.Size(74, 20);
            this.txtMaTinh.TabIndex = 8;
            this.txtMaTinh.VisualStyleManager = this.visualStyleManager;
            this.txtMaTinh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMaTinh_KeyDown);
            this.txtMaTinh.Leave += new System.EventHandler(this.txtMaTinh_Leave);
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(57, 136);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Mã tỉnh :";
            // 
            // txtDiaChi
            // 
            this.txtDiaChi.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtDiaChi.Location = new System.Drawing.Point(103, 107);
            this.txtDiaChi.MaxLength = 255;
            this.txtDiaChi.Name = "txtDiaChi";
            this.txtDiaChi.Size = new System.Drawing.Size(392, 20);
            this.txtDiaChi.TabIndex = 7;
            this.txtDiaChi.VisualStyleManager = this.visualStyleManager;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(60, 111);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Địa chỉ :";
            // 
            // txtNoiCap
            // 
            this.txtNoiCap.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtNoiCap.Location = new System.Drawing.Point(103, 80);
            this.txtNoiCap.MaxLength = 255;
            this.txtNoiCap.Name = "txtNoiCap";
            this.txtNoiCap.Size = new System.Drawing.Size(137, 20);
            this.txtNoiCap.TabIndex = 5;
            this.txtNoiCap.VisualStyleManager = this.visualStyleManager;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(56, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Nơi cấp :";
            // 
            // txtCmnd
            // 
            this.txtCmnd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtCmnd.Location = new System.Drawing.Point(344, 53);
            this.txtCmnd.MaxLength = 255;
            this.txtCmnd.Name = "txtCmnd";
            this.txtCmnd.Size = new System.Drawing.Size(152, 20);
            this.txtCmnd.TabIndex = 4;
            this.txtCmnd.VisualStyleManager = this.visualStyleManager;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(254, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Cmnd/Passport :";
            // 
            // txtHoten
            // 
            this.txtHoten.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtHoten.Location = new System.Drawing.Point(103, 53);
            this.txtHoten.MaxLength = 255;
            this.txtHoten.Name = "txtHoten";
            this.txtHoten.Size = new System.Drawing.Size(137, 20);
            this.txtHoten.TabIndex = 3;
            this.txtHoten.VisualStyleManager = this.visualStyleManager;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(60, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Họ tên :";
            // 
            // txtSo
            // 
            this.txtSo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSo.Location = new System.Drawing.Point(344, 26);
            this.txtSo.MaxLength = 255;
            this.txtSo.Name = "txtSo";
            this.txtSo.Size = new System.Drawing.Size(152, 20);
            this.txtSo.TabIndex = 2;
            this.txtSo.VisualStyleManager = this.visualStyleManager;
            // 
            // label
            // 
            this.label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(262, 30);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(77, 13);
            this.label.TabIndex = 7;
            this.label.Text = "Số giấy khám :";
            // 
            // txtMakb
            // 
            this.txtMakb.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMakb.Location = new System.Drawing.Point(103, 26);
            this.txtMakb.MaxLength = 255;
            this.txtMakb.Name = "txtMakb";
            this.txtMakb.Size = new System.Drawing.Size(137, 20);
            this.txtMakb.TabIndex = 1;
            this.txtMakb.VisualStyleManager = this.visualStyleManager;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(66, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Makb :";
            // 
            // cboNgayKCB
            // 
            this.cboNgayKCB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboNgayKCB.CustomFormat = "dd/MM/yyyy";
            this.cboNgayKCB.DateFormat = Janus.Windows.CalendarCombo.DateFormat.DDMMYYYY;
            // 
            // 
            // 
            this.cboNgayKCB.DropDownCalendar.Name = "";
            this.cboNgayKCB.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayKCB.Location = new System.Drawing.Point(932, 158);
            this.cboNgayKCB.Name = "cboNgayKCB";
            this.cboNgayKCB.Size = new System.Drawing.Size(100, 20);
            this.cboNgayKCB.TabIndex = 23;
            this.cboNgayKCB.UseCompatibleTextRendering = true;
            this.cboNgayKCB.Value = new System.DateTime(2008, 6, 10, 0, 0, 0, 0);
            this.cboNgayKCB.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cboNgayKCB.VisualStyleManager = this.visualStyleManager;
            // 
            // txtMaTuy
            // 
            this.txtMaTuy.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtMaTuy.Location = new System.Drawing.Point(255, 126);
            this.txtMaTuy.MaxLength = 1;
            this.txtMaTuy.Name = "txtMaTuy";
            this.txtMaTuy.Size = new System.Drawing.Size(36, 20);
            this.txtMaTuy.TabIndex = 15;
            this.txtMaTuy.VisualStyleManager = this.visualStyleManager;
            this.txtMaTuy.TextChanged += new System.EventHandler(this.txtMaTuy_TextChanged);
            // 
            // txtKetLuan
            // 
            this.txtKetLuan.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtKetLuan.Location = new System.Drawing.Point(297, 126);
            this.txtKetLuan.MaxLength = 10;
            this.txtKetLuan.Name = "txtKetLuan";
            this.txtKetLuan.Size = new System.Drawing.Size(40, 20);
            this.txtKetLuan.TabIndex = 20;
            this.txtKetLuan.VisualStyleManager = this.visualStyleManager;
            this.txtKetLuan.TextChanged += new System.EventHandler(this.txtKetLuan_TextChanged);
            // 
            // txtDonVi
            // 
            this.txtDonVi.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtDonVi.Location = new System.Drawing.Point(199, 126);
            this.txtDonVi.MaxLength = 1;
            this.txtDonVi.Name = "txtDonVi";
            this.txtDonVi.Size = new System.Drawing.Size(42, 20);
            this.txtDonVi.TabIndex = 12;
            this.txtDonVi.VisualStyleManager = this.visualStyleManager;
            this.txtDonVi.TextChanged += new System.EventHandler(this.txtDonVi_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgSo);
            this.panel2.Controls.Add(this.txtSoGKSK);
            this.panel2.Controls.Add(this.txtsigndata);
            this.panel2.Controls.Add(this.txtGioiTinh);
            this.panel2.Controls.Add(this.txtTrietSan);
            this.panel2.Controls.Add(this.txtThuocCay);
            this.panel2.Controls.Add(this.txtThuocTiem);
            this.panel2.Controls.Add(this.txtMaTuy);
            this.panel2.Controls.Add(this.txtDatDCTC);
            this.panel2.Controls.Add(this.txtDonVi);
            this.panel2.Controls.Add(this.txtKetLuan);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 58);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel2.Size = new System.Drawing.Size(1059, 203);
            this.panel2.TabIndex = 5;
            // 
            // dgSo
            // 
            this.dgSo.BuiltInTextsData = "<LocalizableData ID=\"LocalizableStrings\" Collection=\"true\"><RecordNavigator>Dòng:" +
    "|/</RecordNavigator><FilterRowInfoText>Tìm kiếm</FilterRowInfoText></LocalizableD" +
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
            this.dgSo.Size = new System.Drawing.Size(1055, 203);
            this.dgSo.TabIndex = 15;
            this.dgSo.TotalRowFormatStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.dgSo.TotalRowFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.dgSo.TotalRowFormatStyle.ForeColor = System.Drawing.Color.Blue;
            this.dgSo.TotalRowPosition = Janus.Windows.GridEX.TotalRowPosition.BottomFixed;
            this.dgSo.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.dgSo.VisualStyleManager = this.visualStyleManager;
            // 
            // txtSoGKSK
            // 
            this.txtSoGKSK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtSoGKSK.Location = new System.Drawing.Point(343, 126);
            this.txtSoGKSK.MaxLength = 10;
            this.txtSoGKSK.Name = "txtSoGKSK";
            this.txtSoGKSK.Size = new System.Drawing.Size(40, 20);
            this.txtSoGKSK.TabIndex = 22;
            this.txtSoGKSK.VisualStyleManager = this.visualStyleManager;
            this.txtSoGKSK.TextChanged += new System.EventHandler(this.txtSoGKSK_TextChanged);
            // 
            // txtsigndata
            // 
            this.txtsigndata.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtsigndata.Location = new System.Drawing.Point(435, 64);
            this.txtsigndata.MaxLength = 255;
            this.txtsigndata.Name = "txtsigndata";
            this.txtsigndata.Size = new System.Drawing.Size(34, 20);
            this.txtsigndata.TabIndex = 21;
            this.txtsigndata.VisualStyleManager = this.visualStyleManager;
            // 
            // txtGioiTinh
            // 
            this.txtGioiTinh.Location = new System.Drawing.Point(389, 66);
            this.txtGioiTinh.Name = "txtGioiTinh";
            this.txtGioiTinh.Size = new System.Drawing.Size(40, 20);
            this.txtGioiTinh.TabIndex = 20;
            this.txtGioiTinh.VisualStyleManager = this.visualStyleManager;
            this.txtGioiTinh.TextChanged += new System.EventHandler(this.txtGioiTinh_TextChanged);
            // 
            // txtTrietSan
            // 
            this.txtTrietSan.Location = new System.Drawing.Point(343, 66);
            this.txtTrietSan.Name = "txtTrietSan";
            this.txtTrietSan.Size = new System.Drawing.Size(40, 20);
            this.txtTrietSan.TabIndex = 19;
            this.txtTrietSan.VisualStyleManager = this.visualStyleManager;
            // 
            // txtThuocCay
            // 
            this.txtThuocCay.Location = new System.Drawing.Point(297, 66);
            this.txtThuocCay.Name = "txtThuocCay";
            this.txtThuocCay.Size = new System.Drawing.Size(40, 20);
            this.txtThuocCay.TabIndex = 18;
            this.txtThuocCay.VisualStyleManager = this.visualStyleManager;
            // 
            // txtThuocTiem
            // 
            this.txtThuocTiem.Location = new System.Drawing.Point(251, 66);
            this.txtThuocTiem.Name = "txtThuocTiem";
            this.txtThuocTiem.Size = new System.Drawing.Size(40, 20);
            this.txtThuocTiem.TabIndex = 17;
            this.txtThuocTiem.VisualStyleManager = this.visualStyleManager;
            // 
            // txtDatDCTC
            // 
            this.txtDatDCTC.Location = new System.Drawing.Point(201, 66);
            this.txtDatDCTC.Name = "txtDatDCTC";
            this.txtDatDCTC.Size = new System.Drawing.Size(40, 20);
            this.txtDatDCTC.TabIndex = 16;
            this.txtDatDCTC.VisualStyleManager = this.visualStyleManager;
            // 
            // FrmThongTinKhamSucKhoe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1059, 527);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmThongTinKhamSucKhoe";
            this.Text = "THÔNG TIN KHÁM SỨC KHỎE";
            this.Load += new System.EventHandler(this.FrmThongTinKhamSucKhoe_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbThoiGian)).EndInit();
            this.gbThoiGian.ResumeLayout(false);
            this.gbThoiGian.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            this.uiGroupBox2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
            this.uiGroupBox3.ResumeLayout(false);
            this.uiGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbGioiTinh)).EndInit();
            this.gbGioiTinh.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Janus.Windows.Common.VisualStyleManager visualStyleManager;
        private System.Windows.Forms.Panel panel1;
        private Janus.Windows.EditControls.UIGroupBox gbThoiGian;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayKham;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
        public ControlButton.ControlButton cbButton;
        private System.Windows.Forms.Panel panel4;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
        private Janus.Windows.GridEX.EditControls.EditBox txtLyDo;
        private System.Windows.Forms.Label label19;
        private Janus.Windows.GridEX.EditControls.EditBox txtKetLuan;
        private System.Windows.Forms.Label label18;
        private Janus.Windows.GridEX.EditControls.EditBox txtBSKetLuan;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private Janus.Windows.GridEX.EditControls.EditBox txtBenhVien;
        private System.Windows.Forms.Label label15;
        private Janus.Windows.GridEX.EditControls.EditBox txtMabv;
        private System.Windows.Forms.Label label14;
        private Janus.Windows.EditControls.UIGroupBox gbGioiTinh;
        private Janus.Windows.EditControls.UIRadioButton optNam;
        private Janus.Windows.EditControls.UIRadioButton optNu;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private Janus.Windows.GridEX.EditControls.EditBox txtDonVi;
        private System.Windows.Forms.Label label11;
        private Janus.Windows.GridEX.EditControls.EditBox txtNongDoCon;
        private System.Windows.Forms.Label label10;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaXa;
        private System.Windows.Forms.Label label9;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaHuyen;
        private System.Windows.Forms.Label label8;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaTinh;
        private System.Windows.Forms.Label label7;
        private Janus.Windows.GridEX.EditControls.EditBox txtDiaChi;
        private System.Windows.Forms.Label label6;
        private Janus.Windows.GridEX.EditControls.EditBox txtNoiCap;
        private System.Windows.Forms.Label label5;
        private Janus.Windows.GridEX.EditControls.EditBox txtCmnd;
        private System.Windows.Forms.Label label4;
        private Janus.Windows.GridEX.EditControls.EditBox txtHoten;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.GridEX.EditControls.EditBox txtSo;
        private System.Windows.Forms.Label label;
        private Janus.Windows.GridEX.EditControls.EditBox txtMakb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown txtGioiTinh;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown txtTrietSan;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown txtThuocCay;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown txtThuocTiem;
        private Janus.Windows.GridEX.EditControls.IntegerUpDown txtDatDCTC;
        private Janus.Windows.GridEX.EditControls.EditBox txtTinhTrangBenh;
        private System.Windows.Forms.Label label20;
        private Janus.Windows.GridEX.EditControls.EditBox txtMaTuy;
        private System.Windows.Forms.Label label24;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgaySinh;
        private System.Windows.Forms.Label label23;
        private Janus.Windows.CalendarCombo.CalendarCombo cboKhamLai;
        private System.Windows.Forms.Label label22;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayKetLuan;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayCap;
        private System.Windows.Forms.Label label21;
        private Janus.Windows.GridEX.EditControls.EditBox txtState;
        private System.Windows.Forms.Label label25;
        private Janus.Windows.GridEX.GridEX dgSo;
        private Janus.Windows.GridEX.EditControls.EditBox txtsigndata;
        private Janus.Windows.EditControls.UICheckBox chkAll;
        private Janus.Windows.EditControls.UIComboBox cbKetLuan;
        private Janus.Windows.EditControls.UIComboBox cbMaTuy;
        private Janus.Windows.EditControls.UIComboBox cbDonViNongDoCon;
        private Janus.Windows.EditControls.UICheckBox chkDaGui;
        private Janus.Windows.GridEX.EditControls.EditBox txtSoGKSK;
        private Janus.Windows.CalendarCombo.CalendarCombo cboDenNgayKham;
        private System.Windows.Forms.Label label26;
        private Janus.Windows.EditControls.UICheckBox chkCaThang;
        private Janus.Windows.EditControls.UIComboBox cbHangBangLai;
        private Janus.Windows.EditControls.UIComboBox cbHangBangLai_old;
        private Janus.Windows.CalendarCombo.CalendarCombo cboNgayKCB;
    }
}
