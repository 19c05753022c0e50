/*
 * Builds the whole report in its constructor with the xtraLayout helpers. Parameters adds hidden
 * parameters, Label places fixed text or a parameter shown through a format, and Row lays out one
 * bordered table row. The caller sets the parameters by name and supplies a data source whose rows
 * carry the nine item fields plus phan and tenphan.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LORDELIX.BaoCao.xReports
{
    /// <summary>
    /// The daily cost summary of one inpatient (xWait.InBangKe): the patient's header, the items grouped by section
    /// (phan, tenphan) with quantities, prices and amounts, and the totals and amount in words the caller sets.
    /// </summary>
    public class xtraTHHangNgay : XtraReport
    {
        public xtraTHHangNgay()
        {
            // The code below reaches these parameters only by position, so the order of names
            // matters: p[18] is tongchiphi and p[23] is footer. Inserting or removing a name
            // shifts every later index and binds labels to the wrong values.
            Parameter[] p = xtraLayout.Parameters(this, "soyt", "benhvien", "tungay_denngay", "mabn", "maba", "khoa", "hoten", "tuoi", "namsinh",
                "gioitinh", "buong", "giuong", "ngayvv", "mathe", "ngaykt", "kqcdoan", "kqcdoanp", "strptthu", "tongchiphi", "tong_quybhyt",
                "tongchiphi_chu", "bntra", "ngaythang", "footer");
            // Row reads fields[i], weights[i] and formats[i] for each caption, so these arrays and
            // the caption lists must all keep nine entries.
            string[] fields = { "tenhh", "dvt", "soluong", "dongia", "thanhtien", "giabh", "thanhtienbh", "giacl", "thanhtiencl" };
            // Weights are relative and sum to 15 across 727 units, so the name column gets about
            // 194, each 1.5 column about 73, and the unit and quantity columns about 48 each.
            float[] weights = { 4, 1, 1, 1.5F, 1.5F, 1.5F, 1.5F, 1.5F, 1.5F };
            // Groups thousands and keeps up to two decimals, so 1234.5 prints as 1,234.5 and 1000
            // as 1,000, with separators from the current culture.
            string n = "{0:#,##0.##}";

            ReportHeaderBand header = new ReportHeaderBand { Name = "ReportHeader", HeightF = 250F };
            xtraLayout.Label(header, 0, 0, 360, "", p[0]);
            xtraLayout.Label(header, 0, 20, 360, "", p[1], "", true);
            xtraLayout.Label(header, 0, 45, 727, "BẢNG KÊ TỔNG HỢP CHI PHÍ ĐIỀU TRỊ HÀNG NGÀY", null, "", true, TextAlignment.MiddleCenter);
            xtraLayout.Label(header, 0, 65, 727, "", p[2], "", false, TextAlignment.MiddleCenter);
            xtraLayout.Label(header, 0, 90, 360, "", p[6], "Họ tên: {0}", true);
            xtraLayout.Label(header, 360, 90, 180, "", p[7], "Tuổi: {0}");
            xtraLayout.Label(header, 540, 90, 187, "", p[9], "Giới tính: {0}");
            xtraLayout.Label(header, 0, 110, 240, "", p[3], "Mã BN: {0}");
            xtraLayout.Label(header, 240, 110, 240, "", p[4], "Mã BA: {0}");
            xtraLayout.Label(header, 480, 110, 247, "", p[8], "Năm sinh: {0}");
            xtraLayout.Label(header, 0, 130, 360, "", p[5], "Khoa: {0}");
            xtraLayout.Label(header, 360, 130, 180, "", p[10], "Buồng: {0}");
            xtraLayout.Label(header, 540, 130, 187, "", p[11], "Giường: {0}");
            xtraLayout.Label(header, 0, 150, 360, "", p[12], "Vào viện: {0}");
            xtraLayout.Label(header, 360, 150, 200, "", p[13], "Thẻ BHYT: {0}");
            xtraLayout.Label(header, 560, 150, 167, "", p[14], "Hạn: {0}");
            xtraLayout.Label(header, 0, 170, 727, "", p[15], "Chẩn đoán: {0}");
            xtraLayout.Label(header, 0, 190, 727, "", p[16], "Bệnh kèm theo: {0}");
            // No fields are passed, so Row makes bold, centered caption cells; sharing weights
            // with the detail row keeps headings over their columns.
            xtraLayout.Row(header, 220, 727, new[] { "Nội dung", "ĐVT", "SL", "Đơn giá", "Thành tiền", "Giá BH", "Tiền BH", "Giá CL", "Tiền CL" }, weights);

            GroupHeaderBand group = new GroupHeaderBand { Name = "GroupHeader1", HeightF = 22F };
            group.GroupFields.Add(new GroupField("phan", XRColumnSortOrder.Ascending));
            XRLabel tenphan = xtraLayout.Label(group, 0, 0, 727, "", null, "", true);
            tenphan.DataBindings.Add(new XRBinding("Text", null, "tenphan"));

            DetailBand detail = new DetailBand { Name = "Detail", HeightF = 22F };
            // The nine null captions only set the column count, since fields makes every cell
            // bound. Empty formats keep tenhh and dvt left-aligned, while the other seven use n
            // and align right.
            xtraLayout.Row(detail, 0, 727, new string[9], weights, fields, new[] { "", "", n, n, n, n, n, n, n });

            ReportFooterBand footer = new ReportFooterBand { Name = "ReportFooter", HeightF = 180F };
            xtraLayout.Label(footer, 0, 10, 360, "", p[18], "Tổng chi phí: {0:#,##0}", true);
            xtraLayout.Label(footer, 360, 10, 367, "", p[17]);
            xtraLayout.Label(footer, 0, 30, 360, "", p[19], "Quỹ BHYT trả: {0:#,##0}");
            xtraLayout.Label(footer, 360, 30, 367, "", p[21], "Người bệnh trả: {0:#,##0}");
            xtraLayout.Label(footer, 0, 50, 727, "", p[20], "Bằng chữ: {0}");
            xtraLayout.Label(footer, 400, 80, 327, "", p[22], "", false, TextAlignment.MiddleCenter);
            xtraLayout.Label(footer, 0, 100, 300, "NGƯỜI LẬP BẢNG KÊ", null, "", true, TextAlignment.MiddleCenter);
            xtraLayout.Label(footer, 400, 100, 327, "XÁC NHẬN CỦA NGƯỜI BỆNH", null, "", true, TextAlignment.MiddleCenter);

            PageFooterBand pageFooter = new PageFooterBand { Name = "PageFooter", HeightF = 22F };
            xtraLayout.Label(pageFooter, 0, 0, 727, "", p[23], "In lúc {0:dd/MM/yyyy HH:mm}", false, TextAlignment.MiddleRight);

            // On A4, 827 hundredths of an inch wide, margins of 50 on each side leave 727, the
            // width every full-row control above uses.
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 50F }, header, group, detail, footer, pageFooter, new BottomMarginBand { HeightF = 50F } });
            Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
            PaperKind = System.Drawing.Printing.PaperKind.A4;
        }
    }
}
