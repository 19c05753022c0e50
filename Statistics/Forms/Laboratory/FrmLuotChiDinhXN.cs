using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Lượt chỉ định theo xét nghiệm". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmLuotChiDinhXN : Form
    {
        public FrmLuotChiDinhXN(string taikhoan, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string diaChi, string dienThoai, string maBVBH, bool bLicense)
        {
            Name = "FrmLuotChiDinhXN";
            Text = "Lượt chỉ định theo xét nghiệm";
        }
    }
}
