using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LORDELIX.DALCLS.DataAdapter;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Lượt chỉ định theo Khoa - Bác sĩ": the laboratory visits ordered in the period per ordering department
    /// (ChiDinhCLSAdapter.GetLuotKhoaChiDinh) or per ordering doctor (GetLuotBacSiChiDinh), split by the patients'
    /// category and by test type. loai is the patients' kind the form starts with.
    /// </summary>
    public class FrmLuotChiDinhBS : FrmBaoCaoXN
    {
        private readonly ChiDinhCLSAdapter objChiDinhCLSAdapter;
        private readonly ComboBox cboTheo;

        public FrmLuotChiDinhBS(int loai, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
            : base("FrmLuotChiDinhBS", "Lượt chỉ định theo Khoa - Bác sĩ", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            objChiDinhCLSAdapter = new ChiDinhCLSAdapter(maBVBH);
            cboTheo = Chon("cboTheo", "Theo", "Khoa", "Bác sĩ");
            ChonLoai(loai);
        }

        protected override DataTable LayDuLieu()
        {
            return cboTheo.SelectedIndex == 0
                ? objChiDinhCLSAdapter.GetLuotKhoaChiDinh(TuNgay, DenNgay, Loai, ThangKT, NamKT)
                : objChiDinhCLSAdapter.GetLuotBacSiChiDinh(TuNgay, DenNgay, Loai, ThangKT, NamKT);
        }

        protected override string[] Cot()
        {
            string[] ten = cboTheo.SelectedIndex == 0 ? new[] { "madv|Mã khoa|60", "tendv|Khoa chỉ định|180" } : new[] { "manv|Mã BS|60", "bacsi|Bác sĩ chỉ định|180" };
            return ten.Concat(So("tongcong|Tổng lượt")).Concat(CotDoiTuong).Concat(CotLoaiXN).ToArray();
        }
    }
}
