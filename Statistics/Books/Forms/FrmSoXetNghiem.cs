using System;
using System.Windows.Forms;

namespace Statistics.Books.Forms
{
    /// <summary>"Sổ xét nghiệm". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmSoXetNghiem : Form
    {
        public FrmSoXetNghiem(string taikhoan, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string dienThoai, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmSoXetNghiem";
            Text = "Sổ xét nghiệm";
        }
    }
}
