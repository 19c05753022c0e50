using System;
using System.Windows.Forms;

namespace Statistics.Forms.Laboratory.Warehouse
{
    /// <summary>"Cắt chuyển tồn kho". Not done yet (issue 9): only the constructor FrmMain2 uses.</summary>
    public class FrmCatChuyenTonKho : Form
    {
        public FrmCatChuyenTonKho(string thangKT, string taikhoan, string tenmay)
        {
            Name = "FrmCatChuyenTonKho";
            Text = "Cắt chuyển tồn kho";
        }
    }
}
