using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Chi phí thực hiện xét nghiệm": the amounts of the laboratory tests done in the period per performing staff
    /// member, test and patients' category (ChiDinhCLSAdapter.GetTienCLS of the store "XN").
    /// </summary>
    public class FrmBangKeTienThucHienXN : FrmBaoCaoXN
    {
        private readonly ChiDinhCLSAdapter objChiDinhCLSAdapter;

        public FrmBangKeTienThucHienXN(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
            : base("FrmBangKeTienThucHienXN", "Bảng kê tiền thực hiện xét nghiệm", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            objChiDinhCLSAdapter = new ChiDinhCLSAdapter(maBVBH);
        }

        protected override DataTable LayDuLieu()
        {
            return objChiDinhCLSAdapter.GetTienCLS(TuNgay, DenNgay, "XN", ThangKT, NamKT);
        }

        protected override string[] Cot()
        {
            return new[] { "bacsi|Người thực hiện|150", "snoitru|Nội/Ngoại trú|75", "tendt|Đối tượng|100", "tenloai|Loại xét nghiệm|110", "tencls|Xét nghiệm|180",
                "soluot|Số lượt|55|#,##0|+", "dongia|Đơn giá|80|#,##0", "thanhtien|Thành tiền|95|#,##0|+" };
        }
    }
}
