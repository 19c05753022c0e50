using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Tiêu hao hóa chất": per reagent (and analyser, where the hospital's code splits by it) the quantity the tests
    /// done in the period used, per patients' category (PsMotaXNAdapter.GetTieuHaoHoaChat); under it the tests behind
    /// the chosen reagent (GetTieuHaoHoaChat_ChiTiet).
    /// </summary>
    public class FrmBaoCaoTieuHaoHoaChat : FrmBaoCaoXN
    {
        private readonly PsMotaXNAdapter objPsMotaXNAdapter = new PsMotaXNAdapter();

        public FrmBaoCaoTieuHaoHoaChat(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
            : base("FrmBaoCaoTieuHaoHoaChat", "Báo cáo tiêu hao hóa chất", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            ChiTiet("mabn|Mã BN|70", "holot|Họ lót|110", "ten|Tên|60", "tenloai|Loại xét nghiệm|110", "tencls|Xét nghiệm|170",
                "ngayxn|Ngày xét nghiệm|110|dd/MM/yyyy HH:mm", "ketqua|Kết quả|90", "soluong|Số lượng|70|#,##0.###");
        }

        protected override DataTable LayDuLieu()
        {
            return objPsMotaXNAdapter.GetTieuHaoHoaChat(TuNgay, DenNgay, maBVBH);
        }

        protected override DataTable LayChiTiet(DataRow dr)
        {
            return objPsMotaXNAdapter.GetTieuHaoHoaChat_ChiTiet(dr["mahh"].ToString(), dr["mamay"].ToString(), TuNgay, DenNgay);
        }

        protected override string[] Cot()
        {
            return new[] { "mahh|Mã|60", "tenhh|Hóa chất|180", "dvt|ĐVT|50", "tenmay|Máy|100", "dan|Thu phí|60|#,##0.###", "bhyt|BHYT|60|#,##0.###",
                "treem|Trẻ em|60|#,##0.###", "mienphi|Miễn phí|60|#,##0.###", "ksk|KSK|60|#,##0.###", "khac|Khác|60|#,##0.###", "tongcong|Tổng cộng|70|#,##0.###" };
        }
    }
}
