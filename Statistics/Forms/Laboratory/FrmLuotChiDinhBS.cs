using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Lượt chỉ định theo Khoa - Bác sĩ". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmLuotChiDinhBS : Form
    {
        public FrmLuotChiDinhBS(int loai, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmLuotChiDinhBS";
            Text = "Lượt chỉ định theo Khoa - Bác sĩ";
        }
    }
}
