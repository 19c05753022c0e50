/*
 * Tests two portal clients against the stub server. The Medpro client uploads exam results and
 * must present the session token it obtained, while the LIS client reads result PDFs using a
 * bearer key. The LIS test first uploads a PDF over raw HTTP so the client's reads have something
 * to find. Id, taken from the clock once per class, keeps patient and reception numbers distinct
 * between runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using LORDELIX.PublicCLS.Classes;
using Newtonsoft.Json;
using StubServices;
using Xunit;

namespace LORDELIX.Tests.PublicCLS
{
    public class PortalTests
    {
        static readonly string Id = DateTime.Now.ToString("HHmmssfff");

        [Fact]
        public void MedproTakesTheResultsOnlyWithItsSessionToken()
        {
            StubServer.Start();
            var api = new MedproPKH_API(StubServer.BaseUrl + "medpro");
            // The token from GetToken is the only one the stub accepts for this session.
            string token = api.GetToken("bv01", "secret");
            var result = new ResultRequestPKH
            {
                ReturnDate = "2024-05-01", TypeName = "XN",
                Patient = new PatientPKH { msbn = "PKH" + Id, ho = "Nguyễn Văn", ten = "An", gioitinh = "1", namsinh = "1980" },
                Coso = new CosoPKH { macoso = "BV01" },
                Data = new DataPKH { XN = new List<XN_PKH>(), CDHA = new List<CDHA_PKH>(), TOATHUOC = new List<ToaThuoc_PKH>(), TAIKHAM = new List<TaiKham_PKH>() }
            };
            string content = "", log = "";
            Assert.True(api.SendExamResult(token, result, ref content, ref log));
            // The stub stores the upload under the facility code and the patient number, so those
            // two values decide the file path checked here.
            Assert.Contains("Nguyễn Văn", File.ReadAllText(Path.Combine(StubServer.DataDir, "medpro", "BV01", "PKH" + Id + ".json")));
            // On success, log stays empty.
            Assert.Equal("", log);

            Assert.False(api.SendExamResult("forged", result, ref content, ref log));
            // On failure, log holds the path of a file whose text records the status code. The
            // file is deleted afterwards so runs do not accumulate them.
            Assert.Contains("StatusCode: 401", File.ReadAllText(log));
            File.Delete(log);
        }

        [Fact]
        public void LisResultPdfsAreFoundByReceptionOrderAndDate()
        {
            StubServer.Start();
            // The URL ends with a slash because endpoint names such as LIS_upload_PDF are appended
            // to it directly.
            string url = StubServer.BaseUrl + "lis/", tn = "TN" + Id, pdf = Convert.ToBase64String(TestPdf.Bytes);
            using (var http = new HttpClient())
            {
                var upload = new HttpRequestMessage(HttpMethod.Post, url + "LIS_upload_PDF?matiepnhanLis=" + tn)
                {
                    Content = new StringContent(JsonConvert.SerializeObject(new
                    {
                        pdf, tenphieuketquahis = "Phiếu huyết học",
                        LstChiDinh = new[] { new { SoPhieuChiDinh = "CD1", NgayChiDinh = "2024-05-01T08:00:00" } }
                    }), Encoding.UTF8, "application/json")
                };
                // The uploader uses the same key the client is later given, k-lis.
                upload.Headers.Add("Authorization", "Bearer k-lis");
                Assert.True(http.SendAsync(upload).Result.IsSuccessStatusCode);
            }
            var api = new LISViewPDFApi(url, "k-lis");
            // ViewPDF returns the same Base64 text that was uploaded.
            Assert.Equal(pdf, api.ViewPDF(tn));
            // The lookup matches by reception number, order number and day. The order was placed
            // on 2024-05-01 at 08:00, so 15:00 that day finds it and 2024-05-02 does not.
            var found = api.ViewPDFs(tn, "CD1", new DateTime(2024, 5, 1, 15, 0, 0));
            Assert.Equal("Phiếu huyết học", Assert.Single(found).TenPhieuKetQuaHis);
            Assert.Empty(api.ViewPDFs(tn, "CD1", new DateTime(2024, 5, 2)));
            // Failures surface as exceptions whose messages carry the server's reason, for an
            // unknown reception number or a wrong key.
            Assert.Contains("Không có dữ liệu", Assert.ThrowsAny<Exception>(() => api.ViewPDF(tn + "X")).Message);
            Assert.Contains("Unauthorized", Assert.ThrowsAny<Exception>(() => new LISViewPDFApi(url, "other").ViewPDF(tn)).Message);
        }
    }
}
