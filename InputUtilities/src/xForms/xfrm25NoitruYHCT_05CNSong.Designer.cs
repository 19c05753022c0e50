namespace InputUtilities.EMR.xForms
{
    partial class xfrm25NoitruYHCT_05CNSong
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xfrm25NoitruYHCT_05CNSong));
            this.pnButton = new DevExpress.XtraEditors.PanelControl();
            this.datNgay = new DevExpress.XtraEditors.DateEdit();
            this.txtIDDienBien = new DevExpress.XtraEditors.TextEdit();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.pnMain = new DevExpress.XtraEditors.PanelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.dgCNSong = new DevExpress.XtraGrid.GridControl();
            this.gvCNSong = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ngay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.imglist = new System.Windows.Forms.ImageList(this.components);
            this.splash = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::InputUtilities.EMR.waitForm), true, true, typeof(System.Windows.Forms.UserControl));
            this.mach = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nhietdo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.huyetap = new DevExpress.XtraGrid.Columns.GridColumn();
            this.cannang = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nhiptho = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tennv = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnButton)).BeginInit();
            this.pnButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datNgay.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIDDienBien.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMain)).BeginInit();
            this.pnMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCNSong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCNSong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.SuspendLayout();
            // 
            // pnButton
            // 
            this.pnButton.Controls.Add(this.datNgay);
            this.pnButton.Controls.Add(this.txtIDDienBien);
            this.pnButton.Controls.Add(this.btnClose);
            this.pnButton.Controls.Add(this.btnPrint);
            this.pnButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnButton.Location = new System.Drawing.Point(0, 0);
            this.pnButton.Name = "pnButton";
            this.pnButton.Size = new System.Drawing.Size(938, 28);
            this.pnButton.TabIndex = 0;
            // 
            // datNgay
            // 
            this.datNgay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.datNgay.EditValue = null;
            this.datNgay.Location = new System.Drawing.Point(598, 3);
            this.datNgay.Name = "datNgay";
            this.datNgay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgay.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.datNgay.Properties.DisplayFormat.FormatString = "";
            this.datNgay.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgay.Properties.EditFormat.FormatString = "";
            this.datNgay.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.datNgay.Properties.Mask.EditMask = "";
            this.datNgay.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.datNgay.Properties.ReadOnly = true;
            this.datNgay.Size = new System.Drawing.Size(144, 20);
            this.datNgay.TabIndex = 4;
            // 
            // txtIDDienBien
            // 
            this.txtIDDienBien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIDDienBien.Location = new System.Drawing.Point(748, 3);
            this.txtIDDienBien.Name = "txtIDDienBien";
            this.txtIDDienBien.Properties.ReadOnly = true;
            this.txtIDDienBien.Size = new System.Drawing.Size(186, 20);
            this.txtIDDienBien.TabIndex = 3;
            this.txtIDDienBien.TextChanged += new System.EventHandler(this.txtIDDienBien_TextChanged);
            // 
            // btnClose
            // 
            this.btnClose.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.ImageOptions.Image")));
            this.btnClose.Location = new System.Drawing.Point(91, 1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Đóng";
            this.btnClose.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.ImageOptions.Image")));
            this.btnPrint.Location = new System.Drawing.Point(4, 1);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(84, 23);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "In ấn";
            this.btnPrint.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.ImageOptions.Image")));
            this.btnEdit.Location = new System.Drawing.Point(26, 91);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(84, 23);
            this.btnEdit.TabIndex = 0;
            this.btnEdit.Text = "Cập nhật";
            this.btnEdit.Click += new System.EventHandler(this.Button_Click);
            // 
            // pnMain
            // 
            this.pnMain.Controls.Add(this.groupControl1);
            this.pnMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMain.Location = new System.Drawing.Point(0, 28);
            this.pnMain.Name = "pnMain";
            this.pnMain.Size = new System.Drawing.Size(938, 642);
            this.pnMain.TabIndex = 1;
            // 
            // groupControl1
            // 
            this.groupControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.Appearance.Options.UseFont = true;
            this.groupControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupControl1.Controls.Add(this.groupControl2);
            this.groupControl1.Controls.Add(this.groupControl3);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(934, 638);
            this.groupControl1.TabIndex = 0;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.dgCNSong);
            this.groupControl2.Controls.Add(this.btnEdit);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(2, 20);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(710, 616);
            this.groupControl2.TabIndex = 0;
            this.groupControl2.Text = "Theo dõi chức năng sống";
            // 
            // dgCNSong
            // 
            this.dgCNSong.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgCNSong.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgCNSong.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgCNSong.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgCNSong.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgCNSong.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgCNSong.EmbeddedNavigator.TextStringFormat = "Dòng: {0} / {1}";
            this.dgCNSong.Location = new System.Drawing.Point(2, 20);
            this.dgCNSong.MainView = this.gvCNSong;
            this.dgCNSong.Name = "dgCNSong";
            this.dgCNSong.Size = new System.Drawing.Size(706, 594);
            this.dgCNSong.TabIndex = 2;
            this.dgCNSong.UseEmbeddedNavigator = true;
            this.dgCNSong.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCNSong});
            // 
            // gvCNSong
            // 
            this.gvCNSong.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ngay,
            this.mach,
            this.nhietdo,
            this.huyetap,
            this.cannang,
            this.nhiptho,
            this.tennv});
            this.gvCNSong.GridControl = this.dgCNSong;
            this.gvCNSong.Name = "gvCNSong";
            this.gvCNSong.OptionsView.ShowGroupPanel = false;
            // 
            // ngay
            // 
            this.ngay.AppearanceHeader.Options.UseTextOptions = true;
            this.ngay.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ngay.Caption = "Ngày";
            this.ngay.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.ngay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ngay.FieldName = "ngay";
            this.ngay.Name = "ngay";
            this.ngay.OptionsColumn.AllowEdit = false;
            this.ngay.Visible = true;
            this.ngay.VisibleIndex = 0;
            this.ngay.Width = 114;
            // 
            // groupControl3
            // 
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupControl3.Location = new System.Drawing.Point(712, 20);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(220, 616);
            this.groupControl3.TabIndex = 1;
            this.groupControl3.Text = "Thông tin";
            // 
            // imglist
            // 
            this.imglist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglist.ImageStream")));
            this.imglist.TransparentColor = System.Drawing.Color.Transparent;
            this.imglist.Images.SetKeyName(0, "Edit.png");
            this.imglist.Images.SetKeyName(1, "Save.png");
            this.imglist.Images.SetKeyName(2, "abort.png");
            this.imglist.Images.SetKeyName(3, "Print.png");
            // 
            // splash
            // 
            this.splash.ClosingDelay = 500;
            // 
            // mach
            // 
            this.mach.AppearanceHeader.Options.UseTextOptions = true;
            this.mach.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mach.Caption = "Mạch (L/ph)";
            this.mach.FieldName = "mach";
            this.mach.Name = "mach";
            this.mach.OptionsColumn.AllowEdit = false;
            this.mach.Visible = true;
            this.mach.VisibleIndex = 1;
            // 
            // nhietdo
            // 
            this.nhietdo.AppearanceHeader.Options.UseTextOptions = true;
            this.nhietdo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nhietdo.Caption = "Nhiệt độ (C)";
            this.nhietdo.FieldName = "nhietdo";
            this.nhietdo.Name = "nhietdo";
            this.nhietdo.OptionsColumn.AllowEdit = false;
            this.nhietdo.Visible = true;
            this.nhietdo.VisibleIndex = 2;
            // 
            // huyetap
            // 
            this.huyetap.AppearanceHeader.Options.UseTextOptions = true;
            this.huyetap.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.huyetap.Caption = "Huyết áp (mmHg)";
            this.huyetap.FieldName = "huyetap";
            this.huyetap.Name = "huyetap";
            this.huyetap.OptionsColumn.AllowEdit = false;
            this.huyetap.Visible = true;
            this.huyetap.VisibleIndex = 3;
            // 
            // cannang
            // 
            this.cannang.AppearanceHeader.Options.UseTextOptions = true;
            this.cannang.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.cannang.Caption = "Cân nặng (Kg)";
            this.cannang.FieldName = "cannang";
            this.cannang.Name = "cannang";
            this.cannang.OptionsColumn.AllowEdit = false;
            this.cannang.Visible = true;
            this.cannang.VisibleIndex = 4;
            // 
            // nhiptho
            // 
            this.nhiptho.AppearanceHeader.Options.UseTextOptions = true;
            this.nhiptho.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nhiptho.Caption = "Nhịp thớ (L/ph)";
            this.nhiptho.FieldName = "nhiptho";
            this.nhiptho.Name = "nhiptho";
            this.nhiptho.OptionsColumn.AllowEdit = false;
            this.nhiptho.Visible = true;
            this.nhiptho.VisibleIndex = 5;
            // 
            // tennv
            // 
            this.tennv.AppearanceHeader.Options.UseTextOptions = true;
            this.tennv.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tennv.Caption = "Y tá - ĐD";
            this.tennv.FieldName = "tennv";
            this.tennv.Name = "tennv";
            this.tennv.OptionsColumn.AllowEdit = false;
            this.tennv.Visible = true;
            this.tennv.VisibleIndex = 6;
            // 
            // xfrm25NoitruYHCT_05CNSong
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnMain);
            this.Controls.Add(this.pnButton);
            this.Name = "xfrm25NoitruYHCT_05CNSong";
            this.Size = new System.Drawing.Size(938, 670);
            this.Load += new System.EventHandler(this.xfrm25NoitruYHCT_05CNSong_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnButton)).EndInit();
            this.pnButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.datNgay.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datNgay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIDDienBien.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMain)).EndInit();
            this.pnMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCNSong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCNSong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.PanelControl pnButton;
        private DevExpress.XtraEditors.PanelControl pnMain;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private System.Windows.Forms.ImageList imglist;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraGrid.GridControl dgCNSong;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCNSong;
        private DevExpress.XtraEditors.TextEdit txtIDDienBien;
        private DevExpress.XtraEditors.DateEdit datNgay;
        private DevExpress.XtraSplashScreen.SplashScreenManager splash;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraGrid.Columns.GridColumn ngay;
        private DevExpress.XtraGrid.Columns.GridColumn mach;
        private DevExpress.XtraGrid.Columns.GridColumn nhietdo;
        private DevExpress.XtraGrid.Columns.GridColumn huyetap;
        private DevExpress.XtraGrid.Columns.GridColumn cannang;
        private DevExpress.XtraGrid.Columns.GridColumn nhiptho;
        private DevExpress.XtraGrid.Columns.GridColumn tennv;
    }
}
