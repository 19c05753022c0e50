using System;
using System.Windows.Forms;

namespace Statistics.Books.Forms
{
    /// <summary>"Sổ giải phẫu bệnh sinh thiết". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmSoSinhThiet : Form
    {
        public FrmSoSinhThiet(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string taikhoan, string madv, string tenmay, string dienThoai, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmSoSinhThiet";
            Text = "Sổ giải phẫu bệnh sinh thiết";
        }
    }
}
