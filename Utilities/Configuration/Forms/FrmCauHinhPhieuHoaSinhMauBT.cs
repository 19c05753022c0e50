using System.Collections.Generic;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu hóa sinh máu": The sheet of section SH FrmMain2 opens with xn.sudungmauchuan = 4.</summary>
    public class FrmCauHinhPhieuHoaSinhMauBT : FrmCauHinhPhieu
    {
        public FrmCauHinhPhieuHoaSinhMauBT(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
            : base("Cấu hình phiếu hóa sinh máu", "SH", false, ribbonMain, nSH, nHH, nNT, nCM, nVS, nND, maBVBH)
        {
        }
    }
}
