/*
 * Shows a borderless home page without a control box or taskbar entry, on white, with the tenbv
 * parameter above the module title.
 */
using System.Drawing;
using System.Windows.Forms;
using LibraryApp;

namespace Utilities.Forms
{
    /// <summary>The main window's home page: a borderless MDI child behind the other screens, with the hospital's name.</summary>
    public class FrmHome2 : Form
    {
        public FrmHome2()
        {
            // The label fills the form and centres its text, so the two lines stay centred at any
            // size.
            var lblTieuDe = new Label
            {
                Name = "lblTieuDe", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(FontFamily.GenericSansSerif, 20F, FontStyle.Bold), ForeColor = Color.SteelBlue,
                BackColor = Color.Transparent,
                Text = ClsThamSo.GetThamSo("tenbv") + "\nPHÂN HỆ XÉT NGHIỆM"
            };
            Controls.Add(lblTieuDe);
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            ControlBox = false;
            ShowInTaskbar = false;
            Name = "FrmHome2";
            Text = "Trang chủ";
        }
    }
}
