using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace LORDELIX.Common
{
    public static partial class Common
    {
        /// <summary>Lets the user edit the control (status true) or only read it.</summary>
        public static void setStatusControl(Control control, bool status)
        {
            if (control is TextEdit) ((TextEdit)control).Properties.ReadOnly = !status;
            else control.Enabled = status;
        }

        /// <summary>Enter moves to the next control of the layout.</summary>
        public static void OnControlKeyDown(object sender, KeyEventArgs e, LayoutControl layout)
        {
            if (e.KeyCode != Keys.Enter) return;
            layout.SelectNextControl((Control)sender, true, true, true, true);
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }
}
