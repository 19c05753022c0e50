using System.Collections.Generic;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu rối loạn đông cầm máu": The sheet of section CM FrmMain2 opens with xn.sudungmauchuan = 4.</summary>
    public class FrmCauHinhPhieuRLDCM_BT : FrmCauHinhPhieu
    {
        public FrmCauHinhPhieuRLDCM_BT(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
            : base("Cấu hình phiếu rối loạn đông cầm máu", "CM", false, ribbonMain, nSH, nHH, nNT, nCM, nVS, nND, maBVBH)
        {
        }
    }
}
