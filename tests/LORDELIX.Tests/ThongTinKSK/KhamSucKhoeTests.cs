/*
 * Drives the health-check screen over 25 to 27 March 2024. The constructor gives the start day,
 * Open sets the end day, and each test clicks btnXem itself. Listing copies the registrations into
 * current.dmthongtinksk keyed by makb. Tests then number and save, sign, send in a batch and
 * return records to unsent, checking that table and the portal's gksk folder.
 */
using System;
using Janus.Windows.CalendarCombo;
using Janus.Windows.GridEX.EditControls;
using LORDELIX.ThongTinKSK.FORMS;
using Xunit;

namespace LORDELIX.Tests.ThongTinKSK
{
    /// <summary>The driving-licence health checks of 25-27/03/2024 (FrmThongTinKhamSucKhoe), opened on 25/03/2024.</summary>
    public class KhamSucKhoeTests
    {
        static Screen Open(string route, string manv = "P3NV1")
        {
            var s = new Screen(route, conn => new FrmThongTinKhamSucKhoe(new DateTime(2024, 3, 25), manv, conn, 1));
            s.Get<CalendarCombo>("cboDenNgayKham").Value = new DateTime(2024, 3, 27);
            return s;
        }

        /// <summary>
        /// Reads one column or expression of a single record, found by its makb.
        /// </summary>
        static object Col(string col, string makb) { return TestDb.Scalar("SELECT " + col + " FROM current.dmthongtinksk WHERE makb = '" + makb + "'"); }

        [Fact]
        public void ListTakesTheDaysRegistrationsOfHealthCheckPatients()
        {
            using (var s = Open("1"))
            {
                s.Click(b => b.btnXem);
                // Two registrations fall within 25 to 27 March.
                Assert.Equal(2, s.Get<Janus.Windows.GridEX.GridEX>("dgSo").RowCount);
                Assert.Equal("Trần Thị Bích", Col("hoten", "P3KB2"));
                // The listing keeps the registration's time of day, here 09:30 on the 27th.
                Assert.Equal(new DateTime(2024, 3, 27, 9, 30, 0), Col("ngaykham", "P3KB2"));
            }
        }

        [Fact]
        public void EditGivesTheNextNumberAndSaveKeepsTheExaminationDay()
        {
            using (var s = Open("1"))
            {
                s.Click(b => b.btnXem);
                s.Click(b => b.btnSua);
                // Editing numbers the first record: sequence 00001, the fixed middle parts, then
                // the two-digit year 24.
                Assert.Equal("00001/GKSKLX/79001/24", s.Get<EditBox>("txtSo").Text);
                s.Get<EditBox>("txtBSKetLuan").Text = "Lê Thị Hồng";
                Assert.Equal("", s.Click(b => b.btnLuu));
                Assert.Equal("00001/GKSKLX/79001/24", Col("so", "P3KB1"));
                Assert.Equal("A0-1 Lê Thị Hồng", Col("ketluan || ' ' || bacsyketluan", "P3KB1"));
                // After saving, the examination day is the date alone, with no time of day.
                Assert.Equal(new DateTime(2024, 3, 25), Col("ngaykham", "P3KB1"));
            }
        }

        [Fact]
        public void SignThroughTheSigningServiceStoresTheSignedCertificate()
        {
            using (var s = Open("1"))
            {
                s.Click(b => b.btnXem);
                // Route 1 signs the ticked records through the signing service; the check below
                // reads P3KB2.
                Assert.Equal("Thành công", s.Click(b => b.btnWord, tickAll: true));
                var doc = Screen.Xml("SELECT signdata FROM current.dmthongtinksk WHERE makb = 'P3KB2'", out bool holds);
                Assert.True(holds);
                Assert.Equal("Trần Thị Bích", doc.SelectSingleNode("/root/HOTEN").InnerText);
                // The signature sits directly under root and is found by local name, whatever its
                // namespace.
                Assert.NotNull(doc.SelectSingleNode("/root/*[local-name()='Signature']"));
            }
        }

        [Fact]
        public void SendMarksEachRecordOfItsOwnDayAndThePortalHoldsIt()
        {
            using (var s = Open("0"))
            {
                s.Click(b => b.btnXem);
                // numbered and concluded, as Chỉnh and Lưu leave them
                TestDb.Exec("UPDATE current.dmthongtinksk SET so = makb || '/GKSKLX/79001/24', ngayketluan = ngaykham WHERE makb LIKE 'P3KB%'");
                s.Click(b => b.btnXem);
                s.Click(b => b.btnWord, tickAll: true);
                Assert.Equal("gửi thành công", s.Click(b => b.btnInan, tickAll: true));
                // count(*) is bigint in PostgreSQL, so it comes back as a long.
                Assert.Equal(2L, TestDb.Scalar("SELECT count(*) FROM current.dmthongtinksk WHERE makb LIKE 'P3KB%' AND trangthai = 1"));
                // Four files held for the two records sent.
                Assert.Equal(4, Screen.Held("gksk").Length);
                // Both records are sent, so the list of unsent records is empty.
                Assert.Equal(0, s.Get<Janus.Windows.GridEX.GridEX>("dgSo").RowCount);
            }
        }

        [Fact]
        public void BackToUnsentByTheAdministrator()
        {
            using (var s = Open("1", manv: "00"))
            {
                s.Click(b => b.btnXem);
                TestDb.Exec("UPDATE current.dmthongtinksk SET trangthai = 1 WHERE makb = 'P3KB1'");
                s.Get<Janus.Windows.EditControls.UICheckBox>("chkDaGui").Checked = true;
                s.Click(b => b.btnXem);
                // Contains accepts other text around the message.
                Assert.Contains("Đã chuyển về danh sách chưa gửi", s.Click(b => b.btnInChiTiet, tickAll: true));
                Assert.Equal(0L, TestDb.Scalar("SELECT count(*) FROM current.dmthongtinksk WHERE makb LIKE 'P3KB%' AND trangthai = 1"));
            }
        }

        [Fact]
        public void BackToUnsentMovesEveryTickedRecord()
        {
            using (var s = Open("1", manv: "00"))
            {
                s.Click(b => b.btnXem);
                // Both records are marked sent, so ticking all must return both, not just the
                // current one.
                TestDb.Exec("UPDATE current.dmthongtinksk SET trangthai = 1 WHERE makb LIKE 'P3KB%'");
                s.Get<Janus.Windows.EditControls.UICheckBox>("chkDaGui").Checked = true;
                s.Click(b => b.btnXem);
                s.Click(b => b.btnInChiTiet, tickAll: true);
                Assert.Equal(0L, TestDb.Scalar("SELECT count(*) FROM current.dmthongtinksk WHERE makb LIKE 'P3KB%' AND trangthai = 1"));
            }
        }
    }
}
