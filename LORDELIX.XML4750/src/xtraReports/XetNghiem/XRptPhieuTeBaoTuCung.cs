/*
 * Lays out two cervical cytology forms, a request and a result, as fixed-position controls on a
 * report design base. Each constructor places labels, bound fields and checkboxes, mostly on the
 * Detail band, at hand-computed coordinates. A running y moves down the page and is reused by
 * controls that share a row. Each constructor then sets the band height from the last y so the
 * signature block fits.
 */
using DevExpress.XtraPrinting;

namespace LORDELIX.XML4750.xtraReports.XetNghiem
{
    /// <summary>Cervical cytology request form (phiếu xét nghiệm tế bào tử cung); data: one ETeBaoTuCung.</summary>
    public class XRptPhieuTeBaoTuCung : XRptDesign
    {
        public XRptPhieuTeBaoTuCung()
        {
            Heading("tensyt", "tenbv", "PHIẾU XÉT NGHIỆM TẾ BÀO CỔ TỬ CUNG - ÂM ĐẠO", true);
            // The form number is right-aligned in the header strip from x 480 to the full width W.
            Field(ReportHeader, 480, 0, W - 480, "id", "Số: {0}", 10F, false, TextAlignment.TopRight);
            float y = 0;
            // Each y += step inside a call runs before that call, so the following calls with no
            // step of their own land on the same new row. Rows here go 0, 22, 44 and so on, down
            // to 154 for the clinical diagnosis.
            Field(Detail, 0, y, 420, "hotenbn", "Họ tên người bệnh: {0}", 10F, true);
            Field(Detail, 420, y, W - 420, "str_tuoi", "Tuổi: {0}");
            Field(Detail, 0, y += 22, W, "diachi", "Địa chỉ: {0}");
            Field(Detail, 0, y += 22, 420, "tenkhoadieutri", "Khoa: {0}");
            Field(Detail, 420, y, 150, "buong", "Buồng: {0}");
            Field(Detail, 570, y, W - 570, "sonhapvien", "Số vào viện: {0}");
            Field(Detail, 0, y += 22, 250, "para", "PARA: {0}");
            Field(Detail, 250, y, 250, "sotebao", "Số tế bào: {0}");
            Field(Detail, 500, y, W - 500, "ngaykinhchot", "Kinh chót: {0:dd/MM/yyyy}");
            Label(Detail, 0, y += 22, 150, "Vị trí bệnh phẩm:");
            // Each specimen site is bound to its own field, so the form can show any combination
            // of them rather than a single choice.
            FieldCheck(Detail, 150, y, 150, "vitribenhpham_amdao", "Âm đạo");
            FieldCheck(Detail, 300, y, 150, "vitribenhpham_congoai", "Cổ ngoài");
            FieldCheck(Detail, 450, y, 150, "vitribenhpham_cotrong", "Cổ trong");
            Label(Detail, 0, y += 22, 150, "Có thai:");
            FieldCheck(Detail, 150, y, 150, "thai_co", "Có");
            FieldCheck(Detail, 300, y, 150, "thai_khong", "Không");
            FieldCheck(Detail, 450, y, 150, "thai_khongro", "Không rõ");
            Label(Detail, 0, y += 22, 150, "Điều trị nội tiết tố:");
            FieldCheck(Detail, 150, y, 150, "dieutrinoitietto_co", "Có");
            FieldCheck(Detail, 300, y, 150, "dieutrinoitietto_khong", "Không");
            Field(Detail, 0, y += 22, W, "chandoanlamsang", "Chẩn đoán lâm sàng: {0}");
            // The date and doctor block takes the right part from x 420. The larger 34 step leaves
            // a gap under the diagnosis line, and the 60 step before the name leaves room to sign.
            Field(Detail, 420, y += 34, W - 420, "str_ngaykcb", "{0}", 10F, false, TextAlignment.TopCenter);
            Label(Detail, 420, y += 20, W - 420, "BÁC SĨ ĐIỀU TRỊ", 10F, true, TextAlignment.TopCenter);
            Field(Detail, 420, y += 60, W - 420, "tenbsdieutri", "{0}", 10F, true, TextAlignment.TopCenter);
            // Traced through, the last y is 268, so the Detail band is 292 high, 24 below the top
            // of the doctor's name line.
            Detail.HeightF = y + 24;
        }
    }

    /// <summary>Cervical cytology result; data: one EKQTeBaoTuCung.</summary>
    public class XRptPhieuTeBaoTuCungKetqua : XRptDesign
    {
        /// <summary>
        /// Here the title and number are plain header controls rather than a heading call. The
        /// header height is fixed at 55 to hold the number line at y 30.
        /// </summary>
        public XRptPhieuTeBaoTuCungKetqua()
        {
            Label(ReportHeader, 0, 0, W, "PHIẾU KẾT QUẢ XÉT NGHIỆM TẾ BÀO CỔ TỬ CUNG", 15F, true, TextAlignment.TopCenter);
            Field(ReportHeader, 0, 30, W, "id", "Số: {0}", 10F, false, TextAlignment.TopCenter);
            ReportHeader.HeightF = 55;
            float y = 0;
            Field(Detail, 0, y, 420, "hotenbn", "Họ tên người bệnh: {0}", 10F, true);
            Field(Detail, 420, y, W - 420, "sotebao", "Số tế bào: {0}");
            Field(Detail, 0, y += 22, W, "chandoanlamsang", "Chẩn đoán lâm sàng: {0}");
            Label(Detail, 0, y += 26, 200, "Đánh giá phết:", 10F, true);
            FieldCheck(Detail, 200, y, 170, "danhgiaphet_datyeucau", "Đạt yêu cầu");
            FieldCheck(Detail, 370, y, 200, "danhgiaphet_datyeucauhanche", "Đạt yêu cầu (hạn chế)");
            FieldCheck(Detail, 570, y, W - 570, "danhgiaphet_khongdatyeucau", "Không đạt");
            Field(Detail, 0, y += 22, W, "danhgiaphetdo", "Lý do: {0}");
            // The two diagnosis descriptions are separate fields, each with its own checkbox on
            // its own line.
            FieldCheck(Detail, 0, y += 22, W, "motachandoan1", "Không có tổn thương nội biểu mô hay ác tính");
            FieldCheck(Detail, 0, y += 22, W, "motachandoan2", "Có bất thường tế bào biểu mô");
            // The 26 step and the 11-point bold font set the cytology diagnosis apart at y 140.
            // The reader's block after it ends with a Detail height of 278.
            Field(Detail, 0, y += 26, W, "chandoantebao_lan1", "Chẩn đoán tế bào: {0}", 11F, true);
            Field(Detail, 420, y += 34, W - 420, "str_ngayth", "{0}", 10F, false, TextAlignment.TopCenter);
            Label(Detail, 420, y += 20, W - 420, "NGƯỜI ĐỌC KẾT QUẢ", 10F, true, TextAlignment.TopCenter);
            Field(Detail, 420, y += 60, W - 420, "tennv_th", "{0}", 10F, true, TextAlignment.TopCenter);
            Detail.HeightF = y + 24;
        }
    }
}
