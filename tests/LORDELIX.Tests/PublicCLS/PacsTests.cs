/*
 * Tests the HL7 builder and parser, then three PACS clients against the stub server. Msh and Oru
 * build the common message parts. Id is read from the clock once, when the class is first used,
 * and suffixes the order numbers and control ids so orders left on the stub by earlier runs do not
 * collide. Each client test sends an order or result, reads it back, and checks one failing case,
 * such as an unknown order or a missing code or key. Dialogs collects the message boxes the
 * clients raise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDELIX.PublicCLS.Classes;
using StubServices;
using Xunit;

namespace LORDELIX.Tests.PublicCLS
{
    public class PacsTests
    {
        /// <summary>
        /// Shared by every test in the class; for example 081530123 at 08:15:30.123.
        /// </summary>
        static readonly string Id = DateTime.Now.ToString("HHmmssfff");

        /// <summary>
        /// Structure joins code and trigger, giving ORU_R01 for ("ORU", "R01"), and the control id
        /// becomes, for example, ORU081530123.
        /// </summary>
        static MSHSegment Msh(string code, string trigger) =>
            new MSHSegment { SendingApp = "HIS", SendingFacility = "APPHIS", DateTime = "20240501080000", MessageCode = code, TriggerEvent = trigger, Structure = code + "_" + trigger, MessageControlId = code + Id };

        /// <summary>
        /// The second component of each OBX ObservationId, ResultText or Conclusion, is the name
        /// the parser groups and types values by.
        /// </summary>
        static string Oru(string order, string resultText, string conclusion) =>
            HL7Builder.BuildORU(Msh("ORU", "R01"), new PIDSegment { PatientId = "KB1", PatientCode = "BN1", PatientName = "NGUYEN VAN A" }, new PV1Segment(), new IN1Segment(),
                new ORCSegment { OrderNumber = order },
                new OBRSegment { OrderNumber = order, ServiceCode = "SA01", ServiceName = "Siêu âm bụng", ReportingDoctorCode = "BS2", ReportingDoctorName = "Trần Thị B" },
                new List<OBXSegment>
                {
                    new OBXSegment { SetId = 1, ObservationId = "1^ResultText^L", Value = resultText },
                    new OBXSegment { SetId = 2, ObservationId = "2^Conclusion^L", Value = conclusion }
                });

        [Fact]
        public void Hl7MessagesAreCrSeparatedAndReadBack()
        {
            string omi = HL7Builder.BuildOMI(Msh("OMI", "O23"), new PIDSegment { PatientId = "KB1", PatientCode = "BN1" }, new PV1Segment(), new IN1Segment(),
                new ORCSegment { OrderNumber = "O1" }, new List<OBRSegment> { OBRSegment.BuildForOMI("O1", "XQ", "X quang", "CR", "BS1", "A", "K1", "Khám"), OBRSegment.BuildForOMI("O1", "SA", "Siêu âm", "US", "BS1", "A", "K1", "Khám") });
            // Segments are separated by CR, so splitting on '\r' and taking three characters
            // yields each segment id in order, with one OBR for each of the two services.
            Assert.Equal(new[] { "MSH", "PID", "PV1", "IN1", "ORC", "OBR", "OBR" }, omi.Split('\r').Select(s => s.Substring(0, 3)));
            Assert.DoesNotContain("\n", omi);

            // A third OBX is appended by hand after a CR. ExtractOBXValues groups values by
            // observation name, so both ResultText values come back in segment order.
            string oru = Oru("O1", "Gan to", "Gan nhiễm mỡ") + "\rOBX|3|TX|3^ResultText^L||Lách bình thường||||||F";
            Assert.Equal(new[] { "Gan to", "Lách bình thường" }, HL7Parser.ExtractOBXValues(oru)["ResultText"]);
            Assert.Equal("Conclusion", HL7Parser.ParseOBXSegments(oru)[1].Type);
            // OBR-25 is the result status; OBR-24 (the modality) is not
            Assert.Equal("F", HL7Parser.ParseOBRStatus("MSH|^~\\&|PACS\rOBR|1|O1|F1|SA^Siêu âm" + new string('|', 20) + "US|F"));
        }

        [Fact]
        public void SavinaResultSentAsOruIsFoundForItsOrderOnly()
        {
            StubServer.Start();
            string url = StubServer.BaseUrl + "savina", order = "SV" + Id;
            var pacs = new SavinaPACS(url, "BV01");
            using (var d = new Dialogs())
            {
                // The text carries HL7 hex escapes for CR and LF. The read-back check expects the
                // pair to come back as a single newline.
                Assert.Equal(200, (int)pacs.SendORU(Oru(order, @"Gan to\X0D\\X0A\Bờ đều", "Gan nhiễm mỡ")).StatusCode);
                string text = "", conclusion = "", proposal = "", link = "";
                // The result is returned through the ref parameters; a non-null return marks
                // success.
                Assert.NotNull(pacs.GetResultFromPACS("BN1", "KB1", "NGUYEN VAN A", order, ref text, ref conclusion, ref proposal, ref link, "SA01", "Siêu âm bụng"));
                Assert.Equal(("Gan to\nBờ đều", "Gan nhiễm mỡ"), (text, conclusion));
                Assert.True(pacs.CheckResultExists("BN1", "KB1", "NGUYEN VAN A", order, "SA01", "Siêu âm bụng"));
                // Appending X gives an order number the stub never received, so the check is
                // scoped to the exact order.
                Assert.False(pacs.CheckResultExists("BN1", "KB1", "NGUYEN VAN A", order + "X", "SA01", "Siêu âm bụng"));
                // a PACS code the server does not know gets no token, and the request is refused
                Assert.Null(new SavinaPACS(url, "").GetResultFromPACS("BN1", "KB1", "A", order, ref text, ref conclusion, ref proposal, ref link, "SA01", "Siêu âm bụng"));
                // The refusal reaches the user as a dialog; the test finds it through the captured
                // text rather than through an exception.
                Assert.Contains("HTTP 401", d.All);
            }
        }

        [Fact]
        public void TamPhucOrderGetsAnAccessionAndItsReportComesBackAsRtf()
        {
            StubServer.Start();
            // These system rows are written before TamPhucPACS is created, and the last assertion
            // clears KeySecret only through an object initializer.
            Rows.System("ip_server_pacs", StubServer.BaseUrl + "tamphuc");
            Rows.System("ha.secret_key", "k-tamphuc");
            Rows.System("ha.server_link_viewer", StubServer.BaseUrl + "tamphuc");
            var pacs = new TamPhucPACS();
            string his = "TP" + Id;
            string omi = HL7Builder.BuildOMI(Msh("OMI", "O23"), new PIDSegment { PatientId = "KB1", PatientCode = "BN1", PatientName = "NGUYEN VAN A" }, new PV1Segment(), new IN1Segment(),
                new ORCSegment { OrderNumber = his }, new List<OBRSegment> { OBRSegment.BuildForOMI(his, "SA01", "Siêu âm bụng", pacs.getModality("SA"), "BS1", "A", "K1", "Khám") });
            // ProcessOrder reports success and leaves the accession number in getString; the stub
            // answers with RIS followed by the HIS order number.
            Assert.True(pacs.ProcessOrder(pacs.URL, omi));
            string ris = pacs.getString;
            Assert.Equal("RIS" + his, ris);
            // Before any result is sent, CheckKetQua gives 0 and the report dictionary is empty.
            Assert.Equal(0, pacs.CheckKetQua(ris));
            Assert.Empty(pacs.GetkKetQuaReport(ris));

            // Sending the ORU for the same order flips CheckKetQua to 1 and makes the report
            // available.
            Assert.True(pacs.sendResult(pacs.URL, Oru(his, "Gan to", "Gan nhiễm mỡ")));
            Assert.Equal(1, pacs.CheckKetQua(ris));
            var report = pacs.GetkKetQuaReport(ris);
            Assert.Equal("Trần Thị B", report["DoctorRead"]);
            // The conclusion comes back as RTF, so ConvertRtfToText is needed before searching its
            // words.
            Assert.StartsWith("{\\rtf", (string)report["ConclusionDiagnosis"]);
            Assert.Contains("Gan nhiễm mỡ", new ClsCommon().ConvertRtfToText((string)report["ConclusionDiagnosis"]));
            Assert.Equal(StubServer.BaseUrl + "tamphuc/viewer?acc=" + ris, pacs.GetViewerLink(ris));
            // GetLinkAccNo overwrites getString with the viewer link, which is why the accession
            // number was copied into ris earlier.
            Assert.True(pacs.GetLinkAccNo(ris, pacs.URL));
            Assert.Equal(StubServer.BaseUrl + "tamphuc/viewer?acc=" + ris, pacs.getString);
            // without the secret key the RIS refuses, and CheckKetQua passes the failure on
            Assert.ThrowsAny<Exception>(() => new TamPhucPACS { KeySecret = "" }.CheckKetQua(ris));
        }

        [Fact]
        public void VinhPhatReportIsFetchedOnceTheOrderHasOne()
        {
            StubServer.Start();
            string url = StubServer.BaseUrl + "vinhphat", id = "VP" + Id;
            var pacs = new VinhPhatPACS();
            using (var d = new Dialogs())
            {
                // The dialog text confirms the transfer, alongside the true return value.
                Assert.True(pacs.NewOrder("BN1", id, "NGUYEN VAN A", "Nam", "1980", "0900000000", "", "Cần Thơ", "XQ01", "X quang ngực", new DateTime(2024, 5, 1, 8, 0, 0),
                    "Khoa khám", "NV1", "BS A", "Ho kéo dài", "XQ", url, "NEW"));
                Assert.Contains("Chuyển thành công!", d.All);
                string bs = "", name = "", mota = "", ketluan = "", ghichu = "", ae = "", link = "";
                DateTime ngay = DateTime.MinValue;
                int trangthai = -1;
                // Without a report, the call returns false but still writes trangthai; starting it
                // at -1 shows the 0 really came from the call.
                Assert.False(pacs.GetPacsReport(id, url, ref bs, ref name, ref mota, ref ketluan, ref ngay, ref ghichu, ref trangthai));
                Assert.Equal(0, trangthai);
                Assert.True(pacs.NewReport("BN1", id, url, "BS2", "Trần Thị B", new DateTime(2024, 5, 1, 9, 30, 0), "Phổi sáng", "Bình thường", ""));
                Assert.True(pacs.GetPacsReport(id, url, ref bs, ref name, ref mota, ref ketluan, ref ngay, ref ghichu, ref trangthai));
                // The values are read back through the ref parameters, including the exact report
                // time.
                Assert.Equal(("BS2", "Phổi sáng", "Bình thường", new DateTime(2024, 5, 1, 9, 30, 0)), (bs, mota, ketluan, ngay));
                Assert.True(pacs.GetPacsLink(id, url, ref ae, ref link));
                Assert.Equal(StubServer.BaseUrl + "vinhphat/viewer?MaChiDinh=" + id, link);
                // The unknown order fails, and the NotFound reason is shown to the user as a
                // dialog.
                Assert.False(pacs.GetPacsReport(id + "X", url, ref bs, ref name, ref mota, ref ketluan, ref ngay, ref ghichu, ref trangthai));
                Assert.Contains("Chỉ định không tồn tại (NotFound)", d.All);
            }
        }
    }
}
