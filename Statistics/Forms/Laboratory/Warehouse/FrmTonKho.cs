/*
 * Shows the month's reagent stock by lot together with the counted stock, and lets an admin-group
 * user type counted quantities and save them. LoadData fetches the rows for the picked period,
 * remembers that period in thang and nam, and sums price times counted stock into tongTienTT. Lưu
 * sends the edited table, that period and that total to Update, then reloads. The total sent is
 * the one computed at the last load, before any edits made since.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// "Tồn kho": the reagent stock of a month by lot (PsTonKhoXNAdapter.GetDataBy), with the counted stock
    /// ("tồn thực tế"), which a user of the admin group may enter and save (Update, logged).
    /// </summary>
    public class FrmTonKho : Form
    {
        private readonly DateTime ngayLV;
        private readonly string tenSYT, tenBV, tendv, hoten, taikhoan, tenmay;
        /// <summary>
        /// quyenUserInAdminGroup both makes tontt editable and enables the Lưu button.
        /// </summary>
        private readonly bool quyenUserInAdminGroup, bLicense;
        private readonly PsTonKhoXNAdapter objPsTonKhoXNAdapter = new PsTonKhoXNAdapter();
        private readonly DataGridView grdTonKho;
        private readonly ComboBox cboThang;
        private readonly NumericUpDown numNam;
        private string thang, nam;
        /// <summary>
        /// The sum of dongia × tontt over all rows, taken at the last successful load.
        /// </summary>
        private decimal tongTienTT;

        public FrmTonKho(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string hoten, bool quyenUserInAdminGroup, string taikhoan, string tenmay, bool bLicense)
        {
            this.ngayLV = ngayLV; this.tenSYT = tenSYT; this.tenBV = tenBV; this.tendv = tendv; this.hoten = hoten;
            this.quyenUserInAdminGroup = quyenUserInAdminGroup; this.taikhoan = taikhoan; this.tenmay = tenmay; this.bLicense = bLicense;
            Name = "FrmTonKho";
            Text = "Tồn kho";
            Size = new Size(1100, 600);

            grdTonKho = KhoUI.Grid(this, "grdTonKho", "mahh|Mã|70", "tenhh|Tên hóa chất|180", "dvt|ĐVT|50", "handung|Hạn dùng|70", "solo|Số lô|70",
                "dongiaxn|Đơn giá|80|#,##0.##", "tondau|Tồn đầu|70|#,##0.##", "nhap|Nhập|70|#,##0.##", "xuat|Xuất|70|#,##0.##",
                "toncuoi|Tồn cuối|70|#,##0.##", "thanhtienss|Thành tiền|90|#,##0", "tontt|Tồn thực tế|80|#,##0.##" + (quyenUserInAdminGroup ? "|*" : ""),
                "thua|Thừa|60|#,##0.##", "thieu|Thiếu|60|#,##0.##");

            FlowLayoutPanel bar = KhoUI.Bar(this, 1);
            KhoUI.Ky(bar, thangKT, namKT, out cboThang, out numNam);
            KhoUI.Button(bar, "btnXem", "Xem", delegate { LoadData(); });
            KhoUI.Button(bar, "btnLuu", "Lưu tồn thực tế", btnLuu_Click).Enabled = quyenUserInAdminGroup;
            KhoUI.Button(bar, "btnIn", "In", delegate
            {
                KhoUI.Print(tenSYT, tenBV, tendv, "Báo cáo tồn kho hóa chất", "Tháng " + thang + "/" + nam, grdTonKho, hoten);
            });
            // Each load replaces the grid's table, so counts typed but not saved are lost.
            Load += delegate { LoadData(); };
        }

        private void LoadData()
        {
            thang = (string)cboThang.SelectedItem;
            nam = numNam.Value.ToString();
            try
            {
                DataTable dt = objPsTonKhoXNAdapter.GetDataBy(thang, nam);
                grdTonKho.DataSource = dt;
                tongTienTT = TongTienTT(dt);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy tồn kho!", ex);
            }
        }

        private static decimal TongTienTT(DataTable dt)
        {
            decimal tong = 0;
            // Reads dongia from the table, not the dongiaxn shown in the grid. An empty price or
            // count adds 0 through Dec, so rows of 10,000×3 and 5,000×empty give 30,000.
            foreach (DataRow dr in dt.Rows) tong += KhoUI.Dec(dr["dongia"]) * KhoUI.Dec(dr["tontt"]);
            return tong;
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            DataTable dt = KhoUI.Commit(grdTonKho);
            if (dt == null) return;
            try
            {
                // thang and nam come from the last load, so the save targets the period whose rows
                // are shown even if the pickers have changed since.
                objPsTonKhoXNAdapter.Update(dt, thang, nam, taikhoan, tenmay, tongTienTT);
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu tồn thực tế!", ex);
            }
        }
    }
}
