using System;
using System.Windows.Forms;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Tạm ngưng xét nghiệm". Not done yet (issue 7): only the constructor FrmMain2 uses.</summary>
    public class FrmTamNgungXN : Form
    {
        public FrmTamNgungXN(string taikhoan, string tenmay, string maBVBH)
        {
            Name = "FrmTamNgungXN";
            Text = "Tạm ngưng xét nghiệm";
        }
    }
}
