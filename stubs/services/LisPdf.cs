// Stand-in for the LIS result-PDF service (005 LISViewPDFApi). The LIS uploads a result (POST LIS_upload_PDF?matiepnhanLis=X,
// body {pdf, tenphieuketquahis, LstChiDinh[{SoPhieuChiDinh, NgayChiDinh}]}) with its Bearer key; GET on the same path
// with the same key answers {"Code":0,"Data":[...]} from what was stored for X, Code 1 when nothing was, 401 for another key.
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class LisPdf
    {
        static string FileOf(StubRequest r)
        {
            var d = Path.Combine(StubServer.DataDir, "lis");
            Directory.CreateDirectory(d);
            return Path.Combine(d, Hl7.FileName(r.Query("matiepnhanLis") ?? "").Replace(".hl7", ".json"));
        }

        static string Key(StubRequest r)
        {
            string auth = r.Header("Authorization") ?? "";
            return auth.StartsWith("Bearer ") ? auth.Substring(7) : "";
        }

        [Route("POST", "/lis/LIS_upload_PDF")]
        public static string Upload(StubRequest r)
        {
            if (Key(r) == "") { r.Status = 401; return "{\"Code\":401,\"Message\":\"no key\"}"; }
            string file = FileOf(r);
            var stored = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject { ["key"] = Key(r), ["Data"] = new JArray() };
            if ((string)stored["key"] != Key(r)) { r.Status = 401; return "{\"Code\":401,\"Message\":\"wrong key\"}"; }
            ((JArray)stored["Data"]).Add(JObject.Parse(r.Body));
            File.WriteAllText(file, stored.ToString());
            return "{\"Code\":0,\"Message\":\"OK\"}";
        }

        [Route("GET", "/lis/LIS_upload_PDF")]
        public static string View(StubRequest r)
        {
            string file = FileOf(r);
            if (!File.Exists(file)) return "{\"Code\":1,\"Message\":\"Không có kết quả\",\"Data\":[]}";
            var stored = JObject.Parse(File.ReadAllText(file));
            if ((string)stored["key"] != Key(r)) { r.Status = 401; return "{\"Code\":401,\"Message\":\"wrong key\"}"; }
            return JsonConvert.SerializeObject(new { Code = 0, Message = "OK", Data = stored["Data"] });
        }
    }
}
