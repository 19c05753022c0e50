// Stand-in for the national e-prescription portal (setting donthuoc.url in current.system; the code's
// default is its dev instance): sign-in with the facility's identifier and password, then the
// prescriptions sent with the token it handed out, kept under DataDir/donthuoc/<ma_don_thuoc>.json.
// The accounts it knows are DataDir/donthuoc/accounts.json: {"<ma_dinh_danh>": "<password>"}.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class DonThuoc
    {
        static readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();

        public static string Dir { get { return Path.Combine(StubServer.DataDir, "donthuoc"); } }

        /// <summary>What the portal's address answers (the program checks it is reachable).</summary>
        [Route("GET", "/donthuoc")]
        public static string Home(StubRequest r)
        {
            return "{\"service\":\"donthuoc\",\"received\":" + (Directory.Exists(Dir) ? Directory.GetFiles(Dir).Count(f => Path.GetFileName(f) != "accounts.json") : 0) + "}";
        }

        /// <summary>{ma_dinh_danh, password} of a known account gives a token for that identifier.</summary>
        [Route("POST", "/donthuoc/api/auth/login")]
        public static string Login(StubRequest r)
        {
            var body = JObject.Parse(r.Body);
            string id = (string)body["ma_dinh_danh"], pw = (string)body["password"];
            if (!Account(id, pw)) { r.Status = 401; return "{\"message\":\"ma_dinh_danh or password wrong\"}"; }
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = id;
            return new JObject { ["token"] = token, ["ma_dinh_danh"] = id }.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>A prescription (Authorization: Bearer token) is checked and kept; the answer echoes its code and line count.</summary>
        [Route("POST", "/donthuoc/api/don-thuoc")]
        public static string Send(StubRequest r)
        {
            string auth = r.Header("Authorization") ?? "", id;
            if (!auth.StartsWith("Bearer ") || !tokens.TryGetValue(auth.Substring(7), out id)) { r.Status = 401; return "{\"message\":\"invalid token\"}"; }
            var toa = JObject.Parse(r.Body);
            string ma = (string)toa["ma_don_thuoc"];
            var thuoc = toa["thong_tin_don_thuoc"] as JArray;
            if (string.IsNullOrEmpty(ma) || thuoc == null || thuoc.Count == 0) { r.Status = 400; return "{\"message\":\"ma_don_thuoc and thong_tin_don_thuoc required\"}"; }
            if ((string)toa["ma_dinh_danh_co_so_kham_chua_benh"] != id) { r.Status = 403; return "{\"message\":\"facility differs from the signed-in one\"}"; }
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, ma + ".json"), toa.ToString());
            r.Status = 201;
            return new JObject { ["ma_don_thuoc"] = ma, ["so_thuoc"] = thuoc.Count }.ToString(Newtonsoft.Json.Formatting.None);
        }

        static bool Account(string id, string password)
        {
            string file = Path.Combine(Dir, "accounts.json");
            if (string.IsNullOrEmpty(id) || password == null || !File.Exists(file)) return false;
            return (string)JObject.Parse(File.ReadAllText(file))[id] == password;
        }
    }
}
