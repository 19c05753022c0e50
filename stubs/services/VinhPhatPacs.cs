// Stand-in for the VinhPhat PACS (005 VinhPhatPACS): JSON over Basic authorization. Orders (/api/neworder, status
// NEW or UPDATE) and reports (/api/newreport) are stored by MaChiDinh under DataDir/vinhphat; /api/pacsreport and
// /api/pacslink answer from them (TrangThai 1 once a report is there), an unknown MaChiDinh gets an Error object.
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class VinhPhatPacs
    {
        static string FileOf(string id, string kind)
        {
            var d = Path.Combine(StubServer.DataDir, "vinhphat");
            Directory.CreateDirectory(d);
            return Path.Combine(d, Hl7.FileName(id ?? "").Replace(".hl7", "." + kind + ".json"));
        }

        static string Error(string id, string status, string title) { return JsonConvert.SerializeObject(new { Error = new { MaChiDinh = id, Status = status, Title = title } }); }
        static string Created(string id, string title) { return JsonConvert.SerializeObject(new { Success = new[] { new { MaChiDinh = id, Status = "Created", Title = title } } }); }

        static bool Authorised(StubRequest r)
        {
            if ((r.Header("Authorization") ?? "").StartsWith("Basic ")) return true;
            r.Status = 401;
            return false;
        }

        [Route("POST", "/vinhphat/api/neworder")]
        public static string NewOrder(StubRequest r)
        {
            if (!Authorised(r)) return "";
            var o = JObject.Parse(r.Body);
            string id = (string)o["MaChiDinh"], status = (string)o["status"];
            if (string.IsNullOrEmpty(id)) { r.Status = 400; return Error(id, "BadRequest", "MaChiDinh is empty"); }
            bool known = File.Exists(FileOf(id, "order"));
            if (status == "NEW" && known) return Error(id, "Existed", "Chỉ định đã tồn tại");
            if (status == "UPDATE" && !known) return Error(id, "NotFound", "Chỉ định không tồn tại");
            File.WriteAllText(FileOf(id, "order"), r.Body);
            return Created(id, status == "UPDATE" ? "Updated order" : "New order");
        }

        [Route("POST", "/vinhphat/api/newreport")]
        public static string NewReport(StubRequest r)
        {
            if (!Authorised(r)) return "";
            var o = JObject.Parse(r.Body);
            string id = (string)o["MaChiDinh"];
            if (!File.Exists(FileOf(id, "order"))) return Error(id, "NotFound", "Chỉ định không tồn tại");
            File.WriteAllText(FileOf(id, "report"), r.Body);
            return Created(id, "New report");
        }

        [Route("GET", "/vinhphat/api/pacsreport")]
        public static string PacsReport(StubRequest r)
        {
            if (!Authorised(r)) return "";
            string id = r.Query("MaChiDinh");
            if (!File.Exists(FileOf(id, "order"))) return Error(id, "NotFound", "Chỉ định không tồn tại");
            if (!File.Exists(FileOf(id, "report"))) return JsonConvert.SerializeObject(new { Success = new { MaChiDinh = id, TrangThai = 0 } });
            var rep = JObject.Parse(File.ReadAllText(FileOf(id, "report")));
            return JsonConvert.SerializeObject(new
            {
                Success = new
                {
                    MaChiDinh = id, MaBSDocPhim = (string)rep["MaBSDocPhim"], TenBSDocPhim = (string)rep["TenBSDocPhim"], NgayKQ = (string)rep["NgayKQ"],
                    MoTa = (string)rep["MoTa"], KetLuan = (string)rep["KetLuan"], GhiChu = (string)rep["Images"], KQ_Base64 = "", TrangThai = 1
                }
            });
        }

        [Route("GET", "/vinhphat/api/pacslink")]
        public static string PacsLink(StubRequest r)
        {
            if (!Authorised(r)) return "";
            string id = r.Query("MaChiDinh");
            if (!File.Exists(FileOf(id, "order"))) return Error(id, "NotFound", "Chỉ định không tồn tại");
            var order = JObject.Parse(File.ReadAllText(FileOf(id, "order")));
            return JsonConvert.SerializeObject(new
            {
                Success = new { MaChiDinh = id, ThoiGianChup = (string)order["TG_ChiDinh"], AETitle = "VPPACS", Link = StubServer.BaseUrl + "vinhphat/viewer?MaChiDinh=" + Uri.EscapeDataString(id), TrangThai = 1 }
            });
        }
    }
}
