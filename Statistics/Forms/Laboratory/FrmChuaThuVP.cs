using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Bệnh nhân chưa thu viện phí". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmChuaThuVP : Form
    {
        public FrmChuaThuVP(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmChuaThuVP";
            Text = "Bệnh nhân chưa thu viện phí";
        }
    }
}
