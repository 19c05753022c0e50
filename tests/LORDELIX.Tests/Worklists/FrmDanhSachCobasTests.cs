/*
 * Runs a sample from the worklist to an analyser link and back over a TCP socket. Worklist.Rows
 * orders two tests, StubServer and CobasLink are started, and a value is posted to StubServer for
 * T7W1 only. FrmDanhSach then takes the sample, which files a pscobas row and sets idcobas. A
 * socket connected to CobasLink.DefaultPort on loopback is stored in the static
 * ClsCauHinhMay.ClientSocket before FrmDanhSachCobas is built, and that form sends, waits for and
 * saves answers. The static ClsDangNhap settings and the socket are shared by every test, so each
 * test resets them in finally.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using StubServices;
using Utilities.Classes;
using Utilities.Executable.Forms.Laboratory;
using Xunit;

namespace LORDELIX.Tests.Worklists
{
    public class FrmDanhSachCobasTests
    {
        /// <summary>
        /// The sample taken in the worklist is filed with its order message; sent on the socket to the middleware's
        /// stand-in, answered for the test it measured, and that result saved as the test's result.
        /// </summary>
        [Fact]
        public void ASampleSentByTheSocketIsAnsweredAndItsResultSaved()
        {
            Worklist.Rows("T7W", "T7W1", "T7W2");
            StubServer.Start();
            CobasLink.Start();
            // WebClient.UploadString posts this body. Only T7W1 gets a value, so the later answer
            // covers T7W1 and leaves T7W2 without a result.
            new WebClient().UploadString(StubServer.BaseUrl + "cobas/values", "T7W1=4.8");
            ClsDangNhap.xnLayKetQua = "2";
            ClsDangNhap.xnSoID = "1";
            try
            {
                using (var w = new Worklist(new FrmDanhSach(false, DateTime.Today, Worklist.Thang, Worklist.Nam, "XN", "Khoa Xét nghiệm", "XN01", "", "",
                    "MAYXN01", Environment.MachineName, false, "NV001", "", "", "", "", "", "admin", "Laboratory", "79001", false, false)))
                {
                    w.Select("dgvDanhSach", "mabn", "T07W");
                    w.Click("btnLayMau");
                }
                // Taking the sample must have filed the order under the visit code KB7W, the soid
                // that dgvMau is later keyed on.
                Assert.Equal("KB7W", TestDb.Scalar("SELECT idcobas FROM current.chidinhcls WHERE mabn = 'T07W' AND macls = 'T7W2'"));

                // The form reads the socket from this static field, so it is created and connected
                // before the form is built.
                ClsCauHinhMay.ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                ClsCauHinhMay.ClientSocket.Connect(new IPEndPoint(IPAddress.Loopback, CobasLink.DefaultPort));
                using (var w = new Worklist(new FrmDanhSachCobas(DateTime.Today, Worklist.Thang, Worklist.Nam, "XN", "XN01", "MAYXN01", Environment.MachineName,
                    false, "admin", "", "", "", "79001", false)))
                {
                    w.Click("btnGui");
                    // Sending completes later, so the test pumps messages until pscobas.dagui
                    // reaches 2; on a timeout the recorded message boxes become the failure text.
                    Assert.True(Worklist.Wait(() => 2m.Equals(TestDb.Scalar("SELECT dagui FROM current.pscobas WHERE mabn = 'T07W'"))), string.Join("|", w.Boxes));
                    Assert.True(Worklist.Wait(() => "Đã có kết quả".Equals(w.Cell("dgvMau", "soid", "KB7W", "trangthai"))));
                    w.Select("dgvMau", "soid", "KB7W");
                    Assert.Equal("4.8", w.Cell("dgvKetQua", "macls", "T7W1", "ketqua"));
                    w.Click("btnLuu");
                    Assert.Empty(w.Boxes);
                }
                // After saving, T7W1 has its result and dath 1, while T7W2, which got no value,
                // keeps the dath 2 set when the sample was taken.
                Assert.Equal("4.8", TestDb.Scalar("SELECT ketqua FROM current.psmotaxn WHERE mabn = 'T07W' AND macls = 'T7W1'"));
                Assert.Equal(1m, TestDb.Scalar("SELECT dath FROM current.chidinhcls WHERE mabn = 'T07W' AND macls = 'T7W1'"));
                Assert.Equal(2m, TestDb.Scalar("SELECT dath FROM current.chidinhcls WHERE mabn = 'T07W' AND macls = 'T7W2'"));
                Assert.Null(TestDb.Scalar("SELECT soid FROM current.pscobas WHERE mabn = 'T07W'"));
            }
            finally
            {
                ClsDangNhap.xnLayKetQua = ClsDangNhap.xnSoID = "";
                // The null-conditional covers a failure raised before the socket was created.
                ClsCauHinhMay.ClientSocket?.Close();
                ClsCauHinhMay.ClientSocket = null;
            }
        }

        /// <summary>A sample taken in the worklist, filed for the analysers with its order message (layketqua as given).</summary>
        static void TakeSample(string layketqua)
        {
            // Same setup as the socket test up to the sample, with xnLayKetQua taken from the
            // caller; the statics stay set, so each caller resets them.
            Worklist.Rows("T7W", "T7W1", "T7W2");
            StubServer.Start();
            CobasLink.Start();
            new WebClient().UploadString(StubServer.BaseUrl + "cobas/values", "T7W1=4.8");
            ClsDangNhap.xnLayKetQua = layketqua;
            ClsDangNhap.xnSoID = "1";
            using (var w = new Worklist(new FrmDanhSach(false, DateTime.Today, Worklist.Thang, Worklist.Nam, "XN", "Khoa Xét nghiệm", "XN01", "", "",
                "MAYXN01", Environment.MachineName, false, "NV001", "", "", "", "", "", "admin", "Laboratory", "79001", false, false)))
            {
                w.Select("dgvDanhSach", "mabn", "T07W");
                w.Click("btnLayMau");
            }
        }

        /// <summary>
        /// Builds a new FrmDanhSachCobas with the socket test's arguments, so each Worklist gets
        /// its own instance.
        /// </summary>
        static FrmDanhSachCobas Cobas()
        {
            return new FrmDanhSachCobas(DateTime.Today, Worklist.Thang, Worklist.Nam, "XN", "XN01", "MAYXN01", Environment.MachineName, false, "admin", "", "", "", "79001", false);
        }

        /// <summary>A list closed while it reads the socket leaves the answer that comes next to the list opened after it.</summary>
        [Fact]
        public void TheAnswerAfterAListWasClosedReachesTheNextList()
        {
            TakeSample("2");
            try
            {
                ClsCauHinhMay.ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                ClsCauHinhMay.ClientSocket.Connect(new IPEndPoint(IPAddress.Loopback, CobasLink.DefaultPort));
                // The first list is closed right after it opens, while its socket read is pending;
                // the second list, on the same socket, must still receive the answer for KB7W.
                using (var w = new Worklist(Cobas())) w.Form.Close();
                using (var w = new Worklist(Cobas()))
                {
                    w.Click("btnGui");
                    Assert.True(Worklist.Wait(() => "Đã có kết quả".Equals(w.Cell("dgvMau", "soid", "KB7W", "trangthai"))), string.Join("|", w.Boxes));
                }
            }
            finally
            {
                ClsDangNhap.xnLayKetQua = ClsDangNhap.xnSoID = "";
                ClsCauHinhMay.ClientSocket?.Close();
                ClsCauHinhMay.ClientSocket = null;
            }
        }

        /// <summary>An answer file whose keeping fails stays in xn.folder_cobas_out, and is taken by the next read.</summary>
        [Fact]
        public void AnAnswerFileNotKeptStaysForTheNextRead()
        {
            // A folder unique to this run, named with a 32-digit Guid, keeps out files left by
            // other runs.
            string dir = Path.Combine(Path.GetTempPath(), "lordelix-cobas-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // This test passes 3 where the socket tests pass 2, and points xnFolder_cobas_OUT at
            // the folder; btnNhan is then expected to take the answer file written below.
            TakeSample("3");
            ClsDangNhap.xnFolder_cobas_OUT = dir;
            string file = Path.Combine(dir, "KB7W.astm");
            // The answer file is built by CobasLink.Answer from the order message stored in
            // astm_gui when the sample was taken.
            File.WriteAllBytes(file, CobasLink.Answer((byte[])TestDb.Scalar("SELECT astm_gui FROM current.pscobas WHERE mabn = 'T07W'")));
            // In PostgreSQL, NOT VALID skips checking rows already present. The constraint
            // therefore rejects only writes that set astm_ketqua, so keeping the answer fails
            // while the table stays readable.
            TestDb.Exec("ALTER TABLE current.pscobas ADD CONSTRAINT t7w_ketqua CHECK (astm_ketqua IS NULL) NOT VALID");
            try
            {
                using (var w = new Worklist(Cobas()))
                {
                    w.Click("btnNhan");
                    Assert.Contains(w.Boxes, b => b.Contains("Lỗi nhận kết quả"));
                    // After the failure the file is still there; once the constraint is dropped,
                    // the same click keeps the answer and removes the file.
                    Assert.True(File.Exists(file));
                    TestDb.Exec("ALTER TABLE current.pscobas DROP CONSTRAINT t7w_ketqua");
                    w.Click("btnNhan");
                    Assert.Equal("Đã có kết quả", w.Cell("dgvMau", "soid", "KB7W", "trangthai"));
                    Assert.False(File.Exists(file));
                }
            }
            finally
            {
                // IF EXISTS is needed because the try body normally drops the constraint itself,
                // but it may fail before doing so.
                TestDb.Exec("ALTER TABLE current.pscobas DROP CONSTRAINT IF EXISTS t7w_ketqua");
                ClsDangNhap.xnLayKetQua = ClsDangNhap.xnSoID = ClsDangNhap.xnFolder_cobas_OUT = "";
                Directory.Delete(dir, true);
            }
        }
    }
}
