using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Bảng kê số lần thử": the tests of the period's orders that were run more than once, with how many times
    /// (PsMotaXNAdapter.GetLanThu).
    /// </summary>
    public class FrmLanThu : FrmBaoCaoXN
    {
        private readonly PsMotaXNAdapter objPsMotaXNAdapter = new PsMotaXNAdapter();

        public FrmLanThu(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, bool bLicense)
            : base("FrmLanThu", "Bảng kê số lần thử", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, "", bLicense)
        {
        }

        protected override DataTable LayDuLieu()
        {
            return objPsMotaXNAdapter.GetLanThu(TuNgay, DenNgay);
        }

        protected override string[] Cot()
        {
            return new[] { "tenloai|Loại xét nghiệm|110", "tencls|Xét nghiệm|170", "dvt|ĐVT|50", "makb|Mã KB|80", "hoten|Họ tên|150", "tendt|Đối tượng|90",
                "ngayxn|Ngày xét nghiệm|110|dd/MM/yyyy HH:mm", "nvthuchien|Người thực hiện|140", "lanthu|Số lần thử|60|#,##0|+" };
        }
    }
}
