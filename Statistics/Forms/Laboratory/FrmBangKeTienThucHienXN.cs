using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Chi phí thực hiện xét nghiệm". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmBangKeTienThucHienXN : Form
    {
        public FrmBangKeTienThucHienXN(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmBangKeTienThucHienXN";
            Text = "Chi phí thực hiện xét nghiệm";
        }
    }
}
