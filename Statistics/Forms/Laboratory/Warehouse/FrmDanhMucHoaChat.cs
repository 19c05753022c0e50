using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Danh mục hóa chất". Not done yet (issue 9): only the constructor FrmMain2 uses.</summary>
    public class FrmDanhMucHoaChat : Form
    {
        public FrmDanhMucHoaChat(string taikhoan, string tenmay, string tenSYT, string tenBV, string tendv, string madv, bool bLicense)
        {
            Name = "FrmDanhMucHoaChat";
            Text = "Danh mục hóa chất";
        }
    }
}
