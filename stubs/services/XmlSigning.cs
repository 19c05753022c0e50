// Stand-in for the hospital's signing service as 003 calls it for XML documents: POST {cks.url}/xml with
// {"manv": staff code, "filebase64": base64 XML}. It signs the XML for real (an enveloped XML-DSig signature, RSA-SHA256,
// the key's public half in KeyInfo) with the staff member's key, made on this machine at first use, puts the signature in
// the document's CHUKYDONVI element (the root when there is none), keeps the signed document and answers
// {"database64": base64 signed XML}. A request without staff code or XML is answered 400 without database64.
// Beside the PDF routes of SigningService: cks.url = http://127.0.0.1:<port>/cks serves both.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class XmlSigning
    {
        static readonly object gate = new object();

        [Route("POST", "/cks/xml")]
        public static string Sign(StubRequest r)
        {
            JObject req;
            try { req = JObject.Parse(r.Body); } catch (Exception) { r.Status = 400; return "{\"error\":\"the request is no JSON\"}"; }
            string manv = (string)req["manv"];
            if (string.IsNullOrEmpty(manv)) { r.Status = 400; return "{\"error\":\"no staff code\"}"; }
            string signedXml;
            try { signedXml = SignXml(Encoding.UTF8.GetString(Convert.FromBase64String((string)req["filebase64"] ?? "")), "cksxml", manv, null); }
            catch (Exception ex) when (ex is FormatException || ex is XmlException) { r.Status = 400; return new JObject { ["error"] = ex.Message }.ToString(); }
            Keep("cksxml", manv, signedXml);
            return new JObject { ["database64"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(signedXml)) }.ToString();
        }

        /// <summary>
        /// Signs the document with the key of that signer (of that service) and returns it with the signature in the node
        /// the path names (else CHUKYDONVI, else the root).
        /// </summary>
        public static string SignXml(string xml, string service, string signer, string nodePath)
        {
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml.TrimStart('\uFEFF'));
            RSA key = Key(service, signer);
            var signed = new SignedXml(doc) { SigningKey = key };
            signed.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA256Url;
            var reference = new Reference("") { DigestMethod = SignedXml.XmlDsigSHA256Url };
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signed.AddReference(reference);
            signed.KeyInfo = new KeyInfo();
            signed.KeyInfo.AddClause(new RSAKeyValue(key));
            signed.ComputeSignature();
            XmlNode target = (string.IsNullOrEmpty(nodePath) ? null : doc.SelectSingleNode(nodePath))
                ?? doc.SelectSingleNode("//CHUKYDONVI") ?? doc.DocumentElement;
            target.AppendChild(doc.ImportNode(signed.GetXml(), true));
            return doc.OuterXml;
        }

        /// <summary>True when the document carries no signature or only signatures that verify with the key they name.</summary>
        public static bool SignaturesHold(XmlDocument doc)
        {
            foreach (XmlElement s in doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl))
            {
                var check = new SignedXml(doc);
                check.LoadXml(s);
                if (!check.CheckSignature()) return false;
            }
            return true;
        }

        /// <summary>The signer's RSA key, kept under the data folder; made the first time it is needed.</summary>
        static RSA Key(string service, string signer)
        {
            lock (gate)
            {
                string file = Path.Combine(StubServer.DataDir, service, "keys", Safe(signer) + ".xml");
                var rsa = new RSACryptoServiceProvider(2048);
                if (File.Exists(file)) rsa.FromXmlString(File.ReadAllText(file));
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllText(file, rsa.ToXmlString(true));
                }
                return rsa;
            }
        }

        /// <summary>Keeps a signed document under the data folder: service/signer/yyyyMMddHHmmssfff.xml.</summary>
        public static void Keep(string service, string signer, string xml)
        {
            string folder = Path.Combine(StubServer.DataDir, service, Safe(signer));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml"), xml);
        }

        public static string Safe(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars()) name = name.Replace(c, '_');
            return name;
        }
    }
}
