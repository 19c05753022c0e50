using System;
using System.Data;
using System.Linq;
using LORDELIX.BLLCLS;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Lượt thực hiện theo xét nghiệm": per test, the times it was done in the period and the samples it took
    /// (PsKhamXN.GetLuotXetNghiemCT, every ordering department, by the result dates), split by the patients' category;
    /// under it the results of the chosen test (GetChiTietXetNghiem).
    /// </summary>
    public class FrmLuotXetNghiemChiTiet : FrmBaoCaoXN
    {
        /// <summary>The members' bcthang: the period is read from the result dates alone.</summary>
        private const int THEO_NGAY = 2;
        private readonly PsKhamXN objPsKhamXN;

        public FrmLuotXetNghiemChiTiet(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
            : base("FrmLuotXetNghiemChiTiet", "Lượt thực hiện theo xét nghiệm", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            objPsKhamXN = new PsKhamXN(maBVBH);
            ChonLoai(2);
            ChiTiet("mabn|Mã BN|70", "hoten|Họ tên|160", "ngaykcb|Ngày chỉ định|110|dd/MM/yyyy HH:mm", "ngayxn|Ngày xét nghiệm|110|dd/MM/yyyy HH:mm",
                "nvchidinh|Bác sĩ chỉ định|150", "nvthuchien|Người thực hiện|150", "ketqua|Kết quả|100");
        }

        protected override DataTable LayDuLieu()
        {
            return objPsKhamXN.GetLuotXetNghiemCT(TuNgay, DenNgay, ThangKT, NamKT, Loai, "", 0, THEO_NGAY);
        }

        protected override DataTable LayChiTiet(DataRow dr)
        {
            return objPsKhamXN.GetChiTietXetNghiem(TuNgay, DenNgay, ThangKT, NamKT, dr["macls"].ToString(), Loai, "", THEO_NGAY);
        }

        protected override string[] Cot()
        {
            return new[] { "tenloai|Loại xét nghiệm|120", "macls|Mã|60", "tencls|Xét nghiệm|200" }
                .Concat(So("tongluot|Lượt", "tongmau|Mẫu")).Concat(CotDoiTuong).ToArray();
        }
    }
}
