/*
 * Shows a month's opening stock, receipts, issues and closing stock of reagents in a read-only
 * grid and prints it. The rows come from PsTonKhoXNAdapter.GetNhapXuatTon for the month and year
 * picked in the bar. LoadData runs on Load and on Xem, and it stores the period it read in thang
 * and nam, so the print's subtitle names the period that was last loaded, not whatever the pickers
 * show at print time.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Nhập - Xuất - Tồn": opening stock, receipts, issues and closing stock of a month, by lot and price,
    /// in quantities and amounts (PsTonKhoXNAdapter.GetNhapXuatTon).</summary>
    public class FrmNhapXuatTon : Form
    {
        private readonly DateTime ngayLV;
        private readonly string tendv, hoten, tenSYT, tenBV;
        private readonly bool bLicense;
        private readonly PsTonKhoXNAdapter objPsTonKhoXNAdapter = new PsTonKhoXNAdapter();
        private readonly DataGridView grdNXT;
        private readonly ComboBox cboThang;
        private readonly NumericUpDown numNam;
        /// <summary>
        /// Period of the last load. These are set before the fetch, so after a failed load they
        /// name the period tried while the grid still holds the earlier rows.
        /// </summary>
        private string thang, nam;

        public FrmNhapXuatTon(string thangKT, string namKT, DateTime ngayLV, string tendv, string hoten, string tenSYT, string tenBV, bool bLicense)
        {
            this.ngayLV = ngayLV; this.tendv = tendv; this.hoten = hoten; this.tenSYT = tenSYT; this.tenBV = tenBV; this.bLicense = bLicense;
            Name = "FrmNhapXuatTon";
            Text = "Nhập - Xuất - Tồn";
            Size = new Size(1100, 600);

            // No column spec ends in "|*", so every column is read-only. The specs with a fourth
            // part are right-aligned and formatted with it.
            grdNXT = KhoUI.Grid(this, "grdNXT", "mahh|Mã|70", "tenhh|Tên hóa chất|180", "dvt|ĐVT|50", "handung|Hạn dùng|70", "dongiaxn|Đơn giá|70|#,##0.##",
                "tondau|Tồn đầu|60|#,##0.##", "tt_tondau|Tiền tồn đầu|80|#,##0", "nhap|Nhập|60|#,##0.##", "tt_nhap|Tiền nhập|80|#,##0",
                "xuat|Xuất|60|#,##0.##", "tt_xuat|Tiền xuất|80|#,##0", "toncuoi|Tồn cuối|60|#,##0.##", "tt_toncuoi|Tiền tồn cuối|80|#,##0");

            FlowLayoutPanel bar = KhoUI.Bar(this, 1);
            KhoUI.Ky(bar, thangKT, namKT, out cboThang, out numNam);
            KhoUI.Button(bar, "btnXem", "Xem", delegate { LoadData(); });
            KhoUI.Button(bar, "btnIn", "In", delegate
            {
                KhoUI.Print(tenSYT, tenBV, tendv, "Báo cáo nhập - xuất - tồn hóa chất", "Tháng " + thang + "/" + nam, grdNXT, hoten);
            });
            Load += delegate { LoadData(); };
        }

        private void LoadData()
        {
            // SelectedItem is one of the "01".."12" strings KhoUI.Ky adds, or null if the month
            // passed in was not one of them.
            thang = (string)cboThang.SelectedItem;
            nam = numNam.Value.ToString();
            try
            {
                grdNXT.DataSource = objPsTonKhoXNAdapter.GetNhapXuatTon(thang, nam);
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy nhập - xuất - tồn!", ex);
            }
        }
    }
}
