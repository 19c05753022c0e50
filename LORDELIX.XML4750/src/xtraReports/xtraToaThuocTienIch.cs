/*
 * Lays out the prescription. The hospital, patient, insurance and diagnosis lines come from
 * parameters into the report header, which also holds the drug table's column headings. The Detail
 * band is bound to the ToaThuoc table and repeats once per drug with a running row number. The
 * footer carries the closing parameter lines and the doctor's signature block.
 */
using DevExpress.XtraPrinting;

namespace LORDELIX.XML4750.xtraReports
{
    /// <summary>The prescription (toa thuốc): header and patient from parameters, one line per drug of table ToaThuoc.</summary>
    public class xtraToaThuocTienIch : XRptDesign
    {
        public xtraToaThuocTienIch()
        {
            // Sets the table the Detail band repeats over; the Detail fields below also name it,
            // as ToaThuoc.column.
            DataMember = "ToaThuoc";
            Para(ReportHeader, 0, 0, 330, "soyte", "{0}", 10F, false, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 20, 330, "tenbv", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 40, 330, "dienthoai", "ĐT: {0}", 9F, false, TextAlignment.TopCenter);
            Para(ReportHeader, 340, 0, W - 340, "quochieu", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 340, 20, W - 340, "subquochieu", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 480, 40, W - 480, "sophieu", "Số: {0}", 9F, false, TextAlignment.TopRight);
            Para(ReportHeader, 0, 65, W, "title", "{0}", 15F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 90, W, "subtitle", "{0}", 10F, false, TextAlignment.TopCenter);
            float y = 115;
            Para(ReportHeader, 0, y, 300, "madonthuoc", "Mã đơn thuốc: {0}");
            Para(ReportHeader, 300, y, W - 300, "mabn", "Mã người bệnh: {0}");
            Para(ReportHeader, 0, y += 20, 400, "hotenbn", "Họ tên: {0}", 10F, true);
            Para(ReportHeader, 400, y, 100, "tuoi", "Tuổi: {0}");
            Para(ReportHeader, 500, y, 60, "dvttuoi", "{0}");
            // Sex shows as two checkbox parameters, cbnam and cbnu, next to the age.
            ParaCheck(ReportHeader, 560, y, 70, "cbnam", "Nam");
            ParaCheck(ReportHeader, 630, y, W - 630, "cbnu", "Nữ");
            Para(ReportHeader, 0, y += 20, W, "diachi", "Địa chỉ: {0}");
            Para(ReportHeader, 0, y += 20, 360, "thebhyt", "Số thẻ BHYT: {0}");
            Para(ReportHeader, 360, y, W - 360, "mabvdk", "Nơi ĐKKCB: {0}");
            Para(ReportHeader, 0, y += 20, 360, "ngaybd", "Giá trị từ: {0}");
            Para(ReportHeader, 360, y, W - 360, "ngaykt", "đến: {0}");
            Para(ReportHeader, 0, y += 20, 560, "chandoan", "Chẩn đoán: {0}");
            Para(ReportHeader, 560, y, W - 560, "maicd", "Mã ICD: {0}");
            Para(ReportHeader, 0, y += 20, W, "chidinhuong", "{0}");
            // The patient lines run from 115 to 235. The table heading at 259 makes the header 281
            // high.
            y += 24;
            Label(ReportHeader, 0, y, 40, "TT", 10F, true);
            Label(ReportHeader, 40, y, 360, "Tên thuốc", 10F, true);
            Label(ReportHeader, 400, y, 80, "Số lượng", 10F, true);
            Label(ReportHeader, 480, y, W - 480, "Cách dùng", 10F, true);
            ReportHeader.HeightF = y + 22;

            // The row number is a label with no text of its own. Its summary counts records across
            // the whole report, so drugs are numbered 1, 2, 3 in order and the count does not
            // restart on a new page.
            var stt = Label(Detail, 0, 0, 40, "");
            stt.Summary = new DevExpress.XtraReports.UI.XRSummary { Func = DevExpress.XtraReports.UI.SummaryFunc.RecordNumber, Running = DevExpress.XtraReports.UI.SummaryRunning.Report };
            Field(Detail, 40, 0, 360, "ToaThuoc.tenhh", "{0}", 10F, true);
            // Quantity and unit are two 40-wide fields that together fill the 80-wide Số lượng
            // heading.
            Field(Detail, 400, 0, 40, "ToaThuoc.soluong");
            Field(Detail, 440, 0, 40, "ToaThuoc.dvt");
            Field(Detail, 480, 0, W - 480, "ToaThuoc.cachuong");
            Detail.HeightF = 20;

            // The footer has its own coordinates. Its lines run from 8 to 148 in steps of 20, then
            // the date comes at 174.
            y = 8;
            Para(ReportFooter, 0, y, W, "congkhoan", "Cộng khoản: {0}");
            Para(ReportFooter, 0, y += 20, 360, "songayuong", "Số ngày uống: {0}");
            Para(ReportFooter, 360, y, W - 360, "phantram", "{0}");
            Para(ReportFooter, 0, y += 20, W, "sinhhoat", "Lời dặn: {0}");
            Para(ReportFooter, 0, y += 20, W, "ghichu", "Ghi chú: {0}");
            Para(ReportFooter, 0, y += 20, W, "taikham", "{0}");
            Para(ReportFooter, 0, y += 20, W, "ngaytaikham", "Tái khám ngày: {0}");
            Para(ReportFooter, 0, y += 20, W, "taikhamngaykhi", "{0}");
            Para(ReportFooter, 0, y += 20, 360, "nguoithan", "Người thân: {0}");
            Para(ReportFooter, 360, y, W - 360, "cmndqh", "CMND: {0}");
            Para(ReportFooter, W / 2, y += 26, W / 2, "ngayky", "{0}", 10F, false, TextAlignment.TopCenter);
            Label(ReportFooter, W / 2, y += 20, W / 2, "BÁC SĨ KHÁM BỆNH", 10F, true, TextAlignment.TopCenter);
            // The 60 step leaves room to sign. With the name at 254 and the print time at 278, the
            // footer is 298 high.
            Para(ReportFooter, W / 2, y += 60, W / 2, "hotenbs", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportFooter, 0, y += 24, W, "ngayin", "{0}", 8F);
            ReportFooter.HeightF = y + 20;
        }
    }
}
