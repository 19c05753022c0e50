/*
 * Talks to a PACS REST API that carries HL7 v2 text inside JSON. Each call that sends a request
 * first fetches a fresh JWT from /token and then sends it as the Authorization header. Orders go
 * out through Send or SendORU. Results are read by posting a query message to /get-result and
 * pulling OBX values out of the HL7 in the reply's data field. Failures are shown with MsgBoxAdv
 * rather than thrown, so callers get null or the raw response to inspect.
 */
using MessageBoxAdv;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

namespace LORDELIX.PublicCLS.Classes
{
    public class SavinaPACS
    {
        /// <summary>
        /// Base address of the API; endpoint names are appended after a slash.
        /// </summary>
        private readonly string _baseUrl;
        private readonly string _pacsId;
        /// <summary>
        /// Set only by GetToken and sent as the raw Authorization header value, with no scheme
        /// prefix added.
        /// </summary>
        private string _token;

        public SavinaPACS(string baseUrl, string pacsId)
        {
            this._baseUrl = baseUrl;
            this._pacsId = pacsId;
        }

        /// <summary>
        /// Posts {"Code": _pacsId} and reads data.jwtToken from the JSON reply. Problems are
        /// reported in message boxes, not thrown. If parsing throws, _token keeps whatever an
        /// earlier call stored, and that value is returned.
        /// </summary>
        public string GetToken()
        {
            try
            {
                var client = new RestClient($"{_baseUrl}/token");
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Type", "application/json");
                var body = new
                {
                    Code = _pacsId
                };
                request.AddJsonBody(body);

                var response = client.Execute(request);
                if (response.StatusCode != HttpStatusCode.OK || string.IsNullOrWhiteSpace(response.Content))
                {
                    MsgBoxAdv.Error("❌ Không nhận được phản hồi hợp lệ từ server PACS. Response: " + response.Content);
                }

                var json = JObject.Parse(response.Content);
                _token = json["data"]?["jwtToken"]?.ToString();

                if (string.IsNullOrWhiteSpace(_token))
                {
                    MsgBoxAdv.Error("❌ Không lấy được JWT token từ phản hồi: " + response.Content);
                }
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("❌ Lỗi khi lấy token: " + ex.Message);
            }
            return _token;
        }

        /// <summary>
        /// Builds a query message, posts it and, on success, fills the four ref outputs from OBX
        /// values whose OBX-3 second component is ResultText, Conclusion, Proposal or URL. It
        /// returns the whole JSON reply, not the HL7 inside it. On any failure it returns null and
        /// leaves the ref values as the caller passed them.
        /// </summary>
        public string GetResultFromPACS(string mabn, string makb, string hoten, string orderNumber, ref string resultText, ref string conclusion, ref string proposal, ref string url, string macls, string tencls)
        {
            GetToken();
            var client = new RestClient($"{_baseUrl}/get-result");
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", _token);


            // The MSH names OMI^O23. BuildORU with an empty OBX list gives the same MSH, PID, PV1,
            // IN1, ORC, OBR sequence that BuildOMI gives for a single OBR.
            var msh = new MSHSegment { SendingApp = $"HIS", SendingFacility = $"APPHIS", DateTime = DateTime.Now.ToString("yyyyMMddHHmmss"), MessageCode = "OMI", TriggerEvent = "O23", Structure = "OMI_O23", MessageControlId = $"OMI_{DateTime.Now.Ticks}" };
            var pid = new PIDSegment { PatientId = makb, PatientCode = mabn, PatientName = hoten };
            var pv1 = new PV1Segment();
            var in1 = new IN1Segment();
            var orc = new ORCSegment { OrderControl = "NW", OrderNumber = orderNumber, OrderTime = DateTime.Now.ToString("yyyyMMddHHmmss"), ExecutionTime = DateTime.Now.ToString("yyyyMMddHHmmss"), Status = "CM" };

            // StartDateTime is set 24 hours before EndDateTime; both use local time in
            // yyyyMMddHHmmss form.
            var obr = new OBRSegment { OrderNumber = orderNumber, ServiceCode = macls, ServiceName = tencls, StartDateTime = DateTime.Now.AddDays(-1).ToString("yyyyMMddHHmmss"), EndDateTime = DateTime.Now.ToString("yyyyMMddHHmmss"), ResultStatus = "" };
            string hl7Message = HL7Builder.BuildORU(msh, pid, pv1, in1, orc, obr, new List<OBXSegment>());

            request.AddJsonBody(new { hl7Message = hl7Message });

            try
            {
                var response = client.Execute(request);

                // Any status outside 200–299 ends here, including 0 when no HTTP response arrived.
                if ((int)response.StatusCode < 200 || (int)response.StatusCode >= 300)
                {
                    MsgBoxAdv.Error($"❌ Lỗi gửi yêu cầu /get-result đến PACS: HTTP {(int)response.StatusCode} - {response.StatusDescription}. {response.ErrorMessage}");
                    return null;
                }

                if (string.IsNullOrWhiteSpace(response.Content))
                {
                    MsgBoxAdv.Error("❌ PACS trả về phản hồi rỗng!");
                    return null;
                }
                var jsonResponse = response.Content;

                var jsonResult = JsonConvert.DeserializeObject<JObject>(jsonResponse);
                // data is expected to hold an HL7 message. A missing or blank data field returns
                // null without a message box.
                string data = jsonResult?["data"]?.ToString();

                if (string.IsNullOrWhiteSpace(data))
                {
                    return null;
                }

                var obxValues = HL7Parser.ExtractOBXValues(data);
                // Several OBX lines of the same type are joined with "\n"; for example, ResultText
                // values "A" and "B" become "A\nB".
                resultText = obxValues.ContainsKey("ResultText") ? string.Join("\n", obxValues["ResultText"]) : "";
                conclusion = obxValues.ContainsKey("Conclusion") ? string.Join("\n", obxValues["Conclusion"]) : "";
                proposal = obxValues.ContainsKey("Proposal") ? string.Join("\n", obxValues["Proposal"]) : "";
                url = obxValues.ContainsKey("URL") ? string.Join("\n", obxValues["URL"]) : "";

                // \X0D\\X0A\ is the HL7 hex escape for CR followed by LF, and it becomes a single
                // "\n". The url output is not unescaped.
                resultText = resultText.Replace(@"\X0D\\X0A\", "\n");
                conclusion = conclusion.Replace(@"\X0D\\X0A\", "\n");
                proposal = proposal.Replace(@"\X0D\\X0A\", "\n");

                return response.Content;
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error($"❌ Lỗi khi gọi API /get-result từ PACS: {ex.Message}");
                return null;
            }
        }

        /// <summary>
        /// Kiểm tra kết quả tồn tại trên PACS bằng cách gọi GetResultFromPACS
        /// </summary>
        public bool CheckResultExists(string mabn, string makb, string hoten, string orderNumber, string macls, string tencls)
        {
            string resultText = "";
            string conclusion = "";
            string proposal = "";
            string url = "";
            // Only existence matters here, so the ref outputs are discarded.
            var hl7 = GetResultFromPACS(mabn, makb, hoten, orderNumber, ref resultText, ref conclusion, ref proposal, ref url, macls, tencls);
            if (hl7 == null)
                return false;
            // The returned JSON is parsed a second time. A result counts as present only if data
            // holds at least one OBX segment with six or more fields.
            var parsed = HL7Parser.ParseOBXSegments(JObject.Parse(hl7)["data"]?.ToString() ?? "");
            return parsed != null && parsed.Count > 0;
        }

        /// <summary>
        /// Posts the HL7 to {_baseUrl}/{endpoint} and returns the response whatever happened, so
        /// callers must check it themselves.
        /// </summary>
        public IRestResponse Send(string endpoint, string hl7Message, string orderControl)
        {

            GetToken();
            var client = new RestClient($"{_baseUrl}/{endpoint}");
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", _token);

            // Bọc hl7Message trong JSON object theo yêu cầu của PACS API
            request.AddJsonBody(new { hl7Message = hl7Message });

            var response = client.Execute(request);

            if ((int)response.StatusCode < 200 || (int)response.StatusCode >= 300)
            {
                MsgBoxAdv.Error($"❌ Lỗi gửi HL7 đến PACS: HTTP {(int)response.StatusCode} - {response.StatusDescription}. {response.ErrorMessage}");
            }
            else
            {
                // Parse JSON response để kiểm tra logic
                try
                {
                    var jsonResult = JObject.Parse(response.Content);
                    bool? data = jsonResult["data"]?.ToObject<bool?>();
                    int code = jsonResult["code"]?.ToObject<int>() ?? -1;
                    string message = jsonResult["message"]?.ToString();

                    // Success needs both data == true and code == 0. A missing code becomes -1 and
                    // a missing data becomes null, and both count as errors.
                    if (data != true || code != 0)
                    {
                        MsgBoxAdv.Error($"⚠️ PACS trả về lỗi: Code={code}, Message={message}");
                    }
                    else
                    {
                        // Confirmation boxes appear only for endpoint "omi" with order control NW,
                        // XO or CA, compared case-sensitively; other successful sends stay silent.
                        // A null orderControl with "omi" throws and is handled by the catch below.
                        if (endpoint.Equals("omi") && orderControl.Equals("NW"))
                        {
                            MsgBoxAdv.Information("ℹ️ PACS: Gửi thành công!");
                        }
                        if (endpoint.Equals("omi") && orderControl.Equals("XO"))
                        {
                            MsgBoxAdv.Information("ℹ️ PACS: Gửi lại thành công!");
                        }
                        if (endpoint.Equals("omi") && orderControl.Equals("CA"))
                        {
                            MsgBoxAdv.Information("ℹ️ PACS: Hủy chỉ định thành công!");
                        }
                    }



                }
                catch (Exception ex)
                {
                    MsgBoxAdv.Error($"⚠️ Không thể phân tích JSON từ phản hồi PACS.", ex);
                }
            }


            return response;
        }

        /// <summary>
        /// Uses the same request and reply checks as Send, but is fixed to the oru endpoint and
        /// always confirms success in a message box.
        /// </summary>
        public IRestResponse SendORU(string hl7ORUMessage)
        {
            GetToken();
            var client = new RestClient($"{_baseUrl}/oru");
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", _token);

            // Bọc hl7ORUMessage trong JSON object theo yêu cầu của PACS API như Send()
            request.AddJsonBody(new { hl7Message = hl7ORUMessage });

            var response = client.Execute(request);

            if ((int)response.StatusCode < 200 || (int)response.StatusCode >= 300)
            {
                MsgBoxAdv.Error($"❌ Lỗi gửi kết quả HL7 ORU đến PACS: HTTP {(int)response.StatusCode} - {response.StatusDescription}. {response.ErrorMessage}");
            }
            else
            {
                try
                {
                    var jsonResult = JObject.Parse(response.Content);
                    bool? data = jsonResult["data"]?.ToObject<bool?>();
                    int code = jsonResult["code"]?.ToObject<int>() ?? -1;
                    string message = jsonResult["message"]?.ToString();

                    if (data != true || code != 0)
                    {
                        MsgBoxAdv.Error($"⚠️ PACS trả về lỗi khi gửi kết quả: Code={code}, Message={message}");
                    }
                    else
                    {
                        MsgBoxAdv.Information("✅ Kết quả đã được gửi thành công đến PACS.");
                    }
                }
                catch (Exception ex)
                {
                    MsgBoxAdv.Error("⚠️ Không thể phân tích phản hồi khi gửi kết quả ORU.", ex);
                }
            }

            return response;
        }
    }
}
