using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu rối loạn đông cầm máu". Not done yet (issue 8): only the constructor FrmMain2 uses.</summary>
    public class FrmCauHinhPhieuRLDCM7 : Form
    {
        public FrmCauHinhPhieuRLDCM7(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
        {
            Name = "FrmCauHinhPhieuRLDCM7";
            Text = "Cấu hình phiếu rối loạn đông cầm máu";
        }
    }
}
