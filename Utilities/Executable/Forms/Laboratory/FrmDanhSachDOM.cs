using System;
using System.Windows.Forms;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Xét nghiệm đờm". Not done yet (issue 7): only the constructor FrmMain2 uses.</summary>
    public class FrmDanhSachDOM : Form
    {
        public FrmDanhSachDOM(DateTime ngayLV, string thangKT, string namKT, string madv, string maphong, string tenmay, string manv, string tenSYT, string tenBV, string taikhoan, string maBVBH, bool bLicense)
        {
            Name = "FrmDanhSachDOM";
            Text = "Xét nghiệm đờm";
        }
    }
}
