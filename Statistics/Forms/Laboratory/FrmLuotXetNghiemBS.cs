using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LORDELIX.BLLCLS;

namespace Statistics.Forms.Laboratory
{
    /// <summary>
    /// "Lượt thực hiện theo Nhân viên - Khoa chỉ định": the laboratory visits done in the period per performing staff
    /// member (PsKhamXN.GetLuotBacSiXetNghiem) or per ordering department (GetLuotXetNghiemTheoKhoa), split by the
    /// patients' category and by test type.
    /// </summary>
    public class FrmLuotXetNghiemBS : FrmBaoCaoXN
    {
        private readonly PsKhamXN objPsKhamXN;
        private readonly ComboBox cboTheo;

        public FrmLuotXetNghiemBS(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string tendv, string maBVBH, bool bLicense)
            : base("FrmLuotXetNghiemBS", "Lượt thực hiện theo Nhân viên - Khoa chỉ định", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            objPsKhamXN = new PsKhamXN(maBVBH);
            cboTheo = Chon("cboTheo", "Theo", "Nhân viên", "Khoa chỉ định");
            ChonLoai(2);
        }

        protected override DataTable LayDuLieu()
        {
            return cboTheo.SelectedIndex == 0
                ? objPsKhamXN.GetLuotBacSiXetNghiem(TuNgay, DenNgay, ThangKT, NamKT, Loai)
                : objPsKhamXN.GetLuotXetNghiemTheoKhoa(TuNgay, DenNgay, ThangKT, NamKT, Loai);
        }

        protected override string[] Cot()
        {
            string[] ten = cboTheo.SelectedIndex == 0 ? new[] { "manv|Mã NV|60", "bacsixn|Nhân viên thực hiện|180" } : new[] { "madv|Mã khoa|60", "tendv|Khoa chỉ định|180" };
            return ten.Concat(So("tongcong|Tổng lượt")).Concat(CotDoiTuong).Concat(CotLoaiXN).ToArray();
        }
    }
}
