/*
 * Fills an XML certificate template from the first row of a DataTable and saves the filled
 * document back over the template file. It then reads the file as text and sends it,
 * base64-encoded, with a staff code to CTS, which returns a database64 string. GiayChungTu also
 * logs in through GetToken before filling the template. It posts the string returned by CTS to the
 * portal through PostGBT. GetToken joins the two tokens with '/' and GiayChungTu splits them apart
 * again, so the two must keep that format. Both certificate methods reload the shared xmldoc field
 * before they fill it.
 */
using RestSharp;
using Newtonsoft.Json;
using LORDELIX.ThongTinKSK.CLASSES;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System;
using System.Data;

namespace LORDELIX.ThongTinKSK
{
    class DHThongTin
    {
        /// <summary>
        /// Default base address for every portal call that goes through Url; the constructor may
        /// replace it.
        /// </summary>
        private string egw = "https://egw.baohiemxahoi.gov.vn";

        /// <summary>
        /// The portal's address is setting url_api_ksk (current.system) when it is set, the portal's own otherwise.
        /// </summary>
        public DHThongTin(GetThamSo ts)
        {
            // An empty setting keeps the default; a trailing '/' is trimmed so that appending a
            // path such as "/api/token/take" gives a single slash.
            if (ts.ThamSo("url_api_ksk") != "") egw = ts.ThamSo("url_api_ksk").TrimEnd('/');
        }

        /// <summary>
        /// Plain concatenation, so path must start with '/', as every path used in this class does.
        /// </summary>
        public string Url(string path) { return egw + path; }

        /// <summary>
        /// Relative to the process's current directory; each call saves the filled document back to
        /// this same path.
        /// </summary>
        private string URL_XML_FILE_GCS = "../../../LORDELIX.ThongTinKSK/XML/XmlGiayChungSinh.xml";
        private string URL_XML_FILE_GBT = "../../../LORDELIX.ThongTinKSK/XML/XmlGiayChungTu.xml";

        /// <summary>
        /// Shared by both certificate methods and reloaded at the start of each, so concurrent
        /// calls on one instance would overwrite each other's document.
        /// </summary>
        System.Xml.Linq.XDocument xmldoc;

        /// <summary>
        /// Only dt.Rows[0] is read; a table with no rows throws before anything is loaded or sent.
        /// </summary>
        public string GiayChungSinh(DataTable dt,string manv,string taikhoan, string matkhau)
        {
            xmldoc = System.Xml.Linq.XDocument.Load(URL_XML_FILE_GCS);

            // First throws InvalidOperationException if the template has no GIAYCHUNGSINH element.
            var node = xmldoc.Descendants("GIAYCHUNGSINH").First();



            var mabv = dt.Rows[0]["mabv"]?.ToString() ?? "";

            // A database null comes back as DBNull, whose ToString is empty, so such fields become
            // empty elements; a missing column throws ArgumentException, and a template without
            // the named element throws NullReferenceException on Value.
            node.Element("MA_GCS").Value = dt.Rows[0]["magcs"]?.ToString() ?? "";
            node.Element("MA_BN").Value = dt.Rows[0]["mabnme"]?.ToString() ?? "";
            node.Element("MA_CT").Value = dt.Rows[0]["mact"]?.ToString() ?? "";
            node.Element("SO_SERI").Value = dt.Rows[0]["sosr"]?.ToString() ?? "";
            node.Element("MA_BHXH_NND").Value = dt.Rows[0]["bhxh"]?.ToString() ?? "";
            node.Element("MA_THE_NND").Value = dt.Rows[0]["mathe"]?.ToString() ?? "";
            node.Element("HOTEN_NND").Value = dt.Rows[0]["hoten"]?.ToString() ?? "";
            node.Element("NGAYSINH_NND").Value = dt.Rows[0]["ngaysinhnnd"]?.ToString() ?? "";
            node.Element("MA_DANTOC_NND").Value = dt.Rows[0]["madt"]?.ToString() ?? "";
            node.Element("MA_QUOCTICH_NND").Value = dt.Rows[0]["maqg"]?.ToString() ?? "";
            node.Element("LOAI_GIAYTO_NND").Value = dt.Rows[0]["loaigt"]?.ToString() ?? "";
            node.Element("SO_CCCD_NND").Value = dt.Rows[0]["cmnd"]?.ToString() ?? "";
            node.Element("NGAYCAP_CCCD_NND").Value = dt.Rows[0]["ngaycap"]?.ToString() ?? "";
            node.Element("NOICAP_CCCD_NND").Value = dt.Rows[0]["noicap"]?.ToString() ?? "";
            node.Element("NOI_CU_TRU_NND").Value = dt.Rows[0]["diachi"]?.ToString() ?? "";
            node.Element("MATINH_CU_TRU").Value = dt.Rows[0]["matinh"]?.ToString() ?? "";
            node.Element("MAHUYEN_CU_TRU").Value = dt.Rows[0]["mahuyen"]?.ToString() ?? "";
            node.Element("MAXA_CU_TRU").Value = dt.Rows[0]["maxa"]?.ToString() ?? "";
            node.Element("HO_TEN_CHA").Value = dt.Rows[0]["hotencha"]?.ToString() ?? "";
            node.Element("MA_THE_TAM").Value = dt.Rows[0]["mathetam"]?.ToString() ?? "";
            node.Element("TEN_CON").Value = dt.Rows[0]["tendudinh"]?.ToString() ?? "";
            node.Element("GIOI_TINH_CON").Value = dt.Rows[0]["gioitinh"]?.ToString() ?? "";
            // SO_CON and LAN_SINH are both filled from the socon column.
            node.Element("SO_CON").Value = dt.Rows[0]["socon"]?.ToString() ?? "";
            node.Element("LAN_SINH").Value = dt.Rows[0]["socon"]?.ToString() ?? "";
            node.Element("SO_CON_SONG").Value = dt.Rows[0]["soconsong"]?.ToString() ?? "";
            node.Element("CAN_NANG_CON").Value = dt.Rows[0]["cannang"]?.ToString() ?? "";
            node.Element("NGAY_SINH_CON").Value = dt.Rows[0]["ngaysinh"]?.ToString() ?? "";
            // The birthplace element takes the facility name from tenbv.
            node.Element("NOI_SINH_CON").Value = dt.Rows[0]["tenbv"]?.ToString() ?? "";
            node.Element("TINH_TRANG_CON").Value = dt.Rows[0]["suckhoe"]?.ToString() ?? "";
            node.Element("SINHCON_PHAUTHUAT").Value = dt.Rows[0]["sinhconpt"]?.ToString() ?? "";
            node.Element("SINHCON_DUOI32TUAN").Value = dt.Rows[0]["sinhcond34t"]?.ToString() ?? "";
            node.Element("GHI_CHU").Value = dt.Rows[0]["ghichu"]?.ToString() ?? "";
            node.Element("NGUOI_DO_DE").Value = dt.Rows[0]["nguoidd"]?.ToString() ?? "";
            node.Element("NGUOI_GHI_PHIEU").Value = dt.Rows[0]["nguoighiphieu"]?.ToString() ?? "";
            node.Element("MA_TTDV").Value = dt.Rows[0]["mattdv"]?.ToString() ?? "";
            node.Element("THU_TRUONG_DVI").Value = dt.Rows[0]["thutruongdvi"]?.ToString() ?? "";
            node.Element("NGAY_CT").Value = dt.Rows[0]["ngayct"]?.ToString() ?? "";
            node.Element("SO").Value = dt.Rows[0]["so"]?.ToString() ?? "";
            node.Element("QUYEN_SO").Value = dt.Rows[0]["quyen"]?.ToString() ?? "";


            // Saving overwrites the template, so the next load starts from these values until
            // every element is set again.
            xmldoc.Save(URL_XML_FILE_GCS);

            // The saved text, including any XML declaration, is encoded as UTF-8 and then base64
            // for the JSON body.
            string database64 = System.IO.File.ReadAllText(URL_XML_FILE_GCS);
            string convertdatabase64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(database64));
            string URLCTS = "";

            // The CTS result is not passed on here; the method ends by returning an empty string.
            var ketquasoketCTS = CTS(manv, convertdatabase64, URLCTS);

            return "";
        }
        public string GiayChungTu(DataTable dt,string manv, string taikhoan, string matkhau)
        {
            // A token is fetched first because PostGBT needs both tokens and the credentials in
            // the same request.
            string URL = Url("/api/token/take");

            var ketquatoken = GetToken(taikhoan, matkhau, URL);

            // GetToken always puts exactly one '/' between id_token and access_token, so the split
            // yields at least two parts.
            string[] tokens = ketquatoken.Split('/');

            string id_token = tokens[0];
            string token = tokens[1];

            xmldoc = System.Xml.Linq.XDocument.Load(URL_XML_FILE_GBT);
            var node = xmldoc.Descendants("GIAYBAOTU").First();

            var mabv = dt.Rows[0]["mabv"]?.ToString() ?? "";

            node.Element("MA_GBT").Value = dt.Rows[0]["magbt"]?.ToString() ?? "";
            node.Element("MA_BN").Value = dt.Rows[0]["mabn"]?.ToString() ?? "";
            node.Element("MA_HSBA").Value = dt.Rows[0]["maba"]?.ToString() ?? "";
            node.Element("HO_TEN").Value = dt.Rows[0]["hoten"]?.ToString() ?? "";
            node.Element("NGAY_SINH").Value = dt.Rows[0]["ngaysinh"]?.ToString() ?? "";
            node.Element("GIOI_TINH").Value = dt.Rows[0]["gioitinh"]?.ToString() ?? "";
            node.Element("MA_THE").Value = dt.Rows[0]["mathe"]?.ToString() ?? "";
            node.Element("MA_DANTOC").Value = dt.Rows[0]["madt"]?.ToString() ?? "";
            node.Element("MA_QUOCTICH").Value = dt.Rows[0]["maqg"]?.ToString() ?? "";
            // The same diachi, matinh, mahuyen and maxa columns fill both the THUONGTRU and the
            // HIENTAI address elements.
            node.Element("DCHI_THUONGTRU").Value = dt.Rows[0]["diachi"]?.ToString() ?? "";
            node.Element("MATINH_THUONGTRU").Value = dt.Rows[0]["matinh"]?.ToString() ?? "";
            node.Element("MAHUYEN_THUONGTRU").Value = dt.Rows[0]["mahuyen"]?.ToString() ?? "";
            node.Element("MAXA_THUONGTRU").Value = dt.Rows[0]["maxa"]?.ToString() ?? "";
            node.Element("DCHI_HIENTAI").Value = dt.Rows[0]["diachi"]?.ToString() ?? "";
            node.Element("MATINH_HIENTAI").Value = dt.Rows[0]["matinh"]?.ToString() ?? "";
            node.Element("MAHUYEN_HIENTAI").Value = dt.Rows[0]["mahuyen"]?.ToString() ?? "";
            node.Element("MAXA_HIENTAI").Value = dt.Rows[0]["maxa"]?.ToString() ?? "";
            node.Element("LOAI_GIAYTO").Value = dt.Rows[0]["loaigt"]?.ToString() ?? "";
            node.Element("SO_GIAYTO").Value = dt.Rows[0]["sogt"]?.ToString() ?? "";
            node.Element("NGAY_CAP").Value = dt.Rows[0]["ngaycap"]?.ToString() ?? "";
            node.Element("NOI_CAP").Value = dt.Rows[0]["noicap"]?.ToString() ?? "";
            node.Element("NGAYGIO_VV").Value = dt.Rows[0]["ngayvv"]?.ToString() ?? "";
            node.Element("NGAY_TV").Value = dt.Rows[0]["ngaytv"]?.ToString() ?? "";
            node.Element("TINH_TRANG_TV").Value = dt.Rows[0]["tinhtrangtv"]?.ToString() ?? "";
            node.Element("NGUYENNHAN_TV").Value = dt.Rows[0]["hinhthuctv"]?.ToString() ?? "";
            node.Element("NGUOI_GHIGIAY").Value = dt.Rows[0]["nguoighigiay"]?.ToString() ?? "";
            node.Element("NGUOI_THANTHICH").Value = dt.Rows[0]["nguoithanthich"]?.ToString() ?? "";
            node.Element("TTRUONG_DVI").Value = dt.Rows[0]["ttdvi"]?.ToString() ?? "";
            node.Element("SO_BAOTU").Value = dt.Rows[0]["so"]?.ToString() ?? "";
            node.Element("QUYEN_SO").Value = dt.Rows[0]["quyen"]?.ToString() ?? "";
            node.Element("NGAY_CAPGIAYBT").Value = dt.Rows[0]["ngaycapgbt"]?.ToString() ?? "";
            node.Element("SO_BAOTU_BD").Value = dt.Rows[0]["sobd"]?.ToString() ?? "";
            node.Element("QUYEN_SO_BD").Value = dt.Rows[0]["quyenbd"]?.ToString() ?? "";
            // The facility code is also sent separately as maCskcb through mabv.
            node.Element("MACSKCB").Value = dt.Rows[0]["mabv"]?.ToString() ?? "";
            node.Element("DIACHI_CSKCB").Value = dt.Rows[0]["diachibv"]?.ToString() ?? "";

            xmldoc.Save(URL_XML_FILE_GBT);

            string database64 = File.ReadAllText(URL_XML_FILE_GBT);

            string convertdatabase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(database64));

            string URLCTS = "";

            // The certificate payload posted below is the string returned by CTS, not the locally
            // encoded XML.
            var ketquasoketCTS = CTS(manv, convertdatabase64, URLCTS);



            // Returns the portal's "MaKetQua/MaGD" pair.
            return PostGBT(mabv, token, id_token, taikhoan, matkhau, ketquasoketCTS);
        }
        /// <summary>
        /// Returns "id_token/access_token" from the apiKey object of the JSON response; a non-JSON
        /// response or one without apiKey throws.
        /// </summary>
        public string GetToken(string username, string password, string url)
        {
            var client = new RestClient(url);

            // A timeout of -1 makes the request wait until the server answers.
            client.Timeout = -1;

            var request = new RestRequest(Method.POST);

            request.AddHeader("Content-Type", "application/json");

            // The JSON body is built by concatenating the two values into quoted strings.
            var body = @"{""username"":""" + username + @""",""password"":""" + password + @"""}";

            request.AddParameter("application/json", body, ParameterType.RequestBody);

            IRestResponse response = client.Execute(request);

            // The id token comes first; GiayChungTu relies on this order when it splits the
            // string.
            return JsonConvert.DeserializeObject<ResponseData>(response.Content).apiKey.id_token + "/" + JsonConvert.DeserializeObject<ResponseData>(response.Content).apiKey.access_token;
        }
        /// <summary>
        /// Builds the same request as PostGBT, but with loaiHs set to 61; it returns
        /// "MaKetQua/MaGD".
        /// </summary>
        public string PostGCS(string mabv, string token, string idtoken, string taikhoan, string matkhau, string xmlbase64)
        {
            var client = new RestClient(Url("/api/hososuckhoe/guigiaytodientu"));

            client.Timeout = -1;

            var request = new RestRequest(Method.POST);

            request.AddHeader("Content-Type", "application/json");

            // loaiHs is sent as a quoted string, and token, id_token and the credentials travel
            // together in the body.
            var body = @"{""maCskcb"":""" + mabv + @""",""token"":""" + token + @""",""id_token"":""" + idtoken + @""",""username"":""" + taikhoan + @""",""password"":""" + matkhau + @""",""loaiHs"":""" + 61 + @""",""fileBase64Str"":""" + xmlbase64 + @"""}";

            request.AddParameter("application/json", body, ParameterType.RequestBody);

            IRestResponse response = client.Execute(request);
 

            return JsonConvert.DeserializeObject<ResponseData>(response.Content).MaKetQua + "/" + JsonConvert.DeserializeObject<ResponseData>(response.Content).MaGD;
        }
        public string PostGBT(string mabv, string token, string idtoken, string taikhoan, string matkhau, string xmlbase64)
        {
            var client = new RestClient(Url("/api/hososuckhoe/guigiaytodientu"));

            client.Timeout = -1;

            var request = new RestRequest(Method.POST);

            request.AddHeader("Content-Type", "application/json");

            // Differs from PostGCS only in the loaiHs value, 60.
            var body = @"{""maCskcb"":""" + mabv + @""",""token"":""" + token + @""",""id_token"":""" + idtoken + @""",""username"":""" + taikhoan + @""",""password"":""" + matkhau + @""",""loaiHs"":""" + 60 + @""",""fileBase64Str"":""" + xmlbase64 + @"""}";

            request.AddParameter("application/json", body, ParameterType.RequestBody);

            IRestResponse response = client.Execute(request);

            return JsonConvert.DeserializeObject<ResponseData>(response.Content).MaKetQua + "/" + JsonConvert.DeserializeObject<ResponseData>(response.Content).MaGD;
        }
        /// <summary>
        /// Posts the staff code and the base64 document to url and returns the database64 field of
        /// the JSON reply.
        /// </summary>
        private string CTS(string manv, string db, string url)
        {
            // url is the whole endpoint; it does not go through Url, so egw is not prefixed.
            var client = new RestClient(url);

            client.Timeout = -1;

            var request = new RestRequest(Method.POST);

            request.AddHeader("Content-Type", "application/json");

            var body = @"{""manv"":""" + manv + @""",""filebase64"":""" + db + @"""}";

            request.AddParameter("application/json", body, ParameterType.RequestBody);

            IRestResponse response = client.Execute(request);

            return JsonConvert.DeserializeObject<ResponseData>(response.Content).database64;
        }
        /// <summary>
        /// Returns the lowercase hex MD5 of txt's UTF-8 bytes, always 32 characters; for "abc" it
        /// gives 900150983cd24fb0d6963f7d28e17f72.
        /// </summary>
        private string GetMD5(string txt)
        {
            string str = "";
            Byte[] buffer = Encoding.UTF8.GetBytes(txt);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            buffer = md5.ComputeHash(buffer);
            foreach (Byte b in buffer)
            {
                // "x2" pads each byte to two lowercase digits, so byte 0x0A becomes "0a" rather
                // than "a".
                str += b.ToString("x2");
            }
            return str;
        }

    }
}
