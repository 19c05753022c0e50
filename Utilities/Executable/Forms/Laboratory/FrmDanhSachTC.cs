using System;
using System.Windows.Forms;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Tế bào tử cung". Not done yet (issue 7): only the constructor FrmMain2 uses.</summary>
    public class FrmDanhSachTC : Form
    {
        public FrmDanhSachTC(DateTime ngayLV, string thangKT, string namKT, string madv, string tendv, string maphong, string tenmay, string manv, string tenSYT, string tenBV, string diaChi, string dienThoai, string taikhoan, string maBVBH, bool bLicense)
        {
            Name = "FrmDanhSachTC";
            Text = "Tế bào tử cung";
        }
    }
}
