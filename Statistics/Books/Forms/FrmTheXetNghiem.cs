/*
 * Lists the laboratory's tests, each marked if done in the period, from DmCLSAdapter, shown and
 * printed through FrmBaoCaoXN.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.DataAdapter;
using Statistics.Forms.Laboratory;

namespace Statistics.Books.Forms
{
    /// <summary>
    /// "Thẻ xét nghiệm": the laboratory's tests by type, each marked when it was done in the period
    /// (DmCLSAdapter.GetTheXetNghiem).
    /// </summary>
    public class FrmTheXetNghiem : FrmBaoCaoXN
    {
        private readonly DmCLSAdapter objDmCLSAdapter;

        public FrmTheXetNghiem(DateTime ngayLV, string thangKT, string namKT, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
            : base("FrmTheXetNghiem", "Thẻ xét nghiệm", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            objDmCLSAdapter = new DmCLSAdapter(maBVBH);
        }

        protected override DataTable LayDuLieu()
        {
            // The month and year passed are those of the period's first day, even when the period
            // spans two months.
            return objDmCLSAdapter.GetTheXetNghiem(TuNgay, DenNgay, ThangKT, NamKT);
        }

        protected override string[] Cot()
        {
            // The "+" makes Xem add a total row summing daco; format "0" right-aligns it.
            return new[] { "tenloai|Loại xét nghiệm|150", "macls|Mã|70", "tencls|Xét nghiệm|250", "daco|Có thực hiện|80|0|+" };
        }
    }
}
