using System.Collections.Generic;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu huyết học": The sheet of section HH FrmMain2 opens with xn.sudungmauchuan = 1.</summary>
    public class FrmCauHinhPhieuHuyetHoc : FrmCauHinhPhieu
    {
        public FrmCauHinhPhieuHuyetHoc(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
            : base("Cấu hình phiếu huyết học", "HH", false, ribbonMain, nSH, nHH, nNT, nCM, nVS, nND, maBVBH)
        {
        }
    }
}
