using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Xuất điều về". Not done yet (issue 9): only the constructor FrmMain2 uses.</summary>
    public class FrmXuatDieuVe : Form
    {
        public FrmXuatDieuVe(DateTime ngayLV, string tenSYT, string tenBV, string tendv, string madv, string maphong, string manv, string taikhoan, string tenmay, string thangKT, string namKT, bool bLicense)
        {
            Name = "FrmXuatDieuVe";
            Text = "Xuất điều về";
        }
    }
}
