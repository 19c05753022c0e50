using System;
using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình dữ liệu". Not done yet (issue 8): only the constructor FrmMain2 uses.</summary>
    public class FrmCauHinh : Form
    {
        public FrmCauHinh()
        {
            Name = "FrmCauHinh";
            Text = "Cấu hình dữ liệu";
        }
    }
}
