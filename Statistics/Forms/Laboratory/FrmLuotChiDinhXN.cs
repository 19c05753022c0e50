using System;
using System.Data;
using System.Linq;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Lượt chỉ định theo xét nghiệm": per test, the orders of the period and how many were done
    /// (ChiDinhCLSAdapter.GetLuotXetNghiemChiDinh, every ordering department), split by the patients' category. The
    /// hospital's address and telephone print under its name.
    /// </summary>
    public class FrmLuotChiDinhXN : FrmBaoCaoXN
    {
        private readonly string diaChi, dienThoai;
        private readonly ChiDinhCLSAdapter objChiDinhCLSAdapter;

        public FrmLuotChiDinhXN(string taikhoan, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string diaChi, string dienThoai, string maBVBH, bool bLicense)
            : base("FrmLuotChiDinhXN", "Lượt chỉ định theo xét nghiệm", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            this.diaChi = diaChi ?? ""; this.dienThoai = dienThoai ?? "";
            objChiDinhCLSAdapter = new ChiDinhCLSAdapter(maBVBH);
            ChonLoai(2);
        }

        protected override DataTable LayDuLieu()
        {
            return objChiDinhCLSAdapter.GetLuotXetNghiemChiDinh(TuNgay, DenNgay, Loai, ThangKT, NamKT, "");
        }

        protected override string[] Cot()
        {
            return new[] { "tenloai|Loại xét nghiệm|120", "macls|Mã|60", "tencls|Xét nghiệm|200" }
                .Concat(So("tongcong|Chỉ định", "dath|Đã thực hiện")).Concat(CotDoiTuong).ToArray();
        }

        protected override string[] ThongTin()
        {
            return new[] { diaChi == "" ? "" : "Địa chỉ: " + diaChi, dienThoai == "" ? "" : "Điện thoại: " + dienThoai }.Where(s => s != "").ToArray();
        }
    }
}
