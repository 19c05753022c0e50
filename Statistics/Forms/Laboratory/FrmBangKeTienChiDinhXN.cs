using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Chi phí chỉ định xét nghiệm": the amounts of the laboratory orders of the period per ordering doctor, test,
    /// patients' category and state (ChiDinhCLSAdapter.GetTienChiDinhXN).
    /// </summary>
    public class FrmBangKeTienChiDinhXN : FrmBaoCaoXN
    {
        private readonly ChiDinhCLSAdapter objChiDinhCLSAdapter;

        public FrmBangKeTienChiDinhXN(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
            : base("FrmBangKeTienChiDinhXN", "Bảng kê tiền chỉ định xét nghiệm", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            objChiDinhCLSAdapter = new ChiDinhCLSAdapter(maBVBH);
        }

        protected override DataTable LayDuLieu()
        {
            return objChiDinhCLSAdapter.GetTienChiDinhXN(TuNgay, DenNgay, ThangKT, NamKT);
        }

        protected override string[] Cot()
        {
            return new[] { "bacsi|Bác sĩ chỉ định|150", "snoitru|Nội/Ngoại trú|75", "tendt|Đối tượng|100", "tencls|Xét nghiệm|180", "sdath|Trạng thái|90",
                "soluot|Số lượt|55|#,##0|+", "dongia|Đơn giá|80|#,##0", "thanhtien|Thành tiền|95|#,##0|+" };
        }
    }
}
