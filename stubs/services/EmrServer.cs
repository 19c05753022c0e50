// Stand-in for the EMR server (DHS "pg_express", his-server API) that 011 HOSO signs forms on (setting option.badt:
// DHS.pg_express.EMR_URL = http://127.0.0.1:5099/emr). A login gives a bearer token (an account is kept with the
// password of its first login). A form sent to sign (multipart, a PDF) is signed for real with a key made on this
// machine (openssl, once) and kept under DataDir/emr with its record; it can be read back by path or by code and
// cancelled. A treatment-sheet entry (tpCode) is signed as a one-page PDF the server writes for it, and cancelled.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace StubServices
{
    public static class EmrServer
    {
        const string Api = "/emr/server/his-server/api";
        static readonly ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();
        static readonly object gate = new object();

        static string Root { get { return Path.Combine(StubServer.DataDir, "emr"); } }

        static string Answer(object data, int errorCode, string message)
        {
            return JsonConvert.SerializeObject(new { Data = data, Message = message, Result = errorCode == 0 ? 1 : 0, ErrorCode = errorCode, MessageCode = errorCode == 0 ? "OK" : "ERROR" });
        }

        [Route("POST", Api + "/auth/login")]
        public static string Login(StubRequest r)
        {
            var body = JObject.Parse(r.Body);
            string user = (string)body["username"], password = (string)body["password"];
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password)) return Answer(null, 1, "Tài khoản hoặc mật khẩu không đúng");
            lock (gate)
            {
                string file = Path.Combine(Root, "users.json");
                var users = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                if (users.TryGetValue(user, out var known) && known != password) return Answer(null, 1, "Tài khoản hoặc mật khẩu không đúng");
                users[user] = password;
                Directory.CreateDirectory(Root);
                File.WriteAllText(file, JsonConvert.SerializeObject(users));
            }
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = user;
            return Answer(token, 0, "Đăng nhập thành công");
        }

        /// <summary>The account of the request's bearer token, or null (then the answer is 401).</summary>
        static string User(StubRequest r)
        {
            string auth = r.Header("Authorization") ?? "";
            if (auth.StartsWith("Bearer ") && tokens.TryGetValue(auth.Substring(7), out var user)) return user;
            r.Status = 401;
            return null;
        }

        /// <summary>A kept file's record (JSON beside the PDF).</summary>
        class Record
        {
            public string FileDocID, FileDocTypeCode, FileName, FilePath, PatientCode, AdmissionCode, SignatoryCode, UserCode, SignedBy, Certificate, Reason;
            public int FileDocNo, SignStatus;
            public DateTime SignDate;
            public DateTime? CancelDate;
        }

        static string Safe(string s)
        {
            return new string((s ?? "").Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.' ? c : '_').ToArray());
        }

        static Record Read(string filePath)
        {
            string meta = Path.Combine(Root, filePath + ".json");
            return File.Exists(meta) ? JsonConvert.DeserializeObject<Record>(File.ReadAllText(meta)) : null;
        }

        static void Write(Record rec)
        {
            File.WriteAllText(Path.Combine(Root, rec.FilePath + ".json"), JsonConvert.SerializeObject(rec, Formatting.Indented));
        }

        [Route("POST", Api + "/Sign/SendFilesSign")]
        public static string SendFilesSign(StubRequest r)
        {
            string user = User(r);
            if (user == null) return Answer(null, 401, "Unauthorized");
            var form = Multipart(r);
            string Field(string n) => form.TryGetValue(n, out var v) ? Encoding.UTF8.GetString(v) : "";
            string type = Field("FileDocTypeCode"), name = Field("FileName"), signatory = Field("SignatoryCode");
            if (!form.TryGetValue("File", out var pdf) || pdf.Length < 5 || Encoding.ASCII.GetString(pdf, 0, 5) != "%PDF-") return Answer(null, 1, "File ký phải là PDF");
            if (type == "" || name == "" || signatory == "") return Answer(null, 1, "Thiếu mã loại tài liệu, tên file hoặc người ký");
            string filePath = "files/" + Safe(type) + "/" + Safe(name);
            lock (gate)
            {
                var old = Read(filePath);
                if (old != null && old.CancelDate == null)
                    return Answer(old, 2, "Hồ sơ đã được trình ký trước đó, vui lòng huỷ ký trước khi trình ký lại.");
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Root, filePath)));
                var cert = Certificate();
                File.WriteAllBytes(Path.Combine(Root, filePath), Sign(pdf, cert, signatory));
                var rec = new Record
                {
                    FileDocID = Guid.NewGuid().ToString(), FileDocNo = Directory.GetFiles(Path.Combine(Root, "files"), "*.json", SearchOption.AllDirectories).Length + 1,
                    FileDocTypeCode = type, FileName = name, FilePath = filePath, PatientCode = Field("PatientCode"), AdmissionCode = Field("AdmissionCode"),
                    SignatoryCode = signatory, UserCode = Field("UserCode"), SignedBy = user, Certificate = cert.Subject, SignStatus = 2, SignDate = DateTime.Now
                };
                Write(rec);
                return Answer(new { SWTID = 1, rec.FileDocID, rec.FileDocNo, rec.FileName, rec.FilePath, rec.SignDate, CurrentStep = 1, rec.SignStatus }, 0, "Trình ký thành công");
            }
        }

        static string View(string filePath)
        {
            string file = Path.Combine(Root, filePath ?? "");
            if (filePath == null || filePath.Contains("..") || !File.Exists(file)) return Answer(null, 1, "Không tìm thấy file " + filePath);
            return Answer(Convert.ToBase64String(File.ReadAllBytes(file)), 0, "OK");
        }

        [Route("GET", Api + "/Sign/ViewFileBase64")]
        public static string ViewFileBase64(StubRequest r)
        {
            return User(r) == null ? Answer(null, 401, "Unauthorized") : View(r.Query("filePath"));
        }

        [Route("GET", Api + "/Sign/ViewFileBase64ByCode")]
        public static string ViewFileBase64ByCode(StubRequest r)
        {
            return User(r) == null ? Answer(null, 401, "Unauthorized") : View("files/" + Safe(r.Query("FileDocTypeCode")) + "/" + Safe(r.Query("FileName")));
        }

        [Route("POST", Api + "/Sign/SendCancelFileSignCode")]
        public static string SendCancelFileSignCode(StubRequest r)
        {
            if (User(r) == null) return Answer(null, 401, "Unauthorized");
            var body = JObject.Parse(r.Body);
            lock (gate)
            {
                var rec = Read("files/" + Safe((string)body["fileDocTypeCode"]) + "/" + Safe((string)body["fileName"]));
                if (rec == null || rec.CancelDate != null) return Answer(null, 1, "Không tìm thấy hồ sơ đã ký");
                rec.CancelDate = DateTime.Now;
                rec.Reason = (string)body["Reason"];
                rec.SignStatus = 3;
                Write(rec);
                return Answer(true, 0, "Huỷ ký thành công");
            }
        }

        [Route("POST", Api + "/Connect/SignTreatmentProcess")]
        public static string SignTreatmentProcess(StubRequest r)
        {
            string user = User(r);
            if (user == null) return Answer(null, 401, "Unauthorized");
            var body = JObject.Parse(r.Body);
            string tp = (string)body["tpCode"], emp = (string)body["EmpCode"];
            if (string.IsNullOrEmpty(tp)) return JsonConvert.SerializeObject("Không tìm thấy tờ điều trị");
            if (string.IsNullOrEmpty(emp)) return Answer("", 1, "Thiếu mã nhân viên ký");
            string filePath = "treatment/" + Safe(tp) + ".pdf";
            lock (gate)
            {
                var rec = Read(filePath);
                if (rec == null || rec.CancelDate != null)
                {
                    Directory.CreateDirectory(Path.Combine(Root, "treatment"));
                    var cert = Certificate();
                    File.WriteAllBytes(Path.Combine(Root, filePath), Sign(SheetPdf(tp, emp), cert, emp));
                    rec = new Record { FileDocID = Guid.NewGuid().ToString(), FileDocTypeCode = "TreatmentProcess", FileName = tp, FilePath = filePath, SignatoryCode = emp, SignedBy = user, Certificate = cert.Subject, SignStatus = 2, SignDate = DateTime.Now };
                    Write(rec);
                }
                return Answer(filePath, 0, "Ký tờ điều trị thành công");
            }
        }

        [Route("POST", Api + "/Connect/SignCancelTreatmentProcess")]
        public static string SignCancelTreatmentProcess(StubRequest r)
        {
            if (User(r) == null) return Answer(null, 401, "Unauthorized");
            var body = JObject.Parse(r.Body);
            lock (gate)
            {
                var rec = Read("treatment/" + Safe((string)body["tpCode"]) + ".pdf");
                if (rec == null) return JsonConvert.SerializeObject("Không tìm thấy tờ điều trị");
                if (rec.CancelDate != null) return JsonConvert.SerializeObject("File đã được huỷ");
                rec.CancelDate = DateTime.Now;
                rec.Reason = (string)body["reason"];
                rec.SignStatus = 3;
                Write(rec);
                return Answer("Huỷ ký tờ điều trị thành công", 0, "OK");
            }
        }

        [Route("GET", Api + "/Connect/TreatmentProcess")]
        public static string TreatmentProcess(StubRequest r)
        {
            if (User(r) == null) return Answer(null, 401, "Unauthorized");
            var rec = Read("treatment/" + Safe(r.Query("TPCode")) + ".pdf");
            if (rec == null || rec.CancelDate != null) return Answer(null, 1, "Không tìm thấy tờ điều trị đã ký");
            return Answer(new { rec.FileName, rec.FilePath, rec.SignDate, rec.SignStatus }, 0, "OK");
        }

        /// <summary>The fields of a multipart/form-data body, by name.</summary>
        static Dictionary<string, byte[]> Multipart(StubRequest r)
        {
            var fields = new Dictionary<string, byte[]>();
            string type = r.Header("Content-Type") ?? "";
            int b = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (b < 0) return fields;
            string boundary = "--" + type.Substring(b + 9).Trim('"');
            var latin = Encoding.GetEncoding("ISO-8859-1");
            string text = latin.GetString(r.BodyBytes);
            foreach (string part in text.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int head = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (head < 0) continue;
                var m = System.Text.RegularExpressions.Regex.Match(part.Substring(0, head), "name=\"([^\"]*)\"");
                if (!m.Success) continue;
                string value = part.Substring(head + 4);
                if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
                fields[m.Groups[1].Value] = latin.GetBytes(value);
            }
            return fields;
        }

        /// <summary>A one-page PDF for a treatment-sheet entry (standard font, plain ASCII text).</summary>
        static byte[] SheetPdf(string tp, string emp)
        {
            string Ascii(string s) => new string((s ?? "").Normalize(NormalizationForm.FormD).Where(c => c < 128 && c != '(' && c != ')' && c != '\\').ToArray());
            string content = "BT /F1 14 Tf 60 760 Td (TO DIEU TRI - treatment sheet entry " + Ascii(tp) + ") Tj 0 -24 Td /F1 11 Tf (Signed by " + Ascii(emp)
                + " on " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ") Tj ET";
            var objs = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream"
            };
            var sb = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objs.Length; i++)
            {
                offsets.Add(sb.Length);
                sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
            }
            int xref = sb.Length;
            sb.Append("xref\n0 ").Append(objs.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(objs.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        static byte[] Sign(byte[] pdf, X509Certificate2 cert, string signatory)
        {
            return SigningService.SignPdf(pdf, cert, signatory, "EMR", "Ký số hồ sơ bệnh án", "LORDELIX stub EMR server", int.MaxValue, new XRect(400, 36, 150, 44));
        }

        static X509Certificate2 Certificate()
        {
            return SigningService.Certificate(Root, "LORDELIX stub EMR server");
        }
    }
}
