/*
 * Exercises the laboratory store forms on their own goods and stores. The static constructor lays
 * down a department, its store and parent store and two goods, and each test works in its own
 * year, clearing that year first. Forms are shown and driven through their named controls. Click
 * answers any message box they raise and returns its text. Results are read from the grids and
 * from current.pstonkhoxn and the voucher tables; the forms show HC01 in boxes while pstonkhoxn
 * and the stock card count tests, 100 per box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Statistics.Forms.Laboratory.Warehouse;
using Xunit;

namespace LORDELIX.Tests.Warehouse
{
    /// <summary>The reagent store's forms, run as the ribbon opens them, on a store and goods of their own.</summary>
    public class WarehouseTests
    {
        /// <summary>Store KXN of department XN (parent store KC) with reagent HC01 (a box of 100 tests) and supply VT01.</summary>
        static WarehouseTests()
        {
            // Deletes before inserting so a rerun against the same database starts from the same
            // rows; it runs once, before the first test of the class.
            TestDb.Exec("DELETE FROM current.dmkhocp WHERE khocp IN ('KXN','KC'); DELETE FROM current.dmkho WHERE makho = 'KC';" +
                " DELETE FROM current.dmthuoc WHERE mahh IN ('HC01','VT01'); DELETE FROM current.quidoimau WHERE mahh = 'HC01';" +
                " DELETE FROM current.dmdonvi WHERE madv = 'XN';" +
                " INSERT INTO current.dmdonvi (madv, tendv, khocp, xoa) VALUES ('XN', 'Khoa Xét nghiệm', 'KXN', 0);" +
                " INSERT INTO current.dmkhocp (khocp, diengiai, khocpc, khoaduoc) VALUES ('KXN', 'Kho XN', 'KC', 1), ('KC', 'Kho chính', '', 1);" +
                " INSERT INTO current.dmthuoc (mahh, tenhh, dvt, kho) VALUES ('HC01', 'Glucose', 'Hộp', '01'), ('VT01', 'Ống nghiệm', 'Cái', '03');" +
                " INSERT INTO current.dmkho (makho, mahh) VALUES ('KC', 'HC01'), ('KC', 'VT01');" +
                " INSERT INTO current.quidoimau (mahh, dungluong, mausd, dvt) VALUES ('HC01', 100, 1, 'Test')");
        }

        /// <summary>
        /// Filters on the year alone, so every month of that year is cleared in all six stock and
        /// voucher tables.
        /// </summary>
        static void Month(string thang, string nam)
        {
            foreach (string t in new[] { "pstonkhoxn", "psmauxn", "chungtu", "pshdxn", "dutru", "dutruct" })
                TestDb.Exec("DELETE FROM current." + t + " WHERE namkt = '" + nam + "'");
        }

        static T Find<T>(Control c, string name) where T : Control { return (T)c.Controls.Find(name, true)[0]; }

        /// <summary>
        /// Moves the grid's current row to the first row whose cell text matches, which raises the
        /// grid's selection events; no match throws.
        /// </summary>
        static void Select(DataGridView g, string column, string value)
        {
            DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[column].Value.ToString() == value);
            g.CurrentCell = row.Cells[column];
        }

        /// <summary>Clicks a button, answering Yes/OK to the message boxes it shows; returns their texts.</summary>
        static List<string> Click(Form f, string button)
        {
            var boxes = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so its ticks run inside the message
            // loop of any modal box the click opens.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Modal && x.Visible && x.GetType().Name.Contains("MessageBox")).ToList())
                {
                    // Records the box's control texts followed by its private string fields, where
                    // the message may be held.
                    boxes.Add(string.Join(" ", m.Controls.Cast<Control>().Select(x => x.Text)) + string.Join(" ", m.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Where(x => x.FieldType == typeof(string)).Select(x => x.GetValue(m))));
                    // Presses Yes where there is one, otherwise the first button.
                    Button b = m.Controls.OfType<Button>().FirstOrDefault(x => x.DialogResult == DialogResult.Yes) ?? m.Controls.OfType<Button>().First();
                    b.PerformClick();
                }
            };
            timer.Start();
            Find<Button>(f, button).PerformClick();
            // PerformClick returns only after every box it opened was closed; an empty list means
            // none appeared.
            timer.Stop();
            return boxes;
        }

        /// <summary>
        /// Null and DBNull count as zero.
        /// </summary>
        static decimal Dec(object v) { return v == null || v == DBNull.Value ? 0 : Convert.ToDecimal(v); }

        [Fact]
        public void ReceiptAndIssueChangeTheStockAndTheStockCard()
        {
            Month("05", "2031");
            // An issue slip of 3 boxes of HC01 from KC to department XN, waiting to be received.
            TestDb.Exec("INSERT INTO current.chungtu (sohd, ngayhd, loaixn, makh, thangkt, namkt) VALUES ('PX1', CURRENT_DATE - 1, 'xkp', 'XN', '05', '2031');" +
                " INSERT INTO current.pshdxn (sohd, ngayhd, loaixn, makh, khochan, mahh, soluong, giaban, thanhtien, handung, solo, thangkt, namkt)" +
                " VALUES ('PX1', CURRENT_DATE - 1, 'xkp', 'XN', 'KC', 'HC01', 3, 50000, 150000, '12/2032', 'L1', '05', '2031')");

            using (var nhap = new FrmNhapKho("NV001", "Sở Y tế", "Bệnh viện", "Khoa Xét nghiệm", "XN", "05", "2031", false))
            {
                nhap.Show();
                Select(Find<DataGridView>(nhap, "grdChungTu"), "sohd", "PX1");
                Assert.Equal(3m, Dec(Find<DataGridView>(nhap, "grdHoaChat").Rows[0].Cells["soluong"].Value));
                // The first receipt shows no box; a second one is refused as already received.
                Assert.Empty(Click(nhap, "btnNhan"));
                Assert.Contains("đã được nhận", string.Join("", Click(nhap, "btnNhan")));
            }
            // 3 boxes × 100 tests gives 300 tests in stock.
            Assert.Equal(300m, Dec(TestDb.Scalar("SELECT toncuoi FROM current.pstonkhoxn WHERE mahh = 'HC01' AND thangkt = '05' AND namkt = '2031'")));

            using (var xuat = new FrmXuatDieuVe(new DateTime(2031, 5, 20), "Sở Y tế", "Bệnh viện", "Khoa Xét nghiệm", "XN", "XN01", "NV001", "admin", "MAY", "05", "2031", false))
            {
                xuat.Show();
                DataGridView ton = Find<DataGridView>(xuat, "grdTonKho");
                Assert.Equal(3m, Dec(ton.Rows[0].Cells["soluong"].Value));
                // 4 boxes is more than the 3 in stock and is refused; then 1 box is accepted,
                // leaving 2.
                ton.Rows[0].Cells["xuat"].Value = 4m;
                Assert.Contains("lớn hơn số tồn", string.Join("", Click(xuat, "btnLuu")));
                ton.Rows[0].Cells["xuat"].Value = 1m;
                Assert.Empty(Click(xuat, "btnLuu"));
                Assert.Equal(2m, Dec(Find<DataGridView>(xuat, "grdTonKho").Rows[0].Cells["soluong"].Value));
                // The issue is recorded as an nls voucher drawn from store KXN.
                Assert.Equal("KXN", TestDb.Scalar("SELECT khole FROM current.chungtu WHERE loaixn = 'nls' AND namkt = '2031'"));
            }

            using (var the = new FrmTheKho("05", "2031", new DateTime(2031, 5, 20), "Sở Y tế", "Bệnh viện", "Khoa Xét nghiệm", false))
            {
                the.Show();
                Click(the, "btnXem");
                var rows = Find<DataGridView>(the, "grdTheKho").Rows.Cast<DataGridViewRow>().ToList();
                // Card rows: opening 0, then 300 after the receipt, then 200 after issuing one box
                // of 100 tests.
                Assert.Equal(new[] { 0m, 300m, 200m }, rows.Select(r => Dec(r.Cells["ton"].Value)));
                Assert.Equal(300m, Dec(rows[1].Cells["nhap"].Value));
                Assert.Equal(100m, Dec(rows[2].Cells["xuat"].Value));
            }
        }

        /// <summary>A slip with two lines of a lot already in stock (FrmNhapKho "Nhận chứng từ") adds both lines.</summary>
        [Fact]
        public void ReceivingTwoLinesOfALotInStockAddsBoth()
        {
            // Lot L1 of T8H already has a stock row with nhap 100 and tondauduoc 1; slip PX8
            // brings two lines of the same lot, 3 and 2 boxes.
            TestDb.Exec("DELETE FROM current.pstonkhoxn WHERE namkt = '2041'; DELETE FROM current.psmauxn WHERE namkt = '2041';" +
                " DELETE FROM current.chungtu WHERE namkt = '2041'; DELETE FROM current.pshdxn WHERE namkt = '2041';" +
                " DELETE FROM current.dmthuoc WHERE mahh = 'T8H'; DELETE FROM current.quidoimau WHERE mahh = 'T8H';" +
                " INSERT INTO current.dmthuoc (mahh, tenhh, dvt, kho) VALUES ('T8H', 'Ure', 'Hộp', '01');" +
                " INSERT INTO current.quidoimau (mahh, dungluong, mausd, dvt) VALUES ('T8H', 100, 1, 'Test');" +
                " INSERT INTO current.pstonkhoxn (mahh, dongia, dongiaxn, handung, solo, nhap, tondauduoc, thangkt, namkt) VALUES ('T8H', 50000, 500, '12/2042', 'L1', 100, 1, '03', '2041');" +
                " INSERT INTO current.chungtu (sohd, ngayhd, loaixn, makh, thangkt, namkt) VALUES ('PX8', @d, 'xkp', 'XN8', '03', '2041');" +
                " INSERT INTO current.pshdxn (sohd, ngayhd, loaixn, makh, khochan, mahh, soluong, giaban, thanhtien, handung, solo, thangkt, namkt) VALUES" +
                "   ('PX8', @d, 'xkp', 'XN8', 'KC', 'T8H', 3, 50000, 150000, '12/2042', 'L1', '03', '2041'), ('PX8', @d, 'xkp', 'XN8', 'KC', 'T8H', 2, 50000, 100000, '12/2042', 'L1', '03', '2041')",
                new Npgsql.NpgsqlParameter("d", new DateTime(2041, 3, 5, 9, 15, 0)));

            // Receives slip PX8 into stock directly through the adapter, with no form.
            new LORDELIX.DALCLS.DataAdapter.PsTonKhoXNAdapter().Insert("PX8", "XN8", "NV", "03", "2041");

            // Worked example: toncuoi 100 + (3 + 2) × 100 = 600, tondauduoc 1 + 3 + 2 = 6, and a
            // single row, so both lines were added onto the existing lot row.
            Assert.Equal("600|6|1", TestDb.Scalar("SELECT sum(toncuoi)::int || '|' || sum(tondauduoc)::int || '|' || count(*) FROM current.pstonkhoxn WHERE mahh = 'T8H' AND namkt = '2041'"));
        }

        [Fact]
        public void RequestIsSavedOncePerDay()
        {
            Month("05", "2032");
            using (var f = new FrmPhieuDuTru("Sở Y tế", "Bệnh viện", "XN", "MAY", "admin", "05", "2032", new DateTime(2032, 5, 4), 1, "KXN", "79001", false))
            {
                f.Show();
                DataGridView hh = Find<DataGridView>(f, "grdHangHoa");
                // Only HC01 is offered for the request.
                Assert.Equal(new[] { "HC01" }, hh.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["mahh"].Value.ToString()));
                hh.Rows[0].Cells["soluong"].Value = 5m;
                Assert.Empty(Click(f, "btnLuu"));
                // The number carries the MAY argument and the month 05 given to the form.
                Assert.Equal("MAY.0100001/05", Find<DataGridView>(f, "grdPhieu").Rows[0].Cells["sohd"].Value);
                Assert.Equal(5m, Dec(TestDb.Scalar("SELECT soluong FROM current.dutruct WHERE sohd = 'MAY.0100001/05' AND mahh = 'HC01'")));

                Click(f, "btnMoi");
                Find<DataGridView>(f, "grdHangHoa").Rows[0].Cells["soluong"].Value = 2m;
                // A second request on the same day is refused, leaving one dutru row for the year.
                Assert.Contains("đã lập phiếu", string.Join("", Click(f, "btnLuu")));
                Assert.Equal(1L, TestDb.Scalar("SELECT count(*) FROM current.dutru WHERE namkt = '2032'"));
            }
        }

        [Fact]
        public void CarryOverGivesNextMonthsOpeningStock()
        {
            Month("12", "2033");
            Month("01", "2034");
            // December 2033 lot: 300 in, 100 out, so 200 remain to carry over.
            TestDb.Exec("INSERT INTO current.pstonkhoxn (mahh, dongia, dongiaxn, handung, solo, nhap, xuat, thangkt, namkt)" +
                " VALUES ('HC01', 50000, 500, '12/2035', 'L1', 300, 100, '12', '2033')");
            using (var f = new FrmCatChuyenTonKho("12", "admin", "MAY"))
            {
                f.Show();
                // The form was given month 12; the year comes from the combo.
                Find<ComboBox>(f, "cboNam").Text = "2033";
                Assert.Contains("Đã chuyển", string.Join("", Click(f, "btnThucHien")));
                // January 2034 opens with 300 − 100 = 200.
                Assert.Equal(200m, Dec(TestDb.Scalar("SELECT tondau FROM current.pstonkhoxn WHERE thangkt = '01' AND namkt = '2034'")));

                // Carried again after more was issued: January's row takes the new opening stock, no second row.
                TestDb.Exec("UPDATE current.pstonkhoxn SET xuat = 150 WHERE thangkt = '12' AND namkt = '2033'");
                Click(f, "btnThucHien");
                // Worked example: 300 − 150 = 150 as January's opening, and with no January
                // movements its closing is also 150, still in one row.
                Assert.Equal("150|150|1", TestDb.Scalar("SELECT sum(tondau)::int || '|' || sum(toncuoi)::int || '|' || count(*) FROM current.pstonkhoxn WHERE thangkt = '01' AND namkt = '2034'"));
            }
        }
    }
}
