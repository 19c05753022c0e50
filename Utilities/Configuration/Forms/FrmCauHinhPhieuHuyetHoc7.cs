using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu huyết học". Not done yet (issue 8): only the constructor FrmMain2 uses.</summary>
    public class FrmCauHinhPhieuHuyetHoc7 : Form
    {
        public FrmCauHinhPhieuHuyetHoc7(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
        {
            Name = "FrmCauHinhPhieuHuyetHoc7";
            Text = "Cấu hình phiếu huyết học";
        }
    }
}
