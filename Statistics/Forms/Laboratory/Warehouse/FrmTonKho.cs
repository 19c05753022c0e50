using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Tồn kho". Not done yet (issue 9): only the constructor FrmMain2 uses.</summary>
    public class FrmTonKho : Form
    {
        public FrmTonKho(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string hoten, bool quyenUserInAdminGroup, string taikhoan, string tenmay, bool bLicense)
        {
            Name = "FrmTonKho";
            Text = "Tồn kho";
        }
    }
}
