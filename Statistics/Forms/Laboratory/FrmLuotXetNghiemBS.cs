using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Lượt thực hiện theo Nhân viên - Khoa chỉ định". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmLuotXetNghiemBS : Form
    {
        public FrmLuotXetNghiemBS(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmLuotXetNghiemBS";
            Text = "Lượt thực hiện theo Nhân viên - Khoa chỉ định";
        }
    }
}
