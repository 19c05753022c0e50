/*
 * Client for a second PACS API that takes orders as form-posted text and returns status and
 * reports as JSON. The server address, KeySecret header value and viewer address are read through
 * GetThamSo when an instance is created, and are reused by the calls that take no URL argument.
 * ProcessOrder, sendResult and GetLinkAccNo take the base address as a parameter instead. Results
 * arrive as return values or in the mutable getString and error properties, which therefore
 * reflect only the latest call that set them. CheckKetQua and GetkKetQuaReport pass exceptions to
 * the caller, while the other calls show or swallow them.
 */
using MessageBoxAdv;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LORDELIX.PublicCLS.Classes
{
    public class TamPhucPACS
    {
        /// <summary>
        /// Base address for the /api/ris status and report calls.
        /// </summary>
        public string URL { get; set; } = LibraryApp.ClsThamSo.GetThamSo("ip_server_pacs");
        /// <summary>
        /// Sent as the KeySecret header on the status, report and viewer-link requests.
        /// </summary>
        public string KeySecret { get; set; } = LibraryApp.ClsThamSo.GetThamSo("ha.secret_key");
        /// <summary>
        /// Base address used only by GetViewerLink.
        /// </summary>
        public string URLViewer { get; set; } = LibraryApp.ClsThamSo.GetThamSo("ha.server_link_viewer");
        public string[] getResult { get; set; } = new string[0];

        /// <summary>
        /// Set by ProcessOrder to the trimmed last field of its reply, and by GetLinkAccNo to the
        /// raw reply on success. Otherwise it keeps its earlier value.
        /// </summary>
        public string getString { get; set; }
        /// <summary>
        /// Set only by ProcessOrder on failure. It is not cleared when a later call succeeds.
        /// </summary>
        public string error { get; set; }
        /// <summary>
        /// Rebuilt by GetkKetQuaReport on every call. The private string fields below are its
        /// working copies and keep the last report's values between calls.
        /// </summary>
        private System.Collections.Hashtable ht;
        private string RISAccNo;
        private string HISAccNo;
        private string RISPatientId;
        private string HISPatientId;
        private string Status;
        private string StatusName;
        private string DoctorIdRead;
        private string DoctorRead;
        private string Diagnosis;
        private string DescriptionDiagnosis;
        private string ConclusionDiagnosis;
        private string TimeRead;
        private ClsCommon objClsCommon = new ClsCommon();
        /// <summary>
        /// Post thông tin bệnh nhân vào pacs về thao tác:
        /// 1. Add
        /// 2. Update
        /// 3. Cancel 
        /// </summary>
        public bool ProcessOrder(string url, string content)
        {
            // Becomes true only for HTTP 200 or 201. Every other status, or an exception, leaves
            // it false after setting error and showing a message box.
            bool rs = false;
            try
            {
                var connectURL = url + "/api/ris/ProcessOrder";
                var clients = new RestClient(connectURL);

                var requests = new RestRequest("", Method.POST);
                requests.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                requests.AddParameter("Message", content);

                IRestResponse responses = clients.Execute(requests);
                var result = responses.Content;
                // The reply is cut to its last '|'-separated field with real CR and LF removed.
                // Then the literal text 0\r" is stripped, followed by any remaining \r" (a
                // backslash, an r and a quote, not control codes). For example, a reply ending in
                // |AB12\r" leaves AB12. getString is set before the status is checked, so it
                // changes even on failure.
                string idPacs = tachChuoi(result, '|');
                getString = idPacs.Replace("0\\r\"", "").Replace("\\r\"","");
                int statuscode = (int)responses.StatusCode;
                if (statuscode == 201 || statuscode == 200)
                {
                    rs = true;
                }
                else if (statuscode == 400)
                {
                    error = "Lỗi đổ kết quả sang PACS. Chi tiết: Bad request (lỗi parse data). " + responses.ErrorMessage;
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: Bad request (lỗi parse data). " + responses.ErrorMessage);
                }
                else if (statuscode == 401)
                {
                    error = "Lỗi đổ kết quả sang PACS. Chi tiết: lỗi xác thực. " + responses.ErrorMessage;
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: lỗi xác thực. " + responses.ErrorMessage);
                }
                else
                {
                    error = "Lỗi đổ kết quả sang PACS. Chi tiết: " + responses.ErrorMessage;
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: " + responses.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                error = "Lỗi đổ kết quả sang PACS! " + ex.ToString();
                MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS!", ex);
            }
            return rs;
        }
        /// <summary>
        /// Lấy link view pacs dựa vào AccessNumber
        /// </summary>
        public bool GetLinkAccNo(string idpacs, string url)
        {
            // Uses the url argument rather than URLViewer and passes AccNo in the query string. On
            // 200 or 201 the raw reply body goes into getString; error is never set here.
            bool rs = false;
            try
            {
                var connectURL = url + "/vi/Patient/GetLinkViewer" + "?AccNo=" + idpacs;
                var clients = new RestClient(connectURL);

                var requests = new RestRequest("", Method.POST);
                requests.AddHeader("KeySecret", KeySecret);
                requests.AddHeader("Cookie", "Language=vi");

                IRestResponse responses = clients.Execute(requests);

                var result = responses.Content;
                int statuscode = (int)responses.StatusCode;
                if (statuscode == 201 || statuscode == 200)
                {
                    getString = result;
                    rs = true;
                }
                else if (statuscode == 400)
                {
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: Bad request (lỗi parse data). " + responses.ErrorMessage);
                }
                else if (statuscode == 401)
                {
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: lỗi xác thực. " + responses.ErrorMessage);
                }
                else if (statuscode == 404)
                {
                    MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS. Chi tiết: Cannot GET /api/pacsreport. " + responses.ErrorMessage);
                }
                else if (statuscode == 500)
                {
                    MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS. Chi tiết: Server không thể xử lý được yêu cầu (Internal Server Error). " + responses.ErrorMessage);
                }
                else
                {
                    MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS. Chi tiết: " + responses.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS!", ex);
            }
            return rs;
        }

        public string GetViewerLink(string accNo)
        {
            string result = "";
            try
            {
                // This setting is process-wide and stays in effect for every later connection in
                // the application, limiting them to TLS 1.2 and 1.1.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12
                    | System.Net.SecurityProtocolType.Tls11;

                var connectURL = URLViewer + "/vi/Patient/GetLinkViewer";
                var clients = new RestClient(connectURL);

                var requests = new RestRequest("", Method.POST);
                requests.AddHeader("KeySecret", KeySecret);
                requests.AddHeader("Cookie", "Language=vi");
                // With a POST and no explicit body, RestSharp sends AccNo as form data rather than
                // in the URL, unlike GetLinkAccNo.
                requests.AddParameter("AccNo", accNo);

                IRestResponse responses = clients.Execute(requests);

                // The body is returned whatever the status code; an exception leaves the empty
                // string.
                result = responses.Content;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return result;
        }
        /// <summary>
        /// Hàm lấy link xem kết quả chẩn đoán hình ảnh toàn màn hình 1 ảnh 1 khung.
        /// </summary>
        /// <param name="accNo">Mã hóa đơn chẩn đoán hình ảnh.</param>
        /// <returns>
        /// Trả về link xem kết quả 
        /// </returns>
        public string GetPatientPortalDirectLink(string accNo)
        {
            string result = "";
            try
            {
                // Makes the same GetStatus call as CheckKetQua, but reads the reply through
                // ApiResponseStatusPatient instead of a JObject.
                var clients = new RestClient(URL + "/api/ris/GetStatus?accno=" + accNo);

                var requests = new RestRequest("", Method.POST);
                requests.AddHeader("KeySecret", KeySecret);

                IRestResponse responses = clients.Execute(requests);

                string resp = responses.Content;
                ApiResponseStatusPatient apiResponse = JsonConvert.DeserializeObject<ApiResponseStatusPatient>(resp);

                // A reply without PatientPortalDirectLink returns null. An empty or unparsable
                // reply ends in the catch, and the method returns an empty string.
                result = apiResponse.PatientPortalDirectLink;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            return result;
        }

        /// <summary>
        /// Returns the numeric Status from the GetStatus reply. The accession number is appended to
        /// the query string as is, and any network, parse or missing-field failure reaches the
        /// caller.
        /// </summary>
        public int CheckKetQua(string IDPacs)
        {
            try
            {
                var rest = new RestRequest("", Method.POST);
                rest.AddHeader("KeySecret", KeySecret);

                var clients = new RestClient(URL + "/api/ris/GetStatus?accno=" + IDPacs);

                IRestResponse responses = clients.Execute(rest);

                JObject o = JObject.Parse(responses.Content);
                return o["Status"].Value<int>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a new Hashtable. It is empty when the reply body is empty or Status is "-1";
        /// otherwise it holds the report fields under the same names as the JSON keys. Status is
        /// compared as a string here, so only the exact text "-1" counts.
        /// </summary>
        public Hashtable GetkKetQuaReport(string IDPacs)
        {
            try
            {
                ht = new System.Collections.Hashtable();
                var rest = new RestRequest("", Method.POST);
                rest.AddHeader("KeySecret", KeySecret);

                var clients = new RestClient(URL + "/api/ris/GetReport?accno=" + IDPacs);

                IRestResponse responses = clients.Execute(rest);
                if (!string.IsNullOrEmpty(responses.Content))
                {
                    JObject o = JObject.Parse(responses.Content);
                    Status = o["Status"].Value<string>();
                    if (Status != "-1")
                    {
                        RISAccNo = o["RISAccNo"].Value<string>();
                        HISAccNo = o["HISAccNo"].Value<string>();
                        RISPatientId = o["RISPatientId"].Value<string>();
                        HISPatientId = o["HISPatientId"].Value<string>();
                        StatusName = o["StatusName"].Value<string>();
                        DoctorIdRead = o["DoctorIdRead"].Value<string>();
                        DoctorRead = o["DoctorRead"].Value<string>();
                        Diagnosis = o["Diagnosis"].Value<string>(); //Mô tả và kết luận
                        DescriptionDiagnosis = o["DescriptionDiagnosis"].Value<string>(); //Mô tả hình ảnh 
                        ConclusionDiagnosis = o["ConclusionDiagnosis"].Value<string>(); //Kết luận
                        TimeRead = o["TimeRead"].Value<string>();
                        ht.Add("RISAccNo", RISAccNo);
                        ht.Add("HISAccNo", HISAccNo);
                        ht.Add("RISPatientId", RISPatientId);
                        ht.Add("HISPatientId", HISPatientId);
                        ht.Add("Status", Status);
                        ht.Add("StatusName", StatusName);
                        ht.Add("DoctorIdRead", DoctorIdRead);
                        ht.Add("DoctorRead", DoctorRead);
                        ht.Add("Diagnosis", Diagnosis);
                        // Description and conclusion go through objClsCommon.ConvertHtmlToRtf only
                        // when non-empty, and empty or null values are stored as "". Diagnosis is
                        // stored unchanged.
                        if (!string.IsNullOrEmpty(DescriptionDiagnosis))
                        {
                            ht.Add("DescriptionDiagnosis", objClsCommon.ConvertHtmlToRtf(DescriptionDiagnosis));
                        }
                        else
                        {
                            ht.Add("DescriptionDiagnosis", "");
                        }

                        if (!string.IsNullOrEmpty(ConclusionDiagnosis))
                        {
                            ht.Add("ConclusionDiagnosis", objClsCommon.ConvertHtmlToRtf(ConclusionDiagnosis));
                        }
                        else
                        {
                            ht.Add("ConclusionDiagnosis", "");
                        }
                        
                        ht.Add("TimeRead", TimeRead);
                    }
                }
                return ht;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Posts the same form body to the same endpoint as ProcessOrder, but only returns true for
        /// 200 or 201 and touches neither getString nor error.
        /// </summary>
        public bool sendResult(string url, string content)
        {
            bool rs = false;
            try
            {
                var connectURL = url + "/api/ris/ProcessOrder";
                var clients = new RestClient(connectURL);

                var requests = new RestRequest("", Method.POST);
                requests.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                requests.AddParameter("Message", content);

                IRestResponse responses = clients.Execute(requests);

                var result = responses.Content;
                int statuscode = (int)responses.StatusCode;
                if (statuscode == 201 || statuscode == 200)
                {
                    rs = true;
                }
                else if (statuscode == 400)
                {
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: Bad request (lỗi parse data). " + responses.ErrorMessage);
                }
                else if (statuscode == 401)
                {
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: lỗi xác thực. " + responses.ErrorMessage);
                }
                else
                {

                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: " + responses.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS!", ex);
            }
            return rs;
        }

        /// <summary>
        /// Returns the last separator-delimited piece after removing CR and LF; for example,
        /// "A|B|C\r\n" gives "C". Input without the separator comes back whole, a trailing
        /// separator gives "", and null or empty input gives "".
        /// </summary>
        private string tachChuoi(string input, char tach)
        {
            string output = "";
            try
            {
                if (string.IsNullOrEmpty(input))
                    return output;

                //Loại bỏ ký tự không mong muốn
                input = input.Replace("\r", "").Replace("\n", "");

                //Tách và lấy phần tử cuối cùng sau dấu "|"
                string[] parts = input.Split(tach);
                output = parts[parts.Length - 1];
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return output;
        }

        /// <summary>
        /// Case-sensitive lookup in which two pairs of codes share a result (XQ and XQKTS give RX,
        /// SA and MO give RUS). Any other value, null included, falls to the default and gives "".
        /// </summary>
        public string getModality(string maloai)
        {
            string result = "";
            try
            {
                switch (maloai)
                {
                    case "XQ":
                    case "XQKTS":
                        result = "RX";
                        break;
                    case "SA":
                    case "MO":
                        result = "RUS";
                        break;
                    case "CCT":
                        result = "CT";
                        break;
                    case "MRI":
                        result = "NMR";
                        break;
                    case "DN":
                        result = "EN";
                        break;
                    case "DT":
                        result = "EC";
                        break;
                    default:
                        result = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;


        }
    }
    /// <summary>
    /// Shape of the GetStatus reply that GetPatientPortalDirectLink deserializes. Json.NET matches
    /// JSON names to these properties case-insensitively and leaves absent ones null or zero.
    /// </summary>
    public class ApiResponseStatusPatient
    {
        public string RISAccNo { get; set; }
        public string HISAccNo { get; set; }
        public string RISPatientId { get; set; }
        public string HISPatientId { get; set; }
        /// <summary>
        /// Numeric here, as CheckKetQua also reads it; GetkKetQuaReport reads Status from the
        /// report reply as a string.
        /// </summary>
        public int Status { get; set; }
        public string StatusName { get; set; }
        public string ShootingTime { get; set; }
        public string PassCode { get; set; }
        public string PatientPortalLink { get; set; }
        public string PatientPortalDirectLink { get; set; }
    }

    /// <summary>
    /// Reply envelope holding either success lists or an error. SuccessResponse and ErrorResponse
    /// carry the same three fields.
    /// </summary>
    public class ApiResponse
    {
        public List<SuccessResponse> Success { get; set; }
        public ErrorResponse Error { get; set; }
        public List<ResultPACS> SuccessResult { get; set; }
        public List<ResultLinkPACS> SuccessResultLink { get; set; }
    }

    /// <summary>
    /// Variant whose Success holds a single ResultPACS instead of a list.
    /// </summary>
    public class ApiResponseGetReport
    {
        public ResultPACS Success { get; set; }
        public ErrorResponse Error { get; set; }
        public List<ResultLinkPACS> SuccessResultLink { get; set; }
    }

    /// <summary>
    /// Single-link variant, with Success holding one ResultLinkPACS.
    /// </summary>
    public class ApiResponseLink
    {
        public ResultLinkPACS Success { get; set; }
        public ErrorResponse Error { get; set; }

    }

    public class SuccessResponse
    {
        public string MaChiDinh { get; set; }
        public string Status { get; set; }
        public string Title { get; set; }
    }

    public class ErrorResponse
    {
        public string MaChiDinh { get; set; }
        public string Status { get; set; }
        public string Title { get; set; }
    }


    public class ResultPACS
    {
        public string MaChiDinh { get; set; }
        public string MaBSDocPhim { get; set; }
        public string TenBSDocPhim { get; set; }
        public string NgayKQ { get; set; }
        public string MoTa { get; set; }
        public string KetLuan { get; set; }
        public string GhiChu { get; set; }
        public string KQ_Base64 { get; set; }
        public int TrangThai { get; set; }
    }


}
