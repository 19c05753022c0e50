using System.Collections.Generic;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu huyết học": The sheet of section HH FrmMain2 opens with xn.sudungmauchuan = 4.</summary>
    public class FrmCauHinhPhieuHuyetHocBT : FrmCauHinhPhieu
    {
        public FrmCauHinhPhieuHuyetHocBT(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
            : base("Cấu hình phiếu huyết học", "HH", false, ribbonMain, nSH, nHH, nNT, nCM, nVS, nND, maBVBH)
        {
        }
    }
}
