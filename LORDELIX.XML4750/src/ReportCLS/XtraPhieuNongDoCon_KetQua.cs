/*
 * Lays out the blood alcohol result sheet from report parameters only, with no data fields. Each
 * line is a Para, so each named parameter is created hidden on first use, and the caller fills it
 * by name before printing. The header repeats what Heading draws with parameters, and the detail
 * band stacks rows downward by adding each gap to y as it is passed.
 */
using DevExpress.XtraPrinting;
using LORDELIX.XML4750.xtraReports;

namespace LORDELIX.ReportCLS.KetQua.XN_Xtra
{
    /// <summary>Result of the blood alcohol test (phiếu xét nghiệm nồng độ cồn): parameters _01_soyte … _22_giuong.</summary>
    public class XtraPhieuNongDoCon_KetQua : XRptDesign
    {
        public XtraPhieuNongDoCon_KetQua()
        {
            Para(ReportHeader, 0, 0, 330, "_01_soyte", "{0}", 10F, false, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 20, 330, "_02_tenbv", "{0}", 10F, true, TextAlignment.TopCenter);
            Label(ReportHeader, 0, 55, W, "PHIẾU XÉT NGHIỆM NỒNG ĐỘ CỒN", 15F, true, TextAlignment.TopCenter);
            ReportHeader.HeightF = 85;
            // Items on one row reuse y unchanged, and only the first item of a row advances it,
            // because arguments are evaluated left to right: 20 per row, 28 before the test name,
            // 30 before the result date and 60 of blank space above the performer's name.
            float y = 0;
            Para(Detail, 0, y, 400, "_03_hoten", "Họ tên người bệnh: {0}", 10F, true);
            Para(Detail, 400, y, 150, "_15_tuoi", "Tuổi: {0}");
            Para(Detail, 550, y, W - 550, "_16_gioitinh", "Giới: {0}");
            Para(Detail, 0, y += 20, W, "_17_diachi", "Địa chỉ: {0}");
            Para(Detail, 0, y += 20, 400, "_18_tendv", "Khoa: {0}");
            Para(Detail, 400, y, 150, "_21_buong", "Buồng: {0}");
            Para(Detail, 550, y, W - 550, "_22_giuong", "Giường: {0}");
            Para(Detail, 0, y += 20, W, "_19_chandoan", "Chẩn đoán: {0}");
            Para(Detail, 0, y += 20, W, "_04_bschidinh", "Bác sĩ chỉ định: {0}");
            Para(Detail, 0, y += 20, 400, "_06_nguoilaymau", "Người lấy mẫu: {0}");
            Para(Detail, 400, y, W - 400, "_05_tinhtranglaymau", "Tình trạng lấy mẫu: {0}");
            Para(Detail, 0, y += 20, W, "_07_tinhtrangmau", "Tình trạng mẫu: {0}");
            Para(Detail, 0, y += 28, 300, "_14_tencls", "{0}", 10F, true);
            Para(Detail, 300, y, 170, "_08_ketqua", "Kết quả: {0}", 11F, true);
            Para(Detail, 470, y, W - 470, "_09_trisobt", "Bình thường: {0}");
            Para(Detail, 0, y += 20, W, "_10_tenmay", "Máy xét nghiệm: {0}");
            Para(Detail, 0, y += 20, W, "_20_mamay_byt", "Mã máy: {0}");
            Para(Detail, W / 2, y += 30, W / 2, "_11_ngayketqua", "{0}", 10F, false, TextAlignment.TopCenter);
            Label(Detail, W / 2, y += 20, W / 2, "NGƯỜI THỰC HIỆN", 10F, true, TextAlignment.TopCenter);
            Para(Detail, W / 2, y += 60, W / 2, "_12_nguoilamketqua", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(Detail, 0, y += 24, W, "_13_ngayin", "Ngày giờ in: {0:dd/MM/yyyy HH:mm}", 8F);
            // Traced, y reaches 322 at the print-time line, so the band is 342 high, leaving 20
            // below that line.
            Detail.HeightF = y + 20;
        }
    }
}
