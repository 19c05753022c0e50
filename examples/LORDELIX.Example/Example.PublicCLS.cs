/*
 * Console jobs that call LORDELIX.PublicCLS helpers one at a time: system parameters, signing of
 * PDFs and reports, HL7 order and result messages, several PACS clients, result pushes, PDF
 * fetches, the ASTM and XML 4750 encoders, report set-up and an amount in words. Jobs that talk
 * HTTP first call Stubs, which starts the local StubServer and returns its base address, and build
 * their clients on subpaths of it such as savina, vinhphat, medpro and lis/. Msh and Oru build the
 * shared HL7 pieces, so the hl7, savina and tamphuc jobs send messages of the same shape.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraReports.UI;
using LORDELIX.ChuKySo;
using LORDELIX.PublicCLS.Classes;
using StubServices;

namespace LORDELIX.Example
{
    static partial class Program
    {
        /// <summary>The stand-in servers: started here, or the stand-alone ones already listening on the port.</summary>
        static string Stubs()
        {
            // A failure to start is swallowed and the address is returned anyway, so callers carry
            // on with whatever answers on DefaultPort.
            try { StubServer.Start(); } catch (Exception) { }
            return "http://127.0.0.1:" + StubServer.DefaultPort + "/";
        }

        /// <summary>
        /// Returns a[i] when the array is long enough and the default otherwise; e.g. Arg(a, 3, x)
        /// with three arguments gives x.
        /// </summary>
        static string Arg(string[] a, int i, string byDefault) { return a.Length > i ? a[i] : byDefault; }

        [Job("system-param", "<tents> [giatri]: 005 ClsCommon: adds the parameter when it is missing, then prints its value (e.g. cks.url, ip_server_pacs, ha.secret_key, ha.server_link_viewer)")]
        static void SystemParam(string[] a)
        {
            var c = new ClsCommon();
            // The parameter is added only when a value is given and CheckSystem reports it
            // missing, so this job never overwrites an existing value. The printed value is
            // therefore the stored one, which can differ from a[1].
            if (a.Length > 1 && !c.CheckSystem(a[0])) c.AddValueSystem(a[0], a[0], a[1], "0", "0");
            Console.WriteLine(a[0] + " = " + c.GetSystem(a[0], LibraryApp.ClsConnection.conn));
        }

        [Job("default-printer", ": 005 ClsKySo.GetDefaultPrinter (\"\" when there is none)")]
        static void DefaultPrinter(string[] a) { Console.WriteLine("[" + ClsKySo.GetDefaultPrinter() + "]"); }

        [Job("sign-pdf", "<manv> <ma> [update]: 005 ClsKySo.KysoPDFXtra signs ./<ma>.pdf through cks.url into ./KYSO/<ma>_Sign.pdf")]
        static void SignPdf(string[] a)
        {
            // Called only for its side effect, so the local services are up before signing.
            Stubs();
            // The last flag is true whenever a third argument is given, whatever its text. A
            // Win32Exception from opening the viewer is printed, and the job still goes on to
            // check the output file.
            try { ClsKySo.KysoPDFXtra(a[0], a[1], 1, ClsKySo.GetDefaultPrinter(), a.Length > 2); }
            catch (System.ComponentModel.Win32Exception ex) { Console.WriteLine("viewer: " + ex.Message); }
            // Success is judged only by the file existing under KYSO in the current directory, so
            // a file left by an earlier run also reads as signed.
            string signedPdf = Path.Combine(Directory.GetCurrentDirectory(), "KYSO", a[1] + "_Sign.pdf");
            Console.WriteLine(File.Exists(signedPdf) ? "signed: " + signedPdf : "not signed");
        }

        [Job("sign-report", "<manv> <ma> <text>: 005 ClsKySo.ExportToPdf exports a report to KYSO/unSigned_N.pdf and signs it into KYSO/Signed_N.pdf")]
        static void SignReport(string[] a)
        {
            Stubs();
            var report = new XtraReport();
            var detail = new DetailBand();
            // A one-band report holding a single label with the third argument, or the default
            // heading.
            detail.Controls.Add(new XRLabel { Text = Arg(a, 2, "Phiếu kết quả"), WidthF = 500, HeightF = 30 });
            report.Bands.Add(detail);
            try { ClsKySo.ExportToPdf(report, a[0], a[1]); }
            catch (System.ComponentModel.Win32Exception ex) { Console.WriteLine("viewer: " + ex.Message); }
            // Lists the two most recently written files in the KYSO folder beside the executable,
            // newest first. If the folder does not exist, GetFiles throws.
            foreach (var f in Directory.GetFiles(Path.Combine(System.Windows.Forms.Application.StartupPath, "KYSO")).OrderBy(File.GetLastWriteTime).Reverse().Take(2))
                Console.WriteLine(f + " " + new FileInfo(f).Length + " bytes");
        }

        [Job("cts", "<manv> [in.pdf out.pdf]: 009 CallAPI: has the staff member a signing token (cks.url)? with files, signs in.pdf into out.pdf")]
        static void Cts(string[] a)
        {
            Stubs();
            // cks.url is read through ClsThamSo; the first CTS overload takes only the staff code
            // and that URL, and its answer is printed as is.
            string url = LibraryApp.ClsThamSo.GetThamSo("cks.url");
            var api = new CallAPI();
            Console.WriteLine("token: " + api.CTS(a[0], url));
            // With fewer than three arguments the job stops after the token check.
            if (a.Length < 3) return;
            // Sends the file name without extension and the file's bytes as base64. An answer
            // containing "error" anywhere is printed; any other answer is decoded from base64 and
            // written, so a reply that is not base64 throws FormatException.
            string answer = api.CTS(a[0], Path.GetFileNameWithoutExtension(a[1]), Convert.ToBase64String(File.ReadAllBytes(a[1])), url);
            if (answer.Contains("error")) { Console.WriteLine(answer); return; }
            File.WriteAllBytes(a[2], Convert.FromBase64String(answer));
            Console.WriteLine("signed: " + a[2]);
        }

        static MSHSegment Msh(string code, string trigger)
        {
            // The timestamp uses yyyyMMddHHmmss, Structure joins code and trigger (e.g. ORU_R01),
            // and the control id appends the tick count, so messages built at different instants
            // get different ids.
            return new MSHSegment { SendingApp = "HIS", SendingFacility = "APPHIS", DateTime = DateTime.Now.ToString("yyyyMMddHHmmss"), MessageCode = code, TriggerEvent = trigger, Structure = code + "_" + trigger, MessageControlId = code + DateTime.Now.Ticks };
        }

        static string Oru(string order, string text, string conclusion)
        {
            // Puts the order number in both ORC and OBR and adds two OBX: SetId 1 carries the
            // result text and SetId 2 the conclusion, which is what ParseOBXSegments reads back in
            // the hl7 job.
            return HL7Builder.BuildORU(Msh("ORU", "R01"), new PIDSegment { PatientId = "KB1", PatientCode = "BN1", PatientName = "NGUYEN VAN A" }, new PV1Segment(), new IN1Segment(),
                new ORCSegment { OrderNumber = order }, new OBRSegment { OrderNumber = order, ServiceCode = "SA01", ServiceName = "Siêu âm bụng", ReportingDoctorCode = "BS2", ReportingDoctorName = "Trần Thị B" },
                new List<OBXSegment> { new OBXSegment { SetId = 1, ObservationId = "1^ResultText^L", Value = text }, new OBXSegment { SetId = 2, ObservationId = "2^Conclusion^L", Value = conclusion } });
        }

        [Job("hl7", "<order>: 005 HL7Builder/HL7Parser: builds an OMI and an ORU and reads the ORU's OBX back")]
        static void Hl7(string[] a)
        {
            string omi = HL7Builder.BuildOMI(Msh("OMI", "O23"), new PIDSegment { PatientId = "KB1", PatientCode = "BN1", PatientName = "NGUYEN VAN A" }, new PV1Segment(), new IN1Segment(),
                new ORCSegment { OrderNumber = a[0] }, new List<OBRSegment> { OBRSegment.BuildForOMI(a[0], "SA01", "Siêu âm bụng", "US", "BS1", "Lê Văn C", "K01", "Khoa khám") });
            // HL7 ends segments with carriage returns; turning them into newlines puts each
            // segment on its own console line.
            Console.WriteLine(omi.Replace("\r", "\n"));
            string oru = Oru(a[0], "Gan to", "Gan nhiễm mỡ");
            Console.WriteLine(oru.Replace("\r", "\n"));
            foreach (var obx in HL7Parser.ParseOBXSegments(oru)) Console.WriteLine("OBX " + obx.Type + " = " + obx.Value);
        }

        [Job("pacs-link", "<order> <service>: 005 PacsHelper: the image viewer link (appSettings PacsViewImgsServer)")]
        static void PacsLink(string[] a) { Console.WriteLine(PacsHelper.GenerateImageLink(a[0], a[1])); }

        [Job("savina", "<order> [text conclusion]: 005 SavinaPACS: sends the result (ORU) when given, then fetches it")]
        static void Savina(string[] a)
        {
            // The client is built on the StubServer's savina path with facility code BV01.
            var pacs = new SavinaPACS(Stubs() + "savina", "BV01");
            // The ORU is sent only when both text and conclusion are given, and the HTTP status is
            // printed as its number, e.g. 200.
            if (a.Length > 2) Console.WriteLine("oru: " + (int)pacs.SendORU(Oru(a[0], a[1], a[2])).StatusCode);
            string text = "", conclusion = "", proposal = "", url = "";
            Console.WriteLine("exists: " + pacs.CheckResultExists("BN1", "KB1", "NGUYEN VAN A", a[0], "SA01", "Siêu âm bụng"));
            // Text, conclusion, proposal and url come back by ref, starting from empty strings;
            // only text and conclusion are printed.
            pacs.GetResultFromPACS("BN1", "KB1", "NGUYEN VAN A", a[0], ref text, ref conclusion, ref proposal, ref url, "SA01", "Siêu âm bụng");
            Console.WriteLine("text: " + text + "\nconclusion: " + conclusion);
        }

        [Job("tamphuc", "<his-accno> [text conclusion]: 005 TamPhucPACS (ip_server_pacs, ha.secret_key, ha.server_link_viewer): order, status, result, report, viewer link")]
        static void TamPhuc(string[] a)
        {
            Stubs();
            var pacs = new TamPhucPACS();
            string omi = HL7Builder.BuildOMI(Msh("OMI", "O23"), new PIDSegment { PatientId = "KB1", PatientCode = "BN1", PatientName = "NGUYEN VAN A" }, new PV1Segment(), new IN1Segment(),
                new ORCSegment { OrderNumber = a[0] }, new List<OBRSegment> { OBRSegment.BuildForOMI(a[0], "SA01", "Siêu âm bụng", pacs.getModality("SA"), "BS1", "Lê Văn C", "K01", "Khoa khám") });
            Console.WriteLine("order: " + pacs.ProcessOrder(pacs.URL, omi) + " " + pacs.getString);
            // ProcessOrder leaves its reply in getString, which is kept as ris and reused as the
            // key for the status, the report and both links.
            string ris = pacs.getString;
            Console.WriteLine("status: " + pacs.CheckKetQua(ris));
            // After a result is sent the status is read again, so it can be compared with the one
            // printed just before.
            if (a.Length > 2) Console.WriteLine("result: " + pacs.sendResult(pacs.URL, Oru(a[0], a[1], a[2])) + ", status " + pacs.CheckKetQua(ris));
            var report = pacs.GetkKetQuaReport(ris);
            // Keys are sorted so the report fields print in a stable order.
            foreach (var key in report.Keys.Cast<string>().OrderBy(k => k)) Console.WriteLine("  " + key + " = " + report[key]);
            // ConclusionDiagnosis is turned into plain text through ClsCommon.ConvertRtfToText.
            if (report.ContainsKey("ConclusionDiagnosis")) Console.WriteLine("conclusion as text: " + new ClsCommon().ConvertRtfToText((string)report["ConclusionDiagnosis"]));
            Console.WriteLine("viewer: " + pacs.GetViewerLink(ris) + "\nportal: " + pacs.GetPatientPortalDirectLink(ris));
        }

        [Job("vinhphat", "<id>: 005 VinhPhatPACS: new order, report, fetched report and viewer link")]
        static void VinhPhat(string[] a)
        {
            string url = Stubs() + "vinhphat";
            var pacs = new VinhPhatPACS();
            Console.WriteLine("order: " + pacs.NewOrder("BN1", a[0], "NGUYEN VAN A", "Nam", "1980", "0900000000", "", "Cần Thơ", "XQ01", "X quang ngực", DateTime.Now, "Khoa khám", "NV1", "BS A", "Ho", "XQ", url, "NEW"));
            Console.WriteLine("report: " + pacs.NewReport("BN1", a[0], url, "BS2", "Trần Thị B", DateTime.Now, "Phổi sáng", "Bình thường", ""));
            string bs = "", name = "", mota = "", ketluan = "", ghichu = "", ae = "", link = "";
            DateTime ngay = DateTime.MinValue;
            int trangthai = 0;
            // Every VinhPhat call gets the URL explicitly. The report fields come back by ref,
            // starting empty and at DateTime.MinValue, so a date that was never filled prints as
            // MinValue.
            Console.WriteLine("fetched: " + pacs.GetPacsReport(a[0], url, ref bs, ref name, ref mota, ref ketluan, ref ngay, ref ghichu, ref trangthai) + " " + name + ": " + mota + " / " + ketluan + " " + ngay);
            Console.WriteLine("link: " + pacs.GetPacsLink(a[0], url, ref ae, ref link) + " " + ae + " " + link);
        }

        [Job("medpro", "<msbn>: 005 MedproPKH_API: opens a session and pushes the patient's results")]
        static void Medpro(string[] a)
        {
            var api = new MedproPKH_API(Stubs() + "medpro");
            // The token from GetToken is passed straight into SendExamResult, which hands back
            // content and log by ref.
            string token = api.GetToken("bv01", "secret"), content = "", log = "";
            var result = new ResultRequestPKH { ReturnDate = DateTime.Now.ToString("yyyy-MM-dd"), TypeName = "XN", Patient = new PatientPKH { msbn = a[0], ho = "Nguyễn Văn", ten = "An" }, Coso = new CosoPKH { macoso = "BV01" } };
            Console.WriteLine("sent: " + api.SendExamResult(token, result, ref content, ref log) + " " + content + " " + log);
        }

        [Job("lis-pdf", "<key> <matiepnhan> <sophieu> <yyyy-MM-dd>: 005 LISViewPDFApi: writes the order's result PDFs (as the LIS uploaded them) to the current folder")]
        static void LisPdf(string[] a)
        {
            var api = new LISViewPDFApi(Stubs() + "lis/", a[0]);
            // The date is parsed with the invariant culture. Each PDF is decoded from base64 and
            // written to the current folder as TenPhieuKetQuaHis plus .pdf, so two PDFs with the
            // same name overwrite each other.
            foreach (var pdf in api.ViewPDFs(a[1], a[2], DateTime.Parse(a[3], System.Globalization.CultureInfo.InvariantCulture)))
            {
                File.WriteAllBytes(pdf.TenPhieuKetQuaHis + ".pdf", Convert.FromBase64String(pdf.PdfBase64));
                Console.WriteLine("written: " + pdf.TenPhieuKetQuaHis + ".pdf");
            }
        }

        [Job("astm", "<mabn> <soid> <macls,...> [mabvbh]: 005 ClsCommon.CreateASTM_Byte: the order frame for the analyser")]
        static void Astm(string[] a)
        {
            var tests = new DataTable();
            tests.Columns.Add("macls");
            // One row per comma-separated code in a single macls column; e.g. "A,B" gives two
            // rows.
            foreach (var m in a[2].Split(',')) tests.Rows.Add(m);
            // The fourth argument, when given, replaces MaBVBH from the settings.
            byte[] bytes = new ClsCommon().CreateASTM_Byte(a[0], a[1], DateTime.Now, 1, tests, "2", "", "", "", Arg(a, 3, LibraryApp.ClsThamSo.MaBVBH));
            // Decoded with code page 1252 so each byte becomes one character. Any character below
            // 32 prints as its number in angle brackets, e.g. byte 13 appears as <13>, which makes
            // the frame's control bytes visible.
            Console.WriteLine(string.Concat(Encoding.GetEncoding(1252).GetString(bytes).Select(ch => ch < 32 ? "<" + (int)ch + ">" : ch.ToString())));
        }

        [Job("xml4750", "<ma_lk> <ma_dich_vu> <ten_chi_so> <gia_tri>: 005 ClsCommon.GetBase64_XML4750 table 4 (results) as base64, then decoded")]
        static void Xml4750(string[] a)
        {
            var dt = new DataTable();
            // Twelve string columns filled for table 4. The one row has stt 1, ma_chi_so equal to
            // ma_dich_vu, and ngay_kq as yyyyMMddHHmm of now.
            foreach (var col in new[] { "ma_lk", "stt", "ma_dich_vu", "ma_chi_so", "ten_chi_so", "gia_tri", "don_vi_do", "mo_ta", "ket_luan", "ngay_kq", "ma_bs_doc_kq", "du_phong" }) dt.Columns.Add(col);
            dt.Rows.Add(a[0], "1", a[1], a[1], a[2], a[3], "", "", "", DateTime.Now.ToString("yyyyMMddHHmm"), "", "");
            string b64 = new ClsCommon().GetBase64_XML4750(dt, 4);
            // The base64 is printed, then decoded as UTF-8 to show the XML it carries.
            Console.WriteLine(b64 + "\n" + Encoding.UTF8.GetString(Convert.FromBase64String(b64)));
        }

        [Job("dinhkem", ": 005 ClsCommon: makes the attachment database <DataBase>_dinhkem and its table psphieu01")]
        static void DinhKem(string[] a)
        {
            var c = new ClsCommon();
            // C# evaluates the concatenation left to right, so the database is created before its
            // psphieu01 table.
            Console.WriteLine("database: " + c.CreateDatabaseDinhKem() + ", table: " + c.CreateTablePhieu01DinhKem());
        }

        [Job("logo", "<out.png>: 005 ClsCommon.GetLogo: the report logo (system row logo), or the blank image")]
        static void Logo(string[] a)
        {
            var c = new ClsCommon();
            // A blank 120×60 bitmap is converted to bytes and passed to GetLogo; the first row's
            // anh column is written out unchanged.
            var logo = c.GetLogo(c.ConvertImageToByte(new System.Drawing.Bitmap(120, 60)));
            File.WriteAllBytes(a[0], (byte[])logo.Rows[0]["anh"]);
            Console.WriteLine("written: " + a[0]);
        }

        [Job("report-periods", "<maloai> [mabvbh]: 005 ClsCommon: report years (thangkt), period kinds and the report's title")]
        static void ReportPeriods(string[] a)
        {
            var c = new ClsCommon();
            Console.WriteLine("years: " + string.Join(", ", c.GetBCNam().Rows.Cast<DataRow>().Select(r => r["name"])));
            Console.WriteLine("periods: " + string.Join(", ", c.GetLoaiBaoCaoFull().Rows.Cast<DataRow>().Select(r => r["id"] + "=" + r["name"])));
            string title = "", form = "";
            // title and form come back by ref; without a second argument an empty mabvbh is
            // passed.
            c.SetTitleReport(a[0], ref title, ref form, Arg(a, 1, ""));
            Console.WriteLine("title: " + title + " (" + form + ")");
        }

        [Job("vnd", "<amount>: 005 VND.Convert: the amount in words")]
        static void Vnd(string[] a) { Console.WriteLine(VND.Convert(double.Parse(a[0], System.Globalization.CultureInfo.InvariantCulture))); }
    }
}
