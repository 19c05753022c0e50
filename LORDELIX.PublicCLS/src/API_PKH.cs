/*
 * Builds the JSON payload for an exam result (patient, facility, and lists of lab tests, imaging,
 * prescriptions and follow-up visits) and posts it over REST. A caller first calls GetToken to get
 * the token text from "open-session", then passes that token to SendExamResult, which sends the
 * whole ResultRequestPKH tree as the JSON body of "examResult". Each client instance holds one
 * RestClient bound to the base URL given at construction, so both calls resolve their resource
 * names against that URL. A failed send writes a log file next to the application holding the
 * payload and the HTTP response, and returns its path through a ref parameter.
 */
using RestSharp;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace LORDELIX.PublicCLS.Classes
{
    /// <summary>
    /// Root object that SendExamResult sends as the request body; WriteFailureLog serializes the
    /// same object with Json.NET when a send fails.
    /// </summary>
    public class ResultRequestPKH
    {
        public string ReturnDate { get; set; }
        public string TypeName { get; set; }
        public string FilePath { get; set; }
        public string Note { get; set; }
        public string Base64String { get; set; }
        public PatientPKH Patient { get; set; }
        public CosoPKH Coso { get; set; }
        public DataPKH Data { get; set; }
    }

    public class PatientPKH
    {
        public string msbn { get; set; }
        public string ho { get; set; }
        public string ten { get; set; }
        public string gioitinh { get; set; }
        public string ngaysinh { get; set; }
        public string namsinh { get; set; }
        public string dienthoai { get; set; }
        public string email { get; set; }
        public string diachi { get; set; }
        public string SoThe { get; set; }
        public string CMND { get; set; }
    }

    public class CosoPKH
    {
        public string macoso { get; set; }
        public string tencoso { get; set; }
    }

    /// <summary>
    /// Each list holds one kind of record, so one request can carry several lab tests, imaging
    /// results, prescriptions and follow-ups together.
    /// </summary>
    public class DataPKH
    {
        public List<XN_PKH> XN { get; set; }
        public List<CDHA_PKH> CDHA { get; set; }
        public List<ToaThuoc_PKH> TOATHUOC { get; set; }
        public List<TaiKham_PKH> TAIKHAM { get; set; }
    }

    /// <summary>
    /// One lab test order, with its individual result lines in kQXNCTs; the three DateTime fields
    /// are not nullable, so an unset date holds DateTime.MinValue rather than null.
    /// </summary>
    public class XN_PKH
    {
        public string TypeName { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime GettingSampleDate { get; set; }
        public DateTime ReturnDate { get; set; }
        public int TypeOrderNumber { get; set; }
        public int SymptonOrderNumber { get; set; }
        public string SymptonID { get; set; }
        public string SymptonName { get; set; }
        public string IDDOTKHAMBENH { get; set; }
        public string MaNhom { get; set; }
        public string NoiChiDinh { get; set; }
        public string ChanDoan { get; set; }
        public string BacSiChiDinh { get; set; }
        public string BacSiDocKetqQua { get; set; }
        public string TenDichVu { get; set; }
        public List<KQXNCT_PKH> kQXNCTs { get; set; }
    }

    /// <summary>
    /// One result line of a lab test; the value, unit and reference range are all strings, so they
    /// are sent as text exactly as set.
    /// </summary>
    public class KQXNCT_PKH
    {
        public string ResultOrderNumber { get; set; }
        public string ResultID { get; set; }
        public string ResultName { get; set; }
        public string Result { get; set; }
        public string Unit { get; set; }
        public string UsualIndex { get; set; }
    }

    /// <summary>
    /// Imaging result: it carries the same ordering and doctor fields as XN_PKH, but the finding is
    /// free text in Description and Conclusion rather than a list of result lines.
    /// </summary>
    public class CDHA_PKH
    {
        public string TypeID { get; set; }
        public string TypeName { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ReturnDate { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Conclusion { get; set; }
        public string Indication { get; set; }
        public string IDDOTKHAMBENH { get; set; }
        public string MaNhom { get; set; }
        public string NoiChiDinh { get; set; }
        public string ChanDoan { get; set; }
        public string BacSiChiDinh { get; set; }
        public string BacSiDocKetqQua { get; set; }
        public string TenDichVu { get; set; }
        public string QrPACS { get; set; }
    }

    /// <summary>
    /// Prescription header with its drug lines in Value; NgayTaiKham is nullable, unlike
    /// CreateDate, so it may be left unset.
    /// </summary>
    public class ToaThuoc_PKH
    {
        public DateTime CreateDate { get; set; }
        public string TypeName { get; set; }
        public string IDDOTKHAMBENH { get; set; }
        public string PhongKham { get; set; }
        public string ChanDoan { get; set; }
        public string GhiChu { get; set; }
        public string LoiDan { get; set; }
        public DateTime? NgayTaiKham { get; set; }
        public string BacSiKeToa { get; set; }
        public List<ToaThuocItemPKH> Value { get; set; }
    }

    public class ToaThuocItemPKH
    {
        public string Name { get; set; }
        /// <summary>
        /// Decimal keeps fractional quantities exact.
        /// </summary>
        public decimal Quantity { get; set; }
        public string Type { get; set; }
        public string Dosage { get; set; }
        public bool TrongDM { get; set; }
    }

    public class TaiKham_PKH
    {
        public DateTime? NgayTaiKham { get; set; }
        public string PhongKham { get; set; }
        public string ToaThuoc_ID { get; set; }
    }

    /// <summary>
    /// Keeps one RestClient for the life of the instance; both requests reuse it.
    /// </summary>
    public class MedproPKH_API
    {
        private RestClient client;
        private string baseUrl;

        /// <summary>
        /// apiUrl becomes the RestClient base, and the resource names "open-session" and
        /// "examResult" are appended to it.
        /// </summary>
        public MedproPKH_API(string apiUrl)
        {
            baseUrl = apiUrl;
            client = new RestClient(baseUrl);
        }

        /// <summary>
        /// Posts {username, password} as JSON and, on HTTP 200, returns the response body as raw
        /// text with no parsing, so the caller passes exactly that text to SendExamResult.
        /// </summary>
        public string GetToken(string username, string password)
        {
            var request = new RestRequest("open-session", Method.POST);
            request.AddJsonBody(new { username, password });

            IRestResponse response = client.Execute(request);

            // Only 200 counts as success. Any other status throws, including other 2xx codes and a
            // failed connection where no status arrives. The exception message holds the numeric
            // code, its name, the error message and the body.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response.Content;
            }
            else
            {
                throw new Exception("Lỗi khi lấy token: " + (int)response.StatusCode + " (" + response.StatusCode + ") " + response.ErrorMessage + " " + response.Content);
            }
        }

        /// <summary>
        /// Returns true only on HTTP 200. responseContent is set on every call; logFile is assigned
        /// only on failure, so on success it keeps whatever value the caller passed in.
        /// </summary>
        public bool SendExamResult(string token, ResultRequestPKH resultRequestPKH, ref string  responseContent, ref string logFile)
        {
            var request = new RestRequest("examResult", Method.POST);
            // The Authorization header is built from the token exactly as given; a wrong or empty
            // token yields a non-200 result and a log file, not an exception.
            request.AddHeader("Authorization", "Bearer " + token);
            request.AddJsonBody(resultRequestPKH);

            // Thực hiện gọi API
            IRestResponse response = client.Execute(request);

            responseContent = response.Content ?? ""; // luôn có giá trị, tránh null

            bool isSuccess = response.StatusCode == HttpStatusCode.OK;

            if (!isSuccess)
            {
                // tạo đường dẫn file log ngay tại đây
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                // The timestamp resolves only to the second, so two failures in the same second
                // could share it; the 32-hex-digit GUID ("N" format, no hyphens) keeps every file
                // name distinct.
                string timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                string logFileName = $"examResult_{timestamp}_{Guid.NewGuid():N}.log";
                string fullPath = Path.Combine(baseDir, logFileName);

                // The path is handed back before the file is written, so the caller gets it even
                // when WriteFailureLog fails and no file exists.
                logFile = fullPath;

                // ghi log
                WriteFailureLog(fullPath, resultRequestPKH, response);
            }

            return isSuccess;
        }


        /// <summary>
        /// Writes the indented JSON payload and, when response is non-null, its status, error
        /// message and body as one UTF-8 text block; File.WriteAllText replaces any file already at
        /// that path.
        /// </summary>
        private void WriteFailureLog(string logFilePath, ResultRequestPKH payload, IRestResponse response)
        {
            try
            {
                string json = JsonConvert.SerializeObject(payload, Formatting.Indented);

                var sb = new StringBuilder();
                sb.AppendLine("========== ERROR LOG ==========");
                sb.AppendLine($"Time: {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
                sb.AppendLine("---- Payload JSON ----");
                sb.AppendLine(json);

                if (response != null)
                {
                    sb.AppendLine("---- HTTP Response ----");
                    sb.AppendLine($"StatusCode: {(int)response.StatusCode} ({response.StatusCode})");
                    sb.AppendLine($"ErrorMessage: {response.ErrorMessage}");
                    sb.AppendLine($"Content: {response.Content ?? "(null)"}");
                }

                sb.AppendLine("===============================");
                sb.AppendLine();

                File.WriteAllText(logFilePath, sb.ToString(), Encoding.UTF8);
            }
            catch
            {
                // nếu không ghi được file log thì không làm crash app
            }
        }
    }

}
