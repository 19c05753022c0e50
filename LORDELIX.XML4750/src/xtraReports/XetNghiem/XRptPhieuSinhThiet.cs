/*
 * Lays out three biopsy forms (the request, a result with two pictures, and the result on form 27)
 * from data fields only, so each prints the columns of the one record it is given. Each
 * constructor stacks rows down the detail band by adding a fixed gap to y as it is passed, puts
 * the items of one row at fixed x columns, and sets the band height from the last y. The request
 * and form-27 layouts use Heading with ministry and hospital as fields, while the result layout
 * draws its own header.
 */
using DevExpress.XtraPrinting;

namespace LORDELIX.XML4750.xtraReports.XetNghiem
{
    /// <summary>Biopsy request form (phiếu xét nghiệm giải phẫu bệnh sinh thiết); data: one ESinhthiet.</summary>
    public class XRptPhieuSinhThiet : XRptDesign
    {
        public XRptPhieuSinhThiet()
        {
            Heading("tensyt", "tenbv", "PHIẾU XÉT NGHIỆM GIẢI PHẪU BỆNH SINH THIẾT", true);
            // The number sits at x 480, to the right of the 330-wide ministry and hospital block,
            // so the two do not overlap; W − 480 runs it to the right margin.
            Field(ReportHeader, 480, 0, W - 480, "id", "Số: {0}");
            float y = 0;
            Field(Detail, 0, y, 420, "hotenbn", "Họ tên người bệnh: {0}", 10F, true);
            Field(Detail, 420, y, 150, "str_tuoi", "Tuổi: {0}");
            Field(Detail, 570, y, W - 570, "gioitinh", "Giới: {0}");
            Field(Detail, 0, y += 22, W, "diachi", "Địa chỉ: {0}");
            Field(Detail, 0, y += 22, 420, "tenkhoadieutri", "Khoa: {0}");
            Field(Detail, 420, y, 150, "buong", "Buồng: {0}");
            Field(Detail, 570, y, W - 570, "giuong", "Giường: {0}");
            // The two check boxes share one row and are ticked from the thuong and capcuu fields.
            FieldCheck(Detail, 0, y += 22, 150, "thuong", "Thường");
            FieldCheck(Detail, 150, y, 150, "capcuu", "Cấp cứu");
            Field(Detail, 0, y += 22, W, "tencls", "Yêu cầu xét nghiệm: {0}", 10F, true);
            Field(Detail, 0, y += 22, W, "duoclaytu", "Bệnh phẩm được lấy từ: {0}");
            Field(Detail, 0, y += 22, 420, "dungdichcodinh", "Dung dịch cố định: {0}");
            Field(Detail, 420, y, W - 420, "str_ngaycodinh", "Cố định {0}");
            Field(Detail, 0, y += 22, W, "tomtat", "Tóm tắt bệnh sử: {0}");
            Field(Detail, 0, y += 22, W, "quatrinhdieutri", "Quá trình điều trị: {0}");
            Field(Detail, 0, y += 22, W, "nhanxetdaithelaysinhthiet", "Nhận xét đại thể khi lấy sinh thiết: {0}");
            Field(Detail, 0, y += 22, W, "ketqualantruoc", "Kết quả xét nghiệm lần trước: {0}");
            Field(Detail, 0, y += 22, W, "chandoanlamsang", "Chẩn đoán lâm sàng: {0}");
            // The signature block takes the right part from x 420 on: the date, the title 20 below
            // it, then 60 of blank space for the signature before the name.
            Field(Detail, 420, y += 34, W - 420, "str_ngaygui", "{0}", 10F, false, TextAlignment.TopCenter);
            Label(Detail, 420, y += 20, W - 420, "BÁC SĨ ĐIỀU TRỊ", 10F, true, TextAlignment.TopCenter);
            Field(Detail, 420, y += 60, W - 420, "tenbsdieutri", "{0}", 10F, true, TextAlignment.TopCenter);
            // Traced, y ends at 356 for the doctor's name, so the band is 380 high.
            Detail.HeightF = y + 24;
        }
    }

    /// <summary>Biopsy result (phiếu kết quả sinh thiết) with up to two result pictures; data: one EKQSinhThiet.</summary>
    public class XRptPhieuSinhThietKetQua : XRptDesign
    {
        public XRptPhieuSinhThietKetQua()
        {
            // This layout has no ministry or hospital lines: the title starts at the top and the
            // number sits 30 below it, so a header 55 high is enough.
            Label(ReportHeader, 0, 0, W, "PHIẾU KẾT QUẢ XÉT NGHIỆM SINH THIẾT", 15F, true, TextAlignment.TopCenter);
            Field(ReportHeader, 0, 30, W, "id", "Số: {0}", 10F, false, TextAlignment.TopCenter);
            ReportHeader.HeightF = 55;
            float y = 0;
            Field(Detail, 0, y, 420, "hotenbn", "Họ tên người bệnh: {0}", 10F, true);
            Field(Detail, 420, y, W - 420, "mathe", "Số thẻ BHYT: {0}");
            Field(Detail, 0, y += 22, 300, "buong", "Buồng: {0}");
            Field(Detail, 300, y, W - 300, "giuong", "Giường: {0}");
            Field(Detail, 0, y += 22, W, "chandoan", "Chẩn đoán: {0}");
            Field(Detail, 0, y += 22, W, "duoclaytu", "Bệnh phẩm lấy từ: {0}");
            Field(Detail, 0, y += 22, W, "nhanxetdaithe", "Đại thể: {0}");
            Field(Detail, 0, y += 22, W, "nhanxetvithe", "Vi thể: {0}");
            // The two pictures split W into halves less 10 each, with a gap of 20 between them,
            // and each box is 180 high.
            Picture(Detail, 0, y += 26, W / 2 - 10, 180, "hinh1");
            Picture(Detail, W / 2 + 10, y, W / 2 - 10, 180, "hinh2");
            // Moving 190 past the pictures leaves 10 below their 180-high boxes before the result
            // line.
            Field(Detail, 0, y += 190, W, "ketqua", "KẾT QUẢ: {0}", 11F, true);
            Field(Detail, 0, y += 24, W, "chandoangiaiphaubenh", "Chẩn đoán giải phẫu bệnh: {0}");
            Field(Detail, 0, y += 22, 420, "phuongphapnhuom", "Phương pháp nhuộm: {0}");
            Field(Detail, 420, y, W - 420, "soluutru", "Số lưu trữ: {0}");
            Field(Detail, 420, y += 34, W - 420, "str_ngaydoc", "{0}", 10F, false, TextAlignment.TopCenter);
            Label(Detail, 420, y += 20, W - 420, "BÁC SĨ ĐỌC KẾT QUẢ", 10F, true, TextAlignment.TopCenter);
            Field(Detail, 420, y += 60, W - 420, "tennvtraketqua", "{0}", 10F, true, TextAlignment.TopCenter);
            // Traced, y reaches 486 at the reader's name, so the band is 510 high.
            Detail.HeightF = y + 24;
        }
    }

    /// <summary>Biopsy result on form no. 27; data: one EPhieuXetNghiem27.</summary>
    public class XRptPhieuSinhThietKetQuaMS27 : XRptDesign
    {
        public XRptPhieuSinhThietKetQuaMS27()
        {
            Heading("tensyt", "tenbv", "PHIẾU XÉT NGHIỆM GIẢI PHẪU BỆNH SINH THIẾT", true);
            // The form code and the number are right-aligned from x 480, at 0 and 20, beside the
            // left block that Heading draws.
            Label(ReportHeader, 480, 0, W - 480, "MS: 27/BV-01", 10F, true, TextAlignment.TopRight);
            Field(ReportHeader, 480, 20, W - 480, "id", "Số: {0}", 10F, false, TextAlignment.TopRight);
            float y = 0;
            Field(Detail, 0, y, 420, "hotenbn", "Họ tên người bệnh: {0}", 10F, true);
            Field(Detail, 420, y, W - 420, "str_tuoi", "Tuổi: {0}");
            Field(Detail, 0, y += 22, W, "diachi", "Địa chỉ: {0}");
            Field(Detail, 0, y += 22, W, "mathe", "Số thẻ BHYT: {0}");
            Field(Detail, 0, y += 22, 420, "tenkhoadieutri", "Khoa: {0}");
            Field(Detail, 420, y, 150, "buong", "Buồng: {0}");
            Field(Detail, 570, y, W - 570, "giuong", "Giường: {0}");
            Field(Detail, 0, y += 22, W, "chandoan", "Chẩn đoán: {0}");
            Field(Detail, 0, y += 22, W, "yeucau", "Yêu cầu xét nghiệm: {0}");
            Field(Detail, 0, y += 22, W, "str_ngaykcb", "Chỉ định lúc {0}");
            Field(Detail, 0, y += 22, W, "tennvchidinh", "Bác sĩ chỉ định: {0}");
            // The result line gets a gap of 30 instead of 22 and a larger bold font to set it
            // apart.
            Field(Detail, 0, y += 30, W, "ketqua", "KẾT QUẢ: {0}", 11F, true);
            Field(Detail, 420, y += 34, W - 420, "str_ngaydoc", "{0}", 10F, false, TextAlignment.TopCenter);
            Label(Detail, 420, y += 20, W - 420, "BÁC SĨ ĐỌC KẾT QUẢ", 10F, true, TextAlignment.TopCenter);
            Field(Detail, 420, y += 60, W - 420, "tennvtraketqua", "{0}", 10F, true, TextAlignment.TopCenter);
            // Traced, y ends at 298 for the reader's name, so the band is 322 high.
            Detail.HeightF = y + 24;
        }
    }
}
