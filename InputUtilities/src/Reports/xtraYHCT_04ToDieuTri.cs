/*
 * Builds a report entirely in code: a header band of thirteen full-width labels stacked 16 units
 * apart, each showing one hidden parameter, and a detail band of five labels bound by field name
 * that repeat for every data row. Line creates every label, so all share one 16-unit height and
 * growth rule.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace InputUtilities.EMR.Reports
{
    /// <summary>
    /// Treatment sheet ("PHIẾU ĐIỀU TRỊ"), asked for by the vital-signs control: the header from the
    /// parameters the control sets, one detail line per entry of Adapters.getInToDieuTriNew (date and time,
    /// course, orders, staff).
    /// </summary>
    public class xtraYHCT_04ToDieuTri : XtraReport
    {
        public xtraYHCT_04ToDieuTri()
        {
            string[] names = { "soyt", "benhvien", "tieude", "hoten", "tuoi", "gioitinh", "buong", "giuong", "soluu", "mabn", "maba", "makb", "chandoan" };
            // Height is 16 per name, so 13 names give 208, which is the bottom of the last label
            // at y 192.
            ReportHeaderBand header = new ReportHeaderBand { HeightF = 16F * names.Length };
            DetailBand detail = new DetailBand { HeightF = 40F };
            Parameter[] ps = new Parameter[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                ps[i] = new Parameter { Name = names[i], Visible = false };
                header.Controls.AddRange(new XRControl[] { Line(0, 16F * i, 600, ps[i], null) });
            }
            // Columns abut at 0, 110, 180, 440 and 700, ending at 777.
            detail.Controls.AddRange(new XRControl[] {
                Line(0, 0, 110, null, "ngay"), Line(110, 0, 70, null, "gio"),
                Line(180, 0, 260, null, "dienbien"), Line(440, 0, 260, null, "ylenh"), Line(700, 0, 77, null, "nhanvien") });
            Parameters.AddRange(ps);
            Bands.AddRange(new Band[] { header, detail });
            Margins = new System.Drawing.Printing.Margins(25, 25, 25, 25);
            PaperKind = System.Drawing.Printing.PaperKind.A4;
        }

        private static XRLabel Line(float x, float y, float width, Parameter p, string field)
        {
            XRLabel label = new XRLabel { LocationFloat = new PointFloat(x, y), SizeF = new SizeF(width, 16F), CanGrow = true };
            // A given parameter wins; otherwise the label binds to the data member named by field.
            label.DataBindings.AddRange(new XRBinding[] { p != null ? new XRBinding(p, "Text", "") : new XRBinding("Text", null, field) });
            return label;
        }
    }
}
