using System;
using System.Windows.Forms;

namespace Statistics.Books.Forms
{
    /// <summary>"Sổ xét nghiệm [14/BV-01]". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmSoXetNghiem14 : Form
    {
        public FrmSoXetNghiem14(string taikhoan, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string dienThoai, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmSoXetNghiem14";
            Text = "Sổ xét nghiệm [14/BV-01]";
        }
    }
}
