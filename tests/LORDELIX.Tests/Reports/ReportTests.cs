/*
 * Builds each laboratory report form the way the application does and checks its grid against a
 * fixed data set. The Rows fixture writes that data once for the class. Xem shows a form,
 * optionally picks a combo box entry, clicks btnXem and returns grdBaoCao's bound table. Row picks
 * the single row whose column text matches, and N reads a number, with DBNull as 0. Every form
 * gets month 03, year 2031 and NgayLV, matching the fixture's thangkt, namkt and dates. The
 * ClsDangNhap switches are static, so the test that changes them restores them in a finally block.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using Statistics.Books.Forms;
using Statistics.Forms.Laboratory;
using Utilities.Classes;
using Xunit;

namespace LORDELIX.Tests.Reports
{
    /// <summary>
    /// The laboratory's reports (ribbon tab "Báo cáo"), each built as FrmMain2 builds it, on the rows below: in March 2031
    /// two visits of department R01 ordered by doctor RBS, one paying (KB1: tests R10A and R10B, done by RNV, unpaid), one
    /// insured (KB2: R10A done with an empty result, R10B not done); R10A was run twice on KB1 and three times on KB2;
    /// reagent RHC1 used 2.5 and 1.5; one biopsy read by department RXN and one by another.
    /// </summary>
    public class ReportTests : IClassFixture<ReportTests.Rows>
    {
        /// <summary>
        /// The last day of March 2031; the printed period runs from 01/03/2031 to this day.
        /// </summary>
        static readonly DateTime NgayLV = new DateTime(2031, 3, 31);

        /// <summary>
        /// As an xUnit class fixture, this is built once, before the first test of ReportTests, and
        /// its rows are shared by all of them.
        /// </summary>
        public class Rows
        {
            public Rows()
            {
                DateTime d1 = new DateTime(2031, 3, 5, 8, 0, 0), d2 = new DateTime(2031, 3, 6, 9, 0, 0);
                // Every key starts with R, and the rows are deleted before being inserted, so a
                // rerun replaces the data instead of duplicating it. PostgreSQL derives the result
                // times, d1 plus two hours and d2 plus one hour. Test R10C has no orders and
                // appears only in the two biopsies, under departments RXN and RKH.
                TestDb.Exec("DELETE FROM current.chidinhcls WHERE mabn LIKE 'R00%'; DELETE FROM current.psmotaxn WHERE mabn LIKE 'R00%';" +
                    " DELETE FROM current.psmauxn WHERE mabn LIKE 'R00%'; DELETE FROM current.pssinhthiet WHERE mabn LIKE 'R00%';" +
                    " DELETE FROM current.psdangky WHERE mabn LIKE 'R00%'; DELETE FROM current.dmbenhnhan WHERE mabn LIKE 'R00%';" +
                    " DELETE FROM current.dmcls WHERE macls LIKE 'R10%'; DELETE FROM current.dmloaicls WHERE maloai = 'R1'; DELETE FROM current.dmdoituong WHERE madt IN ('R0', 'R1');" +
                    " DELETE FROM current.dmdonvi WHERE madv = 'R01'; DELETE FROM current.dmnhanvien WHERE manv IN ('RBS', 'RNV'); DELETE FROM current.dmthuoc WHERE mahh = 'RHC1';" +
                    " DELETE FROM current.quidoimau WHERE mahh = 'RHC1'; DELETE FROM current.pstonkhoxn WHERE mahh = 'RHC1';" +
                    " INSERT INTO current.dmloaicls (maloai, tenloai, stt, kho) VALUES ('R1', 'Huyết học R', 1, 'XN');" +
                    " INSERT INTO current.dmcls (macls, tencls, maloai, kho, dvt, giadv, mau, stt, sttxn) VALUES ('R10A', 'Công thức máu R', 'R1', 'XN', 'lần', 50000, 1, 1, '1')," +
                    "   ('R10B', 'Glucose R', 'R1', 'XN', 'lần', 20000, 1, 2, '2'), ('R10C', 'Ure R', 'R1', 'XN', 'lần', 20000, 1, 3, '3');" +
                    " INSERT INTO current.dmdoituong (madt, tendt, bhyt) VALUES ('R0', 'Thu phí R', 0), ('R1', 'BHYT R', 1);" +
                    " INSERT INTO current.dmdonvi (madv, tendv, xoa) VALUES ('R01', 'Khoa Nội R', 0);" +
                    " INSERT INTO current.dmnhanvien (manv, holot, ten) VALUES ('RBS', 'Lê', 'Bác Sĩ'), ('RNV', 'Phạm', 'Kỹ Thuật');" +
                    " INSERT INTO current.dmbenhnhan (mabn, holot, ten, gioitinh, diachi) VALUES ('R0001', 'Nguyễn', 'An', 1, 'Huế'), ('R0002', 'Trần', 'Bình', 0, 'Đà Nẵng');" +
                    " INSERT INTO current.psdangky (mabn, makb, madt, tuoi, dvttuoi, mathe, xoa) VALUES ('R0001', 'KB1', 'R0', 30, 1, '', 0), ('R0002', 'KB2', 'R1', 5, 1, 'TE1234', 0);" +
                    " INSERT INTO current.chidinhcls (mabn, makb, macls, ngaykcb, madt, madv, manv, noitru, xoa, dath, dathu, bhyt, dongia, soluong, thanhtien, thangkt, namkt) VALUES" +
                    "   ('R0001', 'KB1', 'R10A', @d1, 'R0', 'R01', 'RBS', 0, 0, 1, 0, 0, 50000, 1, 50000, '03', '2031')," +
                    "   ('R0001', 'KB1', 'R10B', @d1, 'R0', 'R01', 'RBS', 0, 0, 1, 0, 0, 20000, 1, 20000, '03', '2031')," +
                    "   ('R0002', 'KB2', 'R10A', @d2, 'R1', 'R01', 'RBS', 0, 0, 1, 0, 1, 50000, 1, 50000, '03', '2031')," +
                    "   ('R0002', 'KB2', 'R10B', @d2, 'R1', 'R01', 'RBS', 0, 0, 0, 0, 1, 20000, 1, 20000, '03', '2031');" +
                    " INSERT INTO current.psmotaxn (mabn, makb, macls, maloai, ngaykcb, ngayxn, manv, nvthuchien, ketqua, lanthu, thangkt, namkt) VALUES" +
                    "   ('R0001', 'KB1', 'R10A', 'R1', @d1, @d1 + interval '2 hours', 'RBS', 'RNV', '4.5', 2, '03', '2031')," +
                    "   ('R0001', 'KB1', 'R10B', 'R1', @d1, @d1 + interval '2 hours', 'RBS', 'RNV', '5.6', 1, '03', '2031')," +
                    "   ('R0002', 'KB2', 'R10A', 'R1', @d2, @d2 + interval '1 hour', 'RBS', 'RNV', '', 3, '03', '2031');" +
                    " INSERT INTO current.dmthuoc (mahh, tenhh, kho) VALUES ('RHC1', 'Hóa chất R', '04'); INSERT INTO current.quidoimau (mahh, dvt) VALUES ('RHC1', 'ml');" +
                    " INSERT INTO current.pstonkhoxn (mahh, thangkt, namkt, tondau, nhap, xuat, toncuoi) VALUES ('RHC1', '03', '2031', 0, 10, 4, 6);" +
                    " INSERT INTO current.psmauxn (mabn, makb, macls, mahh, sdmau, loaixn, thangkt, namkt) VALUES ('R0001', 'KB1', 'R10A', 'RHC1', 2.5, 'X', '03', '2031')," +
                    "   ('R0002', 'KB2', 'R10A', 'RHC1', 1.5, 'X', '03', '2031');" +
                    " INSERT INTO current.pssinhthiet (mabn, makb, macls, ngaykcb, madv, soluutru, chandoangiaiphaubenh, manvtraketqua) VALUES" +
                    "   ('R0001', 'KB1', 'R10C', @d1, 'RXN', 'ST-01', 'Viêm mạn', 'RNV'), ('R0002', 'KB2', 'R10C', @d2, 'RKH', 'ST-02', 'U lành', 'RNV')",
                    new NpgsqlParameter("d1", d1), new NpgsqlParameter("d2", d2));
            }
        }

        /// <summary>Shows the form, lists its rows (with a choice made first) and returns the grid's rows.</summary>
        static DataTable Xem(Form f, string choice = null, int index = 0)
        {
            // Show is called only once per form, so a second Xem keeps whatever the test changed
            // in between, such as a date picker.
            if (!f.Visible) f.Show();
            // Controls.Find searches nested controls. Single throws when the name matches no
            // control or more than one.
            if (choice != null) ((ComboBox)f.Controls.Find(choice, true).Single()).SelectedIndex = index;
            ((Button)f.Controls.Find("btnXem", true).Single()).PerformClick();
            // The bound DataTable is returned, so tests read the report's columns rather than the
            // formatted cells.
            return (DataTable)((DataGridView)f.Controls.Find("grdBaoCao", true).Single()).DataSource;
        }

        static DataRow Row(DataTable dt, string column, string value)
        {
            // Single also asserts that the value occurs in exactly one row.
            return dt.Rows.Cast<DataRow>().Single(r => r[column].ToString() == value);
        }

        /// <summary>
        /// Empty cells read as 0, so a missing count compares equal to zero.
        /// </summary>
        static decimal N(DataRow r, string column) { return r[column] == DBNull.Value ? 0 : Convert.ToDecimal(r[column]); }

        [Fact]
        public void OrdersPerDepartmentDoctorAndTest()
        {
            using (var f = new FrmLuotChiDinhBS(0, "03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
            {
                DataRow khoa = Row(Xem(f), "madv", "R01");
                // Department R01 has four orders but a count of 2, which fits counting visits: KB1
                // with patient type R0 (not insured) and KB2 with R1 (insured) give 1 each.
                Assert.Equal(new decimal[] { 2, 1, 1 }, new[] { N(khoa, "tongcong"), N(khoa, "thuphi"), N(khoa, "bhyt") });
                // Combo index 1 switches the grouping to the ordering doctor; RBS ordered for both
                // visits.
                Assert.Equal(2, N(Row(Xem(f, "cboTheo", 1), "manv", "RBS"), "tongcong"));
            }
            using (var f = new FrmLuotChiDinhXN("admin", "03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "1 Lê Lợi", "0234", "79001", false))
            {
                DataTable dt = Xem(f);
                // R10A is ordered on both visits and done on both, giving 2 and 2. R10B is ordered
                // twice but not done on KB2, giving 2 and 1.
                Assert.Equal(new decimal[] { 2, 2 }, new[] { N(Row(dt, "macls", "R10A"), "tongcong"), N(Row(dt, "macls", "R10A"), "dath") });
                Assert.Equal(new decimal[] { 2, 1 }, new[] { N(Row(dt, "macls", "R10B"), "tongcong"), N(Row(dt, "macls", "R10B"), "dath") });
            }
        }

        [Fact]
        public void TestsDonePerStaffDepartmentTestAndCategory()
        {
            using (var f = new FrmLuotXetNghiemBS("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
            {
                // RNV has three result rows yet the count is 2, matching the two visits; by
                // department that splits into one paying and one insured.
                Assert.Equal(2, N(Row(Xem(f), "manv", "RNV"), "tongcong"));
                DataRow khoa = Row(Xem(f, "cboTheo", 1), "madv", "R01");
                Assert.Equal(new decimal[] { 2, 1, 1 }, new[] { "tongcong", "thuphi", "bhyt" }.Select(c => N(khoa, c)));
            }
            using (var f = new FrmLuotXetNghiemChiTiet("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
            {
                DataTable dt = Xem(f);
                // R10A has results on both visits, one paying and one insured; R10B has a result
                // only on KB1.
                Assert.Equal(new decimal[] { 2, 1, 1 }, new[] { "tongluot", "thuphi", "bhyt" }.Select(c => N(Row(dt, "macls", "R10A"), c)));
                Assert.Equal(1, N(Row(dt, "macls", "R10B"), "tongluot"));
                // the results behind the chosen test
                var grid = (DataGridView)f.Controls.Find("grdBaoCao", true).Single();
                // Selecting R10A's row fills grdChiTiet with its two results. KB2's empty result
                // is listed too, after KB1's 4.5.
                grid.CurrentCell = grid.Rows[dt.Rows.IndexOf(Row(dt, "macls", "R10A"))].Cells[0];
                var chiTiet = (DataTable)((DataGridView)f.Controls.Find("grdChiTiet", true).Single()).DataSource;
                Assert.Equal(new[] { "4.5", "" }, chiTiet.Rows.Cast<DataRow>().Select(r => r["ketqua"].ToString()));
            }
            using (var f = new FrmLuotXetNghiemDoiTuong("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
            {
                DataTable dt = Xem(f);
                // The paying type R0 has one visit with two results: R10A and R10B on KB1.
                Assert.Equal(new decimal[] { 1, 2 }, new[] { N(Row(dt, "madt", "R0"), "tongluot"), N(Row(dt, "madt", "R0"), "tongmau") });
                Assert.Equal(1, N(Row(dt, "madt", "R1"), "tongluot"));
            }
        }

        [Fact]
        public void AmountsOrderedPerformedAndUnpaidAddUp()
        {
            using (var f = new FrmBangKeTienChiDinhXN("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
            {
                DataRow tong = Row(Xem(f), "bacsi", "Tổng cộng");
                // The total row sums all four orders: 50000 + 20000 + 50000 + 20000 = 140000.
                Assert.Equal(new decimal[] { 4, 140000 }, new[] { N(tong, "soluot"), N(tong, "thanhtien") });
            }
            using (var f = new FrmBangKeTienThucHienXN("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
                Assert.Equal(120000, N(Row(Xem(f), "bacsi", "Tổng cộng"), "thanhtien"));
            using (var f = new FrmChuaThuVP("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
            {
                DataTable dt = Xem(f);
                // Only the paying visit's two orders are listed, followed by a total row with an
                // empty patient code: 50000 + 20000 = 70000.
                Assert.Equal(new[] { "KB1", "KB1", "" }, dt.Rows.Cast<DataRow>().Select(r => r["mabn"].ToString()));
                Assert.Equal(70000, N(Row(dt, "hoten", "Tổng cộng"), "thanhtien"));
                // orders of another period are not listed
                ((DateTimePicker)f.Controls.Find("dtpTuNgay", true).Single()).Value = new DateTime(2031, 3, 6);
                Assert.Equal(0, Xem(f).Rows.Count);
            }
        }

        [Fact]
        public void ReagentUseAndRepeatRuns()
        {
            using (var f = new FrmBaoCaoTieuHaoHoaChat("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
            {
                DataRow r = Row(Xem(f), "mahh", "RHC1");
                // Reagent RHC1 splits into 2.5 for the paying visit and 1.5 for the insured one, 4
                // in all.
                Assert.Equal(new[] { 2.5m, 1.5m, 4m }, new[] { N(r, "dan"), N(r, "bhyt"), N(r, "tongcong") });
                var grid = (DataGridView)f.Controls.Find("grdBaoCao", true).Single();
                // Making the first row current loads its two usage rows into grdChiTiet.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.Equal(2, ((DataTable)((DataGridView)f.Controls.Find("grdChiTiet", true).Single()).DataSource).Rows.Count);
            }
            using (var f = new FrmLanThu("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", false))
            {
                DataTable dt = Xem(f);
                // Only the per-visit rows carry a visit code; other rows have none and are
                // filtered out.
                Assert.Equal(new[] { "KB1", "KB2" }, dt.Rows.Cast<DataRow>().Where(x => x["makb"] != DBNull.Value).Select(x => x["makb"].ToString()));
                // The total of 5 equals R10A's 2 runs on KB1 plus 3 on KB2, so R10B's single run
                // is not part of it.
                Assert.Equal(5, N(Row(dt, "tenloai", "Tổng cộng"), "lanthu"));
            }
        }

        [Fact]
        public void RegistersAndTestCard()
        {
            // These static switches are read by the register forms, so they are saved before the
            // test changes them.
            string soxn14 = ClsDangNhap.xnSoXN14, bhyt = ClsDangNhap.xnBHYT_SoXN;
            try
            {
                using (var f = new FrmSoXetNghiem("admin", "03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "", "Khoa Xét nghiệm", "79001", false))
                {
                    DataTable dt = Xem(f);
                    // One row per result: R10A and R10B of KB1, then R10A of KB2.
                    Assert.Equal(new[] { "Công thức máu R", "Glucose R", "Công thức máu R" }, dt.Rows.Cast<DataRow>().Select(r => r["tencls"].ToString()));
                    // KB1's patient has gioitinh 1 and age 30, which lands in tuoinam.
                    Assert.Equal("30", dt.Rows[0]["tuoinam"]);
                    // unlicensed, the names print as the notice
                    Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal("***PHIÊN BẢN KHÔNG HỖ TRỢ***", r["hoten"]));
                    ClsDangNhap.xnBHYT_SoXN = "1";
                    // With the insured switch on, combo index 2 leaves only KB2, whose gioitinh 0
                    // patient shows age 5 in tuoinu.
                    Assert.Equal(new[] { "5" }, Xem(f, "cboDoiTuong", 2).Rows.Cast<DataRow>().Select(r => r["tuoinu"].ToString()));
                }
                using (var f = new FrmSoXetNghiem14("admin", "03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "", "Khoa Xét nghiệm", "79001", true))
                {
                    ClsDangNhap.xnSoXN14 = "1";
                    DataTable dt = Xem(f);
                    // With xnSoXN14 set to 1, rows are per visit: KB1's two test names are joined
                    // by a comma and a space.
                    Assert.Equal(new[] { "Công thức máu R, Glucose R", "Công thức máu R" }, dt.Rows.Cast<DataRow>().Select(r => r["yeucau"].ToString()));
                    Assert.Equal("Nguyễn An", dt.Rows[0]["hoten"]);
                    // Each result is written as "name: value", joined by "; ".
                    Assert.Equal("Công thức máu R: 4.5; Glucose R: 5.6", dt.Rows[0]["ketqua"]);
                    ClsDangNhap.xnSoXN14 = "0";
                    // Switching xnSoXN14 back to 0 and listing again leaves a single row.
                    Assert.Equal(1, Xem(f).Rows.Count);
                }
            }
            finally
            {
                // Restored even when an assertion fails, so other tests see the original values.
                ClsDangNhap.xnSoXN14 = soxn14;
                ClsDangNhap.xnBHYT_SoXN = bhyt;
            }
            using (var f = new FrmSoSinhThiet("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "admin", "RXN", "MAY1", "", "Khoa Giải phẫu bệnh", "79001", false))
            {
                DataTable dt = Xem(f);
                // The form is opened for department RXN, so ST-02, read by RKH, is excluded.
                Assert.Equal(new[] { "ST-01" }, dt.Rows.Cast<DataRow>().Select(r => r["soluutru"].ToString()));
                // The reader's name joins holot and ten of manvtraketqua RNV.
                Assert.Equal("Phạm Kỹ Thuật", dt.Rows[0]["nguoidoc"]);
            }
            using (var f = new FrmTheXetNghiem(NgayLV, "03", "2031", "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
            {
                DataTable dt = Xem(f);
                // R10C is in the catalogue but has no result rows, so its daco is 0.
                Assert.Equal(new decimal[] { 1, 1, 0 }, new[] { "R10A", "R10B", "R10C" }.Select(c => N(Row(dt, "macls", c), "daco")));
            }
        }

        [Fact]
        public void PrintShowsTheNamesThePeriodTheRowsAndTheTotal()
        {
            using (var f = new FrmBangKeTienThucHienXN("03", "2031", NgayLV, "Sở Y tế R", "Bệnh viện R", "Khoa Xét nghiệm", "79001", false))
            {
                Xem(f);
                string pdf = Path.Combine(Path.GetTempPath(), "P010R-tienthuchien.pdf");
                // pdftotext must be on the PATH. With -layout and - as the output file, it writes
                // the extracted text to standard output.
                f.BaoCao().ExportToPdf(pdf);
                var ps = Process.Start(new ProcessStartInfo("pdftotext", "-layout " + pdf + " -") { RedirectStandardOutput = true, UseShellExecute = false });
                string text = ps.StandardOutput.ReadToEnd();
                ps.WaitForExit();
                // The headings are expected in upper case, as printed. Formatting the amounts with
                // #,##0 in the current culture makes the group separator match the report's
                // output.
                foreach (string s in new[] { "SỞ Y TẾ R", "BỆNH VIỆN R", "Khoa Xét nghiệm", "BẢNG KÊ TIỀN THỰC HIỆN XÉT NGHIỆM", "Từ ngày 01/03/2031 đến ngày 31/03/2031",
                    "Phạm Kỹ Thuật", "Glucose R", 20000.ToString("#,##0"), 120000.ToString("#,##0") })
                    Assert.Contains(s, text);
            }
        }
    }
}
