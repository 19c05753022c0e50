// Stand-in for DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm and DevExpress.XtraRichEdit 17.1 (not served by
// any registry): a wait form shown as a small top-most window, and HTML -> RTF -> text conversions done in code.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : DevExpress.XtraEditors.XtraForm
    {
        public WaitForm() { FormBorderStyle = FormBorderStyle.FixedSingle; ControlBox = false; ShowInTaskbar = false; TopMost = true; }
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    /// <summary>Shows a caption over a description.</summary>
    public class ProgressPanel : Control
    {
        private string caption = "", description = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; }
        public int BarAnimationElementThickness { get; set; }
        public int ImageHorzOffset { get; set; }
        public string Caption { get { return caption; } set { caption = value ?? ""; Invalidate(); } }
        public string Description { get { return description; } set { description = value ?? ""; Invalidate(); } }

        /// <summary>
        /// Draws only the caption and description text; the library's ProgressPanel also draws an
        /// animated wait indicator, which this stub lacks, and AutoHeight and
        /// BarAnimationElementThickness change nothing here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var big = AppearanceCaption.Font ?? new Font(Font.FontFamily, 12F);
            var small = AppearanceDescription.Font ?? Font;
            TextRenderer.DrawText(e.Graphics, caption, big, new Point(ImageHorzOffset, 2), ForeColor);
            TextRenderer.DrawText(e.Graphics, description, small, new Point(ImageHorzOffset, 4 + big.Height), ForeColor);
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a wait form of the given type over the owner while work runs.</summary>
    public class SplashScreenManager : Component
    {
        private readonly Type formType;
        private DevExpress.XtraWaitForm.WaitForm form;

        /// <summary>
        /// The parent and fade flags are ignored here, so the form neither fades nor follows the
        /// parent, unlike the library.
        /// </summary>
        public SplashScreenManager(Control parent, Type waitFormType, bool useFadeIn, bool useFadeOut) { formType = waitFormType; }
        public SplashScreenManager(Control parent, Type waitFormType, bool useFadeIn, bool useFadeOut, Type parentType) : this(parent, waitFormType, useFadeIn, useFadeOut) { }
        public int ClosingDelay { get; set; }

        /// <summary>
        /// The form is shown on the calling thread here, whereas the library runs wait forms on a
        /// separate thread.
        /// </summary>
        public void ShowWaitForm()
        {
            if (form != null && !form.IsDisposed) return;
            form = (DevExpress.XtraWaitForm.WaitForm)Activator.CreateInstance(formType);
            form.StartPosition = FormStartPosition.CenterScreen;
            form.Show();
            form.Update();
        }

        public void SetWaitFormDescription(string description) { form?.SetDescription(description); form?.Update(); }

        public void CloseWaitForm()
        {
            if (form == null) return;
            form.Close();
            form.Dispose();
            form = null;
        }
    }
}

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html }

    /// <summary>Loads HTML (paragraphs, line breaks, text) and saves it as RTF.</summary>
    public class RichEditDocumentServer
    {
        private string text = "";

        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            var source = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            // Only plain text is kept, so formatting, tables and images in HTML or RTF input are
            // lost, unlike the library's document server.
            text = format == DocumentFormat.Html ? HtmlToText(source) : format == DocumentFormat.Rtf ? RichEditControl.RtfToText(source) : source;
        }

        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            // Any format but Rtf, Html included, writes plain text here, while the library writes
            // HTML markup for Html.
            var output = format == DocumentFormat.Rtf ? TextToRtf(text) : text;
            var bytes = Encoding.UTF8.GetBytes(output);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string HtmlToText(string html)
        {
            var s = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<br\s*/?>|</p>|</div>|</tr>|</h\d>|</li>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</td>|</th>", "\t", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", "");
            s = Regex.Replace(s, @"[ \t\r]*\n[ \t\r]*", "\n");
            return System.Net.WebUtility.HtmlDecode(s).Trim('\n');
        }

        private static string TextToRtf(string s)
        {
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Times New Roman;}}\f0\fs24 ");
            foreach (var c in s)
            {
                if (c == '\n') rtf.Append(@"\par ");
                else if (c == '\t') rtf.Append(@"\tab ");
                else if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c > 127) rtf.Append(@"\u").Append((int)(short)c).Append('?');
                else if (c != '\r') rtf.Append(c);
            }
            return rtf.Append('}').ToString();
        }
    }

    /// <summary>Takes RtfText and gives its plain Text (a component here: the conversion needs no display).</summary>
    public class RichEditControl : Component
    {
        private string rtf = "";
        public string RtfText { get { return rtf; } set { rtf = value ?? ""; } }
        public string Text { get { return RtfToText(rtf); } }

        /// <summary>The text of an RTF document: groups of destinations (font table, styles ...) are skipped;
        /// \par, \line, \tab, \uN and \'hh become their characters.</summary>
        internal static string RtfToText(string rtf)
        {
            if (!rtf.TrimStart().StartsWith(@"{\rtf")) return rtf;
            var sb = new StringBuilder();
            var skip = new System.Collections.Generic.Stack<bool>();
            bool skipping = false;
            int ucSkip = 0;
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { skip.Push(skipping); continue; }
                if (c == '}') { skipping = skip.Count > 0 && skip.Pop(); continue; }
                if (c == '\\' && i + 1 < rtf.Length)
                {
                    char n = rtf[i + 1];
                    if (n == '\\' || n == '{' || n == '}') { if (!skipping) sb.Append(n); i++; continue; }
                    if (n == '\'' && i + 3 < rtf.Length)
                    {
                        if (!skipping && ucSkip > 0) ucSkip--;
                        else if (!skipping) sb.Append((char)Convert.ToInt32(rtf.Substring(i + 2, 2), 16));
                        i += 3;
                        continue;
                    }
                    if (n == '*') { skipping = true; i++; continue; }
                    var m = Regex.Match(rtf.Substring(i + 1, Math.Min(40, rtf.Length - i - 1)), @"^([a-zA-Z]+)(-?\d+)? ?");
                    if (!m.Success) { i++; continue; }
                    var word = m.Groups[1].Value;
                    i += m.Length;
                    if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict" || word == "header" || word == "footer") skipping = true;
                    if (skipping) continue;
                    if (word == "par" || word == "line") sb.Append('\n');
                    else if (word == "tab") sb.Append('\t');
                    else if (word == "u") { sb.Append((char)int.Parse(m.Groups[2].Value)); ucSkip = 1; }
                    continue;
                }
                if (skipping || c == '\r' || c == '\n') continue;
                if (ucSkip > 0) { ucSkip--; continue; }
                sb.Append(c);
            }
            return sb.ToString().TrimEnd('\n');
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native { internal class Namespace { } }
