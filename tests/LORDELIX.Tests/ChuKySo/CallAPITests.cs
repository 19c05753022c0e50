using System;
using System.Diagnostics;
using System.IO;
using LORDELIX.ChuKySo;
using LORDELIX.Tests.PublicCLS;
using StubServices;
using Xunit;

namespace LORDELIX.Tests.ChuKySo
{
    public class CallAPITests
    {
        [Fact]
        public void TokenHoldersGetAValidlySignedPdfOthersAnError()
        {
            StubServer.Start();
            string url = StubServer.BaseUrl + "cks", pdf = Convert.ToBase64String(TestPdf.Bytes);
            Rows.Signer("T009A", "T009-SERIAL");
            Rows.Signer("T009B", "");
            var api = new CallAPI();
            Assert.Equal((true, false, false), (api.CTS("T009A", url), api.CTS("T009B", url), api.CTS("T009-NOBODY", url)));

            string file = Path.Combine(Path.GetTempPath(), "p009-signed.pdf");
            File.WriteAllBytes(file, Convert.FromBase64String(api.CTS("T009A", "DT1", pdf, url)));
            var pdfsig = Process.Start(new ProcessStartInfo("pdfsig", "\"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string check = pdfsig.StandardOutput.ReadToEnd();
            pdfsig.WaitForExit();
            Assert.Contains("Signature is Valid.", check);
            Assert.Contains("Common Name: u.T009A", check);

            Assert.Contains("error", api.CTS("T009B", "DT1", pdf, url));
            Assert.Contains("error", api.CTS("T009-NOBODY", "DT1", pdf, url));
            Assert.Contains("error", api.CTS("T009A", "DT-NEVER", pdf, url + "/update"));
        }
    }
}
