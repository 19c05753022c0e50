using System.Drawing;
using System.Windows.Forms;

namespace LORDELIX.PublicCLS.Forms
{
    /// <summary>
    /// The "please wait" window shown while a screen is being built: ShowForm() or ShowForm(text)
    /// shows it at once, Close() takes it away (also when it was never shown).
    /// </summary>
    public class FrmStatus : Form
    {
        private Label lblStatus;

        public FrmStatus()
        {
            lblStatus = new Label
            {
                Name = "lblStatus", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter,
                Text = "Đang tải dữ liệu, vui lòng chờ ..."
            };
            Controls.Add(lblStatus);
            ClientSize = new Size(320, 64);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "FrmStatus";
        }

        public void ShowForm()
        {
            ShowForm(lblStatus.Text);
        }

        public void ShowForm(string text)
        {
            lblStatus.Text = text;
            Show();
            Refresh();
        }
    }
}
