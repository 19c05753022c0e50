using System;
using System.Windows.Forms;

namespace Statistics.Books.Forms
{
    /// <summary>"Thẻ xét nghiệm". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmTheXetNghiem : Form
    {
        public FrmTheXetNghiem(DateTime ngayLV, string thangKT, string namKT, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmTheXetNghiem";
            Text = "Thẻ xét nghiệm";
        }
    }
}
