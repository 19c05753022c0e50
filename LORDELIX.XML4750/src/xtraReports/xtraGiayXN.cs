/*
 * Builds the certificates of an inpatient stay on the report header band. The protected base lays
 * out the heading and the patient lines and leaves the next free y in Y. Each certificate kind
 * adds its own lines at Y, moving Y on, and then calls Closing. Closing places the notes, date and
 * signer from Y and fixes the band height.
 */
using DevExpress.XtraPrinting;

namespace LORDELIX.XML4750.xtraReports
{
    /// <summary>
    /// The certificates of an inpatient stay (giấy xác nhận): state heading, hospital, the patient, the stay and what
    /// the kind of certificate states (body), then the date and the signer; all of it one band, printed once whatever
    /// the data source holds.
    /// </summary>
    public class xtraGiayXN : XRptDesign
    {
        /// <summary>
        /// The base constructor sets it to 300. Subclasses read and move it, and Closing starts
        /// from its value, so it must point past the last line added.
        /// </summary>
        protected float Y;

        /// <summary>
        /// Protected, so only the certificate kinds build it. The three left lines and the three
        /// right lines share the top rows at 0, 20 and 40.
        /// </summary>
        protected xtraGiayXN()
        {
            Para(ReportHeader, 0, 0, 330, "soyt", "{0}", 10F, false, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 20, 330, "benhvien", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 40, 330, "so", "Số: {0}", 10F, false, TextAlignment.TopCenter);
            Para(ReportHeader, 340, 0, W - 340, "quochieu", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 340, 20, W - 340, "subquochieu", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 340, 40, W - 340, "mauso", "{0}", 9F, false, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 70, W, "tieude", "{0}", 15F, true, TextAlignment.TopCenter);
            // The patient lines run from 100 in steps of 20 to the diagnosis at 280, which leaves
            // Y at 300.
            float y = 100;
            Para(ReportHeader, 0, y, 420, "hoten", "Họ và tên: {0}", 10F, true);
            Para(ReportHeader, 420, y, 160, "namsinh", "Năm sinh: {0}");
            Para(ReportHeader, 580, y, W - 580, "gioitinh", "Giới: {0}");
            Para(ReportHeader, 0, y += 20, 300, "dantoc", "Dân tộc: {0}");
            Para(ReportHeader, 300, y, W - 300, "nghenghiep", "Nghề nghiệp: {0}");
            Para(ReportHeader, 0, y += 20, 300, "cccd", "Số CCCD/Hộ chiếu: {0}");
            Para(ReportHeader, 300, y, 180, "ngaycap", "Cấp ngày: {0}");
            Para(ReportHeader, 480, y, W - 480, "noicap", "Nơi cấp: {0}");
            Para(ReportHeader, 0, y += 20, W, "thebhyt", "Số thẻ BHYT: {0}");
            Para(ReportHeader, 0, y += 20, W, "diachi", "Địa chỉ: {0}");
            Para(ReportHeader, 0, y += 20, 300, "mabn", "Mã người bệnh: {0}");
            Para(ReportHeader, 300, y, W - 300, "maba", "Số bệnh án: {0}");
            Para(ReportHeader, 0, y += 20, W, "ngaygiovv", "Vào viện lúc: {0}");
            Para(ReportHeader, 0, y += 20, W, "ngaygiorv", "Ra viện lúc: {0}");
            Para(ReportHeader, 0, y += 20, W, "khoa", "Khoa điều trị: {0}");
            Para(ReportHeader, 0, y += 20, W, "chandoan", "Chẩn đoán: {0}");
            Y = y + 20;
        }

        /// <summary>The closing lines: notes, date, signer, print time.</summary>
        protected void Closing()
        {
            float y = Y;
            Para(ReportHeader, 0, y, W, "ghichu", "Ghi chú: {0}");
            // The 30 step leaves a gap under the notes. The 90 step after the signer's title
            // leaves room to sign above the print time.
            Para(ReportHeader, W / 2, y += 30, W / 2, "ngaythangnam", "{0}", 10F, false, TextAlignment.TopCenter);
            Label(ReportHeader, W / 2, y += 20, W / 2, "THỦ TRƯỞNG ĐƠN VỊ", 10F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 0, y += 90, W, "ngaygioin", "{0}", 8F);
            // Traced for the treatment certificate, Y 340 puts the notes at 340, the date at 370,
            // the title at 390 and the print time at 480, so the header is 500 high.
            ReportHeader.HeightF = y + 20;
        }
    }

    /// <summary>Certificate of inpatient treatment (loai_bc 06).</summary>
    public class xtraGiayXN_DieuTri : xtraGiayXN
    {
        public xtraGiayXN_DieuTri() : base()
        {
            // The Y += 20 in the next call moves the field itself, so that line goes at 320. The
            // step after it leaves Y at 340 for Closing.
            Para(ReportHeader, 0, Y, W, "phuongphapdt", "Phương pháp điều trị: {0}");
            Para(ReportHeader, 0, Y += 20, W, "tinhtrang", "Tình trạng ra viện: {0}");
            Y += 20;
            Closing();
        }
    }

    /// <summary>Certificate of treatment for female infertility (loai_bc 09).</summary>
    public class xtraGiayXN_VoSinh_Nu : xtraGiayXN
    {
        public xtraGiayXN_VoSinh_Nu() : base()
        {
            Para(ReportHeader, 0, Y, W, "phuongphapdt", "Phương pháp điều trị vô sinh: {0}");
            Para(ReportHeader, 0, Y += 20, W, "ketluan", "Kết luận: {0}", 10F, true);
            Y += 20;
            Closing();
        }
    }

    /// <summary>Certificate of the mother's health (loai_bc 10).</summary>
    public class xtraGiayXN_SucKhoe_NguoiMe : xtraGiayXN
    {
        public xtraGiayXN_SucKhoe_NguoiMe() : base()
        {
            Para(ReportHeader, 0, Y, W, "tinhtrang", "Tình trạng sức khỏe: {0}");
            Para(ReportHeader, 0, Y += 20, W, "ketluan", "Kết luận: {0}", 10F, true);
            Y += 20;
            Closing();
        }
    }
}
