using System;
using System.Data;
using System.Linq;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Bệnh nhân chưa thu viện phí": the laboratory tests done and not yet paid by patients outside the insurance
    /// (ChiDinhCLSAdapter.GetBenhNhanChuaThuVP, which reads every month), those ordered in the period.
    /// </summary>
    public class FrmChuaThuVP : FrmBaoCaoXN
    {
        private readonly ChiDinhCLSAdapter objChiDinhCLSAdapter;

        public FrmChuaThuVP(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
            : base("FrmChuaThuVP", "Bệnh nhân chưa thu viện phí", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            objChiDinhCLSAdapter = new ChiDinhCLSAdapter(maBVBH);
        }

        protected override DataTable LayDuLieu()
        {
            DataTable dt = objChiDinhCLSAdapter.GetBenhNhanChuaThuVP(ThangKT, NamKT);
            DataTable ky = dt.Clone();
            foreach (DataRow dr in dt.Rows.Cast<DataRow>().Where(r => r["ngaykcb"] != DBNull.Value && (DateTime)r["ngaykcb"] >= TuNgay && (DateTime)r["ngaykcb"] <= DenNgay))
                ky.ImportRow(dr);
            return ky;
        }

        protected override string[] Cot()
        {
            return new[] { "mabn|Mã KB/BA|80", "hoten|Họ tên|160", "gioitinh|Giới|40", "namsinh|Năm sinh|55", "ngaykcb|Ngày|110|dd/MM/yyyy HH:mm",
                "tendv|Khoa chỉ định|130", "tencls|Xét nghiệm|180", "thanhtien|Thành tiền|90|#,##0|+" };
        }
    }
}
