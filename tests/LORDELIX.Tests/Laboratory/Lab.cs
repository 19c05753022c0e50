using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LORDELIX.Laboratory.Forms;
using Npgsql;

namespace LORDELIX.Tests.Laboratory
{
    /// <summary>
    /// Runs the laboratory program's main window as a user would: its modal dialogs (sign-in, message
    /// boxes, ...) are answered from a timer on the window's thread, by the first answer that takes them.
    /// </summary>
    public sealed class Lab : IDisposable
    {
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public readonly FrmMain2 Main;
        /// <summary>The texts of the message boxes answered, in order.</summary>
        public readonly List<string> Boxes = new List<string>();
        /// <summary>The answers: each returns true when it took the dialog.</summary>
        public readonly List<Func<Form, bool>> Answers = new List<Func<Form, bool>>();
        readonly Timer timer = new Timer { Interval = 50 };
        static readonly HashSet<Form> taken = new HashSet<Form>();
        static Lab current;
        /// <summary>Every window seen, disposed with the lab (a dialog nobody disposes would be finalized off its thread).</summary>
        readonly HashSet<Form> seen = new HashSet<Form>();
        readonly Dictionary<Form, DateTime> waiting = new Dictionary<Form, DateTime>();

        /// <summary>The base rows (db/seed.sql's) and a second account 'xn' in group XN that holds the given rights.</summary>
        public static void Reset(params string[] quyenXN)
        {
            TestDb.Exec("DELETE FROM current.system; DELETE FROM current.dmnhanvien; DELETE FROM current.dmdonvi; DELETE FROM current.dmphong;" +
                " DELETE FROM current.cauhinhmay; DELETE FROM current.psndnhom; DELETE FROM current.psquyennhom; DELETE FROM current.dmnhomnd;" +
                " DELETE FROM current.nhatky;" +
                " INSERT INTO current.system (id, tents, giatri, loai, module) VALUES (1, 'mabvbh', '79001', '0', '0'), (2, 'ngaylv', to_char(CURRENT_DATE, 'DD/MM/YYYY'), '0', '0')," +
                "   (3, 'tenbv', 'Bệnh viện Thử', '0', '0');" +
                " INSERT INTO current.dmnhanvien (manv, holot, ten, taikhoan, matkhau, trangthai, madv, duockham, thuchien, macc_hanhnghe_cv2348) VALUES" +
                "   ('NV001', 'Quản trị', 'Hệ thống', 'admin', MD5('admin'), '1', 'XN', '1', 1, ''), ('NV002', 'Lê', 'An', 'xn', MD5('xn'), '1', 'XN', '1', 1, '');" +
                " INSERT INTO current.dmdonvi (madv, tendv, khocp, xoa) VALUES ('XN', 'Khoa Xét nghiệm', '', 0);" +
                " INSERT INTO current.dmphong (madv, maphong, tenphong) VALUES ('XN', 'XN01', 'Phòng xét nghiệm'), ('XN', 'XN02', 'Phòng vi sinh');" +
                " INSERT INTO current.cauhinhmay (madv, tendv, maphong, tenmay, tenmayw, module) VALUES ('XN', 'Khoa Xét nghiệm', 'XN01', 'MAYXN01', @may, 'Laboratory');" +
                " INSERT INTO current.dmnhomnd (manhom, admin) VALUES ('XN', 0); INSERT INTO current.psndnhom (manhom, taikhoan) VALUES ('XN', 'xn')",
                new NpgsqlParameter("may", Environment.MachineName));
            foreach (string q in quyenXN)
                TestDb.Exec("INSERT INTO current.psquyennhom (manhom, chucnang, xem) VALUES ('XN', @q, true)", new NpgsqlParameter("q", q));
        }

        public Lab()
        {
            // the culture Main sets (dates dd/MM/yyyy)
            typeof(FrmMain2).Assembly.GetType("LORDELIX.Laboratory.Classes.ClsMain").GetMethod("setSystem", Any).Invoke(null, null);
            if (current != null) current.Dispose();
            current = null;
            taken.Clear();
            Main = new FrmMain2();
            current = this;
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>Answers the sign-in dialog with this account (a null account gives up).</summary>
        public Lab SignIn(string taikhoan, string matkhau)
        {
            Answers.Add(f =>
            {
                if (f.Name != "FrmDangNhap") return false;
                if (taikhoan == null) return Press(f, "btnThoat");
                Find<TextBox>(f, "txtTaiKhoan").Text = taikhoan;
                Find<TextBox>(f, "txtMatKhau").Text = matkhau;
                return Press(f, "btnDangNhap");
            });
            return this;
        }

        /// <summary>Shows the main window: it loads, and signs in through the answers given.</summary>
        public Lab Show()
        {
            try { Main.Show(); }
            catch (ObjectDisposedException) when (Main.IsDisposed) { } // it closed itself while loading
            return this;
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                seen.Add(f);
                if (!f.Visible || !f.Modal || taken.Contains(f)) continue;
                var text = f.GetType().GetField("msgbox_text", Any);
                if (text != null)
                {
                    // a message box (Mono's): answered Yes, or OK
                    taken.Add(f);
                    Boxes.Add((string)text.GetValue(f));
                    f.DialogResult = Controls(f).Any(c => c.Text.Replace("&", "") == "Yes") ? DialogResult.Yes : DialogResult.OK;
                    continue;
                }
                for (int i = 0; i < Answers.Count; i++)
                    if (Answers[i](f)) { taken.Add(f); Answers.RemoveAt(i); break; }
                if (!taken.Contains(f))
                {
                    // nothing takes it: closed after a while, so that the test fails instead of waiting for ever
                    if (!waiting.ContainsKey(f)) waiting[f] = DateTime.Now;
                    else if (DateTime.Now - waiting[f] > TimeSpan.FromSeconds(10)) { taken.Add(f); Boxes.Add("unanswered " + f.Name); f.Close(); }
                }
            }
        }

        static IEnumerable<Control> Controls(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in Controls(x)) yield return y;
            }
        }

        /// <summary>
        /// Clicks a button of a dialog once the timer's turn is over (a message box it opens needs the
        /// timer); a dialog still open after the click may be answered again.
        /// </summary>
        public static bool Press(Form f, string button)
        {
            Button b = Find<Button>(f, button);
            f.BeginInvoke(new Action(() => { b.PerformClick(); taken.Remove(f); }));
            return true;
        }

        public static T Find<T>(Control c, string name) where T : Control
        {
            return (T)Controls(c).First(x => x.Name == name);
        }

        /// <summary>A field of the main window (its commands, forms ...).</summary>
        public object this[string field]
        {
            get { return typeof(FrmMain2).GetField(field, Any).GetValue(Main); }
            set { typeof(FrmMain2).GetField(field, Any).SetValue(Main, value); }
        }

        /// <summary>Enabled of a ribbon command, tab or panel of the main window.</summary>
        public bool Enabled(string field)
        {
            object o = this[field];
            return (bool)o.GetType().GetProperty("Enabled").GetValue(o);
        }

        /// <summary>Runs a command's handler as its click does.</summary>
        public void Click(string handler)
        {
            typeof(FrmMain2).GetMethod(handler, Any).Invoke(Main, new object[] { null, null });
        }

        /// <summary>Lets the window's thread run until the condition holds (or 10 s pass).</summary>
        public static bool Wait(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            return condition();
        }

        /// <summary>The ids of the running processes whose command line contains the text.</summary>
        public static int[] Pids(string text)
        {
            return System.IO.Directory.GetDirectories("/proc").Select(d => System.IO.Path.GetFileName(d)).Where(n => n.All(char.IsDigit))
                .Where(n => { try { return System.IO.File.ReadAllText("/proc/" + n + "/cmdline").Replace('\0', ' ').Contains(text); } catch { return false; } })
                .Select(int.Parse).ToArray();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (!Main.IsDisposed) Main.Dispose();
            foreach (Form f in seen) if (!f.IsDisposed) f.Dispose();
        }
    }
}
