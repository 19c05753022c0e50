using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Lượt thực hiện theo đối tượng". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmLuotXetNghiemDoiTuong : Form
    {
        public FrmLuotXetNghiemDoiTuong(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmLuotXetNghiemDoiTuong";
            Text = "Lượt thực hiện theo đối tượng";
        }
    }
}
