using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LibraryApp
{
    /// <summary>
    /// Shows a PDF (a previewed report, a signed form): its pages drawn by poppler's pdftoppm when the machine has
    /// it, else the path of the file. "In" hands the file to the printer, "Lưu" saves a copy.
    /// A printer here is the print folder: each printed document is written there as a PDF.
    /// </summary>
    public class FrmPdfViewer : Form
    {
        /// <summary>Where printed documents go.</summary>
        public static string PrintFolder = Path.Combine(Path.GetTempPath(), "lordelix-print");

        /// <summary>Prints a PDF: writes it to the print folder; returns the file written.</summary>
        public static string Print(byte[] pdf, string name)
        {
            Directory.CreateDirectory(PrintFolder);
            string file = Path.Combine(PrintFolder, SafeName(name) + "-" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".pdf");
            File.WriteAllBytes(file, pdf);
            return file;
        }

        static string SafeName(string name)
        {
            return new string((string.IsNullOrEmpty(name) ? "document" : name).Select(c => char.IsLetterOrDigit(c) || c == '-' || c == '_' ? c : '_').ToArray());
        }

        readonly byte[] pdf;
        readonly FlowLayoutPanel pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.DimGray };

        /// <summary>The file shown (a copy of the PDF in the temporary folder).</summary>
        public string FilePath { get; private set; }

        public FrmPdfViewer(byte[] pdf, string title = "")
        {
            this.pdf = pdf ?? new byte[0];
            Text = string.IsNullOrEmpty(title) ? "Xem trước" : title;
            Size = new Size(900, 760);
            StartPosition = FormStartPosition.CenterParent;
            FilePath = Path.Combine(Path.GetTempPath(), "lordelix-view-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(FilePath, this.pdf);

            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(3) };
            bar.Controls.Add(Button("&In", (s, e) => Print(this.pdf, Text)));
            bar.Controls.Add(Button("&Lưu", (s, e) => SaveCopy()));
            bar.Controls.Add(Button("Đó&ng", (s, e) => Close()));
            Controls.Add(pages);
            Controls.Add(bar);
            Load += (s, e) => ShowPages();
        }

        static Button Button(string text, EventHandler click)
        {
            var b = new Button { Text = text, Width = 90 };
            b.Click += click;
            return b;
        }

        void ShowPages()
        {
            string prefix = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(FilePath));
            try
            {
                var psi = new ProcessStartInfo("pdftoppm", "-r 80 -png \"" + FilePath + "\" \"" + prefix + "\"") { UseShellExecute = false, CreateNoWindow = true };
                using (var p = Process.Start(psi)) p.WaitForExit(30000);
            }
            catch (Exception) { }
            var files = Directory.GetFiles(Path.GetDirectoryName(prefix), Path.GetFileName(prefix) + "-*.png").OrderBy(f => f.Length).ThenBy(f => f).ToList();
            if (files.Count == 0)
            {
                pages.Controls.Add(new Label { AutoSize = true, ForeColor = Color.White, Text = FilePath });
                return;
            }
            foreach (string f in files)
            {
                Image img;
                using (var fs = File.OpenRead(f)) img = Image.FromStream(fs);
                File.Delete(f);
                pages.Controls.Add(new PictureBox { Image = img, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(10) });
            }
        }

        void SaveCopy()
        {
            using (var dlg = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = SafeName(Text) + ".pdf" })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllBytes(dlg.FileName, pdf);
        }
    }
}
