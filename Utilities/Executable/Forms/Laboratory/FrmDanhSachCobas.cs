using System;
using System.Windows.Forms;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Theo dõi kết quả từ Cobas IT". Not done yet (issue 7): only the constructor FrmMain2 uses.</summary>
    public class FrmDanhSachCobas : Form
    {
        public FrmDanhSachCobas(DateTime ngayLV, string thangKT, string namKT, string madv, string maphong, string tenmay, string tenmayw, bool bMaMay, string taikhoan, string tenSYT, string tenBV, string dienThoai, string maBVBH, bool bLicense)
        {
            Name = "FrmDanhSachCobas";
            Text = "Theo dõi kết quả từ Cobas IT";
        }
    }
}
