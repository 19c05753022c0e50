/*
 * Exercises WebhookCCCD, an HTTP listener that hands each posted request body to its
 * OnDataReceived subscribers. Each test subscribes, starts the listener on one fixed loopback
 * address and posts with HttpClient. It then waits, with a time limit, for the handler to report.
 * Stop runs in finally so the shared address is free for the next test.
 */
using System.Net.Http;
using System.Text;
using System.Threading;
using LORDELIX.GoiBenh;
using Xunit;

namespace LORDELIX.Tests.GoiBenh
{
    public class WebhookCCCDTests
    {
        [Fact]
        public void PostedBodyIsHandedOn()
        {
            var hook = new WebhookCCCD();
            string got = null;
            var done = new ManualResetEventSlim();
            // The handler stores the body and sets the event; the test thread waits on that event
            // further down.
            hook.OnDataReceived += b => { got = b; done.Set(); };
            hook.Start("http://127.0.0.1:5097/cccd/");
            try
            {
                using (var http = new HttpClient())
                {
                    // .Result blocks until the listener answers. A success status is checked
                    // before the test waits on the handler.
                    var r = http.PostAsync("http://127.0.0.1:5097/cccd/", new StringContent("{\"so\":\"079123\"}", Encoding.UTF8, "application/json")).Result;
                    Assert.True(r.IsSuccessStatusCode);
                }
                Assert.True(done.Wait(5000));
                Assert.Equal("{\"so\":\"079123\"}", got);
            }
            finally { hook.Stop(); }
        }

        [Fact]
        public void ACardAfterOneWhoseHandlerFailedIsStillHandedOn()
        {
            var hook = new WebhookCCCD();
            var got = new System.Collections.Concurrent.BlockingCollection<string>();
            // The handler throws for the first card only. The second post must still get a success
            // status and still reach the handler.
            hook.OnDataReceived += b => { got.Add(b); if (b == "079001") throw new System.InvalidOperationException("thẻ không đọc được"); };
            hook.Start("http://127.0.0.1:5097/cccd/");
            try
            {
                using (var http = new HttpClient { Timeout = System.TimeSpan.FromSeconds(5) })
                    foreach (string card in new[] { "079001", "079002" })
                        Assert.True(http.PostAsync("http://127.0.0.1:5097/cccd/", new StringContent(card)).Result.IsSuccessStatusCode);
                // Each take waits at most five seconds. The first card is taken but not compared;
                // only the second card's value is asserted.
                Assert.True(got.TryTake(out string card1, 5000));
                Assert.True(got.TryTake(out string card2, 5000));
                Assert.Equal("079002", card2);
            }
            finally { hook.Stop(); }
        }
    }
}
