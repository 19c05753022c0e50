using System;
using System.Net;
using System.Net.Sockets;
using StubServices;
using Utilities.Classes;
using Utilities.Executable.Forms.Laboratory;
using Xunit;

namespace LORDELIX.Tests.P007W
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
                Assert.Equal("KB7W", TestDb.Scalar("SELECT idcobas FROM current.chidinhcls WHERE mabn = 'T07W' AND macls = 'T7W2'"));

                ClsCauHinhMay.ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                ClsCauHinhMay.ClientSocket.Connect(new IPEndPoint(IPAddress.Loopback, CobasLink.DefaultPort));
                using (var w = new Worklist(new FrmDanhSachCobas(DateTime.Today, Worklist.Thang, Worklist.Nam, "XN", "XN01", "MAYXN01", Environment.MachineName,
                    false, "admin", "", "", "", "79001", false)))
                {
                    w.Click("btnGui");
                    Assert.True(Worklist.Wait(() => 2m.Equals(TestDb.Scalar("SELECT dagui FROM current.pscobas WHERE mabn = 'T07W'"))), string.Join("|", w.Boxes));
                    Assert.True(Worklist.Wait(() => "Đã có kết quả".Equals(w.Cell("dgvMau", "soid", "KB7W", "trangthai"))));
                    w.Select("dgvMau", "soid", "KB7W");
                    Assert.Equal("4.8", w.Cell("dgvKetQua", "macls", "T7W1", "ketqua"));
                    w.Click("btnLuu");
                    Assert.Empty(w.Boxes);
                }
                Assert.Equal("4.8", TestDb.Scalar("SELECT ketqua FROM current.psmotaxn WHERE mabn = 'T07W' AND macls = 'T7W1'"));
                Assert.Equal(1m, TestDb.Scalar("SELECT dath FROM current.chidinhcls WHERE mabn = 'T07W' AND macls = 'T7W1'"));
                Assert.Equal(2m, TestDb.Scalar("SELECT dath FROM current.chidinhcls WHERE mabn = 'T07W' AND macls = 'T7W2'"));
                Assert.Null(TestDb.Scalar("SELECT soid FROM current.pscobas WHERE mabn = 'T07W'"));
            }
            finally
            {
                ClsDangNhap.xnLayKetQua = ClsDangNhap.xnSoID = "";
                ClsCauHinhMay.ClientSocket?.Close();
                ClsCauHinhMay.ClientSocket = null;
            }
        }
    }
}
