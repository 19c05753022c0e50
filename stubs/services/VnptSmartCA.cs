// Stand-in for VNPT SmartCA remote signing as 003's VNPT class calls it: POST {vnpt.url}/xml with the account
// (client_id, client_secret, user_secret, uid, password), the path of the node that is to hold the signature and the XML
// (base64). The accounts it knows are <data>/vnpt/accounts.json: {"<uid>": {"password", "client_id", "client_secret",
// "user_secret"}}; any other answer is 403. It signs the XML for real with the account's key (made on this machine at
// first use; see XmlSigning), keeps it and answers {"id": transaction id, "file": base64 signed XML}.
// Path prefix /vnpt, so vnpt.url = http://127.0.0.1:<port>/vnpt.
using System;
using System.IO;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class VnptSmartCA
    {
        [Route("POST", "/vnpt/xml")]
        public static string Sign(StubRequest r)
        {
            JObject req;
            try { req = JObject.Parse(r.Body); } catch (Exception) { r.Status = 400; return "{\"message\":\"the request is no JSON\"}"; }
            string uid = (string)req["uid"] ?? "";
            string accounts = Path.Combine(StubServer.DataDir, "vnpt", "accounts.json");
            JObject account = File.Exists(accounts) ? JObject.Parse(File.ReadAllText(accounts))[uid] as JObject : null;
            foreach (string field in new[] { "password", "client_id", "client_secret", "user_secret" })
                if (account == null || (string)account[field] != (string)req[field]) { r.Status = 403; return "{\"message\":\"the account is refused\"}"; }
            string signedXml;
            try { signedXml = XmlSigning.SignXml(Encoding.UTF8.GetString(Convert.FromBase64String((string)req["file"] ?? "")), "vnpt", uid, (string)req["node"]); }
            catch (Exception ex) when (ex is FormatException || ex is XmlException || ex is System.Xml.XPath.XPathException) { r.Status = 400; return new JObject { ["message"] = ex.Message }.ToString(); }
            XmlSigning.Keep("vnpt", uid, signedXml);
            return new JObject { ["id"] = Guid.NewGuid().ToString("N"), ["file"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(signedXml)) }.ToString();
        }
    }
}
