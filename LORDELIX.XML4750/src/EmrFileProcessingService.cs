/*
 * Wraps the EMR server's REST API behind synchronous calls made through one RestClient bound to
 * the base URL given at construction. Callers first get a bearer token from Login, then pass it to
 * ProcessEmrFile to upload a file for signing, to SignTreatmentProcess to post a treatment-process
 * sign request, or to the lookup and download methods. When the server rejects a signing as
 * already submitted, SendFileSign undoes it through SendCancelFileSignCode, which logs in again
 * with the credentials carried in the request, and then retries once. Base64 content returned by
 * the download calls can be decoded or written to disk with the conversion helpers, and nested
 * classes describe the JSON envelopes and the request data.
 */
using System;
using System.IO;
using System.Net;
using LORDELIX.XML4750;
using Newtonsoft.Json;
using PELBETOR.Common;
using RestSharp;

namespace LORDELIX.XML4750
{
    public class EmrFileProcessingService
    {
        private readonly string _baseUrl;
        /// <summary>
        /// Shared by every call; each request path is resolved relative to _baseUrl.
        /// </summary>
        private readonly RestClient _client;

        public EmrFileProcessingService(string baseUrl = "https://emr.example/server/his-server")
        {
            _baseUrl = baseUrl;
            _client = new RestClient(_baseUrl);
        }


        /// <summary>
        /// Any failure is rethrown as a plain Exception with a prefixed message and the original as
        /// inner exception, including an empty token, missing FileBytes or a server rejection from
        /// SendFileSign, so callers cannot catch ArgumentException directly. A result counts as
        /// success only when FilePath is non-empty, and the placeholder already-submitted response
        /// from SendFileSign also passes that check.
        /// </summary>
        public FileSignResponse ProcessEmrFile(FileProcessingRequest request, string token)
        {
            try
            {
                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("Đăng nhập thất bại hoặc không lấy được token");
                }

                // Passing false allows SendFileSign one cancel-and-retry round.
                FileSignResponse fileSignResponse = SendFileSign(token, request, false);
                if (fileSignResponse == null || string.IsNullOrEmpty(fileSignResponse.FilePath))
                {
                    throw new Exception("Upload file thất bại fileSignResponse: " + fileSignResponse.ToJsonNewtonSerialize());
                }

                return fileSignResponse;
            }
            catch (Exception ex)
            {
                throw new Exception($"Lỗi xử lý file EMR: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Checks the token and delegates to sendSignTreatmentProcess with the caller's relative
        /// url. That method reports most server-side failures through an empty Data instead of
        /// throwing, so callers must inspect Data. Exceptions are wrapped with a prefix, as in
        /// ProcessEmrFile.
        /// </summary>
        public FileSignTreatmentProcess SignTreatmentProcess(FileProcessingRequest request, string token, Method method, string url, string idDienBien = "")
        {
            try
            {
                if (string.IsNullOrEmpty(token))
                {
                    throw new Exception("Đăng nhập thất bại hoặc không lấy được token");
                }

                return sendSignTreatmentProcess(token, request, false, url);
            }
            catch (Exception ex)
            {
                throw new Exception($"Lỗi ký tờ điều trị: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Returns the Data field of the server's envelope as the token. In RestSharp,
        /// ResponseStatus.Completed means a response arrived, whatever its HTTP status, so a
        /// rejected login with a JSON body returns whatever Data holds, possibly null, instead of
        /// throwing. Callers test the result with IsNullOrEmpty. Only a transport failure or an
        /// empty body throws.
        /// </summary>
        public string Login(string username, string password)
        {
            // These ServicePointManager settings are process-wide and affect every later HTTP call
            // in the application, not just this client.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            var request = new RestRequest("/api/auth/login", Method.POST);
            request.AddHeader("Content-Type", "application/json");

            var loginData = new
            {
                username = username,
                password = password
            };

            request.AddJsonBody(loginData);

            IRestResponse response = _client.Execute(request);

            if (response.ResponseStatus == ResponseStatus.Completed && !string.IsNullOrEmpty(response.Content))
            {
                ApiResponse<string> result = JsonConvert.DeserializeObject<ApiResponse<string>>(response.Content);
                return result?.Data;
            }

            throw new Exception($"Đăng nhập thất bại: {response.ErrorMessage ?? "Unknown error"}");
        }
        /// <summary>
        /// Posts the request fields as form parameters, plus the file as a multipart part named
        /// File. reTry is false on the first call. When the server says the record was already
        /// submitted and must be cancelled first, the method cancels the earlier signing and calls
        /// itself once with reTry true, so a second identical rejection throws instead of looping.
        /// </summary>
        private FileSignResponse SendFileSign(string token, FileProcessingRequest fileRequest, bool reTry)
        {
            var request = new RestRequest("/api/Sign/SendFilesSign", Method.POST);
            request.AddHeader("Authorization", $"Bearer {token}");

            request.AddParameter("HospitalCode", fileRequest.HospitalCode);
            request.AddParameter("PatientCode", fileRequest.PatientCode);
            request.AddParameter("AdmissionCode", fileRequest.AdmissionCode);
            request.AddParameter("DepartmentCode", fileRequest.DepartmentCode);
            request.AddParameter("SignatoryCode", fileRequest.SignatoryCode);
            request.AddParameter("UserCode", fileRequest.UserCode);
            request.AddParameter("FileDocTypeCode", fileRequest.FileDocTypeCode);
            request.AddParameter("JsonFileXML", fileRequest.JsonFileXML);
            request.AddParameter("JsonCustom", fileRequest.JsonCustom);
            request.AddParameter("FileName", fileRequest.FileName);

            // Null or empty FileBytes throws before any network call is made.
            if (fileRequest.FileBytes != null && fileRequest.FileBytes.Length > 0)
            {
                request.AddFile("File", fileRequest.FileBytes, fileRequest.FileName);
            }
            else
            {
                throw new ArgumentException("FileBytes không được để trống");
            }

            IRestResponse response = _client.Execute(request);
            string responeText = "";

            if (response.ResponseStatus == ResponseStatus.Completed && !string.IsNullOrEmpty(response.Content))
            {
                responeText = response.Content;
                ApiResponse<FileSignResponse> result = JsonConvert.DeserializeObject<ApiResponse<FileSignResponse>>(response.Content);
                // A null Data throws with the server Message and the raw body; ErrorCode is only
                // examined when Data is present.
                if (result.Data == null)
                {
                    throw new Exception(result.Message + $"\nResponse: {responeText}");
                }
                else
                {
                    // ErrorCode is read from the raw JSON text and compared with the string "0",
                    // so a missing key gives an empty string and counts as failure.
                    string errCode = responeText.JSON_GetStringValueOrEmpty("ErrorCode");
                    if (errCode != "0")
                    {
                        // A message with the short phrase but without the full cancel-first
                        // sentence counts as success. A placeholder response is returned whose
                        // FilePath holds that phrase, which passes the non-empty FilePath check in
                        // ProcessEmrFile.
                        if (result.Message.forceContains("Hồ sơ đã được trình ký") && !result.Message.Contains("Hồ sơ đã được trình ký trước đó, vui lòng huỷ ký trước khi trình ký lại."))
                        {
                            return new FileSignResponse
                            {
                                FilePath = "Hồ sơ đã được trình ký"
                            };
                        }
                        else
                        {
                            // Only the first attempt may cancel. The cancel call returns raw text
                            // whose ErrorCode must be "0" before the retry is made.
                            if (!reTry && result.Message.Contains("Hồ sơ đã được trình ký trước đó, vui lòng huỷ ký trước khi trình ký lại."))
                            {
                                //Hủy ký
                                responeText = SendCancelFileSignCode(fileRequest);
                                errCode = responeText.JSON_GetStringValueOrEmpty("ErrorCode");
                                if (errCode != "0")
                                {
                                    throw new Exception($"Cố gắng Hủy ký số thất bại. Lý do: {responeText}");
                                }
                                //Gọi lại ký số
                                return SendFileSign(token, fileRequest, true);
                            }
                            else
                            {
                                throw new Exception($"Ký số thất bại. Lý do: {responeText}");
                            }
                        }
                    }
                    // Reached when ErrorCode is "0".
                    return result.Data;
                }
            }

            // Reached when no response completed or the body was empty; responeText is still empty
            // at this point.
            throw new Exception($"Upload file thất bại: {response.ErrorMessage ?? "Unknown error"}, {responeText}");
        }

        /// <summary>
        /// Sends tpCode, EmpCode and reason as JSON to the caller-supplied path. A body that is
        /// exactly one of two JSON string literals is returned verbatim in Data, quotes included. A
        /// non-"0" ErrorCode or an empty Data gives a result whose Data is "". Otherwise the
        /// deserialized object is returned, and only a missing response or an empty body throws.
        /// </summary>
        private FileSignTreatmentProcess sendSignTreatmentProcess(string token, FileProcessingRequest fileRequest, bool reTry, string url)
        {
            var request = new RestRequest(url, Method.POST);
            request.AddHeader("Authorization", $"Bearer {token}");
            request.AddHeader("Content-Type", "application/json");
            var treatmentProcessRequest = new
            {
                tpCode = fileRequest.TPCode,
                EmpCode = fileRequest.EmpCode,
                reason = fileRequest.Reason
            };
            request.AddJsonBody(treatmentProcessRequest);

            IRestResponse response = _client.Execute(request);
            string responeText = "";

            if (response.ResponseStatus == ResponseStatus.Completed && !string.IsNullOrEmpty(response.Content))
            {
                responeText = response.Content;
                // Compared against the raw body, so the surrounding quotation marks of the JSON
                // string are part of the match; the body is not parsed in this case.
                if(responeText == "\"File đã được huỷ\"" || responeText == "\"Không tìm thấy tờ điều trị\"")
                {
                    return new FileSignTreatmentProcess
                    {
                        Data = responeText,
                    };
                }
                FileSignTreatmentProcess result = JsonConvert.DeserializeObject<FileSignTreatmentProcess>(response.Content);
                string errCode = responeText.JSON_GetStringValueOrEmpty("ErrorCode");
                string errData = responeText.JSON_GetStringValueOrEmpty("Data");
                if (errCode != "0" || errData == "")
                {
                    return new FileSignTreatmentProcess
                    {
                        Data = "",
                    };
                }
                else
                {
                    return result;
                }
            }
            throw new Exception($"Ký số thất bại: {response.ErrorMessage ?? "Unknown error"}, {responeText}");
        }


        /// <summary>
        /// Fetches the treatment process by TPCode and returns FilePath from the envelope's Data. A
        /// non-"0" ErrorCode throws with the raw body.
        /// </summary>
        public string LoadFilePathTreatmentProcess(string token, string iddienbien)
        {
            var request = new RestRequest("/api/Connect/TreatmentProcess?TPCode=" + iddienbien, Method.GET);
            request.AddHeader("Authorization", $"Bearer {token}");
            request.AddHeader("Content-Type", "application/json");

            IRestResponse response = _client.Execute(request);
            string responeText = "";

            if (response.ResponseStatus == ResponseStatus.Completed && !string.IsNullOrEmpty(response.Content))
            {
                responeText = response.Content;
                ApiResponse<FileSignResponse> result = JsonConvert.DeserializeObject<ApiResponse<FileSignResponse>>(response.Content);


                string errCode = responeText.JSON_GetStringValueOrEmpty("ErrorCode");
                if (errCode != "0")
                {
                    throw new Exception($"Load tờ điều trị thất bại. Lý do: {responeText}");
                }
                return result.Data.FilePath;
            }

            throw new Exception($"Upload file thất bại: {response.ErrorMessage ?? "Unknown error"}, {responeText}");
        }

        /// <summary>
        /// The entire RestSharp response object is serialized into responeText for diagnostics.
        /// When Data is null the method returns "Response:" followed by that dump instead of
        /// throwing, so callers get a string that is not base64, and ConvertBase64ToBytes rejects
        /// it with ArgumentException.
        /// </summary>
        public string GetFileBase64(string token, string filePath)
        {
            // Escaped so slashes, spaces or ampersands stay inside the single filePath query
            // value; for example "a b/c" becomes "a%20b%2Fc".
            string encodedFilePath = Uri.EscapeDataString(filePath);
            var request = new RestRequest($"/api/Sign/ViewFileBase64?filePath={encodedFilePath}", Method.GET);
            request.AddHeader("Authorization", $"Bearer {token}");
            IRestResponse response = _client.Execute(request);
            string responeText = Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented);
            if (response.ResponseStatus == ResponseStatus.Completed && !string.IsNullOrEmpty(response.Content))
            {
                ApiResponse<string> result = JsonConvert.DeserializeObject<ApiResponse<string>>(response.Content);
                return result.Data != null ? result.Data : "Response:" + responeText;
            }

            throw new Exception($"Lấy file base64 thất bại: {response.ErrorMessage ?? "Unknown error"}");
        }
        /// <summary>
        /// Same result handling as the path overload, but the file is located by FileDocTypeCode
        /// and FileName placed directly in the query string.
        /// </summary>
        public string GetFileBase64(string token, FileProcessingRequest fileProcessingRequest)
        {
            var request = new RestRequest($"/api/Sign/ViewFileBase64ByCode?FileDocTypeCode={fileProcessingRequest.FileDocTypeCode}&FileName={fileProcessingRequest.FileName}", Method.GET);
            request.AddHeader("Authorization", $"Bearer {token}");

            IRestResponse response = _client.Execute(request);
            string responeText = Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented);
            if (response.ResponseStatus == ResponseStatus.Completed && !string.IsNullOrEmpty(response.Content))
            {
                ApiResponse<string> result = JsonConvert.DeserializeObject<ApiResponse<string>>(response.Content);
                return result.Data != null ? result.Data : "Response:" + responeText;
            }

            throw new Exception($"Lấy file base64 thất bại: {response.ErrorMessage ?? "Unknown error"}");
        }

        /// <summary>
        /// Returns null, not an empty array, for null or empty input. Malformed input raises
        /// ArgumentException, and the FormatException is not kept as inner exception. For example,
        /// "AQID" decodes to the three bytes 1, 2, 3.
        /// </summary>
        public byte[] ConvertBase64ToBytes(string base64Content)
        {
            if (string.IsNullOrEmpty(base64Content))
                return null;

            try
            {
                return Convert.FromBase64String(base64Content);
            }
            catch (FormatException)
            {
                throw new ArgumentException("Nội dung base64 không hợp lệ");
            }
        }

        /// <summary>
        /// Writes nothing and creates no file when the content is null or empty; otherwise
        /// File.WriteAllBytes creates or overwrites outputPath.
        /// </summary>
        public void SaveFileFromBase64(string base64Content, string outputPath)
        {
            byte[] fileBytes = ConvertBase64ToBytes(base64Content);
            if (fileBytes != null)
            {
                File.WriteAllBytes(outputPath, fileBytes);
            }
        }

        /// <summary>
        /// Logs in again with Username and Password from the request instead of reusing the
        /// caller's token, so those fields must be filled whenever SendFileSign may need to cancel.
        /// The raw body is returned unparsed, and SendFileSign checks its ErrorCode.
        /// </summary>
        public string SendCancelFileSignCode(FileProcessingRequest fileRequest)
        {
            string token = Login(fileRequest.Username, fileRequest.Password);
            if (string.IsNullOrEmpty(token))
            {
                throw new Exception("Đăng nhập thất bại hoặc không lấy được token");
            }

            var request = new RestRequest("/api/Sign/SendCancelFileSignCode", Method.POST);
            request.AddHeader("Authorization", $"Bearer {token}");

            // Identifies the signing to cancel by signatory, document type and file name; the
            // reason text is fixed.
            var requestData = new
            {
                signatoryCode = fileRequest.SignatoryCode,
                fileDocTypeCode = fileRequest.FileDocTypeCode,
                fileName = fileRequest.FileName,
                Reason = "Hủy ký số"
            };

            request.AddJsonBody(requestData);

            IRestResponse response = _client.Execute(request);
            string responeText = "";
            if (response.ResponseStatus == ResponseStatus.Completed && !string.IsNullOrEmpty(response.Content))
            {
                responeText = response.Content;
                return response.Content;
            }

            throw new Exception($"Hủy ký số thất bại: {response.ErrorMessage ?? "Unknown error"}, {responeText}");
        }

        #region DTO

        /// <summary>
        /// Common envelope for server replies. T is the payload type: string for the login token
        /// and base64 content, or FileSignResponse for uploads and treatment-process lookups.
        /// </summary>
        public class ApiResponse<T>
        {
            public T Data { get; set; }
            public string Message { get; set; }
            public int Result { get; set; }
            public int ErrorCode { get; set; }
            public string MessageCode { get; set; }
            public ApiResponse() { }
        }

        public class FileSignResponse
        {
            public int SWTID { get; set; }
            public string FileDocID { get; set; }
            public int FileDocNo { get; set; }
            public string FileName { get; set; }
            public string FilePath { get; set; }
            public DateTime SignDate { get; set; }
            public int CurrentStep { get; set; }
            public int SignStatus { get; set; }
            public FileSignResponse() {}
        }

        /// <summary>
        /// Flat reply shape for treatment-process signing, deserialized without the generic
        /// envelope. sendSignTreatmentProcess also builds instances of it whose Data reports the
        /// outcome.
        /// </summary>
        public class FileSignTreatmentProcess
        {
            public string Data { get; set; }
            public int ErrorCode { get; set; }
            public string Result { get; set; }
            public string Message { get; set; }
            public string MessageCode { get; set; }
            public FileSignTreatmentProcess() { }
        }

        /// <summary>
        /// One request object serves uploads, treatment-process signing and cancellation. The file
        /// fields feed SendFileSign, TPCode, EmpCode and Reason feed sendSignTreatmentProcess, and
        /// Username and Password feed the re-login in SendCancelFileSignCode.
        /// </summary>
        public class FileProcessingRequest
        {
            public string Username { get; set; }
            public string Password { get; set; }
            public string HospitalCode { get; set; }
            public string PatientCode { get; set; }
            public string AdmissionCode { get; set; }
            public string DepartmentCode { get; set; }
            public string SignatoryCode { get; set; }
            public string UserCode { get; set; }
            public string FileDocTypeCode { get; set; }
            public string JsonFileXML { get; set; }
            public string JsonCustom { get; set; }
            public string FileName { get; set; }
            public byte[] FileBytes { get; set; }
            public string TPCode { get; set; }
            public string EmpCode { get; set; }
            public string Reason { get; set; }
            public string MedicalRecordNo { get; set; }
            public FileProcessingRequest() { }
        }

        #endregion

        public void Dispose()
        {
        }
    }
}
