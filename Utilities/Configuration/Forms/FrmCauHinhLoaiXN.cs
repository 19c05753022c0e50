using System;
using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình thực hiện xét nghiệm". Not done yet (issue 8): only the constructor FrmMain2 uses.</summary>
    public class FrmCauHinhLoaiXN : Form
    {
        public FrmCauHinhLoaiXN(string madv, string maphong, string tenmay, bool flag)
        {
            Name = "FrmCauHinhLoaiXN";
            Text = "Cấu hình thực hiện xét nghiệm";
        }
    }
}
