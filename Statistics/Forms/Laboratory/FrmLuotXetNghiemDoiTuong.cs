using System;
using System.Data;
using System.Linq;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Lượt thực hiện theo đối tượng": per patients' category, the visits whose tests were done in the period, their
    /// samples and the visits per test type (PsMotaXNAdapter.GetLuotTheoDoiTuong; contract health checks apart).
    /// </summary>
    public class FrmLuotXetNghiemDoiTuong : FrmBaoCaoXN
    {
        private readonly PsMotaXNAdapter objPsMotaXNAdapter = new PsMotaXNAdapter();

        public FrmLuotXetNghiemDoiTuong(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
            : base("FrmLuotXetNghiemDoiTuong", "Lượt thực hiện theo đối tượng", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
        }

        protected override DataTable LayDuLieu()
        {
            return objPsMotaXNAdapter.GetLuotTheoDoiTuong(TuNgay, DenNgay, ThangKT, NamKT);
        }

        protected override string[] Cot()
        {
            return new[] { "madt|Mã|50", "tendt|Đối tượng|180" }
                .Concat(So("tongluot|Lượt", "tongmau|Mẫu", "hh|HH", "sh|SH", "nt|NT", "ht|HT", "md|MD", "gu|GU", "cm|CM", "kh|KH")).ToArray();
        }
    }
}
