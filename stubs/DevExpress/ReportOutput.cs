// Stand-in for the export, preview and print of DevExpress XtraReports 17.1 (no registry serves it): the laid-out
// pages are drawn as PDF with the served PDFsharp 6.2.4 (DejaVu fonts embedded, so Vietnamese text reads back),
// shown in a plain preview window drawn with System.Drawing, and "printed" as a PDF file in the print folder
// (appSettings "PrintFolder", else <temp>/LORDELIX-print).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraReports.UI
{
    internal static class ReportOutput
    {
        /// <summary>Folder of the TrueType fonts the PDF embeds.</summary>
        internal static string FontFolder = Directory.Exists("/usr/share/fonts/truetype/dejavu")
            ? "/usr/share/fonts/truetype/dejavu" : Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

        private static readonly Dictionary<string, XFont> fonts = new Dictionary<string, XFont>();
        private static XGraphics measurer;

        private class FontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                bool serif = familyName.IndexOf("Times", StringComparison.OrdinalIgnoreCase) >= 0 || familyName.IndexOf("Serif", StringComparison.OrdinalIgnoreCase) >= 0
                    || familyName.IndexOf("Roman", StringComparison.OrdinalIgnoreCase) >= 0;
                return new FontResolverInfo((serif ? "DejaVuSerifCondensed" : "DejaVuSansCondensed") + (bold && italic ? "-Bold" + (serif ? "Italic" : "Oblique") : bold ? "-Bold" : italic ? (serif ? "-Italic" : "-Oblique") : ""));
            }
            /// <summary>The face's file; where it is missing (fonts-dejavu-core has no condensed or slanted faces),
            /// the regular-width face, then the upright one.</summary>
            public byte[] GetFont(string faceName)
            {
                var wide = faceName.Replace("Condensed", "");
                foreach (var face in new[] { faceName, wide, wide.Replace("Oblique", "").Replace("Italic", "").TrimEnd('-'), wide.Split('-')[0] })
                    if (File.Exists(Path.Combine(FontFolder, face + ".ttf"))) return File.ReadAllBytes(Path.Combine(FontFolder, face + ".ttf"));
                throw new FileNotFoundException("No font file for " + faceName + " in " + FontFolder);
            }
        }

        private static XFont XFontOf(Font f)
        {
            lock (fonts)
            {
                if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new FontResolver();
                var key = f.Name + "|" + f.SizeInPoints + "|" + (int)f.Style;
                XFont x;
                if (!fonts.TryGetValue(key, out x))
                    fonts[key] = x = new XFont(f.Name, f.SizeInPoints, (f.Bold ? XFontStyleEx.Bold : 0) | (f.Italic ? XFontStyleEx.Italic : 0),
                        new XPdfFontOptions(PdfFontEncoding.Unicode, PdfFontEmbedding.EmbedCompleteFontFile));
                return x;
            }
        }

        // Whole font files are embedded: PDFsharp's subsets drop the parts of the composite Vietnamese glyphs.

        /// <summary>Width of a text in points.</summary>
        internal static float Measure(string s, Font f)
        {
            var x = XFontOf(f);
            lock (fonts)
            {
                if (measurer == null) measurer = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
                return (float)measurer.MeasureString(s, x).Width;
            }
        }

        /// <summary>Line spacing of a font in points.</summary>
        internal static float LineHeight(Font f) { return (float)XFontOf(f).GetHeight(); }

        private interface IPainter
        {
            void Fill(RectangleF r, Color c);
            void Line(float x1, float y1, float x2, float y2, Color c, float width, DashStyle dash);
            void Text(string s, Font f, Color c, float x, float y);
            void Picture(Image image, RectangleF r);
            void Watermark(string text, float width, float height);
        }

        /// <summary>Draws one page; the painter works in points from the page's top left corner.</summary>
        private static void Paint(ReportLayout.Document doc, ReportLayout.Page page, IPainter p)
        {
            float k = doc.PointsPerUnit;
            Func<RectangleF, RectangleF> pt = r => new RectangleF(r.X * k, r.Y * k, r.Width * k, r.Height * k);
            // The watermark here is always drawn the same way: diagonally at -45 degrees, in
            // 48-point bold gray with alpha 60, centred on the page. DevExpress instead takes the
            // font, colour, direction and transparency from the watermark's own settings.
            if (!string.IsNullOrEmpty(doc.Watermark)) p.Watermark(doc.Watermark, doc.Width, doc.Height);
            foreach (var b in page.Bricks)
            {
                var r = pt(b.R);
                if (b.Back.A > 0 && b.Kind != ReportLayout.Kind.Line) p.Fill(r, b.Back);
                if (b.Kind == ReportLayout.Kind.Line)
                {
                    const float w = 0.75F;
                    switch (b.Direction)
                    {
                        case LineDirection.Vertical: p.Line(r.X + r.Width / 2, r.Top, r.X + r.Width / 2, r.Bottom, b.Fore, w, b.LineStyle); break;
                        case LineDirection.Slant: p.Line(r.Left, r.Bottom, r.Right, r.Top, b.Fore, w, b.LineStyle); break;
                        case LineDirection.BackSlant: p.Line(r.Left, r.Top, r.Right, r.Bottom, b.Fore, w, b.LineStyle); break;
                        default: p.Line(r.Left, r.Y + r.Height / 2, r.Right, r.Y + r.Height / 2, b.Fore, w, b.LineStyle); break;
                    }
                }
                else if (b.Kind == ReportLayout.Kind.Image && b.Image != null)
                {
                    float scale = Math.Min(r.Width / b.Image.Width, r.Height / b.Image.Height);
                    float w = b.Image.Width * scale, h = b.Image.Height * scale;
                    p.Picture(b.Image, new RectangleF(r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h));
                }
                if (b.Kind == ReportLayout.Kind.Check)
                {
                    float s = Math.Min(LineHeight(b.Font), r.Height) - 2, gx = b.GlyphAlignment == Utils.HorzAlignment.Center ? r.X + (r.Width - s) / 2
                        : b.GlyphAlignment == Utils.HorzAlignment.Far ? r.Right - s - 1 : r.X + 1, gy = r.Y + (r.Height - s) / 2;
                    foreach (var side in new[] { new[] { 0, 0, 1, 0 }, new[] { 1, 0, 1, 1 }, new[] { 1, 1, 0, 1 }, new[] { 0, 1, 0, 0 } })
                        p.Line(gx + side[0] * s, gy + side[1] * s, gx + side[2] * s, gy + side[3] * s, b.Fore, 0.75F, DashStyle.Solid);
                    if (b.Checked)
                    {
                        p.Line(gx + 2, gy + 2, gx + s - 2, gy + s - 2, b.Fore, 1.2F, DashStyle.Solid);
                        p.Line(gx + 2, gy + s - 2, gx + s - 2, gy + 2, b.Fore, 1.2F, DashStyle.Solid);
                    }
                }
                if ((b.Kind == ReportLayout.Kind.Text || b.Kind == ReportLayout.Kind.Check) && b.Lines.Count > 0)
                {
                    var inner = pt(b.Inner);
                    float lh = LineHeight(b.Font), total = lh * b.Lines.Count, ty = inner.Y;
                    var a = b.Align.ToString();
                    if (a.StartsWith("Middle")) ty = inner.Y + (inner.Height - total) / 2;
                    else if (a.StartsWith("Bottom")) ty = inner.Bottom - total;
                    foreach (var line in b.Lines)
                    {
                        float w = Measure(line, b.Font), tx = a.EndsWith("Center") ? inner.X + (inner.Width - w) / 2 : a.EndsWith("Right") ? inner.Right - w : inner.X;
                        if (line.Length > 0) p.Text(line, b.Font, b.Fore, tx, ty);
                        ty += lh;
                    }
                }
                if (b.Borders != BorderSide.None && b.Kind != ReportLayout.Kind.Line)
                {
                    float w = Math.Max(0.5F, b.BorderWidth * 0.75F);
                    var dash = b.Dash == BorderDashStyle.Dot ? DashStyle.Dot : b.Dash == BorderDashStyle.Dash ? DashStyle.Dash
                        : b.Dash == BorderDashStyle.DashDot ? DashStyle.DashDot : b.Dash == BorderDashStyle.DashDotDot ? DashStyle.DashDotDot : DashStyle.Solid;
                    if ((b.Borders & BorderSide.Top) != 0) p.Line(r.Left, r.Top, r.Right, r.Top, b.BorderColor, w, dash);
                    if ((b.Borders & BorderSide.Bottom) != 0) p.Line(r.Left, r.Bottom, r.Right, r.Bottom, b.BorderColor, w, dash);
                    if ((b.Borders & BorderSide.Left) != 0) p.Line(r.Left, r.Top, r.Left, r.Bottom, b.BorderColor, w, dash);
                    if ((b.Borders & BorderSide.Right) != 0) p.Line(r.Right, r.Top, r.Right, r.Bottom, b.BorderColor, w, dash);
                }
            }
        }

        // ---- PDF ----

        private class PdfPainter : IPainter
        {
            private readonly XGraphics g;
            public PdfPainter(XGraphics g) { this.g = g; }
            private static XColor X(Color c) { return XColor.FromArgb(c.A, c.R, c.G, c.B); }
            public void Fill(RectangleF r, Color c) { g.DrawRectangle(new XSolidBrush(X(c)), r.X, r.Y, r.Width, r.Height); }
            public void Line(float x1, float y1, float x2, float y2, Color c, float width, DashStyle dash)
            { g.DrawLine(new XPen(X(c), width) { DashStyle = (XDashStyle)dash }, x1, y1, x2, y2); }
            public void Text(string s, Font f, Color c, float x, float y) { g.DrawString(s, XFontOf(f), new XSolidBrush(X(c)), x, y, XStringFormats.TopLeft); }
            public void Picture(Image image, RectangleF r)
            {
                var png = new MemoryStream();
                image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                png.Position = 0;
                g.DrawImage(XImage.FromStream(png), r.X, r.Y, r.Width, r.Height);
            }
            public void Watermark(string text, float width, float height)
            {
                var font = new Font("DejaVu Sans", 48F, FontStyle.Bold);
                var state = g.Save();
                g.RotateAtTransform(-45, new XPoint(width / 2, height / 2));
                g.DrawString(text, XFontOf(font), new XSolidBrush(XColor.FromArgb(60, 128, 128, 128)), width / 2 - Measure(text, font) / 2, height / 2, XStringFormats.TopLeft);
                g.Restore(state);
            }
        }

        internal static void WritePdf(ReportLayout.Document doc, Stream stream)
        {
            var pdf = new PdfDocument();
            foreach (var page in doc.Pages)
            {
                var p = pdf.AddPage();
                p.Width = XUnit.FromPoint(doc.Width);
                p.Height = XUnit.FromPoint(doc.Height);
                using (var g = XGraphics.FromPdfPage(p)) Paint(doc, page, new PdfPainter(g));
            }
            pdf.Save(stream, false);
        }

        /// <summary>
        /// Unlike XtraReport printing, which sends the pages to a printer, this writes them to a
        /// new PDF file in the print folder and returns its path. The file is named after the
        /// report plus the time to the millisecond, so repeated prints of one report do not
        /// overwrite each other.
        /// </summary>
        internal static string Print(ReportLayout.Document doc, string name)
        {
            var folder = ConfigurationManager.AppSettings["PrintFolder"];
            if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "LORDELIX-print");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".pdf");
            using (var s = File.Create(path)) WritePdf(doc, s);
            return path;
        }

        // ---- preview ----

        private class GdiPainter : IPainter
        {
            private readonly Graphics g;
            public GdiPainter(Graphics g) { this.g = g; }
            private static Font F(Font f)
            {
                var serif = new FontResolver().ResolveTypeface(f.Name, false, false).FaceName.StartsWith("DejaVuSerif");
                // the PDF's condensed faces are the regular ones at 90% width: the screen takes the regular ones at 90% size
                return new Font(serif ? "DejaVu Serif" : "DejaVu Sans", f.SizeInPoints * 0.9F, f.Style, GraphicsUnit.Pixel);
            }
            public void Fill(RectangleF r, Color c) { using (var b = new SolidBrush(c)) g.FillRectangle(b, r); }
            public void Line(float x1, float y1, float x2, float y2, Color c, float width, DashStyle dash)
            { using (var p = new Pen(c, width) { DashStyle = dash }) g.DrawLine(p, x1, y1, x2, y2); }
            public void Text(string s, Font f, Color c, float x, float y)
            { using (var font = F(f)) using (var b = new SolidBrush(c)) g.DrawString(s, font, b, x, y, StringFormat.GenericTypographic); }
            public void Picture(Image image, RectangleF r) { g.DrawImage(image, r); }
            public void Watermark(string text, float width, float height)
            {
                var state = g.Save();
                g.TranslateTransform(width / 2, height / 2);
                g.RotateTransform(-45);
                using (var font = new Font("DejaVu Sans", 48F, FontStyle.Bold, GraphicsUnit.Pixel)) using (var b = new SolidBrush(Color.FromArgb(60, 128, 128, 128)))
                    g.DrawString(text, font, b, -g.MeasureString(text, font).Width / 2, 0);
                g.Restore(state);
            }
        }

        /// <summary>A page drawn as a bitmap at 96 dpi.</summary>
        internal static Bitmap Render(ReportLayout.Document doc, int index)
        {
            const float scale = 96F / 72F;
            var bmp = new Bitmap((int)(doc.Width * scale), (int)(doc.Height * scale));
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.ScaleTransform(scale, scale);
                Paint(doc, doc.Pages[index], new GdiPainter(g));
            }
            return bmp;
        }

        /// <summary>
        /// The DevExpress print preview has zoom, page navigation and export to many formats. This
        /// window only stacks every page as a fixed 96 dpi bitmap in a scrolling list, with a print
        /// button, a PDF export button and a page count. All pages are rendered before the window
        /// opens.
        /// </summary>
        internal static void Preview(XtraReport report, ReportLayout.Document doc, bool modal)
        {
            var form = new Form { Text = report.Name ?? report.GetType().Name, Size = new Size(920, 860), StartPosition = FormStartPosition.CenterScreen };
            var pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
            for (int i = 0; i < doc.Pages.Count; i++)
            {
                var bmp = Render(doc, i);
                pages.Controls.Add(new PictureBox { Image = bmp, Size = bmp.Size, Margin = new Padding(10) });
            }
            var tools = new ToolStrip();
            // Where the DevExpress preview would open a printer dialog, this button writes the PDF
            // through Print and shows the resulting file path in a message box.
            tools.Items.Add("In", null, (s, e) => MessageBox.Show(Print(doc, report.Name ?? report.GetType().Name)));
            tools.Items.Add("Xuất PDF", null, (s, e) =>
            {
                using (var dialog = new SaveFileDialog { Filter = "PDF|*.pdf", FileName = (report.Name ?? report.GetType().Name) + ".pdf" })
                    if (dialog.ShowDialog(form) == DialogResult.OK) using (var f = File.Create(dialog.FileName)) WritePdf(doc, f);
            });
            tools.Items.Add(new ToolStripLabel(doc.Pages.Count + " trang"));
            form.Controls.Add(pages);
            form.Controls.Add(tools);
            // A modal preview is disposed once its dialog closes. A modeless one is left to be
            // disposed when the user closes it.
            if (modal) { form.ShowDialog(); form.Dispose(); }
            else form.Show();
        }
    }
}
