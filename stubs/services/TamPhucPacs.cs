// Stand-in for the TamPhuc RIS/PACS (005 TamPhucPACS). ProcessOrder takes HL7 in the form field Message: an order
// (ORC-1 NW/XO/CA, accession ORC-2) is stored under DataDir/tamphuc and answered with the RIS accession number after
// the last '|'; an ORU for a stored order stores its report (OBX ResultText/Description and Conclusion, reader in OBR-32).
// GetStatus, GetReport and GetLinkViewer answer from what is stored; they need a KeySecret header.
using System;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServices
{
    public static class TamPhucPacs
    {
        static string FileOf(string risAccNo)
        {
            var d = Path.Combine(StubServer.DataDir, "tamphuc");
            Directory.CreateDirectory(d);
            return Path.Combine(d, Hl7.FileName(risAccNo ?? "") + ".json");
        }

        static string FormField(string body, string name)
        {
            foreach (var kv in (body ?? "").Split('&'))
            {
                int i = kv.IndexOf('=');
                if (i > 0 && kv.Substring(0, i) == name) return WebUtility.UrlDecode(kv.Substring(i + 1));
            }
            return null;
        }

        [Route("POST", "/tamphuc/api/ris/ProcessOrder")]
        public static string ProcessOrder(StubRequest r)
        {
            r.ContentType = "text/plain; charset=utf-8";
            string hl7 = FormField(r.Body, "Message");
            string his = hl7 == null ? "" : Hl7.Field(hl7, "ORC", 2);
            if (his == "") { r.Status = 400; return "MSA|AE||Message has no order number (ORC-2)"; }
            string ris = "RIS" + his, file = FileOf(ris), control = Hl7.Field(hl7, "MSH", 10);
            if (Hl7.Field(hl7, "MSH", 9).StartsWith("ORU"))
            {
                if (!File.Exists(file)) { r.Status = 400; return "MSA|AE|" + control + "|unknown order " + his; }
                var order = JObject.Parse(File.ReadAllText(file));
                string text = "", conclusion = "";
                foreach (var obx in Hl7.Segments(hl7).Where(s => s.StartsWith("OBX|")).Select(s => s.Split('|')).Where(p => p.Length > 5))
                {
                    string type = obx[3].Contains("^") ? obx[3].Split('^')[1] : obx[3];
                    string html = string.Join("", obx[5].Replace("\\X0D\\\\X0A\\", "\n").Split('\n').Select(l => "<p>" + l.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</p>"));
                    if (type == "Conclusion") conclusion += html; else if (type == "ResultText" || type == "Description") text += html;
                }
                string reader = Hl7.Field(hl7, "OBR", 32);
                order["Status"] = 1; order["StatusName"] = "Đã có kết quả";
                order["DoctorIdRead"] = reader.Split('-')[0]; order["DoctorRead"] = reader.Contains("-") ? reader.Substring(reader.IndexOf('-') + 1) : "";
                order["DescriptionDiagnosis"] = text; order["ConclusionDiagnosis"] = conclusion;
                order["Diagnosis"] = text + conclusion; order["TimeRead"] = Hl7.Field(hl7, "MSH", 7);
                File.WriteAllText(file, order.ToString());
            }
            else if (Hl7.Field(hl7, "ORC", 1) == "CA") File.Delete(file);
            else
            {
                var pid = Hl7.Field(hl7, "PID", 3).Split('^');
                File.WriteAllText(file, JsonConvert.SerializeObject(new
                {
                    RISAccNo = ris, HISAccNo = his, RISPatientId = "RP" + pid.Last(), HISPatientId = pid.Last(), Status = 0, StatusName = "Đã đăng ký",
                    ShootingTime = "", PassCode = his.GetHashCode().ToString("x8"), Message = hl7
                }));
            }
            return "MSA|AA|" + control + "|" + ris;
        }

        /// <summary>The stored order asked for by accno, or null with the status set when the key or the order is missing.</summary>
        static JObject Order(StubRequest r, string accNo)
        {
            if (string.IsNullOrEmpty(r.Header("KeySecret"))) { r.Status = 401; return null; }
            string file = FileOf(accNo);
            if (!File.Exists(file)) return null;
            return JObject.Parse(File.ReadAllText(file));
        }

        [Route("POST", "/tamphuc/api/ris/GetStatus")]
        public static string GetStatus(StubRequest r)
        {
            var o = Order(r, r.Query("accno"));
            if (o == null) return r.Status == 401 ? "{\"Message\":\"KeySecret is missing\"}" : "{\"Status\":-1,\"StatusName\":\"Không tìm thấy\"}";
            string link = StubServer.BaseUrl + "tamphuc/viewer?acc=" + o["RISAccNo"];
            return JsonConvert.SerializeObject(new
            {
                RISAccNo = (string)o["RISAccNo"], HISAccNo = (string)o["HISAccNo"], RISPatientId = (string)o["RISPatientId"], HISPatientId = (string)o["HISPatientId"],
                Status = (int)o["Status"], StatusName = (string)o["StatusName"], ShootingTime = (string)o["ShootingTime"], PassCode = (string)o["PassCode"],
                PatientPortalLink = link, PatientPortalDirectLink = link + "&direct=1"
            });
        }

        [Route("POST", "/tamphuc/api/ris/GetReport")]
        public static string GetReport(StubRequest r)
        {
            var o = Order(r, r.Query("accno"));
            if (o == null || (int)o["Status"] != 1) return r.Status == 401 ? "{\"Message\":\"KeySecret is missing\"}" : "{\"Status\":\"-1\"}";
            o.Remove("Message"); o.Remove("ShootingTime"); o.Remove("PassCode");
            o["Status"] = "1";
            return o.ToString();
        }

        [Route("POST", "/tamphuc/vi/Patient/GetLinkViewer")]
        public static string GetLinkViewer(StubRequest r)
        {
            r.ContentType = "text/plain; charset=utf-8";
            string acc = r.Query("AccNo") ?? FormField(r.Body, "AccNo");
            var o = Order(r, acc);
            if (o == null) { if (r.Status != 401) r.Status = 404; return ""; }
            return StubServer.BaseUrl + "tamphuc/viewer?acc=" + acc;
        }
    }
}
