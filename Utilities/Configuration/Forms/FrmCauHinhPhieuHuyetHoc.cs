using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu huyết học". Not done yet (issue 8): only the constructor FrmMain2 uses.</summary>
    public class FrmCauHinhPhieuHuyetHoc : Form
    {
        public FrmCauHinhPhieuHuyetHoc(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
        {
            Name = "FrmCauHinhPhieuHuyetHoc";
            Text = "Cấu hình phiếu huyết học";
        }
    }
}
