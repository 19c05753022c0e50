// Stand-in for the document builder of DevExpress XtraReports 17.1 (no registry serves it; the real renderer is not
// rebuilt). It lays a report's own controls out in band order: report header, group header, the detail band once per
// row of DataSource[DataMember] (once when a report has no data source or an empty one, as DetailCountOnEmptyDataSource
// = 1 does), group footer, detail report bands, report footer; page header and footer on every page. Texts come from
// the controls, their embedded fields ([Parameters.name], [field]), bindings (data fields, parameters, calculated
// fields) and summaries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal class ReportLayout
    {
        internal enum Kind { Text, Line, Check, Image }

        /// <summary>One drawn element; R is in report units, relative to the page.</summary>
        internal class Brick
        {
            public Kind Kind;
            public RectangleF R;
            public List<string> Lines = new List<string>();
            public Font Font;
            public Color Fore, Back, BorderColor;
            public BorderSide Borders;
            public float BorderWidth;
            public BorderDashStyle Dash;
            public TextAlignment Align;
            public RectangleF Inner;
            public LineDirection Direction;
            public DashStyle LineStyle;
            public bool Checked;
            public DevExpress.Utils.HorzAlignment GlyphAlignment;
            public Image Image;
            public PageInfo PageInfo;
            public XRControl Source;
        }

        internal class Page { public List<Brick> Bricks = new List<Brick>(); }

        internal class Document
        {
            public List<Page> Pages = new List<Page>();
            public float PointsPerUnit, Width, Height;
            public string Watermark;
        }

        private class Block { public List<Brick> Bricks = new List<Brick>(); public float Height; }

        private class Ctx
        {
            public object DataSource, Row;
            public int Index, GroupIndex, Count;
            public bool Detail;
        }

        private readonly XtraReport report;
        private readonly float unitsPerInch;
        private Document doc;
        private Page page;
        private float y, bottom;
        private Block flow;
        private bool headerPending;
        private Ctx last;
        private readonly Dictionary<Band, Tuple<Page, float>> placed = new Dictionary<Band, Tuple<Page, float>>();

        internal ReportLayout(XtraReport report)
        {
            this.report = report;
            unitsPerInch = report.ReportUnit == ReportUnit.HundredthsOfAnInch ? 100F : 254F;
        }

        internal Document Run()
        {
            report.OnBeforePrint();
            doc = new Document { PointsPerUnit = 72F / unitsPerInch };
            doc.Width = report.PageWidth * doc.PointsPerUnit;
            doc.Height = report.PageHeight * doc.PointsPerUnit;
            var footer = Find<PageFooterBand>(report);
            bottom = report.PageHeight - report.Margins.Bottom - (footer != null && footer.Visible ? footer.HeightF : 0);
            NewPage(new Ctx());
            EmitReport(report, null);
            FinishPage();
            for (int i = 0; i < doc.Pages.Count; i++)
                foreach (var b in doc.Pages[i].Bricks.Where(b => b.PageInfo != PageInfo.None))
                    b.Lines = new List<string> { PageText(b, i + 1, doc.Pages.Count) };
            doc.Watermark = report.Watermark.Text;
            return doc;
        }

        /// <summary>The bands of a subreport stacked into one block (no page breaks inside).</summary>
        private Block RunFlow(object outerSource)
        {
            doc = new Document { PointsPerUnit = 72F / unitsPerInch };
            flow = new Block();
            EmitReport(report, new Ctx { DataSource = outerSource });
            return flow;
        }

        private static T Find<T>(XtraReportBase r) where T : Band { return r.Bands.OfType<T>().FirstOrDefault(); }

        private static string PageText(Brick b, int number, int total)
        {
            switch (b.PageInfo)
            {
                case PageInfo.Number: return number.ToString();
                case PageInfo.Total: return total.ToString();
                // The current time is written in the culture's default format and the control's
                // own format is not applied here, unlike XtraReports, where XRPageInfo formats its
                // text with the control's format string.
                case PageInfo.DateTime: return DateTime.Now.ToString();
                default: return number + " / " + total;
            }
        }

        // ---- pages ----

        private void NewPage(Ctx ctx)
        {
            page = new Page();
            doc.Pages.Add(page);
            y = 0;
            var top = Find<TopMarginBand>(report);
            if (top != null) Place(Build(top, ctx), top, false);
            y = report.Margins.Top;
            if (doc.Pages.Count > 1) PageHeader(ctx); else headerPending = true;
        }

        /// <summary>The page header; on the first page it follows the report header.</summary>
        private void PageHeader(Ctx ctx)
        {
            var header = Find<PageHeaderBand>(report);
            if (header != null && header.Visible && flow == null) Place(Build(header, ctx), header, false);
            headerPending = false;
        }

        private void FinishPage()
        {
            var ctx = last ?? new Ctx();
            var footer = Find<PageFooterBand>(report);
            if (footer != null && footer.Visible) { y = bottom; Place(Build(footer, ctx), footer, false); }
            var margin = Find<BottomMarginBand>(report);
            if (margin != null) { y = report.PageHeight - report.Margins.Bottom; Place(Build(margin, ctx), margin, false); }
            foreach (var box in report.CrossBandControls)
            {
                Tuple<Page, float> s, e;
                if (!box.Visible || box.StartBand == null || box.EndBand == null) continue;
                // A cross-band box is drawn only when its start and end bands were both placed on
                // the current page, whereas XtraReports continues a cross-band control over the
                // pages between its bands.
                if (!placed.TryGetValue(box.StartBand, out s) || !placed.TryGetValue(box.EndBand, out e) || s.Item1 != page || e.Item1 != page) continue;
                var top = s.Item2 + box.StartPointFloat.Y;
                var b = Style(box, new RectangleF(report.Margins.Left + box.StartPointFloat.X, top, box.WidthF, e.Item2 + box.EndPointFloat.Y - top));
                if (b.Borders == BorderSide.None) b.Borders = BorderSide.All;
                page.Bricks.Add(b);
            }
        }

        private void Place(Block block, Band band, bool mayBreak = true)
        {
            if (block == null) return;
            if (flow != null)
            {
                foreach (var b in block.Bricks) { b.R.Offset(0, flow.Height); b.Inner.Offset(0, flow.Height); flow.Bricks.Add(b); }
                flow.Height += block.Height;
                return;
            }
            if (mayBreak && y + block.Height > bottom && y > report.Margins.Top + 0.5F) { FinishPage(); NewPage(last ?? new Ctx()); }
            foreach (var b in block.Bricks)
            {
                b.R.Offset(report.Margins.Left, y);
                b.Inner.Offset(report.Margins.Left, y);
                if (b.Source != null && b.Source.HasPrintOnPage)
                {
                    b.Source.Text = string.Join("\n", b.Lines);
                    b.Source.OnPrintOnPage(doc.Pages.Count - 1, 0);
                    if (!b.Source.Visible) continue;
                    b.Lines = Wrap(b.Source.Text, b.Font, b.Inner.Width);
                }
                page.Bricks.Add(b);
            }
            placed[band] = Tuple.Create(page, y);
            y += block.Height;
        }

        // ---- bands ----

        private void EmitReport(XtraReportBase rb, Ctx outer)
        {
            var source = rb.DataSource ?? outer?.DataSource;
            var rows = Rows(source, rb.DataMember);
            int seq = 0;
            Func<int, int, int, Ctx> at = (i, gi, n) => new Ctx { DataSource = source, Row = rows.Count > 0 ? rows[Math.Min(i, rows.Count - 1)] : null, Index = seq, GroupIndex = gi, Count = n };
            Emit(Find<ReportHeaderBand>(rb), at(0, 0, rows.Count));
            if (headerPending && rb == report) PageHeader(at(0, 0, rows.Count));
            // Only the first group header band of a report is used and any further group header
            // bands are ignored, whereas XtraReports nests a header for each group level.
            var header = Find<GroupHeaderBand>(rb);
            var fields = header?.GroupFields.Select(f => f.FieldName).ToList() ?? new List<string>();
            // Groups are ordered by their joined key string under the current culture, using the
            // first group field's sort order alone, so numeric keys sort as text (10 before 9),
            // and with no sort order they keep the order of their first rows; XtraReports sorts by
            // each group field's own order and value.
            var groups = fields.Count == 0 || rows.Count == 0 ? new List<List<int>> { Enumerable.Range(0, rows.Count).ToList() }
                : Enumerable.Range(0, rows.Count).GroupBy(i => string.Join("\u0001", fields.Select(f => Convert.ToString(Field(f, at(i, 0, 0))))))
                    .OrderBy(g => header.GroupFields[0].SortOrder == XRColumnSortOrder.None ? "" : g.Key, StringComparer.CurrentCulture)
                    .Select(g => g.ToList()).ToList();
            if (fields.Count > 0 && header.GroupFields[0].SortOrder == XRColumnSortOrder.Descending) groups.Reverse();
            var detail = Find<DetailBand>(rb);
            foreach (var g in groups)
            {
                Emit(header, at(g.Count > 0 ? g[0] : 0, 0, g.Count));
                for (int k = 0; k < g.Count; k++, seq++) { last = at(g[k], k, g.Count); last.Detail = true; Emit(detail, last); }
                if (rb is XtraReport && g.Count == 0) Emit(detail, last = at(0, 0, 0));
                Emit(Find<GroupFooterBand>(rb), at(g.Count > 0 ? g[g.Count - 1] : 0, Math.Max(0, g.Count - 1), g.Count));
            }
            // Detail report bands run once, after all groups, over their whole data source,
            // whereas XtraReports prints a detail report under each master row when it follows a
            // master-detail relation.
            foreach (var sub in rb.Bands.OfType<DetailReportBand>().OrderBy(d => d.Level)) EmitReport(sub, at(0, 0, rows.Count));
            Emit(Find<ReportFooterBand>(rb), at(Math.Max(0, rows.Count - 1), Math.Max(0, rows.Count - 1), rows.Count));
        }

        private void Emit(Band band, Ctx ctx)
        {
            if (band == null) return;
            band.OnBeforePrint();
            if (!band.Visible) return;
            Place(Build(band, ctx), band);
            foreach (var sub in band.SubBands) Emit(sub, ctx);
        }

        private Block Build(Band band, Ctx ctx) { return Build(band.Controls, band.HeightF, ctx); }

        /// <summary>Lays out controls; a control that grows pushes down the controls below it.</summary>
        private Block Build(IEnumerable<XRControl> controls, float height, Ctx ctx)
        {
            var block = new Block { Height = height };
            var grown = new List<Tuple<float, float>>();
            foreach (var c in controls.OrderBy(c => c.LocationFloat.Y).ToList())
            {
                float h;
                var bricks = BuildControl(c, ctx, out h);
                if (bricks == null) continue;
                var shift = grown.Where(g => g.Item1 <= c.LocationFloat.Y + 0.5F).Select(g => g.Item2).DefaultIfEmpty(0).Max();
                foreach (var b in bricks) { b.R.Offset(0, shift); b.Inner.Offset(0, shift); }
                block.Bricks.AddRange(bricks);
                if (h > c.HeightF + 0.5F) grown.Add(Tuple.Create(c.LocationFloat.Y + c.HeightF, shift + h - c.HeightF));
                block.Height = Math.Max(block.Height, c.LocationFloat.Y + shift + h);
            }
            return block;
        }

        private List<Brick> BuildControl(XRControl c, Ctx ctx, out float height)
        {
            height = c.HeightF;
            Bind(c, ctx);
            c.OnBeforePrint();
            if (!c.Visible) return null;
            var r = new RectangleF(c.LocationFloat.X, c.LocationFloat.Y, c.WidthF, c.HeightF);
            var list = new List<Brick>();
            if (c is XRTable table)
            {
                float top = r.Y, total = (float)table.Rows.Sum(w => w.Weight);
                foreach (var row in table.Rows)
                {
                    float rh = total > 0 ? r.Height * (float)row.Weight / total : 0, x = r.X, sum = (float)row.Cells.Sum(w => w.Weight), need = rh;
                    var cells = new List<Brick>();
                    foreach (var cell in row.Cells)
                    {
                        float cw = sum > 0 ? r.Width * (float)cell.Weight / sum : 0;
                        Bind(cell, ctx);
                        cell.OnBeforePrint();
                        if (cell.Visible) { var b = TextBrick(cell, new RectangleF(x, top, cw, rh), Merge(cell, ctx)); cells.Add(b); need = Math.Max(need, b.R.Height); }
                        x += cw;
                    }
                    foreach (var b in cells) b.R.Height = need;
                    list.AddRange(cells);
                    top += need;
                }
                height = top - r.Y;
            }
            else if (c is XRSubreport sub)
            {
                if (sub.ReportSource == null) return list;
                var inner = new ReportLayout(sub.ReportSource).RunFlow(ctx.DataSource);
                foreach (var b in inner.Bricks) { b.R.Offset(r.X, r.Y); b.Inner.Offset(r.X, r.Y); list.Add(b); }
                height = Math.Max(r.Height, inner.Height);
            }
            else if (c is XRPanel || c is XRShape)
            {
                var inner = Build(c.Controls, c.HeightF, ctx);
                var frame = Style(c, new RectangleF(r.X, r.Y, r.Width, inner.Height));
                // Every XRShape is drawn here as a rectangular frame, whereas XtraReports draws
                // the shape's own figure, such as an ellipse or an arrow.
                if (c is XRShape && frame.Borders == BorderSide.None) frame.Borders = BorderSide.All;
                list.Add(frame);
                foreach (var b in inner.Bricks) { b.R.Offset(r.X, r.Y); b.Inner.Offset(r.X, r.Y); list.Add(b); }
                height = inner.Height;
            }
            else if (c is XRLine line)
            {
                var b = Style(line, r);
                b.Kind = Kind.Line; b.Direction = line.LineDirection; b.LineStyle = line.LineStyle;
                list.Add(b);
            }
            else if (c is XRPictureBox pic)
            {
                var b = Style(pic, r);
                b.Kind = Kind.Image; b.Image = pic.Image;
                list.Add(b);
            }
            else if (c is XRCheckBox check)
            {
                var b = TextBrick(check, r, check.Text, (ReportOutput.LineHeight(check.Font) + 3) / doc.PointsPerUnit);
                b.Kind = Kind.Check; b.Checked = check.Checked; b.GlyphAlignment = check.GlyphAlignment;
                list.Add(b);
                height = b.R.Height;
            }
            else
            {
                var b = TextBrick(c, r, Merge(c, ctx));
                if (c is XRPageInfo info) b.PageInfo = info.PageInfo;
                list.Add(b);
                height = b.R.Height;
            }
            return list;
        }

        private Brick Style(XRControl c, RectangleF r)
        {
            return new Brick
            {
                R = r, Inner = r, Font = c.Font, Fore = c.ForeColor, Back = c.BackColor, BorderColor = c.BorderColor,
                Borders = c.Borders, BorderWidth = c.BorderWidth, Dash = c.BorderDashStyle, Align = c.TextAlignment, Source = c
            };
        }

        /// <summary>A text element: the text wrapped to the inner width; CanGrow lets it grow to show every line.</summary>
        private Brick TextBrick(XRControl c, RectangleF r, string text, float indent = 0)
        {
            var b = Style(c, r);
            var p = c.Padding;
            float k = unitsPerInch / (p.Dpi > 0 ? p.Dpi : 100F);
            b.Inner = new RectangleF(r.X + p.Left * k + indent, r.Y + p.Top * k, Math.Max(1, r.Width - (p.Left + p.Right) * k - indent), Math.Max(0, r.Height - (p.Top + p.Bottom) * k));
            b.Lines = Wrap(text, b.Font, b.Inner.Width);
            float lineHeight = ReportOutput.LineHeight(b.Font) / doc.PointsPerUnit, need = b.Lines.Count * lineHeight + (p.Top + p.Bottom) * k;
            // CanShrink is not read, so a text control never ends up shorter than its designed
            // height, while in XtraReports CanShrink lets it shrink to fit its text.
            if (need > r.Height && c.CanGrow) { b.R.Height = need; b.Inner.Height = b.Lines.Count * lineHeight; }
            // A box that may not grow takes a font up to 30% smaller (the stand-in's fonts are wider), then clips.
            for (float f = 0.95F; need > r.Height + 0.5F && !c.CanGrow && b.Lines.Count > 1 && f > 0.69F; f -= 0.05F)
            {
                var font = new Font(c.Font.FontFamily, c.Font.Size * f, c.Font.Style);
                var lines = Wrap(text, font, b.Inner.Width);
                float h = ReportOutput.LineHeight(font) / doc.PointsPerUnit;
                if (lines.Count * h <= b.Inner.Height + 0.5F || f < 0.71F) { b.Font = font; b.Lines = lines; lineHeight = h; need = lines.Count * h; }
            }
            if (b.Lines.Count * lineHeight > b.Inner.Height + 0.5F && !c.CanGrow && b.Lines.Count > 1)
                b.Lines = b.Lines.Take(Math.Max(1, (int)(b.Inner.Height / lineHeight + 0.01F))).ToList();
            return b;
        }

        private List<string> Wrap(string text, Font font, float width)
        {
            var lines = new List<string>();
            foreach (var para in (text ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                var line = "";
                foreach (var word in para.Split(' '))
                {
                    var candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && Measure(candidate, font) > width) { lines.Add(line); line = word; }
                    else line = candidate;
                    while (line.Length > 1 && Measure(line, font) > width)
                    {
                        int n = line.Length - 1;
                        while (n > 1 && Measure(line.Substring(0, n), font) > width) n--;
                        lines.Add(line.Substring(0, n));
                        line = line.Substring(n);
                    }
                }
                lines.Add(line);
            }
            if (lines.Count > 1 && lines[lines.Count - 1].Length == 0 && (text ?? "").EndsWith("\n")) lines.RemoveAt(lines.Count - 1);
            return lines;
        }

        private float Measure(string s, Font font) { return ReportOutput.Measure(s, font) / doc.PointsPerUnit; }

        // ---- data ----

        private void Bind(XRControl c, Ctx ctx)
        {
            foreach (var b in c.DataBindings)
            {
                var value = b.Parameter != null ? b.Parameter.Value : Field(b.DataMember, ctx);
                if (b.PropertyName == "Text") c.Text = Format(value, b.FormatString);
                else if (b.PropertyName == "Image" && c is XRPictureBox pic) pic.Image = ToImage(value);
                else if ((b.PropertyName == "CheckState" || b.PropertyName == "Checked") && c is XRCheckBox check) check.Checked = IsChecked(value);
            }
            var summary = (c as XRLabel)?.Summary;
            if (summary == null) return;
            // In a detail band a running summary shows its value so far (a row number); elsewhere the group's or report's count.
            int number = summary.Running == SummaryRunning.Group ? ctx.GroupIndex + 1 : ctx.Index + 1;
            // Only RecordNumber and Count summaries are computed; any other summary function, such
            // as Sum or Avg, keeps the text set by the bindings, where XtraReports would compute
            // the value over the rows.
            if (summary.Func == SummaryFunc.RecordNumber || (summary.Func == SummaryFunc.Count && ctx.Detail && summary.Running != SummaryRunning.None))
                c.Text = number.ToString();
            else if (summary.Func == SummaryFunc.Count)
                c.Text = ctx.Count.ToString();
        }

        /// <summary>A label's or cell's text with its embedded fields ([Parameters.name], [field]) filled in from the
        /// parameters and the current row, as mail merge does; a text bound to data shows the bound value as it is.</summary>
        private string Merge(XRControl c, Ctx ctx)
        {
            var text = c.Text ?? "";
            if (!(c is XRLabel) || text.IndexOf('[') < 0 || c.DataBindings.Any(b => b.PropertyName == "Text")) return text;
            return System.Text.RegularExpressions.Regex.Replace(text, @"\[[^\[\]]+\]", m => Format(Eval(m.Value, ctx), ""));
        }

        private static string Format(object value, string format)
        {
            if (value == null || value == DBNull.Value || value is byte[]) return "";
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value);
            try { return string.Format(format.Contains("{") ? format : "{0:" + format + "}", value); }
            catch (FormatException) { return Convert.ToString(value); }
        }

        private static bool IsChecked(object v)
        {
            if (v == null || v == DBNull.Value) return false;
            if (v is bool flag) return flag;
            if (v is System.Windows.Forms.CheckState state) return state == System.Windows.Forms.CheckState.Checked;
            var s = Convert.ToString(v, CultureInfo.InvariantCulture).Trim();
            double d;
            if (double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return d != 0;
            return s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("checked", StringComparison.OrdinalIgnoreCase) || s.Equals("x", StringComparison.OrdinalIgnoreCase);
        }

        private static Image ToImage(object v)
        {
            if (v is Image image) return image;
            if (v is byte[] bytes && bytes.Length > 0)
            {
                try { return System.Drawing.Image.FromStream(new MemoryStream(bytes)); }
                catch (ArgumentException) { return null; }
            }
            if (v is string path && path.Length > 0 && File.Exists(path)) return System.Drawing.Image.FromFile(path);
            return null;
        }

        /// <summary>The rows a band runs over: the table DataMember names in a DataSet (else its first table), a
        /// DataTable or DataView, or any list. Without a data source the bands print once.</summary>
        private static IList Rows(object source, string member)
        {
            if (source == null) return new object[0];
            if (source is DataSet ds)
            {
                var name = (member ?? "").Split('.').Last();
                source = ds.Tables.Contains(name) ? ds.Tables[name] : ds.Tables.Count > 0 ? ds.Tables[0] : null;
                if (source == null) return new object[0];
            }
            if (source is DataTable dt) source = dt.DefaultView;
            if (source is DataView dv) return dv.Cast<DataRowView>().Select(v => (object)v.Row).ToList();
            if (source is IListSource ls) return ls.GetList();
            if (source is IEnumerable e && !(source is string)) return e.Cast<object>().ToList();
            return new[] { source };
        }

        /// <summary>A field by name ("field" or "Table.field"): a calculated field, a column of the current row, a
        /// column of the named (or any) table of the DataSet (its first row), or a property of the current item.</summary>
        private object Field(string member, Ctx ctx)
        {
            if (string.IsNullOrEmpty(member)) return null;
            var parts = member.Split('.');
            string name = parts[parts.Length - 1], table = parts.Length > 1 ? parts[parts.Length - 2] : null;
            var calc = report.RootReport?.CalculatedFields.FirstOrDefault(f => f.Name == name) ?? report.CalculatedFields.FirstOrDefault(f => f.Name == name);
            if (calc != null) return Eval(calc.Expression, ctx);
            if (ctx.Row is DataRow row && row.Table.Columns.Contains(name) && (table == null || !(ctx.DataSource is DataSet) || row.Table.TableName == table))
                return row[name];
            IEnumerable<DataTable> tables = ctx.DataSource is DataSet ds ? ds.Tables.Cast<DataTable>() : ctx.DataSource is DataTable one ? new[] { one } : new DataTable[0];
            var t = tables.FirstOrDefault(x => x.TableName == table && x.Columns.Contains(name)) ?? tables.FirstOrDefault(x => x.Columns.Contains(name));
            if (t != null) return t.Rows.Count > 0 ? t.Rows[0][name] : null;
            if (ctx.Row != null && !(ctx.Row is DataRow)) return TypeDescriptor.GetProperties(ctx.Row)[name]?.GetValue(ctx.Row);
            return null;
        }

        // Expressions as the reports write them: Iif(cond, a, b), 'text', numbers, True/False, [field], ?parameter.
        private object Eval(string expr, Ctx ctx)
        {
            int i = 0;
            // Only one term is read and any text after it is ignored, so [a] + [b] gives the value
            // of [a], and an unknown function fails to parse and gives null; the XtraReports
            // expression language evaluates operators and functions.
            try { return Expr(expr ?? "", ref i, ctx); }
            catch (FormatException) { return null; }
        }

        private object Expr(string s, ref int i, Ctx ctx)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            if (i >= s.Length) throw new FormatException();
            if (string.Compare(s, i, "Iif(", 0, 4, StringComparison.OrdinalIgnoreCase) == 0)
            {
                i += 4;
                var args = new List<object>();
                while (true)
                {
                    args.Add(Expr(s, ref i, ctx));
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    if (i >= s.Length) throw new FormatException();
                    if (s[i++] == ')') break;
                }
                if (args.Count != 3) throw new FormatException();
                return IsChecked(args[0]) ? args[1] : args[2];
            }
            if (s[i] == '\'')
            {
                var sb = new System.Text.StringBuilder();
                for (i++; i < s.Length; i++)
                {
                    if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i++; } else { i++; return sb.ToString(); } }
                    else sb.Append(s[i]);
                }
                throw new FormatException();
            }
            if (s[i] == '[')
            {
                int end = s.IndexOf(']', i);
                if (end < 0) throw new FormatException();
                var name = s.Substring(i + 1, end - i - 1);
                i = end + 1;
                return name.StartsWith("Parameters.") ? report.Parameters[name.Substring(11)]?.Value : Field(name, ctx);
            }
            int start = i;
            if (s[i] == '?') i++;
            while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.' || s[i] == '-')) i++;
            var word = s.Substring(start, i - start);
            double number;
            if (word.StartsWith("?")) return report.Parameters[word.Substring(1)]?.Value;
            if (word.Equals("True", StringComparison.OrdinalIgnoreCase)) return true;
            if (word.Equals("False", StringComparison.OrdinalIgnoreCase)) return false;
            if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
            throw new FormatException();
        }
    }
}
