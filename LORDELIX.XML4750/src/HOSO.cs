/*
 * Prints laboratory result forms for a patient visit, and sends records to an EMR file service for
 * signing or cancelling. It also offers EMR sync checks and claim-sync markers. The static side
 * starts at the Show* methods: they copy their arguments into shared static fields and then call a
 * Preview method. Preview, the per-type printers and the query helpers read those fields instead
 * of parameters, so the fields must be set before any printer runs. The instance side works on
 * HoSoInfo, which each constructor fills and then passes to Initialize. Query helpers pass their
 * tables through the static dt and dtKetQua fields, so each new query replaces the table an
 * earlier step stored there.
 */
using LORDELIX.BLLCLS;
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.ReportCLS.KetQua.XN;
using LORDELIX.ReportCLS.KetQua.XN_Xtra;
using License;
using LibraryApp;
using Newtonsoft.Json;
using OTH.ClsPostgres;
using OTH.CtrlDev;
using OTH.Entity.Enum;
using OTH.Entity.HosLabor;
using OTH.Adapter.Common;
using OTH.XForms;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using OTH.Entity.BADT;
using OTH.Common;
using NpgsqlHelper = LibraryApp.NpgsqlHelper;

namespace LORDELIX.XML4750
{
    /// <summary>
    /// Static and instance members share this type but not their state. Each static field below
    /// exists once for the whole process, and every Show* call overwrites it. HoSoInfo and fMA_LK
    /// belong to a single instance, so two HOSO objects for different records keep separate keys
    /// while the static printers still share one set of fields.
    /// </summary>
    public class HOSO
    {
        /// <summary>
        /// Both connection fields copy the ClsConnection.conn reference once, when the type is
        /// first initialised, so a later reassignment of ClsConnection.conn is not seen here.
        /// IsHoSoDaLapBA runs on con. GetScalarValue, the lab queries and the overlap check run on
        /// conn.
        /// </summary>
        private static Npgsql.NpgsqlConnection con = LibraryApp.ClsConnection.conn;
        private static Npgsql.NpgsqlConnection conn = LibraryApp.ClsConnection.conn;
        /// <summary>
        /// Like the other adapters below, it is created with the hospital code read at type
        /// initialisation, so it keeps that code for the life of the process.
        /// </summary>
        static LORDELIX.DALCLS.DataAdapter.KetQuaBenhNhanAdapter objKqBenhnhan = new LORDELIX.DALCLS.DataAdapter.KetQuaBenhNhanAdapter(LibraryApp.ClsThamSo.MaBVBH);
        /// <summary>
        /// Shared scratch table. GetKetQua, GetKetQuaPhieuChuan, GetLoaiXNDesign,
        /// GetKetQuaSinhThiet, GetKetQuaTeBaoTuCung and GetKhangSinhDo store their result here and
        /// return it. Preview's case "8" also writes filtered copies into it. After each of these
        /// calls the field points at the newest table, and RemoveEmptyCLScon reads its candidate
        /// rows from whatever table this field holds at that moment.
        /// </summary>
        static DataTable dt;
        /// <summary>
        /// Used for the result check at the start of Preview, for the order row read by
        /// InPhieuXNDesign and InphieuKetQuaNongDoCon, and for the signature image of the ordering
        /// doctor.
        /// </summary>
        static BLLCLS.PsKhamXN objPsKhamXN = new BLLCLS.PsKhamXN(LibraryApp.ClsThamSo.MaBVBH);
        /// <summary>
        /// Order row for the visit. Every InPhieuXNDesign call reloads it, and that method reads
        /// all patient and doctor parameters from it.
        /// </summary>
        static DataRow drXN;
        /// <summary>
        /// Result rows for the type being printed. ShowKqXetNghiem stores its pKetqua argument
        /// here, and Preview then reassigns the field as it loops through the types. The fixed-slot
        /// loop in InPhieuXNDesign and the dtDichVu of InPhieuKqChuanBT read this field rather than
        /// their own table parameters.
        /// </summary>
        static DataTable dtKetQua;
        /// <summary>
        /// Supplies the staff row whose chuky column provides the department stamp image in
        /// InPhieuXNDesign.
        /// </summary>
        static BLLCLS.NhanVien objNhanVien = new BLLCLS.NhanVien();
        /// <summary>
        /// Supplies the test-type lists, the grouped standard results for the second pass, the
        /// alcohol results, and the blood-gas and coagulation result groups.
        /// </summary>
        static BLLCLS.KetQuaBenhNhan objKQBN = new BLLCLS.KetQuaBenhNhan(LibraryApp.ClsThamSo.MaBVBH);
        /// <summary>
        /// Test-type rows carrying maloai, nvthuchien and ngayxn. They drive the per-type loops of
        /// Preview and the one-form-per-row loop of InPhieuDacThu. Preview picks the query that
        /// fills them from the xn.sudungmauchuan setting and the hospital code.
        /// </summary>
        static DataTable dtLoaiXN;
        /// <summary>
        /// Hospital code captured once. Preview and the form printers compare it with fixed codes
        /// to choose hospital-specific forms and the extra blood-gas forms.
        /// </summary>
        static string mabvbh = LibraryApp.ClsThamSo.MaBVBH;
        /// <summary>
        /// The form-choice setting is read once, at type initialisation, so a changed setting only
        /// applies after the process restarts. Preview branches on "3", "6" and "8". Inside the
        /// per-type switch it also tests "0", "1", "2", "4", "5" and "7", and any value the code
        /// does not list follows the default paths traced there.
        /// </summary>
        static string sudungmauchuan = LibraryApp.ClsThamSo.GetThamSo("xn.sudungmauchuan");
        static DataSet dsPreview;
        /// <summary>
        /// Per-type configuration source. InPhieuKqChuanBT and InphieuKqChuan load its rows for the
        /// maloai they print, on every call.
        /// </summary>
        static BLLCLS.CauHinhXN objCauHinhXN = new BLLCLS.CauHinhXN(LibraryApp.ClsThamSo.MaBVBH);
        static string S_tenmay;
        static string S_Macls = "";
        /// <summary>
        /// Passed as STT to the hospital-specific forms and the blood-gas and coagulation forms.
        /// Its initial value is 0.
        /// </summary>
        static decimal S_Stt = 0;
        /// <summary>
        /// Only the 92118 form receives this value as BsChiDinh. The other hospital-specific forms,
        /// the blood-gas forms and PhieuXNChung get an empty ordering doctor.
        /// </summary>
        static string S_Bschidinh;
        static string S_ManvThuchien;
        static string S_Thangkt;
        static string S_Namkt;
        static string S_Maloai;
        static string S_IDCobas;
        static string S_Taikhoanin;

        static string S_TenSYT;
        static string S_TenBV;
        static string S_Dienthoai;
        static string S_Mabv;
        static string S_NVThuchien;
        static string S_Noigt;
        /// <summary>
        /// Order date set by ShowKqXetNghiem. Every lab query and form here uses it as the ngaykcb
        /// key, so results that belong to other dates of the same visit are not printed.
        /// </summary>
        static DateTime S_Ngaychidinh;
        /// <summary>
        /// Execution date of the type row being printed, parsed from ngayxn in Preview's loops. The
        /// BT and standard forms receive it only through their constructors, which is why those two
        /// forms are rebuilt on each call.
        /// </summary>
        static DateTime S_Ngaythuchien;
        static Hashtable dtPara;
        /// <summary>
        /// Owner window for every dialog opened by the static printers. Each Show* entry point
        /// replaces it, so dialogs from the latest call are parented to the latest form.
        /// </summary>
        static Form frm;
        /// <summary>
        /// Record keys (mabn, makb, maba) for the lab-result path that ShowKqXetNghiem starts. The
        /// biopsy and cytology paths use S_EXetnghiem instead and do not change this field.
        /// </summary>
        static OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo S_HoSoInfo;
        /// <summary>
        /// Test entity for the biopsy, form-27 and cervical cytology paths. Its nested Benhnhan and
        /// Nhanvien data fill the printed patient and doctor headers.
        /// </summary>
        static OTH.Entity.HosLabor.EXetnghiem S_EXetnghiem;
        static HOSO S_HOSO;
        /// <summary>
        /// Cached form instances. A form is created again when its field is null or the previous
        /// instance was disposed. PhieuXNChung, the hospital-specific forms and the blood-gas forms
        /// reuse a live instance, while the BT and standard forms are disposed and replaced on each
        /// call.
        /// </summary>
        static FrmRptPhieuXN frmRptPhieuXN;
        static FrmRptPhieuXNChuan frmRptPhieuXNChuan;
        static FrmRptXetNghiemKhiMau objFrmRptXetNghiemKhiMau;
        static FrmRptXetNghiemKhiMau objFrmRptXetNghiemTQ_TCK;
        static FrmRptPhieuXNNgang obFrmRptPhieuXNNgang;
        static FrmRptPhieuXNChuanBT objFrmRptPhieuXNChuanBT;
        static FrmRptKetXetNghiem_BM01_PhuSanPritaTro objFrmRptKetXetNghiem_BM01_PhuSanPritaTro;
        static FrmRptKetXetNghiem_94058_30_04_LanriZo objFrmRptKetXetNghiem_94058_30_04_LanriZo;
        static FrmRptKetXetNghiem_92004_DKTP_PritaTro objFrmRptKetXetNghiem_92004_DKTP_PritaTro;
        /// <summary>
        /// Passed unchanged to the CamIn property of every form opened from this class. Its default
        /// value is false.
        /// </summary>
        static bool CamIn;
        /// <summary>
        /// Printed in place of the patient name when LicSupport.bNOTCHECK_LICENSED is true, in both
        /// the alcohol form and the designed forms.
        /// </summary>
        static string strLic = "**PHIÊN BẢN KHÔNG HỖ TRỢ**";
        static readonly object _lockObject = new object();

        /// <summary>
        /// Exports the report to PDF, sends it to the EMR service for signing or cancelling, logs
        /// the attempt, and shows the signed PDF. It returns false when EMR is not configured or
        /// the type codes are empty. Every failure is rethrown as a plain Exception that carries
        /// only the message.
        /// </summary>
        public  bool KySoEMR(DevExpress.XtraReports.UI.XtraReport rptIn, string pModule, string pTaiKhoan)
        {
            try
            {
                // CheckBADT only needs the option chain and a user name. When it fails, the method
                // returns false through the else branch without exporting the report or contacting
                // the service.
                if (CheckBADT())
                {
                    // Nhận ModelView là HoSoInfo
                    // Tên hồ sơ được ký
                    string fileDocTypeCode = HoSoInfo.LoaiPhieu.ToString();// mã loại tài liệu cần ký là mã loại phiếu được định nghĩa

                    // Read from the logged-in account before any request is built. It becomes the
                    // signer when HoSoInfo.SigntoryCode is null, and it is also sent as UserCode
                    // and written to the sign log. An empty SigntoryCode is not null, so it is
                    // sent as is.
                    string maNV = GetManvByTaikhoanlv();                   // nhân viên được ký

                    // The document type code is read by reflection: the property on pg_express
                    // whose name matches the LoaiPhieu text. Renaming a LoaiPhieu member therefore
                    // also requires a property of the same name on pg_express.
                    string ma_loaiHS = optionBADT.DHS.pg_express?.GetType()?.GetProperty(fileDocTypeCode)?.GetValue(optionBADT.DHS.pg_express, null)?.ToString();

                    // Signing stops when either code is an empty string. A null ma_loaiHS (no
                    // property on pg_express with the name of LoaiPhieu) is not caught here and
                    // goes into the request as null.
                    if (fileDocTypeCode == "" || ma_loaiHS == "")
                        return false;

                    // Export pdf
                    using (var ms = new MemoryStream())
                    {
                        // The whole report is rendered to PDF in memory. ToArray returns the
                        // stream's bytes, and those bytes travel in FileBytes of the request for
                        // both the sign and the cancel call.
                        rptIn.ExportToPdf(ms);
                        var pdfBytes = ms.ToArray();

                        // ký file ký điện tử
                        var emr = new EmrFileProcessingService(optionBADT.DHS.pg_express.EMR_URL + "/server/his-server");

                        // gán request data
                        var fileProcessingRequest = new EmrFileProcessingService.FileProcessingRequest
                        {
                            Username = optionBADT.DHS.pg_express.EMR_USERNAME??"",
                            Password = optionBADT.DHS.pg_express.EMR_PASSWORD ?? "",
                            HospitalCode = "DHS",
                            PatientCode = HoSoInfo.mabn??"",
                            AdmissionCode = HoSoInfo.makb??"",                             //mã tiếp nhận
                            DepartmentCode = "30",
                            SignatoryCode = (HoSoInfo.SigntoryCode == null
                            ? maNV
                            : HoSoInfo.SigntoryCode) ?? "",
                            FileDocTypeCode = ma_loaiHS,            // mã loại tài liệu cần ký
                            JsonFileXML = "<xml></xml>",     // Format XML theo his trình ký
                            JsonCustom = "ư",
                            FileName = "EMR10002.pdf",
                            FileBytes = pdfBytes             // file pdf dạng binary
                        };


                        // sửa file name để lưu lại file trên pgexpress
                        string str_fileName = $"{fileProcessingRequest.FileDocTypeCode}-{HoSoInfo.mabn}-{HoSoInfo.makb}-{HoSoInfo.maba}-{HoSoInfo.filename}.pdf";
                        // The composite name replaces the placeholder name. GetFilePath also
                        // searches by it, and it is the name written to the log. For example,
                        // ma_loaiHS "A1", mabn "001", makb "K01", a null maba and an empty
                        // filename give "A1-001-K01--.pdf", because a null value interpolates as
                        // an empty string.
                        fileProcessingRequest.FileName = str_fileName;

                        // UserCode is set before the log copy below is made, so the logged request
                        // shows it as well.
                        fileProcessingRequest.UserCode = maNV;
                        // The request is cloned through a JSON round trip so that FileBytes can be
                        // cleared for the log copy without touching the request that is still
                        // sent. Only the indented JSON without the PDF body is stored in the sign
                        // log.
                        var requestDataForLogs = Newtonsoft.Json.JsonConvert.DeserializeObject<EmrFileProcessingService.FileProcessingRequest>(Newtonsoft.Json.JsonConvert.SerializeObject(fileProcessingRequest));
                        requestDataForLogs.FileBytes = null;
                        string request_data = Newtonsoft.Json.JsonConvert.SerializeObject(requestDataForLogs, Newtonsoft.Json.Formatting.Indented);
                        // Stays empty on the cancel path, so the cancel log records no file path.
                        string path = "";

                        // nếu là huỷ ký số => call api huỷ luôn
                        if (HoSoInfo.mabattconbh2 == "Hủy ký số")
                        {
                            // A cancel needs no login and no stored path. The same request object,
                            // PDF bytes included, is sent, and the log entry with action HUYKY
                            // follows right away. Nothing is shown to the user on this path.
                            emr.SendCancelFileSignCode(fileProcessingRequest);
                            HOSODataAccess.InsertSignLog(HoSoInfo, pModule, fileDocTypeCode, "HUYKY", pTaiKhoan, maNV, path, "", ma_loaiHS, request_data, str_fileName);
                            return true;
                        }


                        // khởi tạo kết quả trả về khi gọi api
                        string base64_document = "";
                        // Login uses the same credentials that the request carries. Its return
                        // value becomes the username argument of ProcessEmrFile and of both
                        // GetFileBase64 variants below.
                        string username = emr.Login(fileProcessingRequest.Username, fileProcessingRequest.Password);

                        // lấy path theo tên hồ sơ, tên loại hồ sơ và tên file name
                        path = HOSODataAccess.GetFilePath(HoSoInfo, fileDocTypeCode, str_fileName);

                        // Empty by default, so the final log entry has no response text when a
                        // stored path was found and the create call was skipped.
                        string responseDataForLogs = "";
                        // An empty path means no stored file was found for this record, type and
                        // file name, so a new sign request is created. A non-empty path skips the
                        // create call, and responseDataForLogs stays empty in the log.
                        if (path == "")
                        {
                            try
                            {
                                // gọi api create request ký số => kiểm tra xem lập hồ sơ chưa => nếu có rồi thì return về đường dẫn file
                                EmrFileProcessingService.FileSignResponse res = emr.ProcessEmrFile(fileProcessingRequest, username);

                                // This FilePath can also hold the marker text handled further
                                // down. In that case the file is fetched by the request fields
                                // instead of by path.
                                path = res.FilePath;
                                responseDataForLogs = Newtonsoft.Json.JsonConvert.SerializeObject(res, Newtonsoft.Json.Formatting.Indented);

                                // SignStatus 1 only tells the user that signing is already in
                                // progress. The method then goes on to fetch, log and display the
                                // file as in the other cases.
                                if (res.SignStatus == 1)
                                {
                                    MsgBoxAdv.Information("Hồ sơ đang được trình ký!");
                                }

                            }
                            catch (Exception ex)
                            {
                                // The failure is logged with the exception text before it is
                                // rethrown. Only the message is carried on, so callers lose the
                                // original exception type and stack trace.
                                HOSODataAccess.InsertSignLog(HoSoInfo, pModule, fileDocTypeCode, "KY", pTaiKhoan, maNV, path, ex.ToString(), ma_loaiHS, request_data, str_fileName);
                                throw new Exception(ex.Message);
                            }
                        }


                        // This exact text in path is handled as a marker rather than a file path.
                        // In that case the file is fetched by the request fields instead of by
                        // path.
                        if (path == "Hồ sơ đã được trình ký")
                            base64_document = emr.GetFileBase64(username, fileProcessingRequest);
                        else
                            base64_document = emr.GetFileBase64(username, path);

                        // Only a non-empty result is checked here. An empty result reaches
                        // Convert.FromBase64String, which turns "" into an empty byte array for
                        // the viewer.
                        if (!string.IsNullOrEmpty(base64_document))
                        {
                            // A non-empty result that starts with "Response:" (any letter case) is
                            // an error text, not base64. Throwing here keeps
                            // Convert.FromBase64String below from failing with a format error that
                            // would hide the server's message.
                            if (base64_document.StartsWith("Response:", StringComparison.OrdinalIgnoreCase))
                            {
                                throw new Exception($"Không thể lấy được base64 file cần ký: {base64_document}");
                            }
                        }

                        // The KY log entry is written only when the flow reaches this point, after
                        // the base64 text was fetched and checked. Errors from GetFileBase64 or
                        // from the "Response:" check go to the outer catch without a log entry.
                        HOSODataAccess.InsertSignLog(HoSoInfo, pModule, fileDocTypeCode, "KY", pTaiKhoan, maNV, path, responseDataForLogs, ma_loaiHS, request_data, str_fileName);


                        // Hiển thị ra giao diện PDFViewer
                        OTH.XForms.Common.XFrmPdfViewer ObjFormPdf = new OTH.XForms.Common.XFrmPdfViewer(Convert.FromBase64String(base64_document), fileProcessingRequest.FileDocTypeCode);
                        // The viewer is shown through its invoke action, and the wait indicator is
                        // closed first. Without that step the wait screen stays on top of the
                        // modal dialog.
                        ObjFormPdf.SetInvokeAction(() =>
                        {
                            XWait.nowait();
                            ObjFormPdf.ShowDialog();
                        });

                        // true means the file was fetched and handed to the viewer. A record whose
                        // signing is still in progress also ends here.
                        return true;
                    }

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // The rethrow keeps only the message, so the type and stack trace of the original
                // exception are lost here.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Signs or cancels one treatment-sheet entry, identified by iddienbien, through the
        /// treatment-process endpoints. It returns true on success, and false when EMR is off, when
        /// the server reports the sheet as already cancelled or not found, or when no file content
        /// comes back.
        /// </summary>
        public  bool KySoToDieuTri(string iddienbien, string pModule)
        {
            // Both endpoints are relative paths passed to SignTreatmentProcess as its last
            // argument. They choose between signing the treatment sheet and cancelling its
            // signature.
            string urlFunctionSign = "/api/Connect/SignTreatmentProcess";
            string urlFunctionCancel = "/api/Connect/SignCancelTreatmentProcess";
            try
            {
                if (CheckBADT())
                {
                    // Nhận ModelView là HoSoInfo
                    // Tên hồ sơ được ký
                    string username = OTH.Adapter.CommonHis.LoginHis.taikhoanlv;
                    // Sent as EmpCode in the request and logged as the staff code.
                    string maNV = GetManvByTaikhoanlv();                   // nhân viên được ký
                    string fileDocTypeCode = HoSoInfo.LoaiPhieu.ToString();// mã loại tài liệu cần ký là mã loại phiếu được định nghĩa

                    var emr = new EmrFileProcessingService(optionBADT.DHS.pg_express.EMR_URL + "/server/his-server");

                    // No PDF is sent here. The server is asked to sign the sheet identified by
                    // TPCode together with the visit, patient and record keys. The fixed Reason
                    // text is sent on sign requests as well as on cancels.
                    EmrFileProcessingService.FileProcessingRequest fileProcessingRequest = new EmrFileProcessingService.FileProcessingRequest
                    {
                        AdmissionCode = HoSoInfo.makb,
                        PatientCode = HoSoInfo.mabn,
                        MedicalRecordNo = HoSoInfo.maba,
                        TPCode = iddienbien,
                        EmpCode = maNV,
                        Reason = "Lí do huỷ",
                    };

                    // sửa file name để lưu lại file trên pgexpress
                    string str_fileName = $"{iddienbien}-{HoSoInfo.mabn}-{HoSoInfo.makb}-{HoSoInfo.maba}-{HoSoInfo.filename}.pdf";
                    // The request holds no file bytes, so it is logged as it is, without the
                    // clone-and-clear step that KySoEMR uses.
                    string requestDataForLogs = Newtonsoft.Json.JsonConvert.SerializeObject(fileProcessingRequest, Newtonsoft.Json.Formatting.Indented);
                    string path = "";
                    string responseDataForLogs = "";
                    // This login uses the configured EMR account, not the HIS account held in
                    // username. The HIS account is only written to the sign log.
                    string username2 = emr.Login(optionBADT.DHS.pg_express.EMR_USERNAME, optionBADT.DHS.pg_express.EMR_PASSWORD);
                    // nếu là huỷ ký số => call api huỷ luôn
                    if (HoSoInfo.mabattconbh2 == "Hủy ký số")
                    {
                        // Only Data of the cancel result is examined. The other fields of the
                        // response are not read.
                        EmrFileProcessingService.FileSignTreatmentProcess res = emr.SignTreatmentProcess(fileProcessingRequest, username2, Method.POST, urlFunctionCancel);
                        // During a cancel, an empty Data means nothing was logged, but the method
                        // still returns true. The two quoted texts (the JSON string form, with
                        // quotes included) are server answers that stop the flow with a warning.
                        if (res.Data != "")
                        {
                            if (res.Data.ToString() == "\"File đã được huỷ\"" || res.Data.ToString() == "\"Không tìm thấy tờ điều trị\"")
                            {
                                MsgBoxAdv.Warning(res.Data);
                                return false;
                            }
                            // Both the form-type argument and the document-type argument of this
                            // log call carry the LoaiPhieu text. No pg_express lookup happens in
                            // this method.
                            HOSODataAccess.InsertSignLog(HoSoInfo, pModule, HoSoInfo.LoaiPhieu.ToString(), "HUYKY", username, maNV, path, "", fileDocTypeCode, requestDataForLogs, str_fileName);
                        }

                        return true;
                    }

                    // The lookup uses the fixed SoDieuTriTong type rather than LoaiPhieu, so every
                    // treatment-sheet file is found under that one type.
                    path = HOSODataAccess.GetFilePath(HoSoInfo, LoaiPhieuKySoEnum.SoDieuTriTong.toVString(), str_fileName);
                    // An empty stored path triggers the sign call. Otherwise the stored path is
                    // used directly and responseDataForLogs stays empty.
                    if (path == "")
                    {
                        try
                        {
                            EmrFileProcessingService.FileSignTreatmentProcess res = emr.SignTreatmentProcess(fileProcessingRequest, username2, Method.POST, urlFunctionSign);
                            if (res.Data.ToString() == "\"File đã được huỷ\"" || res.Data.ToString() == "\"Không tìm thấy tờ điều trị\"")
                            {
                                MsgBoxAdv.Warning(res.Data);
                                return false;
                            }
                            responseDataForLogs = Newtonsoft.Json.JsonConvert.SerializeObject(res, Newtonsoft.Json.Formatting.Indented);
                            // Data is kept in path only to test whether it is empty. When it is
                            // empty, path stays empty and GetFileBase64 below is called with an
                            // empty path.
                            path = res.Data;
                            // A non-empty Data from the sign call only says the call succeeded.
                            // The real file path is then loaded separately by iddienbien.
                            if (path != "")
                            {
                                path = emr.LoadFilePathTreatmentProcess(username2, iddienbien);
                            }
                            

                        }
                        catch (Exception ex)
                        {
                            // The failure log carries the response text only if serialisation had
                            // already happened. Unlike KySoEMR, no exception text is stored in the
                            // log.
                            HOSODataAccess.InsertSignLog(HoSoInfo, pModule, HoSoInfo.LoaiPhieu.ToString(), "KY", username, maNV, path, responseDataForLogs, fileDocTypeCode, requestDataForLogs, str_fileName);
                            throw ex;
                        }
                    }


                    // The download uses the EMR login result, not the HIS account, as its user
                    // argument.
                    string base64_document = emr.GetFileBase64(username2, path);
                    // The log entry and the viewer are only produced when base64 content came
                    // back. An empty result returns false without writing a "KY" log.
                    if (base64_document != "")
                    {
                        HOSODataAccess.InsertSignLog(HoSoInfo, pModule, HoSoInfo.LoaiPhieu.ToString(), "KY", username, maNV, path, responseDataForLogs, fileDocTypeCode, requestDataForLogs, str_fileName);
                        // Hiển thị ra giao diện PDFViewer
                        OTH.XForms.Common.XFrmPdfViewer ObjFormPdf = new OTH.XForms.Common.XFrmPdfViewer(Convert.FromBase64String(base64_document));
                        ObjFormPdf.SetInvokeAction(() =>
                        {
                            XWait.nowait();
                            ObjFormPdf.ShowDialog();
                        });

                        return true;
                    }
                    return false;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads the shared EMR option on every access. Callers that cache it would not see changes
        /// to HisObj.OptionBADT.
        /// </summary>
        private OTH.Entity.BADT.Option optionBADT
        {
            get { return OTH.Adapter.Common.HisObj.OptionBADT; }
        }

        /// <summary>
        /// Looks up the staff code of the logged-in HIS account. Both signing methods use it as the
        /// signer code and as the staff code in the sign log.
        /// </summary>
        private string GetManvByTaikhoanlv()
        {
            try
            {
                // A null account name is bound as "", which matches no staff row, so the method
                // returns "".
                object[,] param = {
                    {"taikhoan", OTH.Adapter.CommonHis.LoginHis.taikhoanlv ?? ""},
                };
                // The staff code comes from the login account name. An unknown account gives ""
                // rather than null.
                return GetScalarValue("SELECT manv FROM current.dmnhanvien WHERE taikhoan = :taikhoan;", param)?.ToString() ?? "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query returns no table or no
        /// rows. Callers tell "no row" (null) apart from a DB NULL, which comes back as DBNull.
        /// </summary>
        private static object GetScalarValue(string sql, object[,] param)
        {
            // Runs on the shared conn connection and binds the parameters by name from the
            // two-column array.
            DataTable table = LibraryApp.NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, LibraryApp.CreateParameters.ParamArray(param));
            return (table != null && table.Rows.Count > 0) ? table.Rows[0][0] : null;
        }

        /// <summary>
        /// EMR counts as enabled only when the whole option chain exists and EMR_USERNAME is not
        /// empty. The password is not checked here, unlike the check* methods further down, which
        /// test both fields.
        /// </summary>
        public bool CheckBADT()
        {
            // The chain is tested left to right, so each IsNotNull check guards the member access
            // that follows it.
            if (optionBADT.IsNotNull() && optionBADT.DHS.IsNotNull() && optionBADT.DHS.pg_express.IsNotNull() && optionBADT.DHS.pg_express.EMR_USERNAME.IsNotEmpty())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Every path returns false, so callers currently always get false.
        /// </summary>
        public bool BADT_CHECK_MA_GIUONG_RAVIEN()
        {
            if (!CheckBADT()) return false;
            return false;
        }

        /// <summary>
        /// Hiển thị cảnh báo bệnh nhân đã lập bệnh án
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <returns></returns>
        public static bool IsHoSoDaLapBA(string mabn, string makb)
        {
            try
            {
                // The warning mode comes from the BK6556 option. Only CHAN blocks the action
                // outright, and any other mode asks the user.
                var option = OTH.Adapter.Common.HisObj.OptionBK6556;
                // Looks for an inpatient admission of the same patient and visit with namvien = 1.
                // It joins the admitting staff and the department only to build the message text.
                string strSql = @"select maba, manvvv, nv.holot ||' '|| nv.ten as tennv, dv.tendv, to_char(nt.ngayvv,'DD/MM/YYYY HH24:MI') as ngayvv
                            from current.bnnoitru nt
                                left join current.dmnhanvien nv on nv.manv = nt.manvvv
                                left join current.dmdonvi dv on dv.madv = nt.madv
                            where mabn = :mabn
                                and makb = :makb
                                and namvien = 1";
                object[,] param = {
                    {"mabn", mabn ?? ""},
                    {"makb", makb ?? ""},
                };

                // When no matching admission exists, kq stays true and the caller may continue.
                bool kq = true;
                var dt = LibraryApp.NpgsqlHelper.ExecuteDataTable(con, System.Data.CommandType.Text, strSql, LibraryApp.CreateParameters.ParamArray(param));
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (option.CanhBaoBenhNhanDaLapBA == OTH.Entity.HosBHXH.EBKChiPhiKCB.Option.v_CanhBaoBenhNhanDaLapBA.CHAN)
                    {
                        // Only the first admission row is shown. A null column prints as empty
                        // text.
                        MsgBoxAdv.Warning("Bệnh nhân đã được " + dt.Rows[0]["tennv"]?.ToString() + " xử trí nhập viện : \n - Mã bệnh án : " + dt.Rows[0]["maba"]?.ToString() + "\n - Tại : " + dt.Rows[0]["tendv"]?.ToString() + "\n - Lúc : " + dt.Rows[0]["ngayvv"]?.ToString() + "\n\nVui lòng chuyển chi phí vào nội trú!");
                        kq = false;
                    }
                    else
                    {
                        // Confirm returns the user's answer, so kq is true only when the user
                        // agrees to continue with the outpatient form.
                        kq = MsgBoxAdv.Confirm("Bệnh nhân đã được " + dt.Rows[0]["tennv"]?.ToString() + " xử trí nhập viện : \n - Mã bệnh án : " + dt.Rows[0]["maba"]?.ToString() + "\n - Tại : " + dt.Rows[0]["tendv"]?.ToString() + "\n - Lúc : " + dt.Rows[0]["ngayvv"]?.ToString() + "\n\nBạn có muốn tiếp tục in phiếu kết thúc khám bệnh ngoại trú ?");
                    }

                }
                return kq;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Show Phiếu kết quả Xét nghiệm
        /// </summary>
        public static void ShowKqXetNghiem(OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo hoSoInfo, DateTime ngaychidinh, string thangkt, string namkt, Form frmParent, string userin, DataTable pKetqua = null)
        {
            // All arguments go into static fields before Preview runs, because Preview and the
            // printers below take no parameters and read only these fields.
            S_HoSoInfo = hoSoInfo;
            S_Ngaychidinh = ngaychidinh;
            frm = frmParent;
            S_Taikhoanin = userin;
            S_Thangkt = thangkt;
            S_Namkt = namkt;
            dtKetQua = pKetqua;
            Preview();
        }

        /// <summary>
        /// Show kết quả sinh thiết
        /// </summary>
        /// <param name="xetnghiemInfo"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="userin"></param>
        /// <param name="isKetqua"></param>
        public static void ShowKqXetNghiemSinhThiet(OTH.Entity.HosLabor.EXetnghiem xetnghiemInfo, string thangkt, string namkt, Form frmParent, string userin, bool isKetqua)
        {
            // Only the test-entity fields are set here. S_HoSoInfo and S_Ngaychidinh keep whatever
            // an earlier ShowKqXetNghiem call left in them.
            S_EXetnghiem = xetnghiemInfo;
            frm = frmParent;
            S_Taikhoanin = userin;
            S_Thangkt = thangkt;
            S_Namkt = namkt;
            // isKetqua chooses between the request form (false) and the result form with images
            // (true).
            PreviewSinhthiet(isKetqua);
        }

        /// <summary>
        /// Show kết quả Tế bào tử cung
        /// </summary>
        /// <param name="xetnghiemInfo"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="frmParent"></param>
        /// <param name="userin"></param>
        /// <param name="isKetqua"></param>
        public static void ShowKqXetNghiemTeBaoTuCung(OTH.Entity.HosLabor.EXetnghiem xetnghiemInfo, string thangkt, string namkt, Form frmParent, string userin, bool isKetqua)
        {
            S_EXetnghiem = xetnghiemInfo;
            frm = frmParent;
            S_Taikhoanin = userin;
            S_Thangkt = thangkt;
            S_Namkt = namkt;
            // isKetqua chooses between the cytology request form and the result form, which needs
            // a recorded manv_th.
            PreviewTeBaoTuCung(isKetqua);
        }

        /// <summary>
        /// Show kết quả Mẫu số 27 - Sinh thiết
        /// </summary>
        /// <param name="xetnghiemInfo"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="frmParent"></param>
        /// <param name="userin"></param>
        public static void ShowKqXetNghiemSinhThiet_MS27(OTH.Entity.HosLabor.EXetnghiem xetnghiemInfo, string thangkt, string namkt, Form frmParent, string userin)
        {
            S_EXetnghiem = xetnghiemInfo;
            frm = frmParent;
            S_Taikhoanin = userin;
            S_Thangkt = thangkt;
            S_Namkt = namkt;
            // No table is passed, so PreviewSinhthiet_Ketqua loads the result itself from
            // S_EXetnghiem and the stored month and year.
            PreviewSinhthiet_Ketqua();
        }

        /// <summary>
        /// Chooses which lab forms to print from the xn.sudungmauchuan setting and the hospital
        /// code. It stops with an info message when there is no result or order. Errors are shown
        /// to the user and not rethrown.
        /// </summary>
        private static void Preview()
        {
            try
            {
                // CheckKetQua receives the visit, the order date and an empty fourth argument. A
                // false result ends the preview before any type list is read.
                if (!objPsKhamXN.CheckKetQua(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, ""))
                {
                    XMsgBox.Info("Bệnh nhân này chưa có kết quả xét nghiệm hoặc không có chỉ định xét nghiệm!");
                    return;
                }

                // Setting "8" selects the designed forms, which are grouped by type, printed from
                // the fixed-slot query, and then printed as general forms per type. The three
                // hospital codes below always use the hospital-specific forms unless the setting
                // is "8".
                if (sudungmauchuan == "8")
                    dtLoaiXN = GetLoaiXNDesign(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, "");
                else
                {
                    if (mabvbh.Trim().Equals("92118") || mabvbh.Trim().Equals("94058") || mabvbh.Trim().Equals("92004"))
                    {
                        // For these hospitals the type list is always read with template mode "0",
                        // whatever the setting says.
                        dtLoaiXN = objKQBN.GetLoaiXN_ThucHien(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, "0", S_tenmay);
                    }
                    else
                    {
                        dtLoaiXN = objKQBN.GetLoaiXN_ThucHien(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, sudungmauchuan, S_tenmay);
                    }
                }

                // Read once per preview, and every form printed in this call gets this value. The
                // query is grouped by idcobas, and only the first row read is used.
                S_IDCobas = GetIDCobas(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh);

                // This hospital code also gets the blood-gas and coagulation forms. They are
                // printed before, and in addition to, the normal forms chosen below.
                if (mabvbh == "87115")
                    InPhieuKhiMau();

                // This condition repeats the one used to pick dtLoaiXN. The three hospital codes
                // therefore print the template-mode "0" type list through InPhieuDacThu, and every
                // other hospital goes through the switch.
                if (sudungmauchuan != "8" && (mabvbh == "92118" || mabvbh == "94058" || mabvbh == "92004"))
                {
                    InPhieuDacThu(dtLoaiXN);
                }
                else
                {
                    switch (sudungmauchuan)
                    {
                        case "3":
                        case "6":
                            // The horizontal form is reused across previews, and only its
                            // properties are refreshed below.
                            if (obFrmRptPhieuXNNgang == null || obFrmRptPhieuXNNgang.IsDisposed)
                            {
                                obFrmRptPhieuXNNgang = new FrmRptPhieuXNNgang(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, mabvbh);
                            }

                            obFrmRptPhieuXNNgang.Mabn = S_HoSoInfo.mabn;
                            obFrmRptPhieuXNNgang.Makb = S_HoSoInfo.makb;
                            obFrmRptPhieuXNNgang.Maba = S_HoSoInfo.maba;
                            obFrmRptPhieuXNNgang.CamIn = CamIn;
                            obFrmRptPhieuXNNgang.Ngaychidinh = S_Ngaychidinh;
                            // ShowDialog is modal, so each form in this method appears only after
                            // the previous one is closed. The order of calls is the order the user
                            // sees the forms.
                            obFrmRptPhieuXNNgang.ShowDialog(frm);
                            break;

                        case "8":
                            // dtLoaiXN comes from GetLoaiXNDesign here. That query returns one row
                            // per type, performer, order date and execution date, so one type can
                            // produce several designed forms.
                            foreach (DataRow row in dtLoaiXN.Rows)
                            {
                                string maloai = row["maloai"]?.ToString() ?? "";
                                // DateTime.Parse throws on an empty ngayxn. The exception is
                                // caught by the outer handler, which stops all remaining forms.
                                S_Ngaythuchien = DateTime.Parse(row["ngayxn"]?.ToString() ?? "");
                                // With the type filter, GetKetQuaPhieuChuan returns only
                                // fixed-slot tests that have a slot number. That is the set
                                // InPhieuXNDesign places by sttphieuchuan.
                                dtKetQua = GetKetQuaPhieuChuan(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, S_Thangkt, S_Namkt, maloai);
                                // Types outside these six are not printed in this first pass.
                                if (maloai == "SH" || maloai == "HH" || maloai == "NT" || maloai == "ND" || maloai == "CM" || maloai == "VS1")
                                {
                                    InPhieuXNDesign(dtKetQua, S_Taikhoanin, maloai, frm, true);
                                }
                            }

                            // The second pass prints the non-fixed-slot results, one form per
                            // maloai. The "CON" type gets the dedicated alcohol form.
                            dtKetQua = RemoveEmptyCLScon(GetKetQua(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, ""));
                            // The grouping keeps the nvthuchien value of the first row in each
                            // maloai. Rows with different performers in the same type still share
                            // one form.
                            var maLoaiMapping = dtKetQua.AsEnumerable()
                             .GroupBy(row => row["maloai"].ToString()) // Nhóm theo key
                             .ToDictionary(group => group.Key, group => group.First().Field<string>("nvthuchien"));
                            foreach (var entry in maLoaiMapping)
                            {
                                // The copy keeps the row filter from touching dtKetQua, so the
                                // next key filters the full result set again.
                                dt = dtKetQua.Copy();
                                // The filter value is placed directly into the filter text, so a
                                // maloai that contains a quote would break the expression.
                                dt.DefaultView.RowFilter = "maloai = '" + entry.Key + "'";
                                // ToTable builds a new table that holds only the rows the filter
                                // lets through.
                                dt = dt.DefaultView.ToTable().Copy();
                                // CON ignores the filtered table, because InphieuKetQuaNongDoCon
                                // queries its own alcohol rows.
                                if (entry.Key == "CON")
                                    InphieuKetQuaNongDoCon();
                                else
                                    InPhieuXNDesign(dt, S_Taikhoanin, entry.Key, frm, false);
                            }
                            break;

                        default:
                            foreach (DataRow row in dtLoaiXN.Rows)
                            {
                                // Here ngayxn comes from the objKQBN type list. The BT and
                                // standard form constructors called below read S_Ngaythuchien.
                                S_Ngaythuchien = DateTime.Parse(row["ngayxn"]?.ToString() ?? "");

                                // Loads the fixed-slot rows of this type. The standard and BT
                                // forms receive them, while PhieuXNChung takes only the type and
                                // the performer.
                                dtKetQua = GetKetQuaPhieuChuan(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, S_Thangkt, S_Namkt, row["maloai"]?.ToString() ?? "");

                                // Null and unlisted types match no case, so this loop prints
                                // nothing for them.
                                switch (row["maloai"]?.ToString() ?? "")
                                {
                                    case "SH":
                                        // Per type and setting: "1" prints the standard fixed-slot
                                        // form, "0", "2" and "5" print the general form with
                                        // PhieuChuan 0, and any other value falls to the BT form.
                                        // ND, CM and VS1 have no fallback, so other setting values
                                        // print nothing for them.
                                        if (sudungmauchuan == "1")
                                            InphieuKqChuan(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", dtKetQua);
                                        else if (sudungmauchuan == "0" || sudungmauchuan == "2" || sudungmauchuan == "5")
                                        {
                                            PhieuXNChung(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", 0);
                                        }
                                        else
                                        {
                                            InPhieuKqChuanBT(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", dtKetQua);
                                        }

                                        break;

                                    case "SH2":
                                        if (mabvbh.Trim().Equals("92004"))
                                        {
                                            PhieuXNChung(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", 0);
                                        }
                                        break;

                                    case "HH":
                                        if (sudungmauchuan == "1")
                                            InphieuKqChuan(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", dtKetQua);
                                        else if (sudungmauchuan == "0" || sudungmauchuan == "2" || sudungmauchuan == "5")
                                        {
                                            PhieuXNChung(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", 0);
                                        }
                                        else
                                        {
                                            InPhieuKqChuanBT(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", dtKetQua);
                                        }

                                        break;

                                    case "NT":
                                        if (sudungmauchuan == "0" || sudungmauchuan == "2" || sudungmauchuan == "5")
                                        {
                                            PhieuXNChung(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", 0);
                                        }
                                        else if (sudungmauchuan == "1")
                                            InphieuKqChuan(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", dtKetQua);
                                        else
                                        {
                                            InPhieuKqChuanBT(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", dtKetQua);
                                        }

                                        break;

                                    case "ND":
                                        // For ND, CM and VS1 the standard form also handles
                                        // settings "4" and "7". SH, HH and NT send those two
                                        // settings to the BT form instead.
                                        if (sudungmauchuan == "0" || sudungmauchuan == "2" || sudungmauchuan == "5")
                                        {
                                            PhieuXNChung(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", 0);
                                        }
                                        else if (sudungmauchuan == "1" || sudungmauchuan == "4" || sudungmauchuan == "7")
                                        {
                                            dtKetQua = GetKetQuaPhieuChuan(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, S_Thangkt, S_Namkt, row["maloai"]?.ToString() ?? "");
                                            InphieuKqChuan(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", dtKetQua);
                                        }

                                        break;

                                    case "CM":
                                        if (sudungmauchuan == "0" || sudungmauchuan == "2" || sudungmauchuan == "5")
                                        {
                                            PhieuXNChung(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", 0);
                                        }
                                        else if (sudungmauchuan == "1" || sudungmauchuan == "4" || sudungmauchuan == "7")
                                            InphieuKqChuan(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", dtKetQua);

                                        break;

                                    case "VS1":
                                        if (sudungmauchuan == "0" || sudungmauchuan == "2" || sudungmauchuan == "5")
                                        {
                                            PhieuXNChung(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", 0);
                                        }
                                        else if (sudungmauchuan == "1" || sudungmauchuan == "4" || sudungmauchuan == "7")
                                            InphieuKqChuan(row["maloai"]?.ToString() ?? "", row["nvthuchien"]?.ToString() ?? "", dtKetQua);

                                        break;

                                }
                            }

                            // After the per-type loop, the standard-form types are printed again
                            // as general forms with PhieuChuan 1, but only for settings "1", "4"
                            // and "7".
                            dtKetQua = objKQBN.GetKetQuaPhieuChuan(S_HoSoInfo.mabn, S_HoSoInfo.makb, "", S_Ngaychidinh, "", "", "");
                            // objKQBN.GetKetQuaPhieuChuan is called with empty strings for its
                            // other arguments. Each type key then gets one entry whose value is
                            // the nvthuchien of its first row.
                            if (dtKetQua.Rows.Count > 0)
                            {
                                var data = dtKetQua.AsEnumerable()
                                 .GroupBy(row => row["maloai"].ToString()) // Nhóm theo key
                                 .ToDictionary(group => group.Key, group => group.First().Field<string>("nvthuchien"));
                                foreach (var entry in data)
                                {
                                    // With settings other than "1", "4" and "7", the standard
                                    // types are skipped here. CON is printed whatever the setting.
                                    if (entry.Key == "SH" || entry.Key == "SH2" || entry.Key == "HH" || entry.Key == "NT" || entry.Key == "CM" || entry.Key == "VS1" || entry.Key == "ND")
                                    {
                                        if (sudungmauchuan == "1" || sudungmauchuan == "4" || sudungmauchuan == "7")
                                            PhieuXNChung(entry.Key, entry.Value, 1);
                                    }
                                    else if (entry.Key == "CON")
                                        InphieuKetQuaNongDoCon();
                                }
                            }

                            // Whatever is left outside the listed types goes on one general form
                            // with an empty maloai. The filter runs on dtKetQua as it stands after
                            // the query above.
                            dtKetQua.DefaultView.RowFilter = "maloai NOT IN ('SH','SH2','HH','NT','CM','VS1','ND','CON')";
                            // Only the rows left by the filter remain. When none remain, the
                            // general form for other types is not printed.
                            dtKetQua = dtKetQua.DefaultView.ToTable();
                            if (dtKetQua.Rows.Count > 0)
                                PhieuXNChung("", "", 0);


                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, a date that fails to parse included, ends the whole preview after
                // showing the error. Forms shown before it are unaffected, and the types after it
                // are not printed.
                XMsgBox.Error("PHÁT SINH LỖI TRONG QUÁ TRÌNH THỰC HIỆN", ex);
            }
        }

        /// <summary>
        /// When isPhieuKetqua is false, prints the biopsy request form from S_EXetnghiem. When it
        /// is true, prints the biopsy result with up to two images. Errors are shown and not
        /// rethrown.
        /// </summary>
        private static void PreviewSinhthiet(bool isPhieuKetqua)
        {
            try
            {
                List<DevExpress.XtraReports.UI.XtraReport> lst = new List<DevExpress.XtraReports.UI.XtraReport>();
                Dictionary<DevExpress.XtraReports.UI.XtraReport, string> dict_reports = new Dictionary<DevExpress.XtraReports.UI.XtraReport, string>();
                // The request form is built only from the entity already in memory. Only the
                // result form reads the database.
                if (!isPhieuKetqua)
                {
                    // id prefers the record code and falls back to the visit code, like the id
                    // column of the result query. thuong is set to the opposite of capcuu, so
                    // exactly one of the two boxes is ticked.
                    ESinhthiet eSinhthiet = new ESinhthiet
                    {
                        id = String.IsNullOrEmpty(S_EXetnghiem.maba) ? S_EXetnghiem.makb : S_EXetnghiem.maba,
                        hotenbn = S_EXetnghiem.Benhnhan.hotenbn,
                        gioitinh = S_EXetnghiem.Benhnhan.gioitinh,
                        diachi = S_EXetnghiem.Benhnhan.diachi,
                        tuoi = S_EXetnghiem.Benhnhan.tuoi,
                        dvtuoi = S_EXetnghiem.Benhnhan.dvtuoi,
                        str_tuoi = S_EXetnghiem.Benhnhan.tuoi.ToString() + " " + S_EXetnghiem.Benhnhan.dvtuoi,
                        tenkhoadieutri = S_EXetnghiem.Benhnhan.tendv,
                        tencls = S_EXetnghiem.tencls,
                        duoclaytu = S_EXetnghiem.duoclaytu,
                        dungdichcodinh = S_EXetnghiem.dungdichcodinh,
                        ngaycodinh = S_EXetnghiem.ngaycodinh,
                        str_ngaycodinh = S_EXetnghiem.ngaycodinh.ToString("'lúc : 'HH' giờ 'mm', ngày 'dd/MM/yyyy"),
                        tomtat = S_EXetnghiem.tomtat,
                        quatrinhdieutri = S_EXetnghiem.quatrinhdieutri,
                        nhanxetdaithelaysinhthiet = S_EXetnghiem.nhanxetdaithelaysinhthiet,
                        ketqualantruoc = S_EXetnghiem.ketqualantruoc,
                        chandoanlamsang = S_EXetnghiem.chandoanlamsang,
                        tenbsdieutri = S_EXetnghiem.Nhanvien.tenbs,
                        ngaygui = S_EXetnghiem.ngaykcb,
                        str_ngaygui = S_EXetnghiem.ngaykcb.ToString("'Gửi ngày 'dd' tháng 'MM' năm 'yyyy"),
                        buong = S_EXetnghiem.Benhnhan.buong,
                        giuong = S_EXetnghiem.Benhnhan.giuong,
                        tensyt = License.LicSupport.TenSYT,
                        tenbv = License.LicSupport.TenBV,
                        thuong = !S_EXetnghiem.Benhnhan.capcuu,
                        capcuu = S_EXetnghiem.Benhnhan.capcuu,
                    };

                    // LoadReport takes the report type name as the layout ID, with the dictionary
                    // supplying the default layout, "Mặc định". A saved custom layout is therefore
                    // tied to the class name.
                    dict_reports.Add(new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuSinhThiet(), "Mặc định");
                    string IDName = dict_reports.First().Key.GetType().toVString();
                    DevExpress.XtraReports.UI.XtraReport report = OTH.CtrlDev.ClsXtraRPT.XtraV2.LoadReport(IDName, "PHIẾU GIẢI PHẪU BỆNH SINH THIẾT", S_Taikhoanin, OTH.Common.Module.Laboratory, dict_reports);
                    report.SetComponentStorage(OTH.XForms.HosPrinter.callForm.login);
                    report.SetComponentStorage(eSinhthiet);
                    lst.Add(report);
                    // The viewer is modal over frm, so the method returns only after the user
                    // closes it.
                    OTH.XForms.Common.callXtraViewer.ShowDialog(report, frm);
                }
                else
                {
                    EKQSinhThiet KQSinhThiet = null;
                    // Results are looked up by visit, record, test code and order date. The order
                    // join is limited to S_Thangkt and S_Namkt.
                    DataTable dtSinhthiet = GetKetQuaSinhThiet(S_EXetnghiem.mabn, S_EXetnghiem.makb, S_EXetnghiem.maba, S_EXetnghiem.macls, S_EXetnghiem.ngaykcb,S_Thangkt, S_Namkt);
                    if (dtSinhthiet != null && dtSinhthiet.Rows.Count > 0)
                        KQSinhThiet = ClsList.ToListEntity<EKQSinhThiet>(dtSinhthiet)[0];
                    else
                    {
                        XMsgBox.Info("KHÔNG TÌM THẤY KẾT QUẢ TẾ BÀO TỬ CUNG !");
                        return;
                    } 

                        // Both image slots are filled before the report is loaded. The form
                        // therefore has image bytes to bind even when no image was selected or
                        // found.
                        List<byte[]> lstImg = GetImgSinhThiet();
                        // GetImgSinhThiet always returns exactly two entries, so indexes 0 and 1
                        // are always valid.
                        KQSinhThiet.hinh1 = lstImg[0];
                        KQSinhThiet.hinh2 = lstImg[1];
                        // The quoted parts are literal text. The result reads "Trả ngày", then the
                        // day, "tháng", the month, "năm" and the four-digit year.
                        KQSinhThiet.str_ngaydoc = KQSinhThiet.ngaydoc.ToString("'Trả ngày ' dd' tháng ' MM' năm 'yyyy");
                        dict_reports.Add(new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuSinhThietKetQua(), "Mặc định");
                        string IDName = dict_reports.First().Key.GetType().toVString();
                        DevExpress.XtraReports.UI.XtraReport report = OTH.CtrlDev.ClsXtraRPT.XtraV2.LoadReport(IDName, "PHIẾU KẾT QUẢ SINH THIẾT", S_Taikhoanin, OTH.Common.Module.Laboratory, dict_reports);
                        report.SetComponentStorage(OTH.XForms.HosPrinter.callForm.login);
                        report.SetComponentStorage(KQSinhThiet);
                        lst.Add(report);
                        OTH.XForms.Common.callXtraViewer.ShowDialog(report, frm);
                }
                
            }
            catch (Exception ex)
            {
                XMsgBox.Error("PHÁT SINH LỖI", ex);
            }
        }

        /// <summary>
        /// Prints the form-27 biopsy result. When no table is passed, it loads one. Nothing is
        /// shown when there are no rows or when the first row's ketqua is empty.
        /// </summary>
        private static void PreviewSinhthiet_Ketqua(DataTable dtMs27 = null)
        {
            try
            {
                // A table passed by the caller is used as is. Only a null argument triggers the
                // query.
                if (dtMs27 == null)
                {
                    dtMs27 = GetKetQuaSinhThiet(S_EXetnghiem.mabn, S_EXetnghiem.makb, S_EXetnghiem.maba, S_EXetnghiem.macls, S_EXetnghiem.ngaykcb, S_Thangkt, S_Namkt);
                }
                if (dtMs27 != null && dtMs27.Rows.Count > 0)
                {
                    // An empty ketqua on the first row means no result has been entered. The
                    // method then ends without any message, unlike the cytology path.
                    if (!string.IsNullOrEmpty(dtMs27.Rows[0]["ketqua"].ToString()))
                    {
                        // Only the first row is mapped. The header fields are then filled from the
                        // license data and from the patient held in S_EXetnghiem.
                        EPhieuXetNghiem27 phieuxn27 = ClsList.ToListEntity<EPhieuXetNghiem27>(dtMs27)[0];
                        phieuxn27.tensyt = LicSupport.TenSYT;
                        phieuxn27.tenbv = LicSupport.TenBV;
                        phieuxn27.diachi = S_EXetnghiem.Benhnhan.diachi;
                        phieuxn27.tuoi = S_EXetnghiem.Benhnhan.tuoi;
                        phieuxn27.dvtuoi = S_EXetnghiem.Benhnhan.dvtuoi;
                        phieuxn27.str_tuoi = S_EXetnghiem.Benhnhan.tuoi.ToString() + " " + S_EXetnghiem.Benhnhan.dvtuoi;
                        // Both dates use the same pattern: the hour, "giờ", the minutes, then the
                        // day, month and year with their literal labels.
                        phieuxn27.str_ngaykcb = phieuxn27.ngaykcb.ToString("HH' giờ 'mm' ngày ' dd' tháng 'MM' năm 'yyyy");
                        phieuxn27.str_ngaydoc = phieuxn27.ngaydoc.ToString("HH' giờ 'mm' ngày ' dd' tháng 'MM' năm 'yyyy");
                        phieuxn27.tenkhoadieutri = S_EXetnghiem.Benhnhan.tendv;
                        phieuxn27.ngayin = LibraryApp.ClsOtherMethods.GetDateTimeSystem();


                        List<DevExpress.XtraReports.UI.XtraReport> lst = new List<DevExpress.XtraReports.UI.XtraReport>();
                        Dictionary<DevExpress.XtraReports.UI.XtraReport, string> dict_reports = new Dictionary<DevExpress.XtraReports.UI.XtraReport, string>();
                        dict_reports.Add(new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuSinhThietKetQuaMS27(), "Mặc định");
                        string IDName = dict_reports.First().Key.GetType().toVString();
                        DevExpress.XtraReports.UI.XtraReport report = OTH.CtrlDev.ClsXtraRPT.XtraV2.LoadReport(IDName, "PHIẾU KẾT QUẢ SINH THIẾT", S_Taikhoanin, OTH.Common.Module.Laboratory, dict_reports);
                        report.SetComponentStorage(OTH.XForms.HosPrinter.callForm.login);
                        report.SetComponentStorage(phieuxn27);
                        lst.Add(report);
                        OTH.XForms.Common.callXtraViewer.ShowDialog(report, frm);
                    }
                }
            }
            catch (Exception ex)
            {
                XMsgBox.Error("PHÁT SINH LỖI", ex);
            }
        }

        /// <summary>
        /// Returns exactly two images, each preset to the "none" picture. At most the first two
        /// selected rows (chon = 1) replace them. A missing file keeps "none" in its slot and
        /// raises a single warning after the loop.
        /// </summary>
        private static List<byte[]> GetImgSinhThiet()
        {
            try
            {                
                // Two placeholders are created first, so both slots hold valid image bytes
                // whatever the selection finds.
                List<byte[]> hinhanh = new List<byte[]> {
                    LibraryApp.ClsCommon.ConvertImageToByte(LORDELIX.XML4750.Properties.Resources.none),
                    LibraryApp.ClsCommon.ConvertImageToByte(LORDELIX.XML4750.Properties.Resources.none)
                };

                BLLCLS.PsHinhAnh objPsAnh=new PsHinhAnh();
                // Image rows for the visit, order date and test code within the S_Thangkt and
                // S_Namkt period. The chon column marks the images chosen for printing.
                DataTable dtImg = objPsAnh.GetDataBy(S_EXetnghiem.mabn, S_EXetnghiem.makb, S_EXetnghiem.ngaykcb, S_EXetnghiem.macls, S_Thangkt, S_Namkt);

                // The chon=1 filter keeps the chosen rows in table order. That order decides which
                // image goes to slot 0 and which to slot 1.
                DataRow[] drchon = dtImg.Select("chon=1");
                // The trailing separator makes folderHinh + file name a valid path. GetFullPath
                // also normalises a relative setting against the current directory.
                string folderHinh = System.IO.Path.GetFullPath(ClsThamSo.GetThamSo("xn.folderimage") + System.IO.Path.DirectorySeparatorChar);
                // When no image is chosen or the folder does not exist, the two placeholders are
                // returned without any warning.
                if (drchon.Length > 0 && Directory.Exists(folderHinh))
                {
                    int i = 0;
                    bool hinhError = false;
                    foreach (DataRow dr in drchon)
                    {
                        // A third or later chosen image is ignored. For example, with three chosen
                        // rows the first two fill slots 0 and 1, and the loop stops when i reaches
                        // 2.
                        if (i >= 2)
                        {
                            break;
                        }
                        // The file name from the row is appended straight to the folder path,
                        // which already ends with a separator.
                        string pathfile = folderHinh + dr["hinhanh"]?.ToString();
                        // The image loaded from file is disposed after conversion. The "none"
                        // branch disposes a Resources image too, but Resources returns a new
                        // instance on each access.
                        System.Drawing.Image hinh = File.Exists(pathfile) ? System.Drawing.Image.FromFile(pathfile) : LORDELIX.XML4750.Properties.Resources.none;
                        if (!File.Exists(pathfile))
                            hinhError = true;
                        
                        // The slot index moves on even when the file was missing. A missing first
                        // image therefore leaves slot 0 as the placeholder, and the next chosen
                        // image goes to slot 1.
                        hinhanh[i] = LibraryApp.ClsCommon.ConvertImageToByte(hinh);
                        hinh.Dispose();
                        i = i + 1;
                    }

                    if (hinhError)
                    {
                        XMsgBox.Warn("Ảnh kết quả của bệnh nhân này tại '" + folderHinh + "' không còn tồn tại.\n\nVui lòng kiểm tra lại!");
                    }
                }
                
                return hinhanh;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Prints the cervical cytology request form, or, when isPhieuKetqua is true, the result
        /// form. The result form is printed only when manv_th is set on the first row. Otherwise an
        /// info message names the test.
        /// </summary>
        private static void PreviewTeBaoTuCung(bool isPhieuKetqua)
        {
            // The request entity is filled only on the request path. The result path builds its
            // own entity.
            ETeBaoTuCung tbtc = null;
            // This local dt hides the static field of the same name inside this method.
            // GetKetQuaTeBaoTuCung still stores the same table in the static field.
            DataTable dt = GetKetQuaTeBaoTuCung(S_EXetnghiem.mabn, S_EXetnghiem.makb, S_EXetnghiem.macls, S_EXetnghiem.ngaykcb, S_Thangkt, S_Namkt);
            if (dt != null && dt.Rows.Count > 0)
            {
                List<DevExpress.XtraReports.UI.XtraReport> lst = new List<DevExpress.XtraReports.UI.XtraReport>();
                Dictionary<DevExpress.XtraReports.UI.XtraReport, string> dict_reports = new Dictionary<DevExpress.XtraReports.UI.XtraReport, string>();

                // Both paths use the same query result. The request form maps its header fields,
                // and the result form maps the result fields.
                if (!isPhieuKetqua)
                {
                    tbtc = ClsList.ToListEntity<ETeBaoTuCung>(dt)[0];
                    tbtc.tensyt = LicSupport.TenSYT;
                    tbtc.tenbv = LicSupport.TenBV;
                    tbtc.gioitinh = S_EXetnghiem.Benhnhan.gioitinh;
                    tbtc.diachi = S_EXetnghiem.Benhnhan.diachi;
                    tbtc.tuoi = S_EXetnghiem.Benhnhan.tuoi;
                    tbtc.dvtuoi = S_EXetnghiem.Benhnhan.dvtuoi;
                    tbtc.str_tuoi = S_EXetnghiem.Benhnhan.tuoi.ToString() + " " + S_EXetnghiem.Benhnhan.dvtuoi;
                    tbtc.tenkhoadieutri = S_EXetnghiem.Benhnhan.tendv;
                    tbtc.sonhapvien = S_EXetnghiem.maba;
                    // The quoted parts are literal labels. The text reads "Ngay", the day,
                    // "thang", the month, "năm" and the year.
                    tbtc.str_ngaykcb = S_EXetnghiem.ngaykcb.ToString("'Ngay 'dd' thang 'MM' năm 'yyyy");
                    tbtc.ngayinphieu = LibraryApp.ClsOtherMethods.GetDateTimeSystem();

                    dict_reports.Add(new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuTeBaoTuCung(), "Mặc định");
                    string IDName = dict_reports.First().Key.GetType().toVString();
                    DevExpress.XtraReports.UI.XtraReport report = OTH.CtrlDev.ClsXtraRPT.XtraV2.LoadReport(IDName, "PHIẾU XÉT NGHIỆM TẾ BÀO TỬ CUNG", S_Taikhoanin, OTH.Common.Module.Laboratory, dict_reports);
                    report.SetComponentStorage(OTH.XForms.HosPrinter.callForm.login);
                    report.SetComponentStorage(tbtc);
                    lst.Add(report);
                    OTH.XForms.Common.callXtraViewer.ShowDialog(report, frm);
                }
                else
                {
                    EKQTeBaoTuCung kqTbtc = null;
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // A non-empty manv_th on the first row is taken as proof that a result
                        // exists. An empty value shows the not-yet-entered message instead of the
                        // form.
                        if (!string.IsNullOrEmpty(dt.Rows[0]["manv_th"].ToString()))
                        {
                            kqTbtc = ClsList.ToListEntity<EKQTeBaoTuCung>(dt)[0];
                            kqTbtc.ngaygioin = LibraryApp.ClsOtherMethods.GetDateTimeSystem();
                            // The quoted parts are literal labels, so the date reads "Ngày", the
                            // day, "tháng", the month, "năm" and the year.
                            kqTbtc.str_ngayth = kqTbtc.ngayth.ToString("'Ngày 'dd' tháng 'MM' năm 'yyyy");

                            dict_reports.Add(new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuTeBaoTuCungKetqua(), "Mặc định");
                            string IDName = dict_reports.First().Key.GetType().toVString();
                            DevExpress.XtraReports.UI.XtraReport report = OTH.CtrlDev.ClsXtraRPT.XtraV2.LoadReport(IDName, "PHIẾU KẾT QUẢ XÉT NGHIỆM TẾ BÀO TỬ CUNG", S_Taikhoanin, OTH.Common.Module.Laboratory, dict_reports);
                            report.SetComponentStorage(OTH.XForms.HosPrinter.callForm.login);
                            report.SetComponentStorage(kqTbtc);
                            lst.Add(report);
                            OTH.XForms.Common.callXtraViewer.ShowDialog(report, frm);
                        }
                        else
                            XMsgBox.Info("[" + S_EXetnghiem.macls + "] " + S_EXetnghiem.tencls + " chưa có kết quả. \nVui lòng kiểm tra lại!");
                    }
                }
            }
            else
                XMsgBox.Info("Không tìm thấy kết quả cho [" + S_EXetnghiem.macls + "] " + S_EXetnghiem.tencls + " \nVui lòng kiểm tra lại!");
        }

        /// <summary>
        /// Removes parent rows that have laybo = 1 and no child in the result set, so empty group
        /// headers are not printed. The parent list comes from data.
        /// </summary>
        private static DataTable RemoveEmptyCLScon(DataTable data)
        {
            try
            {
                if (data != null && data.Rows.Count > 0)
                {
                    // Parent codes that at least one row in data points to through macha.
                    List<string> listMaCha = (from r in data.AsEnumerable()
                                              where !String.IsNullOrEmpty(r["macha"]?.ToString())
                                              select r["macha"].ToString()).Distinct().ToList();

                    // Candidates are read from the static dt, not from data. In Preview the
                    // argument is GetKetQua's return value, which is that same dt object, so the
                    // removed rows belong to data. For example, rows P1 (no parent, laybo 1), C1
                    // (macha P1) and P2 (no parent, laybo 1) give listMaCha {P1}, so P2 is removed
                    // and P1 stays.
                    List<DataRow> lstRows = (from r in dt.AsEnumerable()
                                             where r["laybo"]?.ToString() == "1" && String.IsNullOrEmpty(r["macha"]?.ToString()) && !(listMaCha.Contains(r["macls"]?.ToString()))
                                             select r).ToList();
                    // The rows are gathered into a list first, so removing them does not disturb
                    // the enumeration of the table.
                    foreach (DataRow row in lstRows)
                    {
                        data.Rows.Remove(row);
                    }
                }
                // A null or empty table is returned unchanged.
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The BT form is recreated on every call, because S_Ngaythuchien is passed only through
        /// the constructor. Reusing the old instance would keep the earlier date.
        /// </summary>
        private static void InPhieuKqChuanBT(string maloai, string nvthuchien, DataTable dtKQ)
        {
            if (objFrmRptPhieuXNChuanBT == null || objFrmRptPhieuXNChuanBT.IsDisposed)
            {
                objFrmRptPhieuXNChuanBT = new FrmRptPhieuXNChuanBT(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, LicSupport.DienThoai, mabvbh, S_Ngaythuchien);
            }
            else
            {
                // The old form is disposed before a new one replaces it, so at most one BT form
                // instance is held.
                objFrmRptPhieuXNChuanBT.Dispose();
                objFrmRptPhieuXNChuanBT = new FrmRptPhieuXNChuanBT(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, LicSupport.DienThoai, mabvbh, S_Ngaythuchien);
            }

            // Every property is set again on the fresh instance, including the S_IDCobas value
            // computed at the start of Preview.
            objFrmRptPhieuXNChuanBT.IDCobas = S_IDCobas;
            objFrmRptPhieuXNChuanBT.Maloai = maloai;
            objFrmRptPhieuXNChuanBT.Ngaychidinh = S_Ngaychidinh;
            objFrmRptPhieuXNChuanBT.NVThucHien = nvthuchien;
            // The per-type configuration rows are loaded on each call, so a configuration change
            // applies to the next form printed.
            objFrmRptPhieuXNChuanBT.dtCauHinhXN = objCauHinhXN.GetDataBy(maloai);
            objFrmRptPhieuXNChuanBT.Mabn = S_HoSoInfo.mabn;
            objFrmRptPhieuXNChuanBT.Makb = S_HoSoInfo.makb;
            objFrmRptPhieuXNChuanBT.Maba = S_HoSoInfo.maba;
            objFrmRptPhieuXNChuanBT.CamIn = CamIn;
            // dtDichVu takes the static dtKetQua. In every call shown here, the dtKQ argument is
            // that same table.
            objFrmRptPhieuXNChuanBT.dtDichVu = dtKetQua;
            objFrmRptPhieuXNChuanBT.ShowDialog(frm);
        }

        /// <summary>
        /// Unlike the standard forms, this form instance is reused, and all its state is set
        /// through properties on each call. PhieuChuan 1 marks the second-pass print of the
        /// standard types.
        /// </summary>
        private static void PhieuXNChung(string maloai, string nvthuchien, decimal phieuchuan)
        {
            if (frmRptPhieuXN == null || frmRptPhieuXN.IsDisposed)
            {
                // Created once and then kept. The constructor receives the header data, and every
                // other value is set through the properties below on each call.
                frmRptPhieuXN = new FrmRptPhieuXN(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, LicSupport.DienThoai, mabvbh);
            }

            frmRptPhieuXN.Maloai = maloai;
            frmRptPhieuXN.NVThucHien = nvthuchien;
            frmRptPhieuXN.Mabn = S_HoSoInfo.mabn;
            frmRptPhieuXN.Makb = S_HoSoInfo.makb;
            frmRptPhieuXN.Maba = S_HoSoInfo.maba;
            frmRptPhieuXN.IDCobas = S_IDCobas;
            frmRptPhieuXN.CamIn = CamIn;
            // The ordering doctor is passed empty for the general form.
            frmRptPhieuXN.BsChiDinh = "";
            frmRptPhieuXN.Ngaychidinh = S_Ngaychidinh;
            frmRptPhieuXN.Thangkt = S_Thangkt;
            // 0 is used by the per-type pass and for the leftover types. 1 is used only by the
            // second pass over the standard types.
            frmRptPhieuXN.PhieuChuan = phieuchuan;
            frmRptPhieuXN.Namkt = S_Namkt;
            // Modal, so the following line runs only after the user closes the form.
            frmRptPhieuXN.ShowDialog(frm);
            frmRptPhieuXN.Activate();
        }

        /// <summary>
        /// Recreated on every call for the same reason as the BT form: the date is passed only
        /// through the constructor.
        /// </summary>
        private static void InphieuKqChuan(string maloai, string nvthuchien, DataTable dtKQ)
        {
            if (frmRptPhieuXNChuan == null || frmRptPhieuXNChuan.IsDisposed)
            {
                frmRptPhieuXNChuan = new FrmRptPhieuXNChuan(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, LicSupport.DienThoai, mabvbh, S_Ngaythuchien);
            }
            else
            {
                frmRptPhieuXNChuan.Dispose();
                frmRptPhieuXNChuan = new FrmRptPhieuXNChuan(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, LicSupport.DienThoai, mabvbh, S_Ngaythuchien);
            }

            frmRptPhieuXNChuan.Maloai = maloai;
            frmRptPhieuXNChuan.NVThucHien = nvthuchien;
            // As in the BT form, the type configuration is reloaded on every call.
            frmRptPhieuXNChuan.dtCauHinhXN = objCauHinhXN.GetDataBy(maloai);
            frmRptPhieuXNChuan.Mabn = S_HoSoInfo.mabn;
            frmRptPhieuXNChuan.Makb = S_HoSoInfo.makb;
            frmRptPhieuXNChuan.Maba = S_HoSoInfo.maba;
            frmRptPhieuXNChuan.CamIn = CamIn;
            frmRptPhieuXNChuan.Ngaychidinh = S_Ngaychidinh;
            // Here the table comes from the argument. Preview passes the fixed-slot rows it loaded
            // for the type.
            frmRptPhieuXNChuan.dtDichVu = dtKQ;

            frmRptPhieuXNChuan.ShowDialog(frm);
        }

        /// <summary>
        /// Builds the alcohol-level form from the "CON" results. Row 0 of the result table is read
        /// without a row check, so this relies on the caller only invoking it when a "CON" row
        /// exists.
        /// </summary>
        private static void InphieuKetQuaNongDoCon()
        {
            // This local dtKetQua hides the static field, so the shared result table is left
            // untouched while the alcohol form is built.
            DataTable dtKetQua = objKQBN.GetKetQua(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, "CON", "", "");
            // The order row is looked up with the test code of the first CON result. All patient,
            // sample and doctor fields below come from that row.
            DataRow drow = objPsKhamXN.GetXetNghiem(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, dtKetQua.Rows[0]["macls"]?.ToString() ?? "");

            XtraRPT.Xtra.SetNew();
            // The numbered parameter names are passed to the report by name, so a rename has to be
            // made in the layout too.
            XtraRPT.Xtra.SetPara("_01_soyte", LibraryApp.ClsThamSo.GetThamSo("tensyt"));
            XtraRPT.Xtra.SetPara("_02_tenbv", LicSupport.TenBV);

            // When the license is not checked, the fixed unsupported-version text replaces the
            // patient name.
            if (LicSupport.bNOTCHECK_LICENSED)
                XtraRPT.Xtra.SetPara("_03_hoten", strLic);
            else XtraRPT.Xtra.SetPara("_03_hoten", drow["hoten"]?.ToString() ?? "");

            XtraRPT.Xtra.SetPara("_04_bschidinh", drow["tenbschidinh"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_05_tinhtranglaymau", drow["tinhtranglaymau"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_06_nguoilaymau", drow["hotennvlaymau"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_07_tinhtrangmau", drow["tinhtrangmau"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_08_ketqua", dtKetQua.Rows[0]["ketqua"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_09_trisobt", dtKetQua.Rows[0]["trisobt"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_10_tenmay", dtKetQua.Rows[0]["tenmay"]?.ToString() ?? "");
            // An empty ngayxn prints an empty result time. Otherwise it is parsed and written as
            // the hour, "giờ", the minutes, "phút", then the day, month and year with their
            // labels.
            if (!string.IsNullOrEmpty(drow["ngayxn"]?.ToString() ?? "")) XtraRPT.Xtra.SetPara("_11_ngayketqua", DateTime.Parse(drow["ngayxn"]?.ToString() ?? "").ToString("HH 'giờ' mm 'phút, ngày' dd 'tháng' MM 'năm' yyyy"));
            else XtraRPT.Xtra.SetPara("_11_ngayketqua", "");
            XtraRPT.Xtra.SetPara("_12_nguoilamketqua", drow["tenbsxn"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_13_ngayin", LibraryApp.ClsOtherMethods.GetDateTimeSystem());
            XtraRPT.Xtra.SetPara("_14_tencls", dtKetQua.Rows[0]["tencls"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_15_tuoi", drow["tuoi"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_16_gioitinh", drow["gioitinh"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_17_diachi", drow["diachi"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_18_tendv", drow["noigui"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_19_chandoan", drow["kqcdoan"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_20_mamay_byt", dtKetQua.Rows[0]["mamay_byt"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_21_buong", drow["buong"]?.ToString() ?? "");
            XtraRPT.Xtra.SetPara("_22_giuong", drow["giuong"]?.ToString() ?? "");

            // The first argument is the layout key and the last is a new instance of the report
            // class, as in the other PrintPreviewDialogWithDefault calls in this class.
            XtraRPT.Xtra.PrintPreviewDialogWithDefault("Laboratory_XtraPhieuNongDoCon_KetQua", "PHIẾU XÉT NGHIỆM: Nồng độ cồn", LibraryApp.FrmCauHinhMay.HopitalModule.Overview.ToString(), S_Taikhoanin, frm, new XtraPhieuNongDoCon_KetQua());
        }

        #region Phiếu chuẩn - Có sử dụng mẫu xn chuẩn

        /// <summary>
        /// Fills report parameters from the first order row of the visit. When chuan is true, it
        /// fills numbered slots and previews the form for the type. When it is false, it binds the
        /// rows as a table and sends the general form straight to the default printer.
        /// </summary>
        private static void InPhieuXNDesign(DataTable ketqua, string taikhoan, string loaixn, System.Windows.Forms.Form frmParent, bool chuan)
        {
            try
            {
                // xn.ngaygioin decides whether a print time is shown. It is read on every call.
                string ngayin = LibraryApp.ClsThamSo.GetThamSo("xn.ngaygioin");
                // The "0" prefix makes an empty setting parse as 0 instead of throwing. For
                // example, "" becomes "0" (0) and "1" becomes "01" (1).
                decimal bacsixn = Convert.ToDecimal("0" + LibraryApp.ClsThamSo.GetThamSo("xn.bacsixn"));
                // Both title settings fall back to "" when no value comes back.
                string tdtruongkhoa = LibraryApp.ClsThamSo.GetThamSo("xn.tieudetruongkhoa") ?? "";
                string tdbacsixn = LibraryApp.ClsThamSo.GetThamSo("xn.tieudebacsixn") ?? "";


                // Empty strings are passed for the other arguments. The same order row then
                // supplies the patient header for every type printed from this visit.
                drXN = objPsKhamXN.GetXetNghiem(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, "", "", "");
                // The staff row of the order's manv supplies the stamp image further down.
                DataRow drNV = objNhanVien.GetNhanVien(drXN["manv"]?.ToString() ?? "");

                XtraRPT.Xtra.SetNew();
                XtraRPT.Xtra.SetPara("tensyt", LibraryApp.ClsThamSo.GetThamSo("tensyt"));
                XtraRPT.Xtra.SetPara("tenbv", LicSupport.TenBV);

                if (LicSupport.bNOTCHECK_LICENSED)
                    XtraRPT.Xtra.SetPara("hotenbn", strLic);
                else XtraRPT.Xtra.SetPara("hotenbn", drXN["hoten"]?.ToString() ?? "");

                XtraRPT.Xtra.SetPara("tuoi", drXN["tuoi"]?.ToString() ?? "");
                XtraRPT.Xtra.SetPara("diachi", drXN["diachi"]?.ToString() ?? "");
                XtraRPT.Xtra.SetPara("mathe", drXN["sobhyt"]?.ToString() ?? "");
                XtraRPT.Xtra.SetPara("tenkhoa", drXN["noigui"]?.ToString() ?? "");
                XtraRPT.Xtra.SetPara("buong", drXN["buong"]?.ToString() ?? "");
                XtraRPT.Xtra.SetPara("giuong", drXN["giuong"]?.ToString() ?? "");
                XtraRPT.Xtra.SetPara("gioitinh", drXN["gioitinh"]?.ToString() ?? "");
                XtraRPT.Xtra.SetPara("chandoan", drXN["kqcdoan"]?.ToString() ?? "");
                XtraRPT.Xtra.SetPara("ngaysinh", drXN["sngaysinh"]?.ToString() ?? "");
                // Only one of the two check parameters is set. The other keeps whatever value the
                // layout gives it.
                if ((drXN["tinhtrang"]?.ToString() ?? "") == "Thường")
                    XtraRPT.Xtra.SetPara("checkbinhthuong", true);
                else XtraRPT.Xtra.SetPara("checkcapcuu", true);

                // Convert.ToDateTime of an empty string throws, and the catch below rethrows it,
                // which ends the preview.
                DateTime ngaykq = Convert.ToDateTime(drXN["ngayxn"]?.ToString() ?? "");
                string ngaythangkq = ngaykq.ToString("HH 'giờ' mm 'phút, ngày' dd 'tháng' MM 'năm' yyyy");

                DateTime ngaycd = Convert.ToDateTime(drXN["ngaykcb"]?.ToString() ?? "");
                string ngaythangcd = ngaycd.ToString("HH 'giờ' mm 'phút, ngày' dd 'tháng' MM 'năm' yyyy");

                XtraRPT.Xtra.SetPara("ngaykq", ngaykq);
                XtraRPT.Xtra.SetPara("ngaycd", Convert.ToDateTime(drXN["ngaykcb"]));
                XtraRPT.Xtra.SetPara("ngaythangkq", ngaythangkq);
                XtraRPT.Xtra.SetPara("ngaythangcd", ngaythangcd);

                string bscd = drXN["tenbschidinh"]?.ToString() ?? "";
                // A blank ordering doctor prints the tuden setting instead.
                if (bscd.Trim().Equals(""))
                    XtraRPT.Xtra.SetPara("tenbschidinh", LibraryApp.ClsThamSo.GetThamSo("tuden"));
                else XtraRPT.Xtra.SetPara("tenbschidinh", bscd);

                // With xn.bacsixn = 1, the name of the lab doctor on the order is printed. Any
                // other value prints the xn.truongkhoa setting.
                string bsxn = bacsixn == 1 ? (drXN["tenbsxn"]?.ToString() ?? "") : LibraryApp.ClsThamSo.GetThamSo("xn.truongkhoa");

                XtraRPT.Xtra.SetPara("tieudetruongkhoa", tdtruongkhoa);
                XtraRPT.Xtra.SetPara("tieudexn", tdbacsixn);
                XtraRPT.Xtra.SetPara("tenbsxn", bsxn);
                XtraRPT.Xtra.SetPara("dvtuoi", drXN["dvtuoi"]?.ToString() ?? "");

                string id = "";
                int phieuchuan = 0;

                // When there is no record code, id falls back to the visit code and phieuchuan
                // stays 0.
                if (string.IsNullOrEmpty(S_HoSoInfo.maba))
                {
                    id = S_HoSoInfo.makb;
                }
                else
                {
                    id = S_HoSoInfo.maba;

                    // A record code that does not start with "N" (either case) sets phieuchuan to
                    // 1. With xn.chuky = 2, that suppresses the stamp image below.
                    if (!S_HoSoInfo.maba.Substring(0, 1).ToUpper().Equals("N"))
                    {
                        phieuchuan = 1;
                    }
                }

                // A non-empty Cobas ID overrides both the record code and the visit code as the
                // printed ID.
                if (!string.IsNullOrEmpty(S_IDCobas))
                {
                    id = S_IDCobas;
                }

                XtraRPT.Xtra.SetPara("soid", id);

                // Both images start as null, so the placeholder step below can tell which ones
                // were loaded.
                byte[] chuky = null;
                byte[] dauTruongBpmk = null;
                // Any failure while loading the signatures is ignored. The "none" placeholders
                // below then keep the report's image bands bound.
                try
                {
                    // Signature setting: 0 means no images. 2 means the department stamp only when
                    // phieuchuan is 0. Any other non-zero value always adds the stamp (when
                    // bacsixn = 1).
                    decimal xnchuky = Convert.ToDecimal("0" + LibraryApp.ClsThamSo.GetThamSo("xn.chuky"));
                    if (xnchuky != 0)
                    {
                        // The signature belongs to the ordering doctor named in bschidinh, not to
                        // the staff row drNV.
                        chuky = LORDELIX.DALCLS.Classes.ClsOtherMethods.ConvertBytea(objPsKhamXN.GetChuKy(drXN["bschidinh"]?.ToString() ?? ""));
                        if (bacsixn == 1)
                        {
                            if (xnchuky == 2)
                            {
                                if (phieuchuan == 0)
                                {
                                    // The cast fails when the staff row has no chuky bytes, and
                                    // the empty catch turns that into the placeholder. For
                                    // example, xn.chuky 2, xn.bacsixn 1 and a record code starting
                                    // with "A" (phieuchuan 1) load the doctor signature but leave
                                    // the stamp as the placeholder.
                                    dauTruongBpmk = LORDELIX.DALCLS.Classes.ClsOtherMethods.ConvertBytea((byte[])drNV["chuky"]);
                                }
                            }
                            else
                            {
                                dauTruongBpmk = LORDELIX.DALCLS.Classes.ClsOtherMethods.ConvertBytea((byte[])drNV["chuky"]);
                            }
                        }
                    }
                }
                catch { }

                if (chuky == null)
                {
                    chuky = LORDELIX.DALCLS.Classes.ClsOtherMethods.ConvertBytea(LibraryApp.ClsCommon.ConvertImageToByte(LORDELIX.XML4750.Properties.Resources.none));
                }

                if (dauTruongBpmk == null)
                {
                    dauTruongBpmk = LORDELIX.DALCLS.Classes.ClsOtherMethods.ConvertBytea(LibraryApp.ClsCommon.ConvertImageToByte(LORDELIX.XML4750.Properties.Resources.none));
                }

                // Each image goes into its own table, named chuky and chukyxn, and both tables are
                // added to the report as data sources.
                DataTable chukyTable = LibraryApp.ClsCommon.ImageChuKy(chuky);
                chukyTable.TableName = "chuky";
                XtraRPT.Xtra.SetDataSource(chukyTable);

                DataTable dvxn = LibraryApp.ClsCommon.ImageChuKy(dauTruongBpmk, "chukyxn", "imgxn");
                dvxn.TableName = "chukyxn";
                XtraRPT.Xtra.SetDataSource(dvxn);


                // The setting "0" prints an empty print time. Any other value prints the current
                // system time.
                string ngayin3 = ngayin.Trim().Equals("0") ? "" : LibraryApp.ClsOtherMethods.GetDateTimeSystem().ToString();
                XtraRPT.Xtra.SetPara("ngayin", ngayin3);

                // The CM form clears tomtatbenhly. Other types leave it at the layout default.
                if (loaixn == "CM")
                    XtraRPT.Xtra.SetPara("tomtatbenhly", "");

                string tenphieu = "";

                // The title and the printed form name depend on the type. Any type not listed, the
                // empty type included, gets the generic title and "XÉT NGHIỆM KHÁC".
                switch (loaixn)
                {
                    case "SH":
                        XtraRPT.Xtra.SetPara("title", "PHIẾU XÉT NGHIỆM");
                        tenphieu = "HOÁ SINH MÁU";
                        break;
                    case "HH":
                        XtraRPT.Xtra.SetPara("title", "PHIẾU XÉT NGHIỆM");
                        tenphieu = "HUYẾT HỌC";
                        break;
                    case "NT":
                        XtraRPT.Xtra.SetPara("title", "PHIẾU XÉT NGHIỆM HOÁ SINH");
                        tenphieu = "NƯỚC TIỂU, PHÂN, DỊCH CHỌC DÒ";
                        break;
                    case "ND":
                        XtraRPT.Xtra.SetPara("title", "PHIẾU XÉT NGHIỆM");
                        tenphieu = "TẾ BÀO NƯỚC DỊCH";
                        break;
                    case "CM":
                        XtraRPT.Xtra.SetPara("title", "PHIẾU XÉT NGHIỆM CHẨN ĐOÁN");
                        tenphieu = "RỐI LOẠN ĐÔNG CẦM MÁU";
                        break;
                    case "VS1":
                        XtraRPT.Xtra.SetPara("title", "PHIẾU XÉT NGHIỆM");
                        tenphieu = "VI SINH";
                        break;
                    default:
                        XtraRPT.Xtra.SetPara("title", "PHIẾU XÉT NGHIỆM");
                        tenphieu = "XÉT NGHIỆM KHÁC";
                        break;
                }
                XtraRPT.Xtra.SetPara("tenphieu", tenphieu);

                // Fixed-slot mode fills numbered parameters and previews a per-type layout. The
                // other mode binds the rows as a table and prints the general layout.
                if (chuan)
                {
                    for (int i = 0; i < ketqua.Rows.Count; i++)
                    {
                        // Each result goes into slots named by its sttphieuchuan value, for
                        // example "ketqua5", "trisobt5" and so on for sttphieuchuan 5. The loop
                        // bound uses ketqua, but the values are read from the static dtKetQua, so
                        // both must hold the same rows.
                        XtraRPT.Xtra.SetPara("ketqua" + dtKetQua.Rows[i]["sttphieuchuan"]?.ToString(), dtKetQua.Rows[i]["ketqua"]?.ToString() ?? "");
                        XtraRPT.Xtra.SetPara("trisobt" + dtKetQua.Rows[i]["sttphieuchuan"]?.ToString(), dtKetQua.Rows[i]["trisobt"]?.ToString() ?? "");
                        XtraRPT.Xtra.SetPara("batthuong" + dtKetQua.Rows[i]["sttphieuchuan"]?.ToString(), dtKetQua.Rows[i]["batthuong"]?.ToString() ?? "");
                        XtraRPT.Xtra.SetPara("tencls" + dtKetQua.Rows[i]["sttphieuchuan"]?.ToString(), dtKetQua.Rows[i]["tencls"]?.ToString() ?? "");
                    }
                    // Only these six types have a fixed-slot layout. Any other loaixn with chuan
                    // set to true fills the parameters and shows nothing.
                    switch (loaixn)
                    {
                        case "SH":
                            XtraRPT.Xtra.PrintPreviewDialogWithDefault("XRptPhieuSinhHoa_TT32_Design", "PHIẾU KẾT QUẢ HOÁ SINH MÁU", LibraryApp.FrmCauHinhMay.HopitalModule.Overview, taikhoan, frmParent, new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuSinhHoa_TT32_Design());
                            break;

                        case "HH":
                            XtraRPT.Xtra.PrintPreviewDialogWithDefault("XRptPhieuHuyetHoc_TT32_Design", "PHIẾU KẾT QUẢ HUYẾT HỌC", LibraryApp.FrmCauHinhMay.HopitalModule.Overview, taikhoan, frmParent, new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuHuyetHoc_TT32_Design());
                            break;

                        case "NT":
                            XtraRPT.Xtra.PrintPreviewDialogWithDefault("XRptPhieuNuocTieu_TT32_Design", "PHIẾU KẾT QUẢ HOÁ SINH NƯỚC TIỂU", LibraryApp.FrmCauHinhMay.HopitalModule.Overview, taikhoan, frmParent, new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuNuocTieu_TT32_Design());
                            break;

                        case "ND":
                            XtraRPT.Xtra.PrintPreviewDialogWithDefault("XRptPhieuNuocDich_TT32_Design", "PHIẾU KẾT QUẢ NƯỚC DỊCH", LibraryApp.FrmCauHinhMay.HopitalModule.Overview, taikhoan, frmParent, new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuNuocDich_TT32_Design());
                            break;

                        case "CM":
                            XtraRPT.Xtra.PrintPreviewDialogWithDefault("XRptPhieuDongCamMau_TT32_Design", "PHIẾU KẾT QUẢ RỐI LOẠN ĐÔNG CẦM MÁU", LibraryApp.FrmCauHinhMay.HopitalModule.Overview, taikhoan, frmParent, new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuDongCamMau_TT32_Design());
                            break;

                        case "VS1":
                            // VS1 adds antibiogram parameters from the newest microbiology row for
                            // the record. When there is none, the s, i and r parameters keep the
                            // layout defaults.
                            DataTable dtKsd = GetKhangSinhDo(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_HoSoInfo.maba);
                            if (dtKsd != null && dtKsd.Rows.Count > 0)
                            {
                                DataRow drKhangsinhdo = dtKsd.Rows[0];
                                foreach (DataColumn drCol in dtKsd.Columns)
                                {
                                    // Every column of the newest antibiogram row becomes a report
                                    // parameter of the same name (s1, i1, r1 … chungvikhuan).
                                    XtraRPT.Xtra.SetPara(drCol.ColumnName ?? "", drKhangsinhdo[drCol.ColumnName]?.ToString() ?? "");
                                }
                            }

                            XtraRPT.Xtra.PrintPreviewDialogWithDefault("XRptPhieuViSinh_TT32_Design", "PHIẾU KẾT QUẢ VI SINH", LibraryApp.FrmCauHinhMay.HopitalModule.Overview, taikhoan, frmParent, new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuViSinh_TT32_Design());
                            break;
                    }
                }
                else
                {
                    // The result table is registered under the name kqxetnghiem before it is
                    // bound.
                    ketqua.TableName = "kqxetnghiem";
                    XtraRPT.Xtra.SetDataSource(ketqua);
                    // Sent straight to the printer returned by ClsKySo.GetDefaultPrinter, with no
                    // preview dialog.
                    XtraRPT.Xtra.PrintWithDefault("XRptPhieuXetNghiem_TT32_Design", "PHIẾU KẾT QUẢ XÉT NGHIỆM", taikhoan, LibraryApp.FrmCauHinhMay.HopitalModule.Overview.ToString(), new LORDELIX.XML4750.xtraReports.XetNghiem.XRptPhieuXNChung_TT32_Design(), 1, LORDELIX.PublicCLS.Classes.ClsKySo.GetDefaultPrinter());
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Mẫu xét nghiệm - kết quả đặc thù
        /// <summary>
        /// Prints one hospital-specific form per test-type row. Each hospital code has its own
        /// form, and each form is reused across rows, with only its properties reset.
        /// </summary>
        private static void InPhieuDacThu(DataTable dtLoaiXetNghiem)
        {
            if (mabvbh.Trim().Equals("92118") || mabvbh.Trim().Equals("94058") || mabvbh.Trim().Equals("92004"))
            {
                // One form is opened per type row. Each is modal, so the user closes them one
                // after another.
                foreach (DataRow dr in dtLoaiXetNghiem.Rows)
                {
                    if (mabvbh.Trim().Equals("92118"))
                    {
                        if (objFrmRptKetXetNghiem_BM01_PhuSanPritaTro == null || objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.IsDisposed)
                        {
                            objFrmRptKetXetNghiem_BM01_PhuSanPritaTro = new FrmRptKetXetNghiem_BM01_PhuSanPritaTro(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, LicSupport.DienThoai, mabvbh);
                        }

                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.IDCobas = S_IDCobas;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.Maloai = dr["maloai"]?.ToString() ?? "";
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.NVThucHien = dr["nvthuchien"]?.ToString() ?? "";
                        // ngayxn is parsed only for this form. An empty value throws and ends
                        // Preview through its catch.
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.Ngayxn = DateTime.Parse(dr["ngayxn"]?.ToString() ?? "");
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.STT = S_Stt;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.IDCobas = S_IDCobas;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.Mabn = S_HoSoInfo.mabn;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.Makb = S_HoSoInfo.makb;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.Maba = S_HoSoInfo.maba;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.CamIn = CamIn;
                        // This is the only form in this class that receives S_Bschidinh.
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.BsChiDinh = S_Bschidinh;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.Ngaychidinh = S_Ngaychidinh;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.Thangkt = S_Thangkt;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.Namkt = S_Namkt;
                        objFrmRptKetXetNghiem_BM01_PhuSanPritaTro.ShowDialog(frm);
                    }
                    else if (mabvbh.Trim().Equals("94058"))
                    {
                        if (objFrmRptKetXetNghiem_94058_30_04_LanriZo == null || objFrmRptKetXetNghiem_94058_30_04_LanriZo.IsDisposed)
                        {
                            // This form gets TenSYT from the license data instead of the tensyt
                            // setting, and its phone number carries the "ĐT: " prefix.
                            objFrmRptKetXetNghiem_94058_30_04_LanriZo = new FrmRptKetXetNghiem_94058_30_04_LanriZo(LicSupport.TenSYT, LicSupport.TenBV, "ĐT: " + LicSupport.DienThoai, mabvbh);
                        }

                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.IDCobas = S_IDCobas;
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.Maloai = dr["maloai"]?.ToString() ?? "";
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.NVThucHien = dr["nvthuchien"]?.ToString() ?? "";
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.STT = S_Stt;
                        // For this hospital the Cobas ID set two lines above is overwritten with
                        // an empty value.
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.IDCobas = "";
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.Mabn = S_HoSoInfo.mabn;
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.Makb = S_HoSoInfo.makb;
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.Maba = S_HoSoInfo.maba;
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.CamIn = CamIn;
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.BsChiDinh = "";
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.Ngaychidinh = S_Ngaychidinh;
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.Thangkt = S_Thangkt;
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.Namkt = S_Namkt;
                        objFrmRptKetXetNghiem_94058_30_04_LanriZo.ShowDialog(frm);
                    }
                    else
                    {
                        if (objFrmRptKetXetNghiem_92004_DKTP_PritaTro == null || objFrmRptKetXetNghiem_92004_DKTP_PritaTro.IsDisposed)
                        {
                            objFrmRptKetXetNghiem_92004_DKTP_PritaTro = new FrmRptKetXetNghiem_92004_DKTP_PritaTro(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, LicSupport.DienThoai, mabvbh);
                        }
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.IDCobas = S_IDCobas;
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.Maloai = dr["maloai"]?.ToString() ?? "";
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.NVThucHien = dr["nvthuchien"]?.ToString() ?? "";
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.STT = S_Stt;
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.IDCobas = S_IDCobas;
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.Mabn = S_HoSoInfo.mabn;
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.Makb = S_HoSoInfo.makb;
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.Maba = S_HoSoInfo.maba;
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.CamIn = CamIn;
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.BsChiDinh = "";
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.Ngaychidinh = S_Ngaychidinh;
                        // For this hospital the accounting month and year are passed empty.
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.Thangkt = "";
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.Namkt = "";
                        objFrmRptKetXetNghiem_92004_DKTP_PritaTro.ShowDialog(frm);
                    }
                }
            }
        }

        private static void InPhieuKhiMau()
        {
            // The last argument picks the result group. 1 feeds the blood-gas form and 2 the
            // coagulation form, which is the same form class constructed with mode 2.
            DataTable dtLaoPhoiDongTSoi = objKQBN.GetKetQuaXetNghiemLaoPhoiDongThap(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, 1);
            // The blood-gas form opens only when its group has rows. The coagulation group below
            // is checked separately, so either form, both or neither may appear.
            if (dtLaoPhoiDongTSoi.Rows.Count > 0)
            {
                if (objFrmRptXetNghiemKhiMau == null || objFrmRptXetNghiemKhiMau.IsDisposed)
                {
                    objFrmRptXetNghiemKhiMau = new FrmRptXetNghiemKhiMau(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, LicSupport.DienThoai, 1, mabvbh);
                }

                objFrmRptXetNghiemKhiMau.IDCobas = S_IDCobas;
                // The group's rows are handed to the form through DtKhiMau.
                objFrmRptXetNghiemKhiMau.DtKhiMau = dtLaoPhoiDongTSoi;
                objFrmRptXetNghiemKhiMau.STT = S_Stt;
                objFrmRptXetNghiemKhiMau.IDCobas = S_IDCobas;
                objFrmRptXetNghiemKhiMau.Mabn = S_HoSoInfo.mabn;
                objFrmRptXetNghiemKhiMau.Makb = S_HoSoInfo.makb;
                objFrmRptXetNghiemKhiMau.Maba = S_HoSoInfo.maba;
                objFrmRptXetNghiemKhiMau.CamIn = CamIn;
                objFrmRptXetNghiemKhiMau.BsChiDinh = "";
                objFrmRptXetNghiemKhiMau.Ngaychidinh = S_Ngaychidinh;
                objFrmRptXetNghiemKhiMau.Thangkt = "";
                objFrmRptXetNghiemKhiMau.Namkt = "";
                objFrmRptXetNghiemKhiMau.ShowDialog(frm);
            }

            DataTable dtTQTCK = objKQBN.GetKetQuaXetNghiemLaoPhoiDongThap(S_HoSoInfo.mabn, S_HoSoInfo.makb, S_Ngaychidinh, 2);
            if (dtTQTCK.Rows.Count > 0)
            {
                if (objFrmRptXetNghiemTQ_TCK == null || objFrmRptXetNghiemTQ_TCK.IsDisposed)
                {
                    // A second instance of the same form class, built with mode 2, is cached in
                    // its own field, so the two groups do not share one window.
                    objFrmRptXetNghiemTQ_TCK = new FrmRptXetNghiemKhiMau(LibraryApp.ClsThamSo.GetThamSo("tensyt"), LicSupport.TenBV, LicSupport.DienThoai, 2, mabvbh);
                }

                objFrmRptXetNghiemTQ_TCK.IDCobas = S_IDCobas;
                objFrmRptXetNghiemTQ_TCK.DtKhiMau = dtTQTCK;
                objFrmRptXetNghiemTQ_TCK.STT = S_Stt;
                objFrmRptXetNghiemTQ_TCK.IDCobas = S_IDCobas;
                objFrmRptXetNghiemTQ_TCK.Mabn = S_HoSoInfo.mabn;
                objFrmRptXetNghiemTQ_TCK.Makb = S_HoSoInfo.makb;
                objFrmRptXetNghiemTQ_TCK.Maba = S_HoSoInfo.maba;
                objFrmRptXetNghiemTQ_TCK.CamIn = CamIn;
                objFrmRptXetNghiemTQ_TCK.BsChiDinh = "";
                objFrmRptXetNghiemTQ_TCK.Ngaychidinh = S_Ngaychidinh;
                objFrmRptXetNghiemTQ_TCK.Thangkt = "";
                objFrmRptXetNghiemTQ_TCK.Namkt = "";
                objFrmRptXetNghiemTQ_TCK.ShowDialog(frm);
            }
        }
        #endregion

        /// <summary>
        /// Non-standard results for one visit and date. It excludes TC, DOM and ST, blood-gas
        /// tests, and fixed-slot tests. An empty maloai means all types. The results are ordered by
        /// visit and then by test order.
        /// </summary>
        private static DataTable GetKetQua(string mabn, string makb, DateTime ngaykcb, string maloai)
        {
            try
            {
                // trisobt prefers the value stored with the result and falls back to the catalogue
                // value. macha and laybo are coalesced, so RemoveEmptyCLScon can compare them as
                // text.
                string strsql = @"SELECT motaxn.mabn,motaxn.makb,COALESCE(cls.macha,'') AS macha, motaxn.macls,cls.tencls, 
                                  COALESCE(cls.laybo,0) AS laybo,motaxn.ngaykcb, cls.dvt, loaicls.maloai,loaicls.tenloai,1 AS dath,
                                  CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt,
                                  motaxn.ketqua,loaicls.stt,motaxn.batthuong,motaxn.nvthuchien, COALESCE(cls.sttphieuchuan,0) AS sttphieuchuan
                                FROM current.psmotaxn motaxn
                                  LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls
                                  LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai
                                  WHERE motaxn.mabn = :mabn
                                  AND motaxn.makb = :makb
                                  AND motaxn.ngaykcb = :ngaykcb
                                  AND cls.maloai NOT IN ('TC','DOM','ST')
                                  AND COALESCE(cls.khimau,0) = 0
                                  AND COALESCE(cls.inphieuchuan,0) = 0";
                // The maloai parameter is bound even when the filter is not added. Preview passes
                // "" and gets every type that is not fixed-slot.
                if (!string.IsNullOrEmpty(maloai))
                    strsql += " AND cls.maloai = :maloai";

                // Ordering by the catalogue stt and sttxn keeps the tests of each type in
                // catalogue order on the form.
                strsql += @"     ORDER BY motaxn.ngaykcb,
                                  motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC";

                object[,] param = {
                    {"mabn", mabn},
                    {"makb", makb},
                    {"ngaykcb", ngaykcb},
                    {"maloai", maloai ?? ""},
                };
                // The result is stored in the static dt and returned. Only Npgsql errors are
                // caught here, and they are rethrown.
                dt = LibraryApp.NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql, LibraryApp.CreateParameters.ParamArray(param));

            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// With a type filter, only fixed-slot tests with a slot number for that type are returned.
        /// Without one, only non-fixed-slot tests are returned. ketqua is blanked unless the test
        /// is fixed-slot.
        /// </summary>
        private static DataTable GetKetQuaPhieuChuan(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt, string filterExpression)
        {
            try
            {
                // Unlike GetKetQua, this query does not exclude the TC, DOM and ST types. Its
                // result column is blank for tests that are not fixed-slot, so only fixed-slot
                // values reach the numbered slots.
                string strsql = @"SELECT motaxn.mabn,motaxn.makb,motaxn.macls,cls.tencls,motaxn.ngaykcb,
                                  cls.dvt, loaicls.maloai,loaicls.tenloai,1 AS dath,
                                  CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt,
                                  CASE WHEN COALESCE(cls.inphieuchuan,0) = 0 THEN '' ELSE motaxn.ketqua END AS ketqua,
                                  loaicls.stt,motaxn.batthuong,motaxn.nvthuchien, COALESCE(cls.sttphieuchuan,0) AS sttphieuchuan
                                FROM current.psmotaxn motaxn
                                  LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls 
                                  LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai
                                  WHERE motaxn.mabn = :mabn
                                  AND motaxn.makb = :makb
                                  AND motaxn.ngaykcb = :ngaykcb                                  
                                  AND COALESCE(cls.khimau,0) = 0";
                // For example, "SH" adds the type filter and requires inphieuchuan 1 with a
                // non-zero slot. "" keeps only tests with inphieuchuan 0, and the CASE above
                // blanks their ketqua.
                if (!string.IsNullOrEmpty(filterExpression))
                {
                    strsql = strsql + " AND cls.maloai = :maloai";
                    strsql += " AND COALESCE(cls.inphieuchuan,0) = 1 AND COALESCE(cls.sttphieuchuan,0) != 0";
                }
                else
                    strsql += " AND COALESCE(cls.inphieuchuan,0) = 0";
                strsql += @"     ORDER BY motaxn.ngaykcb,
                                  motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC";
                object[,] param = {
                    {"mabn", mabn},
                    {"makb", makb},
                    {"ngaykcb", ngaykcb},
                    {"maloai", filterExpression ?? ""},
                };
                dt = LibraryApp.NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql, LibraryApp.CreateParameters.ParamArray(param));
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        private static DataTable GetLoaiXNDesign(string mabn, string makb, DateTime ngaykcb, string maloai)
        {
            try
            {
                string where = "";
                // maloai is placed into the SQL as list text, so a value such as "'SH','HH'" gives
                // in ('SH','HH'). Preview passes "", so no type clause is added.
                if (!string.IsNullOrEmpty(maloai))
                {
                    where = " AND cls.maloai in (" + maloai + ") ";
                }

                // Grouping by type, type name, performer, order date and execution date gives one
                // row per combination. A type done by two performers therefore appears twice.
                string sql = @"  select cls.maloai, loai.tenloai, mota.nvthuchien, mota.ngaykcb,mota.ngayxn 
                                from current.psmotaxn mota 
                                    left join current.dmcls cls on cls.macls = mota.macls 
                                    left join current.dmloaicls loai on loai.maloai = mota.maloai 
                                    where
                                    cls.maloai not in ('ST', 'TC', 'DOM', 'CV19') " + where + @" and mota.mabn = :mabn 
                                    and mota.makb = :makb 
                                    and mota.ngaykcb = :ngaykcb 
                                    and coalesce(cls.inphieuchuan,0) = 1 
                                    and coalesce(cls.sttphieuchuan,0) != 0 
                                    group by cls.maloai, loai.tenloai, mota.nvthuchien, mota.ngaykcb, mota.ngayxn";
                object[,] param = {
                    {"mabn", mabn},
                    {"makb", makb},
                    {"ngaykcb", ngaykcb},
                };
                dt = LibraryApp.NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, LibraryApp.CreateParameters.ParamArray(param));
                return dt;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// Returns the first grouped idcobas for the visit and date, or "" when the query matches no row.
        /// </summary>
        private static string GetIDCobas(string mabn, string makb, DateTime ngaykcb)
        {
            string idcobas = "";
            // COALESCE turns a null idcobas into "", so GetString below always reads text.
            // Grouping leaves one row per distinct value, and with no ORDER BY the first row read
            // is whichever the server returns first.
            string strSql = @"select COALESCE(idcobas,'') as idcobas
                            from current.chidinhcls
                            where mabn = :mabn
                            and makb = :makb
                            and ngaykcb = :ngaykcb
                            group by idcobas";
            object[,] param = {
                    {"mabn", mabn},
                    {"makb", makb},
                    {"ngaykcb", ngaykcb},
                };

            // The using block disposes the reader after at most one row is read. No row leaves the
            // result as "".
            using (Npgsql.NpgsqlDataReader reader = LibraryApp.NpgsqlHelper.ExecuteReader(conn, CommandType.Text, strSql, LibraryApp.CreateParameters.ParamArray(param)))
            {
                if (reader.Read())
                idcobas = reader.GetString(0);
            }
            return idcobas;
        }

        /// <summary>
        /// Lấy dữ liệu kết quả sinh thiết
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="maba"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        private static DataTable GetKetQuaSinhThiet(string mabn, string makb, string maba, string macls, DateTime ngaykcb, string thangkt, string namkt)
        {
            try
            {
                // The insurance card is taken from the registration row for outpatients (noitru =
                // 0) and from the inpatient row otherwise. It is shown only for insurance types 1
                // and 2. The order join is further limited to the given month and year.
                string query = " SELECT st.*, ls.tinhtrang,\r\n\t" +
                                "CASE WHEN ls.noitru = 0 \r\n    \t " +
                                " THEN (CASE WHEN dt1.bhyt in (1, 2) THEN (dk.mathe || '-' || dk.mabvdk) ELSE '' END)\r\n\t\t" +
                                " ELSE (CASE WHEN dt2.bhyt in (1, 2) THEN (nt.mathe || '-' || nt.mabvdk)  ELSE '' END) END AS mathe,    \r\n\t " +
                                " (bschidinh.holot || ' ' || bschidinh.ten) AS tennvchidinh,\r\n" +
                                "(nvphabp.holot || ' ' || nvphabp.ten) AS tennvphabenhpham,\r\n" +
                                "(nvtieuban.holot || ' ' || nvtieuban.ten) AS tennvtieuban,     \r\n\t " +
                                " (nvkq.holot || ' ' || nvkq.ten) AS tennvtraketqua,\r\n " +
                                "(bn.holot || ' ' || bn.ten) AS hotenbn, \r\n" +
                                "\t coalesce(mm.tenmay) as tenmay,"
                                + " ls.giolaymau, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp,ls.maphong AS buong, COALESCE(nt.sogiuong,'') AS giuong, "
                                + " CASE WHEN COALESCE(ls.kqcdoanp,'') = '' THEN ls.kqcdoan ELSE ls.kqcdoan||';'||ls.kqcdoanp END AS chandoan,"
                                + "\r\n                                CASE WHEN COALESCE(st.maba,'') = '' THEN st.makb ELSE st.maba END AS id" +
                                " FROM current.pssinhthiet st " +
                                "\r\n                                LEFT JOIN current.chidinhcls ls on\tst.mabn = ls.mabn" +
                                "\tand st.makb = ls.makb" +
                                "\tand st.macls = ls.macls" +
                                "\tand st.ngaykcb = ls.ngaykcb" +
                                "\tand ls.xoa = 0 and ls.thangkt = :thangkt AND ls.namkt = :namkt\r\n" +
                                "                                LEFT JOIN current.dmnhanvien bschidinh on\tls.manv = bschidinh.manv " +
                                "\r\n                                LEFT JOIN current.dmnhanvien nvphabp on\tst.manvphabenhpham = nvphabp.manv " +
                                "\r\n                                LEFT JOIN current.dmnhanvien nvtieuban on\tst.manvtieuban = nvtieuban.manv " +
                                "\r\n                                LEFT JOIN current.dmnhanvien nvkq on\tst.manvtraketqua = nvkq.manv " +
                                "\r\n                                LEFT JOIN current.psdangky dk on\tst.mabn = dk.mabn" +
                                "\tand st.makb = dk.makb" +
                                "\tand dk.xoa = 0\r\n" +
                                "                                LEFT JOIN current.dmdoituong dt1 on\tdk.madt = dt1.madt " +
                                "\r\n                                LEFT JOIN current.bnnoitru nt on\tst.mabn = nt.mabn" +
                                "\tand st.makb = nt.makb" +
                                "\tand nt.xoa = 0\r\n" +
                                "                                LEFT JOIN current.dmdoituong dt2 on\tnt.madt = dt2.madt " +
                                "\r\n                                LEFT JOIN current.dmmamay mm on\tst.mamay = mm.mamay " +
                                "\r\n                                LEFT JOIN CURRENT.dmbenhnhan bn ON bn.mabn = st.mabn" +
                                "\r\n                                where" +
                                "\r\n\tst.mabn = :mabn" +
                                "\r\n\tand st.makb = :makb" +
                                "\r\n\tand st.macls = :macls" +
                                "\r\n\tand st.ngaykcb = :ngaykcb";
                // thangkt and namkt only restrict the order join. A biopsy row with no matching
                // order in that period is still returned, with empty order columns.
                object[,] param = {
                    {"mabn", mabn},
                    {"makb", makb},
                    {"macls", macls},
                    {"ngaykcb", ngaykcb},
                    {"thangkt", thangkt},
                    {"namkt", namkt},
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, LibraryApp.CreateParameters.ParamArray(param));
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static DataTable GetKetQuaTeBaoTuCung(string mabn, string makb, string macls, DateTime ngaykcb, string thangkt, string namkt)
        {
            try
            {
                // vitri sets three site boxes. Values 1, 2 and 3 tick one site each, 4 ticks sites
                // one and two, 5 sites one and three, 6 sites two and three, and 7 all three. For
                // example, vitri 5 sets vitribenhpham_amdao and vitribenhpham_cotrong. thai 0, 1
                // and 2 each tick one box, and a null counts as 0.
                string query = @"  SELECT tc.mabn, tc.makb, COALESCE(tc.maba,'') AS maba, CASE WHEN COALESCE(tc.maba,'') = '' THEN tc.makb ELSE tc.maba END AS id, 
 		                            bn.holot ||' '|| bn.ten AS hotenbn,tc.sotebao, tc.para, tc.ngaykinhchot, cd.maphong AS buong,
 		                            tc.ngaygoi AS ngayguichatthu, tc.ngaynhan AS ngaynhanchatthu,
                                    
                                    CASE WHEN COALESCE(tc.maicd_tc,'') != '' THEN '['||tc.maicd_tc||'] '||icdtc.tenviet ELSE '' END AS chandoanlamsang,
                                    CASE WHEN COALESCE(tc.maicd_gp,'') != '' THEN '['||tc.maicd_gp||'] '||icdgp.tenviet ELSE '' END AS chandoangiaiphau,
                                    CASE WHEN COALESCE(tc.maicd1,'') != '' THEN '['||tc.maicd1||'] '||icd1.tenviet ELSE '' END AS chandoantebao_lan1,
                                    CASE WHEN COALESCE(tc.maicd2,'') != '' THEN '['||tc.maicd2||'] '||icd2.tenviet ELSE '' END AS chandoantebao_lan2,
                                    CASE WHEN COALESCE(tc.maicd3,'') != '' THEN '['||tc.maicd3||'] '||icd3.tenviet ELSE '' END AS chandoantebao_lan3,
 		                            CASE WHEN COALESCE(tc.vitri,0) IN (1,4,5,7) THEN TRUE ELSE FALSE END AS vitribenhpham_amdao,
                                    CASE WHEN COALESCE(tc.vitri,0) IN (2,4,6,7) THEN TRUE ELSE FALSE END AS vitribenhpham_congoai,
                                    CASE WHEN COALESCE(tc.vitri,0) IN (3,5,6,7) THEN TRUE ELSE FALSE END AS vitribenhpham_cotrong,
                                    CASE WHEN COALESCE(tc.thai,0) = 0 THEN TRUE ELSE FALSE END AS thai_co,
                                    CASE WHEN COALESCE(tc.thai,0) = 1 THEN TRUE ELSE FALSE END AS thai_khong,
                                    CASE WHEN COALESCE(tc.thai,0) = 2 THEN TRUE ELSE FALSE END AS thai_khongro,
                                    CASE WHEN COALESCE(tc.dieutrinoitietto,0) = 1 THEN TRUE ELSE FALSE END AS dieutrinoitietto_co,
                                    CASE WHEN COALESCE(tc.dieutrinoitietto,0) = 0 THEN TRUE ELSE FALSE END AS dieutrinoitietto_khong,
 		                            CASE WHEN COALESCE(tc.maba,'') =  '' THEN tc.makb ELSE tc.maba END AS id,
 		                            CASE WHEN COALESCE(tc.danhgiaphet,0) = 1 THEN TRUE ELSE FALSE END AS danhgiaphet_datyeucau,
                                    CASE WHEN COALESCE(tc.danhgiaphet,0) = 2 THEN TRUE ELSE FALSE END AS danhgiaphet_datyeucauhanche,
                                    CASE WHEN COALESCE(tc.danhgiaphet,0) = 3 THEN TRUE ELSE FALSE END AS danhgiaphet_khongdatyeucau,        
                                    CASE WHEN COALESCE(tc.motachandoan1,0) = 1 THEN TRUE ELSE FALSE END AS motachandoan1,
                                    CASE WHEN COALESCE(tc.motachandoan2,0) = 1 THEN TRUE ELSE FALSE END AS motachandoan2,
                                    CASE WHEN COALESCE(tc.biendoitebao_nhiemtrung1,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_nhiemtrung1,
                                    CASE WHEN COALESCE(tc.biendoitebao_nhiemtrung2,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_nhiemtrung2,
                                    CASE WHEN COALESCE(tc.biendoitebao_nhiemtrung3,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_nhiemtrung3,
                                    CASE WHEN COALESCE(tc.biendoitebao_nhiemtrung4,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_nhiemtrung4,
                                    CASE WHEN COALESCE(tc.biendoitebao_nhiemtrung5,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_nhiemtrung5,
                                    CASE WHEN COALESCE(tc.biendoitebao_nhiemtrung6,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_nhiemtrung6,
                                    CASE WHEN COALESCE(tc.biendoitebao_phanungtudo1,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_phanungtudo1,
                                    CASE WHEN COALESCE(tc.biendoitebao_phanungtudo2,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_phanungtudo2,
                                    CASE WHEN COALESCE(tc.biendoitebao_phanungtudo3,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_phanungtudo3,
                                    CASE WHEN COALESCE(tc.biendoitebao_phanungtudo4,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_phanungtudo4,
                                    CASE WHEN COALESCE(tc.biendoitebao_phanungtudo5,0) = 1 THEN TRUE ELSE FALSE END AS biendoitebao_phanungtudo5,
                                    CASE WHEN COALESCE(tc.batthuong0,0) = 1 THEN TRUE ELSE FALSE END AS batthuong0,
                                    CASE WHEN COALESCE(tc.batthuong1,0) = 1 THEN TRUE ELSE FALSE END AS batthuong1,
                                    CASE WHEN COALESCE(tc.batthuong2,0) = 1 THEN TRUE ELSE FALSE END AS batthuong2,
                                    CASE WHEN COALESCE(tc.batthuong3,0) = 1 THEN TRUE ELSE FALSE END AS batthuong3,
                                    CASE WHEN COALESCE(tc.batthuong4,0) = 1 THEN TRUE ELSE FALSE END AS batthuong4,
                                    CASE WHEN COALESCE(tc.batthuong5,0) = 1 THEN TRUE ELSE FALSE END AS batthuong5,
                                    CASE WHEN COALESCE(tc.batthuong6,0) = 1 THEN TRUE ELSE FALSE END AS batthuong6,
                                    CASE WHEN COALESCE(tc.batthuong7,0) = 1 THEN TRUE ELSE FALSE END AS batthuong7,
                                    CASE WHEN COALESCE(tc.batthuong8,0) = 1 THEN TRUE ELSE FALSE END AS batthuong8,
                                    CASE WHEN COALESCE(tc.batthuong9,0) = 1 THEN TRUE ELSE FALSE END AS batthuong9,
                                    CASE WHEN COALESCE(tc.batthuong10,0) = 1 THEN TRUE ELSE FALSE END AS batthuong10,
                                    CASE WHEN COALESCE(tc.batthuong11,0) = 1 THEN TRUE ELSE FALSE END AS batthuong11,
                                    CASE WHEN COALESCE(tc.batthuong12,0) = 1 THEN TRUE ELSE FALSE END AS batthuong12,
                                    COALESCE(tc.danhgiaphetdo,'') AS danhgiaphetdo, tc.manv_th, nv_th.holot ||' '|| nv_th.ten AS tennv_th, tc.ngayth, nv_cd.holot ||' '|| nv_cd.ten AS tenbsdieutri
                             FROM current.pstebaotucung tc
                                  LEFT JOIN current.chidinhcls cd ON cd.mabn = tc.mabn AND cd.makb = tc.makb 
                                                                    AND COALESCE(cd.maba,'') = COALESCE(tc.maba,'') 
                                                                    AND cd.macls = tc.macls 
                                                                    AND cd.ngaykcb = tc.ngaykcb 
                                                                    AND cd.xoa = 0
                                                                    AND cd.thangkt = :thangkt AND cd.namkt = :namkt
                                  LEFT JOIN current.dmnhanvien nv_th ON tc.manv_th = nv_th.manv
                                  LEFT JOIN current.dmnhanvien nv_cd ON nv_cd.manv = tc.manv_dt
                                  LEFT JOIN current.dmmamay mm ON COALESCE(tc.mamay, '') = COALESCE(mm.mamay, '')
                                  LEFT JOIN current.dmbenhnhan bn ON bn.mabn = tc.mabn
                                  LEFT JOIN current.dmicd icdtc ON icdtc.maicd = tc.maicd_tc
                                  LEFT JOIN current.dmicd icdgp ON icdgp.maicd = tc.maicd_gp
                                  LEFT JOIN current.dmicd icd1 ON icd1.maicd = tc.maicd1
                                  LEFT JOIN current.dmicd icd2 ON icd2.maicd = tc.maicd2
                                  LEFT JOIN current.dmicd icd3 ON icd3.maicd = tc.maicd3
                             WHERE tc.mabn = :mabn AND
                                   tc.makb = :makb AND
                                   tc.macls = :macls AND
                                   tc.ngaykcb = :ngaykcb";
                object[,] param = {
                    {"mabn", mabn},
                    {"makb", makb},
                    {"macls", macls},
                    {"ngaykcb", ngaykcb},
                    {"thangkt", thangkt},
                    {"namkt", namkt},
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, LibraryApp.CreateParameters.ParamArray(param));
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lấy kết quả khán sinh đồ
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="maba"></param>
        /// <returns></returns>
        private static DataTable GetKhangSinhDo(string mabn, string makb, string maba)
        {
            try
            {
                // Each s/i/r flag becomes "X" or "" so the form can print it directly. Only the
                // most recent row (by ngaythuchien) for the visit and record is returned, and a
                // null maba matches "".
                string query = @"SELECT
                                    CASE WHEN COALESCE(s1,0) = 1 THEN 'X' ELSE '' END AS s1,
                                    CASE WHEN COALESCE(i1,0) = 1 THEN 'X' ELSE '' END AS i1,
                                    CASE WHEN COALESCE(r1,0) = 1 THEN 'X' ELSE '' END AS r1,

                                    CASE WHEN COALESCE(s2,0) = 1 THEN 'X' ELSE '' END AS s2,
                                    CASE WHEN COALESCE(i2,0) = 1 THEN 'X' ELSE '' END AS i2,
                                    CASE WHEN COALESCE(r2,0) = 1 THEN 'X' ELSE '' END AS r2,

                                    CASE WHEN COALESCE(s3,0) = 1 THEN 'X' ELSE '' END AS s3,
                                    CASE WHEN COALESCE(i3,0) = 1 THEN 'X' ELSE '' END AS i3,
                                    CASE WHEN COALESCE(r3,0) = 1 THEN 'X' ELSE '' END AS r3,

                                    CASE WHEN COALESCE(s4,0) = 1 THEN 'X' ELSE '' END AS s4,
                                    CASE WHEN COALESCE(i4,0) = 1 THEN 'X' ELSE '' END AS i4,
                                    CASE WHEN COALESCE(r4,0) = 1 THEN 'X' ELSE '' END AS r4,

                                    CASE WHEN COALESCE(s5,0) = 1 THEN 'X' ELSE '' END AS s5,
                                    CASE WHEN COALESCE(i5,0) = 1 THEN 'X' ELSE '' END AS i5,
                                    CASE WHEN COALESCE(r5,0) = 1 THEN 'X' ELSE '' END AS r5,

                                    CASE WHEN COALESCE(s6,0) = 1 THEN 'X' ELSE '' END AS s6,
                                    CASE WHEN COALESCE(i6,0) = 1 THEN 'X' ELSE '' END AS i6,
                                    CASE WHEN COALESCE(r6,0) = 1 THEN 'X' ELSE '' END AS r6,

                                    CASE WHEN COALESCE(s7,0) = 1 THEN 'X' ELSE '' END AS s7,
                                    CASE WHEN COALESCE(i7,0) = 1 THEN 'X' ELSE '' END AS i7,
                                    CASE WHEN COALESCE(r7,0) = 1 THEN 'X' ELSE '' END AS r7,

                                    CASE WHEN COALESCE(s8,0) = 1 THEN 'X' ELSE '' END AS s8,
                                    CASE WHEN COALESCE(i8,0) = 1 THEN 'X' ELSE '' END AS i8,
                                    CASE WHEN COALESCE(r8,0) = 1 THEN 'X' ELSE '' END AS r8,

                                    CASE WHEN COALESCE(s9,0) = 1 THEN 'X' ELSE '' END AS s9,
                                    CASE WHEN COALESCE(i9,0) = 1 THEN 'X' ELSE '' END AS i9,
                                    CASE WHEN COALESCE(r9,0) = 1 THEN 'X' ELSE '' END AS r9,

                                    CASE WHEN COALESCE(s10,0) = 1 THEN 'X' ELSE '' END AS s10,
                                    CASE WHEN COALESCE(i10,0) = 1 THEN 'X' ELSE '' END AS i10,
                                    CASE WHEN COALESCE(r10,0) = 1 THEN 'X' ELSE '' END AS r10,

                                    CASE WHEN COALESCE(s11,0) = 1 THEN 'X' ELSE '' END AS s11,
                                    CASE WHEN COALESCE(i11,0) = 1 THEN 'X' ELSE '' END AS i11,
                                    CASE WHEN COALESCE(r11,0) = 1 THEN 'X' ELSE '' END AS r11,

                                    CASE WHEN COALESCE(s12,0) = 1 THEN 'X' ELSE '' END AS s12,
                                    CASE WHEN COALESCE(i12,0) = 1 THEN 'X' ELSE '' END AS i12,
                                    CASE WHEN COALESCE(r12,0) = 1 THEN 'X' ELSE '' END AS r12,

                                    CASE WHEN COALESCE(s13,0) = 1 THEN 'X' ELSE '' END AS s13,
                                    CASE WHEN COALESCE(i13,0) = 1 THEN 'X' ELSE '' END AS i13,
                                    CASE WHEN COALESCE(r13,0) = 1 THEN 'X' ELSE '' END AS r13,

                                    CASE WHEN COALESCE(s14,0) = 1 THEN 'X' ELSE '' END AS s14,
                                    CASE WHEN COALESCE(i14,0) = 1 THEN 'X' ELSE '' END AS i14,
                                    CASE WHEN COALESCE(r14,0) = 1 THEN 'X' ELSE '' END AS r14,

                                    CASE WHEN COALESCE(s15,0) = 1 THEN 'X' ELSE '' END AS s15,
                                    CASE WHEN COALESCE(i15,0) = 1 THEN 'X' ELSE '' END AS i15,
                                    CASE WHEN COALESCE(r15,0) = 1 THEN 'X' ELSE '' END AS r15,

                                    CASE WHEN COALESCE(s16,0) = 1 THEN 'X' ELSE '' END AS s16,
                                    CASE WHEN COALESCE(i16,0) = 1 THEN 'X' ELSE '' END AS i16,
                                    CASE WHEN COALESCE(r16,0) = 1 THEN 'X' ELSE '' END AS r16,

                                    CASE WHEN COALESCE(s17,0) = 1 THEN 'X' ELSE '' END AS s17,
                                    CASE WHEN COALESCE(i17,0) = 1 THEN 'X' ELSE '' END AS i17,
                                    CASE WHEN COALESCE(r17,0) = 1 THEN 'X' ELSE '' END AS r17,

                                    CASE WHEN COALESCE(s18,0) = 1 THEN 'X' ELSE '' END AS s18,
                                    CASE WHEN COALESCE(i18,0) = 1 THEN 'X' ELSE '' END AS i18,
                                    CASE WHEN COALESCE(r18,0) = 1 THEN 'X' ELSE '' END AS r18,

                                    CASE WHEN COALESCE(s19,0) = 1 THEN 'X' ELSE '' END AS s19,
                                    CASE WHEN COALESCE(i19,0) = 1 THEN 'X' ELSE '' END AS i19,
                                    CASE WHEN COALESCE(r19,0) = 1 THEN 'X' ELSE '' END AS r19,

                                    CASE WHEN COALESCE(s20,0) = 1 THEN 'X' ELSE '' END AS s20,
                                    CASE WHEN COALESCE(i20,0) = 1 THEN 'X' ELSE '' END AS i20,
                                    CASE WHEN COALESCE(r20,0) = 1 THEN 'X' ELSE '' END AS r20,

                                    CASE WHEN COALESCE(s21,0) = 1 THEN 'X' ELSE '' END AS s21,
                                    CASE WHEN COALESCE(i21,0) = 1 THEN 'X' ELSE '' END AS i21,
                                    CASE WHEN COALESCE(r21,0) = 1 THEN 'X' ELSE '' END AS r21,

                                    CASE WHEN COALESCE(s22,0) = 1 THEN 'X' ELSE '' END AS s22,
                                    CASE WHEN COALESCE(i22,0) = 1 THEN 'X' ELSE '' END AS i22,
                                    CASE WHEN COALESCE(r22,0) = 1 THEN 'X' ELSE '' END AS r22,

                                    CASE WHEN COALESCE(s23,0) = 1 THEN 'X' ELSE '' END AS s23,
                                    CASE WHEN COALESCE(i23,0) = 1 THEN 'X' ELSE '' END AS i23,
                                    CASE WHEN COALESCE(r23,0) = 1 THEN 'X' ELSE '' END AS r23,

                                    CASE WHEN COALESCE(s24,0) = 1 THEN 'X' ELSE '' END AS s24,
                                    CASE WHEN COALESCE(i24,0) = 1 THEN 'X' ELSE '' END AS i24,
                                    CASE WHEN COALESCE(r24,0) = 1 THEN 'X' ELSE '' END AS r24,

                                    CASE WHEN COALESCE(s25,0) = 1 THEN 'X' ELSE '' END AS s25,
                                    CASE WHEN COALESCE(i25,0) = 1 THEN 'X' ELSE '' END AS i25,
                                    CASE WHEN COALESCE(r25,0) = 1 THEN 'X' ELSE '' END AS r25,

                                    CASE WHEN COALESCE(s26,0) = 1 THEN 'X' ELSE '' END AS s26,
                                    CASE WHEN COALESCE(i26,0) = 1 THEN 'X' ELSE '' END AS i26,
                                    CASE WHEN COALESCE(r26,0) = 1 THEN 'X' ELSE '' END AS r26,

                                    CASE WHEN COALESCE(s27,0) = 1 THEN 'X' ELSE '' END AS s27,
                                    CASE WHEN COALESCE(i27,0) = 1 THEN 'X' ELSE '' END AS i27,
                                    CASE WHEN COALESCE(r27,0) = 1 THEN 'X' ELSE '' END AS r27,

                                    CASE WHEN COALESCE(s28,0) = 1 THEN 'X' ELSE '' END AS s28,
                                    CASE WHEN COALESCE(i28,0) = 1 THEN 'X' ELSE '' END AS i28,
                                    CASE WHEN COALESCE(r28,0) = 1 THEN 'X' ELSE '' END AS r28,

                                    CASE WHEN COALESCE(s29,0) = 1 THEN 'X' ELSE '' END AS s29,
                                    CASE WHEN COALESCE(i29,0) = 1 THEN 'X' ELSE '' END AS i29,
                                    CASE WHEN COALESCE(r29,0) = 1 THEN 'X' ELSE '' END AS r29,

                                    CASE WHEN COALESCE(s30,0) = 1 THEN 'X' ELSE '' END AS s30,
                                    CASE WHEN COALESCE(i30,0) = 1 THEN 'X' ELSE '' END AS i30,
                                    CASE WHEN COALESCE(r30,0) = 1 THEN 'X' ELSE '' END AS r30,

                                    CASE WHEN COALESCE(s31,0) = 1 THEN 'X' ELSE '' END AS s31,
                                    CASE WHEN COALESCE(i31,0) = 1 THEN 'X' ELSE '' END AS i31,
                                    CASE WHEN COALESCE(r31,0) = 1 THEN 'X' ELSE '' END AS r31,

                                    CASE WHEN COALESCE(s32,0) = 1 THEN 'X' ELSE '' END AS s32,
                                    CASE WHEN COALESCE(i32,0) = 1 THEN 'X' ELSE '' END AS i32,
                                    CASE WHEN COALESCE(r32,0) = 1 THEN 'X' ELSE '' END AS r32,

                                    CASE WHEN COALESCE(s33,0) = 1 THEN 'X' ELSE '' END AS s33,
                                    CASE WHEN COALESCE(i33,0) = 1 THEN 'X' ELSE '' END AS i33,
                                    CASE WHEN COALESCE(r33,0) = 1 THEN 'X' ELSE '' END AS r33,

                                    CASE WHEN COALESCE(s34,0) = 1 THEN 'X' ELSE '' END AS s34,
                                    CASE WHEN COALESCE(i34,0) = 1 THEN 'X' ELSE '' END AS i34,
                                    CASE WHEN COALESCE(r34,0) = 1 THEN 'X' ELSE '' END AS r34,
                                    khac1, khac2, khac3, chungvikhuan
                                FROM current.psvisinh
                                WHERE mabn = :mabn and makb = :makb AND COALESCE(maba,'') = :maba
                                ORDER BY ngaythuchien DESC
                                LIMIT 1";
                object[,] param = {
                    {"mabn", mabn},
                    {"makb", makb},
                    {"maba", maba},
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, LibraryApp.CreateParameters.ParamArray(param));
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns false without checking when the procedure's catalogue entry allows team overlap
        /// (trungekkip_thuchien = 1). Otherwise it runs the per-staff overlap check.
        /// </summary>
        public static bool HasEkipTrungthoigian(string phauthuatId, string[] arrManv, DateTime ngaybd, DateTime ngaykt, string macls, Form formParent)
        {
            try
            {
                // An empty macls skips the catalogue check and goes straight to the overlap
                // search.
                if (macls.IsNotEmpty())
                {
                    var strsql_check = @" SELECT COALESCE(trungekkip_thuchien,0) AS trungekkip_thuchien FROM current.dmcls WHERE macls = :macls;";
                    object[,] paramCheck = {
                        {"macls", macls},
                    };
                    // A missing catalogue row reads as "", so the overlap search still runs.
                    string resultInDMclsTrungEkip = GetScalarValue(strsql_check, paramCheck)?.ToString() ?? "";
                    if (resultInDMclsTrungEkip == "1")
                        return false;
                }


                // Hands over to the overload without macls, which runs the per-staff search and
                // any prompt.
                return HasEkipTrungthoigian(phauthuatId, arrManv, ngaybd, ngaykt, formParent);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks each team member for another insured procedure whose time range overlaps ngaybd
        /// to ngaykt. It returns true when the action must stop.
        /// </summary>
        public static bool HasEkipTrungthoigian(string phauthuatId, string[] arrManv, DateTime ngaybd, DateTime ngaykt, Form formParent)
        {
            try
            {
                // An empty staff list or an empty procedure id counts as no clash.
                if (arrManv.IsNullOrNotAny()) return false;
                if (phauthuatId.IsEmpty()) return false;

                string result = "";
                // One query runs per staff code, and each clashing staff member adds one line to
                // the message.
                for (int i = 0; i < arrManv.Length; i++)
                {
                    string manv = arrManv[i];
                    string strcheck = "";
                    strcheck += " SELECT pt.ngaygiobd, pt.ngaygiokt, pt.mabn, pt.macls ";
                    strcheck += " FROM current.phauthuat AS pt ";
                    // The staff filter sits in the join condition on ekippt, so only procedures
                    // that have this staff member on the team are matched.
                    strcheck += " INNER JOIN current.ekippt AS ek ON ek.id = pt.id AND manv = :manv  ";
                    strcheck += " INNER JOIN current.dmcls AS dm ON pt.macls=dm.macls AND COALESCE(dm.trungekkip_thuchien,0) <> 1 AND dm.bhyt=1 ";
                    strcheck += " INNER JOIN current.chidinhcls AS cd ON pt.macls=cd.macls AND pt.id=cd.id AND pt.mabn=cd.mabn AND pt.makb=cd.makb AND COALESCE(cd.bhyt,0)=1 ";
                    strcheck += " INNER JOIN current.dmdoituong AS dt ON dt.madt=cd.madt AND COALESCE(dt.bhyt,0) IN (1,2) ";
                    // Two periods clash when the other start is before ngaykt and the other end is
                    // on or after ngaybd. Only insured procedures (insurance type 1 or 2) that do
                    // not allow overlap are counted. The current procedure is excluded by id.
                    strcheck += " WHERE " + OTH.SQLPg.GenerateCommon.CreateSQLCompareOnFieldTimeStamp(ngaykt, "pt.ngaygiobd", OTH.Common.v_Compare.Length_less) + " ";
                    // For example, with ngaybd at 08:00 and ngaykt at 09:00, a procedure from
                    // 08:30 to 10:00 clashes. One from 07:00 to 08:00 clashes too, because its end
                    // equals ngaybd.
                    strcheck += "   AND " + OTH.SQLPg.GenerateCommon.CreateSQLCompareOnFieldTimeStamp(ngaybd, "pt.ngaygiokt", OTH.Common.v_Compare.Length_bigger_less_equals) + " ";
                    strcheck += "   AND pt.id <> :phauthuatid ";

                    object[,] paramCheck = {
                        {"manv", manv ?? ""},
                        {"phauthuatid", phauthuatId ?? ""},
                    };
                    DataTable dtCheck = LibraryApp.NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strcheck, LibraryApp.CreateParameters.ParamArray(paramCheck));
                    // Only the first clashing procedure per staff member is reported.
                    System.Data.DataRow row = (dtCheck != null && dtCheck.Rows.Count > 0) ? dtCheck.Rows[0] : null;
                    if (row.IsNotNull())
                    {
                        object[,] paramNv = {
                            {"manv", manv ?? ""},
                        };
                        object[,] paramBn = {
                            {"mabn", row["mabn"]?.ToString() ?? ""},
                        };
                        object[,] paramCls = {
                            {"macls", row["macls"]?.ToString() ?? ""},
                        };
                        // Three separate lookups fill the names for the message. An unknown code
                        // prints as empty text.
                        string holotten_enhanvien = GetScalarValue(" SELECT holot ||' '|| ten FROM current.dmnhanvien WHERE manv = :manv;", paramNv)?.ToString() ?? "";
                        string holotten_enbenhnhan = GetScalarValue(" SELECT holot ||' '|| ten FROM current.dmbenhnhan WHERE mabn = :mabn; ", paramBn)?.ToString() ?? "";
                        string tencls = GetScalarValue(" SELECT tencls FROM current.dmcls WHERE macls = :macls;", paramCls)?.ToString() ?? "";

                        if (result.IsNotEmpty()) result += "\n";
                        // Each line names the staff member, the procedure and the patient of the
                        // clash, with both times formatted by toStringVNDateTime.
                        result += " - Nhân viên ekip [" + manv + " - " + holotten_enhanvien + "] đã thực hiện PT/TT [" + tencls + "] trên Bệnh nhân: " + holotten_enbenhnhan + " bắt đầu lúc: " + row["ngaygiobd"].toDateTime().toStringVNDateTime() + " và xong lúc: " + row["ngaygiokt"].toDateTime().toStringVNDateTime() + ". ";
                    }
                }

                if (result.IsNotEmpty())
                {
                    // Setting "0" or empty blocks the action (returns true). "1" asks, and returns
                    // true only when the user declines. Any other value gives false, so nothing is
                    // blocked.
                    string canhbao_trungekip = OTH.Adapter.Common.HisSystemObj.FindGiaTriSYSSring("ttpt.canhbaothoigiantrungekip");
                    if (canhbao_trungekip == "0" || canhbao_trungekip.IsEmpty())
                    {
                        XMsgBox.Warn("Thời gian thực hiện PT/TT không hợp lệ. Vui lòng kiểm tra lại.\n\n".ToHTMLBold() + result, formParent);
                        return true;
                    }
                    else if (canhbao_trungekip == "1")
                    {
                        // Ques returns true when the user chooses to continue. The negation turns
                        // that into false, which means the action is not blocked.
                        bool isCanceled = !XMsgBox.Ques("Thời gian thực hiện PT/TT không hợp lệ. Có tiếp tục thao tác.?\n\n".ToHTMLBold() + result, formParent);
                        return isCanceled;
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Kiểm tra hồ sơ vượt quá số lượng ICD quy định
        /// </summary>
        /// <returns></returns>
        public  bool CheckLuuICD(string strAllMaICD, LuuICDBY luuICDBY)
        {
            try
            {
                // A null or empty code list passes without reading any setting.
                if ((strAllMaICD ?? "") == "") return true;

                decimal sl_icd_template = OTH.Common.ClsExtensionMethods.toDecimalForce0(OTH.Adapter.Common.HisSystemObj.FindGiaTriSYSSring("ma_benh_kt.soluong"));
                // Any value that toDecimalForce0 turns into 0 or less falls back to a limit of 12
                // codes.
                if (sl_icd_template <= 0) sl_icd_template = 12;

                // The codes are counted after splitting and removing duplicates.
                List<string> lst_inputICD = ResolveInputICD(strAllMaICD);

                OTH.Entity.HosBHXH.V_CHANDOAN_RAVIEN option_ST2018 = OTH.Entity.HosBHXH.V_CHANDOAN_RAVIEN.CHECKTHUONG;
                try
                {
                    // When the option cannot be read, the default CHECKTHUONG applies, which turns
                    // the limit off.
                    option_ST2018 = OTH.Adapter.Common.HisObj.OptionBHXH.V_CHANDOAN_RAVIEN;
                }
                catch { }

                if (option_ST2018 == OTH.Entity.HosBHXH.V_CHANDOAN_RAVIEN.CHECK_ST2018)//có chạy mã mới thì mới cần chặn icd, còn k chạy như trước
                {
                    // Only discharge saves are limited. For example, "A;B;A" counts 2 distinct
                    // codes and passes a limit of 12, while 13 distinct codes return false.
                    if (luuICDBY == LuuICDBY.RaVien)
                        return lst_inputICD.Count <= sl_icd_template;
                    return true;
                }


                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Codes are split on ";" only and are not trimmed, so "A; A" yields "A" and " A", which
        /// count as two.
        /// </summary>
        private List<string> ResolveInputICD(string strAllMaICD)
        {
            List<string> lst_resultICD;
            if (strAllMaICD.Contains(";"))
            {
                // Empty parts from a trailing or doubled ";" are kept as one "" entry after
                // Distinct, so "A;B;" counts as 3 codes.
                lst_resultICD = strAllMaICD.Split(';').ToList();
            }
            else
            {
                // Without a separator, the whole text counts as one code.
                lst_resultICD = new List<string>() { strAllMaICD };
            }

            //REMOVE DUPLICATED
            lst_resultICD = lst_resultICD.Distinct().ToList();

            return lst_resultICD;
        }

        /// <summary>
        /// Value from GetMA_LK, loaded on first read through a new AGiamDinh.
        /// </summary>
        public string MaLk
        {
            get
            {
                // The value is cached after the first non-empty result. An empty result is queried
                // again on every read.
                if (fMA_LK.IsEmpty()) fMA_LK = GetMA_LK();
                return fMA_LK;
            }
        }
        string fMA_LK = "";

        /// <summary>
        /// Record keys and signing options for every instance method. Each constructor sets it
        /// before Initialize runs.
        /// </summary>
        public OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo HoSoInfo { get; set; } = null;
        public HOSO(OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo hoSoInfo)
        {
            HoSoInfo = hoSoInfo;
            Initialize();
        }
        /// <summary>
        /// A seven-argument call binds here, because the eight-parameter overload would need a
        /// default value filled in, and C# prefers the candidate that needs none.
        /// </summary>
        public HOSO(string mabn, string makb, string maba, string mabattconbh2, OTH.Entity.Enum.BHXH.v_LoaiHoSoKCB loaiHoSoKCB, LoaiPhieuKySoEnum? loaiPhieu = null, string filename = "")
        {
            HoSoInfo = new OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo { mabn = mabn, makb = makb, maba = maba, mabattconbh2 = mabattconbh2, LoaiHoSoKCB = loaiHoSoKCB, LoaiPhieu = loaiPhieu, filename = filename } ;
            Initialize();
        }
        /// <summary>
        /// A five-argument call binds here, because this overload needs no default values, which C#
        /// prefers over the overloads with optional parameters. LoaiPhieu is then null and filename
        /// is empty.
        /// </summary>
        public HOSO(string mabn, string makb, string maba, string mabattconbh2, OTH.Entity.Enum.BHXH.v_LoaiHoSoKCB loaiHoSoKCB)
        {
            HoSoInfo = new OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo { mabn = mabn, makb = makb, maba = maba, mabattconbh2 = mabattconbh2, LoaiHoSoKCB = loaiHoSoKCB, LoaiPhieu = null, filename = "" };
            Initialize();
        }
        /// <summary>
        /// Overloads that differ only in optional parameters make calls with five arguments
        /// ambiguous unless a parameter is named.
        /// </summary>
        public HOSO(string mabn, string makb, string maba, string mabattconbh2, OTH.Entity.Enum.BHXH.v_LoaiHoSoKCB loaiHoSoKCB, LoaiPhieuKySoEnum? loaiPhieu = null)
        {
            HoSoInfo = new OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo { mabn = mabn, makb = makb, maba = maba, mabattconbh2 = mabattconbh2, LoaiHoSoKCB = loaiHoSoKCB, LoaiPhieu= loaiPhieu };
            Initialize();
        }
        /// <summary>
        /// Only an eight-argument call, or a call that names signtoryCode, reaches this overload.
        /// Its empty default SigntoryCode is not null, so KySoEMR then sends an empty signer
        /// instead of the staff code.
        /// </summary>
        public HOSO(string mabn, string makb, string maba, string mabattconbh2, OTH.Entity.Enum.BHXH.v_LoaiHoSoKCB loaiHoSoKCB, LoaiPhieuKySoEnum? loaiPhieu = null, string filename = "", string signtoryCode = "")
        {
            HoSoInfo = new OTH.Entity.HosBHXH.EGiamDinh.HoSoInfo { mabn = mabn, makb = makb, maba = maba, mabattconbh2 = mabattconbh2, LoaiHoSoKCB = loaiHoSoKCB, LoaiPhieu = loaiPhieu, filename = filename, SigntoryCode = signtoryCode };
            Initialize();
        }
        /// <summary>
        /// Every constructor runs this check against the record before anything else uses HoSoInfo.
        /// </summary>
        void Initialize()
        {
            HOSODataAccess.CheckBANT_TheoDot(HoSoInfo);
        }

        /// <summary>
        /// Plain data holder without behaviour. thoigianketthuc starts as null.
        /// </summary>
        public class PhanLuongInfo
        {
            public string mabn { get; set; }
            public string makb { get; set; }
            public string makv { get; set; }
            public string maphong { get; set; }
            public DateTime ngaylamviec { get; set; }
            public DateTime thoigianbatdau { get; set; }
            public Nullable<DateTime> thoigianketthuc { get; set; } = null;
            public trangThai trangthai { get; set; }
            public double stt { get; set; }
        }

        /// <summary>
        /// Plain data holder without behaviour. thoigianketthuc starts as null.
        /// </summary>
        public class PSPhanLuongKetQua
        {
            public string mabn { get; set; }
            public string makb { get; set; }
            public string macls { get; set; }
            public DateTime ngaykcb { get; set; }
            public DateTime thoigianbatdau { get; set; }
            public Nullable<DateTime> thoigianketthuc { get; set; } = null;
        }

        public bool MarkCheckInCanlamsang(string macls)
        {
            try
            {
                // Sends the notify first, then inserts the claim-sync row or updates it with the
                // test code. The drug and supply fields are cleared.
                HOSODataAccess.pg_notify(HoSoInfo, FunctionName.MarkCheckInCanlamsang);

                if (!HOSODataAccess.CheckRowsPsxml(HoSoInfo))
                {
                    HOSODataAccess.InsertPsxml(HoSoInfo, macls, "", "");
                }
                else
                {
                    HOSODataAccess.UpdatePsxml(HoSoInfo, macls, "", "");
                }

                // true is the only normal result. Failures come out as exceptions from the
                // data-access calls.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool MarkCheckInThuocVTYT(string mahhThuoc, string mahhVTYT)
        {
            try
            {
                // Same order of steps as MarkCheckInCanlamsang. Here the test code is cleared, and
                // the drug and supply codes are written.
                HOSODataAccess.pg_notify(HoSoInfo, FunctionName.MarkCheckInThuocVTYT);
                if (!HOSODataAccess.CheckRowsPsxml(HoSoInfo))
                {
                    HOSODataAccess.InsertPsxml(HoSoInfo, "", mahhThuoc, mahhVTYT);
                }
                else
                {
                    HOSODataAccess.UpdatePsxml(HoSoInfo, "", mahhThuoc, mahhVTYT);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the notify and only creates the claim-sync row when it is missing. An existing row
        /// is left unchanged.
        /// </summary>
        public bool NotifyMarkRavien()
        {
            try
            {
                HOSODataAccess.pg_notify(HoSoInfo, FunctionName.MarkRavien);
                if (!HOSODataAccess.CheckRowsPsxml(HoSoInfo))
                {
                    HOSODataAccess.InsertPsxml(HoSoInfo, "", "", "");
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// After the notify, records with no HoSoInfo and outpatient (KHAM) records stop here.
        /// Others load the claim data and run the 01 finish step.
        /// </summary>
        public bool MarkRavien()
        {
            try
            {
                // The notify and the row creation run first, before the null and KHAM checks
                // below.
                NotifyMarkRavien();

                if (HoSoInfo.IsNull()) return true;
                if (HoSoInfo.LoaiHoSoKCB == OTH.Entity.Enum.BHXH.v_LoaiHoSoKCB.KHAM) return true;

                try
                {
                    // loadData is called before Print01Finished on the same new adapter. Any error
                    // from these calls propagates to the caller.
                    var agiamdinh = createAGiamDinh();
                    agiamdinh.loadData();
                    agiamdinh.Print01Finished();
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GetMA_LK()
        {
            // Builds a new AGiamDinh and runs only its MA_LK query through CmdPgSQL.
            var agiamdinh = createAGiamDinh();
            return CmdPgSQL.GetString(agiamdinh.xSQLBENHNHAN_Only_MA_LK());
        }

        public bool RemoveXML130()
        {
            try
            {
                // A record with no HoSoInfo returns true without touching any data.
                if (HoSoInfo.IsNull()) return true;

                var agiamdinh = createAGiamDinh();
                agiamdinh.RemoveXML130();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool checkToDieuTri(string iddienbien)
        {
            try
            {
                OTH.Entity.BADT.Option option = OTH.Adapter.Common.HisObj.OptionBADT;
                // These checks need both the EMR user name and password to be set. They return
                // false or "" when EMR is off. Any non-zero api value counts as already sent.
                if (option.DHS.pg_express.EMR_USERNAME != "" && option.DHS.pg_express.EMR_PASSWORD != "")
                {
                    string strSql = "";
                    strSql += "SELECT COALESCE(api, 0) FROM current.qtdieutri WHERE mabn = :mabn AND makb = :makb AND maba = :maba AND iddienbien = :iddienbien";
                    object[,] param = {
                        {"mabn", HoSoInfo.mabn ?? ""},
                        {"makb", HoSoInfo.makb ?? ""},
                        {"maba", HoSoInfo.maba ?? ""},
                        {"iddienbien", iddienbien ?? ""},
                    };

                    // No row gives null and therefore 0. A DB NULL cannot come back, because of
                    // the COALESCE. For example, api 2 gives true and api 0 gives false.
                    object checkRow = GetScalarValue(strSql, param);
                    
                    int result = checkRow!=null ? Convert.ToInt32(checkRow):0;

                    return result != 0 ? true : false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        public bool checkCanLamSang(string macls)
        {
            try
            {
                OTH.Entity.BADT.Option option = OTH.Adapter.Common.HisObj.OptionBADT;
                if (option.DHS.pg_express.EMR_USERNAME != "" && option.DHS.pg_express.EMR_PASSWORD != "")
                {
                    string strSql = "";
                    // Sorting api ascending and taking one row means a single unsent order (api 0)
                    // makes the whole result false.
                    strSql += "SELECT COALESCE(api, 0) FROM current.chidinhcls WHERE mabn = :mabn AND makb = :makb AND maba = :maba AND macls = :macls AND xoa = 0 ORDER BY api ASC LIMIT 1";
                    object[,] param = {
                        {"mabn", HoSoInfo.mabn ?? ""},
                        {"makb", HoSoInfo.makb ?? ""},
                        {"maba", HoSoInfo.maba ?? ""},
                        {"macls", macls ?? ""},
                    };

                    // The lowest api among the undeleted orders decides. For example, rows with
                    // api 0 and 1 give 0, so the result is false.
                    object checkRow = GetScalarValue(strSql, param);

                    int result = checkRow != null ? Convert.ToInt32(checkRow) : 0;

                    return result != 0 ? true : false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        public bool checkChungTu(string sohd)
        {
            try
            {
                OTH.Entity.BADT.Option option = OTH.Adapter.Common.HisObj.OptionBADT;
                if (option.DHS.pg_express.EMR_USERNAME != "" && option.DHS.pg_express.EMR_PASSWORD != "")
                {
                    string strSql = "";
                    strSql += "SELECT COALESCE(api, 0) FROM current.chungtu WHERE mabn = :mabn AND makh = :makh AND sohd = :sohd AND xoa = 0 ORDER BY api ASC LIMIT 1";
                    // The chungtu table is matched on makh using the record code (maba).
                    object[,] param = {
                        {"mabn", HoSoInfo.mabn ?? ""},
                        {"makh", HoSoInfo.maba ?? ""},
                        {"sohd", sohd ?? ""},
                    };

                    // Same lowest-api rule as checkCanLamSang, applied to the undeleted vouchers
                    // with this invoice number.
                    object checkRow = GetScalarValue(strSql, param);

                    int result = checkRow != null ? Convert.ToInt32(checkRow) : 0;

                    return result != 0 ? true : false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        public bool checkChungTuTheoDienBien(string iddienbien)
        {
            try
            {
                OTH.Entity.BADT.Option option = OTH.Adapter.Common.HisObj.OptionBADT;
                if (option.DHS.pg_express.EMR_USERNAME != "" && option.DHS.pg_express.EMR_PASSWORD != "")
                {
                    string strSql = "";
                    // Same lowest-api rule, applied to the vouchers of one treatment entry.
                    strSql += "SELECT COALESCE(api, 0) FROM current.chungtu WHERE mabn = :mabn AND makh = :makh AND iddienbien = :iddienbien AND xoa = 0 ORDER BY api ASC LIMIT 1";
                    object[,] param = {
                        {"mabn", HoSoInfo.mabn ?? ""},
                        {"makh", HoSoInfo.maba ?? ""},
                        {"iddienbien", iddienbien ?? ""},
                    };

                    object checkRow = GetScalarValue(strSql, param);

                    int result = checkRow != null ? Convert.ToInt32(checkRow) : 0;

                    return result != 0 ? true : false;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        public string checkThuocVTYT(string mahh)
        {
            try
            {
                OTH.Entity.BADT.Option option = OTH.Adapter.Common.HisObj.OptionBADT;
                if (option.DHS.pg_express.EMR_USERNAME != "" && option.DHS.pg_express.EMR_PASSWORD != "")
                {
                    string strSql = "";
                    // Only items with khoql '03' count. The method returns the code itself when
                    // found, and "" otherwise.
                    strSql += "SELECT mahh FROM current.dmthuoc WHERE khoql = '03' AND mahh = :mahh";
                    object[,] param = {
                        {"mahh", mahh ?? ""},
                    };

                    // Any returned row counts as found. The method then returns the argument, not
                    // the value read from the database.
                    object checkRow = GetScalarValue(strSql, param);

                    if (checkRow != null)
                    {
                        return mahh;
                    }

                    return "";
                }
                return "";
            }
            catch (Exception ex)
            {
                throw PgLogger.ToPGSQL(ex);
            }
        }

        OTH.Adapter.HosBHXH.AGiamDinh createAGiamDinh()
        {
            // When no one is logged in, the user name is passed as "".
            string username = OTH.Adapter.CommonHis.LoginHis.IsNotNull() ? OTH.Adapter.CommonHis.LoginHis.taikhoanlv : "";
            // Each call builds a new adapter with fixed load modes (ChiTiet_Den_BN, Client,
            // Statistics_1D). Nothing is cached between calls.
            return new OTH.Adapter.HosBHXH.AGiamDinh(HoSoInfo.mabn, HoSoInfo.makb, HoSoInfo.maba, HoSoInfo.mabattconbh2, HoSoInfo.LoaiHoSoKCB, OTH.Entity.Enum.BHXH.v_LoadBenhNhan.ChiTiet_Den_BN, OTH.Entity.Enum.BHXH.v_LoadDataFor.Client, OTH.Entity.Enum.BHXH.v_QuyetDinh.Statistics_1D, username);
        }
        /// <summary>
        /// Plain data holder with no behaviour. The empty constructor sets nothing, so strings
        /// start null, dates start at DateTime.MinValue, and the two bool flags start false.
        /// </summary>
        public class GiayChuyenVien
        {
            public GiayChuyenVien()
            {

            }
            public string soyt { get; set; }
            public string tenbv { get; set; }
            public string mabv { get; set; }
            public string sogct { get; set; }
            public string tieude { get; set; }
            public string benhviennhan { get; set; }
            public string makb { get; set; }
            public string soluu { get; set; }
            public string hoten { get; set; }
            public string gioitinh { get; set; }
            public DateTime ngaysinh { get; set; }
            public int chico_namsinh { get; set; }
            public string diachi { get; set; }
            public string dantoc { get; set; }
            public string quoctich { get; set; }
            public string nghenghiep { get; set; }
            public string noilamviec { get; set; }
            public string mathe { get; set; }
            public string ngay_hethan { get; set; }
            public string cosokcb { get; set; }
            public string bvtt { get; set; }
            public string cap { get; set; }
            public DateTime ngayvv { get; set; }
            public DateTime ngayrv { get; set; }
            public string dauhieuls { get; set; }
            public string xetnghiem { get; set; }
            public string chandoan { get; set; }
            public string chandoan_phancach_champhay { get; set; }
            public string thuthuat { get; set; }
            public string thuoc { get; set; }
            public string tinhtrang { get; set; }
            public int dudieukien { get; set; }
            public int lydo_chuyentuyen { get; set; }
            public string huongdt { get; set; }
            public DateTime ngaycv { get; set; }
            public bool hethan { get; set; } = false;
            public bool khongxd { get; set; } = false;
            public string giatri01nam { get; set; }
            public string phuongtien { get; set; }
            public string nguoichuyen { get; set; }
            public string ngaythang { get; set; }
            public string bacsi { get; set; }
            /// <summary>
            /// Typed as object, so any module value can be stored here without conversion.
            /// </summary>
            public object module { get; set; }
            public string username { get; set; }
        }

        /// <summary>
        /// Plain data holder with no behaviour. The empty constructor sets nothing, so strings
        /// start null, ngaylap starts at DateTime.MinValue and toathuoc starts null.
        /// </summary>
        public class ToaThuocTienIch
        {
            public ToaThuocTienIch()
            {

            }

            public string soyte { get; set; }
            public string tenbv { get; set; }
            public string mabv { get; set; }
            public string dienthoai { get; set; }
            public string sophieu { get; set; }
            public string soct { get; set; }
            public string mabn { get; set; }
            public string title { get; set; }
            public string subtitle { get; set; }
            public string hotenbn { get; set; }
            public string tuoi { get; set; }
            public string dvttuoi { get; set; }
            public string gioitinh { get; set; }
            public string diachi { get; set; }
            public string thebhyt { get; set; }
            public string mabvdk { get; set; }
            public string ngaybd { get; set; }
            public string ngaykt { get; set; }
            public string chandoan { get; set; }
            public string maicd { get; set; }
            public string chidinhuong { get; set; }
            public string congkhoan { get; set; }
            public string phantram { get; set; }
            public string songayuong { get; set; }
            public string ngaytaikham { get; set; }
            public string chedoan { get; set; }
            public string sinhhoat { get; set; }
            public string ghichu { get; set; }
            public string taikham { get; set; }
            public string taikhamngaykhi { get; set; }
            public string nguoithan { get; set; }
            public string cmndqh { get; set; }
            public string ngayky { get; set; }
            public string hotenbs { get; set; }
            public DateTime ngaylap { get; set; }
            public string taikhoan { get; set; }
            public string madonthuoc { get; set; }
            public string ngayin { get; set; }
            public object module { get; set; }
            /// <summary>
            /// The prescription rows travel as a whole DataSet rather than as typed fields.
            /// </summary>
            public System.Data.DataSet toathuoc { get; set; }
        }

        /// <summary>
        /// Plain data holder with no behaviour. Every field is text apart from module, and all
        /// start null.
        /// </summary>
        public class GiayXacNhanDieuTriNoiTru
        {
            public GiayXacNhanDieuTriNoiTru()
            {

            }
            public string soyt { get; set; }
            public string benhvien { get; set; }
            public string so { get; set; }
            public string tieude { get; set; }
            public string mauso { get; set; }
            public string mabn { get; set; }
            public string maba { get; set; }
            public string makb { get; set; }
            public string hoten { get; set; }
            public string namsinh { get; set; }
            public string tuoi { get; set; }
            public string gioitinh { get; set; }
            public string dantoc { get; set; }
            public string nghenghiep { get; set; }
            public string cccd { get; set; }
            public string ngaycap { get; set; }
            public string noicap { get; set; }
            public string thebhyt { get; set; }
            public string diachi { get; set; }
            public string ngaygiovv { get; set; }
            public string ngaygiorv { get; set; }
            public string khoa { get; set; }
            public string tinhtrang { get; set; }
            public string chandoan { get; set; }
            public string phuongphapdt { get; set; }
            public string ghichu { get; set; }
            public string ngaythangnam { get; set; }
            public string ngaygioin { get; set; }
            public object module { get; set; }
            public string taikhoan { get; set; }
            public string loai_bc { get; set; }
            public string ketluan { get; set; }
        }

        /// <summary>
        /// Plain data holder with no behaviour. Every field is text apart from module, and all
        /// start null.
        /// </summary>
        public class TomTatBenhAnNoiTru
        {
            public TomTatBenhAnNoiTru()
            {

            }
            public string soyt { get; set; }
            public string benhvien { get; set; }
            public string tieude { get; set; }
            public string mauso { get; set; }
            public string mabn { get; set; }
            public string maba { get; set; }
            public string makb { get; set; }
            public string hoten { get; set; }
            public string namsinh { get; set; }
            public string tuoi { get; set; }
            public string gioitinh { get; set; }
            public string dantoc { get; set; }
            public string cccd { get; set; }
            public string thebhyt { get; set; }
            public string diachi { get; set; }
            public string ngayvv { get; set; }
            public string ngayrv { get; set; }
            public string chandoanvv { get; set; }
            public string chandoanrv { get; set; }
            public string lydovv { get; set; }
            public string qtbenhly { get; set; }
            public string tsbanthan { get; set; }
            public string kqcls { get; set; }
            public string tomtatcls { get; set; }
            public string mappdieutri { get; set; }
            public string ppdieutri { get; set; }
            public string phauthuat { get; set; }
            public string makq { get; set; }
            public string huongdt { get; set; }
            public string ngaythangnam { get; set; }
            public string ngaygioin { get; set; }
            public object module { get; set; }
            public string taikhoan { get; set; }
        }
    }
}
