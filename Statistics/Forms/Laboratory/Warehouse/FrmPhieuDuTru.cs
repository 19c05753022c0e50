using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Dự trù". Not done yet (issue 9): only the constructor FrmMain2 uses.</summary>
    public class FrmPhieuDuTru : Form
    {
        public FrmPhieuDuTru(string tenSYT, string tenBV, string madv, string tenmay, string taikhoan, string thangKT, string namKT, DateTime ngayLV, int loai, string makho, string maBVBH, bool bLicense)
        {
            Name = "FrmPhieuDuTru";
            Text = "Dự trù";
        }
    }
}
