/*
 * Lets the department return reagents to its issuing store. LoadData fills three grids: the
 * reagent stock totals with a column for the quantity to send, the department's return slips of
 * the accounting month, and the lines of those slips filtered to the selected one. Saving checks
 * each quantity against stock, spreads it over lots, numbers the slip and inserts it, then
 * reloads. Deleting a slip the store has not received passes its shown lines to UpdateDelete.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// "Xuất điều về": sends reagents in stock back to the department's issuing store. The quantity typed per
    /// reagent (in the pharmacy's unit) is taken from its lots in stock order (GetTonKhoDieuVeCT) and saved as one
    /// 'nls' slip of kyhieu XN (ChungTuAdapter.Insert), which issues it from the stock; a slip the store has not
    /// received yet can be cancelled (UpdateDelete), which puts the quantities back.
    /// </summary>
    public class FrmXuatDieuVe : Form
    {
        /// <summary>
        /// The slip symbol used both when inserting slips and when listing them.
        /// </summary>
        private const string KYHIEU = "XN";
        private readonly DateTime ngayLV;
        private readonly string tenSYT, tenBV, tendv, madv, maphong, manv, taikhoan, tenmay, thangKT, namKT, makho;
        private readonly bool bLicense;
        private readonly PsTonKhoXNAdapter objPsTonKhoXNAdapter = new PsTonKhoXNAdapter();
        private readonly ChungTuAdapter objChungTuAdapter = new ChungTuAdapter();
        private readonly PsHDXNAdapter objPsHDXNAdapter = new PsHDXNAdapter();
        private readonly DataGridView grdTonKho, grdChungTu, grdChiTiet;
        private readonly TextBox txtGhiChu;
        /// <summary>
        /// Lines of every return slip of the department in the month. ShowChiTiet filters a view
        /// over this table, so changing the selected slip needs no new fetch.
        /// </summary>
        private DataTable dtChiTiet;

        public FrmXuatDieuVe(DateTime ngayLV, string tenSYT, string tenBV, string tendv, string madv, string maphong, string manv, string taikhoan, string tenmay, string thangKT, string namKT, bool bLicense)
        {
            this.ngayLV = ngayLV; this.tenSYT = tenSYT; this.tenBV = tenBV; this.tendv = tendv; this.madv = madv; this.maphong = maphong;
            this.manv = manv; this.taikhoan = taikhoan; this.tenmay = tenmay; this.thangKT = thangKT; this.namKT = namKT; this.bLicense = bLicense;
            // The store code is looked up once from the department and passed as both store codes
            // to Insert.
            makho = new LORDELIX.BLLCLS.DonVi().GetKhoCP(madv);
            Name = "FrmXuatDieuVe";
            Text = "Xuất điều về";
            Size = new Size(1000, 650);

            SplitContainer split = KhoUI.Split(this, Orientation.Horizontal);
            grdTonKho = KhoUI.Grid(split.Panel1, "grdTonKho", "mahh|Mã|80", "tenhh|Tên hóa chất|220", "dvt|ĐVT|60", "soluong|Tồn|80|#,##0.##",
                "soluongxn|Tồn (ĐVT XN)|90|#,##0.##", "xuat|Số lượng xuất|100|#,##0.##|*");
            SplitContainer split2 = KhoUI.Split(split.Panel2, Orientation.Vertical);
            // nhanct is read by Xóa, where 1 means the store has received the slip.
            grdChungTu = KhoUI.Grid(split2.Panel1, "grdChungTu", "sohd|Số phiếu|130", "ngayhd|Ngày|90|dd/MM/yyyy", "nhanct|Kho đã nhận|80", "ghichu|Ghi chú|150");
            grdChiTiet = KhoUI.Grid(split2.Panel2, "grdChiTiet", "mahh|Mã|70", "tenhh|Tên hóa chất|170", "dvt|ĐVT|50", "handung|Hạn dùng|70",
                "soluong|Số lượng|70|#,##0.##", "dongia|Đơn giá|80|#,##0.##", "thanhtien|Thành tiền|90|#,##0");
            grdChungTu.SelectionChanged += delegate { ShowChiTiet(); };

            FlowLayoutPanel bar = KhoUI.Bar(this, 1);
            KhoUI.Label(bar, "Tháng " + thangKT + "/" + namKT + "   Ghi chú");
            txtGhiChu = new TextBox { Name = "txtGhiChu", Width = 250 };
            bar.Controls.Add(txtGhiChu);
            KhoUI.Button(bar, "btnLuu", "Lưu phiếu xuất", btnLuu_Click);
            KhoUI.Button(bar, "btnXoa", "Xóa phiếu", btnXoa_Click);
            KhoUI.Button(bar, "btnLamMoi", "Làm mới", delegate { LoadData(); });
            KhoUI.Button(bar, "btnIn", "In phiếu", delegate
            {
                DataRow dr = KhoUI.Current(grdChungTu);
                // With no slip selected the subtitle is empty, and the print shows whatever lines
                // grdChiTiet holds.
                KhoUI.Print(tenSYT, tenBV, tendv, "Phiếu xuất điều về", dr == null ? "" : "Số phiếu: " + dr["sohd"] + " - Ngày " + string.Format("{0:dd/MM/yyyy}", dr["ngayhd"]), grdChiTiet, "");
            });
            Load += delegate { LoadData(); };
        }

        private void LoadData()
        {
            try
            {
                DataTable dt = objPsTonKhoXNAdapter.GetTonKhoDieuVeTH(thangKT, namKT, "('')");
                // The typed-quantity column is recreated empty on every load, so quantities typed
                // earlier are cleared.
                dt.Columns.Add("xuat", typeof(decimal));
                grdTonKho.DataSource = dt;
                DataTable dtCT = objChungTuAdapter.GetChungTuXuatDieuVe(thangKT, namKT, KYHIEU);
                // Quotes in madv are doubled so they cannot break the filter expression.
                dtCT.DefaultView.RowFilter = "madv = '" + madv.Replace("'", "''") + "'";
                grdChungTu.DataSource = dtCT.DefaultView;
                dtChiTiet = objPsHDXNAdapter.GetXuatDieuVe(madv, thangKT, namKT);
                // Called explicitly because the SelectionChanged raised when grdChungTu is bound
                // comes before dtChiTiet is fetched. At that point ShowChiTiet returns early, or
                // filters the previous lines.
                ShowChiTiet();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy tồn kho!", ex);
            }
        }

        private void ShowChiTiet()
        {
            if (dtChiTiet == null) return;
            DataRow dr = KhoUI.Current(grdChungTu);
            // With no slip selected, the filter is on an empty number.
            grdChiTiet.DataSource = new DataView(dtChiTiet) { RowFilter = "sohd = '" + (dr == null ? "" : dr["sohd"].ToString().Replace("'", "''")) + "'" };
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            DataTable dtTon = KhoUI.Commit(grdTonKho);
            // A DBNull or zero quantity fails "xuat > 0", so those rows are not sent.
            DataRow[] chon = dtTon.Select("xuat > 0");
            if (chon.Length == 0)
            {
                MsgBoxAdv.Warning("Chưa nhập số lượng xuất!");
                return;
            }
            foreach (DataRow dr in chon)
                if (KhoUI.Dec(dr["xuat"]) > KhoUI.Dec(dr["soluong"]))
                {
                    MsgBoxAdv.Warning("Số lượng xuất của " + dr["tenhh"] + " lớn hơn số tồn!");
                    return;
                }
            try
            {
                // The slip's lines: each reagent's quantity spread over its lots, in the order the stock issues them.
                DataTable dtLo = objPsTonKhoXNAdapter.GetTonKhoDieuVeCT(thangKT, namKT);
                DataTable dt = new DataTable();
                foreach (string c in new[] { "mahh", "solo", "handung" }) dt.Columns.Add(c);
                foreach (string c in new[] { "soluong", "soluongxn", "dongia", "stt" }) dt.Columns.Add(c, typeof(decimal));
                decimal thanhtien = 0;
                foreach (DataRow dr in chon)
                {
                    decimal con = KhoUI.Dec(dr["xuat"]);
                    // Lots of the same mahh that still have stock, taken in the order dtLo returns
                    // them.
                    foreach (DataRow lo in dtLo.Rows.Cast<DataRow>().Where(r => r["mahh"].ToString() == dr["mahh"].ToString() && KhoUI.Dec(r["toncuoi"]) > 0))
                    {
                        decimal ton = KhoUI.Dec(lo["toncuoi_duoc"]);
                        // Trace: asking for 7 over lots holding 5 and 4 takes all 5 from the first
                        // lot (con becomes 2), then 2 from the second (con becomes 0), and the
                        // loop stops.
                        decimal sl = Math.Min(con, ton);
                        // A lot taken whole sends its recorded toncuoi. A partial take converts
                        // with dungluong instead, so 2 units with dungluong 100 give 200.
                        decimal slxn = sl == ton ? KhoUI.Dec(lo["toncuoi"]) : sl * KhoUI.Dec(lo["dungluong"]);
                        // stt numbers the lines from 1 across all reagents on the slip.
                        dt.Rows.Add(lo["mahh"], lo["solo"], lo["handung"], sl, slxn, lo["dongia"], dt.Rows.Count + 1);
                        // The slip amount sums sl × dongia and is rounded to whole units when
                        // inserted.
                        thanhtien += sl * KhoUI.Dec(lo["dongia"]);
                        con -= sl;
                        // If the lots hold less than asked, the loop ends with con above 0 and the
                        // slip carries only what the lots held.
                        if (con <= 0) break;
                    }
                }
                // The number is fetched just before Insert.
                string sohd = objChungTuAdapter.GetMaxSoHD(tenmay, thangKT, namKT);
                objChungTuAdapter.Insert(dt, sohd, ngayLV, ngayLV, "nls", KYHIEU, madv, manv, madv, maphong, makho, makho,
                    Math.Round(thanhtien, 0), txtGhiChu.Text, taikhoan, tenmay, thangKT, namKT);
                // The note is cleared only after a successful insert, so a failed save keeps it.
                txtGhiChu.Text = "";
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lưu phiếu xuất!", ex);
            }
        }

        private void btnXoa_Click(object sender, EventArgs e)
        {
            DataRow dr = KhoUI.Current(grdChungTu);
            if (dr == null) return;
            string sohd = dr["sohd"].ToString();
            // Dec turns DBNull into 0, so a slip with no nhanct value can be deleted.
            if (KhoUI.Dec(dr["nhanct"]) == 1)
            {
                MsgBoxAdv.Warning("Phiếu " + sohd + " đã được kho nhận, không thể xóa!");
                return;
            }
            if (!MsgBoxAdv.Confirm("Xóa phiếu xuất " + sohd + "?")) return;
            try
            {
                // Sends the lines currently shown, which are the filtered view of this slip,
                // copied into a table.
                objChungTuAdapter.UpdateDelete(((DataView)grdChiTiet.DataSource).ToTable(), sohd, thangKT, namKT);
                LoadData();
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi xóa phiếu xuất!", ex);
            }
        }
    }
}
