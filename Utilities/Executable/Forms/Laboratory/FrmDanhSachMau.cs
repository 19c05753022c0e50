using System;
using System.Windows.Forms;

namespace Utilities.Executable.Forms.Laboratory
{
    /// <summary>"Danh sách chỉ định máu". Not done yet (issue 7): only the constructor FrmMain2 uses.</summary>
    public class FrmDanhSachMau : Form
    {
        public FrmDanhSachMau(DateTime ngayLV, string thangKT, string namKT, string maBVBH, bool bLicense)
        {
            Name = "FrmDanhSachMau";
            Text = "Danh sách chỉ định máu";
        }
    }
}
