using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu hóa sinh nước tiểu". Not done yet (issue 8): only the constructor FrmMain2 uses.</summary>
    public class FrmCauHinhPhieuHoaSinhNuocTieuBT : Form
    {
        public FrmCauHinhPhieuHoaSinhNuocTieuBT(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
        {
            Name = "FrmCauHinhPhieuHoaSinhNuocTieuBT";
            Text = "Cấu hình phiếu hóa sinh nước tiểu";
        }
    }
}
