using System.Collections.Generic;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu vi sinh": The microbiology sheet (section VS1) and its antibiotics.</summary>
    public class FrmCauHinhPhieuViSinh : FrmCauHinhPhieu
    {
        public FrmCauHinhPhieuViSinh(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
            : base("Cấu hình phiếu vi sinh", "VS1", true, ribbonMain, nSH, nHH, nNT, nCM, nVS, nND, maBVBH)
        {
        }
    }
}
