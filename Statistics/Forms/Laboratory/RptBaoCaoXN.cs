/*
 * Builds a printable report from a grid's visible layout and its DataTable. The constructor picks
 * the paper from the sum of the grid's column widths, stacks the names, extra lines, title and
 * period in the report header, repeats a caption table in the page header and a bound table in the
 * detail band, and ends with the date and the signer's line. Header texts are hidden report
 * parameters bound to labels, while the tables take their cell shares, captions, formats and
 * alignment from the grid columns. Lbl and Table are internal static so another print can build
 * the same labels and tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// The print of a laboratory report form (FrmBaoCaoXN): the health department's, hospital's and department's names
    /// and the title and period as parameters of the header, one table row per row of the form's grid with its columns,
    /// then the working date and "Người lập bảng". Wide tables print across an A4 page turned sideways.
    /// </summary>
    public class RptBaoCaoXN : XtraReport
    {
        public RptBaoCaoXN(string tenSYT, string tenBV, string tendv, string[] thongTin, string tieuDe, string thoiGian,
            DateTime ngayLV, DataTable dt, IList<DataGridViewColumn> cols)
        {
            // Sum of the grid's column widths in pixels; it chooses the paper and is the
            // denominator of every cell's weight.
            float total = cols.Sum(c => c.Width);
            PaperKind = PaperKind.A4;
            // A grid wider than 760 prints on a custom 1169 × 827 page, A4 turned sideways in
            // hundredths of an inch, so its printable width is 1169 − 80 = 1089.
            if (total > 760)
            {
                PaperKind = PaperKind.Custom;
                PageWidth = 1169;
                PageHeight = 827;
            }
            Margins = new Margins(40, 40, 40, 40);
            float w = PageWidth - 80;

            // The three name lines and each extra line take 18 each, then the title sits 8 below
            // them and the period 34 below; with two extra lines y ends at 90, the period ends at
            // 144 and the band is 110 + 36 = 146 high.
            var header = new ReportHeaderBand { HeightF = 110 + 18 * thongTin.Length };
            float y = 0;
            // The names fill the left half of the width; only the hospital's name is bold.
            foreach (var p in new[] { Param("TenSYT", tenSYT.ToUpper()), Param("TenBV", tenBV.ToUpper()), Param("TenDV", tendv) })
            {
                header.Controls.Add(Lbl(p, null, 0, y, w / 2, 18, p.Name == "TenBV", 9, TextAlignment.MiddleCenter));
                y += 18;
            }
            foreach (string s in thongTin)
            {
                header.Controls.Add(Lbl(null, s, 0, y, w / 2, 18, false, 9, TextAlignment.MiddleCenter));
                y += 18;
            }
            // Title and period span the full printable width, under the left-half block.
            header.Controls.Add(Lbl(Param("TieuDe", tieuDe.ToUpper()), null, 0, y + 8, w, 25, true, 14, TextAlignment.MiddleCenter));
            header.Controls.Add(Lbl(Param("ThoiGian", thoiGian), null, 0, y + 34, w, 20, false, 10, TextAlignment.MiddleCenter));

            // The page header band repeats the column captions on every page, while the detail
            // band prints once per row of dt.
            var pageHeader = new PageHeaderBand { HeightF = 30 };
            pageHeader.Controls.Add(Table(cols, w, total, true));
            var detail = new DetailBand { HeightF = 20 };
            detail.Controls.Add(Table(cols, w, total, false));

            var footer = new ReportFooterBand { HeightF = 100 };
            // Written out as "Ngày dd tháng MM năm yyyy" in the right third of the width, above
            // the signer's caption.
            footer.Controls.Add(Lbl(null, "Ngày " + ngayLV.ToString("dd") + " tháng " + ngayLV.ToString("MM") + " năm " + ngayLV.ToString("yyyy"),
                w * 2 / 3, 12, w / 3, 18, false, 10, TextAlignment.MiddleCenter));
            footer.Controls.Add(Lbl(null, "Người lập bảng", w * 2 / 3, 30, w / 3, 18, true, 10, TextAlignment.MiddleCenter));

            Bands.AddRange(new Band[] { header, pageHeader, detail, footer });
            DataSource = dt;
        }

        private Parameter Param(string name, string value)
        {
            // A null value becomes an empty string so the bound label shows nothing; Visible =
            // false keeps the user from being asked for the parameter.
            var p = new Parameter { Name = name, Visible = false, Value = value ?? "" };
            Parameters.Add(p);
            return p;
        }

        /// <summary>A label showing a parameter, or a fixed text (also the store's print, RptKho).</summary>
        internal static XRLabel Lbl(Parameter p, string text, float x, float y, float w, float h, bool bold, float size, TextAlignment align)
        {
            var l = new XRLabel
            {
                Text = text ?? "", LocationFloat = new PointFloat(x, y), SizeF = new SizeF(w, h), TextAlignment = align,
                Font = new Font("Times New Roman", size, bold ? FontStyle.Bold : FontStyle.Regular)
            };
            // With a parameter the label's text follows the parameter's value; without one it
            // keeps the fixed text.
            if (p != null) l.DataBindings.Add(new XRBinding(p, "Text", ""));
            return l;
        }

        /// <summary>One row of cells, as wide as the grid's columns are: their captions, or their fields bound (also RptKho's).</summary>
        internal static XRTable Table(IList<DataGridViewColumn> cols, float w, float total, bool captions)
        {
            var table = new XRTable { LocationFloat = new PointFloat(0, 0), SizeF = new SizeF(w, captions ? 30 : 20), Borders = BorderSide.All };
            var row = new XRTableRow();
            foreach (var c in cols)
            {
                // Each cell's weight is its column's share of the total, so widths 60, 180 and 60
                // give 0.2, 0.6 and 0.2 of the table's width.
                var cell = new XRTableCell { Weight = c.Width / total, Padding = new PaddingInfo(2, 2, 0, 0, 100F), Font = new Font("Times New Roman", 8) };
                if (captions)
                {
                    cell.Text = c.HeaderText;
                    cell.TextAlignment = TextAlignment.MiddleCenter;
                    cell.Font = new Font("Times New Roman", 8, FontStyle.Bold);
                }
                else
                {
                    string format = c.DefaultCellStyle.Format;
                    // The field is the column's DataPropertyName, so it must name a column of dt;
                    // a grid format such as "#,##0" becomes "{0:#,##0}", and no format prints the
                    // value as it is.
                    cell.DataBindings.Add(new XRBinding("Text", null, c.DataPropertyName, string.IsNullOrEmpty(format) ? "" : "{0:" + format + "}"));
                    // Only right-aligned grid columns print right-aligned; every other alignment
                    // prints on the left.
                    cell.TextAlignment = c.DefaultCellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ? TextAlignment.MiddleRight : TextAlignment.MiddleLeft;
                }
                row.Cells.Add(cell);
            }
            table.Rows.Add(row);
            return table;
        }
    }
}
