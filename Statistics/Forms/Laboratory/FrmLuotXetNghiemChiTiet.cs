using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Lượt thực hiện theo xét nghiệm". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmLuotXetNghiemChiTiet : Form
    {
        public FrmLuotXetNghiemChiTiet(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmLuotXetNghiemChiTiet";
            Text = "Lượt thực hiện theo xét nghiệm";
        }
    }
}
