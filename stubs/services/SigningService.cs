// Stand-in for the digital-signing service that 009 LORDELIX.ChuKySo.CallAPI posts to (system row cks.url).
// It takes the ApiRequest JSON (filebody.signingRequestContents[].data = base64 PDF, tokenInfo.serial/pin,
// username/password), signs the first document for real with a key made on this machine for that token serial
// (an RSA key and self-signed certificate made with openssl at first use) and answers the signed PDF as base64.
// A request without documents asks whether the token is there. Whatever fails is answered as a text with "error".
// .../update re-signs a document it signed before for that token; one it never signed is an error.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace StubServices
{
    public static class SigningService
    {
        static readonly object gate = new object();

        [Route("POST", "/cks")]
        [Route("POST", "/cks/update")]
        public static string Sign(StubRequest r)
        {
            r.ContentType = "text/plain; charset=utf-8";
            JObject req;
            try { req = JObject.Parse(r.Body); } catch (Exception ex) { return "error: the request is no JSON (" + ex.Message + ")"; }
            string user = (string)req["username"], password = (string)req["password"];
            string serial = (string)req.SelectToken("filebody.tokenInfo.serial"), pin = (string)req.SelectToken("filebody.tokenInfo.pin");
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password)) return "error: no account";
            if (string.IsNullOrEmpty(serial) || string.IsNullOrEmpty(pin)) return "error: no signing token";
            var docs = req.SelectToken("filebody.signingRequestContents") as JArray;
            if (docs == null || docs.Count == 0) return "ok";
            var doc = docs[0];
            string name = (string)doc["documentName"];
            if (string.IsNullOrEmpty(name)) name = "document";
            string folder = Path.Combine(StubServer.DataDir, "cks", Safe(serial));
            string stored = Path.Combine(folder, Safe(name) + ".pdf");
            bool update = r.Path.TrimEnd('/').EndsWith("/update", StringComparison.OrdinalIgnoreCase);
            lock (gate)
            {
                if (update && !File.Exists(stored)) return "error: document " + name + " was never signed";
                byte[] pdf;
                try { pdf = Convert.FromBase64String((string)doc["data"] ?? ""); } catch { return "error: data is no base64"; }
                int page = int.TryParse((string)doc.SelectToken("extraInfo.pageNum"), out var p) && p > 0 ? p : 1;
                byte[] signedPdf;
                try { signedPdf = SignPdf(pdf, Certificate(folder, user), user, page, doc["location"]); }
                catch (Exception ex) { return "error: " + ex.Message; }
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(stored, signedPdf);
                return Convert.ToBase64String(signedPdf);
            }
        }

        static byte[] SignPdf(byte[] pdf, X509Certificate2 cert, string user, int page, JToken location)
        {
            return SignPdf(pdf, cert, user, "LORDELIX", "Ký số", "LORDELIX stub signing service", page - 1,
                new XRect(Val(location, "visibleX", 36), Val(location, "visibleY", 36), Val(location, "visibleWidth", 180), Val(location, "visibleHeight", 50)));
        }

        /// <summary>Signs the PDF for real (PKCS#7 detached, SHA-256) with a visible mark on the page (the last when out of range).</summary>
        internal static byte[] SignPdf(byte[] pdf, X509Certificate2 cert, string signatory, string location, string reason, string app, int pageIndex, XRect rect)
        {
            PdfDocument document;
            using (var input = new MemoryStream(pdf)) document = PdfReader.Open(input, PdfDocumentOpenMode.Modify);
            var options = new DigitalSignatureOptions
            {
                ContactInfo = signatory, Location = location, Reason = reason, AppName = app,
                PageIndex = pageIndex < 0 || pageIndex >= document.PageCount ? document.PageCount - 1 : pageIndex, AppearanceHandler = new Stamp(), Rectangle = rect
            };
            DigitalSignatureHandler.ForDocument(document, new PdfSharpDefaultSigner(cert, PdfMessageDigestType.SHA256, null), options);
            using (var output = new MemoryStream())
            {
                document.Save(output, false);
                return output.ToArray();
            }
        }

        /// <summary>The visible mark: a framed box with a tick (no text, so no font is needed on this machine).</summary>
        class Stamp : PdfSharp.Pdf.Annotations.IAnnotationAppearanceHandler
        {
            public void DrawAppearance(XGraphics gfx, XRect rect)
            {
                var pen = new XPen(XColors.DarkGreen, 1.5);
                gfx.DrawRectangle(pen, 0.75, 0.75, rect.Width - 1.5, rect.Height - 1.5);
                gfx.DrawLines(pen, new[] { new XPoint(rect.Width * 0.35, rect.Height * 0.5), new XPoint(rect.Width * 0.45, rect.Height * 0.75), new XPoint(rect.Width * 0.65, rect.Height * 0.25) });
            }
        }

        static double Val(JToken t, string key, double byDefault)
        {
            double v = t?[key] == null ? 0 : (double)t[key];
            return v > 0 ? v : byDefault;
        }

        /// <summary>The key and certificate kept in the folder, made with openssl the first time it signs.</summary>
        internal static X509Certificate2 Certificate(string folder, string user)
        {
            Directory.CreateDirectory(folder);
            string pfx = Path.Combine(folder, "token.pfx");
            if (!File.Exists(pfx))
            {
                string key = Path.Combine(folder, "key.pem"), crt = Path.Combine(folder, "cert.pem");
                OpenSsl("req -x509 -newkey rsa:2048 -nodes -days 3650 -keyout \"" + key + "\" -out \"" + crt + "\" -subj \"/CN=" + user.Replace("\"", "").Replace("/", "") + "/O=LORDELIX stub CA\"");
                OpenSsl("pkcs12 -export -inkey \"" + key + "\" -in \"" + crt + "\" -out \"" + pfx + "\" -passout pass:stub -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            }
            return new X509Certificate2(pfx, "stub", X509KeyStorageFlags.Exportable);
        }

        static void OpenSsl(string args)
        {
            var psi = new ProcessStartInfo("openssl", args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            using (var proc = Process.Start(psi))
            {
                string err = proc.StandardError.ReadToEnd();
                proc.WaitForExit();
                if (proc.ExitCode != 0) throw new InvalidOperationException("openssl " + args.Split(' ')[0] + ": " + err);
            }
        }

        static string Safe(string s)
        {
            return new string(s.Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '_' ? c : '_').ToArray());
        }
    }
}
