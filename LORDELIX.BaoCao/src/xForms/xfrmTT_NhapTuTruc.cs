/*
 * Lists the vouchers for one matutruc and accounting month and lets the user accept, return or
 * print them. The list table is read from the adapter on load and on Update, and both header
 * editors bind to it. Moving the focused list row therefore changes txtSoHD, whose TextChanged
 * handler reloads the item table into the detail grid. Each action in Button_Click reads the
 * voucher number from txtSoHD, runs the adapter's checks, reloads the items, and on success
 * changes only the focused list row in memory. Inphieu prints from whichever item table was loaded
 * last.
 */
using LORDELIX.BaoCao.xReports;
using LORDELIX.Classes;
using LORDELIX.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace LORDELIX.BaoCao.xForms
{
    public class xfrmTT_NhapTuTruc : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// dtDanhSach backs both the list grid and the two header editors; dtChiTiet is replaced on
        /// every item load and is what Inphieu prints and totals.
        /// </summary>
        DataTable dtDanhSach, dtChiTiet;
        string makhoa, matutruc;
        /// <summary>
        /// thangkt and namkt go to every adapter call, so the whole form works within one
        /// accounting month; user and tenmay go to accept and return, and user is also written into
        /// the nguoinhan cell.
        /// </summary>
        string user, tenmay, thangkt, namkt;
        /// <summary>
        /// These names, together with ngaylv, are read only by Inphieu, as report parameters.
        /// </summary>
        string tensyt, tenbv, tenkhoa, tentutruc;
        DateTime ngaylv;
        /// <summary>
        /// One adapter instance serves every query, check and action for the life of the form.
        /// </summary>
        xAdapterTuTrucNT xAdapterTuTrucNT = new xAdapterTuTrucNT();

        /// <summary>
        /// Only stores the arguments; no data is read until the Load event.
        /// </summary>
        public xfrmTT_NhapTuTruc(string ptensyt, string ptenbv, string ptenkhoa,
                            DateTime pngaylv, string pmakhoa, string pmatutruc,
                            string ptentutruc, string puser, string ptenmay,
                            string pthangkt, string pnamkt)
        {
            // InitializeComponent runs first. It only builds controls and wires handlers, and no
            // handler can fire before Load, so nothing reads the fields before they are assigned.
            InitializeComponent();
            tensyt = ptensyt;
            tenbv = ptenbv;
            makhoa = pmakhoa;
            tenkhoa = ptenkhoa;
            ngaylv = pngaylv;
            matutruc = pmatutruc;
            tentutruc = ptentutruc;
            user = puser;
            tenmay = ptenmay;
            thangkt = pthangkt;
            namkt = pnamkt;
        }

        /// <summary>
        /// Loads the list before binding, because Databinding needs dtDanhSach to exist. Any
        /// failure is reported and leaves the form open with no data.
        /// </summary>
        private void xfrmTT_NhapTuTruc_Load(object sender, EventArgs e)
        {
            try
            {
                loadDanhSachCT();
                Databinding();
            }
            catch (Exception ex)
            {
                Msg.ErrorEx(ex);
            }
        }

        /// <summary>
        /// Clears existing bindings first, because adding a second binding on the same property
        /// throws. This is why Update can call it repeatedly.
        /// </summary>
        private void Databinding()
        {
            txtSoHD.DataBindings.Clear();
            dNgaylap.DataBindings.Clear();

            // Both editors bind to the same table as the list grid, so they follow the list's
            // current row. Changing the row changes txtSoHD, and its TextChanged handler reloads
            // the items.
            txtSoHD.DataBindings.Add("EditValue", dtDanhSach, "sohd", true);
            dNgaylap.DataBindings.Add("EditValue", dtDanhSach, "ngayhd", true);
        }

        /// <summary>
        /// Callers follow this with Databinding, because the editors' bindings still refer to the
        /// previous table object until they are rebuilt.
        /// </summary>
        private void loadDanhSachCT()
        {
            // The table is created and then replaced by the adapter's result. Rebinding through
            // null makes the grid rebuild against the new table.
            dtDanhSach = new DataTable();
            // "xtt" is passed unchanged to both list and item queries; keep the two in step.
            dtDanhSach = xAdapterTuTrucNT.getDanhSachCT("xtt", matutruc, thangkt, namkt);
            dgDanhSach.DataSource = null;
            dgDanhSach.DataSource = dtDanhSach;
        }

        /// <summary>
        /// Called on every change of the voucher number, including the empty text during rebinding.
        /// Each call queries the adapter again.
        /// </summary>
        private void loadChiTietCT(string psohd)
        {
            dtChiTiet = new DataTable();
            // The number comes straight from txtSoHD, untrimmed, while the button handlers trim it
            // before their checks. When the text is empty during rebinding, the adapter is queried
            // with an empty voucher number.
            dtChiTiet = xAdapterTuTrucNT.getChiTietCT("xtt", psohd, matutruc, thangkt, namkt);
            dgChiTiet.DataSource = null;
            dgChiTiet.DataSource = dtChiTiet;
        }

        /// <summary>
        /// Shared Click handler for all five buttons, as wired in InitializeComponent. Each action
        /// works on the voucher shown in txtSoHD, which is the focused list row. A return inside
        /// the try leaves the handler with nothing changed.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            try
            {
                // The button is found by its Name property through reflection, so renaming a
                // button in the designer silently disables its case here. A sender with a null
                // Name matches no case and does nothing.
                var nameControl = sender.GetType().GetProperty("Name").GetValue(sender, null)?.ToString() ?? "";

                switch (nameControl)
                {
                    // Rebinding puts the editors on the new table's current row; the resulting
                    // text change reloads the items and re-enables the action buttons.
                    case "btnUpdate":
                        loadDanhSachCT();
                        Databinding();
                        break;
                    // Acceptance is refused, in this order, for a locked month, an already
                    // accepted voucher, and a voucher being edited.
                    case "btnReceive":
                        // The month-lock check runs first, so a locked month refuses acceptance
                        // before the voucher's own state is checked.
                        if (xAdapterTuTrucNT.checkKhoaThang(thangkt, namkt))
                        {
                            Msg.Warn("Tháng kế toán đã khóa !");
                            return;
                        }
                        if (xAdapterTuTrucNT.checkNhapTuTruc(txtSoHD.Text.Trim(), thangkt, namkt))
                        {
                            Msg.Warn("Chứng từ đã nhận !");
                            return;
                        }
                        if (xAdapterTuTrucNT.checkDangChinh(txtSoHD.Text.Trim(), thangkt, namkt))
                        {
                            Msg.Warn("Chứng từ đang được chỉnh !");
                            return;
                        }
                        if (Msg.Confirm("Thông báo", "Anh (chị) có muốn nhận chứng từ này không ?"))
                        {
                            //check trước khi nhận
                            if (xAdapterTuTrucNT.checkDangChinh(txtSoHD.Text.Trim(), thangkt, namkt))
                            {
                                Msg.Warn("Chứng từ đang được chỉnh !");
                                return;
                            }
                            // Items are reloaded from the adapter here rather than taken from the
                            // detail grid, so the accepted lines match the stored voucher at
                            // accept time.
                            dtChiTiet = new DataTable();
                            dtChiTiet = xAdapterTuTrucNT.getChiTietCT("xtt", txtSoHD.Text.Trim(), matutruc, thangkt, namkt);
                            // "Treatment" is passed unchanged to both NhanChungTu and TraChungTu.
                            // If the call returns false, the row and buttons stay as they were and
                            // no message is shown.
                            if (xAdapterTuTrucNT.NhanChungTu(txtSoHD.Text, matutruc, dtChiTiet, user, tenmay, "Treatment", thangkt, namkt))
                            {
                                // Only the in-memory row is updated; the list is not reloaded, so
                                // other columns keep the values read at load until Update is
                                // pressed.
                                gvDanhSach.SetRowCellValue(gvDanhSach.FocusedRowHandle, "nhanct", 1);
                                gvDanhSach.SetRowCellValue(gvDanhSach.FocusedRowHandle, "nguoinhan", user);
                                // After acceptance, only return and print stay available for this
                                // voucher until the focused row changes, because the text change
                                // re-enables all three buttons.
                                btnReceive.Enabled = false;
                                btnReturns.Enabled = true;
                                btnPrint.Enabled = true;
                                dgDanhSach.Refresh();
                            }
                        }
                        break;
                    case "btnReturns":
                        if (xAdapterTuTrucNT.checkKhoaThang(thangkt, namkt))
                        {
                            Msg.Warn("Tháng kế toán đã khóa !");
                            return;
                        }
                        // A voucher already marked printed cannot be returned, even though it is
                        // accepted.
                        if (xAdapterTuTrucNT.checkDaIn(txtSoHD.Text, thangkt, namkt))
                        {
                            Msg.Warn("Chứng từ đã khóa !");
                            return;
                        }
                        // Only an accepted voucher can be returned; otherwise the return would
                        // undo an acceptance that never happened.
                        if (!xAdapterTuTrucNT.checkNhapTuTruc(txtSoHD.Text.Trim(), thangkt, namkt))
                        {
                            Msg.Warn("Chứng chưa nhận !");
                            return;
                        }
                        if (Msg.Confirm("Thông báo", "Anh (chị) đồng ý trả lại chứng từ này không ?"))
                        {
                            dtChiTiet = new DataTable();
                            dtChiTiet = xAdapterTuTrucNT.getChiTietCT("xtt", txtSoHD.Text.Trim(), matutruc, thangkt, namkt);
                            // As with acceptance, a false result leaves the screen untouched
                            // without a message.
                            if (xAdapterTuTrucNT.TraChungTu(txtSoHD.Text, matutruc, dtChiTiet, user, tenmay, "Treatment", thangkt, namkt))
                            {
                                // Clearing nhanct, dain and nguoinhan puts the row back in its
                                // unaccepted state, and the buttons are re-enabled.
                                gvDanhSach.SetRowCellValue(gvDanhSach.FocusedRowHandle, "nhanct", 0);
                                gvDanhSach.SetRowCellValue(gvDanhSach.FocusedRowHandle, "dain", 0);
                                gvDanhSach.SetRowCellValue(gvDanhSach.FocusedRowHandle, "nguoinhan", "");
                                setButton(true);
                                dgDanhSach.Refresh();
                            }
                        }
                        break;
                    case "btnPrint":
                        // Printing is allowed only for a voucher the adapter reports as accepted.
                        if (xAdapterTuTrucNT.checkNhapTuTruc(txtSoHD.Text.Trim(), thangkt, namkt))
                        {
                            // dtChiTiet here holds the items of the voucher in txtSoHD. Moving the
                            // row reloads it, and a successful accept or return reloads it again
                            // for the same number.
                            Inphieu();
                        }
                        else
                        {
                            Msg.Warn("Chứng từ chưa nhận !");
                        }
                        break;
                    case "btnClose":
                        // Closing runs Dispose, which releases the layout control and, through it,
                        // both grids.
                        this.Close();
                        break;
                }
            }
            catch (Exception er)
            {
                // Errors from any button, including adapter calls, are shown here. Flags already
                // changed on the row before a failure stay as they are.
                Msg.Error("Thông báo lỗi", er);
            }
        }

        /// <summary>
        /// Builds and previews the goods-received slip from dtChiTiet. dtChiTiet holds whatever was
        /// loaded last, either by the text-change handler or by an accept or return.
        /// </summary>
        private void Inphieu()
        {
            string sNgay = Common.Common.Ngay2String(ngaylv, "NgayThangNam");
            // Convert.ToDateTime throws on a non-date value. A null EditValue converts to
            // DateTime.MinValue rather than throwing.
            string ngaynhap = Common.Common.Ngay2String(Convert.ToDateTime(dNgaylap.EditValue), "NgayThangNam");
            // Compute returns DBNull when the table has no rows. In that case ToString gives an
            // empty string, and that is what gets passed to the words converter.
            object sTien = dtChiTiet.Compute("Sum(thanhtien)", string.Empty);
            // The total is passed as its string form. For example, a sum of 125000 is passed as
            // "125000" and converted to words in Vietnamese for the sotien_chu parameter.
            string sotienChu = Common.Common.Number2Vietnam(sTien.ToString());

            // A new report object is created for each print, so nothing from an earlier preview is
            // reused.
            xtraBangkeNhap xtraBKN = new xtraBangkeNhap();
            // setNew is called before any setPara, so parameters from a previous print do not
            // carry over.
            rpXtra.setNew();
            rpXtra.setPara("soyt", tensyt);
            rpXtra.setPara("benhvien", tenbv);
            rpXtra.setPara("khoa", tenkhoa);
            rpXtra.setPara("tieude", "PHIẾU NHẬP KHO");
            rpXtra.setPara("ngaynhap", ngaynhap);
            rpXtra.setPara("soct", txtSoHD.Text);
            // Combines the voucher number and the formatted date. For voucher "0123" this gives
            // "Hóa đơn số 0123 " followed by ngaynhap.
            rpXtra.setPara("theo", "Hóa đơn số " + txtSoHD.Text + " " + ngaynhap);
            // Joins the cabinet name and the department name around the literal " địa điểm ".
            rpXtra.setPara("kho", tentutruc + " địa điểm " + tenkhoa);
            rpXtra.setPara("sotien_chu", sotienChu);
            rpXtra.setPara("ngaythang", sNgay);
            // The item table is the report's data source, so its rows, and its thanhtien column
            // summed above, must describe the same voucher.
            rpXtra.PrintPreview(dtChiTiet, xtraBKN);
        }

        /// <summary>
        /// Sets the three action buttons together.
        /// </summary>
        private void setButton(bool enabled)
        {
            btnReceive.Enabled = enabled;
            btnReturns.Enabled = enabled;
            btnPrint.Enabled = enabled;
        }

        /// <summary>
        /// setButton(true) enables all three actions whatever the voucher's state; the checks in
        /// Button_Click decide whether an action goes ahead.
        /// </summary>
        private void txtSoHD_TextChanged(object sender, EventArgs e)
        {
            // txtSoHD is read-only, so this fires only when the binding moves to another row or is
            // rebuilt.
            loadChiTietCT(txtSoHD.Text);
            setButton(true);
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All five buttons share Button_Click, and txtSoHD's TextChanged and the form's Load event
        /// are wired here. txtSoHD and dNgaylap are read-only, and every grid column disallows
        /// editing. Many columns are hidden but still hold data: nhanct, dain and nguoinhan are the
        /// cells that accept and return rewrite. The ngaylap column has no FieldName, so it shows
        /// no value.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xfrmTT_NhapTuTruc));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.txtSoHD = new DevExpress.XtraEditors.TextEdit();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnReturns = new DevExpress.XtraEditors.SimpleButton();
            this.btnReceive = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.dgChiTiet = new DevExpress.XtraGrid.GridControl();
            this.gvChiTiet = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sohd2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.kyhieu2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mahh = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tenhh = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dvt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giavat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giaban = new DevExpress.XtraGrid.Columns.GridColumn();
            this.giabhyt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.handung = new DevExpress.XtraGrid.Columns.GridColumn();
            this.visa = new DevExpress.XtraGrid.Columns.GridColumn();
            this.solo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.soluong = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thanhtien2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tutruc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toatutruc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.khochan2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.khole2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dgDanhSach = new DevExpress.XtraGrid.GridControl();
            this.gvDanhSach = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sohd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ngaylap = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ngayhd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thanhtien = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toatutruc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tutruc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.kyhieu = new DevExpress.XtraGrid.Columns.GridColumn();
            this.kyhieutt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nhanct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nguoinhan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.khole = new DevExpress.XtraGrid.Columns.GridColumn();
            this.khochan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.dNgaylap = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoHD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgChiTiet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChiTiet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDanhSach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDanhSach)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dNgaylap.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dNgaylap.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.txtSoHD);
            this.layoutControl1.Controls.Add(this.btnUpdate);
            this.layoutControl1.Controls.Add(this.btnClose);
            this.layoutControl1.Controls.Add(this.btnPrint);
            this.layoutControl1.Controls.Add(this.btnReturns);
            this.layoutControl1.Controls.Add(this.btnReceive);
            this.layoutControl1.Controls.Add(this.groupControl2);
            this.layoutControl1.Controls.Add(this.groupControl1);
            this.layoutControl1.Controls.Add(this.dNgaylap);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(375, 307, 450, 332);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(991, 441);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // txtSoHD
            // 
            this.txtSoHD.Location = new System.Drawing.Point(391, 12);
            this.txtSoHD.Name = "txtSoHD";
            this.txtSoHD.Properties.ReadOnly = true;
            this.txtSoHD.Size = new System.Drawing.Size(132, 20);
            this.txtSoHD.StyleController = this.layoutControl1;
            this.txtSoHD.TabIndex = 11;
            this.txtSoHD.TextChanged += new System.EventHandler(this.txtSoHD_TextChanged);
            // 
            // btnUpdate
            // 
            this.btnUpdate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.ImageOptions.Image")));
            this.btnUpdate.Location = new System.Drawing.Point(12, 407);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(72, 22);
            this.btnUpdate.StyleController = this.layoutControl1;
            this.btnUpdate.TabIndex = 10;
            this.btnUpdate.Text = "Cập nhật";
            this.btnUpdate.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnClose
            // 
            this.btnClose.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.ImageOptions.Image")));
            this.btnClose.Location = new System.Drawing.Point(356, 407);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 22);
            this.btnClose.StyleController = this.layoutControl1;
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Đóng";
            this.btnClose.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.ImageOptions.Image")));
            this.btnPrint.Location = new System.Drawing.Point(287, 407);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(65, 22);
            this.btnPrint.StyleController = this.layoutControl1;
            this.btnPrint.TabIndex = 8;
            this.btnPrint.Text = "In";
            this.btnPrint.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnReturns
            // 
            this.btnReturns.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnReturns.ImageOptions.Image")));
            this.btnReturns.Location = new System.Drawing.Point(192, 407);
            this.btnReturns.Name = "btnReturns";
            this.btnReturns.Size = new System.Drawing.Size(91, 22);
            this.btnReturns.StyleController = this.layoutControl1;
            this.btnReturns.TabIndex = 7;
            this.btnReturns.Text = "Trả chứng từ";
            this.btnReturns.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnReceive
            // 
            this.btnReceive.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnReceive.ImageOptions.Image")));
            this.btnReceive.Location = new System.Drawing.Point(88, 407);
            this.btnReceive.Name = "btnReceive";
            this.btnReceive.Size = new System.Drawing.Size(100, 22);
            this.btnReceive.StyleController = this.layoutControl1;
            this.btnReceive.TabIndex = 6;
            this.btnReceive.Text = "Nhận chứng từ";
            this.btnReceive.Click += new System.EventHandler(this.Button_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.dgChiTiet);
            this.groupControl2.Location = new System.Drawing.Point(339, 36);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(640, 367);
            this.groupControl2.TabIndex = 5;
            // 
            // dgChiTiet
            // 
            this.dgChiTiet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgChiTiet.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.dgChiTiet.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgChiTiet.EmbeddedNavigator.TextStringFormat = "Dòng: {0:#,#} / {1:#,#}";
            this.dgChiTiet.Location = new System.Drawing.Point(2, 20);
            this.dgChiTiet.MainView = this.gvChiTiet;
            this.dgChiTiet.Name = "dgChiTiet";
            this.dgChiTiet.Size = new System.Drawing.Size(636, 345);
            this.dgChiTiet.TabIndex = 2;
            this.dgChiTiet.UseEmbeddedNavigator = true;
            this.dgChiTiet.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvChiTiet});
            // 
            // gvChiTiet
            // 
            this.gvChiTiet.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.sohd2,
            this.kyhieu2,
            this.mahh,
            this.tenhh,
            this.dvt,
            this.giavat,
            this.giaban,
            this.giabhyt,
            this.handung,
            this.visa,
            this.solo,
            this.soluong,
            this.thanhtien2,
            this.tutruc2,
            this.toatutruc2,
            this.khochan2,
            this.khole2});
            this.gvChiTiet.GridControl = this.dgChiTiet;
            this.gvChiTiet.Name = "gvChiTiet";
            this.gvChiTiet.OptionsView.ShowAutoFilterRow = true;
            this.gvChiTiet.OptionsView.ShowGroupPanel = false;
            // 
            // sohd2
            // 
            this.sohd2.AppearanceHeader.Options.UseTextOptions = true;
            this.sohd2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sohd2.Caption = "gridColumn1";
            this.sohd2.FieldName = "sohd";
            this.sohd2.Name = "sohd2";
            this.sohd2.OptionsColumn.AllowEdit = false;
            // 
            // kyhieu2
            // 
            this.kyhieu2.AppearanceHeader.Options.UseTextOptions = true;
            this.kyhieu2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.kyhieu2.Caption = "gridColumn1";
            this.kyhieu2.FieldName = "kyhieu";
            this.kyhieu2.Name = "kyhieu2";
            this.kyhieu2.OptionsColumn.AllowEdit = false;
            // 
            // mahh
            // 
            this.mahh.AppearanceHeader.Options.UseTextOptions = true;
            this.mahh.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mahh.Caption = "Mã số";
            this.mahh.FieldName = "mahh";
            this.mahh.Name = "mahh";
            this.mahh.OptionsColumn.AllowEdit = false;
            this.mahh.Visible = true;
            this.mahh.VisibleIndex = 0;
            this.mahh.Width = 62;
            // 
            // tenhh
            // 
            this.tenhh.AppearanceHeader.Options.UseTextOptions = true;
            this.tenhh.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tenhh.Caption = "Tên thuốc / VTTH";
            this.tenhh.FieldName = "tenhh";
            this.tenhh.Name = "tenhh";
            this.tenhh.OptionsColumn.AllowEdit = false;
            this.tenhh.Visible = true;
            this.tenhh.VisibleIndex = 1;
            this.tenhh.Width = 286;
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
            this.dvt.Width = 45;
            // 
            // giavat
            // 
            this.giavat.AppearanceHeader.Options.UseTextOptions = true;
            this.giavat.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giavat.Caption = "Đơn giá";
            this.giavat.DisplayFormat.FormatString = "n2";
            this.giavat.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.giavat.FieldName = "giavat";
            this.giavat.Name = "giavat";
            this.giavat.OptionsColumn.AllowEdit = false;
            this.giavat.Visible = true;
            this.giavat.VisibleIndex = 3;
            this.giavat.Width = 60;
            // 
            // giaban
            // 
            this.giaban.AppearanceHeader.Options.UseTextOptions = true;
            this.giaban.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giaban.Caption = "gridColumn3";
            this.giaban.FieldName = "giaban";
            this.giaban.Name = "giaban";
            this.giaban.OptionsColumn.AllowEdit = false;
            // 
            // giabhyt
            // 
            this.giabhyt.AppearanceHeader.Options.UseTextOptions = true;
            this.giabhyt.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.giabhyt.Caption = "gridColumn2";
            this.giabhyt.FieldName = "giabhyt";
            this.giabhyt.Name = "giabhyt";
            this.giabhyt.OptionsColumn.AllowEdit = false;
            // 
            // handung
            // 
            this.handung.AppearanceHeader.Options.UseTextOptions = true;
            this.handung.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.handung.Caption = "gridColumn1";
            this.handung.FieldName = "handung";
            this.handung.Name = "handung";
            this.handung.OptionsColumn.AllowEdit = false;
            // 
            // visa
            // 
            this.visa.AppearanceHeader.Options.UseTextOptions = true;
            this.visa.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.visa.Caption = "gridColumn2";
            this.visa.FieldName = "visa";
            this.visa.Name = "visa";
            this.visa.OptionsColumn.AllowEdit = false;
            // 
            // solo
            // 
            this.solo.AppearanceHeader.Options.UseTextOptions = true;
            this.solo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.solo.Caption = "gridColumn1";
            this.solo.FieldName = "solo";
            this.solo.Name = "solo";
            this.solo.OptionsColumn.AllowEdit = false;
            // 
            // soluong
            // 
            this.soluong.AppearanceHeader.Options.UseTextOptions = true;
            this.soluong.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.soluong.Caption = "Số lượng";
            this.soluong.DisplayFormat.FormatString = "n2";
            this.soluong.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.soluong.FieldName = "soluong";
            this.soluong.Name = "soluong";
            this.soluong.OptionsColumn.AllowEdit = false;
            this.soluong.Visible = true;
            this.soluong.VisibleIndex = 4;
            this.soluong.Width = 51;
            // 
            // thanhtien2
            // 
            this.thanhtien2.AppearanceHeader.Options.UseTextOptions = true;
            this.thanhtien2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.thanhtien2.Caption = "Thành tiền";
            this.thanhtien2.DisplayFormat.FormatString = "n2";
            this.thanhtien2.FieldName = "thanhtien";
            this.thanhtien2.Name = "thanhtien2";
            this.thanhtien2.OptionsColumn.AllowEdit = false;
            this.thanhtien2.Visible = true;
            this.thanhtien2.VisibleIndex = 5;
            this.thanhtien2.Width = 116;
            // 
            // tutruc2
            // 
            this.tutruc2.AppearanceHeader.Options.UseTextOptions = true;
            this.tutruc2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tutruc2.Caption = "gridColumn1";
            this.tutruc2.FieldName = "tutruc";
            this.tutruc2.Name = "tutruc2";
            this.tutruc2.OptionsColumn.AllowEdit = false;
            // 
            // toatutruc2
            // 
            this.toatutruc2.AppearanceHeader.Options.UseTextOptions = true;
            this.toatutruc2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.toatutruc2.Caption = "gridColumn2";
            this.toatutruc2.FieldName = "toatutruc";
            this.toatutruc2.Name = "toatutruc2";
            this.toatutruc2.OptionsColumn.AllowEdit = false;
            // 
            // khochan2
            // 
            this.khochan2.AppearanceHeader.Options.UseTextOptions = true;
            this.khochan2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.khochan2.Caption = "gridColumn3";
            this.khochan2.FieldName = "khochan";
            this.khochan2.Name = "khochan2";
            this.khochan2.OptionsColumn.AllowEdit = false;
            // 
            // khole2
            // 
            this.khole2.AppearanceHeader.Options.UseTextOptions = true;
            this.khole2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.khole2.Caption = "gridColumn4";
            this.khole2.FieldName = "khole";
            this.khole2.Name = "khole2";
            this.khole2.OptionsColumn.AllowEdit = false;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.dgDanhSach);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(323, 391);
            this.groupControl1.TabIndex = 4;
            // 
            // dgDanhSach
            // 
            this.dgDanhSach.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgDanhSach.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.dgDanhSach.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.dgDanhSach.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.dgDanhSach.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.dgDanhSach.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.dgDanhSach.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.dgDanhSach.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.dgDanhSach.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.dgDanhSach.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.dgDanhSach.EmbeddedNavigator.TextStringFormat = "Dòng: {0:#,#} / {1:#,#}";
            this.dgDanhSach.Location = new System.Drawing.Point(2, 20);
            this.dgDanhSach.MainView = this.gvDanhSach;
            this.dgDanhSach.Name = "dgDanhSach";
            this.dgDanhSach.Size = new System.Drawing.Size(319, 369);
            this.dgDanhSach.TabIndex = 1;
            this.dgDanhSach.UseEmbeddedNavigator = true;
            this.dgDanhSach.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDanhSach});
            // 
            // gvDanhSach
            // 
            this.gvDanhSach.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.sohd,
            this.ngaylap,
            this.ngayhd,
            this.thanhtien,
            this.toatutruc,
            this.tutruc,
            this.kyhieu,
            this.kyhieutt,
            this.dain,
            this.nhanct,
            this.nguoinhan,
            this.khole,
            this.khochan});
            this.gvDanhSach.GridControl = this.dgDanhSach;
            this.gvDanhSach.Name = "gvDanhSach";
            this.gvDanhSach.OptionsView.ShowAutoFilterRow = true;
            this.gvDanhSach.OptionsView.ShowGroupPanel = false;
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
            this.sohd.Width = 87;
            // 
            // ngaylap
            // 
            this.ngaylap.AppearanceHeader.Options.UseTextOptions = true;
            this.ngaylap.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ngaylap.Caption = "Ngày lập";
            this.ngaylap.Name = "ngaylap";
            this.ngaylap.OptionsColumn.AllowEdit = false;
            // 
            // ngayhd
            // 
            this.ngayhd.AppearanceHeader.Options.UseTextOptions = true;
            this.ngayhd.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ngayhd.Caption = "Ngày";
            this.ngayhd.FieldName = "ngayhd";
            this.ngayhd.Name = "ngayhd";
            this.ngayhd.OptionsColumn.AllowEdit = false;
            this.ngayhd.Visible = true;
            this.ngayhd.VisibleIndex = 1;
            this.ngayhd.Width = 104;
            // 
            // thanhtien
            // 
            this.thanhtien.AppearanceHeader.Options.UseTextOptions = true;
            this.thanhtien.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.thanhtien.Caption = "Thành tiền";
            this.thanhtien.DisplayFormat.FormatString = "n2";
            this.thanhtien.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.thanhtien.FieldName = "thanhtien";
            this.thanhtien.Name = "thanhtien";
            this.thanhtien.OptionsColumn.AllowEdit = false;
            this.thanhtien.Visible = true;
            this.thanhtien.VisibleIndex = 2;
            this.thanhtien.Width = 82;
            // 
            // toatutruc
            // 
            this.toatutruc.AppearanceHeader.Options.UseTextOptions = true;
            this.toatutruc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.toatutruc.Caption = "Toa tủ trực";
            this.toatutruc.FieldName = "toatutruc";
            this.toatutruc.Name = "toatutruc";
            this.toatutruc.OptionsColumn.AllowEdit = false;
            // 
            // tutruc
            // 
            this.tutruc.AppearanceHeader.Options.UseTextOptions = true;
            this.tutruc.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tutruc.Caption = "Tủ trực";
            this.tutruc.FieldName = "tutruc";
            this.tutruc.Name = "tutruc";
            this.tutruc.OptionsColumn.AllowEdit = false;
            // 
            // kyhieu
            // 
            this.kyhieu.AppearanceHeader.Options.UseTextOptions = true;
            this.kyhieu.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.kyhieu.Caption = "Ký hiệu";
            this.kyhieu.FieldName = "kyhieu";
            this.kyhieu.Name = "kyhieu";
            this.kyhieu.OptionsColumn.AllowEdit = false;
            // 
            // kyhieutt
            // 
            this.kyhieutt.AppearanceHeader.Options.UseTextOptions = true;
            this.kyhieutt.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.kyhieutt.Caption = "Ký hiệu TT";
            this.kyhieutt.FieldName = "kyhieutt";
            this.kyhieutt.Name = "kyhieutt";
            this.kyhieutt.OptionsColumn.AllowEdit = false;
            // 
            // dain
            // 
            this.dain.AppearanceHeader.Options.UseTextOptions = true;
            this.dain.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dain.Caption = "Đã in";
            this.dain.FieldName = "dain";
            this.dain.Name = "dain";
            this.dain.OptionsColumn.AllowEdit = false;
            // 
            // nhanct
            // 
            this.nhanct.AppearanceHeader.Options.UseTextOptions = true;
            this.nhanct.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nhanct.Caption = "Nhận CT";
            this.nhanct.FieldName = "nhanct";
            this.nhanct.Name = "nhanct";
            this.nhanct.OptionsColumn.AllowEdit = false;
            // 
            // nguoinhan
            // 
            this.nguoinhan.AppearanceHeader.Options.UseTextOptions = true;
            this.nguoinhan.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nguoinhan.Caption = "Người nhận";
            this.nguoinhan.FieldName = "nguoinhan";
            this.nguoinhan.Name = "nguoinhan";
            this.nguoinhan.OptionsColumn.AllowEdit = false;
            this.nguoinhan.Visible = true;
            this.nguoinhan.VisibleIndex = 3;
            this.nguoinhan.Width = 82;
            // 
            // khole
            // 
            this.khole.AppearanceHeader.Options.UseTextOptions = true;
            this.khole.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.khole.Caption = "Kho lẻ";
            this.khole.FieldName = "khole";
            this.khole.Name = "khole";
            this.khole.OptionsColumn.AllowEdit = false;
            // 
            // khochan
            // 
            this.khochan.AppearanceHeader.Options.UseTextOptions = true;
            this.khochan.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.khochan.Caption = "Kho chẵn";
            this.khochan.FieldName = "khochan";
            this.khochan.Name = "khochan";
            this.khochan.OptionsColumn.AllowEdit = false;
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
            this.emptySpaceItem2,
            this.layoutControlItem8,
            this.layoutControlItem9});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(991, 441);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(412, 395);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(559, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.groupControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(327, 395);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.groupControl2;
            this.layoutControlItem2.Location = new System.Drawing.Point(327, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(644, 371);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnReceive;
            this.layoutControlItem3.Location = new System.Drawing.Point(76, 395);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(104, 26);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.btnReturns;
            this.layoutControlItem4.Location = new System.Drawing.Point(180, 395);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(95, 26);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.btnPrint;
            this.layoutControlItem5.Location = new System.Drawing.Point(275, 395);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(69, 26);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.btnClose;
            this.layoutControlItem6.Location = new System.Drawing.Point(344, 395);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(68, 26);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.btnUpdate;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 395);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(76, 26);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(621, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(350, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.txtSoHD;
            this.layoutControlItem8.Location = new System.Drawing.Point(327, 0);
            this.layoutControlItem8.MinSize = new System.Drawing.Size(106, 24);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(188, 24);
            this.layoutControlItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem8.Text = "Số HĐ: ";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(49, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.dNgaylap;
            this.layoutControlItem9.Location = new System.Drawing.Point(515, 0);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(106, 24);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(106, 24);
            this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.Text = "Ngày lập: ";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(49, 13);
            // 
            // dNgaylap
            // 
            this.dNgaylap.EditValue = null;
            this.dNgaylap.Location = new System.Drawing.Point(579, 12);
            this.dNgaylap.Name = "dNgaylap";
            this.dNgaylap.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions1)});
            this.dNgaylap.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dNgaylap.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dNgaylap.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dNgaylap.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.dNgaylap.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dNgaylap.Properties.Mask.EditMask = "dd/MM/yyyy";
            this.dNgaylap.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.dNgaylap.Properties.ReadOnly = true;
            this.dNgaylap.Size = new System.Drawing.Size(50, 20);
            this.dNgaylap.StyleController = this.layoutControl1;
            this.dNgaylap.TabIndex = 12;
            // 
            // xfrmTT_NhapTuTruc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 441);
            this.Controls.Add(this.layoutControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "xfrmTT_NhapTuTruc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nhập tủ trực";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.xfrmTT_NhapTuTruc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSoHD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgChiTiet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvChiTiet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDanhSach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDanhSach)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dNgaylap.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dNgaylap.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.GridControl dgChiTiet;
        private DevExpress.XtraGrid.Views.Grid.GridView gvChiTiet;
        private DevExpress.XtraGrid.Columns.GridColumn mahh;
        private DevExpress.XtraGrid.Columns.GridColumn tenhh;
        private DevExpress.XtraGrid.Columns.GridColumn dvt;
        private DevExpress.XtraGrid.Columns.GridColumn giavat;
        private DevExpress.XtraGrid.GridControl dgDanhSach;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDanhSach;
        private DevExpress.XtraGrid.Columns.GridColumn sohd;
        private DevExpress.XtraGrid.Columns.GridColumn ngayhd;
        private DevExpress.XtraGrid.Columns.GridColumn thanhtien;
        private DevExpress.XtraGrid.Columns.GridColumn nguoinhan;
        private DevExpress.XtraGrid.Columns.GridColumn soluong;
        private DevExpress.XtraGrid.Columns.GridColumn thanhtien2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnReturns;
        private DevExpress.XtraEditors.SimpleButton btnReceive;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraGrid.Columns.GridColumn ngaylap;
        private DevExpress.XtraGrid.Columns.GridColumn toatutruc;
        private DevExpress.XtraGrid.Columns.GridColumn tutruc;
        private DevExpress.XtraGrid.Columns.GridColumn kyhieu;
        private DevExpress.XtraGrid.Columns.GridColumn kyhieutt;
        /// <summary>
        /// dain and nhanct are hidden columns that SetRowCellValue sets to 0 or 1 after a
        /// successful return or accept.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn dain;
        private DevExpress.XtraGrid.Columns.GridColumn nhanct;
        private DevExpress.XtraGrid.Columns.GridColumn khole;
        private DevExpress.XtraGrid.Columns.GridColumn khochan;
        /// <summary>
        /// Detail columns ending in 2 map to the same field names as the list columns without the
        /// suffix, but they read from the item table.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn sohd2;
        private DevExpress.XtraGrid.Columns.GridColumn kyhieu2;
        private DevExpress.XtraGrid.Columns.GridColumn giaban;
        private DevExpress.XtraGrid.Columns.GridColumn giabhyt;
        private DevExpress.XtraGrid.Columns.GridColumn handung;
        private DevExpress.XtraGrid.Columns.GridColumn visa;
        private DevExpress.XtraGrid.Columns.GridColumn solo;
        private DevExpress.XtraGrid.Columns.GridColumn tutruc2;
        private DevExpress.XtraGrid.Columns.GridColumn toatutruc2;
        private DevExpress.XtraGrid.Columns.GridColumn khochan2;
        private DevExpress.XtraGrid.Columns.GridColumn khole2;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        /// <summary>
        /// Its text is the voucher number that every button action and each item reload uses.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtSoHD;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        /// <summary>
        /// Bound to the ngayhd column, not ngaylap. Its value becomes the ngaynhap date on the
        /// printed slip.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dNgaylap;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
    }
}
