using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Thẻ kho". Not done yet (issue 9): only the constructor FrmMain2 uses.</summary>
    public class FrmTheKho : Form
    {
        public FrmTheKho(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, bool bLicense)
        {
            Name = "FrmTheKho";
            Text = "Thẻ kho";
        }
    }
}
