namespace LORDELIX.BaoCao.xForms
{
    partial class xfrmDanhSachCDDaIn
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xfrmDanhSachCDDaIn));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.xTabMoKhoa = new DevExpress.XtraTab.XtraTabControl();
            this.xtabChuyenDoi = new DevExpress.XtraTab.XtraTabPage();
            this.dgDS = new DevExpress.XtraGrid.GridControl();
            this.vDs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.soctcd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ngaythcd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tungay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.denngay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtabXuatKhac = new DevExpress.XtraTab.XtraTabPage();
            this.dgXuatKhac = new DevExpress.XtraGrid.GridControl();
            this.gvXK = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sohd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ngayhd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giolap = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnMoKhoa = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xTabMoKhoa)).BeginInit();
            this.xTabMoKhoa.SuspendLayout();
            this.xtabChuyenDoi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vDs)).BeginInit();
            this.xtabXuatKhac.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgXuatKhac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvXK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.xTabMoKhoa);
            this.layoutControl1.Controls.Add(this.btnClose);
            this.layoutControl1.Controls.Add(this.btnMoKhoa);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(810, 225, 450, 400);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(791, 461);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // xTabMoKhoa
            // 
            this.xTabMoKhoa.Location = new System.Drawing.Point(12, 12);
            this.xTabMoKhoa.Name = "xTabMoKhoa";
            this.xTabMoKhoa.SelectedTabPage = this.xtabChuyenDoi;
            this.xTabMoKhoa.Size = new System.Drawing.Size(767, 411);
            this.xTabMoKhoa.TabIndex = 7;
            this.xTabMoKhoa.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtabChuyenDoi,
            this.xtabXuatKhac});
            // 
            // xtabChuyenDoi
            // 
            this.xtabChuyenDoi.Controls.Add(this.dgDS);
            this.xtabChuyenDoi.Name = "xtabChuyenDoi";
            this.xtabChuyenDoi.Size = new System.Drawing.Size(761, 383);
            this.xtabChuyenDoi.Text = "Mở khóa tổng hợp chuyển đổi";
            // 
            // dgDS
            // 
            this.dgDS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDS.Location = new System.Drawing.Point(0, 0);
            this.dgDS.MainView = this.vDs;
            this.dgDS.Name = "dgDS";
            this.dgDS.Size = new System.Drawing.Size(761, 383);
            this.dgDS.TabIndex = 4;
            this.dgDS.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.vDs});
            // 
            // vDs
            // 
            this.vDs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.soctcd,
            this.ngaythcd,
            this.tungay,
            this.denngay});
            this.vDs.GridControl = this.dgDS;
            this.vDs.Name = "vDs";
            this.vDs.OptionsView.ShowGroupPanel = false;
            // 
            // soctcd
            // 
            this.soctcd.AppearanceHeader.Options.UseTextOptions = true;
            this.soctcd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.soctcd.Caption = "Số TH";
            this.soctcd.FieldName = "soctcd";
            this.soctcd.Name = "soctcd";
            this.soctcd.OptionsColumn.AllowEdit = false;
            this.soctcd.Visible = true;
            this.soctcd.VisibleIndex = 0;
            // 
            // ngaythcd
            // 
            this.ngaythcd.AppearanceHeader.Options.UseTextOptions = true;
            this.ngaythcd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ngaythcd.Caption = "Ngày TH";
            this.ngaythcd.FieldName = "ngaythcd";
            this.ngaythcd.Name = "ngaythcd";
            this.ngaythcd.OptionsColumn.AllowEdit = false;
            this.ngaythcd.Visible = true;
            this.ngaythcd.VisibleIndex = 1;
            // 
            // tungay
            // 
            this.tungay.AppearanceHeader.Options.UseTextOptions = true;
            this.tungay.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tungay.Caption = "Từ ngày";
            this.tungay.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.tungay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.tungay.FieldName = "tungay";
            this.tungay.Name = "tungay";
            this.tungay.OptionsColumn.AllowEdit = false;
            this.tungay.Visible = true;
            this.tungay.VisibleIndex = 2;
            // 
            // denngay
            // 
            this.denngay.AppearanceHeader.Options.UseTextOptions = true;
            this.denngay.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.denngay.Caption = "Đến ngày";
            this.denngay.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.denngay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.denngay.FieldName = "denngay";
            this.denngay.Name = "denngay";
            this.denngay.OptionsColumn.AllowEdit = false;
            this.denngay.Visible = true;
            this.denngay.VisibleIndex = 3;
            // 
            // xtabXuatKhac
            // 
            this.xtabXuatKhac.Controls.Add(this.dgXuatKhac);
            this.xtabXuatKhac.Name = "xtabXuatKhac";
            this.xtabXuatKhac.Size = new System.Drawing.Size(761, 383);
            this.xtabXuatKhac.Text = "Mở khóa xuất khác";
            // 
            // dgXuatKhac
            // 
            this.dgXuatKhac.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgXuatKhac.Location = new System.Drawing.Point(0, 0);
            this.dgXuatKhac.MainView = this.gvXK;
            this.dgXuatKhac.Name = "dgXuatKhac";
            this.dgXuatKhac.Size = new System.Drawing.Size(761, 383);
            this.dgXuatKhac.TabIndex = 5;
            this.dgXuatKhac.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvXK});
            // 
            // gvXK
            // 
            this.gvXK.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.sohd,
            this.ngayhd,
            this.giolap});
            this.gvXK.GridControl = this.dgXuatKhac;
            this.gvXK.Name = "gvXK";
            this.gvXK.OptionsView.ShowGroupPanel = false;
            // 
            // sohd
            // 
            this.sohd.AppearanceHeader.Options.UseTextOptions = true;
            this.sohd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sohd.Caption = "Số HĐ";
            this.sohd.FieldName = "sohd";
            this.sohd.Name = "sohd";
            this.sohd.OptionsColumn.AllowEdit = false;
            this.sohd.Visible = true;
            this.sohd.VisibleIndex = 0;
            // 
            // ngayhd
            // 
            this.ngayhd.AppearanceHeader.Options.UseTextOptions = true;
            this.ngayhd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ngayhd.Caption = "Ngày HĐ";
            this.ngayhd.FieldName = "ngayhd";
            this.ngayhd.Name = "ngayhd";
            this.ngayhd.OptionsColumn.AllowEdit = false;
            this.ngayhd.Visible = true;
            this.ngayhd.VisibleIndex = 1;
            // 
            // giolap
            // 
            this.giolap.AppearanceHeader.Options.UseTextOptions = true;
            this.giolap.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giolap.Caption = "Ngày lập";
            this.giolap.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.giolap.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.giolap.FieldName = "giolap";
            this.giolap.Name = "giolap";
            this.giolap.OptionsColumn.AllowEdit = false;
            this.giolap.Visible = true;
            this.giolap.VisibleIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.ImageOptions.Image")));
            this.btnClose.Location = new System.Drawing.Point(92, 427);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 22);
            this.btnClose.StyleController = this.layoutControl1;
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Đóng";
            this.btnClose.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnMoKhoa
            // 
            this.btnMoKhoa.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnMoKhoa.ImageOptions.Image")));
            this.btnMoKhoa.Location = new System.Drawing.Point(12, 427);
            this.btnMoKhoa.Name = "btnMoKhoa";
            this.btnMoKhoa.Size = new System.Drawing.Size(76, 22);
            this.btnMoKhoa.StyleController = this.layoutControl1;
            this.btnMoKhoa.TabIndex = 5;
            this.btnMoKhoa.Text = "Mở khóa";
            this.btnMoKhoa.Click += new System.EventHandler(this.Button_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(791, 461);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(155, 415);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(616, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnMoKhoa;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 415);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(80, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnClose;
            this.layoutControlItem3.Location = new System.Drawing.Point(80, 415);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(75, 26);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.xTabMoKhoa;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(771, 415);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // gridView1
            // 
            this.gridView1.Name = "gridView1";
            // 
            // xfrmDanhSachCDDaIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(791, 461);
            this.Controls.Add(this.layoutControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "xfrmDanhSachCDDaIn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mở khóa tổng hợp chuyển đổi";
            this.Load += new System.EventHandler(this.xfrmDanhSachCDDaIn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xTabMoKhoa)).EndInit();
            this.xTabMoKhoa.ResumeLayout(false);
            this.xtabChuyenDoi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vDs)).EndInit();
            this.xtabXuatKhac.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgXuatKhac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvXK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnMoKhoa;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraTab.XtraTabControl xTabMoKhoa;
        private DevExpress.XtraTab.XtraTabPage xtabChuyenDoi;
        private DevExpress.XtraGrid.GridControl dgDS;
        private DevExpress.XtraGrid.Views.Grid.GridView vDs;
        private DevExpress.XtraGrid.Columns.GridColumn soctcd;
        private DevExpress.XtraGrid.Columns.GridColumn ngaythcd;
        private DevExpress.XtraGrid.Columns.GridColumn tungay;
        private DevExpress.XtraGrid.Columns.GridColumn denngay;
        private DevExpress.XtraTab.XtraTabPage xtabXuatKhac;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl dgXuatKhac;
        private DevExpress.XtraGrid.Views.Grid.GridView gvXK;
        private DevExpress.XtraGrid.Columns.GridColumn sohd;
        private DevExpress.XtraGrid.Columns.GridColumn ngayhd;
        private DevExpress.XtraGrid.Columns.GridColumn giolap;
    }
}
