/*
 * Tests the shared helper classes against the test database: system parameters and error messages,
 * the default printer, ASTM messages for an analyser, the XML 4750 table, the attachment database,
 * logo and signature images, report periods and titles, and amounts in words. Several tests delete
 * their own rows before inserting them, so a run left over from before does not break the insert.
 * Tests that add rows other tests could read remove them in finally blocks.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LORDELIX.PublicCLS.Classes;
using Npgsql;
using Xunit;

namespace LORDELIX.Tests.PublicCLS
{
    public class CommonTests
    {
        /// <summary>
        /// Encodes a blank bitmap of the given size as PNG bytes; the tests store these as image
        /// data and read the size back with SizeOf.
        /// </summary>
        static byte[] Png(int w, int h)
        {
            using (var b = new Bitmap(w, h))
            using (var ms = new MemoryStream())
            {
                b.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The value must be a byte[] holding an image the decoder can read; the cast throws for
        /// any other object.
        /// </summary>
        static Size SizeOf(object bytes)
        {
            using (var img = Image.FromStream(new MemoryStream((byte[])bytes))) return img.Size;
        }

        [Fact]
        public void SystemParametersAndMessagesForTheMainForm()
        {
            // The parameter is written to the database first, so the read by connection below has
            // a row that returns "42".
            Rows.System("t005.xn.ketqua", "42");
            var c = new ClsCommon();
            Assert.Equal("42", c.GetSystem("t005.xn.ketqua", LibraryApp.ClsConnection.conn));
            var dt = new DataTable();
            dt.Columns.Add("tents"); dt.Columns.Add("giatri"); dt.Columns.Add("module");
            dt.Rows.Add("ngaylv", "01/05/2024", "3");
            // The key is the two columns tents and module, so the lookup with module 4 finds no
            // row and yields "---", while module 3 gives the stored date.
            c.SetPrimaryKey(dt, new object[] { "tents", "module" });
            Assert.Equal(2, dt.PrimaryKey.Length);
            Assert.Equal(("01/05/2024", "---"), (c.GetSystem(dt, "ngaylv", 3), c.GetSystem(dt, "ngaylv", 4)));
            // Example: "  XÉT NGHIỆM MÁU " is trimmed and only its first letter stays upper case;
            // format 2 spells 5 March 2024 as "ngày 05 tháng 03 năm 2024".
            Assert.Equal(("Xét nghiệm máu", "ngày 05 tháng 03 năm 2024"), (c.ToProper("  XÉT NGHIỆM MÁU ", false), c.ConvertDateToString(new DateTime(2024, 3, 5), 2)));

            // Inserting the key 1 twice raises a unique-key PostgresException, which ErrorInsert
            // turns into the "already exists" message that Dialogs captures.
            var duplicate = Assert.Throws<PostgresException>(() => TestDb.Exec("CREATE TEMP TABLE t005(k int PRIMARY KEY); INSERT INTO t005 VALUES (1), (1)"));
            using (var d = new Dialogs())
            {
                c.ErrorInsert("Tham số", duplicate);
                Assert.Equal("Tham số này đã tồn tại.\nVui lòng kiểm tra lại.", d.All);
            }
        }

        [Fact]
        public void DefaultPrinterIsOneOfTheInstalledOnesOrNone()
        {
            string printer = ClsKySo.GetDefaultPrinter();
            // An empty string stands for no default printer.
            Assert.True(printer == "" || PrinterSettings.InstalledPrinters.Cast<string>().Contains(printer));
        }

        [Fact]
        public void AstmOrderForTheAnalyserAndItsAnswerParsed()
        {
            TestDb.Exec("DELETE FROM current.dmbenhnhan WHERE mabn = 'T005A'");
            TestDb.Exec("INSERT INTO current.dmbenhnhan(mabn, holot, ten, ngaysinh, gioitinh) VALUES ('T005A', 'Nguyễn Văn', 'An', '1980-02-03', 1)");
            var tests = new DataTable();
            tests.Columns.Add("macls");
            tests.Rows.Add("GLU"); tests.Rows.Add("URE");
            var c = new ClsCommon();
            byte[] bytes = c.CreateASTM_Byte("T005A", "S1", new DateTime(2024, 5, 1, 8, 0, 0), 1, tests, "2", "", "", "", "00000");
            string text = Encoding.GetEncoding(1252).GetString(bytes);
            // The message opens with STX (0x02) before the header record.
            Assert.StartsWith("\u00021H|\\^&|||DHG.Hospital|||||CobasIT||P||", text);
            Assert.Contains("\rP|1||T005A||NGUYEN^VAN AN||19800203|M\rO|1|S1||^^^GLU\\^^^URE|R|20240501080000|||||A||||||||||||||O\rL|1|F\r\u0003", text);
            // The checksum is the byte sum from after STX up to and including ETX, modulo 256, as
            // two hex digits followed by CR LF; a sum of 0x1234 gives "34".
            int etx = Array.IndexOf(bytes, (byte)3);
            Assert.Equal((bytes.Skip(1).Take(etx).Sum(b => b) % 256).ToString("X2") + "\r\n", text.Substring(etx + 1));

            // Per the assertions, each segment line is keyed by its type, and R lines are keyed by
            // type and sequence number, so "R2" is the second result.
            var answer = c.GetASTM("1H|\\^&|||cobas\rP|1||T005A\rO|1|S1||^^^GLU\rR|1|^^^GLU|5.6|mmol/L\rR|2|^^^URE|4.1|mmol/L\rL|1|N\r", "00000");
            Assert.Equal(("P|1||T005A", "O|1|S1||^^^GLU", "R|2|^^^URE|4.1|mmol/L"), ((string)answer["P"], (string)answer["O"], (string)answer["R2"]));
        }

        [Fact]
        public void Xml4750TableIsBase64OfTheOfficialTagsWithTextInCdata()
        {
            var dt = new DataTable();
            foreach (var col in new[] { "ma_lk", "stt", "ma_dich_vu", "ma_chi_so", "ten_chi_so", "gia_tri", "don_vi_do", "mo_ta", "ket_luan", "ngay_kq", "ma_bs_doc_kq", "du_phong" })
                dt.Columns.Add(col, col == "stt" ? typeof(int) : typeof(string));
            dt.Rows.Add("LK1", 1, "23.0001", "GLU", "Glucose < 7 & đói", "5,6", "mmol/L", "", "Bình thường", "202405010800", "BS1", null);
            // The result is Base64 of UTF-8 XML; the name's '<' and '&' survive because the text
            // sits in CDATA.
            string xml = Encoding.UTF8.GetString(Convert.FromBase64String(new ClsCommon().GetBase64_XML4750(dt, 4)));
            Assert.Contains("<TEN_CHI_SO><![CDATA[Glucose < 7 & đói]]></TEN_CHI_SO>", xml);
            var doc = XElement.Parse(xml);
            Assert.Equal("CHITIEU_CHITIET_DICHVUCANLAMSANG", doc.Name.LocalName);
            var row = doc.Element("DSACH_CHI_TIET_CLS").Element("CHI_TIET_CLS");
            // The null in du_phong comes out as an empty element.
            Assert.Equal(("LK1", "1", "Bình thường", ""), (row.Element("MA_LK").Value, row.Element("STT").Value, row.Element("KET_LUAN").Value, row.Element("DU_PHONG").Value));
        }

        [Fact]
        public void AttachmentDatabaseAndItsTableAreMadeOnce()
        {
            var c = new ClsCommon();
            string name = (LibraryApp.ClsConnection.DataBase + "_dinhkem").ToLower();
            using (var conn = c.GetConnectionNoneDatabase())
                new NpgsqlCommand("DROP DATABASE IF EXISTS \"" + name + "\"", conn).ExecuteNonQuery();
            try
            {
                Assert.True(c.CreateDatabaseDinhKem());
                Assert.True(c.CreateTablePhieu01DinhKem());
                // Called a second time to check that making the table again still reports success.
                Assert.True(c.CreateTablePhieu01DinhKem());
                using (var conn = c.GetConnectionDinhKem())
                {
                    // '\x255044' is a bytea hex literal of three bytes.
                    new NpgsqlCommand("INSERT INTO public.psphieu01(mabn, makb, phieu01) VALUES ('BN1', 'KB1', '\\x255044')", conn).ExecuteNonQuery();
                    Assert.Equal(new byte[] { 0x25, 0x50, 0x44 }, new NpgsqlCommand("SELECT phieu01 FROM public.psphieu01", conn).ExecuteScalar());
                }
            }
            finally
            {
                // Pooled connections to the attachment database would still be open, and
                // PostgreSQL refuses to drop a database with sessions connected.
                NpgsqlConnection.ClearAllPools();
                using (var conn = c.GetConnectionNoneDatabase())
                    new NpgsqlCommand("DROP DATABASE IF EXISTS \"" + name + "\"", conn).ExecuteNonQuery();
            }
        }

        [Fact]
        public void LogoAndSignatureTablesFallBackToTheBlankImage()
        {
            var c = new ClsCommon();
            // With no image the table holds a blank 120×60 image.
            byte[] none = (byte[])c.ImageLogo(null).Rows[0]["anh"];
            Assert.Equal(new Size(120, 60), SizeOf(none));
            TestDb.Exec("DELETE FROM current.system WHERE tents = 'logo'");
            // With no logo row the very array passed in is returned, not a copy.
            Assert.Same(none, c.GetLogo(none).Rows[0]["anh"]);
            TestDb.Exec("INSERT INTO current.system(tents, giatri, anh) VALUES ('logo', '', @a)", new NpgsqlParameter("a", Png(32, 16)));
            try
            {
                var logo = c.GetLogo(none);
                Assert.Equal(("logo", new Size(32, 16)), (logo.TableName, SizeOf(logo.Rows[0]["anh"])));
            }
            finally { TestDb.Exec("DELETE FROM current.system WHERE tents = 'logo'"); }
            var signatures = c.ImageChuKy(null, Png(20, 10)).Rows[0];
            Assert.Equal((new Size(120, 60), new Size(20, 10)), (SizeOf(signatures["img"]), SizeOf(signatures["chukybschidinh"])));
        }

        [Fact]
        public void ReportPeriodsAndTitles()
        {
            TestDb.Exec("DELETE FROM current.thangkt WHERE namkt IN ('2023', '2024')");
            TestDb.Exec("INSERT INTO current.thangkt(thangkt, namkt) VALUES ('12', '2023'), ('01', '2024'), ('02', '2024')");
            var c = new ClsCommon();
            var years = c.GetBCNam().Rows.Cast<DataRow>().Select(r => r["id"] + "=" + r["name"]).ToList();
            // The id is the last two digits of the year.
            Assert.Equal(new[] { "23=2023", "24=2024" }, years.Where(y => y.EndsWith("2023") || y.EndsWith("2024")));
            Assert.Equal("tg q1 q2 q3 q4 3t 6t 9t 12t", string.Join(" ", c.GetLoaiBaoCaoFull().Rows.Cast<DataRow>().Select(r => r["id"])));
            string title = "", form = "";
            c.SetTitleReport("sa", ref title, ref form, "70082");
            Assert.Equal(("Phiếu Kết Quả Siêu Âm", "22/BV-01"), (title, form));
            c.setTieuDeXtraTT32("SA", ref title, ref form, "00000", 8m);
            // For "SA" with the value 8 the title becomes the liver elastography one, and the form
            // number gains a leading space.
            Assert.Equal(("Phiếu Siêu Âm Đàn Hồi Gan", " 22/BV-01"), (title, form));
        }

        [Fact]
        public void VndAmountsInWords()
        {
            Assert.Equal("Một ngàn năm trăm đồng chẵn", VND.Convert(1500));
            Assert.Equal("Không đồng", VND.Convert(0));
            Assert.Equal("Một triệu hai trăm ba mươi bốn ngàn năm trăm sáu mươi tám đồng chẵn", VND.Convert(1234567.891));
            // The fractional part does not appear in the words, and a negative amount is prefixed
            // with "(Âm)".
            Assert.Equal("(Âm) Hai mươi lăm đồng chẵn", VND.Convert(-25.2));
        }
    }
}
