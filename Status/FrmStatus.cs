using System.Drawing;
using System.Windows.Forms;

namespace Status
{
    /// <summary>
    /// The "please wait" window a screen shows while it loads or works: ShowForm() shows it at once, without
    /// blocking; Close() takes it away.
    /// </summary>
    public class FrmStatus : Form
    {
        private readonly Label lblStatus;

        public FrmStatus()
        {
            lblStatus = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Đang xử lý, vui lòng chờ ..." };
            Controls.Add(lblStatus);
            ClientSize = new Size(320, 64);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
        }

        public void ShowForm()
        {
            Show();
            Refresh();
        }
    }
}
