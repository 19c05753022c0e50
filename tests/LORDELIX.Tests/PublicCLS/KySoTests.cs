/*
 * Signs a prescription PDF end to end against the stub signing service. The test points the
 * cks.url parameter at the stub, registers signer T005K with a serial, and writes the test PDF
 * into a fresh temp folder made the current directory, because the signed copy is read back from
 * its KYSO subfolder. It then signs once, signs a changed copy again, and finally signs for an
 * account this test never registered while Dialogs captures the message shown. The finally block
 * restores the original directory before deleting the temp folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using LORDELIX.PublicCLS.Classes;
using StubServices;
using Xunit;

namespace LORDELIX.Tests.PublicCLS
{
    public class KySoTests
    {
        [Fact]
        public void PrescriptionPdfIsSignedIntoKysoForAStaffMemberWithAToken()
        {
            StubServer.Start();
            Rows.System("cks.url", StubServer.BaseUrl + "cks");
            Rows.Signer("T005K", "T005-SERIAL");
            // A new GUID per run gives each run its own folder, so no leftover file from an
            // earlier run can satisfy the checks.
            string dir = Path.Combine(Path.GetTempPath(), "p005-kyso-" + Guid.NewGuid().ToString("N")), cwd = Directory.GetCurrentDirectory();
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            try
            {
                // The time of day down to milliseconds gives a distinct document code per run; for
                // example 08:15:30.123 gives TT081530123.
                string ma = "TT" + DateTime.Now.ToString("HHmmssfff");
                File.WriteAllBytes(Path.Combine(dir, ma + ".pdf"), TestPdf.Bytes);
                // bUpdate: the service's /update refuses a document it never signed, so the plain url signs it;
                // opening the signed copy with the desktop's viewer is refused by Mono's shell execute here
                var viewer = Record.Exception(() => ClsKySo.KysoPDFXtra("T005K", ma, 1, "", true));
                // Signing must succeed; only the failure to open the viewer afterwards, surfacing
                // as a Win32Exception, is tolerated.
                Assert.True(viewer == null || viewer is Win32Exception, viewer?.ToString());
                string signedPdf = Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(dir, "KYSO", ma + "_Sign.pdf")));
                // A detached PKCS#7 SubFilter and a ByteRange starting at offset 0 in the file's
                // text show that a signature was embedded.
                Assert.Contains("/SubFilter/adbe.pkcs7.detached", signedPdf);
                Assert.Contains("/ByteRange[0 ", signedPdf);

                // the prescription changed and is signed again: its signed copy is the new one
                File.WriteAllBytes(Path.Combine(dir, ma + ".pdf"), Encoding.ASCII.GetBytes(Encoding.ASCII.GetString(TestPdf.Bytes).Replace("Phieu ket qua", "Phieu ket qub")));
                viewer = Record.Exception(() => ClsKySo.KysoPDFXtra("T005K", ma, 1, "", true));
                Assert.True(viewer == null || viewer is Win32Exception, viewer?.ToString());
                // The changed letter appearing in the signed file shows that the earlier signed
                // copy was replaced.
                Assert.Contains("Phieu ket qub", Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(dir, "KYSO", ma + "_Sign.pdf"))));

                using (var d = new Dialogs())
                {
                    // Dialogs joins captured texts with newlines, so this exact equality also
                    // proves that exactly one dialog appeared.
                    ClsKySo.KysoPDFXtra("T005-NOBODY", ma, 1, "", false);
                    Assert.Equal("Nhân viên có tài khoản [T005-NOBODY] chưa có đăng ký chữ ký số.", d.All);
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                Directory.Delete(dir, true);
            }
        }
    }
}
