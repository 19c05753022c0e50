/*
 * Gives the worklist tests shared seed rows and a way to drive a Windows Forms form from test
 * code. Rows resets one patient's data and orders. The constructor shows a form and starts a 50 ms
 * timer whose Tick answers and records modal windows. Click, Select and Wait pump the message loop
 * with Application.DoEvents, which is also what lets the timer fire. A box opened by a click runs
 * its own modal loop, and Tick finds it inside that loop. Dispose stops the timer before disposing
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Npgsql;

namespace LORDELIX.Tests.Worklists
{
    /// <summary>
    /// The rows the worklist tests share (patient T07W, visit KB7W, tests of type T7W ordered today) and a
    /// worklist form driven as a user would: shown, its controls found by name and clicked, its message
    /// boxes answered (Yes/OK) and kept.
    /// </summary>
    sealed class Worklist : IDisposable
    {
        /// <summary>
        /// Visit time of every order Rows writes: 08:30 today.
        /// </summary>
        public static readonly DateTime Ngay = DateTime.Today.AddHours(8).AddMinutes(30);
        public readonly Form Form;
        /// <summary>
        /// Text of each modal window Tick has seen, in order; tests search it joined, or check its
        /// count or emptiness.
        /// </summary>
        public readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the test's own thread and only while messages are
        /// pumped.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        /// <summary>Base rows: the hospital code, the working day, a patient and one order of each given test.</summary>
        public static void Rows(string maloai, params string[] macls)
        {
            // the program's culture (ClsMain.setSystem): dates are day/month/year
            var ci = (CultureInfo)CultureInfo.GetCultureInfo("en-US").Clone();
            ci.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            Thread.CurrentThread.CurrentCulture = ci;
            // The working day ngaylv is written as DD/MM/YYYY to match the culture just set.
            TestDb.Exec("DELETE FROM current.system WHERE tents IN ('mabvbh', 'ngaylv');" +
                " INSERT INTO current.system (tents, giatri, loai, module) VALUES ('mabvbh', '79001', '0', '0'), ('ngaylv', to_char(CURRENT_DATE, 'DD/MM/YYYY'), '0', '0');" +
                " DELETE FROM current.chidinhcls WHERE mabn = 'T07W'; DELETE FROM current.psmotaxn WHERE mabn = 'T07W'; DELETE FROM current.pskhamxn WHERE mabn = 'T07W';" +
                " DELETE FROM current.pscobas WHERE mabn = 'T07W'; DELETE FROM current.psdom WHERE mabn = 'T07W'; DELETE FROM current.pssinhthiet WHERE mabn = 'T07W';" +
                " DELETE FROM current.pstebaotucung WHERE mabn = 'T07W'; DELETE FROM current.dmbenhnhan WHERE mabn = 'T07W';" +
                " DELETE FROM current.dmcls WHERE maloai = @maloai; DELETE FROM current.dmloaicls WHERE maloai = @maloai;" +
                " INSERT INTO current.dmbenhnhan (mabn, holot, ten, gioitinh, ngaysinh) VALUES ('T07W', 'Trần', 'Thử', 1, '1980-05-01');" +
                " INSERT INTO current.dmloaicls (maloai, tenloai, stt, kho) VALUES (@maloai, 'Loại ' || @maloai, 1, 'XN')",
                new NpgsqlParameter("maloai", maloai));
            // stt counts from 1 in argument order: Rows("T7W", "T7W1", "T7W2") gives T7W1 stt 1
            // and T7W2 stt 2. Each test has sudung 1 and one order at dath 0 dated Ngay.
            int i = 0;
            foreach (string m in macls)
                TestDb.Exec("INSERT INTO current.dmcls (macls, tencls, maloai, kho, stt, sudung) VALUES (@m, 'Xét nghiệm ' || @m, @maloai, 'XN', @i, 1);" +
                    " INSERT INTO current.chidinhcls (mabn, makb, maba, macls, ngaykcb, xoa, dath, noitru, manv, madt, thangkt, namkt)" +
                    " VALUES ('T07W', 'KB7W', '', @m, @d, 0, 0, 0, '', 'DV', to_char(CURRENT_DATE, 'MM'), to_char(CURRENT_DATE, 'YYYY'))",
                    new NpgsqlParameter("m", m), new NpgsqlParameter("maloai", maloai), new NpgsqlParameter("i", ++i), new NpgsqlParameter("d", Ngay));
        }

        /// <summary>
        /// Two-digit month and four-digit year of today, the thang and nam arguments the forms
        /// take.
        /// </summary>
        public static string Thang { get { return DateTime.Today.ToString("MM"); } }
        public static string Nam { get { return DateTime.Today.ToString("yyyy"); } }

        public Worklist(Form form)
        {
            Form = form;
            // The timer starts before Show, so a box raised while the form loads is answered too;
            // DoEvents then lets loading and the first paint run.
            timer.Tick += Tick;
            timer.Start();
            Form.Show();
            Application.DoEvents();
        }

        void Tick(object sender, EventArgs e)
        {
            // The open forms are copied to a list because answering a box closes it and changes
            // Application.OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only visible modal windows count; the form under test is shown modeless and is
                // never touched.
                if (!f.Visible || !f.Modal) continue;
                // The box text is read from a private msgbox_text field when the window has one;
                // otherwise its caption is kept.
                var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Boxes.Add(field != null ? (string)field.GetValue(f) : f.Text);
                // Mono's message box leaves DialogResult unset on its Yes button
                Button b = All(f).OfType<Button>().FirstOrDefault(x => x.DialogResult == DialogResult.Yes || x.DialogResult == DialogResult.OK
                    || x.Text == "Yes" || x.Text == "OK");
                // With no Yes or OK button the window is closed. No set of handled windows is
                // kept, so a window still open at the next tick is recorded again.
                if (b != null) b.PerformClick(); else f.Close();
            }
        }

        static IEnumerable<Control> All(Control c)
        {
            // Depth-first, parent before children, so Find returns the first control with the name
            // in that order, and First throws when none has it.
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x)) yield return y;
            }
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)All(Form).First(x => x.Name == name);
        }

        public void Click(string button)
        {
            Find<Button>(button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Selects the grid's first row whose column holds the value.</summary>
        public void Select(string grid, string column, object value)
        {
            var g = Find<DataGridView>(grid);
            // The static Equals also compares the boxed types, so a string key never matches a
            // numeric cell.
            var row = g.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[column].Value, value));
            // CurrentCell must be a visible cell, hence the first visible one; setting it raises
            // the grid's selection events the form reacts to.
            g.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            Application.DoEvents();
        }

        /// <summary>Types a value into a cell of the row whose column key holds the value.</summary>
        public void Enter(string grid, string key, object keyValue, string column, object value)
        {
            var g = Find<DataGridView>(grid);
            var row = g.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[key].Value, keyValue));
            // The value is set directly, and EndEdit commits any edit still open in the grid.
            row.Cells[column].Value = value;
            g.EndEdit();
        }

        public object Cell(string grid, string key, object keyValue, string column)
        {
            var g = Find<DataGridView>(grid);
            // The raw cell value is returned, so callers compare against typed values such as 1m
            // or true.
            return g.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[key].Value, keyValue)).Cells[column].Value;
        }

        /// <summary>Lets the form's thread run until the condition holds (or 10 s pass).</summary>
        public static bool Wait(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // Polls about every 20 ms while pumping messages, so work finishing on the form's
            // thread can complete.
            while (!condition() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            // The condition is checked once more, so one met right at the deadline still counts.
            return condition();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            Form.Dispose();
        }
    }
}
