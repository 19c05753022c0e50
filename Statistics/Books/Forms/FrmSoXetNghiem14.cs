using System;
using System.Data;
using Utilities.Classes;

namespace Statistics.Books.Forms
{
    /// <summary>
    /// "Sổ xét nghiệm [14/BV-01]": the register of FrmSoXetNghiem in the layout of form 14/BV-01, one line per order
    /// batch (patient, visit, order time) with its tests and their results together. The empty results are left
    /// out when the parameter xn.soxn14 is 0.
    /// </summary>
    public class FrmSoXetNghiem14 : FrmSoXetNghiem
    {
        public FrmSoXetNghiem14(string taikhoan, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string dienThoai, string tendv, string maBVBH, bool bLicense)
            : base("FrmSoXetNghiem14", "Sổ xét nghiệm [14/BV-01]", thangKT, namKT, ngayLV, tenSYT, tenBV, dienThoai, tendv, maBVBH, bLicense)
        {
        }

        protected override DataTable LayDuLieu()
        {
            return DuLieu(" SELECT  mabn,makb,ngaykcb,MIN(ngayxn) AS ngayxn,hoten,tuoinam,tuoinu,diachi,sobhyt,noigui,chandoan," +
                "         string_agg(tencls, ', ' ORDER BY sttloai,stt,sttxn) AS yeucau," +
                "         string_agg(tencls || ': ' || COALESCE(ketqua,''), '; ' ORDER BY sttloai,stt,sttxn) AS ketqua," +
                "         string_agg(DISTINCT nguoixn, ', ') AS nguoixn" +
                " FROM    (" + SQL_SO + ") so" +
                " GROUP BY mabn,makb,ngaykcb,hoten,tuoinam,tuoinu,diachi,sobhyt,noigui,chandoan" +
                " ORDER BY MIN(ngayxn),mabn", ClsDangNhap.xnSoXN14.Trim() != "0");
        }

        protected override string[] Cot()
        {
            return new[] { "ngayxn|Ngày|75|dd/MM/yyyy", "hoten|Họ tên|140", "tuoinam|Nam|40", "tuoinu|Nữ|40", "diachi|Địa chỉ|140", "sobhyt|Số thẻ BHYT|110",
                "noigui|Nơi gửi|100", "chandoan|Chẩn đoán|120", "yeucau|Yêu cầu xét nghiệm|160", "ketqua|Kết quả|200", "nguoixn|Người xét nghiệm|110" };
        }
    }
}
