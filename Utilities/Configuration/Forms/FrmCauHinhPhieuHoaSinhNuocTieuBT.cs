using System.Collections.Generic;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu hóa sinh nước tiểu": The sheet of section NT FrmMain2 opens with xn.sudungmauchuan = 4.</summary>
    public class FrmCauHinhPhieuHoaSinhNuocTieuBT : FrmCauHinhPhieu
    {
        public FrmCauHinhPhieuHoaSinhNuocTieuBT(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
            : base("Cấu hình phiếu hóa sinh nước tiểu", "NT", false, ribbonMain, nSH, nHH, nNT, nCM, nVS, nND, maBVBH)
        {
        }
    }
}
