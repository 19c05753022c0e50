// Stands in for TeamViewerQS.exe, the outside remote-support program that the laboratory program's
// "Hỗ trợ từ xa" command starts from its own folder. No remote-support service can be had here: it
// notes its start in TeamViewerQS.log beside itself and shows a window saying so until it is closed.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TeamViewerQS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            string dir = Path.GetDirectoryName(Application.ExecutablePath);
            File.AppendAllText(Path.Combine(dir, "TeamViewerQS.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " started" + Environment.NewLine);
            var frm = new Form { Text = "Hỗ trợ từ xa", ClientSize = new Size(360, 90), StartPosition = FormStartPosition.CenterScreen };
            frm.Controls.Add(new Label
            {
                Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter,
                Text = "Dịch vụ hỗ trợ từ xa không có trên máy này.\n(" + Environment.MachineName + ")"
            });
            Application.Run(frm);
        }
    }
}
