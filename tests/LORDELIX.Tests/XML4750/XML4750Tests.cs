/*
 * Exercises the LORDELIX.XML4750 record, printing and catalogue code against the test database,
 * with StubServer answering the HTTP calls where one is made. Each test clears and inserts the
 * rows it needs under its own codes, so no test depends on another. Printing tests run the call
 * inside Ui.Run, keep the FilePath of the XFrmPdfViewer that opens, and read that PDF with
 * Ui.PdfText. Import tests write a workbook with Ui.Xlsx and answer the file dialog with
 * Ui.OpenFile. Setting replaces one row in current.system.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORDELIX.XML4750;
using LORDELIX.XML4750.FORMS;
using Npgsql;
using OTH.Entity.BADT;
using OTH.Entity.Enum.BHXH;
using Xunit;

namespace LORDELIX.Tests.XML4750
{
    public class XML4750Tests
    {
        /// <summary>
        /// Fixed visit time shared by the seeded rows; result times are set relative to it.
        /// </summary>
        static readonly DateTime D = new DateTime(2024, 6, 3, 9, 15, 0);

        static void Setting(string tents, string giatri)
        {
            // Deleting first keeps one row per setting name.
            TestDb.Exec("DELETE FROM current.system WHERE tents = @t; INSERT INTO current.system (tents, giatri) VALUES (@t, @g)",
                new NpgsqlParameter("t", tents), new NpgsqlParameter("g", giatri));
        }

        /// <summary>HOSO reads its print settings once, when first used: lab results print on the designed sheets (8).</summary>
        static XML4750Tests()
        {
            // A static constructor runs once, before the first test instance is created, so these
            // rows exist before HOSO first reads them.
            Setting("xn.sudungmauchuan", "8");
            Setting("tensyt", "SỞ Y TẾ THỬ");
            Setting("tenbv", "BỆNH VIỆN THỬ");
        }

        [Fact]
        public void CheckInMarkIsQueuedWithItsNotifyAndRemoved()
        {
            // T11X has bhyt 1 and T11Y bhyt 0.
            TestDb.Exec("DELETE FROM xml130.psxml WHERE mabn = 'T011'; DELETE FROM current.dmcls WHERE macls IN ('T11X', 'T11Y');" +
                " INSERT INTO current.dmcls (macls, tencls, bhyt) VALUES ('T11X', 'Glucose', 1), ('T11Y', 'Dịch vụ', 0)");
            // A separate connection listens, so a notification sent from HOSO's own connection
            // arrives here.
            using (var listen = TestDb.Open())
            {
                string payload = null;
                listen.Notification += (s, e) => payload = e.Payload;
                new NpgsqlCommand("LISTEN xml4750", listen).ExecuteNonQuery();
                var hoso = new HOSO("T011", "KB11", "", "", v_LoaiHoSoKCB.KHAM);
                Assert.True(hoso.MarkCheckInCanlamsang("T11Y"));
                // Wait blocks up to 5000 ms for a notification on this connection; it raises
                // Notification, which stores the payload.
                Assert.True(listen.Wait(5000));
                Assert.Contains("\"MarkCheckInCanlamsang\"", payload);
                Assert.Contains("T011", payload);
                // a code not covered by insurance is not kept; a covered one fills the empty column later
                Assert.Equal("", TestDb.Scalar("SELECT macls FROM xml130.psxml WHERE mabn = 'T011' AND makb = 'KB11'"));
                hoso.MarkCheckInCanlamsang("T11X");
                Assert.Equal("T11X", TestDb.Scalar("SELECT macls FROM xml130.psxml WHERE mabn = 'T011' AND makb = 'KB11'"));
                // One row after both calls: the covered code filled the existing row instead of
                // adding a second one.
                Assert.Equal(1L, TestDb.Scalar("SELECT count(*) FROM xml130.psxml WHERE mabn = 'T011'"));

                Assert.True(hoso.RemoveXML130());
                Assert.Equal(0L, TestDb.Scalar("SELECT count(*) FROM xml130.psxml WHERE mabn = 'T011'"));
            }
        }

        [Fact]
        public void TransferLetterIsSignedOnTheEmrServerAndLogged()
        {
            StubServices.StubServer.DataDir = Path.Combine(Path.GetTempPath(), "lordelix-p011-emr");
            StubServices.StubServer.Start();
            // option.badt points the EMR address at StubServer's emr path, with the credentials
            // and the GCT folder that the signed file is stored under.
            Setting("option.badt", "{\"DHS\":{\"pg_express\":{\"EMR_URL\":\"" + StubServices.StubServer.BaseUrl + "emr\",\"EMR_USERNAME\":\"emr\",\"EMR_PASSWORD\":\"emr-pw\",\"GiayChuyenTuyen\":\"GCT\"}}}");
            TestDb.Exec("DELETE FROM current.dmnhanvien WHERE manv = 'NV11'; INSERT INTO current.dmnhanvien (manv, holot, ten, taikhoan) VALUES ('NV11', 'Trần', 'An', 'bs11');" +
                " DELETE FROM badt_dhs.signs WHERE mabn = 'T011'");
            // The logged-in account bs11 maps to NV11 through dmnhanvien.taikhoan, which the log
            // row's manv is checked against.
            OTH.Adapter.CommonHis.LoginHis = new OTH.Entity.ELoginHis { taikhoanlv = "bs11" };
            string fileName = "GCT-T011-KB11-BA11-" + Guid.NewGuid().ToString("N") + ".pdf";
            // The prefix GCT-T011-KB11-BA11- is 19 characters long, so Substring(19, 32) is
            // exactly the 32-digit Guid.
            var hoso = new HOSO("T011", "KB11", "BA11", "", v_LoaiHoSoKCB.Y_lenh, LoaiPhieuKySoEnum.GiayChuyenTuyen, fileName.Substring(19, 32));
            var cv = new HOSO.GiayChuyenVien { soyt = "SỞ Y TẾ THỬ", tenbv = "BỆNH VIỆN THỬ", hoten = "Nguyễn Văn Bình", gioitinh = "Nam", ngaysinh = new DateTime(1980, 3, 5),
                chandoan = "Viêm phổi", ngayvv = D, ngayrv = D.AddDays(3), ngaycv = D.AddDays(3), module = "TEST", username = "bs11" };
            string shown = null;
            Ui.Run(() => new HOSOPL().InGiayCV_TT01(cv, true, hoso, true), f =>
            {
                // The callback keeps the viewer's file path and returns true, so Run closes every
                // window, the viewer included.
                if (f is OTH.XForms.Common.XFrmPdfViewer v) shown = v.FilePath;
                return true;
            });

            Assert.NotNull(shown);
            string text = Ui.PdfText(shown);
            Assert.Contains("BỆNH VIỆN THỬ", text);
            Assert.Contains("Nguyễn Văn Bình", text);
            Assert.Contains("Chẩn đoán (bệnh chính): Viêm phổi", text);
            var log = new DataTable();
            using (var c = TestDb.Open())
                new NpgsqlDataAdapter("SELECT * FROM badt_dhs.signs WHERE mabn = 'T011'", c).Fill(log);
            Assert.Equal(1, log.Rows.Count);
            Assert.Equal("KY", log.Rows[0]["trangthai"]);
            Assert.Equal("GiayChuyenTuyen", log.Rows[0]["loaikyso"]);
            Assert.Equal("NV11", log.Rows[0]["manv"]);
            // The log keeps the path relative to the EMR root, and the file must exist at that
            // place under StubServer's data folder.
            Assert.Equal("files/GCT/" + fileName, log.Rows[0]["filepath"]);
            Assert.True(File.Exists(Path.Combine(StubServices.StubServer.DataDir, "emr", "files", "GCT", fileName)));
        }

        [Fact]
        public void LabResultsPrintWithTheEnteredResults()
        {
            TestDb.Exec("DELETE FROM current.psmotaxn WHERE mabn = 'T011'; DELETE FROM current.pskhamxn WHERE mabn = 'T011'; DELETE FROM current.chidinhcls WHERE mabn = 'T011';" +
                " DELETE FROM current.dmbenhnhan WHERE mabn = 'T011'; DELETE FROM current.dmcls WHERE macls IN ('T11A', 'T11B'); DELETE FROM current.dmloaicls WHERE maloai = 'T11';" +
                " INSERT INTO current.dmloaicls (maloai, tenloai, stt, kho) VALUES ('T11', 'Miễn dịch', 1, 'XN');" +
                " INSERT INTO current.dmcls (macls, tencls, maloai, kho, dvt, trisobt, stt) VALUES ('T11A', 'Ferritin', 'T11', 'XN', 'ng/ml', '30 - 400', 1), ('T11B', 'Procalcitonin', 'T11', 'XN', 'ng/ml', '< 0.5', 2);" +
                " INSERT INTO current.dmbenhnhan (mabn, holot, ten, gioitinh, diachi) VALUES ('T011', 'Phạm', 'Thu', 0, 'Cần Thơ');" +
                " INSERT INTO current.pskhamxn (mabn, makb, ngaykcb, ngayxn, manv, thangkt, namkt) VALUES ('T011', 'KB11', @d, @x, 'NV11', '06', '2024');" +
                " INSERT INTO current.chidinhcls (mabn, makb, macls, ngaykcb, xoa, dath, noitru, idcobas) VALUES ('T011', 'KB11', 'T11A', @d, 0, 1, 0, ''), ('T011', 'KB11', 'T11B', @d, 0, 1, 0, '');" +
                " INSERT INTO current.psmotaxn (mabn, makb, macls, ngaykcb, ngayxn, ketqua, nvthuchien) VALUES ('T011', 'KB11', 'T11A', @d, @x, '812.4', 'NV11'), ('T011', 'KB11', 'T11B', @d, @x, '0.07', 'NV11')",
                new NpgsqlParameter("d", D), new NpgsqlParameter("x", D.AddHours(2)));
            // Set one second back, so a file written within the same second as the call still
            // counts as new.
            var before = DateTime.Now.AddSeconds(-1);
            string viewed = null;
            Ui.Run(() => HOSO.ShowKqXetNghiem(new OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo { mabn = "T011", makb = "KB11", maba = "" }, D, "06", "2024", null, "bs11"), f =>
            {
                if (f is OTH.XForms.Common.XFrmPdfViewer v) viewed = v.FilePath;
                return true;
            });

            // sheets printed straight away (setting 8) go to the print folder; others are shown
            string folder = System.Configuration.ConfigurationManager.AppSettings["PrintFolder"];
            if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "LORDELIX-print");
            // Only PDFs written after the call started are read, so files left by earlier runs
            // cannot satisfy the checks.
            var printed = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles("*.pdf").Where(f => f.LastWriteTime >= before).Select(f => f.FullName) : Enumerable.Empty<string>();
            // Printed and viewed files are read together, since the test does not fix which way
            // each sheet goes.
            string text = string.Join("\n", printed.Concat(new[] { viewed }).Where(p => p != null).Select(Ui.PdfText));
            Assert.Contains("Ferritin", text);
            Assert.Contains("812.4", text);
            Assert.Contains("0.07", text);
            Assert.Contains("**PHIÊN BẢN KHÔNG HỖ TRỢ**", text);
        }

        /// <summary>
        /// The standard sheet of a type, opened as HOSO opens it, prints the type's places in their order, each with its test's
        /// result and abnormal mark; the type's result with no place prints once, on the general sheet of HOSO's second pass.
        /// Both footers carry the performer's name and the time of the results.
        /// </summary>
        [Fact]
        public void StandardSheetPrintsEachPlaceWithItsResultInPlaceOrder()
        {
            // cauhinhxn puts T11D at place 1 and T11C at place 2, the reverse of their stt, and
            // gives T11E no place; T11D and T11E are marked batthuong 1.
            TestDb.Exec("DELETE FROM current.psmotaxn WHERE mabn = 'T011'; DELETE FROM current.pskhamxn WHERE mabn = 'T011'; DELETE FROM current.dmcls WHERE macls IN ('T11C', 'T11D', 'T11E'); DELETE FROM current.cauhinhxn WHERE maloai = 'T11H';" +
                " DELETE FROM current.dmloaicls WHERE maloai = 'T11H'; INSERT INTO current.dmloaicls (maloai, tenloai, stt, kho) VALUES ('T11H', 'Huyết học', 2, 'XN');" +
                " DELETE FROM current.dmnhanvien WHERE manv = 'NV11'; INSERT INTO current.dmnhanvien (manv, holot, ten, taikhoan) VALUES ('NV11', 'Trần', 'An', 'bs11');" +
                " INSERT INTO current.dmcls (macls, tencls, maloai, kho, dvt, trisobt, stt) VALUES ('T11C', 'Hồng cầu', 'T11H', 'XN', 'T/l', '3.8 - 5.5', 1), ('T11D', 'Bạch cầu', 'T11H', 'XN', 'G/l', '4 - 10', 2), ('T11E', 'Huyết sắc tố', 'T11H', 'XN', 'g/l', '120 - 160', 3);" +
                " INSERT INTO current.cauhinhxn (maloai, thutu, macls, macls37) VALUES ('T11H', 1, 'T11D', ''), ('T11H', 2, 'T11C', '');" +
                " INSERT INTO current.psmotaxn (mabn, makb, macls, ngaykcb, ngayxn, ketqua, batthuong, nvthuchien) VALUES ('T011', 'KB12', 'T11C', @d, @x, '4.61', 0, 'NV11'), ('T011', 'KB12', 'T11D', @d, @x, '12.5', 1, 'NV11'), ('T011', 'KB12', 'T11E', @d, @x, '98', 1, 'NV11')",
                new NpgsqlParameter("d", D), new NpgsqlParameter("x", D.AddHours(2)));
            // MaBVBH is the hospital code both reports and CauHinhXN are built with.
            string mabv = LibraryApp.ClsThamSo.MaBVBH, viewed = null;
            // HOSO hands the standard sheet the type's results, the unplaced one too.
            var dichVu = new DataTable();
            dichVu.Columns.Add("macls");
            dichVu.Columns.Add("tencls");
            dichVu.Columns.Add("ketqua");
            dichVu.Rows.Add("T11E", "Huyết sắc tố", "98");
            // The constructor's last argument is the result time, D plus two hours.
            var form = new LORDELIX.ReportCLS.KetQua.XN.FrmRptPhieuXNChuan("SỞ Y TẾ THỬ", "BỆNH VIỆN THỬ", "", mabv, D.AddHours(2))
            {
                Maloai = "T11H", Mabn = "T011", Makb = "KB12", Maba = "", Ngaychidinh = D, CamIn = true, NVThucHien = "NV11",
                dtCauHinhXN = new LORDELIX.BLLCLS.CauHinhXN(mabv).GetDataBy("T11H"), dtDichVu = dichVu
            };
            Ui.Run(() => form.ShowDialog(), f =>
            {
                if (f is OTH.XForms.Common.XFrmPdfViewer v) viewed = v.FilePath;
                return true;
            });

            string text = Ui.PdfText(viewed);
            string[] lines = text.Split('\n');
            // Line indexes in the layout text show the print order; FindIndex gives -1 for a
            // missing name, which the check rejects.
            int bachCau = Array.FindIndex(lines, l => l.Contains("Bạch cầu")), hongCau = Array.FindIndex(lines, l => l.Contains("Hồng cầu"));
            Assert.True(bachCau >= 0 && bachCau < hongCau, "Bạch cầu (place 1) before Hồng cầu (place 2)");
            Assert.Matches(@"12\.5 +\*", lines[bachCau]);   // abnormal
            // The T11C line must carry 4.61 and no abnormal mark.
            Assert.DoesNotContain("*", lines[hongCau].Replace("4.61", ""));
            Assert.Contains("4.61", lines[hongCau]);
            Assert.DoesNotContain("Huyết sắc tố", text);   // no place: the second sheet's
            // The footer time is D plus two hours: 9:15 becomes 11 giờ 15 phút.
            Assert.Contains("Kết quả lúc: 11 giờ 15 phút, ngày 03 tháng 06 năm 2024", text);
            // The footer shows NV11's staff name from dmnhanvien, never the code itself.
            Assert.Contains("Trần An", text);
            Assert.DoesNotContain("NV11", text);

            // HOSO's second pass: the type's general sheet with PhieuChuan 1 prints the unplaced result alone.
            var second = new LORDELIX.ReportCLS.KetQua.XN.FrmRptPhieuXN("SỞ Y TẾ THỬ", "BỆNH VIỆN THỬ", "", mabv)
            {
                Maloai = "T11H", Mabn = "T011", Makb = "KB12", Maba = "", Ngaychidinh = D, CamIn = true, NVThucHien = "NV11", PhieuChuan = 1, Thangkt = "", Namkt = ""
            };
            // Reset so that the checks below read only the second sheet's viewer.
            viewed = null;
            Ui.Run(() => second.ShowDialog(), f =>
            {
                if (f is OTH.XForms.Common.XFrmPdfViewer v) viewed = v.FilePath;
                return true;
            });
            text = Ui.PdfText(viewed);
            // On the second sheet T11E prints with 98 and the abnormal mark, while the placed
            // tests are absent.
            Assert.Matches(@"Huyết sắc tố +98 +\*", text);
            Assert.DoesNotContain("Bạch cầu", text);
            Assert.DoesNotContain("Hồng cầu", text);
            Assert.Contains("Kết quả lúc: 11 giờ 15 phút, ngày 03 tháng 06 năm 2024", text);
            Assert.Contains("Trần An", text);
            Assert.DoesNotContain("NV11", text);
        }

        [Fact]
        public void PatientFlowRowIsNumberedPerRoomAndUpdated()
        {
            TestDb.Exec("DELETE FROM current.psphanluong WHERE maphong = 'P11'");
            var pl = new HOSOPL();
            var first = new HOSO.PhanLuongInfo { mabn = "T011", makb = "KB11", makv = "KV1", maphong = "P11", ngaylamviec = D, thoigianbatdau = D, trangthai = trangThai.Chua_phuc_vu };
            var second = new HOSO.PhanLuongInfo { mabn = "T012", makb = "KB12", makv = "KV1", maphong = "P11", ngaylamviec = D.AddMinutes(5), thoigianbatdau = D.AddMinutes(5), trangthai = trangThai.Chua_phuc_vu };
            Assert.True(pl.themPhanLuong(first));
            // The same record a second time returns false.
            Assert.False(pl.themPhanLuong(first));
            Assert.True(pl.themPhanLuong(second));
            // stt counts per room, so T012, second in P11, gets 2.
            Assert.Equal(2m, TestDb.Scalar("SELECT stt FROM current.psphanluong WHERE mabn = 'T012' AND maphong = 'P11'"));

            first.trangthai = trangThai.Da_phuc_vu;
            first.thoigianketthuc = D.AddMinutes(20);
            // capnhatPhanLuong stores the new state, read back as 1, and writes the end time only
            // on the row it updates.
            Assert.True(pl.capnhatPhanLuong(first));
            Assert.Equal(1m, TestDb.Scalar("SELECT trangthai FROM current.psphanluong WHERE mabn = 'T011' AND maphong = 'P11'"));
            Assert.NotNull(TestDb.Scalar("SELECT thoigianketthuc FROM current.psphanluong WHERE mabn = 'T011' AND maphong = 'P11'"));
            Assert.Null(TestDb.Scalar("SELECT thoigianketthuc FROM current.psphanluong WHERE mabn = 'T012' AND maphong = 'P11'"));
        }

        [Fact]
        public void AddressRowIsImportedFromExcel()
        {
            TestDb.Exec("DELETE FROM current.dmxa4750 WHERE matinh = '97'");
            // A fixed temp path that Ui.Xlsx rewrites on each run.
            string xlsx = Path.Combine(Path.GetTempPath(), "lordelix-p011-dmdiaphuong4750.xlsx");
            Ui.Xlsx(xlsx, "dmdiaphuong4750",
                new[] { "Mã PX", "Phường Xã", "Tên Tiếng Anh", "Cấp", "Mã QH", "Quận Huyện", "Mã TP", "Tỉnh Thành Phố" },
                new[] { "31001", "Phường Tân An", "Tan An Ward", "Phường", "916", "Quận Ninh Kiều", "97", "Thành phố Thử" });
            using (var form = new FrmDmDiaPhuong4750(dmxa4750_loai.Theo4750))
            {
                form.Show();
                // Ui.OpenFile answers the file dialog with the workbook; Run answers Yes to or
                // closes every other window.
                Ui.Run(() => form.cbButton.btnExcel.PerformClick(), f => Ui.OpenFile(f, xlsx));
                // The expected id is the row's province, district and commune codes joined: 97,
                // 916 and 31001.
                Assert.Equal("Phường Tân An", TestDb.Scalar("SELECT tenxa FROM current.dmxa4750 WHERE id = '9791631001' AND loai = 0"));
                Assert.Equal("TNKTA", TestDb.Scalar("SELECT viettat FROM current.dmxa4750 WHERE id = '9791631001'"));
                // After the import, the grid must show the imported commune code.
                Assert.Contains(Ui.All(form).OfType<Janus.Windows.GridEX.GridEX>().Single().GetDataRows(), r => (string)r.Cells["maxa"].Value == "31001");
            }
        }

        /// <summary>A 2-level row keeps the key the import gave it (commune code and a hash of the province), so its abbreviation can be changed.</summary>
        [Fact]
        public void TwoLevelRowAbbreviationIsSavedUnderItsKey()
        {
            TestDb.Exec("DELETE FROM current.dmxa4750 WHERE maxa = '31002' AND loai = 1");
            string xlsx = Path.Combine(Path.GetTempPath(), "lordelix-p011-dmdiaphuong2cap.xlsx");
            // The two-level sheet has a title row before its header row.
            Ui.Xlsx(xlsx, "Sheet1", new[] { "DANH MỤC ĐƠN VỊ HÀNH CHÍNH 2 CẤP" }, new[] { "Mã số", "Tên đơn vị hành chính", "Tỉnh", "Mã tỉnh" },
                new[] { "31002", "Phường Tân An", "Thành phố Thử", "97" });
            using (var form = new FrmDmDiaPhuong4750(dmxa4750_loai.Theo2Cap))
            {
                form.Show();
                Ui.Run(() => form.cbButton.btnExcel.PerformClick(), f => Ui.OpenFile(f, xlsx));
                // The import gives the row the abbreviation TTA.
                Assert.Equal("TTA", TestDb.Scalar("SELECT viettat FROM current.dmxa4750 WHERE maxa = '31002' AND loai = 1"));

                var table = (DataTable)Ui.All(form).OfType<Janus.Windows.GridEX.GridEX>().Single().DataSource;
                // Moving the binding position makes the 31002 row current, so btnSua edits that
                // row.
                form.BindingContext[table].Position = table.Rows.IndexOf(table.Select("maxa = '31002'")[0]);
                form.cbButton.btnSua.PerformClick();
                Ui.All(form).Single(c => c.Name == "txtVietTat").Text = "CTTA";
                form.cbButton.btnLuu.PerformClick();
                // The change is saved under the row's imported key, so the same row now reads
                // CTTA.
                Assert.Equal("CTTA", TestDb.Scalar("SELECT viettat FROM current.dmxa4750 WHERE maxa = '31002' AND loai = 1"));
            }
        }

        [Fact]
        public void TwoLevelSheetIsNotImportedWhenTheUserDeclines()
        {
            TestDb.Exec("DELETE FROM current.dmxa4750 WHERE maxa = '31003' AND loai = 1");
            string xlsx = Path.Combine(Path.GetTempPath(), "lordelix-p011-dmdiaphuong2cap-no.xlsx");
            Ui.Xlsx(xlsx, "Sheet1", new[] { "DANH MỤC ĐƠN VỊ HÀNH CHÍNH 2 CẤP" }, new[] { "Mã số", "Tên đơn vị hành chính", "Tỉnh", "Mã tỉnh" },
                new[] { "31003", "Phường An Bình", "Thành phố Thử", "97" });
            using (var form = new FrmDmDiaPhuong4750(dmxa4750_loai.Theo2Cap))
            {
                form.Show();
                Ui.Run(() => form.cbButton.btnExcel.PerformClick(), f =>
                {
                    // A window with a No button is the import question: it is answered No, and
                    // returning false keeps Run from closing it. Any other window goes to
                    // Ui.OpenFile.
                    var no = Ui.All(f).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "No");
                    if (no == null) return Ui.OpenFile(f, xlsx);
                    no.PerformClick();
                    return false;
                });
                // Declining leaves no row with code 31003.
                Assert.Equal(0L, TestDb.Scalar("SELECT count(*) FROM current.dmxa4750 WHERE maxa = '31003' AND loai = 1"));
            }
        }
    }
}
