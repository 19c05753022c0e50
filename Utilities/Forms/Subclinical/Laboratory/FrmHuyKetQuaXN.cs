using System;
using System.Windows.Forms;

namespace Utilities.Forms.Subclinical.Laboratory
{
    /// <summary>"Hủy kết quả". Not done yet (issue 7): only the constructor FrmMain2 uses.</summary>
    public class FrmHuyKetQuaXN : Form
    {
        public FrmHuyKetQuaXN(DateTime ngayLV, string tenmay, string taikhoan, string hoten, bool quyenAdmin, bool quyenUserInAdminGroup, string maBVBH, string tenSYT, bool bLicense)
        {
            Name = "FrmHuyKetQuaXN";
            Text = "Hủy kết quả";
        }
    }
}
