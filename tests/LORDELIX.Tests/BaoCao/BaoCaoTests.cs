/*
 * Each test drives one screen or adapter method of the report module against the test database and
 * reads back the rows it changed: receiving and returning cabinet vouchers, deleting an issue
 * line, refusing a return in a locked month, unlocking vouchers, moving equipment, sending a
 * prescription to the portal stub and printing one patient's daily costs. Screens are opened
 * inside Screen, through which the tests click buttons by name, find controls and read the
 * messages shown in Boxes. Codes carry the Run suffix so that rows from earlier runs never match.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORDELIX.BaoCao.xForms;
using LORDELIX.Classes;
using Newtonsoft.Json.Linq;
using Npgsql;
using StubServices;
using Xunit;

namespace LORDELIX.Tests.BaoCao
{
    public class BaoCaoTests
    {
        /// <summary>
        /// The trailing digits of the current tick count, shared by every test of one run and
        /// appended to the codes they insert, so each run works on keys no earlier run used and
        /// nothing has to be deleted first.
        /// </summary>
        static readonly string Run = DateTime.Now.Ticks.ToString().Substring(9);
        static NpgsqlParameter P(string name, object value) { return new NpgsqlParameter(name, value); }

        /// <summary>
        /// Stock of a unit as "code=closing" pairs sorted by code, for example "A=25 B=10"; a unit
        /// with no rows gives null, since string_agg over no rows is null.
        /// </summary>
        static string Stock(string madv)
        {
            return (string)TestDb.Scalar("SELECT string_agg(mahh || '=' || toncuoi, ' ' ORDER BY mahh) FROM current.pstonkho WHERE madv = :dv", P("dv", madv));
        }

        /// <summary>
        /// Text of a PDF through the pdftotext tool, which must be on the path; -layout keeps
        /// columns apart and "-" sends the text to standard output. The output is read to its end
        /// before waiting, so a full pipe cannot stall the process.
        /// </summary>
        public static string PdfText(string pdf)
        {
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        [Fact]
        public void ReceivedVoucherChangesStockAndIsReturned()
        {
            string tt = "TT" + Run, so = "XTT" + Run;
            // The voucher holds 20 of A and 10 of B; only A has stock, 5, in the receiving cabinet
            // tt, so the receipt has to make B's row.
            TestDb.Exec("INSERT INTO current.chungtu (sohd, loaixn, makh, ngayhd, thangkt, namkt, xoa, nhanct, dain) VALUES (:so, 'xtt', :tt, '2026-12-14', '12', '2026', 0, 0, 0);" +
                " INSERT INTO current.pshdxn (sohd, loaixn, makh, mahh, giavat, giaban, giabhyt, handung, soluong, thanhtien, thangkt, namkt, xoa) VALUES" +
                " (:so, 'xtt', :tt, 'A', 500, 525, 500, '2027-12', 20, 10500, '12', '2026', 0), (:so, 'xtt', :tt, 'B', 800, 840, 800, '2028-06', 10, 8400, '12', '2026', 0);" +
                " INSERT INTO current.pstonkho (mahh, giavat, giaxuat, giabhyt, handung, madv, thangkt, namkt, tondau, nhap, xuat, toncuoi, xoa, khocp)" +
                " VALUES ('A', 500, 525, 500, '2027-12', :tt, '12', '2026', 5, 0, 0, 5, 0, '')", P("so", so), P("tt", tt));
            using (var s = new Screen(new xfrmTT_NhapTuTruc("SYT", "BV", "Khoa", new DateTime(2026, 12, 15), "K", tt, "Tủ", "u1", "m1", "12", "2026")))
            {
                // Receiving adds the voucher's quantities: A goes from 5 to 25 and B appears with
                // 10.
                s.Click("btnReceive");
                Assert.Equal("A=25 B=10", Stock(tt));
                // The voucher is marked received (nhanct 1), not printed (dain 0), and stamped
                // with the user u1 given to the form.
                Assert.Equal("1 0 u1", TestDb.Scalar("SELECT nhanct || ' ' || dain || ' ' || userin FROM current.chungtu WHERE sohd = :so", P("so", so)));
                // Returning takes the quantities back, A to 5 and B to 0 with its row kept, and
                // clears the received mark and the user to an empty string, hence the trailing
                // space.
                s.Click("btnReturns");
                Assert.Equal("A=5 B=0", Stock(tt));
                Assert.Equal("0 0 ", TestDb.Scalar("SELECT nhanct || ' ' || dain || ' ' || userin FROM current.chungtu WHERE sohd = :so", P("so", so)));
                // Receiving and returning leave two journal rows whose text ends in the voucher
                // number.
                Assert.Equal(2L, TestDb.Scalar("SELECT count(*) FROM current.nhatky WHERE noidung LIKE '%' || :so", P("so", so)));
            }
        }

        [Fact]
        public void ReceiptAndReturnChangeOnlyTheLotOfTheirPrices()
        {
            string tt = "TL" + Run, so = "XTL" + Run;
            // Three lots of A: insured price 500 with empty khocp (5), insured price 450 (7), and
            // insured price 500 under khocp K2 (3). Only the first matches all the voucher line's
            // prices and its empty khocp.
            TestDb.Exec("INSERT INTO current.chungtu (sohd, loaixn, makh, ngayhd, thangkt, namkt, xoa, nhanct, dain) VALUES (:so, 'xtt', :tt, '2026-12-14', '12', '2026', 0, 0, 0);" +
                " INSERT INTO current.pshdxn (sohd, loaixn, makh, mahh, giavat, giaban, giabhyt, handung, soluong, thanhtien, thangkt, namkt, xoa) VALUES (:so, 'xtt', :tt, 'A', 500, 525, 500, '2027-12', 20, 10500, '12', '2026', 0);" +
                " INSERT INTO current.pstonkho (mahh, giavat, giaxuat, giabhyt, handung, madv, thangkt, namkt, tondau, nhap, xuat, toncuoi, xoa, khocp) VALUES" +
                " ('A', 500, 525, 500, '2027-12', :tt, '12', '2026', 5, 0, 0, 5, 0, ''), ('A', 500, 525, 450, '2027-12', :tt, '12', '2026', 7, 0, 0, 7, 0, '')," +
                " ('A', 500, 525, 500, '2027-12', :tt, '12', '2026', 3, 0, 0, 3, 0, 'K2')", P("so", so), P("tt", tt));
            // Sorted by insured price and then khocp, the closing stocks read 7 5 3 before
            // anything is done.
            string lots = "SELECT string_agg(toncuoi::text, ' ' ORDER BY giabhyt, khocp) FROM current.pstonkho WHERE madv = :tt";
            using (var s = new Screen(new xfrmTT_NhapTuTruc("SYT", "BV", "Khoa", new DateTime(2026, 12, 15), "K", tt, "Tủ", "u1", "m1", "12", "2026")))
            {
                s.Click("btnReceive");
                // The receipt of 20 lands only on the lot with equal prices and empty khocp: 5 +
                // 20 = 25.
                Assert.Equal("7 25 3", TestDb.Scalar(lots, P("tt", tt)));
                s.Click("btnReturns");
                Assert.Equal("7 5 3", TestDb.Scalar(lots, P("tt", tt)));
            }
        }

        [Fact]
        public void DeletedOtherIssueLineTakesBackOnlyItsOwnBatch()
        {
            string tt = "TX" + Run, so = "XKX" + Run;
            // An other-issue voucher of 15000 with two lines of A, 10500 at cost 500 and 4500 at
            // cost 400; the lots already show those issues, 30 - 20 = 10 and 10 - 10 = 0.
            TestDb.Exec("INSERT INTO current.chungtu (sohd, loaixn, noitru, thangkt, namkt, thanhtien, xoa) VALUES (:so, 'xkh', 0, '12', '2026', 15000, 0);" +
                " INSERT INTO current.pshdxn (sohd, loaixn, noitru, mahh, giavat, giaban, handung, soluong, thanhtien, thangkt, namkt, xoa) VALUES" +
                " (:so, 'xkh', 0, 'A', 500, 525, '2027-12', 20, 10500, '12', '2026', 0), (:so, 'xkh', 0, 'A', 400, 450, '2028-06', 10, 4500, '12', '2026', 0);" +
                " INSERT INTO current.pstonkho (mahh, giavat, giaxuat, giabhyt, handung, madv, thangkt, namkt, tondau, nhap, xuat, toncuoi, xoa, khocp) VALUES" +
                " ('A', 500, 525, 500, '2027-12', :tt, '12', '2026', 30, 0, 20, 10, 0, ''), ('A', 400, 450, 400, '2028-06', :tt, '12', '2026', 10, 0, 10, 0, 0, '')",
                P("so", so), P("tt", tt));
            // Deletes the line of 20 at cost 500, sale price 525 and its expiry; the voucher total
            // drops by 10500 to 4500 and only the line at 450 remains.
            new xAdaptersBC().DeleteOneThuoc(so, "A", 20, 500, 525, "2027-12", tt, "12", "2026", 0, "xkh", "u1", "m1", "BaoCao");
            Assert.Equal("4500 450x10", TestDb.Scalar("SELECT (SELECT thanhtien FROM current.chungtu WHERE sohd = :so) || ' ' ||" +
                " (SELECT string_agg(giaban || 'x' || soluong, ' ') FROM current.pshdxn WHERE sohd = :so)", P("so", so)));
            // Only the lot at cost 500 gets its 20 back, 10 + 20 = 30; the lot at cost 400 stays
            // at 0.
            Assert.Equal("30 0", TestDb.Scalar("SELECT string_agg(toncuoi::text, ' ' ORDER BY giavat DESC) FROM current.pstonkho WHERE madv = :tt", P("tt", tt)));
        }

        [Fact]
        public void ReceivedVoucherIsNotReturnedInALockedMonth()
        {
            string tt = "TK" + Run, so = "XTK" + Run;
            // The voucher's month is marked locked in thangkt, and the voucher is already
            // received, its stock 5 + 20 = 25.
            TestDb.Exec("INSERT INTO current.thangkt (thangkt, namkt, dakhoa) VALUES ('11', '2026', true);" +
                " INSERT INTO current.chungtu (sohd, loaixn, makh, ngayhd, thangkt, namkt, xoa, nhanct, dain) VALUES (:so, 'xtt', :tt, '2026-11-14', '11', '2026', 0, 1, 0);" +
                " INSERT INTO current.pshdxn (sohd, loaixn, makh, mahh, giavat, giaban, giabhyt, handung, soluong, thanhtien, thangkt, namkt, xoa) VALUES" +
                " (:so, 'xtt', :tt, 'A', 500, 525, 500, '2027-12', 20, 10500, '11', '2026', 0);" +
                " INSERT INTO current.pstonkho (mahh, giavat, giaxuat, giabhyt, handung, madv, thangkt, namkt, tondau, nhap, xuat, toncuoi, xoa, khocp)" +
                " VALUES ('A', 500, 525, 500, '2027-12', :tt, '11', '2026', 5, 20, 0, 25, 0, '')", P("so", so), P("tt", tt));
            using (var s = new Screen(new xfrmTT_NhapTuTruc("SYT", "BV", "Khoa", new DateTime(2026, 11, 15), "K", tt, "Tủ", "u1", "m1", "11", "2026")))
            {
                // The return is refused with the locked-month message, and stock and received mark
                // stay as they were.
                s.Click("btnReturns");
                Assert.Contains("Tháng kế toán đã khóa !", s.Boxes);
                Assert.Equal("A=25", Stock(tt));
                // nhanct is numeric, so the scalar comes back as a decimal.
                Assert.Equal(1m, TestDb.Scalar("SELECT nhanct FROM current.chungtu WHERE sohd = :so", P("so", so)));
            }
        }

        [Fact]
        public void LockedSummaryAndOtherIssueVoucherAreUnlocked()
        {
            string dv = "K" + Run, tt = "TT" + Run;
            // A summary voucher with ghichu '1' and an other-issue voucher with dain 1, both for
            // the same unit and month.
            TestDb.Exec("INSERT INTO current.chungtu (sohd, soctcd, madv, noitru, ghichu, thangkt, namkt, tutruc, loaixn, xoa) VALUES ('S' || :r, 'CD' || :r, :dv, 0, '1', '12', '2026', :tt, 'xbt', 0);" +
                " INSERT INTO current.chungtu (sohd, madv, noitru, dain, thangkt, namkt, loaixn, xoa) VALUES ('XKH' || :r, :dv, 1, 1, '12', '2026', 'xkh', 0)",
                P("r", Run), P("dv", dv), P("tt", tt));
            var form = new xfrmDanhSachCDDaIn(dv, "12", "2026", "1", "u1", "m1", 0, tt);
            using (var s = new Screen(form))
            {
                // On the tab the form opens with, unlocking clears the summary's ghichu to an
                // empty string.
                s.Click("btnMoKhoa");
                Assert.Equal("", TestDb.Scalar("SELECT ghichu FROM current.chungtu WHERE soctcd = 'CD' || :r", P("r", Run)));
                // Switching to the other-issue tab makes the same button reset that voucher's dain
                // to 0 and report its number.
                s.Field<DevExpress.XtraTab.XtraTabControl>(form, "xTabMoKhoa").SelectedTabPage = s.Field<DevExpress.XtraTab.XtraTabPage>(form, "xtabXuatKhac");
                s.Click("btnMoKhoa");
                Assert.Equal(0m, TestDb.Scalar("SELECT dain FROM current.chungtu WHERE sohd = 'XKH' || :r", P("r", Run)));
                Assert.Contains("Đã mở khóa số chứng từ: XKH" + Run, s.Boxes);
            }
        }

        [Fact]
        public void EquipmentTransferIsSaved()
        {
            string k1 = "N" + Run, k2 = "G" + Run, ts = "TS" + Run;
            TestDb.Exec("INSERT INTO current.dmdonvi (madv, tendv, loaidv) VALUES (:k1, 'Khoa Nội', 1), (:k2, 'Khoa Ngoại', 1);" +
                " INSERT INTO equip.dmtaisan (mats, tents, madv, phanbo, ts, thanhly, duyet, matt, giavat, xoa) VALUES (:ts, 'Máy đo huyết áp', :k1, 1, 0, 0, 1, '01', 1500000, 0)",
                P("k1", k1), P("k2", k2), P("ts", ts));
            var ctl = new xfrmEQUIP_DieuChuyen(k1, "u1", "m1", "xdc", "12", "2026");
            using (var s = new Screen(ctl))
            {
                // The same button is clicked twice: once before the fields are filled and once to
                // save.
                s.Click("btnMove");
                s.Find<TextBox>("txtMaTS").Text = ts;
                // Setting Text raises no Leave event, so the handler that loads the asset is
                // called directly; the one for the destination unit fills its name the same way.
                s.Raise(ctl, "txtMaTS_Leave");
                s.Find<TextBox>("txtMaDVCD").Text = k2;
                s.Raise(ctl, "txtMaDVCD_Leave");
                Assert.Equal("Khoa Ngoại", s.Find<TextBox>("txtTenDVCD").Text);
                s.Click("btnMove");
                // The transfer row keeps the source unit in madvbd and the destination in makh;
                // the asset's own unit moves to k2 and the grid shows the destination's name.
                Assert.Equal(k1 + " " + k2 + " xdc", TestDb.Scalar("SELECT madvbd || ' ' || makh || ' ' || loaixn FROM equip.hdxnct WHERE mats = :ts", P("ts", ts)));
                Assert.Equal(k2, TestDb.Scalar("SELECT madv FROM equip.dmtaisan WHERE mats = :ts", P("ts", ts)));
                Assert.Equal("Khoa Ngoại", ((DataTable)s.Find<DevExpress.XtraGrid.GridControl>("dgLuoi").DataSource).Rows[0]["tendvchuyen"]);
            }
        }

        [Fact]
        public void ChosenPrescriptionIsSentToThePortal()
        {
            // A data folder of its own for this run, so the prescriptions the portal stub stores
            // are only those this test sends.
            StubServer.DataDir = Path.Combine(Path.GetTempPath(), "lordelix-stubs-" + Run);
            StubServer.Start();
            Directory.CreateDirectory(DonThuoc.Dir);
            // The portal stub knows one account and its password; the settings below start with a
            // different password.
            File.WriteAllText(Path.Combine(DonThuoc.Dir, "accounts.json"), "{\"CS79001\": \"mk\"}");
            string so = "TOA" + Run, bn = "BT" + Run;
            // Clearing every donthuoc setting first leaves only the url, account and password set
            // here.
            TestDb.Exec("DELETE FROM current.system WHERE tents LIKE 'donthuoc.%';" +
                " INSERT INTO current.system (tents, giatri) VALUES ('donthuoc.url', :url), ('donthuoc.taikhoan', 'CS79001'), ('donthuoc.matkhau', 'sai');" +
                " INSERT INTO current.dmbenhnhan (mabn, holot, ten, gioitinh) VALUES (:bn, 'Nguyễn Văn', 'An', 1);" +
                " INSERT INTO current.dmthuoc (mahh, tenhh, tenhc, dvt) VALUES (:so, 'Amoxicillin 500mg', 'Amoxicillin', 'Viên');" +
                " INSERT INTO current.chungtu (sohd, loaixn, noitru, mabn, makh, manv, ngayhd, kqcdoan, kqcdoanp, xoa) VALUES (:so, 'xbb', 0, :bn, 'KB' || :so, 'NV1', CURRENT_DATE, 'Viêm họng', '', 0);" +
                " INSERT INTO current.pshdxn (sohd, loaixn, noitru, mabn, makh, mahh, soluong, cachuong, xoa) VALUES (:so, 'xbb', 0, :bn, 'KB' || :so, :so, 10, 'Uống 2 lần/ngày', 0)",
                P("url", StubServer.BaseUrl + "donthuoc"), P("so", so), P("bn", bn));
            var form = new xfrmDSToaThuoc();
            using (var s = new Screen(form))
            {
                var grid = s.Find<DevExpress.XtraGrid.GridControl>("dgToaThuoc");
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (r.DataBoundItem as DataRowView)?["sohd"].ToString() == so);
                // Ticks the row of this test's prescription among whatever else the list shows.
                row.Cells["\u0001select"].Value = true;
                s.Click("btnGui");
                // the portal refuses the wrong password: its error is shown, nothing is asked or sent
                Assert.Contains("(401) Unauthorized", Assert.Single(s.Boxes));
                // With the right password the second send goes through; its answer shows up later,
                // so the test waits for the box with 200.
                TestDb.Exec("UPDATE current.system SET giatri = 'mk' WHERE tents = 'donthuoc.matkhau'");
                s.Click("btnGui");
                Assert.True(Screen.Wait(() => s.Boxes.Contains("200")));
                // The stub keeps each prescription as a file beside accounts.json, and exactly one
                // is there.
                JObject toa = JObject.Parse(File.ReadAllText(Directory.GetFiles(DonThuoc.Dir).Single(f => Path.GetFileName(f) != "accounts.json")));
                Assert.Equal("CS79001", (string)toa["ma_dinh_danh_co_so_kham_chua_benh"]);
                // The drug name sent is the generic name tenhc, not the trade name tenhh, and the
                // usage comes from cachuong.
                Assert.Equal("Amoxicillin", (string)toa["thong_tin_don_thuoc"][0]["ten_thuoc"]);
                Assert.Equal("Uống 2 lần/ngày", (string)toa["thong_tin_don_thuoc"][0]["cach_dung"]);
                Assert.Contains("Đã cập nhật xong", s.Boxes);
            }
        }

        [Fact]
        public void DailySummaryOfOnePatientIsPrintedWithItsSums()
        {
            string dv = "D" + Run, bn = "BN" + Run, other = "BO" + Run;
            // Two patients in the same unit get identical stays, vouchers and orders, so the print
            // of one can be checked not to touch the other.
            foreach (string mabn in new[] { bn, other })
                TestDb.Exec("INSERT INTO current.bnnoitru (mabn, maba, makb, madv, namvien, ravien, thangkt, namkt, ngayvv, madt, mathe, tuyen, ptthu, sogiuong, kqcdoan, xoa)" +
                    " VALUES (:bn, 'BA' || :bn, 'KB' || :bn, :dv, 1, 0, '12', '2026', '2026-12-10 08:30', 'BH', '', 1, 20, '05', 'Tăng huyết áp', 0);" +
                    " INSERT INTO current.psdangky (mabn, maba, makb, tuoi, dvttuoi, tienthu) VALUES (:bn, 'BA' || :bn, 'KB' || :bn, 60, 1, 0);" +
                    " INSERT INTO current.dmbenhnhan (mabn, holot, ten, ngaysinh, gioitinh) VALUES (:bn, 'Lê Thị', 'Cúc', '1966-05-01', 0);" +
                    " INSERT INTO current.chungtu (sohd, loaixn, noitru, mabn, makh, ngaylap, thangkt, namkt, xoa) VALUES ('X' || :bn, 'xbb', 1, :bn, 'BA' || :bn, '2026-12-14 10:00', '12', '2026', 0);" +
                    " INSERT INTO current.pshdxn (sohd, loaixn, noitru, mabn, makh, madv, ngayhd, ngaylap, mahh, soluong, giavat, giaban, thanhtien, madt, thangkt, namkt, xoa) VALUES" +
                    " ('X' || :bn, 'xbb', 1, :bn, 'BA' || :bn, :dv, '2026-12-14', '2026-12-14 10:00', 'P' || :dv, 6, 500, 525, 3150, 'BH', '12', '2026', 0);" +
                    " INSERT INTO current.chidinhcls (mabn, maba, makb, madv, noitru, macls, ngaykcb, soluong, dongia, thanhtien, giabh, madt, thangkt, namkt, xoa, toacon)" +
                    " VALUES (:bn, 'BA' || :bn, 'KB' || :bn, :dv, 1, 'C' || :dv, '2026-12-14 09:00', 1, 45000, 45000, 40000, 'BH', '12', '2026', 0, 0)",
                    P("bn", mabn), P("dv", dv));
            TestDb.Exec("INSERT INTO current.dmthuoc (mahh, tenhh, dvt, kho) VALUES ('P' || :dv, 'Paracetamol 500mg', 'Viên', '01');" +
                " INSERT INTO current.dmdonvi (madv, tendv, loaidv) VALUES (:dv, 'Khoa Nội', 1);" +
                " INSERT INTO current.dmcls (macls, tencls, dvt, kho, macha) VALUES ('C' || :dv, 'Tổng phân tích tế bào máu', 'Lần', 'XN', '')", P("dv", dv));
            // The patient's row as the unit's list for the following day gives it, which is the
            // input the print takes.
            DataRow patient = new xAdaptersBC().getDanhSachBenhNhan(dv, new DateTime(2026, 12, 15)).Select("mabn = '" + bn + "'").Single();
            // Files already in the print folder are remembered, so the PDF this print adds is
            // found by difference.
            string folder = Path.Combine(Path.GetTempPath(), "LORDELIX-print");
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

            // The print returns a task; waiting on it makes sure the PDF is written before it is
            // read.
            new xWait().InBangKe(1, 1, patient, new DateTime(2026, 12, 14), new DateTime(2026, 12, 15), "SỞ Y TẾ", "BỆNH VIỆN", "12", "2026").Wait();

            string text = PdfText(Directory.GetFiles(folder, "xtraTHHangNgay_*.pdf").Except(before).Single());
            Assert.Contains("Họ tên: Lê Thị Cúc", text);
            Assert.Contains("Paracetamol 500mg", text);
            Assert.Contains("Tổng phân tích tế bào máu", text);
            // Total is 6 × 525 = 3150 for the drug plus 45000 for the test, 48150; insurance pays
            // 80% of it, 38520, and the patient 20%, matching ptthu 20, 9630. The expected numbers
            // use the current culture's grouping.
            Assert.Contains("Tổng chi phí: " + 48150.ToString("#,##0"), text);
            Assert.Contains("Quỹ BHYT trả: " + 38520.ToString("#,##0"), text);
            Assert.Contains("Người bệnh trả: " + 9630.ToString("#,##0"), text);
            // Printing marks tamin 1 on the patient's voucher, drug line and test order.
            Assert.Equal("1 1 1", TestDb.Scalar("SELECT (SELECT tamin FROM current.chungtu WHERE mabn = :bn) || ' ' || (SELECT tamin FROM current.pshdxn WHERE mabn = :bn)" +
                " || ' ' || (SELECT tamin FROM current.chidinhcls WHERE mabn = :bn)", P("bn", bn)));
            // count(tamin) counts only non-null values, so 0 means the other patient's rows were
            // left unmarked.
            Assert.Equal(0L, TestDb.Scalar("SELECT count(tamin) FROM (SELECT tamin FROM current.chungtu WHERE mabn = :bn UNION ALL SELECT tamin FROM current.pshdxn WHERE mabn = :bn" +
                " UNION ALL SELECT tamin FROM current.chidinhcls WHERE mabn = :bn) t", P("bn", other)));
        }

        [Fact]
        public void DailyDrugSumsNetTheInsuredAmountOfReturns()
        {
            string dv = "N" + Run, bn = "BR" + Run;
            // An issue of 10 and a return (nkt) of 3 of the same drug on the same day.
            TestDb.Exec("INSERT INTO current.pshdxn (sohd, loaixn, noitru, mabn, makh, madv, ngayhd, mahh, soluong, giavat, giaban, giabhyt, thanhtien, thanhtienbhyt, xoa) VALUES" +
                " ('X' || :bn, 'xbb', 1, :bn, 'BA', :dv, '2026-12-14', 'P', 10, 500, 525, 500, 5250, 5000, 0), ('T' || :bn, 'nkt', 1, :bn, 'BA', :dv, '2026-12-14', 'P', 3, 500, 525, 500, 1575, 1500, 0)",
                P("bn", bn), P("dv", dv));
            DataRow r = new xAdaptersBC().getTongHopNgayThuoc(bn, "BA", dv, new DateTime(2026, 12, 14), new DateTime(2026, 12, 14), 2, 0, 1, 0).Rows.Cast<DataRow>().Single();
            // The single summed row nets the return: 10 - 3 = 7, 5250 - 1575 = 3675, and insured
            // 5000 - 1500 = 3500.
            Assert.Equal("7 3675 3500", r["soluong"] + " " + r["thanhtien"] + " " + r["thanhtienbh"]);
        }

        [Fact]
        public void OpenPrescriptionIsListedAndAFailedLoadIsNotTakenForNone()
        {
            string bn = "BM" + Run;
            // An open prescription line (kyhieu TMO, toacon 0) of 4 at 525, total 2100.
            TestDb.Exec("INSERT INTO current.pshdxn (sohd, loaixn, mabn, makh, mahh, soluong, giaban, thanhtien, kyhieu, toacon, xoa) VALUES" +
                " ('X' || :bn, 'xbb', :bn, 'BA', 'P', 4, 525, 2100, 'TMO', 0, 0)", P("bn", bn));
            var a = new xAdaptersBC();
            Assert.Equal("4 2100", a.getToaMo(bn, "BA", "", 0, "", 0, 0).Rows.Cast<DataRow>().Select(r => r["soluong"] + " " + r["thanhtien"]).Single());
            // With null as third argument and 1 as fourth the call throws instead of giving an
            // empty table, so a failed load cannot be read as no prescription.
            Assert.Throws<NullReferenceException>(() => a.getToaMo(bn, "BA", null, 1, "", 0, 0));
        }
    }
}
