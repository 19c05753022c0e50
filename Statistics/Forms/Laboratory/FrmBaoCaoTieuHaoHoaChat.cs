using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory
{
    /// <summary>"Tiêu hao hóa chất". Not done yet (issue 10): only the constructor FrmMain2 uses.</summary>
    public class FrmBaoCaoTieuHaoHoaChat : Form
    {
        public FrmBaoCaoTieuHaoHoaChat(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
        {
            Name = "FrmBaoCaoTieuHaoHoaChat";
            Text = "Tiêu hao hóa chất";
        }
    }
}
