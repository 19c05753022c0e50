/*
 * Produces digitally signed PDFs. A Crystal or DevExpress report is exported to a numbered PDF
 * under a KYSO folder, read back as Base64 and sent to the signing service through CallAPI.CTS
 * together with the staff code and prescription code. The Base64 that comes back is written to a
 * second numbered file and opened in the system PDF viewer. The service URL is read from the
 * "cks.url" parameter on each call, soFile picks unused file names, and isFileLocked checks that
 * the target can be opened exclusively before it is written. KysoPDFXtra applies the same signing
 * to a PDF already in the current directory, optionally trying an "/update" endpoint first, and a
 * reply containing "error" is treated as the staff member having no registered signature.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using DevExpress.Services.Implementation;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using LORDELIX.ChuKySo;
using LibraryApp;
using MessageBoxAdv;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LORDELIX.PublicCLS.Classes
{
    public class ClsKySo
    {
        /// <summary>
        /// Returns true only when the file exists and opening it with FileShare.None throws an
        /// IOException, meaning another handle holds it; a missing file counts as unlocked. Other
        /// exceptions, such as UnauthorizedAccessException, are not caught and propagate.
        /// </summary>
        private static bool isFileLocked(string filePath)
        {
            FileStream stream = null;
            if (!File.Exists(filePath))
                return false;
            try
            {
                stream = File.Open(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                // The probe handle is closed in finally, so the check itself leaves the file
                // unlocked.
                if (stream != null)
                    stream.Close();
            }
            return false;
        }
        public static void ExportToPdf(object report, string manv, string madonthuoc)
        {
            LORDELIX.ChuKySo.CallAPI call = new LORDELIX.ChuKySo.CallAPI();
            string baseUrl = ClsThamSo.GetThamSo("cks.url");

            string strFolder = Application.StartupPath;
            // The unsigned and signed files are numbered separately: with unSigned_1 to unSigned_3
            // and Signed_1 already present, the names are unSigned_4.pdf and Signed_2.pdf.
            string unsignedPath = soFile(strFolder, "unSigned");
            string signedPath = soFile(strFolder, "Signed");
            if (report == null)
                throw new ArgumentNullException(nameof(report));

            string directory = Path.GetDirectoryName(unsignedPath);
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            // Only a Crystal ReportDocument or a DevExpress XtraReport is accepted; any other
            // object throws ArgumentException before any file is written.
            if (report is ReportDocument crystalReport)
            {
                exportCrystalReport(crystalReport, unsignedPath);
            }
            else if (report is XtraReport devReport)
            {
                exportXtraReport(devReport, unsignedPath);
            }
            else
            {
                throw new ArgumentException("Không hỗ trợ.");
            }

            // CTS receives the whole unsigned PDF as Base64, and its reply is used as the signed
            // PDF in Base64.
            string base64File = convertPDFToBase64(unsignedPath);
            string responseBase64 = call.CTS(manv, madonthuoc, base64File, baseUrl);

            // Any reply containing the substring "error" (ordinal, case-sensitive) stops here with
            // a warning, and the unsigned file stays on disk.
            if (responseBase64.Contains("error"))
            {
                MsgBoxAdv.Warning("Nhân viên có tài khoản [" + manv + "] chưa có đăng ký chữ ký số.");
                return;
            }

            // signedPath is a freshly numbered name, so it is normally absent and counts as
            // unlocked; if it is locked, nothing is saved or opened.
            if (!isFileLocked(signedPath))
            {
                saveBase64ToPDF(responseBase64, signedPath);
                viewPDF(signedPath);
            }
            else
            {
                MsgBoxAdv.Warning("Không thể export. File đang được sử dụng.");
            }
        }

        /// <summary>
        /// First asks the signing service, through the two-argument CTS, whether the staff member
        /// has a signing token. Without one, a Crystal report is only shown through objReport and
        /// then closed and disposed, and any other report type does nothing. With a token, the
        /// method follows the same export, sign, save and open path as the other overload.
        /// </summary>
        public static void ExportToPdf(object report, string manv, string madonthuoc, Form objReport)
        {
            LORDELIX.ChuKySo.CallAPI call = new LORDELIX.ChuKySo.CallAPI();
            string baseUrl = ClsThamSo.GetThamSo("cks.url");

            bool isExistsToken = call.CTS(manv, baseUrl);
            if (!isExistsToken)
            {
                if (report is ReportDocument crystalReport)
                {
                    // ShowDialog blocks until the form closes, so the report is closed and
                    // disposed only after the user has finished viewing it.
                    objReport.ShowDialog();
                    crystalReport.Close();
                    crystalReport.Dispose();
                    GC.Collect();
                }
            }
            else
            {
                string strFolder = Application.StartupPath;
                string unsignedPath = soFile(strFolder, "unSigned");
                string signedPath = soFile(strFolder, "Signed");
                if (report == null)
                    throw new ArgumentNullException(nameof(report));

                string directory = Path.GetDirectoryName(unsignedPath);
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);

                if (report is ReportDocument crystalReport)
                {
                    exportCrystalReport(crystalReport, unsignedPath);
                }
                else if (report is XtraReport devReport)
                {
                    exportXtraReport(devReport, unsignedPath);
                }
                else
                {
                    throw new ArgumentException("Không hỗ trợ.");
                }

                string base64File = convertPDFToBase64(unsignedPath);
                string responseBase64 = call.CTS(manv, madonthuoc, base64File, baseUrl);

                if (responseBase64.Contains("error"))
                {
                    MsgBoxAdv.Warning("Nhân viên có tài khoản [" + manv + "] chưa có đăng ký chữ ký số.");
                    return;
                }

                if (!isFileLocked(signedPath))
                {
                    saveBase64ToPDF(responseBase64, signedPath);
                    viewPDF(signedPath);
                }
                else
                {
                    MsgBoxAdv.Warning("Không thể export. File đang được sử dụng.");
                }
            }
        }

        /// <summary>
        /// Signs "&lt;pMaToaThuoc&gt;.pdf" from the current working directory rather than
        /// Application.StartupPath, writes the result to KYSO\&lt;pMaToaThuoc&gt;_Sign.pdf there,
        /// and opens it.
        /// </summary>
        public static void KysoPDFXtra(string pMaNv, string pMaToaThuoc, int pCopy, string pPrinterName, bool bUpdate)
        {
            byte[] bArrayToaThuoc = System.IO.File.ReadAllBytes(Path.Combine(System.IO.Directory.GetCurrentDirectory(), pMaToaThuoc + ".pdf"));
            string base64PDF = Convert.ToBase64String(bArrayToaThuoc);
            string signedPdfPath = Path.Combine(System.IO.Directory.GetCurrentDirectory(), "KYSO", pMaToaThuoc + "_Sign.pdf");

            LORDELIX.ChuKySo.CallAPI call = new LORDELIX.ChuKySo.CallAPI();
            string response = "";

            // With bUpdate, the "/update" endpoint is tried first and the plain endpoint is called
            // only if that reply contains "error"; without bUpdate, only the plain endpoint is
            // called.
            if (bUpdate)
            {
                response = call.CTS(pMaNv, pMaToaThuoc, base64PDF, LibraryApp.ClsThamSo.GetThamSo("cks.url") + "/update");

                if (response.Contains("error"))
                {
                    response = call.CTS(pMaNv, pMaToaThuoc, base64PDF, LibraryApp.ClsThamSo.GetThamSo("cks.url"));
                }
            }
            else
            {
                response = call.CTS(pMaNv, pMaToaThuoc, base64PDF, LibraryApp.ClsThamSo.GetThamSo("cks.url"));
            }

            if (response.Contains("error"))
            {
                System.Windows.Forms.MessageBox.Show("Nhân viên có tài khoản [" + pMaNv + "] chưa có đăng ký chữ ký số.", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // The signed file name is fixed per prescription code, so signing again overwrites
                // the previous file (FileMode.Create truncates it). If that file is locked,
                // nothing is written, but the existing file is still opened below.
                if (!isFileLocked(signedPdfPath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(signedPdfPath));
                    byte[] arrByte = Convert.FromBase64String(response);
                    System.IO.FileStream fs = new System.IO.FileStream(signedPdfPath, System.IO.FileMode.Create);
                    System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs);
                    bw.Write(arrByte, 0, arrByte.Length);
                    bw.Close();
                }
                viewPDF(signedPdfPath);
            }
        }

        /// <summary>
        /// Sets each installed printer name on one PrinterSettings object and returns the first
        /// whose IsDefaultPrinter is true, or an empty string when none is.
        /// </summary>
        public static string GetDefaultPrinter()
        {
            string strPrinter = "";
            try
            {
                PrinterSettings settings = new PrinterSettings();
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    settings.PrinterName = printer;
                    if (settings.IsDefaultPrinter)
                    {
                        strPrinter = printer;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strPrinter;
        }

        /// <summary>
        /// Opens the file with whatever program the shell associates with .pdf, and does nothing if
        /// the file is missing.
        /// </summary>
        private static void viewPDF(string outputPath)
        {
            if (File.Exists(outputPath))
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = outputPath,
                    UseShellExecute = true
                });
            }
        }
        /// <summary>
        /// Convert.FromBase64String throws FormatException for text that is not valid Base64;
        /// File.WriteAllBytes replaces any existing file.
        /// </summary>
        private static void saveBase64ToPDF(string base64String, string outputPath)
        {
            byte[] pdfBytes = Convert.FromBase64String(base64String);
            File.WriteAllBytes(outputPath, pdfBytes);
        }
        private static string convertPDFToBase64(string filePath)
        {
            byte[] pdfBytes = File.ReadAllBytes(filePath);
            return Convert.ToBase64String(pdfBytes);
        }
        private static void exportCrystalReport(ReportDocument report, string outputPath)
        {
            report.ExportToDisk(ExportFormatType.PortableDocFormat, outputPath);
        }
        private static void exportXtraReport(XtraReport report, string outputPath)
        {
            // Tạo báo cáo trước khi export (rất quan trọng)
            report.CreateDocument();

            report.ExportToPdf(outputPath);
        }

        /// <summary>
        /// Returns KYSO\&lt;strName&gt;_&lt;n&gt;.pdf under strFolder, where n is one more than the
        /// largest integer suffix among the matching files. With unSigned_2.pdf and unSigned_7.pdf
        /// present it returns unSigned_8.pdf, and with none it returns unSigned_1.pdf. Files whose
        /// suffix is not an integer, such as unSigned_a.pdf, are ignored.
        /// </summary>
        private static string soFile(string strFolder, string strName)
        {
            string baseFolder = Path.Combine(strFolder, "KYSO");
            string baseFileName = strName + "_";
            string fileExt = ".pdf";
            string path = "";

            try
            {
                if (!Directory.Exists(baseFolder))
                    Directory.CreateDirectory(baseFolder);

                int maxNumber = 0;
                string[] existingFiles = Directory.GetFiles(baseFolder, baseFileName + "*" + fileExt);

                foreach (string file in existingFiles)
                {
                    string fileNameNoExt = Path.GetFileNameWithoutExtension(file); // ví dụ "unSigned_3"
                    string numberPart = fileNameNoExt.Replace(baseFileName, ""); // "3"

                    if (int.TryParse(numberPart, out int fileNumber))
                    {
                        if (fileNumber > maxNumber)
                            maxNumber = fileNumber;
                    }
                }

                int newSoFile = maxNumber + 1;
                string fileName = $"{baseFileName}{newSoFile}{fileExt}";
                path = Path.Combine(baseFolder, fileName);
            }
            catch { }
            return path;
        }

    }
}
