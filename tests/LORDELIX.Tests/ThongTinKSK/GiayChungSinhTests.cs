/*
 * Drives the birth-certificate screen the same way as the death notices. Open lists March 2024 for
 * the working day 19/03/2024 and fills the fields signing requires. Tests then save, sign, send
 * and return to unsent, checking current.dmthongtingcs and current.ttcon. Rows are found by
 * hotenme = 'P3CON1', the value the last test joins to ttcon.maba.
 */
using System;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;
using LORDELIX.ThongTinKSK.FORMS;
using Xunit;

namespace LORDELIX.Tests.ThongTinKSK
{
    /// <summary>The birth certificate of the boy born on 19/03/2024 (FrmGiayChungSinh), month 03/2024 chosen.</summary>
    public class GiayChungSinhTests
    {
        static readonly DateTime Ngaylv = new DateTime(2024, 3, 19);

        /// <summary>
        /// The first btnXem creates the certificate row that the UPDATE fills; the second reloads
        /// it into the form.
        /// </summary>
        static Screen Open(string route, string manv = "P3NV1")
        {
            var s = new Screen(route, conn => new FrmGiayChungSinh(Ngaylv, manv, conn, 1));
            s.Get<UIComboBox>("cbThangKT").Text = "03/2024";
            s.Click(b => b.btnXem);
            // the document type and birth order that the user enters before signing (both required)
            TestDb.Exec("UPDATE current.dmthongtingcs SET loaigiayto = '1', lansinh = '1' WHERE hotenme = 'P3CON1'");
            s.Click(b => b.btnXem);
            return s;
        }

        /// <summary>
        /// Reads one column or ||-joined expression of the certificate; any NULL part makes the
        /// whole result NULL.
        /// </summary>
        static object Col(string col) { return TestDb.Scalar("SELECT " + col + " FROM current.dmthongtingcs WHERE hotenme = 'P3CON1'"); }

        [Fact]
        public void ListMakesTheMonthsCertificates()
        {
            using (var s = Open("0"))
            {
                Assert.Equal(1, s.Get<Janus.Windows.GridEX.GridEX>("dgSo").RowCount);
                // The listing alone filled the certificate number and mattdv.
                Assert.Equal("00007.GCS.79001.24 079123456789", Col("magcs || ' ' || mattdv"));
                Assert.Equal("Lý Gia Huy", s.Get<EditBox>("txtHoTenCon").Text);
            }
        }

        [Fact]
        public void EditAndSaveWritesTheCertificateUnsentAndUnsigned()
        {
            using (var s = Open("0"))
            {
                // Marks the certificate signed and sent beforehand, so the save must reset both.
                TestDb.Exec("UPDATE current.dmthongtingcs SET signdata = 'x', trangthai = 1 WHERE hotenme = 'P3CON1'");
                s.Click(b => b.btnSua);
                s.Get<UIComboBox>("cbLoaiGiayTo").SelectedIndex = 0;
                s.Get<UIComboBox>("cbSinhConPhauThuat").SelectedIndex = 0;
                s.Get<EditBox>("txtLanSinh").Text = "1";
                s.Get<EditBox>("txtSeri").Text = "AA123";
                Assert.Equal("", s.Click(b => b.btnLuu));
                // Worked example: seri AA123, lansinh 1, index 0 of both combos stored as '1',
                // trangthai 0, then an empty signdata after the last space, since a NULL would
                // blank the whole string.
                Assert.Equal("AA123 1 1 1 0 ", Col("seri || ' ' || lansinh || ' ' || loaigiayto || ' ' || sinhconphauthuat || ' ' || trangthai || ' ' || signdata"));
            }
        }

        [Fact]
        public void SignRefusesARequiredFieldLeftNull()
        {
            using (var s = Open("0"))
            {
                // Sets the head of unit to NULL and reloads it, so signing refuses with the
                // column's name and leaves signdata NULL.
                TestDb.Exec("UPDATE current.dmthongtingcs SET thutruongdonvi = NULL WHERE hotenme = 'P3CON1'");
                s.Click(b => b.btnXem);
                Assert.Contains("thutruongdonvi không được để trống", s.Click(b => b.btnWord, tickAll: true));
                Assert.Null(Col("signdata"));
            }
        }

        [Fact]
        public void SignThroughVnptPutsTheSignatureInItsPlace()
        {
            // Route 2 authenticates with the credentials file Screen writes for P3NV1, the default
            // staff code.
            using (var s = Open("2"))
            {
                Assert.Equal("Thành công", s.Click(b => b.btnWord, tickAll: true));
                var doc = Screen.Xml("SELECT signdata FROM current.dmthongtingcs WHERE hotenme = 'P3CON1'", out bool holds);
                Assert.True(holds);
                // local-name() matches the Signature element whatever namespace it carries; it
                // must sit under CHUKYDONVI.
                Assert.NotNull(doc.SelectSingleNode("/HSDLGCS/CHUKYDONVI/*[local-name()='Signature']"));
                Assert.Equal("Lý Gia Huy", doc.SelectSingleNode("//TEN_CON").InnerText);
            }
        }

        [Fact]
        public void SendMarksTheCertificateAndTheNewbornSent()
        {
            using (var s = Open("1"))
            {
                s.Click(b => b.btnWord, tickAll: true);
                Assert.Equal("Gửi thành công.", s.Click(b => b.btnInan, tickAll: true));
                // Certificates land in portal folder 61, and the file's name is the stored
                // transaction number.
                string held = System.IO.Path.GetFileNameWithoutExtension(Assert.Single(Screen.Held("61")));
                Assert.Equal("1 " + held, Col("trangthai || ' ' || magiaodich"));
                // Sending also marks the newborn's ttcon row.
                Assert.Equal(1m, TestDb.Scalar("SELECT dagui FROM current.ttcon WHERE maba = 'P3CON1'"));
            }
        }

        [Fact]
        public void BackToUnsentByTheAdministrator()
        {
            using (var s = Open("0", manv: "00"))
            {
                // Both flags are set, so the return must clear the certificate and the newborn
                // together.
                TestDb.Exec("UPDATE current.dmthongtingcs SET trangthai = 1 WHERE hotenme = 'P3CON1'; UPDATE current.ttcon SET dagui = 1 WHERE maba = 'P3CON1'");
                s.Get<UICheckBox>("chkDaGui").Checked = true;
                s.Click(b => b.btnXem);
                Assert.Equal("Đã chuyển về danh sách chưa gửi", s.Click(b => b.btnInChiTiet, tickAll: true));
                Assert.Equal("0 0", TestDb.Scalar("SELECT cs.trangthai || ' ' || tt.dagui FROM current.dmthongtingcs cs JOIN current.ttcon tt ON tt.maba = cs.hotenme WHERE tt.maba = 'P3CON1'"));
            }
        }
    }
}
