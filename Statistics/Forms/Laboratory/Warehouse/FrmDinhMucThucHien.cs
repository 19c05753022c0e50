using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Định mức thực hiện". Not done yet (issue 9): only the constructor FrmMain2 uses.</summary>
    public class FrmDinhMucThucHien : Form
    {
        public FrmDinhMucThucHien(string taikhoan, string tenmay, string tenSYT, string tenBV, string tendv, bool bMaMay, string maBVBH, bool bLicense)
        {
            Name = "FrmDinhMucThucHien";
            Text = "Định mức thực hiện";
        }
    }
}
