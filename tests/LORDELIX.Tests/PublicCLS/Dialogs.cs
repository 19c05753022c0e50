using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace LORDELIX.Tests.PublicCLS
{
    /// <summary>
    /// While alive, closes from another thread every modal dialog (message box) the code under test shows,
    /// and keeps each one's text so that the test can tell which message the code gave.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        readonly Thread thread;
        volatile bool stop;

        public Dialogs()
        {
            thread = new Thread(() =>
            {
                while (!stop)
                {
                    Thread.Sleep(100);
                    Form[] open;
                    try { open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.IsHandleCreated).ToArray(); } catch { continue; }
                    foreach (var f in open)
                        try
                        {
                            f.Invoke((Action)(() =>
                            {
                                var field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                                lock (Texts) Texts.Add(field != null ? (string)field.GetValue(f) : f.Text);
                                f.Close();
                            }));
                        }
                        catch { }
                }
            }) { IsBackground = true };
            thread.Start();
        }

        public string All { get { lock (Texts) return string.Join("\n", Texts); } }

        public void Dispose()
        {
            stop = true;
            thread.Join();
        }
    }
}
