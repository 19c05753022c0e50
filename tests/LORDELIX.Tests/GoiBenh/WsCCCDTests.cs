/*
 * Checks that WsCCCD, given a socket address and a callback, passes text pushed from a stub reader
 * service to that callback unchanged. The stub server is started and the client connects. A push
 * request is then posted to the stub, and the test waits up to five seconds for the callback
 * before closing the client.
 */
using System.Net.Http;
using System.Text;
using System.Threading;
using LORDELIX.GoiBenh;
using StubServices;
using Xunit;

namespace LORDELIX.Tests.GoiBenh
{
    public class WsCCCDTests
    {
        [Fact]
        public void CardDataPushedByTheReaderReachesTheHandler()
        {
            StubServer.Start();
            string got = null;
            var done = new ManualResetEventSlim();
            var ws = new WsCCCD(CccdSocket.Url, s => { got = s; done.Set(); });
            ws.Connect();
            try
            {
                using (var http = new HttpClient())
                {
                    var r = http.PostAsync(StubServer.BaseUrl + "cccd/push", new StringContent("{\"so\":\"079200001234\",\"hoten\":\"Nguyễn Văn A\"}", Encoding.UTF8)).Result;
                    // The stub's reply must report one send before the test waits on the callback.
                    Assert.Equal("{\"sent\":1}", r.Content.ReadAsStringAsync().Result);
                }
                Assert.True(done.Wait(5000));
                Assert.Equal("{\"so\":\"079200001234\",\"hoten\":\"Nguyễn Văn A\"}", got);
            }
            finally { ws.Close(); }
        }
    }
}
