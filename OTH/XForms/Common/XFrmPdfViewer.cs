using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace OTH.XForms.Common
{
    /// <summary>
    /// Shows a PDF (a form signed on the EMR server, a result sheet): its pages drawn by poppler's pdftoppm when the
    /// machine has it, else the path of the file. "In" prints it: the printer here is the print folder (appSettings
    /// PrintFolder, else the temporary folder's LORDELIX-print), where the PDF is written.
    /// </summary>
    public class XFrmPdfViewer : Form
    {
        byte[] pdf;
        /// <summary>The print button (a screen that may not print hides it).</summary>
        protected readonly Button btnIn;
        readonly FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.DimGray };

        /// <summary>The file shown (a copy of the PDF in the temporary folder).</summary>
        public string FilePath { get; private set; }

        public XFrmPdfViewer(byte[] pdf, string title = "") : this(title)
        {
            SetPdf(pdf);
        }

        /// <summary>For a viewer that makes its PDF when it opens (SetPdf before the Load event).</summary>
        protected XFrmPdfViewer(string title)
        {
            Text = string.IsNullOrEmpty(title) ? "Xem trước" : title;
            Size = new Size(900, 760);
            StartPosition = FormStartPosition.CenterParent;
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(3) };
            bar.Controls.Add(btnIn = Button("&In", (s, e) => MessageBox.Show(this, Print(pdf, Text), Text)));
            bar.Controls.Add(Button("&Lưu", (s, e) => SaveCopy()));
            bar.Controls.Add(Button("Đó&ng", (s, e) => Close()));
            Controls.Add(pages);
            Controls.Add(bar);
            Load += (s, e) => ShowPages();
        }

        protected void SetPdf(byte[] content)
        {
            pdf = content ?? new byte[0];
            FilePath = Path.Combine(Path.GetTempPath(), "lordelix-view-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(FilePath, pdf);
        }

        /// <summary>Runs the action (which shows this viewer) on the thread of the program's open windows.</summary>
        public void SetInvokeAction(Action action)
        {
            Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            if (main != null && main.InvokeRequired) main.Invoke(action);
            else action();
        }

        /// <summary>Prints a PDF into the print folder; returns the file written.</summary>
        public static string Print(byte[] content, string name)
        {
            string folder = ConfigurationManager.AppSettings["PrintFolder"];
            if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "LORDELIX-print");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, SafeName(name) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".pdf");
            File.WriteAllBytes(file, content);
            return file;
        }

        static string SafeName(string name)
        {
            return new string((string.IsNullOrEmpty(name) ? "document" : name).Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '_' ? c : '_').ToArray());
        }

        static Button Button(string text, EventHandler click)
        {
            var b = new Button { Text = text, Width = 90 };
            b.Click += click;
            return b;
        }

        void ShowPages()
        {
            if (FilePath == null) return;
            string prefix = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(FilePath));
            try
            {
                var psi = new ProcessStartInfo("pdftoppm", "-r 80 -png \"" + FilePath + "\" \"" + prefix + "\"") { UseShellExecute = false, CreateNoWindow = true };
                using (var p = Process.Start(psi)) p.WaitForExit(30000);
            }
            catch (Exception) { }
            var files = Directory.GetFiles(Path.GetDirectoryName(prefix), Path.GetFileName(prefix) + "-*.png").OrderBy(f => f.Length).ThenBy(f => f).ToList();
            if (files.Count == 0)
                pages.Controls.Add(new Label { AutoSize = true, ForeColor = Color.White, Text = FilePath });
            foreach (string f in files)
            {
                Image img;
                using (var fs = File.OpenRead(f)) using (var read = Image.FromStream(fs)) img = new Bitmap(read);
                File.Delete(f);
                pages.Controls.Add(new PictureBox { Image = img, Size = img.Size, Margin = new Padding(10) });
            }
        }

        void SaveCopy()
        {
            using (var dlg = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = SafeName(Text) + ".pdf" })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllBytes(dlg.FileName, pdf);
        }
    }

    /// <summary>Shows a report in the report preview.</summary>
    public static class callXtraViewer
    {
        public static void ShowDialog(DevExpress.XtraReports.UI.XtraReport report, Form parent)
        {
            report.ShowPreviewDialog();
        }
    }
}

namespace OTH.XForms.HosPrinter
{
    /// <summary>What the print screens know of the session.</summary>
    public static class callForm
    {
        /// <summary>The signed-in HIS user (null while nobody is signed in).</summary>
        public static object login
        {
            get { return OTH.Adapter.CommonHis.LoginHis; }
        }
    }
}

namespace OTH.XForms
{
    /// <summary>The "please wait" window of long tasks.</summary>
    public static class XWait
    {
        static Form waitForm;

        /// <summary>Closes the wait window if one is open.</summary>
        public static void nowait()
        {
            if (waitForm != null && !waitForm.IsDisposed) waitForm.Close();
            waitForm = null;
        }
    }
}
