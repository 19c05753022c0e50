using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>
    /// The print of a store form: the health department, hospital and department names, the title and period, then
    /// one table row per data row with the form's grid columns, and the name of the one who made it.
    /// </summary>
    internal class RptKho : XtraReport
    {
        public RptKho(string tenSYT, string tenBV, string tendv, string title, string subtitle, DataTable dt, IList<DataGridViewColumn> cols, string nguoiLap)
        {
            PaperKind = PaperKind.A4;
            Margins = new Margins(40, 40, 40, 40);
            float w = PageWidth - 80;
            float total = cols.Sum(c => c.Width);

            var header = new ReportHeaderBand { HeightF = 115 };
            header.Controls.Add(Lbl((tenSYT ?? "").ToUpper(), 0, 0, w / 2, 18, false, 9, TextAlignment.MiddleCenter));
            header.Controls.Add(Lbl((tenBV ?? "").ToUpper(), 0, 18, w / 2, 18, true, 9, TextAlignment.MiddleCenter));
            header.Controls.Add(Lbl(tendv, 0, 36, w / 2, 18, false, 9, TextAlignment.MiddleCenter));
            header.Controls.Add(Lbl((title ?? "").ToUpper(), 0, 62, w, 25, true, 14, TextAlignment.MiddleCenter));
            header.Controls.Add(Lbl(subtitle, 0, 88, w, 20, false, 10, TextAlignment.MiddleCenter));

            var pageHeader = new PageHeaderBand { HeightF = 30 };
            pageHeader.Controls.Add(Table(cols, w, total, true));
            var detail = new DetailBand { HeightF = 20 };
            detail.Controls.Add(Table(cols, w, total, false));

            var footer = new ReportFooterBand { HeightF = 90 };
            footer.Controls.Add(Lbl("Người lập", w * 2 / 3, 15, w / 3, 18, true, 10, TextAlignment.MiddleCenter));
            footer.Controls.Add(Lbl(nguoiLap, w * 2 / 3, 65, w / 3, 18, false, 10, TextAlignment.MiddleCenter));

            Bands.AddRange(new Band[] { header, pageHeader, detail, footer });
            DataSource = dt;
        }

        private static XRLabel Lbl(string text, float x, float y, float w, float h, bool bold, float size, TextAlignment align)
        {
            return new XRLabel
            {
                Text = text ?? "", LocationFloat = new PointFloat(x, y), SizeF = new SizeF(w, h), TextAlignment = align,
                Font = new Font("Times New Roman", size, bold ? FontStyle.Bold : FontStyle.Regular)
            };
        }

        /// <summary>One row of cells, as wide as the grid's columns are: their captions, or their fields bound.</summary>
        private static XRTable Table(IList<DataGridViewColumn> cols, float w, float total, bool captions)
        {
            var table = new XRTable { LocationFloat = new PointFloat(0, 0), SizeF = new SizeF(w, captions ? 30 : 20), Borders = BorderSide.All };
            var row = new XRTableRow();
            foreach (var c in cols)
            {
                var cell = new XRTableCell { Weight = c.Width / total, Padding = new PaddingInfo(2, 2, 0, 0, 100F) };
                if (captions)
                {
                    cell.Text = c.HeaderText;
                    cell.TextAlignment = TextAlignment.MiddleCenter;
                    cell.Font = new Font("Times New Roman", 9, FontStyle.Bold);
                }
                else
                {
                    string format = c.DefaultCellStyle.Format;
                    cell.DataBindings.Add(new XRBinding("Text", null, c.DataPropertyName, string.IsNullOrEmpty(format) ? "" : "{0:" + format + "}"));
                    cell.TextAlignment = string.IsNullOrEmpty(format) ? TextAlignment.MiddleLeft : TextAlignment.MiddleRight;
                }
                row.Cells.Add(cell);
            }
            table.Rows.Add(row);
            return table;
        }
    }
}
