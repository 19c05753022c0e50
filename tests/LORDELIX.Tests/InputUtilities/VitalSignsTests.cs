/*
 * Tests the inpatient vital-signs control xfrm25NoitruYHCT_05CNSong and the Adapters and
 * Adapter130 data classes against the test database. Patient seeds a complete stay, its staff
 * member and the hospital names, and returns the three stay keys that every test passes on. Host
 * puts the control on a shown form so its loading code runs. The print test drives the modal
 * previews from a timer and reads the PDFs it writes as text. The other tests call the data
 * classes directly and compare rows or scalar results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using xfrmReports = InputUtilities.xfrmReports;
using InputUtilities.EMR.Classes;
using InputUtilities.EMR.xForms;
using Npgsql;
using Xunit;

namespace LORDELIX.Tests.InputUtilities
{
    public class VitalSignsTests
    {
        /// <summary>
        /// This suffix is computed once per test run from the clock ticks and appended to patient,
        /// staff and category codes, so rows left by earlier runs do not collide. Substring(8)
        /// drops the leading digits, which change slowest.
        /// </summary>
        static readonly string Run = DateTime.Now.Ticks.ToString().Substring(8);

        /// <summary>An inpatient stay (room P12, bed 7, file number LT-9, age 44 registered) with n vital-sign rows on consecutive days from 1 March.</summary>
        static string[] Patient(string tag, int n)
        {
            // Only mabn carries the run suffix; maba and makb are the tag with a prefix. That is
            // why the printed file number checked later is BAP for tag "P".
            string mabn = "BN" + tag + Run, maba = "BA" + tag, makb = "KB" + tag;
            TestDb.Exec("INSERT INTO current.dmbenhnhan (mabn, holot, ten, gioitinh) VALUES (:bn, 'Nguyễn Văn', 'An', 1)", new NpgsqlParameter("bn", mabn));
            TestDb.Exec("INSERT INTO current.bnnoitru (mabn, maba, makb, maphong, buong, sogiuong, soluu, namsinh, maicd, kqcdoan, namvien, mabvkb, thangkt, namkt) "
                + "VALUES (:bn, :ba, :kb, 'P12', 'x', '7', 'LT-9', 1980, 'J18', 'Viêm phổi', 1, '79001', '03', '2024')",
                new NpgsqlParameter("bn", mabn), new NpgsqlParameter("ba", maba), new NpgsqlParameter("kb", makb));
            TestDb.Exec("INSERT INTO current.psdangky (mabn, maba, makb, tuoi, dvttuoi) VALUES (:bn, :ba, :kb, 44, 1)",
                new NpgsqlParameter("bn", mabn), new NpgsqlParameter("ba", maba), new NpgsqlParameter("kb", makb));
            TestDb.Exec("INSERT INTO current.dmnhanvien (manv, holot, ten, taikhoan, trangthai, duockham) VALUES (:nv, 'Trần Thị', 'Bình', :nv, '1', '1')", new NpgsqlParameter("nv", "NV" + tag + Run));
            // Row i is dated i days after the first, at the same hour, with a pulse of 70 + i.
            // Three rows give pulses 70, 71 and 72; ten rows end at 79 on the tenth day.
            for (int i = 0; i < n; i++)
                TestDb.Exec("INSERT INTO current.cnsong (mabn, maba, makb, manv, ngay, mach, nhietdo, huyetap, cannang, nhiptho) "
                    + "VALUES (:bn, :ba, :kb, :nv, :ngay, :mach, 37, '120/80', 60, 18)",
                    new NpgsqlParameter("bn", mabn), new NpgsqlParameter("ba", maba), new NpgsqlParameter("kb", makb), new NpgsqlParameter("nv", "NV" + tag + Run),
                    new NpgsqlParameter("ngay", new DateTime(2024, 3, 1 + i, 8, 0, 0)), new NpgsqlParameter("mach", 70m + i));
            // These rows are inserted only when absent, so names already stored are kept. The
            // print test therefore reads the stored values back rather than assuming these texts.
            TestDb.Exec("INSERT INTO current.system (tents, giatri) SELECT 'tenbv', 'Bệnh viện Thử' WHERE NOT EXISTS (SELECT 1 FROM current.system WHERE tents = 'tenbv')");
            TestDb.Exec("INSERT INTO current.system (tents, giatri) SELECT 'tensyt', 'Sở Y tế Thử' WHERE NOT EXISTS (SELECT 1 FROM current.system WHERE tents = 'tensyt')");
            return new[] { mabn, maba, makb };
        }

        static Form Host(string[] p, out xfrm25NoitruYHCT_05CNSong ctl)
        {
            // The control takes mabn, maba, makb and the account name; docking makes it fill the
            // host form.
            ctl = new xfrm25NoitruYHCT_05CNSong(p[0], p[1], p[2], "admin") { Dock = DockStyle.Fill };
            Form f = new Form { Width = 1000, Height = 700 };
            f.Controls.Add(ctl);
            f.Show();
            // DoEvents processes the queued window messages before the test inspects the control.
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void ControlLoadsThePatientsVitalSigns()
        {
            string[] p = Patient("L", 3);
            using (Form f = Host(p, out var ctl))
            {
                // Find with true searches nested child controls, and Single fails the test if the
                // name is missing or repeated.
                var grid = (DevExpress.XtraGrid.GridControl)ctl.Controls.Find("dgCNSong", true).Single();
                DataTable dt = (DataTable)grid.DataSource;
                // Pulses 70 to 72 are expected in the seeded order. tennv is expected to be the
                // staff member's holot and ten joined with a space.
                Assert.Equal(new[] { "70", "71", "72" }, dt.Rows.Cast<DataRow>().Select(r => r["mach"].ToString()).ToArray());
                Assert.Equal("120/80", dt.Rows[0]["huyetap"]);
                Assert.Equal("Trần Thị Bình", dt.Rows[2]["tennv"]);
            }
        }

        [Fact]
        public void PrintingTenRowsGivesTwoSheets()
        {
            string[] p = Patient("P", 10);
            string folder = Path.Combine(Path.GetTempPath(), "LORDELIX-print");
            // Files already in the folder are remembered, so only PDFs written by this test are
            // counted afterwards.
            var before = Directory.Exists(folder) ? Directory.GetFiles(folder, "xtra_CNSong_*.pdf") : new string[0];
            int previews = 0;
            using (Form f = Host(p, out var ctl))
            using (var timer = new Timer { Interval = 200 })
            {
                // each sheet opens its own modal preview: print it ("In" writes its PDF, then says where) and close it
                Form printed = null;
                // A WinForms timer still ticks while a modal preview runs its own message loop.
                // That lets the test act on previews that block the PerformClick below until they
                // close.
                timer.Tick += (s, e) =>
                {
                    // A message box is closed first, and the tick ends there.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        if (open.GetType().Name.Contains("MessageBox")) { open.Close(); return; }
                    Form preview = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "xtra_CNSong" && x.Visible);
                    if (preview == null) return;
                    // A preview seen again has already been printed, so it is closed, which allows
                    // the next sheet's preview to open.
                    if (preview == printed) { preview.Close(); return; }
                    printed = preview;
                    previews++;
                    var print = preview.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().First(i => i.Text == "In");
                    // BeginInvoke queues the click, so the tick handler returns before printing
                    // starts instead of printing inside the timer callback.
                    preview.BeginInvoke((Action)print.PerformClick);
                };
                timer.Start();
                ((Button)ctl.Controls.Find("btnPrint", true).Single()).PerformClick();
            }
            var pdfs = Directory.GetFiles(folder, "xtra_CNSong_*.pdf").Except(before).OrderBy(x => x).ToList();
            // Ten rows give two sheets. The first holds the first nine days, up to pulse 78; the
            // second starts with the tenth day and pulse 79.
            Assert.Equal(2, previews);
            Assert.Equal(2, pdfs.Count);
            string first = PdfText(pdfs[0]), second = PdfText(pdfs[1]);
            Assert.Contains("01/03", first);
            Assert.Contains("09/03", first);
            Assert.Contains("78", first);
            Assert.DoesNotContain("10/03", first);
            Assert.Contains("10/03", second);
            Assert.Contains("79", second);
            // the header: the hospital and health-department names the control hands over
            Assert.Contains(((string)TestDb.Scalar("SELECT giatri FROM current.system WHERE tents = 'tenbv' LIMIT 1")).ToUpper(), first);
            Assert.Contains(((string)TestDb.Scalar("SELECT giatri FROM current.system WHERE tents = 'tensyt' LIMIT 1")).ToUpper(), second);
            // and the patient's, on every sheet: name, age and sex, bed and room, diagnosis, file number
            foreach (string sheet in new[] { first, second })
                foreach (string said in new[] { "NGUYỄN VĂN AN", "44 Nam/nữ : Nam", "giường: 7", "Buồng: P12", "[J18] Viêm phổi", "Số vào viện: BAP" })
                    Assert.Contains(said, System.Text.RegularExpressions.Regex.Replace(sheet, " +", " "));
        }

        static string PdfText(string pdf)
        {
            // Runs pdftotext with -layout and "-" as the output, so the text arrives on standard
            // output. UseShellExecute must be false for redirection to work.
            var ps = Process.Start(new ProcessStartInfo("pdftotext", "-layout " + pdf + " -") { RedirectStandardOutput = true, UseShellExecute = false });
            // All output is read before WaitForExit, which keeps the child from blocking on a full
            // pipe.
            string text = ps.StandardOutput.ReadToEnd();
            ps.WaitForExit();
            return text;
        }

        [Fact]
        public void CheckUserReportsALockedAccount()
        {
            // Two accounts share the password hash md5('mk'): one has trangthai '0' and the other
            // '1'. Their codes are stored in upper case.
            TestDb.Exec("INSERT INTO current.dmnhanvien (manv, taikhoan, matkhau, trangthai) VALUES (:t, :t, md5('mk'), '0'), (:u, :u, md5('mk'), '1')",
                new NpgsqlParameter("t", "KHOA" + Run), new NpgsqlParameter("u", "MO" + Run));
            var a = new Adapters();
            // The checks pass lower-case account names, so the lookup must ignore case. Expected
            // codes are 2 for the trangthai '0' account, 1 for a good sign-in, 0 for a wrong
            // password and 3 for an unknown account.
            Assert.Equal("2", a.checkUser("khoa" + Run, "mk"));
            Assert.Equal("1", a.checkUser("mo" + Run, "mk"));
            Assert.Equal("0", a.checkUser("mo" + Run, "sai"));
            Assert.Equal("3", a.checkUser("khong" + Run, "mk"));
        }

        [Fact]
        public void StayHeaderCarriesRoomAndFileNumber()
        {
            string[] p = Patient("Q", 0);
            // The header row comes from the seeded stay. The gioitinh value 1 in dmbenhnhan is
            // expected back as the text "Nam".
            var row = new Adapters().getThongTinCNSong(p[0], p[1], p[2]);
            Assert.Equal("P12", row["buong"]);
            Assert.Equal("LT-9", row["soluu"]);
            Assert.Equal("Nam", row["gioitinh"]);
        }

        [Fact]
        public void Xml130TableIsWrittenAndReplaced()
        {
            string[] p = Patient("X", 0);
            // a discharged stay under an insured patient category
            TestDb.Exec("INSERT INTO current.dmdoituong (madt, bhyt) VALUES (:dt, 1)", new NpgsqlParameter("dt", "D" + Run));
            // madt links the stay to a category with bhyt = 1, and ravien = 1 marks the stay
            // discharged.
            TestDb.Exec("UPDATE current.bnnoitru SET ravien = 1, madt = :dt WHERE mabn = :bn", new NpgsqlParameter("dt", "D" + Run), new NpgsqlParameter("bn", p[0]));
            TestDb.Exec("INSERT INTO current.qtdieutri (mabn, maba, makb, iddienbien, ngaygio, dienbien) VALUES (:bn, :ba, :kb, 'DB1', '2024-03-02 09:00', 'Sốt cao')",
                new NpgsqlParameter("bn", p[0]), new NpgsqlParameter("ba", p[1]), new NpgsqlParameter("kb", p[2]));
            var a = new Adapter130();
            DataTable bang5 = a.getBang5(p[0], p[1], p[2]);
            a.insertBang5(p[0], p[1], p[2], bang5);
            // Writing the same table twice checks replacement: the count read back must still be
            // 1.
            a.insertBang5(p[0], p[1], p[2], bang5);
            // ma_lk is expected as mabvkb, thangkt and namkt of the stay, then mabn and maba, all
            // joined with underscores.
            Assert.Equal("1 79001_03_2024_" + p[0] + "_" + p[1], TestDb.Scalar("SELECT count(*) || ' ' || max(ma_lk) FROM xml130.bang5 WHERE mabn = :bn", new NpgsqlParameter("bn", p[0])));
            Assert.Contains("Sốt cao", (string)TestDb.Scalar("SELECT dien_bien_ls FROM xml130.bang5 WHERE mabn = :bn", new NpgsqlParameter("bn", p[0])));
        }

        [Fact]
        public void Xml130TotalsKeepTheirFractionOnAVietnameseWorkstation()
        {
            string[] p = Patient("T", 0);
            TestDb.Exec("UPDATE current.bnnoitru SET ravien = 1 WHERE mabn = :bn", new NpgsqlParameter("bn", p[0]));
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // vi-VN uses a comma as the decimal separator, so a pass of 1234.5 through
            // culture-dependent text could change it. The original culture is restored in finally
            // so later tests on this thread are unaffected.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("vi-VN");
            try
            {
                DataRow row = new Adapter130().getBang1(p[0], p[1], p[2], 1234.5, 1234.5, 0, 0, 0, 0, 0, 1234.5, 0, 0, 3).Rows[0];
                Assert.Equal(1234.5m, row["t_tongchi_bv"]);
                Assert.Equal(1234.5m, row["t_thuoc"]);
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void Xml130BillsATestOrderedTwiceInAStayTwice()
        {
            string[] p = Patient("C", 0);
            string code = "C" + Run;
            // One code serves as category, test type, test and unit, so each catalogue row that
            // the orders point to exists.
            TestDb.Exec("INSERT INTO current.dmdoituong (madt, bhyt) VALUES (:c, 1); INSERT INTO current.dmloaicls (maloai) VALUES (:c);"
                + " INSERT INTO current.dmcls (macls, maloai, macha, tencls) VALUES (:c, :c, '', 'Công thức máu'); INSERT INTO current.dmdonvi (madv) VALUES (:c);"
                + " UPDATE current.bnnoitru SET ravien = 1 WHERE mabn = :bn", new NpgsqlParameter("c", code), new NpgsqlParameter("bn", p[0]));
            // ordered on 2 and 3 March, each order with its result
            foreach (string day in new[] { "2024-03-02 08:00", "2024-03-03 08:00" })
                TestDb.Exec("INSERT INTO current.chidinhcls (mabn, maba, makb, macls, madt, manv, madv, bhyt, noitru, xoa, soluong, dongia, thanhtien, ngaykcb) "
                    + "VALUES (:bn, :ba, :kb, :c, :c, :nv, :c, 1, 1, 0, 1, 50000, 50000, CAST(:d AS timestamp));"
                    + " INSERT INTO current.psmotaxn (mabn, maba, makb, macls, ngaykcb) VALUES (:bn, :ba, :kb, :c, CAST(:d AS timestamp))",
                    new NpgsqlParameter("bn", p[0]), new NpgsqlParameter("ba", p[1]), new NpgsqlParameter("kb", p[2]), new NpgsqlParameter("c", code),
                    new NpgsqlParameter("nv", "NVC" + Run), new NpgsqlParameter("d", day));
            DataTable lines = new Adapter130().getBang3_CLS(p[0], p[1], p[2]);
            // Two orders of the same test on different days must give two billed lines of 50000
            // each, not one merged line.
            Assert.Equal(new[] { 50000m, 50000m }, lines.Rows.Cast<DataRow>().Select(r => (decimal)r["thanh_tien_bv"]).ToArray());
        }
    }
}
