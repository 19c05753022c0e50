// Stand-in for the Savina PACS (005 SavinaPACS): JSON bodies that carry HL7 v2 text, a JWT-like token from /token
// sent back raw in Authorization. Orders (/omi) and results (/oru) are stored by order number (ORC-2) under
// DataDir/savina; /get-result answers the stored ORU of the order asked for, or data null when there is none.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class SavinaPacs
    {
        static readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();
        static string Dir(string kind) { var d = Path.Combine(StubServer.DataDir, "savina", kind); Directory.CreateDirectory(d); return d; }

        static string Answer(StubRequest r, int status, object data, int code, string message)
        {
            r.Status = status;
            return JsonConvert.SerializeObject(new { data, code, message });
        }

        [Route("POST", "/savina/token")]
        public static string Token(StubRequest r)
        {
            string pacsId = (string)JObject.Parse(r.Body)["Code"];
            if (string.IsNullOrWhiteSpace(pacsId)) return Answer(r, 401, null, 401, "unknown PACS code");
            string token = "eyJ" + Guid.NewGuid().ToString("N");
            tokens[token] = pacsId;
            return Answer(r, 200, new { jwtToken = token }, 0, "OK");
        }

        /// <summary>The HL7 text of an authorised request, or null when the token is not one this service gave.</summary>
        static string Hl7Of(StubRequest r)
        {
            string token = r.Header("Authorization");
            if (token == null || !tokens.ContainsKey(token)) return null;
            return (string)JObject.Parse(r.Body)["hl7Message"] ?? "";
        }

        [Route("POST", "/savina/omi")]
        public static string Omi(StubRequest r)
        {
            string hl7 = Hl7Of(r);
            if (hl7 == null) return Answer(r, 401, false, 401, "invalid token");
            string order = Hl7.Field(hl7, "ORC", 2);
            if (order == "") return Answer(r, 200, false, 1, "ORC-2 (order number) is empty");
            string file = Path.Combine(Dir("orders"), Hl7.FileName(order));
            if (Hl7.Field(hl7, "ORC", 1) == "CA") File.Delete(file); else File.WriteAllText(file, hl7);
            return Answer(r, 200, true, 0, "OK");
        }

        [Route("POST", "/savina/oru")]
        public static string Oru(StubRequest r)
        {
            string hl7 = Hl7Of(r);
            if (hl7 == null) return Answer(r, 401, false, 401, "invalid token");
            string order = Hl7.Field(hl7, "ORC", 2);
            if (order == "" || !Hl7.Segments(hl7).Any(s => s.StartsWith("OBX|"))) return Answer(r, 200, false, 1, "no order number or no OBX");
            File.WriteAllText(Path.Combine(Dir("results"), Hl7.FileName(order)), hl7);
            return Answer(r, 200, true, 0, "OK");
        }

        [Route("POST", "/savina/get-result")]
        public static string GetResult(StubRequest r)
        {
            string hl7 = Hl7Of(r);
            if (hl7 == null) return Answer(r, 401, null, 401, "invalid token");
            string file = Path.Combine(Dir("results"), Hl7.FileName(Hl7.Field(hl7, "ORC", 2)));
            return File.Exists(file) ? Answer(r, 200, File.ReadAllText(file), 0, "OK") : Answer(r, 200, null, 0, "no result yet");
        }
    }

    /// <summary>Reads HL7 v2 text: segments split by CR (or LF), fields by '|'.</summary>
    static class Hl7
    {
        public static string[] Segments(string msg) { return msg.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries); }

        /// <summary>Field n of the first segment named seg ("" when absent); for MSH, n counts as HL7 does (MSH-1 is the '|').</summary>
        public static string Field(string msg, string seg, int n)
        {
            var line = Segments(msg).FirstOrDefault(s => s.StartsWith(seg + "|"));
            if (line == null) return "";
            var parts = line.Split('|');
            int i = seg == "MSH" ? n - 1 : n;
            return i < parts.Length ? parts[i] : "";
        }

        public static string FileName(string key) { return new string(key.Select(c => char.IsLetterOrDigit(c) || c == '-' ? c : '_').ToArray()) + ".hl7"; }
    }
}
