using System;
using System.Data;
using System.Net;
using LORDELIX.ChuKySo.Adapters;
using LORDELIX.ChuKySo.ClassRequest;
using Newtonsoft.Json;
using RestSharp;

namespace LORDELIX.ChuKySo
{
    /// <summary>
    /// Client of the signing service: signs a PDF with the staff member's signing token, whose account,
    /// serial and PIN are in current.dmcts (CTSAdapter), by posting an ApiRequest to the service's url.
    /// </summary>
    public class CallAPI
    {
        /// <summary>
        /// The signed PDF as base64, or a text containing "error" when the staff member has no signing
        /// account or the service refuses.
        /// </summary>
        public string CTS(string manv, string madonthuoc, string base64Pdf, string url)
        {
            try
            {
                ApiRequest request = Request(manv, url);
                if (request == null)
                    return "error: nhân viên [" + manv + "] chưa đăng ký chữ ký số";
                request.FileBody.SigningRequestContents = new SigningRequestContent[]
                {
                    new SigningRequestContent
                    {
                        Data = base64Pdf,
                        DocumentName = madonthuoc,
                        Location = new Location { VisibleX = 380, VisibleY = 40, VisibleWidth = 180, VisibleHeight = 50 },
                        ExtraInfo = new ExtraInfo { PageNum = "1" }
                    }
                };
                IRestResponse response = Post(url, request);
                if (response.StatusCode != HttpStatusCode.OK)
                    return "error: " + (int)response.StatusCode + " " + response.ErrorMessage + " " + response.Content;
                return response.Content;
            }
            catch (Exception ex)
            {
                return "error: " + ex.Message;
            }
        }

        /// <summary>Whether the staff member has a signing token that the service at url accepts.</summary>
        public bool CTS(string manv, string url)
        {
            ApiRequest request = Request(manv, url);
            if (request == null)
                return false;
            request.FileBody.SigningRequestContents = new SigningRequestContent[0];
            IRestResponse response = Post(url, request);
            return response.StatusCode == HttpStatusCode.OK && !(response.Content ?? "").Contains("error");
        }

        /// <summary>The request with the staff member's credentials, or null when current.dmcts has none.</summary>
        private ApiRequest Request(string manv, string url)
        {
            DataTable dt = new CTSAdapter(LibraryApp.ClsConnection.conn).getCTS();
            DataRow[] rows = dt.Select("manv = '" + (manv ?? "").Replace("'", "''") + "'");
            if (rows.Length == 0)
                return null;
            DataRow row = rows[0];
            return new ApiRequest
            {
                FileBody = new FileBody
                {
                    TokenInfo = new TokenInfo { Pin = row["pin"].ToString(), Serial = row["serial"].ToString() },
                    Optional = new Optional { HashAlgorithm = "SHA256" }
                },
                Loai = row["loai"] == DBNull.Value ? 0 : Convert.ToInt32(row["loai"]),
                UrlKy = url,
                Username = row["taikhoan"].ToString(),
                Password = row["matkhau"].ToString(),
                LoaiKy = "pdf"
            };
        }

        private IRestResponse Post(string url, ApiRequest body)
        {
            var client = new RestClient(url);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", JsonConvert.SerializeObject(body), ParameterType.RequestBody);
            return client.Execute(request);
        }
    }
}
