using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Chi phí chỉ định xét nghiệm". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmBangKeTienChiDinhXN : Form
    {
        public FrmBangKeTienChiDinhXN(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmBangKeTienChiDinhXN";
            Text = "Chi phí chỉ định xét nghiệm";
        }
    }
}
