/*
 * Receives the department's slips of one month into the reagent stock. The upper grid lists the
 * month's slips and the lower grid shows the lines of the current slip, filtered from one table of
 * all the month's lines loaded together with the slips. Receiving checks that the slip was not
 * already received and that every reagent on it has a conversion before booking it, then reloads
 * both lists. The printed slip is the lower grid as it is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// "Nhập kho": the slips the pharmacy issued to the department in the month ('xkp' lines of pshdxn) and their
    /// lines; receiving a slip (PsTonKhoXNAdapter.Insert) books its lines into the reagent stock in test units.
    /// </summary>
    public class FrmNhapKho : Form
    {
        private readonly string manv, tenSYT, tenBV, tendv, madv, thangKT, namKT;
        private readonly bool bLicense;
        private readonly PsHDXNAdapter objPsHDXNAdapter = new PsHDXNAdapter();
        private readonly ChungTuAdapter objChungTuAdapter = new ChungTuAdapter();
        private readonly PsTonKhoXNAdapter objPsTonKhoXNAdapter = new PsTonKhoXNAdapter();
        private readonly DataGridView grdChungTu, grdHoaChat;
        /// <summary>
        /// All lines of the month's slips, loaded at once and filtered per slip by ShowHoaChat.
        /// </summary>
        private DataTable dtHoaChat;

        public FrmNhapKho(string manv, string tenSYT, string tenBV, string tendv, string madv, string thangKT, string namKT, bool bLicense)
        {
            this.manv = manv; this.tenSYT = tenSYT; this.tenBV = tenBV; this.tendv = tendv; this.madv = madv;
            this.thangKT = thangKT; this.namKT = namKT; this.bLicense = bLicense;
            Name = "FrmNhapKho";
            Text = "Nhập kho";
            Size = new Size(1000, 600);

            SplitContainer split = KhoUI.Split(this, Orientation.Horizontal);
            grdChungTu = KhoUI.Grid(split.Panel1, "grdChungTu", "sohd|Số chứng từ|130", "ngayhd|Ngày xuất|90|dd/MM/yyyy", "tendv|Đơn vị|160",
                "tongtien|Thành tiền|110|#,##0", "nhanct|Đã nhận|60", "ngaylap|Ngày nhận|90|dd/MM/yyyy", "hoten|Người nhận|150");
            grdHoaChat = KhoUI.Grid(split.Panel2, "grdHoaChat", "mahh|Mã|80", "tenhh|Tên hóa chất|200", "dvt|ĐVT|60", "handung|Hạn dùng|70",
                "soluong|Số lượng|70|#,##0.##", "giaban|Đơn giá|90|#,##0.##", "thanhtien|Thành tiền|100|#,##0", "dungluong|Quy đổi|60|#,##0.##",
                "dvtxn|ĐVT XN|60", "tongdungluong|SL quy đổi|80|#,##0.##");
            // Every change of slip filters the lines again.
            grdChungTu.SelectionChanged += delegate { ShowHoaChat(); };

            FlowLayoutPanel bar = KhoUI.Bar(this, 1);
            KhoUI.Label(bar, "Chứng từ xuất cho khoa tháng " + thangKT + "/" + namKT);
            KhoUI.Button(bar, "btnLamMoi", "Làm mới", delegate { LoadData(); });
            KhoUI.Button(bar, "btnNhan", "Nhận chứng từ", btnNhan_Click);
            KhoUI.Button(bar, "btnIn", "In", delegate
            {
                DataRow dr = KhoUI.Current(grdChungTu);
                // The subtitle names the current slip and month; with no slip current it is left
                // empty.
                KhoUI.Print(tenSYT, tenBV, tendv, "Phiếu nhập kho", dr == null ? "" : "Số chứng từ: " + dr["sohd"] + " - Tháng " + thangKT + "/" + namKT, grdHoaChat, "");
            });
            Load += delegate { LoadData(); };
        }

        private void LoadData()
        {
            try
            {
                // Setting the slips can fire SelectionChanged before the lines below are reloaded,
                // so ShowHoaChat is called again once both are in place.
                grdChungTu.DataSource = objPsHDXNAdapter.GetChungTuXN(madv, thangKT, namKT);
                dtHoaChat = objPsHDXNAdapter.GetDataXN(madv, thangKT, namKT);
                ShowHoaChat();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy danh sách chứng từ!", ex);
            }
        }

        private void ShowHoaChat()
        {
            DataRow dr = KhoUI.Current(grdChungTu);
            // Before the first load there are no lines to show.
            if (dtHoaChat == null) return;
            // The slip number is quoted with single quotes doubled; with no current slip the
            // filter is on an empty number, which leaves the lines grid empty.
            DataView dv = new DataView(dtHoaChat) { RowFilter = "sohd = '" + (dr == null ? "" : dr["sohd"].ToString().Replace("'", "''")) + "'" };
            grdHoaChat.DataSource = dv;
        }

        private void btnNhan_Click(object sender, EventArgs e)
        {
            DataRow dr = KhoUI.Current(grdChungTu);
            if (dr == null) return;
            string sohd = dr["sohd"].ToString();
            try
            {
                // A result of 1 means the slip was already received, so it is not booked twice.
                if (objChungTuAdapter.NhanChungTu(sohd, madv, thangKT, namKT) == 1)
                {
                    MsgBoxAdv.Warning("Chứng từ " + sohd + " đã được nhận!");
                    return;
                }
                // A reagent without a conversion would be booked with no quantity.
                DataTable dtKhac = objPsHDXNAdapter.GetKhac(sohd, madv, thangKT, namKT);
                // Every unconverted reagent is listed by code and name, and nothing is booked
                // until all have a conversion.
                if (dtKhac.Rows.Count > 0)
                {
                    string ds = "";
                    foreach (DataRow r in dtKhac.Rows) ds += "\n" + r["mahh"] + " - " + r["tenhh"];
                    MsgBoxAdv.Warning("Các hóa chất sau chưa quy đổi (Danh mục hóa chất):" + ds);
                    return;
                }
                // Booking is followed by a reload so the slip shows as received.
                objPsTonKhoXNAdapter.Insert(sohd, madv, manv, thangKT, namKT);
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi nhận chứng từ!", ex);
            }
        }
    }
}
