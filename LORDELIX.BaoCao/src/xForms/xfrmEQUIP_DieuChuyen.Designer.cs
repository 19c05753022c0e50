namespace LORDELIX.BaoCao.xForms
{
    partial class xfrmEQUIP_DieuChuyen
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xfrmEQUIP_DieuChuyen));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.txtTenDVCD = new DevExpress.XtraEditors.TextEdit();
            this.txtTenDVSD = new DevExpress.XtraEditors.TextEdit();
            this.txtTenTS = new DevExpress.XtraEditors.TextEdit();
            this.txtGhiChu = new DevExpress.XtraEditors.TextEdit();
            this.txtMaDVCD = new DevExpress.XtraEditors.TextEdit();
            this.txtMaDVSD = new DevExpress.XtraEditors.TextEdit();
            this.txtMaTS = new DevExpress.XtraEditors.TextEdit();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnMove = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dgLuoi = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mats = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tents = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dvt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ngaylap = new DevExpress.XtraGrid.Columns.GridColumn();
            this.madvbd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tendvbd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.madvchuyen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tendvchuyen = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.imglist = new System.Windows.Forms.ImageList(this.components);
            this.ghichu = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTenDVCD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTenDVSD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTenTS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGhiChu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaDVCD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaDVSD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaTS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgLuoi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.txtTenDVCD);
            this.layoutControl1.Controls.Add(this.txtTenDVSD);
            this.layoutControl1.Controls.Add(this.txtTenTS);
            this.layoutControl1.Controls.Add(this.txtGhiChu);
            this.layoutControl1.Controls.Add(this.txtMaDVCD);
            this.layoutControl1.Controls.Add(this.txtMaDVSD);
            this.layoutControl1.Controls.Add(this.txtMaTS);
            this.layoutControl1.Controls.Add(this.btnPrint);
            this.layoutControl1.Controls.Add(this.btnMove);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1023, 258, 450, 400);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(700, 537);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // txtTenDVCD
            // 
            this.txtTenDVCD.Location = new System.Drawing.Point(183, 455);
            this.txtTenDVCD.Name = "txtTenDVCD";
            this.txtTenDVCD.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtTenDVCD.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.txtTenDVCD.Properties.Appearance.Options.UseFont = true;
            this.txtTenDVCD.Properties.Appearance.Options.UseForeColor = true;
            this.txtTenDVCD.Properties.ReadOnly = true;
            this.txtTenDVCD.Size = new System.Drawing.Size(505, 20);
            this.txtTenDVCD.StyleController = this.layoutControl1;
            this.txtTenDVCD.TabIndex = 5;
            this.txtTenDVCD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.devKeydown);
            // 
            // txtTenDVSD
            // 
            this.txtTenDVSD.Location = new System.Drawing.Point(183, 431);
            this.txtTenDVSD.Name = "txtTenDVSD";
            this.txtTenDVSD.Properties.ReadOnly = true;
            this.txtTenDVSD.Size = new System.Drawing.Size(505, 20);
            this.txtTenDVSD.StyleController = this.layoutControl1;
            this.txtTenDVSD.TabIndex = 3;
            this.txtTenDVSD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.devKeydown);
            // 
            // txtTenTS
            // 
            this.txtTenTS.Location = new System.Drawing.Point(183, 407);
            this.txtTenTS.Name = "txtTenTS";
            this.txtTenTS.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtTenTS.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.txtTenTS.Properties.Appearance.Options.UseFont = true;
            this.txtTenTS.Properties.Appearance.Options.UseForeColor = true;
            this.txtTenTS.Properties.ReadOnly = true;
            this.txtTenTS.Size = new System.Drawing.Size(505, 20);
            this.txtTenTS.StyleController = this.layoutControl1;
            this.txtTenTS.TabIndex = 1;
            this.txtTenTS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.devKeydown);
            // 
            // txtGhiChu
            // 
            this.txtGhiChu.Location = new System.Drawing.Point(129, 479);
            this.txtGhiChu.Name = "txtGhiChu";
            this.txtGhiChu.Size = new System.Drawing.Size(559, 20);
            this.txtGhiChu.StyleController = this.layoutControl1;
            this.txtGhiChu.TabIndex = 6;
            this.txtGhiChu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.devKeydown);
            // 
            // txtMaDVCD
            // 
            this.txtMaDVCD.Location = new System.Drawing.Point(129, 455);
            this.txtMaDVCD.Name = "txtMaDVCD";
            this.txtMaDVCD.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtMaDVCD.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.txtMaDVCD.Properties.Appearance.Options.UseFont = true;
            this.txtMaDVCD.Properties.Appearance.Options.UseForeColor = true;
            this.txtMaDVCD.Size = new System.Drawing.Size(50, 20);
            this.txtMaDVCD.StyleController = this.layoutControl1;
            this.txtMaDVCD.TabIndex = 4;
            this.txtMaDVCD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.devKeydown);
            this.txtMaDVCD.Leave += new System.EventHandler(this.txtMaDVCD_Leave);
            // 
            // txtMaDVSD
            // 
            this.txtMaDVSD.Location = new System.Drawing.Point(129, 431);
            this.txtMaDVSD.Name = "txtMaDVSD";
            this.txtMaDVSD.Properties.ReadOnly = true;
            this.txtMaDVSD.Size = new System.Drawing.Size(50, 20);
            this.txtMaDVSD.StyleController = this.layoutControl1;
            this.txtMaDVSD.TabIndex = 2;
            this.txtMaDVSD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.devKeydown);
            // 
            // txtMaTS
            // 
            this.txtMaTS.Location = new System.Drawing.Point(129, 407);
            this.txtMaTS.Name = "txtMaTS";
            this.txtMaTS.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtMaTS.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.txtMaTS.Properties.Appearance.Options.UseFont = true;
            this.txtMaTS.Properties.Appearance.Options.UseForeColor = true;
            this.txtMaTS.Size = new System.Drawing.Size(50, 20);
            this.txtMaTS.StyleController = this.layoutControl1;
            this.txtMaTS.TabIndex = 0;
            this.txtMaTS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.devKeydown);
            this.txtMaTS.Leave += new System.EventHandler(this.txtMaTS_Leave);
            // 
            // btnPrint
            // 
            this.btnPrint.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.ImageOptions.Image")));
            this.btnPrint.Location = new System.Drawing.Point(140, 503);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(126, 22);
            this.btnPrint.StyleController = this.layoutControl1;
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Text = "In";
            this.btnPrint.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnMove
            // 
            this.btnMove.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnMove.ImageOptions.Image")));
            this.btnMove.Location = new System.Drawing.Point(12, 503);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(124, 22);
            this.btnMove.StyleController = this.layoutControl1;
            this.btnMove.TabIndex = 7;
            this.btnMove.Text = "Điều chuyển thiết bị";
            this.btnMove.Click += new System.EventHandler(this.Button_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.dgLuoi);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(676, 391);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = "Điều chuyển thiết bị";
            // 
            // dgLuoi
            // 
            this.dgLuoi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgLuoi.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgLuoi.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgLuoi.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgLuoi.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgLuoi.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgLuoi.EmbeddedNavigator.TextStringFormat = "Dòng: {0} / {1}";
            this.dgLuoi.Location = new System.Drawing.Point(2, 20);
            this.dgLuoi.MainView = this.gridView1;
            this.dgLuoi.Name = "dgLuoi";
            this.dgLuoi.Size = new System.Drawing.Size(672, 369);
            this.dgLuoi.TabIndex = 3;
            this.dgLuoi.UseEmbeddedNavigator = true;
            this.dgLuoi.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mats,
            this.tents,
            this.dvt,
            this.ngaylap,
            this.madvbd,
            this.tendvbd,
            this.madvchuyen,
            this.tendvchuyen,
            this.ghichu});
            this.gridView1.GridControl = this.dgLuoi;
            this.gridView1.GroupCount = 1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.tents, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // mats
            // 
            this.mats.AppearanceHeader.Options.UseTextOptions = true;
            this.mats.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mats.Caption = "Mã số";
            this.mats.FieldName = "mats";
            this.mats.Name = "mats";
            this.mats.OptionsColumn.AllowEdit = false;
            // 
            // tents
            // 
            this.tents.AppearanceHeader.Options.UseTextOptions = true;
            this.tents.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tents.Caption = "Tên thiết bị";
            this.tents.FieldName = "tents";
            this.tents.Name = "tents";
            this.tents.OptionsColumn.AllowEdit = false;
            this.tents.Width = 156;
            // 
            // dvt
            // 
            this.dvt.AppearanceHeader.Options.UseTextOptions = true;
            this.dvt.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dvt.Caption = "ĐVT";
            this.dvt.FieldName = "dvt";
            this.dvt.Name = "dvt";
            this.dvt.OptionsColumn.AllowEdit = false;
            this.dvt.Width = 70;
            // 
            // ngaylap
            // 
            this.ngaylap.AppearanceHeader.Options.UseTextOptions = true;
            this.ngaylap.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ngaylap.Caption = "Ngày lập";
            this.ngaylap.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
            this.ngaylap.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ngaylap.FieldName = "ngaylap";
            this.ngaylap.Name = "ngaylap";
            this.ngaylap.OptionsColumn.AllowEdit = false;
            this.ngaylap.Visible = true;
            this.ngaylap.VisibleIndex = 0;
            this.ngaylap.Width = 70;
            // 
            // madvbd
            // 
            this.madvbd.AppearanceHeader.Options.UseTextOptions = true;
            this.madvbd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.madvbd.Caption = "MS ĐV Chuyển";
            this.madvbd.FieldName = "madvbd";
            this.madvbd.Name = "madvbd";
            this.madvbd.OptionsColumn.AllowEdit = false;
            this.madvbd.Visible = true;
            this.madvbd.VisibleIndex = 1;
            this.madvbd.Width = 70;
            // 
            // tendvbd
            // 
            this.tendvbd.AppearanceHeader.Options.UseTextOptions = true;
            this.tendvbd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tendvbd.Caption = "Tên đơn vị chuyển";
            this.tendvbd.FieldName = "tendvbd";
            this.tendvbd.Name = "tendvbd";
            this.tendvbd.OptionsColumn.AllowEdit = false;
            this.tendvbd.Visible = true;
            this.tendvbd.VisibleIndex = 2;
            this.tendvbd.Width = 70;
            // 
            // madvchuyen
            // 
            this.madvchuyen.AppearanceHeader.Options.UseTextOptions = true;
            this.madvchuyen.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.madvchuyen.Caption = "MS Đơn vị nhận";
            this.madvchuyen.FieldName = "madvchuyen";
            this.madvchuyen.Name = "madvchuyen";
            this.madvchuyen.OptionsColumn.AllowEdit = false;
            this.madvchuyen.Visible = true;
            this.madvchuyen.VisibleIndex = 3;
            this.madvchuyen.Width = 70;
            // 
            // tendvchuyen
            // 
            this.tendvchuyen.AppearanceHeader.Options.UseTextOptions = true;
            this.tendvchuyen.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tendvchuyen.Caption = "Tên đơn vị nhận";
            this.tendvchuyen.FieldName = "tendvchuyen";
            this.tendvchuyen.Name = "tendvchuyen";
            this.tendvchuyen.OptionsColumn.AllowEdit = false;
            this.tendvchuyen.Visible = true;
            this.tendvchuyen.VisibleIndex = 4;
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
            this.layoutControlItem9,
            this.layoutControlItem10});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(700, 537);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(258, 491);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(422, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(680, 395);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnMove;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 491);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(128, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnPrint;
            this.layoutControlItem3.Location = new System.Drawing.Point(128, 491);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(130, 26);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.txtMaTS;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 395);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(171, 24);
            this.layoutControlItem4.Text = "Thông tin tài sản:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.txtMaDVSD;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 419);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(171, 24);
            this.layoutControlItem5.Text = "Phòng ban sử dụng:";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.txtMaDVCD;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 443);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(171, 24);
            this.layoutControlItem6.Text = "Phòng ban chuyển đến:";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.txtGhiChu;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 467);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(680, 24);
            this.layoutControlItem7.Text = "Ghi chú:";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(114, 13);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.txtTenTS;
            this.layoutControlItem8.Location = new System.Drawing.Point(171, 395);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(509, 24);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.txtTenDVSD;
            this.layoutControlItem9.Location = new System.Drawing.Point(171, 419);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(509, 24);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.txtTenDVCD;
            this.layoutControlItem10.Location = new System.Drawing.Point(171, 443);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(509, 24);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // imglist
            // 
            this.imglist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglist.ImageStream")));
            this.imglist.TransparentColor = System.Drawing.Color.Transparent;
            this.imglist.Images.SetKeyName(0, "Move.png");
            this.imglist.Images.SetKeyName(1, "Save.png");
            this.imglist.Images.SetKeyName(2, "abort.png");
            this.imglist.Images.SetKeyName(3, "Print.png");
            // 
            // ghichu
            // 
            this.ghichu.AppearanceHeader.Options.UseTextOptions = true;
            this.ghichu.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ghichu.Caption = "Ghi chú";
            this.ghichu.FieldName = "ghichu";
            this.ghichu.Name = "ghichu";
            this.ghichu.OptionsColumn.AllowEdit = false;
            this.ghichu.Visible = true;
            this.ghichu.VisibleIndex = 5;
            // 
            // xfrmEQUIP_DieuChuyen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "xfrmEQUIP_DieuChuyen";
            this.Size = new System.Drawing.Size(700, 537);
            this.Load += new System.EventHandler(this.xfrmEQUIP_DieuChuyen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTenDVCD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTenDVSD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTenTS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGhiChu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaDVCD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaDVSD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaTS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgLuoi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnMove;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraGrid.GridControl dgLuoi;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn mats;
        private DevExpress.XtraGrid.Columns.GridColumn tents;
        private DevExpress.XtraGrid.Columns.GridColumn dvt;
        private DevExpress.XtraGrid.Columns.GridColumn ngaylap;
        private DevExpress.XtraGrid.Columns.GridColumn madvbd;
        private DevExpress.XtraGrid.Columns.GridColumn tendvbd;
        private DevExpress.XtraGrid.Columns.GridColumn madvchuyen;
        private DevExpress.XtraGrid.Columns.GridColumn tendvchuyen;
        private DevExpress.XtraEditors.TextEdit txtTenDVCD;
        private DevExpress.XtraEditors.TextEdit txtTenDVSD;
        private DevExpress.XtraEditors.TextEdit txtTenTS;
        private DevExpress.XtraEditors.TextEdit txtGhiChu;
        private DevExpress.XtraEditors.TextEdit txtMaDVCD;
        private DevExpress.XtraEditors.TextEdit txtMaDVSD;
        private DevExpress.XtraEditors.TextEdit txtMaTS;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private System.Windows.Forms.ImageList imglist;
        private DevExpress.XtraGrid.Columns.GridColumn ghichu;
    }
}
