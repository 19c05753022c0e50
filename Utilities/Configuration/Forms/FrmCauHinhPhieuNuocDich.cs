using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu nước dịch". Not done yet (issue 8): only the constructor FrmMain2 uses.</summary>
    public class FrmCauHinhPhieuNuocDich : Form
    {
        public FrmCauHinhPhieuNuocDich(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
        {
            Name = "FrmCauHinhPhieuNuocDich";
            Text = "Cấu hình phiếu nước dịch";
        }
    }
}
