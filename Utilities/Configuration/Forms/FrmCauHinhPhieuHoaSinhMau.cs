using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu hóa sinh máu". Not done yet (issue 8): only the constructor FrmMain2 uses.</summary>
    public class FrmCauHinhPhieuHoaSinhMau : Form
    {
        public FrmCauHinhPhieuHoaSinhMau(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
        {
            Name = "FrmCauHinhPhieuHoaSinhMau";
            Text = "Cấu hình phiếu hóa sinh máu";
        }
    }
}
