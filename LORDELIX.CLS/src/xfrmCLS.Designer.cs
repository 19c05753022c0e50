namespace LORDELIX.CLS
{
    partial class xfrmCLS
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xfrmCLS));
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dgDMCLS = new DevExpress.XtraGrid.GridControl();
            this.gvDMCLS = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.macls = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tencls = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dvt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tenck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.diengiaicls = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giadv = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giabh = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giadan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bhyt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.kho = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.txtIDDienBien = new DevExpress.XtraEditors.TextEdit();
            this.txtMaBS = new DevExpress.XtraEditors.TextEdit();
            this.txtTenBS = new DevExpress.XtraEditors.TextEdit();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnToEMR = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.dgChiDinhCLS = new DevExpress.XtraGrid.GridControl();
            this.gvChiDinhCLS = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.macls2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tencls2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tenclsphu2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.soluong2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dichvu2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.miengiam2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ptmiengiam2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thanhtien2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dongia2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giadv2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giabh2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dgChiTiet = new DevExpress.XtraGrid.GridControl();
            this.gvChiTiet = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.macls1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tencls1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tenclsphu1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.soluong1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dichvu1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.miengiam1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ptmiengiam1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thanhtien1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dongia1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giadv1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giabh1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chidinh = new DevExpress.XtraGrid.Columns.GridColumn();
            this.idchidinh = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtHoLot = new DevExpress.XtraEditors.TextEdit();
            this.txtTen = new DevExpress.XtraEditors.TextEdit();
            this.txtTuoi = new DevExpress.XtraEditors.TextEdit();
            this.txtMaBA = new DevExpress.XtraEditors.TextEdit();
            this.datNgayNV = new DevExpress.XtraEditors.DateEdit();
            this.datNgayLap = new DevExpress.XtraEditors.DateEdit();
            this.datNgayTH = new DevExpress.XtraEditors.DateEdit();
            this.txtGioiTinh = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleSeparator3 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.BS = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            this.imglist = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDMCLS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDMCLS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtIDDienBien.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaBS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTenBS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgChiDinhCLS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChiDinhCLS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgChiTiet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChiTiet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHoLot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTuoi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaBA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayNV.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayNV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayLap.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayLap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayTH.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayTH.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGioiTinh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.dgDMCLS);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(475, 673);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Danh sách cận lâm sàng";
            // 
            // dgDMCLS
            // 
            this.dgDMCLS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDMCLS.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgDMCLS.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgDMCLS.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgDMCLS.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgDMCLS.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgDMCLS.EmbeddedNavigator.TextStringFormat = "Dòng {0:#,#} / {1:#,#}";
            this.dgDMCLS.Location = new System.Drawing.Point(2, 20);
            this.dgDMCLS.MainView = this.gvDMCLS;
            this.dgDMCLS.Name = "dgDMCLS";
            this.dgDMCLS.Size = new System.Drawing.Size(471, 651);
            this.dgDMCLS.TabIndex = 0;
            this.dgDMCLS.UseEmbeddedNavigator = true;
            this.dgDMCLS.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDMCLS});
            this.dgDMCLS.DoubleClick += new System.EventHandler(this.dgDMCLS_DoubleClick);
            // 
            // gvDMCLS
            // 
            this.gvDMCLS.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.macls,
            this.tencls,
            this.dvt,
            this.tenck,
            this.diengiaicls,
            this.giadv,
            this.giabh,
            this.giadan,
            this.bhyt,
            this.kho});
            this.gvDMCLS.GridControl = this.dgDMCLS;
            this.gvDMCLS.Name = "gvDMCLS";
            this.gvDMCLS.OptionsView.ShowAutoFilterRow = true;
            this.gvDMCLS.OptionsView.ShowGroupPanel = false;
            // 
            // macls
            // 
            this.macls.AppearanceHeader.Options.UseTextOptions = true;
            this.macls.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.macls.Caption = "Mã số";
            this.macls.FieldName = "macls";
            this.macls.Name = "macls";
            this.macls.OptionsColumn.AllowEdit = false;
            this.macls.Visible = true;
            this.macls.VisibleIndex = 0;
            this.macls.Width = 45;
            // 
            // tencls
            // 
            this.tencls.AppearanceHeader.Options.UseTextOptions = true;
            this.tencls.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tencls.Caption = "Tên cận lâm sàng";
            this.tencls.FieldName = "tencls";
            this.tencls.Name = "tencls";
            this.tencls.OptionsColumn.AllowEdit = false;
            this.tencls.Visible = true;
            this.tencls.VisibleIndex = 1;
            this.tencls.Width = 144;
            // 
            // dvt
            // 
            this.dvt.AppearanceHeader.Options.UseTextOptions = true;
            this.dvt.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dvt.Caption = "ĐVT";
            this.dvt.FieldName = "dvt";
            this.dvt.Name = "dvt";
            this.dvt.OptionsColumn.AllowEdit = false;
            this.dvt.Visible = true;
            this.dvt.VisibleIndex = 2;
            this.dvt.Width = 63;
            // 
            // tenck
            // 
            this.tenck.AppearanceHeader.Options.UseTextOptions = true;
            this.tenck.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tenck.Caption = "Chuyên khoa";
            this.tenck.FieldName = "tenck";
            this.tenck.Name = "tenck";
            this.tenck.OptionsColumn.AllowEdit = false;
            // 
            // diengiaicls
            // 
            this.diengiaicls.AppearanceHeader.Options.UseTextOptions = true;
            this.diengiaicls.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.diengiaicls.Caption = "Diễn giải";
            this.diengiaicls.FieldName = "diengiaicls";
            this.diengiaicls.Name = "diengiaicls";
            this.diengiaicls.OptionsColumn.AllowEdit = false;
            // 
            // giadv
            // 
            this.giadv.AppearanceHeader.Options.UseTextOptions = true;
            this.giadv.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giadv.Caption = "Giá DV";
            this.giadv.DisplayFormat.FormatString = "n0";
            this.giadv.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giadv.FieldName = "giadv";
            this.giadv.GroupFormat.FormatString = "n0";
            this.giadv.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giadv.Name = "giadv";
            this.giadv.OptionsColumn.AllowEdit = false;
            this.giadv.Width = 63;
            // 
            // giabh
            // 
            this.giabh.AppearanceHeader.Options.UseTextOptions = true;
            this.giabh.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giabh.Caption = "Đơn giá";
            this.giabh.DisplayFormat.FormatString = "n0";
            this.giabh.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giabh.FieldName = "giabh";
            this.giabh.GroupFormat.FormatString = "n0";
            this.giabh.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giabh.Name = "giabh";
            this.giabh.OptionsColumn.AllowEdit = false;
            this.giabh.Visible = true;
            this.giabh.VisibleIndex = 3;
            this.giabh.Width = 63;
            // 
            // giadan
            // 
            this.giadan.AppearanceHeader.Options.UseTextOptions = true;
            this.giadan.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giadan.Caption = "Giá dân";
            this.giadan.DisplayFormat.FormatString = "n0";
            this.giadan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giadan.FieldName = "giadan";
            this.giadan.GroupFormat.FormatString = "n0";
            this.giadan.GroupFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giadan.Name = "giadan";
            this.giadan.OptionsColumn.AllowEdit = false;
            this.giadan.Width = 77;
            // 
            // bhyt
            // 
            this.bhyt.Caption = "gridColumn1";
            this.bhyt.FieldName = "bhyt";
            this.bhyt.Name = "bhyt";
            // 
            // kho
            // 
            this.kho.Caption = "gridColumn2";
            this.kho.FieldName = "kho";
            this.kho.Name = "kho";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.layoutControl1);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(475, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(704, 673);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Thông tin";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.txtIDDienBien);
            this.layoutControl1.Controls.Add(this.txtMaBS);
            this.layoutControl1.Controls.Add(this.txtTenBS);
            this.layoutControl1.Controls.Add(this.btnDelete);
            this.layoutControl1.Controls.Add(this.btnClose);
            this.layoutControl1.Controls.Add(this.btnToEMR);
            this.layoutControl1.Controls.Add(this.btnUpdate);
            this.layoutControl1.Controls.Add(this.btnAdd);
            this.layoutControl1.Controls.Add(this.dgChiDinhCLS);
            this.layoutControl1.Controls.Add(this.dgChiTiet);
            this.layoutControl1.Controls.Add(this.txtHoLot);
            this.layoutControl1.Controls.Add(this.txtTen);
            this.layoutControl1.Controls.Add(this.txtTuoi);
            this.layoutControl1.Controls.Add(this.txtMaBA);
            this.layoutControl1.Controls.Add(this.datNgayNV);
            this.layoutControl1.Controls.Add(this.datNgayLap);
            this.layoutControl1.Controls.Add(this.datNgayTH);
            this.layoutControl1.Controls.Add(this.txtGioiTinh);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(2, 20);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(272, 107, 450, 357);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(700, 651);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // txtIDDienBien
            // 
            this.txtIDDienBien.Location = new System.Drawing.Point(477, 60);
            this.txtIDDienBien.Name = "txtIDDienBien";
            this.txtIDDienBien.Properties.ReadOnly = true;
            this.txtIDDienBien.Size = new System.Drawing.Size(211, 20);
            this.txtIDDienBien.StyleController = this.layoutControl1;
            this.txtIDDienBien.TabIndex = 21;
            // 
            // txtMaBS
            // 
            this.txtMaBS.Location = new System.Drawing.Point(88, 60);
            this.txtMaBS.Name = "txtMaBS";
            this.txtMaBS.Properties.ReadOnly = true;
            this.txtMaBS.Size = new System.Drawing.Size(76, 20);
            this.txtMaBS.StyleController = this.layoutControl1;
            this.txtMaBS.TabIndex = 20;
            // 
            // txtTenBS
            // 
            this.txtTenBS.Location = new System.Drawing.Point(168, 60);
            this.txtTenBS.Name = "txtTenBS";
            this.txtTenBS.Properties.ReadOnly = true;
            this.txtTenBS.Size = new System.Drawing.Size(305, 20);
            this.txtTenBS.StyleController = this.layoutControl1;
            this.txtTenBS.TabIndex = 19;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(172, 617);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(66, 22);
            this.btnDelete.StyleController = this.layoutControl1;
            this.btnDelete.TabIndex = 18;
            this.btnDelete.Text = "Xóa";
            this.btnDelete.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(361, 617);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(55, 22);
            this.btnClose.StyleController = this.layoutControl1;
            this.btnClose.TabIndex = 17;
            this.btnClose.Text = "Đóng";
            this.btnClose.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnToEMR
            // 
            this.btnToEMR.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnToEMR.ImageOptions.Image")));
            this.btnToEMR.Location = new System.Drawing.Point(242, 617);
            this.btnToEMR.Name = "btnToEMR";
            this.btnToEMR.Size = new System.Drawing.Size(115, 22);
            this.btnToEMR.StyleController = this.layoutControl1;
            this.btnToEMR.TabIndex = 16;
            this.btnToEMR.Text = "Chuyển sang EMR";
            this.btnToEMR.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(92, 617);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(76, 22);
            this.btnUpdate.StyleController = this.layoutControl1;
            this.btnUpdate.TabIndex = 15;
            this.btnUpdate.Text = "Sửa";
            this.btnUpdate.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 617);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(76, 22);
            this.btnAdd.StyleController = this.layoutControl1;
            this.btnAdd.TabIndex = 14;
            this.btnAdd.Text = "Thêm";
            this.btnAdd.Click += new System.EventHandler(this.Button_Click);
            // 
            // dgChiDinhCLS
            // 
            this.dgChiDinhCLS.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgChiDinhCLS.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgChiDinhCLS.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgChiDinhCLS.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgChiDinhCLS.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgChiDinhCLS.EmbeddedNavigator.TextStringFormat = "Dòng {0:#,#} / {1:#,#}";
            this.dgChiDinhCLS.Location = new System.Drawing.Point(12, 318);
            this.dgChiDinhCLS.MainView = this.gvChiDinhCLS;
            this.dgChiDinhCLS.Name = "dgChiDinhCLS";
            this.dgChiDinhCLS.Size = new System.Drawing.Size(676, 295);
            this.dgChiDinhCLS.TabIndex = 13;
            this.dgChiDinhCLS.UseEmbeddedNavigator = true;
            this.dgChiDinhCLS.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvChiDinhCLS});
            // 
            // gvChiDinhCLS
            // 
            this.gvChiDinhCLS.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.macls2,
            this.tencls2,
            this.tenclsphu2,
            this.soluong2,
            this.dichvu2,
            this.miengiam2,
            this.ptmiengiam2,
            this.thanhtien2,
            this.dongia2,
            this.giadv2,
            this.giabh2});
            this.gvChiDinhCLS.GridControl = this.dgChiDinhCLS;
            this.gvChiDinhCLS.Name = "gvChiDinhCLS";
            this.gvChiDinhCLS.OptionsView.ShowAutoFilterRow = true;
            this.gvChiDinhCLS.OptionsView.ShowGroupPanel = false;
            // 
            // macls2
            // 
            this.macls2.AppearanceHeader.Options.UseTextOptions = true;
            this.macls2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.macls2.Caption = "Mã số";
            this.macls2.FieldName = "macls";
            this.macls2.Name = "macls2";
            this.macls2.OptionsColumn.AllowEdit = false;
            this.macls2.Visible = true;
            this.macls2.VisibleIndex = 0;
            this.macls2.Width = 51;
            // 
            // tencls2
            // 
            this.tencls2.AppearanceHeader.Options.UseTextOptions = true;
            this.tencls2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tencls2.Caption = "Tên cận lâm sàng";
            this.tencls2.FieldName = "tencls";
            this.tencls2.Name = "tencls2";
            this.tencls2.OptionsColumn.AllowEdit = false;
            this.tencls2.Visible = true;
            this.tencls2.VisibleIndex = 1;
            this.tencls2.Width = 197;
            // 
            // tenclsphu2
            // 
            this.tenclsphu2.AppearanceHeader.Options.UseTextOptions = true;
            this.tenclsphu2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tenclsphu2.Caption = "Tên cls phụ";
            this.tenclsphu2.FieldName = "tenclsphu";
            this.tenclsphu2.Name = "tenclsphu2";
            this.tenclsphu2.OptionsColumn.AllowEdit = false;
            this.tenclsphu2.Visible = true;
            this.tenclsphu2.VisibleIndex = 2;
            this.tenclsphu2.Width = 154;
            // 
            // soluong2
            // 
            this.soluong2.AppearanceHeader.Options.UseTextOptions = true;
            this.soluong2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.soluong2.Caption = "Số lượng";
            this.soluong2.DisplayFormat.FormatString = "n0";
            this.soluong2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.soluong2.FieldName = "soluong";
            this.soluong2.Name = "soluong2";
            this.soluong2.OptionsColumn.AllowEdit = false;
            this.soluong2.Visible = true;
            this.soluong2.VisibleIndex = 3;
            this.soluong2.Width = 128;
            // 
            // dichvu2
            // 
            this.dichvu2.AppearanceHeader.Options.UseTextOptions = true;
            this.dichvu2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dichvu2.Caption = "Dịch vụ";
            this.dichvu2.FieldName = "dichvu";
            this.dichvu2.Name = "dichvu2";
            this.dichvu2.OptionsColumn.AllowEdit = false;
            // 
            // miengiam2
            // 
            this.miengiam2.AppearanceHeader.Options.UseTextOptions = true;
            this.miengiam2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.miengiam2.Caption = "Miễn giảm";
            this.miengiam2.FieldName = "miengiam";
            this.miengiam2.Name = "miengiam2";
            this.miengiam2.OptionsColumn.AllowEdit = false;
            // 
            // ptmiengiam2
            // 
            this.ptmiengiam2.AppearanceHeader.Options.UseTextOptions = true;
            this.ptmiengiam2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ptmiengiam2.Caption = "%MG";
            this.ptmiengiam2.FieldName = "ptmiengiam";
            this.ptmiengiam2.Name = "ptmiengiam2";
            this.ptmiengiam2.OptionsColumn.AllowEdit = false;
            // 
            // thanhtien2
            // 
            this.thanhtien2.AppearanceHeader.Options.UseTextOptions = true;
            this.thanhtien2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.thanhtien2.Caption = "Thành tiền";
            this.thanhtien2.DisplayFormat.FormatString = "n0";
            this.thanhtien2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.thanhtien2.FieldName = "thanhtien";
            this.thanhtien2.Name = "thanhtien2";
            this.thanhtien2.OptionsColumn.AllowEdit = false;
            this.thanhtien2.Visible = true;
            this.thanhtien2.VisibleIndex = 4;
            this.thanhtien2.Width = 128;
            // 
            // dongia2
            // 
            this.dongia2.AppearanceHeader.Options.UseTextOptions = true;
            this.dongia2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dongia2.Caption = "Đơn giá";
            this.dongia2.DisplayFormat.FormatString = "n0";
            this.dongia2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.dongia2.FieldName = "dongia";
            this.dongia2.Name = "dongia2";
            this.dongia2.OptionsColumn.AllowEdit = false;
            // 
            // giadv2
            // 
            this.giadv2.AppearanceHeader.Options.UseTextOptions = true;
            this.giadv2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giadv2.Caption = "Giá DV";
            this.giadv2.DisplayFormat.FormatString = "n0";
            this.giadv2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giadv2.FieldName = "giadv";
            this.giadv2.Name = "giadv2";
            this.giadv2.OptionsColumn.AllowEdit = false;
            // 
            // giabh2
            // 
            this.giabh2.AppearanceHeader.Options.UseTextOptions = true;
            this.giabh2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giabh2.Caption = "Giá BH";
            this.giabh2.DisplayFormat.FormatString = "n0";
            this.giabh2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giabh2.FieldName = "giabh";
            this.giabh2.Name = "giabh2";
            this.giabh2.OptionsColumn.AllowEdit = false;
            // 
            // dgChiTiet
            // 
            this.dgChiTiet.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.TextStringFormat = "Dòng {0:#,#} / {1:#,#}";
            this.dgChiTiet.Location = new System.Drawing.Point(12, 86);
            this.dgChiTiet.MainView = this.gvChiTiet;
            this.dgChiTiet.Name = "dgChiTiet";
            this.dgChiTiet.Size = new System.Drawing.Size(676, 226);
            this.dgChiTiet.TabIndex = 12;
            this.dgChiTiet.UseEmbeddedNavigator = true;
            this.dgChiTiet.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvChiTiet});
            // 
            // gvChiTiet
            // 
            this.gvChiTiet.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.macls1,
            this.tencls1,
            this.tenclsphu1,
            this.soluong1,
            this.dichvu1,
            this.miengiam1,
            this.ptmiengiam1,
            this.thanhtien1,
            this.dongia1,
            this.giadv1,
            this.giabh1,
            this.chidinh,
            this.idchidinh});
            this.gvChiTiet.GridControl = this.dgChiTiet;
            this.gvChiTiet.GroupCount = 1;
            this.gvChiTiet.Name = "gvChiTiet";
            this.gvChiTiet.OptionsSelection.MultiSelect = true;
            this.gvChiTiet.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvChiTiet.OptionsView.ShowAutoFilterRow = true;
            this.gvChiTiet.OptionsView.ShowGroupPanel = false;
            this.gvChiTiet.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.chidinh, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // macls1
            // 
            this.macls1.AppearanceHeader.Options.UseTextOptions = true;
            this.macls1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.macls1.Caption = "Mã số";
            this.macls1.FieldName = "macls";
            this.macls1.Name = "macls1";
            this.macls1.OptionsColumn.AllowEdit = false;
            this.macls1.Visible = true;
            this.macls1.VisibleIndex = 1;
            this.macls1.Width = 52;
            // 
            // tencls1
            // 
            this.tencls1.AppearanceHeader.Options.UseTextOptions = true;
            this.tencls1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tencls1.Caption = "Cận lâm sàng";
            this.tencls1.FieldName = "tencls";
            this.tencls1.Name = "tencls1";
            this.tencls1.OptionsColumn.AllowEdit = false;
            this.tencls1.Visible = true;
            this.tencls1.VisibleIndex = 2;
            this.tencls1.Width = 136;
            // 
            // tenclsphu1
            // 
            this.tenclsphu1.AppearanceHeader.Options.UseTextOptions = true;
            this.tenclsphu1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tenclsphu1.Caption = "CLS phụ";
            this.tenclsphu1.FieldName = "tenclsphu";
            this.tenclsphu1.Name = "tenclsphu1";
            this.tenclsphu1.OptionsColumn.AllowEdit = false;
            this.tenclsphu1.Visible = true;
            this.tenclsphu1.VisibleIndex = 3;
            this.tenclsphu1.Width = 136;
            // 
            // soluong1
            // 
            this.soluong1.AppearanceHeader.Options.UseTextOptions = true;
            this.soluong1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.soluong1.Caption = "Số lượng";
            this.soluong1.DisplayFormat.FormatString = "n0";
            this.soluong1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.soluong1.FieldName = "soluong";
            this.soluong1.Name = "soluong1";
            this.soluong1.OptionsColumn.AllowEdit = false;
            this.soluong1.Visible = true;
            this.soluong1.VisibleIndex = 4;
            this.soluong1.Width = 136;
            // 
            // dichvu1
            // 
            this.dichvu1.AppearanceHeader.Options.UseTextOptions = true;
            this.dichvu1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dichvu1.Caption = "DV";
            this.dichvu1.FieldName = "dichvu";
            this.dichvu1.Name = "dichvu1";
            this.dichvu1.OptionsColumn.AllowEdit = false;
            // 
            // miengiam1
            // 
            this.miengiam1.AppearanceHeader.Options.UseTextOptions = true;
            this.miengiam1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.miengiam1.Caption = "MG";
            this.miengiam1.FieldName = "miengiam";
            this.miengiam1.Name = "miengiam1";
            this.miengiam1.OptionsColumn.AllowEdit = false;
            // 
            // ptmiengiam1
            // 
            this.ptmiengiam1.AppearanceHeader.Options.UseTextOptions = true;
            this.ptmiengiam1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ptmiengiam1.Caption = "%MG";
            this.ptmiengiam1.FieldName = "ptmiengiam";
            this.ptmiengiam1.Name = "ptmiengiam1";
            this.ptmiengiam1.OptionsColumn.AllowEdit = false;
            // 
            // thanhtien1
            // 
            this.thanhtien1.AppearanceHeader.Options.UseTextOptions = true;
            this.thanhtien1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.thanhtien1.Caption = "Thành tiền";
            this.thanhtien1.DisplayFormat.FormatString = "n0";
            this.thanhtien1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.thanhtien1.FieldName = "thanhtien";
            this.thanhtien1.Name = "thanhtien1";
            this.thanhtien1.OptionsColumn.AllowEdit = false;
            this.thanhtien1.Visible = true;
            this.thanhtien1.VisibleIndex = 5;
            this.thanhtien1.Width = 157;
            // 
            // dongia1
            // 
            this.dongia1.AppearanceHeader.Options.UseTextOptions = true;
            this.dongia1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dongia1.Caption = "Đơn giá";
            this.dongia1.DisplayFormat.FormatString = "n0";
            this.dongia1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.dongia1.FieldName = "dongia";
            this.dongia1.Name = "dongia1";
            this.dongia1.OptionsColumn.AllowEdit = false;
            // 
            // giadv1
            // 
            this.giadv1.AppearanceHeader.Options.UseTextOptions = true;
            this.giadv1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giadv1.Caption = "Giá DV";
            this.giadv1.DisplayFormat.FormatString = "n0";
            this.giadv1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giadv1.FieldName = "giadv";
            this.giadv1.Name = "giadv1";
            this.giadv1.OptionsColumn.AllowEdit = false;
            // 
            // giabh1
            // 
            this.giabh1.AppearanceHeader.Options.UseTextOptions = true;
            this.giabh1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giabh1.Caption = "Giá BH";
            this.giabh1.DisplayFormat.FormatString = "n0";
            this.giabh1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giabh1.FieldName = "giabh";
            this.giabh1.Name = "giabh1";
            this.giabh1.OptionsColumn.AllowEdit = false;
            // 
            // chidinh
            // 
            this.chidinh.AppearanceHeader.Options.UseTextOptions = true;
            this.chidinh.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.chidinh.FieldName = "chidinh";
            this.chidinh.Name = "chidinh";
            this.chidinh.OptionsColumn.AllowEdit = false;
            this.chidinh.Visible = true;
            this.chidinh.VisibleIndex = 6;
            // 
            // idchidinh
            // 
            this.idchidinh.AppearanceHeader.Options.UseTextOptions = true;
            this.idchidinh.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.idchidinh.Caption = "ID ";
            this.idchidinh.FieldName = "idchidinh";
            this.idchidinh.Name = "idchidinh";
            this.idchidinh.OptionsColumn.AllowEdit = false;
            // 
            // txtHoLot
            // 
            this.txtHoLot.Location = new System.Drawing.Point(168, 36);
            this.txtHoLot.Name = "txtHoLot";
            this.txtHoLot.Properties.ReadOnly = true;
            this.txtHoLot.Size = new System.Drawing.Size(191, 20);
            this.txtHoLot.StyleController = this.layoutControl1;
            this.txtHoLot.TabIndex = 7;
            // 
            // txtTen
            // 
            this.txtTen.Location = new System.Drawing.Point(363, 36);
            this.txtTen.Name = "txtTen";
            this.txtTen.Properties.ReadOnly = true;
            this.txtTen.Size = new System.Drawing.Size(78, 20);
            this.txtTen.StyleController = this.layoutControl1;
            this.txtTen.TabIndex = 6;
            // 
            // txtTuoi
            // 
            this.txtTuoi.Location = new System.Drawing.Point(474, 36);
            this.txtTuoi.Name = "txtTuoi";
            this.txtTuoi.Properties.ReadOnly = true;
            this.txtTuoi.Size = new System.Drawing.Size(91, 20);
            this.txtTuoi.StyleController = this.layoutControl1;
            this.txtTuoi.TabIndex = 5;
            // 
            // txtMaBA
            // 
            this.txtMaBA.Location = new System.Drawing.Point(88, 36);
            this.txtMaBA.Name = "txtMaBA";
            this.txtMaBA.Properties.ReadOnly = true;
            this.txtMaBA.Size = new System.Drawing.Size(76, 20);
            this.txtMaBA.StyleController = this.layoutControl1;
            this.txtMaBA.TabIndex = 4;
            // 
            // datNgayNV
            // 
            this.datNgayNV.EditValue = null;
            this.datNgayNV.Location = new System.Drawing.Point(88, 12);
            this.datNgayNV.Name = "datNgayNV";
            this.datNgayNV.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgayNV.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgayNV.Properties.DisplayFormat.FormatString = "HH:mm dd/MM/yyyy";
            this.datNgayNV.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgayNV.Properties.EditFormat.FormatString = "HH:mm dd/MM/yyyy";
            this.datNgayNV.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgayNV.Properties.Mask.EditMask = "HH:mm dd/MM/yyyy";
            this.datNgayNV.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.datNgayNV.Properties.ReadOnly = true;
            this.datNgayNV.Size = new System.Drawing.Size(76, 20);
            this.datNgayNV.StyleController = this.layoutControl1;
            this.datNgayNV.TabIndex = 8;
            // 
            // datNgayLap
            // 
            this.datNgayLap.EditValue = null;
            this.datNgayLap.Location = new System.Drawing.Point(244, 12);
            this.datNgayLap.Name = "datNgayLap";
            this.datNgayLap.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgayLap.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgayLap.Properties.DisplayFormat.FormatString = "HH:mm dd/MM/yyyy";
            this.datNgayLap.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgayLap.Properties.EditFormat.FormatString = "HH:mm dd/MM/yyyy";
            this.datNgayLap.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgayLap.Properties.Mask.EditMask = "HH:mm dd/MM/yyyy";
            this.datNgayLap.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.datNgayLap.Properties.ReadOnly = true;
            this.datNgayLap.Size = new System.Drawing.Size(165, 20);
            this.datNgayLap.StyleController = this.layoutControl1;
            this.datNgayLap.TabIndex = 9;
            // 
            // datNgayTH
            // 
            this.datNgayTH.EditValue = null;
            this.datNgayTH.Location = new System.Drawing.Point(489, 12);
            this.datNgayTH.Name = "datNgayTH";
            this.datNgayTH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgayTH.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgayTH.Properties.DisplayFormat.FormatString = "HH:mm dd/MM/yyyy";
            this.datNgayTH.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgayTH.Properties.EditFormat.FormatString = "HH:mm dd/MM/yyyy";
            this.datNgayTH.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgayTH.Properties.Mask.EditMask = "HH:mm dd/MM/yyyy";
            this.datNgayTH.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.datNgayTH.Properties.ReadOnly = true;
            this.datNgayTH.Size = new System.Drawing.Size(199, 20);
            this.datNgayTH.StyleController = this.layoutControl1;
            this.datNgayTH.TabIndex = 10;
            // 
            // txtGioiTinh
            // 
            this.txtGioiTinh.Location = new System.Drawing.Point(616, 36);
            this.txtGioiTinh.Name = "txtGioiTinh";
            this.txtGioiTinh.Properties.ReadOnly = true;
            this.txtGioiTinh.Size = new System.Drawing.Size(72, 20);
            this.txtGioiTinh.StyleController = this.layoutControl1;
            this.txtGioiTinh.TabIndex = 11;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem8,
            this.simpleSeparator1,
            this.layoutControlItem9,
            this.simpleSeparator2,
            this.layoutControlItem10,
            this.simpleSeparator3,
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem15,
            this.layoutControlItem16,
            this.BS,
            this.layoutControlItem17});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(700, 651);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(408, 607);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(272, 24);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.txtMaBA;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(156, 24);
            this.layoutControlItem1.Text = "Bệnh nhân:";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.txtTuoi;
            this.layoutControlItem2.Location = new System.Drawing.Point(433, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(124, 24);
            this.layoutControlItem2.Text = "Tuổi:";
            this.layoutControlItem2.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(24, 13);
            this.layoutControlItem2.TextToControlDistance = 5;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.txtTen;
            this.layoutControlItem3.Location = new System.Drawing.Point(351, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(82, 24);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.txtHoLot;
            this.layoutControlItem4.Location = new System.Drawing.Point(156, 24);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(195, 24);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.datNgayNV;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(156, 24);
            this.layoutControlItem5.Text = "Ngày NV:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.datNgayLap;
            this.layoutControlItem6.Location = new System.Drawing.Point(156, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(245, 24);
            this.layoutControlItem6.Text = "Ngày lập:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.datNgayTH;
            this.layoutControlItem7.Location = new System.Drawing.Point(401, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(279, 24);
            this.layoutControlItem7.Text = "Ngày thực hiện";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.txtGioiTinh;
            this.layoutControlItem8.Location = new System.Drawing.Point(557, 24);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(123, 24);
            this.layoutControlItem8.Text = "Giới tính:";
            this.layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(42, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 72);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(465, 2);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.dgChiTiet;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(680, 230);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // simpleSeparator2
            // 
            this.simpleSeparator2.AllowHotTrack = false;
            this.simpleSeparator2.Location = new System.Drawing.Point(0, 304);
            this.simpleSeparator2.Name = "simpleSeparator2";
            this.simpleSeparator2.Size = new System.Drawing.Size(680, 2);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.dgChiDinhCLS;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 306);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(680, 299);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // simpleSeparator3
            // 
            this.simpleSeparator3.AllowHotTrack = false;
            this.simpleSeparator3.Location = new System.Drawing.Point(408, 605);
            this.simpleSeparator3.Name = "simpleSeparator3";
            this.simpleSeparator3.Size = new System.Drawing.Size(272, 2);
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.btnAdd;
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 605);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(80, 26);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.btnUpdate;
            this.layoutControlItem12.Location = new System.Drawing.Point(80, 605);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(80, 26);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.btnToEMR;
            this.layoutControlItem13.Location = new System.Drawing.Point(230, 605);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(119, 26);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.btnClose;
            this.layoutControlItem14.Location = new System.Drawing.Point(349, 605);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(59, 26);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.btnDelete;
            this.layoutControlItem15.Location = new System.Drawing.Point(160, 605);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(70, 26);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.txtTenBS;
            this.layoutControlItem16.Location = new System.Drawing.Point(156, 48);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(309, 24);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // BS
            // 
            this.BS.Control = this.txtMaBS;
            this.BS.Location = new System.Drawing.Point(0, 48);
            this.BS.Name = "BS";
            this.BS.Size = new System.Drawing.Size(156, 24);
            this.BS.Text = "Bác sĩ: ";
            this.BS.TextSize = new System.Drawing.Size(73, 13);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.txtIDDienBien;
            this.layoutControlItem17.Location = new System.Drawing.Point(465, 48);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(215, 26);
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // imglist
            // 
            this.imglist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglist.ImageStream")));
            this.imglist.TransparentColor = System.Drawing.Color.Transparent;
            this.imglist.Images.SetKeyName(0, "Add_16.png");
            this.imglist.Images.SetKeyName(1, "Edit_16.png");
            this.imglist.Images.SetKeyName(2, "Save_16.png");
            this.imglist.Images.SetKeyName(3, "Abort_16.png");
            this.imglist.Images.SetKeyName(4, "Delete_16.png");
            this.imglist.Images.SetKeyName(5, "Close_16.png");
            // 
            // xfrmCLS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1179, 673);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "xfrmCLS";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chỉ định cận lâm sàng";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.xfrmCLS_FormClosing);
            this.Load += new System.EventHandler(this.xfrmCLS_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDMCLS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDMCLS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtIDDienBien.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaBS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTenBS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgChiDinhCLS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChiDinhCLS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgChiTiet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChiTiet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHoLot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTuoi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaBA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayNV.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayNV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayLap.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayLap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayTH.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayTH.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGioiTinh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit txtHoLot;
        private DevExpress.XtraEditors.TextEdit txtTen;
        private DevExpress.XtraEditors.TextEdit txtTuoi;
        private DevExpress.XtraEditors.TextEdit txtMaBA;
        private DevExpress.XtraEditors.DateEdit datNgayNV;
        private DevExpress.XtraEditors.DateEdit datNgayLap;
        private DevExpress.XtraEditors.DateEdit datNgayTH;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraGrid.GridControl dgDMCLS;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDMCLS;
        private DevExpress.XtraGrid.Columns.GridColumn macls;
        private DevExpress.XtraGrid.Columns.GridColumn tencls;
        private DevExpress.XtraGrid.Columns.GridColumn dvt;
        private DevExpress.XtraGrid.Columns.GridColumn tenck;
        private DevExpress.XtraGrid.Columns.GridColumn diengiaicls;
        private DevExpress.XtraGrid.Columns.GridColumn giadv;
        private DevExpress.XtraGrid.Columns.GridColumn giabh;
        private DevExpress.XtraGrid.Columns.GridColumn giadan;
        private DevExpress.XtraEditors.TextEdit txtGioiTinh;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraGrid.GridControl dgChiTiet;
        private DevExpress.XtraGrid.Views.Grid.GridView gvChiTiet;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
        private DevExpress.XtraGrid.GridControl dgChiDinhCLS;
        private DevExpress.XtraGrid.Views.Grid.GridView gvChiDinhCLS;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator3;
        private DevExpress.XtraGrid.Columns.GridColumn macls1;
        private DevExpress.XtraGrid.Columns.GridColumn tencls1;
        private DevExpress.XtraGrid.Columns.GridColumn tenclsphu1;
        private DevExpress.XtraGrid.Columns.GridColumn soluong1;
        private DevExpress.XtraGrid.Columns.GridColumn dichvu1;
        private DevExpress.XtraGrid.Columns.GridColumn miengiam1;
        private DevExpress.XtraGrid.Columns.GridColumn ptmiengiam1;
        private DevExpress.XtraGrid.Columns.GridColumn thanhtien1;
        private DevExpress.XtraGrid.Columns.GridColumn dongia1;
        private DevExpress.XtraGrid.Columns.GridColumn giadv1;
        private DevExpress.XtraGrid.Columns.GridColumn giabh1;
        private DevExpress.XtraGrid.Columns.GridColumn macls2;
        private DevExpress.XtraGrid.Columns.GridColumn tencls2;
        private DevExpress.XtraGrid.Columns.GridColumn tenclsphu2;
        private DevExpress.XtraGrid.Columns.GridColumn soluong2;
        private DevExpress.XtraGrid.Columns.GridColumn dichvu2;
        private DevExpress.XtraGrid.Columns.GridColumn miengiam2;
        private DevExpress.XtraGrid.Columns.GridColumn ptmiengiam2;
        private DevExpress.XtraGrid.Columns.GridColumn thanhtien2;
        private DevExpress.XtraGrid.Columns.GridColumn dongia2;
        private DevExpress.XtraGrid.Columns.GridColumn giadv2;
        private DevExpress.XtraGrid.Columns.GridColumn giabh2;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnToEMR;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraGrid.Columns.GridColumn chidinh;
        private DevExpress.XtraGrid.Columns.GridColumn idchidinh;
        private DevExpress.XtraEditors.TextEdit txtMaBS;
        private DevExpress.XtraEditors.TextEdit txtTenBS;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlItem BS;
        private DevExpress.XtraEditors.TextEdit txtIDDienBien;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraGrid.Columns.GridColumn bhyt;
        private DevExpress.XtraGrid.Columns.GridColumn kho;
        private System.Windows.Forms.ImageList imglist;
    }
}
