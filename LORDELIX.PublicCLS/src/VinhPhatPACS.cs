/*
 * Talks to a PACS server over HTTP with RestSharp and Json.NET. NewOrder posts an imaging order,
 * NewReport posts a reading result for it, GetPacsReport fetches that result back, and GetPacsLink
 * fetches its AE title and link. Each call builds its own client from the caller's base url and
 * sends JSON with a Basic Authorization header. It then checks the reply by status code, and then
 * by a Success or Error part whose MaChiDinh must equal the caller's idpacs. Problems are shown in
 * MsgBoxAdv message boxes and exceptions are caught, so callers act on the returned bool.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Net.Mail;
using OTHTextBox;
using System.Windows.Forms;
using RestSharp;
using Newtonsoft.Json;

namespace LORDELIX.PublicCLS.Classes
{
    /// <summary>
    /// Holds the same fields GetPacsLink reads from a link reply: order id, capture time text, AE
    /// title, link and a numeric status.
    /// </summary>
    public class ResultLinkPACS
    {
        public string MaChiDinh { get; set; }
        public string ThoiGianChup { get; set; }
        public string AETitle { get; set; }
        public string Link { get; set; }
        public int TrangThai { get; set; }

        public ResultLinkPACS()
        {
        }
    }

    /// <summary>
    /// Instances keep no per-request state; the PACS base url is passed to every call.
    /// </summary>
    public class VinhPhatPACS
    {
        private ClsCommon objClsCommon = new ClsCommon();

        public VinhPhatPACS()
        { }

        /// <summary>
        /// Maps a local test-type code to the Modality value sent with an order, e.g. "SA" to "US",
        /// and both "NS1" and "NS2" to "ES". Matching is exact and case-sensitive, and null or any
        /// other code gives "ANN".
        /// </summary>
        private string getCodeModality(string maloai)
        {
            string modality = "";

            switch (maloai)
            {
                case "NS1":
                case "NS2":
                    modality = "ES";
                    break;
                case "XQ":
                    modality = "CR";
                    break;
                case "XQKTS":
                    modality = "DX";
                    break;
                case "CCT":
                    modality = "CT";
                    break;
                case "MRI":
                    modality = "MR";
                    break;
                case "SA":
                    modality = "US";
                    break;
                case "DT":
                    modality = "ECG";
                    break;
                case "DN":
                    modality = "EEG";
                    break;
                case "DC":
                    modality = "EMG";
                    break;
                default:
                    modality = "ANN";
                    break;
            }
            return modality;
        }

        /// <summary>
        /// Returns true only when the server answers 200 or 201 with a Success entry for idpacs in
        /// status "Created". trangthai is sent as the order status and also picks the confirmation
        /// message. Any other outcome shows an error box, or nothing for an Error about a different
        /// id, and returns false.
        /// </summary>
        public bool NewOrder(string mabn, string idpacs, string hoten, string gioitinh, string ngaysinh,
                    string dienthoai, string email, string diachi, string macls, string tencls, DateTime ngaykcb, string tenkhoa,
                    string manv, string bacsi, string kqcdoan, string maloai, string url, string trangthai)
        {
            bool ok = false;
            try
            {
                // A new request and client are built for each call; nothing is reused between
                // calls.
                RestRequest request = new RestRequest(Method.POST);
                // The endpoint path is appended directly to the caller's url.
                string api = url + "/api/neworder";
                RestClient client = new RestClient(api);
                client.Timeout = -1;
                string credentials = "<BASIC_AUTH_CREDENTIALS>";
                request.AddHeader("Authorization", "Basic " + credentials);
                request.AddHeader("Content-Type", "application/json");
                // Property names of this anonymous object become the JSON keys. The order time is
                // sent as yyyyMMddHHmmss text, and NamSinh carries ngaysinh as given.
                var body = new
                {
                    MaChiDinh = idpacs,
                    TG_ChiDinh = ngaykcb.ToString("yyyyMMddHHmmss"),
                    MaBenhNhan = mabn,
                    HoTen = hoten,
                    NamSinh = ngaysinh,
                    GioiTinh = gioitinh,
                    DiaChi = diachi,
                    DienThoai = dienthoai,
                    Email = email,
                    KhoaPhong = tenkhoa,
                    MaNhanVienChiDinh = manv,
                    BacSiChiDinh = bacsi,
                    MaDichVu = macls,
                    TenDichVu = tencls,
                    ChanDoan = kqcdoan,
                    Modality = getCodeModality(maloai),
                    status = trangthai
                };
                string jsons = JsonConvert.SerializeObject(body);
                request.AddParameter("application/json", jsons, ParameterType.RequestBody);
                IRestResponse result = client.Execute(request);
                int statusCode = (int)result.StatusCode;
                // Both 200 and 201 count as accepted; the parsed body still decides the result.
                if (statusCode == 201 || statusCode == 200)
                {
                    string content = result.Content ?? "";
                    string macd = "";
                    string status = "";
                    string title = "";
                    // The reply carries either a Success list or an Error object, and Success is
                    // checked first.
                    ApiResponse jsonResponse = JsonConvert.DeserializeObject<ApiResponse>(content);
                    if (jsonResponse.Success != null)
                    {
                        // Stops at the first "Created" entry. Without one, macd and status keep
                        // the last entry's values and the check below fails.
                        foreach (var success in jsonResponse.Success)
                        {
                            macd = success.MaChiDinh;
                            status = success.Status;
                            if (status.Equals("Created"))
                                break;
                        }

                        if (macd.Equals(idpacs) && status.Equals("Created"))
                        {
                            // trangthai values other than "NEW" and "UPDATE" still succeed, just
                            // without a message.
                            if (trangthai.Equals("NEW"))
                            {
                                MsgBoxAdv.Information("Chuyển thành công!");
                            }
                            else if (trangthai.Equals("UPDATE"))
                            {
                                MsgBoxAdv.Information("Chuyển lại thành công!");
                            }

                            ok = true;
                        }
                    }
                    else if (jsonResponse.Error != null)
                    {
                        // An Error naming a different id is ignored silently, leaving the result
                        // false.
                        macd = jsonResponse.Error.MaChiDinh;
                        status = jsonResponse.Error.Status;
                        title = jsonResponse.Error.Title;
                        if (macd.Equals(idpacs))
                            MsgBoxAdv.Error("Lỗi chuyển PACS. Chi tiết lỗi từ hệ thống PACS: " + title + " (" + status + ")");
                    }
                }
                else if (statusCode == 400)
                {
                    // Each failing status gets its own message; the fallback includes the numeric
                    // code and RestSharp's ErrorMessage.
                    MsgBoxAdv.Error("Lỗi chuyển PACS. Chi tiết: Bad request (lỗi parse data). " + result.ErrorMessage);
                }
                else if (statusCode == 401)
                {
                    MsgBoxAdv.Error("Lỗi chuyển PACS. Chi tiết: lỗi xác thực. " + result.ErrorMessage);
                }
                else
                {
                    MsgBoxAdv.Error("Lỗi chuyển PACS. Chi tiết: - StatusCode: " + statusCode.ToString() + "; " + result.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                // Request, JSON or parsing exceptions end here with a generic message and a false
                // result.
                MsgBoxAdv.Error("Lỗi chuyển PACS!", ex);
            }
            return ok;
        }

        /// <summary>
        /// Posts a reading result for order idpacs. Success needs the same 200/201 status, Success
        /// entry, matching id and "Created" status as NewOrder, but nothing is shown when it works.
        /// </summary>
        public bool NewReport(string mabn, string idpacs, string url, string manvtraketqua, string bacsitraketqua,
            DateTime ngaycd, string mota, string ketluan, string loidan)
        {
            bool ok = false;
            try
            {
                RestRequest request = new RestRequest(Method.POST);
                string api = url + "/api/newreport";
                RestClient client = new RestClient(api);
                client.Timeout = -1;
                string credentials = "<BASIC_AUTH_CREDENTIALS>";
                request.AddHeader("Authorization", "Basic " + credentials);
                request.AddHeader("Content-Type", "application/json");
                // Blank or whitespace-only text is replaced by one space, so these fields are
                // never sent empty; other text is sent untrimmed.
                mota = mota.Trim().Equals("") ? " " : mota;
                ketluan = ketluan.Trim().Equals("") ? " " : ketluan;
                // Images carries loidan, ChuyenKhoa is always sent empty, and NgayKQ is ngaycd as
                // yyyyMMddHHmmss.
                var body = new
                {
                    MaChiDinh = idpacs,
                    MaBenhNhan = mabn,
                    MaBSDocPhim = manvtraketqua,
                    TenBSDocPhim = bacsitraketqua,
                    NgayKQ = ngaycd.ToString("yyyyMMddHHmmss"),
                    MoTa = mota,
                    KetLuan = ketluan,
                    Images = loidan,
                    ChuyenKhoa = ""
                };
                string jsons = JsonConvert.SerializeObject(body);
                request.AddParameter("application/json", jsons, ParameterType.RequestBody);
                IRestResponse result = client.Execute(request);
                int statusCode = (int)result.StatusCode;
                if (statusCode == 201 || statusCode == 200)
                {
                    string content = result.Content ?? "";
                    string macd = "";
                    string status = "";
                    string title = "";
                    ApiResponse jsonResponse = JsonConvert.DeserializeObject<ApiResponse>(content);
                    if (jsonResponse.Success != null)
                    {
                        foreach (var success in jsonResponse.Success)
                        {
                            macd = success.MaChiDinh;
                            status = success.Status;
                            if (status.Equals("Created"))
                                break;
                        }

                        if (macd.Equals(idpacs) && status.Equals("Created"))
                        {
                            ok = true;
                        }
                    }
                    else if (jsonResponse.Error != null)
                    {
                        // As in NewOrder, only an Error naming idpacs is shown.
                        macd = jsonResponse.Error.MaChiDinh;
                        status = jsonResponse.Error.Status;
                        title = jsonResponse.Error.Title;
                        if (macd.Equals(idpacs))
                            MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết lỗi từ hệ thống PACS: " + title + " (" + status + ")");
                    }
                }
                else if (statusCode == 400)
                {
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: Bad request (lỗi parse data). " + result.ErrorMessage);
                }
                else if (statusCode == 401)
                {
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: lỗi xác thực. " + result.ErrorMessage);
                }
                else
                {
                    // Unlike NewOrder, this fallback message omits the status code.
                    MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS. Chi tiết: " + result.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi đổ kết quả sang PACS!", ex);
            }
            return ok;
        }

        /// <summary>
        /// Reads the reading result for idpacs into the ref parameters. It returns true only when
        /// the reply's MaChiDinh equals idpacs and its TrangThai is 1. The ref values are
        /// overwritten whenever a Success part arrives, even if the method then returns false.
        /// </summary>
        public bool GetPacsReport(string idpacs, string url, ref string maBSDocPhim, ref string tenBSDocPhim,
                ref string mota, ref string ketluan, ref DateTime ngaycd, ref string ghichu, ref int trangthai)
        {
            bool result = false;
            try
            {
                // A GET request with idpacs as the MaChiDinh query value, appended to the url as
                // given.
                string api = url + "/api/pacsreport?MaChiDinh=" + idpacs;
                var client = new RestClient(api);
                client.Timeout = -1;
                var request = new RestRequest(Method.GET);
                string credentials = "<BASIC_AUTH_CREDENTIALS>";
                request.AddHeader("Authorization", "Basic " + credentials);
                request.AddHeader("Content-Type", "application/json");
                IRestResponse response = client.Execute(request);
                int statusCode = (int)response.StatusCode;
                if (statusCode == 200 || statusCode == 201)
                {
                    string content = response.Content ?? "";
                    string macd = "";
                    string ngaykq = "";
                    string status = "";
                    string title = "";
                    // Here Success is a single object, not a list.
                    ApiResponseGetReport jsonResponse = JsonConvert.DeserializeObject<ApiResponseGetReport>(content);
                    if (jsonResponse.Success != null)
                    {
                        // Missing text fields become "" rather than null.
                        macd = (jsonResponse.Success.MaChiDinh ?? "");
                        maBSDocPhim = (jsonResponse.Success.MaBSDocPhim ?? "");
                        tenBSDocPhim = (jsonResponse.Success.TenBSDocPhim ?? "");
                        ngaykq = (jsonResponse.Success.NgayKQ ?? "");
                        mota = (jsonResponse.Success.MoTa ?? "");
                        ketluan = (jsonResponse.Success.KetLuan ?? "");
                        ghichu = (jsonResponse.Success.GhiChu ?? "");
                        // Prefixing "0" lets empty text parse as 0, while "1" becomes "01", still
                        // 1.
                        trangthai = int.Parse("0" + jsonResponse.Success.TrangThai.ToString());
                        if (macd.Equals(idpacs))
                            if (trangthai == 1)
                            {
                                // ngaycd changes only when NgayKQ is non-empty. Text not in
                                // yyyyMMddHHmmss makes ParseExact throw; the catch reports it and
                                // the result stays false.
                                if (!ngaykq.Equals(""))
                                {
                                    ngaycd = DateTime.ParseExact(ngaykq, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
                                }
                                result = true;
                            }
                    }
                    else if (jsonResponse.Error != null)
                    {
                        macd = jsonResponse.Error.MaChiDinh;
                        status = jsonResponse.Error.Status;
                        title = jsonResponse.Error.Title;
                        // An Error about another id is ignored, and the result stays false.
                        if (macd.Equals(idpacs))
                            MsgBoxAdv.Error("Lỗi nhận kết quả từ PACS. Chi tiết lỗi từ hệ thống PACS: " + title + " (" + status + ")");
                    }
                }
                else if (statusCode == 400)
                {
                    MsgBoxAdv.Error("Lỗi nhận kết quả từ PACS. Chi tiết: Dữ liệu không hợp lệ (Bad Request). " + response.ErrorMessage);
                }
                else if (statusCode == 401)
                {
                    MsgBoxAdv.Error("Lỗi nhận kết quả từ PACS. Chi tiết: lỗi xác thực. " + response.ErrorMessage);
                }
                else if (statusCode == 404)
                {
                    // This method also gives 404 and 500 their own messages.
                    MsgBoxAdv.Error("Lỗi nhận kết quả từ PACS. Chi tiết: Cannot GET /api/pacsreport. " + response.ErrorMessage);
                }
                else if (statusCode == 500)
                {
                    MsgBoxAdv.Error("Lỗi nhận kết quả từ PACS. Chi tiết: Server không thể xử lý được yêu cầu (Internal Server Error). " + response.ErrorMessage);
                }
                else
                {
                    MsgBoxAdv.Error("Lỗi nhận kết quả từ PACS. Chi tiết: " + response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                MsgBoxAdv.Error("Lỗi nhận kết quả từ PACS!", ex);
            }
            return result;
        }


        /// <summary>
        /// Fetches the AE title and link for idpacs into the ref parameters. A true result needs a
        /// matching MaChiDinh, TrangThai 1 and a non-empty link. Both ref values are overwritten
        /// whenever a Success part arrives.
        /// </summary>
        public bool GetPacsLink(string idpacs, string url, ref string aETitle, ref string link)
        {
            bool result = false;
            try
            {
                string api = url + "/api/pacslink?MaChiDinh=" + idpacs;
                var client = new RestClient(api);
                client.Timeout = -1;
                var request = new RestRequest(Method.GET);
                string credentials = "<BASIC_AUTH_CREDENTIALS>";
                request.AddHeader("Authorization", "Basic " + credentials);
                request.AddHeader("Content-Type", "application/json");
                IRestResponse response = client.Execute(request);
                int statusCode = (int)response.StatusCode;
                if (statusCode == 200 || statusCode == 201)
                {
                    string content = response.Content ?? "";
                    string macd = "";
                    string ngaykq = "";
                    int trangthai = 0;
                    string status = "";
                    string title = "";
                    ApiResponseLink jsonResponse = JsonConvert.DeserializeObject<ApiResponseLink>(content);
                    if (jsonResponse.Success != null)
                    {
                        macd = (jsonResponse.Success.MaChiDinh ?? "");
                        aETitle = (jsonResponse.Success.AETitle ?? "");
                        link = (jsonResponse.Success.Link ?? "");
                        ngaykq = (jsonResponse.Success.ThoiGianChup ?? "");
                        // Same "0" prefix as GetPacsReport, so an empty status reads as 0.
                        trangthai = int.Parse("0" + jsonResponse.Success.TrangThai.ToString());
                        if (macd.Equals(idpacs))
                            if (trangthai == 1 && !link.Equals(""))
                            {
                                result = true;
                            }
                    }
                    else if (jsonResponse.Error != null)
                    {
                        macd = jsonResponse.Error.MaChiDinh;
                        status = jsonResponse.Error.Status;
                        title = jsonResponse.Error.Title;
                        // Only an Error naming idpacs is shown; otherwise the method returns false
                        // silently.
                        if (macd.Equals(idpacs))
                            MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS. Chi tiết lỗi từ hệ thống PACS: " + title + " (" + status + ")");
                    }
                }
                else if (statusCode == 400)
                {
                    MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS. Chi tiết: Dữ liệu không hợp lệ (Bad Request). " + response.ErrorMessage);
                }
                else if (statusCode == 401)
                {
                    MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS. Chi tiết: lỗi xác thực. " + response.ErrorMessage);
                }
                else if (statusCode == 404)
                {
                    MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS. Chi tiết: Cannot GET /api/pacsreport. " + response.ErrorMessage);
                }
                else if (statusCode == 500)
                {
                    MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS. Chi tiết: Server không thể xử lý được yêu cầu (Internal Server Error). " + response.ErrorMessage);
                }
                else
                {
                    MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS. Chi tiết: " + response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here with a generic message, and the method returns false.
                MsgBoxAdv.Error("Lỗi nhận link kết quả từ PACS!", ex);
            }
            return result;
        }

    }
}
