/*
 * Builds the about dialog entirely in code. The constructor creates a label and a close button,
 * then gives the form a fixed, non-resizable dialog frame. The label text is set once, when the
 * dialog is created, from the product name and version, the current year, and the "tenbv"
 * parameter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LibraryApp;

namespace LORDELIX.PublicCLS.Dialogs
{
    /// <summary>"Giới thiệu": the program's name and version, the copyright and the hospital using it.</summary>
    public class FrmBanQuyen4 : Form
    {
        public FrmBanQuyen4()
        {
            var lblThongTin = new Label
            {
                Name = "lblThongTin", Location = new Point(16, 16), Size = new Size(360, 110),
                Text = Application.ProductName + "\nPhiên bản " + Application.ProductVersion
                    + "\n\nBản quyền © 2006-" + DateTime.Today.Year + " thuộc về Northwind Health"
                    + "\n\nĐơn vị sử dụng: " + ClsThamSo.GetThamSo("tenbv")
            };
            var btnDong = new Button { Name = "btnDong", Text = "Đóng", Location = new Point(296, 132), Width = 80, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { lblThongTin, btnDong });
            // Enter and Escape both press the close button, and its DialogResult of OK closes the
            // dialog when it is shown modally.
            AcceptButton = CancelButton = btnDong;
            ClientSize = new Size(392, 168);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmBanQuyen4";
            Text = "Giới thiệu";
        }
    }
}
