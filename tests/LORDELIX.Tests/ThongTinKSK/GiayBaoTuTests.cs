/*
 * Drives the death-notice screen end to end against the seeded database. Each test opens it
 * through Screen on a signing route, lists March 2024, then acts through the button bar. It then
 * checks current.dmthongtingbt and current.bnnoitru, the stored XML and the portal's folder. Tests
 * that change rows directly click btnXem again when the form must show the change.
 */
using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;
using LORDELIX.ThongTinKSK.FORMS;
using Xunit;

namespace LORDELIX.Tests.ThongTinKSK
{
    /// <summary>The death notice of the inpatient who died in 03/2024 (FrmGiayBaoTu), month 03/2024 chosen.</summary>
    public class GiayBaoTuTests
    {
        /// <summary>
        /// Lists twice. The first btnXem creates the month's notice row, which the UPDATE then
        /// fills with the fields signing requires, and the second reloads the grid so the form's
        /// data holds them.
        /// </summary>
        static Screen Open(string route, string manv = "P3NV1", string password = "mk-79001")
        {
            var s = new Screen(route, conn => new FrmGiayBaoTu(manv, conn, 1), password);
            s.Get<UIComboBox>("cbThangKT").Text = "03/2024";
            s.Click(b => b.btnXem);
            // the document type, death state and writer that the user enters before signing (all required)
            TestDb.Exec("UPDATE current.dmthongtingbt SET loaigiayto = '1', tinhtrangtv = '1', nguoighigiay = 'Lê Thị Hồng' WHERE mabn = 'P3BN3'");
            s.Click(b => b.btnXem);
            return s;
        }

        /// <summary>
        /// Reads one column or ||-joined expression of P3BN3's notice; in PostgreSQL a NULL part
        /// makes the whole result NULL, so a matching string also shows every part is set.
        /// </summary>
        static object Col(string col) { return TestDb.Scalar("SELECT " + col + " FROM current.dmthongtingbt WHERE mabn = 'P3BN3'"); }

        [Fact]
        public void ListMakesTheMonthsNotices()
        {
            using (var s = Open("0"))
            {
                Assert.Equal(1, s.Get<Janus.Windows.GridEX.GridEX>("dgSo").RowCount);
                // The listing alone filled the notice number and the head of unit, before any
                // save.
                Assert.Equal("00012.GBT.79001.24 Trần Văn Giám", Col("magbt || ' ' || ttruongdvi"));
                Assert.Equal("Phạm Thị Hoa", s.Get<EditBox>("txtNguoiThan").Text);
            }
        }

        [Fact]
        public void EditAndSaveWritesTheNoticeUnsentAndUnsigned()
        {
            using (var s = Open("0"))
            {
                // Marks the notice signed and sent first, so the save below must be seen to reset
                // both.
                TestDb.Exec("UPDATE current.dmthongtingbt SET signdata = 'x', trangthai = 1 WHERE mabn = 'P3BN3'");
                s.Click(b => b.btnSua);
                s.Get<UIComboBox>("cbLoaiGiayTo").SelectedIndex = 0;
                // Index 1 is stored as tinhtrangtv '2', and index 0 of cbLoaiGiayTo as '1', as the
                // expected string shows.
                s.Get<UIComboBox>("cbTinhTrang").SelectedIndex = 1;
                s.Get<EditBox>("txtNguoiGhiGiay").Text = "Lê Thị Hồng";
                // An empty result means the save showed no message at all.
                Assert.Equal("", s.Click(b => b.btnLuu));
                // The trailing space means signdata was saved as an empty string; a NULL there
                // would turn the whole concatenation into NULL.
                Assert.Equal("1 2 Lê Thị Hồng 0 ", Col("loaigiayto || ' ' || tinhtrangtv || ' ' || nguoighigiay || ' ' || trangthai || ' ' || signdata"));
            }
        }

        [Fact]
        public void MovingToANoticeWithoutDeathStateClearsTheChoice()
        {
            using (var s = Open("0"))
            {
                // a second death of the month, whose state nobody has chosen yet
                TestDb.Exec("INSERT INTO current.dmbenhnhan (mabn, holot, ten, gioitinh) VALUES ('P3BN5', 'Đỗ Văn', 'Hải', 1)");
                // Dies on 22/03/2024 with thangkt 03 and namkt 2024, so the March listing picks
                // this patient up beside P3BN3.
                TestDb.Exec("INSERT INTO current.bnnoitru (mabn, maba, so, namvien, ravien, xoa, thangrv, namrv, thangkt, namkt, ngaytv, mabvkb) "
                    + "VALUES ('P3BN5', 'P3BA5', '13', 1, 3, 0, '03', '2024', '03', '2024', '2024-03-22 10:00', '79001')");
                TestDb.Exec("UPDATE current.dmthongtingbt SET tinhtrangtv = '1' WHERE mabn = 'P3BN3'");
                s.Click(b => b.btnXem);
                var table = (System.Data.DataTable)s.Get<Janus.Windows.GridEX.GridEX>("dgSo").DataSource;
                var tinhTrang = s.Get<UIComboBox>("cbTinhTrang");
                // Moving the form's own currency manager for the grid's table changes the current
                // row as a grid click would, and the bound controls follow it; IndexOf turns the
                // selected row into that position.
                s.Form.BindingContext[table].Position = table.Rows.IndexOf(table.Select("mabn = 'P3BN3'")[0]);
                Assert.Equal("Tại CSKCB", tinhTrang.Text);
                s.Form.BindingContext[table].Position = table.Rows.IndexOf(table.Select("mabn = 'P3BN5'")[0]);
                // For a notice with no state the combo is emptied rather than keeping P3BN3's
                // choice.
                Assert.Equal("", tinhTrang.Text);
                tinhTrang.SelectedIndex = 0;   // chosen again, it is what Lưu saves
                Assert.Equal("1", s.Get<EditBox>("txtTinhTrang").Text);
            }
        }

        [Fact]
        public void SignWithoutSigningServiceStoresTheNoticeAsBase64()
        {
            using (var s = Open("0"))
            {
                // the notice is not saved yet: its issue date is missing, and said so
                Assert.Equal("Chưa nhập ngày cấp giấy báo tử\nThành công", s.Click(b => b.btnWord, tickAll: true));
                var doc = Screen.Xml("SELECT signdata FROM current.dmthongtingbt WHERE mabn = 'P3BN3'", out bool holds);
                // Dates are written as digits only: birth date as yyyyMMdd, death time as
                // yyyyMMddHHmm, so 20/03/2024 22:15 becomes 202403202215.
                Assert.Equal("19400203 20160606 202403202215 Suy tim", doc.SelectSingleNode("/HSDLGBT/GIAYBAOTU/NGAY_SINH").InnerText + " "
                    + doc.SelectSingleNode("//NGAY_CAP").InnerText + " " + doc.SelectSingleNode("//NGAY_TV").InnerText + " " + doc.SelectSingleNode("//NGUYENNHAN_TV").InnerText);
            }
        }

        [Fact]
        public void SignRefusesARequiredFieldLeftNull()
        {
            using (var s = Open("0"))
            {
                TestDb.Exec("UPDATE current.dmthongtingbt SET ttruongdvi = NULL WHERE mabn = 'P3BN3'");
                s.Click(b => b.btnXem);
                // The reload picked up the NULL head of unit; signing names the empty column and
                // stores no signdata.
                Assert.Contains("ttruongdvi không được để trống", s.Click(b => b.btnWord, tickAll: true));
                Assert.Null(Col("signdata"));
            }
        }

        [Fact]
        public void SignThroughTheSigningServiceKeepsACauseWithAnAmpersand()
        {
            using (var s = Open("1"))
            {
                // An ampersand must be escaped inside the XML; InnerText gives the raw cause back,
                // and holds shows the signatures still verify over it.
                TestDb.Exec("UPDATE current.bnnoitru SET nguyennhantv = 'Suy tim & suy thận' WHERE mabn = 'P3BN3'");
                s.Click(b => b.btnXem);
                Assert.Equal("Thành công", s.Click(b => b.btnWord, tickAll: true));
                var doc = Screen.Xml("SELECT signdata FROM current.dmthongtingbt WHERE mabn = 'P3BN3'", out bool holds);
                Assert.True(holds);
                Assert.Equal("Suy tim & suy thận", doc.SelectSingleNode("//NGUYENNHAN_TV").InnerText);
            }
        }

        [Fact]
        public void SendMarksTheNoticeSentWithTheTransactionThePortalGave()
        {
            using (var s = Open("1"))
            {
                // Signs first so there is a notice to send.
                s.Click(b => b.btnWord, tickAll: true);
                Assert.Equal("Gửi thành công.", s.Click(b => b.btnInan, tickAll: true));
                // Assert.Single proves the portal kept exactly one file in folder 60, and its name
                // is the transaction number the screen stored in magiaodich.
                string held = System.IO.Path.GetFileNameWithoutExtension(Assert.Single(Screen.Held("60")));
                Assert.Equal("1 " + held, Col("trangthai || ' ' || magiaodich"));
                // dagui is a numeric column, so it comes back as a decimal.
                Assert.Equal(1m, TestDb.Scalar("SELECT dagui FROM current.bnnoitru WHERE mabn = 'P3BN3'"));
            }
        }

        [Fact]
        public void SendWithATokenThePortalRefusedChangesNothing()
        {
            // The portal's account file, written by Screen, holds a different password, so the
            // portal refuses this screen's token.
            using (var s = Open("0", password: "wrong"))
            {
                s.Click(b => b.btnWord, tickAll: true);
                Assert.Equal("Gửi thất bại.", s.Click(b => b.btnInan, tickAll: true));
                Assert.Equal(0m, Col("trangthai"));
                // Screen empties the portal folders for each test, so an empty folder 60 shows
                // nothing was sent.
                Assert.Empty(Screen.Held("60"));
            }
        }

        [Fact]
        public void BackToUnsentByTheAdministrator()
        {
            // Runs as staff code 00, the administrator case.
            using (var s = Open("0", manv: "00"))
            {
                TestDb.Exec("UPDATE current.dmthongtingbt SET trangthai = 1 WHERE mabn = 'P3BN3'");
                // With chkDaGui ticked the listing shows sent notices, which btnInChiTiet then
                // moves back to unsent.
                s.Get<UICheckBox>("chkDaGui").Checked = true;
                s.Click(b => b.btnXem);
                Assert.Equal("Đã chuyển về danh sách chưa gửi", s.Click(b => b.btnInChiTiet, tickAll: true));
                Assert.Equal(0m, Col("trangthai"));
            }
        }
    }
}
