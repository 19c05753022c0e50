using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Nhập - Xuất - Tồn". Not done yet (issue 9): only the constructor FrmMain2 uses.</summary>
    public class FrmNhapXuatTon : Form
    {
        public FrmNhapXuatTon(string thangKT, string namKT, DateTime ngayLV, string tendv, string hoten, string tenSYT, string tenBV, bool bLicense)
        {
            Name = "FrmNhapXuatTon";
            Text = "Nhập - Xuất - Tồn";
        }
    }
}
