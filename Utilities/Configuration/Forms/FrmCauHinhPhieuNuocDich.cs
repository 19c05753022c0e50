using System.Collections.Generic;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu nước dịch": The sheet of section ND.</summary>
    public class FrmCauHinhPhieuNuocDich : FrmCauHinhPhieu
    {
        public FrmCauHinhPhieuNuocDich(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
            : base("Cấu hình phiếu nước dịch", "ND", false, ribbonMain, nSH, nHH, nNT, nCM, nVS, nND, maBVBH)
        {
        }
    }
}
