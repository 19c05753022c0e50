/*
 * Fetches lab result PDFs as Base64 from the "LIS_upload_PDF" endpoint for a given matiepnhanlis.
 * Both methods send the same GET request, with a bearer header when a key is set, and read a JSON
 * object whose "Code" must be 0 and whose "Data" array holds items with a "pdf" field. ViewPDF
 * returns the first item's PDF or throws, while ViewPDFs returns only items whose LstChiDinh has a
 * matching order number and date, possibly as an empty list. Every failure, including HTTP errors
 * and JSON parsing, is rethrown as a new Exception that carries over only the original message.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Net;

namespace LORDELIX.PublicCLS.Classes
{
    public class PdfResult
    {
        public string PdfBase64 { get; set; }
        public string TenPhieuKetQuaHis { get; set; }
    }
    public class LISViewPDFApi
    {
        /// <summary>
        /// Shared by both requests; an empty or blank key means no Authorization header is sent.
        /// </summary>
        private readonly string _baseUrl;
        private readonly string _authorizationKey;

        // Constructor nhận đường đẫ API và key
        public LISViewPDFApi(string baseUrl, string authorizationKey)
        {
            _baseUrl = baseUrl;
            _authorizationKey = authorizationKey;
        }

        // Hàm gọi GET /LIS_upload_PDF
        public string ViewPDF(string matiepnhanlis)
        {
            try
            {
                var client = new RestClient(_baseUrl);

                var request = new RestRequest("LIS_upload_PDF", Method.GET);
                // The query parameter is always named "matiepnhanLis"; for a GET request,
                // RestSharp sends it in the query string.
                request.AddParameter("matiepnhanLis", matiepnhanlis);

                // ✅ Thêm Authorization Bearer vào request
                if (!string.IsNullOrWhiteSpace(_authorizationKey))
                {
                    request.AddHeader("Authorization", $"Bearer {_authorizationKey}");
                }

                // ✅ Thêm header Accept để nhận JSON
                request.AddHeader("Accept", "application/json");

                var response = client.Execute(request);

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception($"Lỗi HTTP: {response.StatusCode} - {response.Content}");
                }

                var json = JObject.Parse(response.Content);
                // (int)json["Code"] throws when Code is missing or not numeric, which ends in the
                // catch. Data must be non-empty, and only element [0] is read, so any further
                // items are ignored.
                if ((int)json["Code"] == 0 && json["Data"] != null && json["Data"].HasValues)
                {
                    var data = json["Data"][0];
                    string pdfBase64 = data["pdf"]?.ToString();

                    // A missing or blank "pdf" on the first item is an error rather than an empty
                    // result.
                    if (string.IsNullOrWhiteSpace(pdfBase64))
                    {
                        throw new Exception("Không tìm thấy nội dung PDF trong phản hồi.");
                    }

                    return pdfBase64;
                }

                // Reached when Code is not 0 or Data is missing or empty.
                throw new Exception("Không có dữ liệu hoặc lỗi từ phía API.");
            }
            catch (Exception ex)
            {
                throw new Exception("Lỗi khi gọi API xem PDF: " + ex.Message);
            }
        }

        /// <summary>
        /// Example: a Data item whose LstChiDinh contains {SoPhieuChiDinh: "A1", NgayChiDinh at
        /// 09:30 on the requested day} matches soPhieuChiDinh "A1" with any time on that day, and
        /// contributes its pdf.
        /// </summary>
        public List<PdfResult> ViewPDFs(string matiepnhanlis, string soPhieuChiDinh, DateTime ngayChiDinh)
        {
            try
            {
                var client = new RestClient(_baseUrl);
                var request = new RestRequest("LIS_upload_PDF", Method.GET);
                request.AddParameter("matiepnhanLis", matiepnhanlis);

                if (!string.IsNullOrWhiteSpace(_authorizationKey))
                {
                    request.AddHeader("Authorization", $"Bearer {_authorizationKey}");
                }

                request.AddHeader("Accept", "application/json");

                var response = client.Execute(request);

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    throw new Exception($"Lỗi HTTP: {response.StatusCode} - {response.Content}");
                }

                var json = JObject.Parse(response.Content);
                var results = new List<PdfResult>();

                // Unlike ViewPDF, a missing Code or a non-array Data returns an empty list instead
                // of throwing; when Code is present it must still convert to int.
                if (json["Code"] != null && (int)json["Code"] == 0 && json["Data"] is JArray dataArray)
                {
                    foreach (var item in dataArray)
                    {
                        var lstChiDinh = item["LstChiDinh"] as JArray;
                        if (lstChiDinh != null)
                        {
                            foreach (var chiDinhItem in lstChiDinh)
                            {
                                var spc = chiDinhItem["SoPhieuChiDinh"]?.ToString();
                                // A null or absent date means no match; date text that cannot be
                                // converted throws and ends in the catch.
                                var ngayCD = chiDinhItem["NgayChiDinh"]?.ToObject<DateTime?>();

                                // The order number must match exactly and case-sensitively; dates
                                // are compared by .Date, so the time of day is ignored.
                                if (spc == soPhieuChiDinh && ngayCD.HasValue && ngayCD.Value.Date == ngayChiDinh.Date)
                                {
                                    string pdfBase64 = item["pdf"]?.ToString();
                                    // JObject keys match case-sensitively, so "pdf" and
                                    // "tenphieuketquahis" must appear in exactly that case; a
                                    // missing name becomes "noname".
                                    string tenPhieu = item["tenphieuketquahis"]?.ToString() ?? "noname";
                                    if (!string.IsNullOrEmpty(pdfBase64))
                                    {
                                        results.Add(new PdfResult { PdfBase64 = pdfBase64, TenPhieuKetQuaHis = tenPhieu });
                                        // break leaves the inner loop after the first match, so
                                        // each Data item adds at most one PdfResult.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                return results;
            }
            catch (Exception ex)
            {
                throw new Exception("Lỗi khi gọi API xem PDF: " + ex.Message);
            }
        }

    }
}
