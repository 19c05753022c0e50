using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
namespace LORDELIX.BaoCao.xForms
{
    partial class XtraForm2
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
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraForm2));
            this.dgNguyennhan = new DevExpress.XtraGrid.GridControl();
            this.gvNguyennhan = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.g1mabn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1maba = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1makb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1noidung = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1maicd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1thoigian = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1dvt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvnguyennhan_dvt_lku = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.g1tenicd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1loai = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1mota = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1ngayxr = new DevExpress.XtraGrid.Columns.GridColumn();
            this.g1tendvt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xoa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnXoa = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gvnguyennhan_thoigian_lku = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dgNguyennhan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNguyennhan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvnguyennhan_dvt_lku)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnXoa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvnguyennhan_thoigian_lku)).BeginInit();
            this.SuspendLayout();
            // 
            // dgNguyennhan
            // 
            this.dgNguyennhan.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.dgNguyennhan.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgNguyennhan.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.dgNguyennhan.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgNguyennhan.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.dgNguyennhan.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgNguyennhan.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.dgNguyennhan.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgNguyennhan.EmbeddedNavigator.Buttons.First.Visible = false;
            this.dgNguyennhan.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgNguyennhan.EmbeddedNavigator.TextStringFormat = "Dòng {0} / {1}";
            this.dgNguyennhan.Location = new System.Drawing.Point(-199, 166);
            this.dgNguyennhan.MainView = this.gvNguyennhan;
            this.dgNguyennhan.Name = "dgNguyennhan";
            this.dgNguyennhan.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.gvnguyennhan_thoigian_lku,
            this.gvnguyennhan_dvt_lku,
            this.btnXoa});
            this.dgNguyennhan.Size = new System.Drawing.Size(990, 55);
            this.dgNguyennhan.TabIndex = 21;
            this.dgNguyennhan.UseEmbeddedNavigator = true;
            this.dgNguyennhan.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNguyennhan});
            // 
            // gvNguyennhan
            // 
            this.gvNguyennhan.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.g1mabn,
            this.g1maba,
            this.g1makb,
            this.g1noidung,
            this.g1maicd,
            this.g1thoigian,
            this.g1dvt,
            this.g1tenicd,
            this.g1loai,
            this.g1mota,
            this.g1ngayxr,
            this.g1tendvt,
            this.xoa});
            this.gvNguyennhan.GridControl = this.dgNguyennhan;
            this.gvNguyennhan.Name = "gvNguyennhan";
            this.gvNguyennhan.NewItemRowText = "Thêm mới";
            this.gvNguyennhan.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvNguyennhan.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvNguyennhan.OptionsCustomization.AllowGroup = false;
            this.gvNguyennhan.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.gvNguyennhan.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvNguyennhan.OptionsView.ShowGroupPanel = false;
            // 
            // g1mabn
            // 
            this.g1mabn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.g1mabn.AppearanceHeader.Options.UseFont = true;
            this.g1mabn.AppearanceHeader.Options.UseTextOptions = true;
            this.g1mabn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.g1mabn.Caption = "g1mabn";
            this.g1mabn.FieldName = "mabn";
            this.g1mabn.Name = "g1mabn";
            this.g1mabn.OptionsColumn.AllowEdit = false;
            // 
            // g1maba
            // 
            this.g1maba.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.g1maba.AppearanceHeader.Options.UseFont = true;
            this.g1maba.AppearanceHeader.Options.UseTextOptions = true;
            this.g1maba.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.g1maba.Caption = "g1maba";
            this.g1maba.FieldName = "maba";
            this.g1maba.Name = "g1maba";
            this.g1maba.OptionsColumn.AllowEdit = false;
            // 
            // g1makb
            // 
            this.g1makb.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.g1makb.AppearanceHeader.Options.UseFont = true;
            this.g1makb.AppearanceHeader.Options.UseTextOptions = true;
            this.g1makb.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.g1makb.Caption = "g1makb";
            this.g1makb.FieldName = "makb";
            this.g1makb.Name = "g1makb";
            this.g1makb.OptionsColumn.AllowEdit = false;
            // 
            // g1noidung
            // 
            this.g1noidung.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.g1noidung.AppearanceHeader.Options.UseFont = true;
            this.g1noidung.AppearanceHeader.Options.UseTextOptions = true;
            this.g1noidung.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.g1noidung.Caption = "Nguyên nhân tử vong (chuỗi sự kiện dẫn đến tử vong)";
            this.g1noidung.FieldName = "noidung";
            this.g1noidung.Name = "g1noidung";
            this.g1noidung.Width = 589;
            // 
            // g1maicd
            // 
            this.g1maicd.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.g1maicd.AppearanceHeader.Options.UseFont = true;
            this.g1maicd.AppearanceHeader.Options.UseTextOptions = true;
            this.g1maicd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.g1maicd.Caption = "Mã ICD";
            this.g1maicd.FieldName = "maicd";
            this.g1maicd.Name = "g1maicd";
            this.g1maicd.Visible = true;
            this.g1maicd.VisibleIndex = 0;
            this.g1maicd.Width = 87;
            // 
            // g1thoigian
            // 
            this.g1thoigian.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.g1thoigian.AppearanceHeader.Options.UseFont = true;
            this.g1thoigian.AppearanceHeader.Options.UseTextOptions = true;
            this.g1thoigian.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.g1thoigian.Caption = "Thời gian";
            this.g1thoigian.FieldName = "thoigian";
            this.g1thoigian.Name = "g1thoigian";
            this.g1thoigian.Visible = true;
            this.g1thoigian.VisibleIndex = 1;
            this.g1thoigian.Width = 99;
            // 
            // g1dvt
            // 
            this.g1dvt.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.g1dvt.AppearanceHeader.Options.UseFont = true;
            this.g1dvt.AppearanceHeader.Options.UseTextOptions = true;
            this.g1dvt.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.g1dvt.Caption = "Đơn vị tính";
            this.g1dvt.ColumnEdit = this.gvnguyennhan_dvt_lku;
            this.g1dvt.FieldName = "dvt";
            this.g1dvt.Name = "g1dvt";
            this.g1dvt.Visible = true;
            this.g1dvt.VisibleIndex = 2;
            this.g1dvt.Width = 155;
            // 
            // gvnguyennhan_dvt_lku
            // 
            this.gvnguyennhan_dvt_lku.AutoHeight = false;
            this.gvnguyennhan_dvt_lku.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gvnguyennhan_dvt_lku.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("maso", "Mã số", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ten", "Đơn vị tính")});
            this.gvnguyennhan_dvt_lku.Name = "gvnguyennhan_dvt_lku";
            // 
            // g1tenicd
            // 
            this.g1tenicd.Caption = "Tên ICD";
            this.g1tenicd.FieldName = "tenicd";
            this.g1tenicd.Name = "g1tenicd";
            // 
            // g1loai
            // 
            this.g1loai.Caption = "gridColumn1";
            this.g1loai.FieldName = "loai";
            this.g1loai.Name = "g1loai";
            // 
            // g1mota
            // 
            this.g1mota.Caption = "gridColumn1";
            this.g1mota.FieldName = "mota";
            this.g1mota.Name = "g1mota";
            // 
            // g1ngayxr
            // 
            this.g1ngayxr.Caption = "gridColumn1";
            this.g1ngayxr.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.g1ngayxr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.g1ngayxr.FieldName = "ngayxr";
            this.g1ngayxr.Name = "g1ngayxr";
            // 
            // g1tendvt
            // 
            this.g1tendvt.Caption = "tendvt";
            this.g1tendvt.FieldName = "tendvt";
            this.g1tendvt.Name = "g1tendvt";
            // 
            // xoa
            // 
            this.xoa.ColumnEdit = this.btnXoa;
            this.xoa.Name = "xoa";
            this.xoa.Width = 25;
            // 
            // btnXoa
            // 
            this.btnXoa.AutoHeight = false;
            editorButtonImageOptions4.Image = ((System.Drawing.Image)(resources.GetObject("editorButtonImageOptions4.Image")));
            this.btnXoa.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Xóa", -1, true, true, false, editorButtonImageOptions4)});
            this.btnXoa.Name = "btnXoa";
            this.btnXoa.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gvnguyennhan_thoigian_lku
            // 
            this.gvnguyennhan_thoigian_lku.AutoHeight = false;
            this.gvnguyennhan_thoigian_lku.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gvnguyennhan_thoigian_lku.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("maso", "Mã số", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ten", "Thời gian")});
            this.gvnguyennhan_thoigian_lku.Name = "gvnguyennhan_thoigian_lku";
            // 
            // XtraForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 386);
            this.Controls.Add(this.dgNguyennhan);
            this.Name = "XtraForm2";
            this.Text = "XtraForm2";
            ((System.ComponentModel.ISupportInitialize)(this.dgNguyennhan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNguyennhan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvnguyennhan_dvt_lku)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnXoa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvnguyennhan_thoigian_lku)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl dgNguyennhan;
        private DevExpress.XtraGrid.Views.Grid.GridView gvNguyennhan;
        private DevExpress.XtraGrid.Columns.GridColumn g1mabn;
        private DevExpress.XtraGrid.Columns.GridColumn g1maba;
        private DevExpress.XtraGrid.Columns.GridColumn g1makb;
        private DevExpress.XtraGrid.Columns.GridColumn g1noidung;
        private DevExpress.XtraGrid.Columns.GridColumn g1maicd;
        private DevExpress.XtraGrid.Columns.GridColumn g1thoigian;
        private DevExpress.XtraGrid.Columns.GridColumn g1dvt;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit gvnguyennhan_dvt_lku;
        private DevExpress.XtraGrid.Columns.GridColumn g1tenicd;
        private DevExpress.XtraGrid.Columns.GridColumn g1loai;
        private DevExpress.XtraGrid.Columns.GridColumn g1mota;
        private DevExpress.XtraGrid.Columns.GridColumn g1ngayxr;
        private DevExpress.XtraGrid.Columns.GridColumn g1tendvt;
        private DevExpress.XtraGrid.Columns.GridColumn xoa;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnXoa;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit gvnguyennhan_thoigian_lku;
    }
}
