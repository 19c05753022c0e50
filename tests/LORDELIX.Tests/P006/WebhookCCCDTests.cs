using System.Net.Http;
using System.Text;
using System.Threading;
using LORDELIX.GoiBenh;
using Xunit;

namespace LORDELIX.Tests.P006
{
    public class WebhookCCCDTests
    {
        [Fact]
        public void PostedBodyIsHandedOn()
        {
            var hook = new WebhookCCCD();
            string got = null;
            var done = new ManualResetEventSlim();
            hook.OnDataReceived += b => { got = b; done.Set(); };
            hook.Start("http://127.0.0.1:5097/cccd/");
            try
            {
                using (var http = new HttpClient())
                {
                    var r = http.PostAsync("http://127.0.0.1:5097/cccd/", new StringContent("{\"so\":\"079123\"}", Encoding.UTF8, "application/json")).Result;
                    Assert.True(r.IsSuccessStatusCode);
                }
                Assert.True(done.Wait(5000));
                Assert.Equal("{\"so\":\"079123\"}", got);
            }
            finally { hook.Stop(); }
        }
    }
}
