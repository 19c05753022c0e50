/*
 * Builds the laboratory result sheets as report designs. A shared base lays out the header, the
 * patient lines and a numbered table with as many slots as its subclass asks for, then leaves the
 * next free position in Y. Each sheet kind adds its own rows at Y, moves Y on, and calls
 * Signatures, which places the doctors' block from Y and fixes the Detail height. The microbiology
 * sheet puts its antibiogram in the report footer, after that block. A separate general sheet
 * binds to a table of results instead and repeats one Detail line per row, with its signature
 * block in the footer.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace LORDELIX.XML4750.xtraReports.XetNghiem
{
    /// <summary>
    /// A result sheet of the standard (TT32) forms: the patient, then numbered slots, each showing the test name,
    /// result, reference range and flag of the test with that slot number (parameters tencslN, ketquaN, trisobtN,
    /// batthuongN), then the ordering and lab doctors with the signature (table chuky) and stamp (table chukyxn).
    /// </summary>
    public class XRptPhieuTT32 : XRptDesign
    {
        /// <summary>
        /// The next free y on the Detail band. The constructor sets it under the slot table,
        /// subclasses that add rows move it, and Signatures reads it, so it must be current before
        /// Signatures is called.
        /// </summary>
        protected float Y;

        /// <summary>
        /// Protected, so only the sheet subclasses build it. slots alone fixes how many numbered
        /// rows are drawn, 1 to slots; the count does not depend on the data.
        /// </summary>
        protected XRptPhieuTT32(int slots)
        {
            Para(ReportHeader, 0, 0, 330, "tensyt", "{0}", 10F, false, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 20, 330, "tenbv", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 480, 0, W - 480, "soid", "Số: {0}", 10F, false, TextAlignment.TopRight);
            Para(ReportHeader, 0, 50, W, "title", "{0}", 15F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 76, W, "tenphieu", "{0}", 12F, true, TextAlignment.TopCenter);
            // The routine and emergency marks are two separate checkbox parameters side by side.
            ParaCheck(ReportHeader, 250, 100, 120, "checkbinhthuong", "Thường");
            ParaCheck(ReportHeader, 380, 100, 120, "checkcapcuu", "Cấp cứu");
            ReportHeader.HeightF = 124;
            float y = 0;
            Para(Detail, 0, y, 400, "hotenbn", "Họ tên người bệnh: {0}", 10F, true);
            Para(Detail, 400, y, 120, "tuoi", "Tuổi: {0}");
            Para(Detail, 520, y, 80, "dvtuoi", "{0}");
            Para(Detail, 600, y, W - 600, "gioitinh", "Giới: {0}");
            Para(Detail, 0, y += 20, 400, "ngaysinh", "Ngày sinh: {0}");
            Para(Detail, 400, y, W - 400, "mathe", "Số thẻ BHYT: {0}");
            Para(Detail, 0, y += 20, W, "diachi", "Địa chỉ: {0}");
            Para(Detail, 0, y += 20, 400, "tenkhoa", "Khoa: {0}");
            Para(Detail, 400, y, 150, "buong", "Buồng: {0}");
            Para(Detail, 550, y, W - 550, "giuong", "Giường: {0}");
            Para(Detail, 0, y += 20, W, "chandoan", "Chẩn đoán: {0}");
            Para(Detail, 0, y += 20, W, "ngaythangcd", "Chỉ định lúc: {0}");
            // After the patient lines at 0 to 100, the table heading goes at y 126.
            y += 26;
            Label(Detail, 0, y, 40, "TT", 10F, true);
            Label(Detail, 40, y, 300, "Tên xét nghiệm", 10F, true);
            Label(Detail, 340, y, 140, "Kết quả", 10F, true);
            Label(Detail, 480, y, 180, "Trị số bình thường", 10F, true);
            // The last column has an empty heading; under it each slot shows its flag parameter.
            Label(Detail, 660, y, W - 660, "", 10F, true);
            // Slot i lands at 126 + 18 × i. With 30 slots the last is at 666 and Y becomes 694;
            // with 10 slots it is at 306 and Y becomes 334.
            for (int i = 1; i <= slots; i++)
            {
                y += 18;
                // The row number is a fixed label, so every slot from 1 to slots is numbered
                // whatever its parameters hold.
                Label(Detail, 0, y, 40, i + ".");
                Para(Detail, 40, y, 300, "tencsl" + i);
                Para(Detail, 340, y, 140, "ketqua" + i, "{0}", 10F, true);
                Para(Detail, 480, y, 180, "trisobt" + i);
                Para(Detail, 660, y, W - 660, "batthuong" + i);
            }
            Y = y + 28;
        }

        /// <summary>The doctors and the signature block, under what the form put last.</summary>
        protected void Signatures()
        {
            // Starts from Y. The block takes 140 below it and the band ends 20 lower, so with 30
            // slots (Y 694) the Detail height is 854.
            float y = Y;
            Para(Detail, W / 2, y, W / 2, "ngaythangkq", "Kết quả lúc: {0}", 10F, false, TextAlignment.TopCenter);
            Label(Detail, 0, y += 20, W / 2, "BÁC SĨ CHỈ ĐỊNH", 10F, true, TextAlignment.TopCenter);
            Para(Detail, W / 2, y, W / 2, "tieudexn", "{0}", 10F, true, TextAlignment.TopCenter);
            // The signature image and the stamp image share one rectangle, 50 high, inset 60 on
            // each side of the right half. The 56 step after it keeps the names below both.
            Picture(Detail, W / 2 + 60, y += 20, W / 2 - 120, 50, "chuky.chuky");
            Picture(Detail, W / 2 + 60, y, W / 2 - 120, 50, "chukyxn.imgxn");
            Para(Detail, 0, y += 56, W / 2, "tenbschidinh", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(Detail, W / 2, y, W / 2, "tenbsxn", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(Detail, W / 2, y += 20, W / 2, "tieudetruongkhoa", "{0}", 10F, false, TextAlignment.TopCenter);
            Para(Detail, 0, y += 24, W, "ngayin", "Ngày giờ in: {0}", 8F);
            Detail.HeightF = y + 20;
        }
    }

    public class XRptPhieuSinhHoa_TT32_Design : XRptPhieuTT32
    {
        /// <summary>
        /// This sheet and the next take 30 slots, the two after them 20 and 15, and none of them
        /// adds rows before Signatures.
        /// </summary>
        public XRptPhieuSinhHoa_TT32_Design() : base(30) { Signatures(); }
    }

    public class XRptPhieuHuyetHoc_TT32_Design : XRptPhieuTT32
    {
        public XRptPhieuHuyetHoc_TT32_Design() : base(30) { Signatures(); }
    }

    public class XRptPhieuNuocTieu_TT32_Design : XRptPhieuTT32
    {
        public XRptPhieuNuocTieu_TT32_Design() : base(20) { Signatures(); }
    }

    public class XRptPhieuNuocDich_TT32_Design : XRptPhieuTT32
    {
        public XRptPhieuNuocDich_TT32_Design() : base(15) { Signatures(); }
    }

    /// <summary>Coagulation sheet: the slots and a short medical history.</summary>
    public class XRptPhieuDongCamMau_TT32_Design : XRptPhieuTT32
    {
        public XRptPhieuDongCamMau_TT32_Design() : base(15)
        {
            // The history line goes at the Y the base left. The 26 step moves Y past it before
            // Signatures reads it; without that step the doctors' block would print over the
            // history.
            Para(Detail, 0, Y, W, "tomtatbenhly", "Tóm tắt bệnh lý: {0}");
            Y += 26;
            Signatures();
        }
    }

    /// <summary>Microbiology sheet: the slots, then the antibiogram (S, I, R marks of 34 antibiotics, the organism).</summary>
    public class XRptPhieuViSinh_TT32_Design : XRptPhieuTT32
    {
        public XRptPhieuViSinh_TT32_Design() : base(10)
        {
            // Signatures runs first here because the antibiogram goes to the report footer, which
            // has its own coordinates starting at 0, not to the Detail band that Y measures.
            Signatures();
            float y = 0;
            Para(ReportFooter, 0, y, W, "chungvikhuan", "KHÁNG SINH ĐỒ - Chủng vi khuẩn: {0}", 10F, true);
            y += 22;
            for (int col = 0; col < 2; col++)
            {
                float x = col * W / 2;
                Label(ReportFooter, x, y, 140, "Kháng sinh", 9F, true);
                Label(ReportFooter, x + 140, y, 60, "S", 9F, true, TextAlignment.TopCenter);
                Label(ReportFooter, x + 200, y, 60, "I", 9F, true, TextAlignment.TopCenter);
                Label(ReportFooter, x + 260, y, 60, "R", 9F, true, TextAlignment.TopCenter);
            }
            for (int i = 1; i <= 34; i++)
            {
                // Integer division picks the column: (i - 1) / 17 is 0 for 1 to 17 and 1 for 18 to
                // 34, so x is 0 or W/2. The remainder picks the row, so antibiotic 18 sits at the
                // top of the right column, level with antibiotic 1 at y 38.
                float x = (i - 1) / 17 * W / 2, row = y + 16 + ((i - 1) % 17) * 16;
                Label(ReportFooter, x, row, 140, "Kháng sinh " + i, 9F);
                Para(ReportFooter, x + 140, row, 60, "s" + i, "{0}", 9F, true, TextAlignment.TopCenter);
                Para(ReportFooter, x + 200, row, 60, "i" + i, "{0}", 9F, true, TextAlignment.TopCenter);
                Para(ReportFooter, x + 260, row, 60, "r" + i, "{0}", 9F, true, TextAlignment.TopCenter);
            }
            // Skips the 16 gap before the first row, 17 rows of 16 and 6 of spacing, so y goes
            // from 22 to 316, just under the last row, which starts at 294.
            y += 16 + 17 * 16 + 6;
            Para(ReportFooter, 0, y, W, "khac1", "Khác: {0}", 9F);
            Para(ReportFooter, 0, y += 16, W, "khac2", "{0}", 9F);
            Para(ReportFooter, 0, y += 16, W, "khac3", "{0}", 9F);
            // The three extra lines sit at 316, 332 and 348, so the footer is 368 high.
            ReportFooter.HeightF = y + 20;
        }
    }

    /// <summary>The general result sheet: the patient, then one line per result of the table kqxetnghiem (* marks an abnormal one).</summary>
    public class XRptPhieuXNChung_TT32_Design : XRptDesign
    {
        public XRptPhieuXNChung_TT32_Design()
        {
            // Binding to kqxetnghiem makes the Detail band repeat once per result row, so this
            // sheet has no fixed slot count. Values for the whole sheet stay in the report header
            // and footer, which print once.
            DataMember = "kqxetnghiem";
            Para(ReportHeader, 0, 0, 330, "tensyt", "{0}", 10F, false, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 20, 330, "tenbv", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 480, 0, W - 480, "soid", "Số: {0}", 10F, false, TextAlignment.TopRight);
            Para(ReportHeader, 0, 50, W, "title", "{0}", 15F, true, TextAlignment.TopCenter);
            Para(ReportHeader, 0, 76, W, "tenphieu", "{0}", 12F, true, TextAlignment.TopCenter);
            // The patient lines run from 104, under the titles, to 204. The column headings at 230
            // make the header 252 high.
            float y = 104;
            Para(ReportHeader, 0, y, 400, "hotenbn", "Họ tên người bệnh: {0}", 10F, true);
            Para(ReportHeader, 400, y, 120, "tuoi", "Tuổi: {0}");
            Para(ReportHeader, 520, y, 80, "dvtuoi", "{0}");
            Para(ReportHeader, 600, y, W - 600, "gioitinh", "Giới: {0}");
            Para(ReportHeader, 0, y += 20, 400, "ngaysinh", "Ngày sinh: {0}");
            Para(ReportHeader, 400, y, W - 400, "mathe", "Số thẻ BHYT: {0}");
            Para(ReportHeader, 0, y += 20, W, "diachi", "Địa chỉ: {0}");
            Para(ReportHeader, 0, y += 20, 400, "tenkhoa", "Khoa: {0}");
            Para(ReportHeader, 400, y, 150, "buong", "Buồng: {0}");
            Para(ReportHeader, 550, y, W - 550, "giuong", "Giường: {0}");
            Para(ReportHeader, 0, y += 20, W, "chandoan", "Chẩn đoán: {0}");
            Para(ReportHeader, 0, y += 20, W, "ngaythangcd", "Chỉ định lúc: {0}");
            y += 26;
            Label(ReportHeader, 0, y, 320, "Tên xét nghiệm", 10F, true);
            Label(ReportHeader, 320, y, 150, "Kết quả", 10F, true);
            Label(ReportHeader, 470, y, 170, "Trị số bình thường", 10F, true);
            Label(ReportHeader, 640, y, W - 640, "Đơn vị", 10F, true);
            ReportHeader.HeightF = y + 22;

            Field(Detail, 0, 0, 320, "tencls");
            // The result column is 135 wide and the 15-wide mark follows it; together they fill
            // the 150 of the Kết quả heading.
            Field(Detail, 320, 0, 135, "ketqua", "{0}", 10F, true);
            // The three sections of this .NET custom numeric format cover positive, negative and
            // zero. A nonzero numeric value prints *, and zero prints nothing, since # shows no
            // digit for zero.
            Field(Detail, 455, 0, 15, "batthuong", "{0:*;*;#}", 10F, true);   // the abnormal mark
            Field(Detail, 470, 0, 170, "trisobt");
            Field(Detail, 640, 0, W - 640, "dvt");
            Detail.HeightF = 20;

            // The footer repeats the Signatures layout on its own band: positions 10, 30, 50, 106,
            // 126 and 150, with a height of 170.
            y = 10;
            Para(ReportFooter, W / 2, y, W / 2, "ngaythangkq", "Kết quả lúc: {0}", 10F, false, TextAlignment.TopCenter);
            Label(ReportFooter, 0, y += 20, W / 2, "BÁC SĨ CHỈ ĐỊNH", 10F, true, TextAlignment.TopCenter);
            Para(ReportFooter, W / 2, y, W / 2, "tieudexn", "{0}", 10F, true, TextAlignment.TopCenter);
            Picture(ReportFooter, W / 2 + 60, y += 20, W / 2 - 120, 50, "chuky.chuky");
            Picture(ReportFooter, W / 2 + 60, y, W / 2 - 120, 50, "chukyxn.imgxn");
            Para(ReportFooter, 0, y += 56, W / 2, "tenbschidinh", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportFooter, W / 2, y, W / 2, "tenbsxn", "{0}", 10F, true, TextAlignment.TopCenter);
            Para(ReportFooter, W / 2, y += 20, W / 2, "tieudetruongkhoa", "{0}", 10F, false, TextAlignment.TopCenter);
            Para(ReportFooter, 0, y += 24, W, "ngayin", "Ngày giờ in: {0}", 8F);
            ReportFooter.HeightF = y + 20;
        }
    }
}
