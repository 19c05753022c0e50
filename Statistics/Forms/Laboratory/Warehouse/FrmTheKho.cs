/*
 * Builds a stock card for one reagent in a month. The reagent picker lists the period's reagents
 * and is refilled whenever the month or year changes. Xem fetches the chosen reagent's receipts
 * and issues and turns them into a table. That table starts with an opening-stock line and carries
 * a running balance. The print uses the period of the last Xem, which is kept in thang and nam.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// "Thẻ kho": the movements of one reagent in a month (PsMauXNAdapter.GetTheKho: receipts 'N', issues 'X'),
    /// in date order after its opening stock, with the balance after each line.
    /// </summary>
    public class FrmTheKho : Form
    {
        private readonly DateTime ngayLV;
        private readonly string tenSYT, tenBV, tendv;
        private readonly bool bLicense;
        private readonly PsTonKhoXNAdapter objPsTonKhoXNAdapter = new PsTonKhoXNAdapter();
        private readonly PsMauXNAdapter objPsMauXNAdapter = new PsMauXNAdapter();
        private readonly DataGridView grdTheKho;
        private readonly ComboBox cboThang, cboHoaChat;
        private readonly NumericUpDown numNam;
        private string thang, nam;

        public FrmTheKho(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, bool bLicense)
        {
            this.ngayLV = ngayLV; this.tenSYT = tenSYT; this.tenBV = tenBV; this.tendv = tendv; this.bLicense = bLicense;
            Name = "FrmTheKho";
            Text = "Thẻ kho";
            Size = new Size(900, 600);

            grdTheKho = KhoUI.Grid(this, "grdTheKho", "ngayth|Ngày|90|dd/MM/yyyy", "sohd|Số chứng từ|120", "makh|Mã|90", "tenkh|Diễn giải|250",
                "nhap|Nhập|70|#,##0.##", "xuat|Xuất|70|#,##0.##", "ton|Tồn|70|#,##0.##");

            FlowLayoutPanel bar = KhoUI.Bar(this, 1);
            KhoUI.Ky(bar, thangKT, namKT, out cboThang, out numNam);
            KhoUI.Label(bar, "Hóa chất");
            // LoadData reads mahh and tondau from the selected DataRowView, so the list's rows
            // must carry both columns.
            cboHoaChat = new ComboBox { Name = "cboHoaChat", DropDownStyle = ComboBoxStyle.DropDownList, Width = 280, DisplayMember = "tenhh", ValueMember = "mahh" };
            bar.Controls.Add(cboHoaChat);
            // These handlers are attached after KhoUI.Ky has set the period, so they do not fire
            // during construction. The first list comes from Load.
            cboThang.SelectedIndexChanged += delegate { LoadHoaChat(); };
            numNam.ValueChanged += delegate { LoadHoaChat(); };
            KhoUI.Button(bar, "btnXem", "Xem", delegate { LoadData(); });
            KhoUI.Button(bar, "btnIn", "In", delegate
            {
                KhoUI.Print(tenSYT, tenBV, tendv, "Thẻ kho", cboHoaChat.Text + " - Tháng " + thang + "/" + nam, grdTheKho, "");
            });
            Load += delegate { LoadHoaChat(); };
        }

        /// <summary>The reagents with stock rows in the chosen month.</summary>
        private void LoadHoaChat()
        {
            try
            {
                // An empty month or year yields no reagents, which leaves Xem with nothing to
                // show.
                cboHoaChat.DataSource = objPsTonKhoXNAdapter.GetData((string)cboThang.SelectedItem, numNam.Value.ToString());
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy danh mục hóa chất!", ex);
            }
        }

        private void LoadData()
        {
            DataRowView hc = cboHoaChat.SelectedItem as DataRowView;
            // With no reagent selected, Xem does nothing and the grid keeps its earlier rows.
            if (hc == null) return;
            thang = (string)cboThang.SelectedItem;
            nam = numNam.Value.ToString();
            try
            {
                DataTable the = objPsMauXNAdapter.GetTheKho(hc["mahh"].ToString(), thang, nam);
                // A new table is built rather than binding the fetched one, so the balance column
                // and the split into Nhập and Xuất exist only here.
                DataTable dt = new DataTable();
                dt.Columns.Add("ngayth", typeof(DateTime));
                foreach (string c in new[] { "sohd", "makh", "tenkh" }) dt.Columns.Add(c);
                foreach (string c in new[] { "nhap", "xuat", "ton" }) dt.Columns.Add(c, typeof(decimal));
                // The balance starts from the reagent's tondau. The first line shows it with an
                // empty date and no quantities.
                decimal ton = KhoUI.Dec(hc["tondau"]);
                dt.Rows.Add(DBNull.Value, "", "", "Tồn đầu kỳ", DBNull.Value, DBNull.Value, ton);
                foreach (DataRow dr in the.Rows)
                {
                    bool nhap = dr["loaixn"].ToString() == "N";
                    decimal sl = KhoUI.Dec(dr["soluong"]);
                    // Trace: tondau 10, then an "N" of 5 and an "X" of 3, gives balances 15 and
                    // 12. Any loaixn other than "N" counts as an issue.
                    ton += nhap ? sl : -sl;
                    // An issue's name is the patient's the reagent was used for: unlicensed, not shown (as in the registers).
                    object tenkh = !nhap && !bLicense && dr["tenkh"].ToString() != "" ? "***PHIÊN BẢN KHÔNG HỖ TRỢ***" : dr["tenkh"];
                    // The quantity goes into Nhập or Xuất and the other column gets DBNull, so
                    // each line shows only one of them.
                    dt.Rows.Add(dr["ngayth"], dr["sohd"], dr["makh"], tenkh, nhap ? (object)sl : DBNull.Value, nhap ? DBNull.Value : (object)sl, ton);
                }
                grdTheKho.DataSource = dt;
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi lấy thẻ kho!", ex);
            }
        }
    }
}
