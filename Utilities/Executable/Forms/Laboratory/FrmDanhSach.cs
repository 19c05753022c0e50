using System;
using System.Windows.Forms;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Xét nghiệm". Not done yet (issue 7): only the constructor FrmMain2 uses.</summary>
    public class FrmDanhSach : Form
    {
        public FrmDanhSach(bool flag, DateTime ngayLV, string thangKT, string namKT, string madv, string tendv, string maphong, string tenphong, string mamay, string tenmay, string tenmayw, bool bMaMay, string manv, string hoten, string tenSYT, string tenBV, string diaChi, string dienThoai, string taikhoan, string module, string maBVBH, bool bLicense, bool flag2)
        {
            Name = "FrmDanhSach";
            Text = "Xét nghiệm";
        }
    }
}
