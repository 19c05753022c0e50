using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Bảng kê số lần thử". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmLanThu : Form
    {
        public FrmLanThu(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, bool bLicense)
        {
            Name = "FrmLanThu";
            Text = "Bảng kê số lần thử";
        }
    }
}
