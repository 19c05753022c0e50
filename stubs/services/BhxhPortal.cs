// Stand-in for the social-insurance portal's routes 003 calls (setting url_api_ksk = http://127.0.0.1:<port>/bhxh):
//   api/token/take                  {username, password (MD5 hex)} -> {"maKetQua", "apiKey": {access_token, id_token, ...}}
//   api/hososuckhoe/guigiaytodientu {maCskcb, token, id_token, username, password, loaiHs 60|61, fileBase64Str}
//                                   -> {"MaKetQua", "MaGD"}: the death notice (60, HSDLGBT) or birth certificate (61, HSDLGCS)
//   api/hssk/gksk                   headers Username/Password, the health certificate's fields as JSON -> {"MSG_STATE", "MSG_TEXT"}
// The accounts it knows are <data>/bhxh/accounts.json: {"<username>": "<password>"}; the password is checked as its MD5.
// A token is good for the account it was given to. A document must be XML of its kind whose signatures (if any) verify;
// what is accepted is kept under <data>/bhxh/<loaiHs or gksk>/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class BhxhPortal
    {
        static readonly Dictionary<string, KeyValuePair<string, string>> tokens = new Dictionary<string, KeyValuePair<string, string>>();
        static readonly object gate = new object();

        [Route("POST", "/bhxh/api/token/take")]
        public static string TakeToken(StubRequest r)
        {
            JObject req = Json(r.Body);
            string user = (string)req?["username"];
            if (!Account(user, (string)req?["password"]))
            {
                r.Status = 401;
                return new JObject { ["maKetQua"] = "401", ["apiKey"] = new JObject { ["access_token"] = null, ["id_token"] = null, ["username"] = user } }.ToString();
            }
            string access = Guid.NewGuid().ToString("N"), id = Guid.NewGuid().ToString("N");
            lock (gate) tokens[access] = new KeyValuePair<string, string>(user, id);
            return new JObject { ["maKetQua"] = "200", ["apiKey"] = new JObject { ["access_token"] = access, ["id_token"] = id, ["token_type"] = "bearer", ["username"] = user } }.ToString();
        }

        [Route("POST", "/bhxh/api/hososuckhoe/guigiaytodientu")]
        public static string SendDocument(StubRequest r)
        {
            JObject req = Json(r.Body);
            if (req == null) return Answer("400", "");
            string user = (string)req["username"], token = (string)req["token"] ?? "";
            KeyValuePair<string, string> issued;
            bool known;
            lock (gate) known = tokens.TryGetValue(token, out issued);
            if (!Account(user, (string)req["password"]) || !known || issued.Key != user || issued.Value != (string)req["id_token"])
                return Answer("401", "");
            string kind = (string)req["loaiHs"], root = kind == "60" ? "HSDLGBT" : kind == "61" ? "HSDLGCS" : null;
            XmlDocument doc = Xml((string)req["fileBase64Str"]);
            if (root == null || doc == null || doc.DocumentElement.Name != root || !XmlSigning.SignaturesHold(doc)) return Answer("400", "");
            string magd = Guid.NewGuid().ToString("N");
            Keep(kind, magd + ".xml", doc.OuterXml);
            return Answer("200", magd);
        }

        [Route("POST", "/bhxh/api/hssk/gksk")]
        public static string SendHealthCertificate(StubRequest r)
        {
            if (!Account(r.Header("Username"), r.Header("Password")))
            {
                r.Status = 401;
                return new JObject { ["MSG_STATE"] = "401", ["MSG_TEXT"] = "Tài khoản không hợp lệ" }.ToString();
            }
            JObject req = Json(r.Body);
            string so = (string)req?["SO"], signdata = (string)req?["SIGNDATA"];
            XmlDocument doc = string.IsNullOrEmpty(signdata) ? null : Xml(signdata);
            if (string.IsNullOrEmpty(so) || string.IsNullOrEmpty((string)req["HOTEN"]) || doc == null || !XmlSigning.SignaturesHold(doc))
                return new JObject { ["MSG_STATE"] = "400", ["MSG_TEXT"] = "Từ chối: thiếu số giấy, họ tên hoặc dữ liệu ký hợp lệ" }.ToString();
            string name = XmlSigning.Safe(so);
            Keep("gksk", name + ".json", req.ToString());
            Keep("gksk", name + ".xml", doc.OuterXml);
            return new JObject { ["MSG_STATE"] = "200", ["MSG_TEXT"] = "Tiếp nhận giấy khám sức khỏe số " + so }.ToString();
        }

        static bool Account(string user, string md5Password)
        {
            string file = Path.Combine(StubServer.DataDir, "bhxh", "accounts.json");
            if (string.IsNullOrEmpty(user) || md5Password == null || !File.Exists(file)) return false;
            string password = (string)JObject.Parse(File.ReadAllText(file))[user];
            if (password == null) return false;
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "").Equals(md5Password, StringComparison.OrdinalIgnoreCase);
        }

        static JObject Json(string body)
        {
            try { return JObject.Parse(body); } catch (Exception) { return null; }
        }

        static XmlDocument Xml(string base64)
        {
            try
            {
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(base64 ?? "")).TrimStart('\uFEFF'));
                return doc;
            }
            catch (Exception ex) when (ex is FormatException || ex is XmlException) { return null; }
        }

        static string Answer(string code, string magd)
        {
            return new JObject { ["MaKetQua"] = code, ["MaGD"] = magd }.ToString();
        }

        static void Keep(string folder, string name, string content)
        {
            string dir = Path.Combine(StubServer.DataDir, "bhxh", folder);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name), content);
        }
    }
}
