using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Nhập kho". Not done yet (issue 9): only the constructor FrmMain2 uses.</summary>
    public class FrmNhapKho : Form
    {
        public FrmNhapKho(string manv, string tenSYT, string tenBV, string tendv, string madv, string thangKT, string namKT, bool bLicense)
        {
            Name = "FrmNhapKho";
            Text = "Nhập kho";
        }
    }
}
