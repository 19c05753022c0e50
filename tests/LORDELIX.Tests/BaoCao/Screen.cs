using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LORDELIX.Tests.BaoCao
{
    /// <summary>
    /// Shows a screen as its caller does; a timer on the screen's thread answers its message boxes (Yes, else OK)
    /// and keeps their texts, and closes the report previews it opens.
    /// </summary>
    sealed class Screen : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public readonly Form Form;
        public readonly List<string> Boxes = new List<string>();
        public readonly List<string> Previews = new List<string>();
        readonly Timer timer = new Timer { Interval = 50 };

        public Screen(Control screen)
        {
            Form = screen as Form ?? new Form { Width = 1000, Height = 700 };
            if (Form != screen) { screen.Dock = DockStyle.Fill; Form.Controls.Add(screen); }
            timer.Tick += Tick;
            timer.Start();
            Form.Show();
            Application.DoEvents();
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || f == Form) continue;
                if (f.GetType().Name.Contains("MessageBox"))
                {
                    Boxes.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                    Button[] buttons = All(f).OfType<Button>().ToArray();
                    (buttons.FirstOrDefault(x => x.Text == "Yes") ?? buttons.First()).PerformClick();
                }
                else if (f.Text.StartsWith("xtra")) { Previews.Add(f.Text); f.Close(); }
            }
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls) { yield return x; foreach (Control y in All(x)) yield return y; }
        }

        public T Find<T>(string name) where T : Control { return (T)All(Form).First(x => x.Name == name); }

        public void Click(string button) { Find<Button>(button).PerformClick(); Application.DoEvents(); }

        /// <summary>A field of the screen (its grid views, image list ...).</summary>
        public T Field<T>(Control screen, string name) { return (T)screen.GetType().GetField(name, Any).GetValue(screen); }

        /// <summary>Runs a handler of the screen as its event does.</summary>
        public void Raise(Control screen, string handler) { screen.GetType().GetMethod(handler, Any).Invoke(screen, new object[] { screen, EventArgs.Empty }); }

        /// <summary>Lets the screen's thread run until the condition holds (or 20 s pass).</summary>
        public static bool Wait(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < 20) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            return condition();
        }

        public void Dispose()
        {
            timer.Dispose();
            Form.Close();
            Form.Dispose();
        }
    }
}
