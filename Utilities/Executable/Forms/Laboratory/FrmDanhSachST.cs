using System;
using System.Windows.Forms;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Sinh thiết". Not done yet (issue 7): only the constructor FrmMain2 uses.</summary>
    public class FrmDanhSachST : Form
    {
        public FrmDanhSachST(DateTime ngayLV, string thangKT, string namKT, string madv, string tendv, string maphong, string tenmay, string manv, string tenSYT, string tenBV, string dienThoai, string taikhoan, string maBVBH, string maBVBH_Ekip, bool bLicense)
        {
            Name = "FrmDanhSachST";
            Text = "Sinh thiết";
        }
    }
}
