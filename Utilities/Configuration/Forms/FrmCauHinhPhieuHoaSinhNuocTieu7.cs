using System.Collections.Generic;

namespace Utilities.Configuration.Forms
{
    /// <summary>"Cấu hình phiếu hóa sinh nước tiểu": The sheet of section NT FrmMain2 opens with xn.sudungmauchuan other than 1 and 4.</summary>
    public class FrmCauHinhPhieuHoaSinhNuocTieu7 : FrmCauHinhPhieu
    {
        public FrmCauHinhPhieuHoaSinhNuocTieu7(Dictionary<string, int> ribbonMain, int nSH, int nHH, int nNT, int nCM, int nVS, int nND, string maBVBH)
            : base("Cấu hình phiếu hóa sinh nước tiểu", "NT", false, ribbonMain, nSH, nHH, nNT, nCM, nVS, nND, maBVBH)
        {
        }
    }
}
