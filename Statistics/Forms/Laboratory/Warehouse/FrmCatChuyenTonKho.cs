/*
 * Dialog that carries one month's reagent stock into the month after it. The user picks a month
 * and a year and whether to carry the booked or the counted stock; the button works out the next
 * month, stops when the chosen month has no stock, asks for confirmation, then checks whether the
 * next month already has stock rows and passes that to one of the two adapter calls. The account
 * and machine name, with the action and its description, go into each call. Every failure is shown
 * in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// "Cắt chuyển tồn kho": carries a month's closing reagent stock, as booked (toncuoi) or as counted (tontt), into
    /// the next month's opening stock (PsTonKhoXNAdapter.ChuyenThangSoSach / ChuyenThangThucTe). When the next month
    /// already has stock rows, their opening stock is replaced; otherwise the rows are made.
    /// </summary>
    public class FrmCatChuyenTonKho : Form
    {
        /// <summary>
        /// Passed with each carry-over call together with the action and its description.
        /// </summary>
        private readonly string taikhoan, tenmay;
        private readonly PsTonKhoXNAdapter objPsTonKhoXNAdapter = new PsTonKhoXNAdapter();
        private readonly ComboBox cboThang, cboNam;
        private readonly RadioButton optSoSach, optThucTe;

        public FrmCatChuyenTonKho(string thangKT, string taikhoan, string tenmay)
        {
            this.taikhoan = taikhoan; this.tenmay = tenmay;
            Name = "FrmCatChuyenTonKho";
            Text = "Cắt chuyển tồn kho";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 105);

            FlowLayoutPanel bar = KhoUI.Bar(this, 3);
            KhoUI.Label(bar, "Chuyển tồn cuối tháng");
            cboThang = new ComboBox { Name = "cboThang", DropDownStyle = ComboBoxStyle.DropDownList, Width = 50 };
            for (int i = 1; i <= 12; i++) cboThang.Items.Add(i.ToString("00"));
            // Selects only when thangKT matches one of the "01".."12" items; otherwise no month is
            // selected and the button asks for one.
            cboThang.SelectedItem = thangKT;
            bar.Controls.Add(cboThang);
            KhoUI.Label(bar, "năm");
            // The accounting years (current.thangkt); the year of the server's date when there are none.
            cboNam = new ComboBox { Name = "cboNam", Width = 65 };
            foreach (DataRow dr in new LORDELIX.BLLCLS.ThangKT().GetThangKT().Rows) cboNam.Items.Add(dr["name"].ToString());
            // The last year listed is shown; the box is editable, so a typed year is checked with
            // TryParse on the click.
            cboNam.Text = cboNam.Items.Count > 0 ? cboNam.Items[cboNam.Items.Count - 1].ToString() : LibraryApp.ClsOtherMethods.GetDateTimeSystem().Year.ToString();
            bar.Controls.Add(cboNam);
            bar.SetFlowBreak(cboNam, true);
            optSoSach = new RadioButton { Name = "optSoSach", Text = "Theo tồn sổ sách", AutoSize = true, Checked = true };
            optThucTe = new RadioButton { Name = "optThucTe", Text = "Theo tồn thực tế", AutoSize = true };
            bar.Controls.Add(optSoSach);
            bar.Controls.Add(optThucTe);
            bar.SetFlowBreak(optThucTe, true);
            KhoUI.Button(bar, "btnThucHien", "Thực hiện", btnThucHien_Click);
            KhoUI.Button(bar, "btnDong", "Đóng", delegate { Close(); });
        }

        private void btnThucHien_Click(object sender, EventArgs e)
        {
            int nam;
            // A missing month or a year that isn't a number stops before any database call.
            if (cboThang.SelectedItem == null || !int.TryParse(cboNam.Text, out nam))
            {
                MsgBoxAdv.Warning("Chọn tháng, năm cần chuyển!");
                return;
            }
            // Adding a month to the 1st of the chosen month handles the year change: month 12 of
            // year N gives month 01 of year N + 1.
            DateTime sau = new DateTime(nam, int.Parse((string)cboThang.SelectedItem), 1).AddMonths(1);
            // Both months are two-digit strings, the chosen one from the combo's items and the
            // next one from "MM".
            string thanght = (string)cboThang.SelectedItem, namht = nam.ToString(), thangkc = sau.ToString("MM"), namkc = sau.Year.ToString();
            try
            {
                // With no stock rows in the chosen month there is nothing to carry.
                if (!objPsTonKhoXNAdapter.Exists(thanght, namht))
                {
                    MsgBoxAdv.Warning("Tháng " + thanght + "/" + namht + " chưa có tồn kho!");
                    return;
                }
                string tacvu = optSoSach.Checked ? "Cắt chuyển tồn kho sổ sách" : "Cắt chuyển tồn kho thực tế";
                string noidung = "Tháng " + thanght + "/" + namht + " --> " + thangkc + "/" + namkc;
                // Cancelling leaves both months unchanged.
                if (!MsgBoxAdv.Confirm(tacvu + ": " + noidung + "?")) return;
                // true: the next month has no stock rows yet (start); false: carry into the rows it has.
                bool batDau = !objPsTonKhoXNAdapter.Exists(thangkc, namkc);
                // The option picks which closing figure is carried; both calls get the same
                // months, user, log texts and start flag.
                if (optSoSach.Checked)
                    objPsTonKhoXNAdapter.ChuyenThangSoSach(thanght, namht, thangkc, namkc, taikhoan, tenmay, tacvu, noidung, batDau);
                else
                    objPsTonKhoXNAdapter.ChuyenThangThucTe(thanght, namht, thangkc, namkc, taikhoan, tenmay, tacvu, noidung, batDau);
                // Shown only when the chosen call returns without an exception.
                MsgBoxAdv.Information("Đã chuyển tồn kho: " + noidung + ".");
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi cắt chuyển tồn kho!", ex);
            }
        }
    }
}
