/*
 * Builds the A4 goods-received slip in code. The header holds parameter-driven labels and a
 * column-title row, the detail holds one bound table row per record, and the footer holds the
 * amount in words, a date and three signature titles.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LORDELIX.BaoCao.xReports
{
    /// <summary>
    /// The goods-received slip of a ward-cabinet voucher (xfrmTT_NhapTuTruc): its lines (getChiTietCT) with lot,
    /// expiry, quantity, price and amount, and the header, amount in words and date the caller sets.
    /// </summary>
    public class xtraBangkeNhap : XtraReport
    {
        public xtraBangkeNhap()
        {
            // Labels below pick parameters by position in this list, so inserting or reordering
            // names shifts which label shows which value.
            Parameter[] p = xtraLayout.Parameters(this, "soyt", "benhvien", "khoa", "tieude", "ngaynhap", "soct", "theo", "kho", "sotien_chu", "ngaythang");
            // Both the title row and the detail row use this array, so their nine columns line up.
            float[] weights = { 0.6F, 1.2F, 4, 1, 1.2F, 1.2F, 1, 1.5F, 1.8F };
            // Groups thousands and keeps up to two decimals, so 1234.5 prints as 1,234.5.
            string n = "{0:#,##0.##}";

            ReportHeaderBand header = new ReportHeaderBand { Name = "ReportHeader", HeightF = 200F };
            xtraLayout.Label(header, 0, 0, 360, "", p[0]);
            xtraLayout.Label(header, 0, 20, 360, "", p[1], "", true);
            xtraLayout.Label(header, 0, 40, 360, "", p[2]);
            xtraLayout.Label(header, 480, 0, 247, "", p[5], "Số: {0}", false, TextAlignment.MiddleRight);
            xtraLayout.Label(header, 0, 70, 727, "", p[3], "", true, TextAlignment.MiddleCenter);
            xtraLayout.Label(header, 0, 90, 727, "", p[4], "", false, TextAlignment.MiddleCenter);
            xtraLayout.Label(header, 0, 120, 727, "", p[6], "Theo: {0}");
            xtraLayout.Label(header, 0, 140, 727, "", p[7], "Nhập tại kho: {0}");
            // 727 is the A4 width of 827 hundredths of an inch minus the 50 left and 50 right
            // margins.
            xtraLayout.Row(header, 170, 727, new[] { "STT", "Mã số", "Tên hàng", "ĐVT", "Số lô", "Hạn dùng", "Số lượng", "Đơn giá", "Thành tiền" }, weights);

            DetailBand detail = new DetailBand { Name = "Detail", HeightF = 22F };
            XRTable row = xtraLayout.Row(detail, 0, 727, new string[9], weights,
                new[] { "", "mahh", "tenhh", "dvt", "solo", "handung", "soluong", "giaban", "thanhtien" }, new[] { "", "", "", "", "", "", n, n, n });
            // The STT cell shows no field. Its bindings are cleared and it shows a running record
            // number over the whole report: 1 for the first line, 2 for the second.
            row.Rows[0].Cells[0].DataBindings.Clear();
            row.Rows[0].Cells[0].Summary = new XRSummary { Func = SummaryFunc.RecordNumber, Running = SummaryRunning.Report };

            ReportFooterBand footer = new ReportFooterBand { Name = "ReportFooter", HeightF = 120F };
            xtraLayout.Label(footer, 0, 10, 727, "", p[8], "Tổng số tiền (viết bằng chữ): {0}");
            xtraLayout.Label(footer, 400, 40, 327, "", p[9], "", false, TextAlignment.MiddleCenter);
            // The three signature blocks, 240, 240 and 247 wide, together fill the 727 width.
            xtraLayout.Label(footer, 0, 60, 240, "NGƯỜI GIAO", null, "", true, TextAlignment.MiddleCenter);
            xtraLayout.Label(footer, 240, 60, 240, "THỦ KHO", null, "", true, TextAlignment.MiddleCenter);
            xtraLayout.Label(footer, 480, 60, 247, "NGƯỜI NHẬN", null, "", true, TextAlignment.MiddleCenter);

            // The margin band heights match the 50 top and bottom margins set below.
            Bands.AddRange(new Band[] { new TopMarginBand { HeightF = 50F }, header, detail, footer, new BottomMarginBand { HeightF = 50F } });
            Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
            PaperKind = System.Drawing.Printing.PaperKind.A4;
        }
    }
}
