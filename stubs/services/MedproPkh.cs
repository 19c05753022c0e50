// Stand-in for the Medpro patient portal (005 MedproPKH_API): /open-session gives a session token (the whole body)
// for a user name and password; /examResult takes a result bundle with that token as Bearer, checks that it names
// the patient and the facility, and stores it under DataDir/medpro.
using System;
using System.Collections.Concurrent;
using System.IO;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class MedproPkh
    {
        static readonly ConcurrentDictionary<string, string> sessions = new ConcurrentDictionary<string, string>();

        [Route("POST", "/medpro/open-session")]
        public static string OpenSession(StubRequest r)
        {
            r.ContentType = "text/plain; charset=utf-8";
            var o = JObject.Parse(r.Body);
            string user = (string)o["username"], password = (string)o["password"];
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password)) { r.Status = 401; return "invalid account"; }
            string token = Guid.NewGuid().ToString("N");
            sessions[token] = user;
            return token;
        }

        [Route("POST", "/medpro/examResult")]
        public static string ExamResult(StubRequest r)
        {
            string auth = r.Header("Authorization") ?? "";
            if (!auth.StartsWith("Bearer ") || !sessions.ContainsKey(auth.Substring(7))) { r.Status = 401; return "{\"message\":\"invalid session\"}"; }
            var o = JObject.Parse(r.Body);
            string msbn = (string)o.SelectToken("Patient.msbn"), coso = (string)o.SelectToken("Coso.macoso");
            if (string.IsNullOrEmpty(msbn) || string.IsNullOrEmpty(coso)) { r.Status = 400; return "{\"message\":\"Patient.msbn and Coso.macoso are required\"}"; }
            var d = Path.Combine(StubServer.DataDir, "medpro", Hl7.FileName(coso).Replace(".hl7", ""));
            Directory.CreateDirectory(d);
            File.WriteAllText(Path.Combine(d, Hl7.FileName(msbn).Replace(".hl7", ".json")), r.Body);
            return "{\"message\":\"OK\",\"msbn\":\"" + msbn + "\"}";
        }
    }
}
