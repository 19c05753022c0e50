/*
 * Helpers for tests that must answer windows they never hold a reference to. Run watches
 * Application.OpenForms while an action runs and hands each new window to a callback. OpenFile is
 * such a callback for file dialogs. PdfText reads back printed PDFs, and Xlsx writes a minimal
 * workbook for import tests. All walks the control tree for both Run and OpenFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LORDELIX.Tests.XML4750
{
    /// <summary>Test-side handling of the windows the jobs open, and the files the tests give them.</summary>
    static class Ui
    {
        /// <summary>
        /// Runs the action; each window that opens meanwhile (previews, message boxes, file dialogs) is handed once to
        /// seen, and closed unless seen returns false (it then answers the window itself). Questions are answered Yes.
        /// </summary>
        public static void Run(Action action, Func<Form, bool> seen)
        {
            // Windows already open before the action go into the set, so only ones opened during
            // it reach seen; HashSet.Add returns false for a repeat, which keeps each window to
            // one call.
            var handled = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // A Windows Forms timer ticks only while this thread pumps messages, so the action
            // must run a message loop, such as ShowDialog or a modal dialog, for windows to be
            // handled.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Visible && handled.Add(f) && seen(f))
                    {
                        // Ampersands are removed so that a mnemonic caption such as &Yes still
                        // matches.
                        var yes = All(f).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                        if (yes != null) yes.PerformClick(); else f.Close();
                    }
            };
            timer.Start();
            // The timer is stopped and disposed even when the action throws.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in All(child)) yield return d;
            }
        }

        /// <summary>Answers a file dialog with a file: its name into the name box, then Open.</summary>
        public static bool OpenFile(Form dialog, string path)
        {
            // The last drop-down combo box in the dialog is taken as the file-name box.
            var box = All(dialog).OfType<ComboBox>().LastOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            var open = All(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Open");
            // A window that is not such a dialog returns true, so Run answers Yes or closes it.
            if (box == null || open == null) return true;
            box.Text = path;
            open.PerformClick();
            // False tells Run the window has been answered and must not be closed.
            return false;
        }

        /// <summary>The text of a PDF (poppler's pdftotext).</summary>
        public static string PdfText(string pdf)
        {
            // -layout keeps columns on their printed lines, which the tests' line and regex checks
            // rely on, and - as the output file sends the text to standard output.
            var psi = new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8 };
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot block the
                // child process.
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }

        /// <summary>A one-sheet .xlsx with these rows (inline strings).</summary>
        public static void Xlsx(string path, string sheet, params string[][] rows)
        {
            const string main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            var cells = new StringBuilder();
            for (int r = 0; r < rows.Length; r++)
            {
                cells.Append("<row r=\"" + (r + 1) + "\">");
                for (int c = 0; c < rows[r].Length; c++)
                    cells.Append("<c r=\"" + (char)('A' + c) + (r + 1) + "\" t=\"inlineStr\"><is><t>" + System.Security.SecurityElement.Escape(rows[r][c]) + "</t></is></c>");
                cells.Append("</row>");
            }
            // The five parts the package needs: content types, the package's link to the workbook,
            // the workbook naming the sheet, its link to the sheet, and the sheet itself.
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<workbook xmlns=\"" + main + "\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"" + sheet + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = "<worksheet xmlns=\"" + main + "\"><sheetData>" + cells + "</sheetData></worksheet>"
            };
            if (File.Exists(path)) File.Delete(path);
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
                foreach (var p in parts)
                    using (var w = new StreamWriter(zip.CreateEntry(p.Key).Open(), new UTF8Encoding(false)))
                        w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + p.Value);
        }
    }
}
