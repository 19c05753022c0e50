namespace LORDELIX.BaoCao.xForms
{
    partial class xfrmDSToaThuoc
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
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xfrmDSToaThuoc));
            this.splash = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(xWait), true, true);
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dgToaThuoc = new DevExpress.XtraGrid.GridControl();
            this.gvToaThuoc = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mabn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.maba = new DevExpress.XtraGrid.Columns.GridColumn();
            this.makb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.holot = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tuoi = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sohd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mabs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tenbs = new DevExpress.XtraGrid.Columns.GridColumn();
            this.taikhoan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.matkhau = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnGui = new DevExpress.XtraEditors.SimpleButton();
            this.btnLap = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.datNgayHD = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgToaThuoc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvToaThuoc)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayHD.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayHD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splash
            // 
            this.splash.ClosingDelay = 500;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.dgToaThuoc);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(719, 398);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Toa thuốc";
            // 
            // dgToaThuoc
            // 
            this.dgToaThuoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgToaThuoc.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgToaThuoc.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgToaThuoc.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgToaThuoc.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgToaThuoc.EmbeddedNavigator.TextStringFormat = "Dòng: {0:#,#} / {1:#,#}";
            gridLevelNode1.RelationName = "Level1";
            this.dgToaThuoc.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.dgToaThuoc.Location = new System.Drawing.Point(2, 20);
            this.dgToaThuoc.MainView = this.gvToaThuoc;
            this.dgToaThuoc.Name = "dgToaThuoc";
            this.dgToaThuoc.Size = new System.Drawing.Size(715, 376);
            this.dgToaThuoc.TabIndex = 2;
            this.dgToaThuoc.UseEmbeddedNavigator = true;
            this.dgToaThuoc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvToaThuoc});
            // 
            // gvToaThuoc
            // 
            this.gvToaThuoc.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.mabn,
            this.maba,
            this.makb,
            this.holot,
            this.tuoi,
            this.sohd,
            this.mabs,
            this.tenbs,
            this.taikhoan,
            this.matkhau});
            this.gvToaThuoc.GridControl = this.dgToaThuoc;
            this.gvToaThuoc.Name = "gvToaThuoc";
            this.gvToaThuoc.OptionsSelection.MultiSelect = true;
            this.gvToaThuoc.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvToaThuoc.OptionsView.ShowAutoFilterRow = true;
            this.gvToaThuoc.OptionsView.ShowGroupPanel = false;
            this.gvToaThuoc.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gvToaThuoc_PopupMenuShowing);
            this.gvToaThuoc.PrintExportProgress += new System.ComponentModel.ProgressChangedEventHandler(this.gvToaThuoc_PrintExportProgress);
            // 
            // mabn
            // 
            this.mabn.AppearanceHeader.Options.UseTextOptions = true;
            this.mabn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mabn.Caption = "Mã BN";
            this.mabn.FieldName = "mabn";
            this.mabn.Name = "mabn";
            this.mabn.OptionsColumn.AllowEdit = false;
            this.mabn.Visible = true;
            this.mabn.VisibleIndex = 1;
            this.mabn.Width = 72;
            // 
            // maba
            // 
            this.maba.AppearanceHeader.Options.UseTextOptions = true;
            this.maba.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.maba.Caption = "Mã BA";
            this.maba.FieldName = "maba";
            this.maba.Name = "maba";
            this.maba.OptionsColumn.AllowEdit = false;
            this.maba.Visible = true;
            this.maba.VisibleIndex = 2;
            this.maba.Width = 78;
            // 
            // makb
            // 
            this.makb.AppearanceHeader.Options.UseTextOptions = true;
            this.makb.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.makb.Caption = "Mã KB";
            this.makb.FieldName = "makb";
            this.makb.Name = "makb";
            this.makb.OptionsColumn.AllowEdit = false;
            this.makb.Visible = true;
            this.makb.VisibleIndex = 3;
            this.makb.Width = 67;
            // 
            // holot
            // 
            this.holot.AppearanceHeader.Options.UseTextOptions = true;
            this.holot.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.holot.Caption = "Họ và tên";
            this.holot.FieldName = "hoten";
            this.holot.Name = "holot";
            this.holot.OptionsColumn.AllowEdit = false;
            this.holot.Visible = true;
            this.holot.VisibleIndex = 4;
            this.holot.Width = 93;
            // 
            // tuoi
            // 
            this.tuoi.AppearanceHeader.Options.UseTextOptions = true;
            this.tuoi.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tuoi.Caption = "Tuổi";
            this.tuoi.FieldName = "tuoi";
            this.tuoi.Name = "tuoi";
            this.tuoi.OptionsColumn.AllowEdit = false;
            this.tuoi.Visible = true;
            this.tuoi.VisibleIndex = 5;
            this.tuoi.Width = 72;
            // 
            // sohd
            // 
            this.sohd.AppearanceHeader.Options.UseTextOptions = true;
            this.sohd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sohd.Caption = "Số CT";
            this.sohd.FieldName = "sohd";
            this.sohd.Name = "sohd";
            this.sohd.OptionsColumn.AllowEdit = false;
            this.sohd.Visible = true;
            this.sohd.VisibleIndex = 6;
            this.sohd.Width = 87;
            // 
            // mabs
            // 
            this.mabs.AppearanceHeader.Options.UseTextOptions = true;
            this.mabs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mabs.Caption = "Mã số";
            this.mabs.FieldName = "mabs";
            this.mabs.Name = "mabs";
            this.mabs.OptionsColumn.AllowEdit = false;
            this.mabs.Visible = true;
            this.mabs.VisibleIndex = 7;
            this.mabs.Width = 53;
            // 
            // tenbs
            // 
            this.tenbs.AppearanceHeader.Options.UseTextOptions = true;
            this.tenbs.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tenbs.Caption = "Bác sĩ";
            this.tenbs.FieldName = "tenbs";
            this.tenbs.Name = "tenbs";
            this.tenbs.OptionsColumn.AllowEdit = false;
            this.tenbs.Visible = true;
            this.tenbs.VisibleIndex = 8;
            this.tenbs.Width = 143;
            // 
            // taikhoan
            // 
            this.taikhoan.Caption = "taikhoan";
            this.taikhoan.Name = "taikhoan";
            // 
            // matkhau
            // 
            this.matkhau.Caption = "matkhau";
            this.matkhau.Name = "matkhau";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Controls.Add(this.btnGui);
            this.groupBox1.Controls.Add(this.btnLap);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.datNgayHD);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 398);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(719, 67);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnClose.Location = new System.Drawing.Point(362, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Đóng";
            this.btnClose.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnGui
            // 
            this.btnGui.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnGui.Location = new System.Drawing.Point(281, 38);
            this.btnGui.Name = "btnGui";
            this.btnGui.Size = new System.Drawing.Size(75, 23);
            this.btnGui.TabIndex = 2;
            this.btnGui.Text = "Gửi ";
            this.btnGui.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnLap
            // 
            this.btnLap.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnLap.Location = new System.Drawing.Point(200, 37);
            this.btnLap.Name = "btnLap";
            this.btnLap.Size = new System.Drawing.Size(75, 23);
            this.btnLap.TabIndex = 2;
            this.btnLap.Text = "Lập";
            this.btnLap.Click += new System.EventHandler(this.Button_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControl1.Location = new System.Drawing.Point(215, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(61, 13);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Ngày ra toa:";
            // 
            // datNgayHD
            // 
            this.datNgayHD.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.datNgayHD.EditValue = null;
            this.datNgayHD.Location = new System.Drawing.Point(282, 14);
            this.datNgayHD.Name = "datNgayHD";
            this.datNgayHD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgayHD.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgayHD.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.datNgayHD.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgayHD.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.datNgayHD.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgayHD.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.datNgayHD.Size = new System.Drawing.Size(119, 20);
            this.datNgayHD.TabIndex = 0;
            // 
            // xfrmDSToaThuoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 465);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "xfrmDSToaThuoc";
            this.Text = "Danh sách toa thuốc";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.xfrmDSToaThuoc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgToaThuoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvToaThuoc)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayHD.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgayHD.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraGrid.GridControl dgToaThuoc;
        private DevExpress.XtraGrid.Views.Grid.GridView gvToaThuoc;
        private DevExpress.XtraGrid.Columns.GridColumn mabn;
        private DevExpress.XtraGrid.Columns.GridColumn maba;
        private DevExpress.XtraGrid.Columns.GridColumn makb;
        private DevExpress.XtraGrid.Columns.GridColumn holot;
        private DevExpress.XtraGrid.Columns.GridColumn tuoi;
        private DevExpress.XtraGrid.Columns.GridColumn sohd;
        private DevExpress.XtraGrid.Columns.GridColumn mabs;
        private DevExpress.XtraGrid.Columns.GridColumn tenbs;
        private DevExpress.XtraGrid.Columns.GridColumn taikhoan;
        private DevExpress.XtraGrid.Columns.GridColumn matkhau;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.DateEdit datNgayHD;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnGui;
        private DevExpress.XtraEditors.SimpleButton btnLap;
        private DevExpress.XtraSplashScreen.SplashScreenManager splash;
    }
}
