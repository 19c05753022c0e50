/*
 * Supplies the page setup and drawing helpers that result sheets and letters use to build their
 * layouts in their own constructors. The base constructor sets the bands, A4 paper, margins and
 * font and computes W, so a subclass constructor, which runs afterwards, can place items against
 * W. Para and ParaCheck bind to a report parameter through P, which creates a hidden parameter on
 * first use. Field, FieldCheck and Picture bind to a column of the report's data source, Label
 * shows fixed text, and Heading combines these into the standard form header.
 */
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace LORDELIX.XML4750.xtraReports
{
    /// <summary>
    /// The plain layout the result sheets and letters of this part are drawn with: an A4 page, a report header and a
    /// detail band, and lines of text placed one under another, each showing a parameter, a data field or a fixed text.
    /// </summary>
    public class XRptDesign : XtraReport
    {
        protected readonly TopMarginBand TopMargin = new TopMarginBand { HeightF = 40F };
        protected readonly BottomMarginBand BottomMargin = new BottomMarginBand { HeightF = 40F };
        protected readonly ReportHeaderBand ReportHeader = new ReportHeaderBand();
        protected readonly DetailBand Detail = new DetailBand();
        protected readonly ReportFooterBand ReportFooter = new ReportFooterBand();
        /// <summary>Width to write in (the page less its margins).</summary>
        protected float W;

        protected XRptDesign(bool landscape = false)
        {
            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, ReportFooter, BottomMargin });
            PaperKind = System.Drawing.Printing.PaperKind.A4;
            // Landscape only swaps the two page sizes, and it must come before W is worked out, or
            // W would keep the portrait width.
            if (landscape) { int w = PageWidth; PageWidth = PageHeight; PageHeight = w; }
            // The Margins constructor takes left, right, top and bottom, giving 50 on the left and
            // 40 on the other three sides.
            Margins = new System.Drawing.Printing.Margins(50, 40, 40, 40);
            Font = new Font("Times New Roman", 10F);
            // W is computed once, here: for a page 827 units wide it is 827 − 50 − 40 = 737.
            // Changing the page or margins later does not update it.
            W = PageWidth - Margins.Left - Margins.Right;
            Version = "17.1";
        }

        /// <summary>The report parameter of that name (made when first asked for).</summary>
        protected Parameter P(string name)
        {
            Parameter p = Parameters[name];
            // Asking twice for one name returns the same parameter, so several lines can show one
            // value; Visible false keeps it out of the parameter panel.
            if (p == null) Parameters.Add(p = new Parameter { Name = name, Description = name, Visible = false });
            return p;
        }

        protected static XRLabel Label(Band band, float x, float y, float w, string text, float size = 10F, bool bold = false, TextAlignment align = TextAlignment.TopLeft)
        {
            // Each label is 20 high and multiline, with 2 units of padding left and right at 100
            // dpi, so callers give only x, y and width.
            var l = new XRLabel
            {
                LocationFloat = new DevExpress.Utils.PointFloat(x, y), SizeF = new SizeF(w, 20F), Text = text, Multiline = true,
                Font = new Font("Times New Roman", size, bold ? FontStyle.Bold : FontStyle.Regular), TextAlignment = align,
                Padding = new PaddingInfo(2, 2, 0, 0, 100F)
            };
            band.Controls.Add(l);
            return l;
        }

        /// <summary>A line showing a parameter through a format ("Họ tên: {0}").</summary>
        protected XRLabel Para(Band band, float x, float y, float w, string parameter, string format = "{0}", float size = 10F, bool bold = false, TextAlignment align = TextAlignment.TopLeft)
        {
            // Para is an instance method, unlike Field, because P adds the parameter to this
            // report.
            var l = Label(band, x, y, w, "", size, bold, align);
            l.DataBindings.Add(new XRBinding(P(parameter), "Text", format));
            return l;
        }

        /// <summary>A line showing a data field through a format.</summary>
        protected static XRLabel Field(Band band, float x, float y, float w, string field, string format = "{0}", float size = 10F, bool bold = false, TextAlignment align = TextAlignment.TopLeft)
        {
            var l = Label(band, x, y, w, "", size, bold, align);
            // A null data source binds to the field of whatever DataSource the report is given, so
            // the field name must match a column or property of that data.
            l.DataBindings.Add(new XRBinding("Text", null, field, format));
            return l;
        }

        protected static XRCheckBox FieldCheck(Band band, float x, float y, float w, string field, string text)
        {
            var c = new XRCheckBox { LocationFloat = new DevExpress.Utils.PointFloat(x, y), SizeF = new SizeF(w, 20F), Text = text };
            c.DataBindings.Add(new XRBinding("CheckState", null, field));
            band.Controls.Add(c);
            return c;
        }

        protected XRCheckBox ParaCheck(Band band, float x, float y, float w, string parameter, string text)
        {
            var c = new XRCheckBox { LocationFloat = new DevExpress.Utils.PointFloat(x, y), SizeF = new SizeF(w, 20F), Text = text };
            c.DataBindings.Add(new XRBinding(P(parameter), "CheckState", ""));
            band.Controls.Add(c);
            return c;
        }

        protected static XRPictureBox Picture(Band band, float x, float y, float w, float h, string field)
        {
            var p = new XRPictureBox { LocationFloat = new DevExpress.Utils.PointFloat(x, y), SizeF = new SizeF(w, h), ImageAlignment = ImageAlignment.MiddleCenter };
            // The image comes from the field of the current record and is centred in its w × h
            // box.
            p.DataBindings.Add(new XRBinding("Image", null, field));
            band.Controls.Add(p);
            return p;
        }

        /// <summary>The heading of a form: ministry and hospital on the left, the title centred below.</summary>
        protected void Heading(string sytParameter, string bvParameter, string title, bool fields = false)
        {
            // With fields true, the ministry and hospital names come from data columns; otherwise
            // they come from parameters. Both sit in a 330-wide block at the left.
            if (fields)
            {
                Field(ReportHeader, 0, 0, 330, sytParameter, "{0}", 10F, false, TextAlignment.TopCenter);
                Field(ReportHeader, 0, 20, 330, bvParameter, "{0}", 10F, true, TextAlignment.TopCenter);
            }
            else
            {
                Para(ReportHeader, 0, 0, 330, sytParameter, "{0}", 10F, false, TextAlignment.TopCenter);
                Para(ReportHeader, 0, 20, 330, bvParameter, "{0}", 10F, true, TextAlignment.TopCenter);
            }
            Label(ReportHeader, 0, 55, W, title, 15F, true, TextAlignment.TopCenter);
            // The title starts at 55, so a header 85 high lets detail rows start at y 0.
            ReportHeader.HeightF = 85F;
        }
    }
}
