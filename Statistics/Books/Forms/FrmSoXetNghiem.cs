using System;
using System.Data;
using LibraryApp;
using Npgsql;
using Statistics.Forms.Laboratory;
using Utilities.Classes;

namespace Statistics.Books.Forms
{
    /// <summary>
    /// "Sổ xét nghiệm": the laboratory register, one line per result dated in the period (psmotaxn with its live order,
    /// the patient, the registration, the ordering department and the one who did it), for every patients' category
    /// or one of them. Viewing the insured or children, the tests the insurance does not pay are left out when the
    /// parameter xn.soxn_bhyt is 0. Unlicensed, the patient's name prints as the unsupported-version notice.
    /// </summary>
    public class FrmSoXetNghiem : FrmBaoCaoXN
    {
        /// <summary>The results of the period with what the register shows of each; no order.</summary>
        protected const string SQL_SO =
            " SELECT  m.mabn,m.makb,m.ngaykcb,m.ngayxn," +
            "         CASE WHEN :blicense THEN bn.holot || ' ' || bn.ten ELSE '***PHIÊN BẢN KHÔNG HỖ TRỢ***' END AS hoten," +
            "         CASE WHEN bn.gioitinh = 1 THEN dk.tuoi || CASE dk.dvttuoi WHEN 2 THEN ' th' WHEN 3 THEN ' ng' ELSE '' END END AS tuoinam," +
            "         CASE WHEN bn.gioitinh = 0 THEN dk.tuoi || CASE dk.dvttuoi WHEN 2 THEN ' th' WHEN 3 THEN ' ng' ELSE '' END END AS tuoinu," +
            "         bn.diachi,dk.mathe AS sobhyt,dv.tendv AS noigui,ls.kqcdoan AS chandoan," +
            "         loai.stt AS sttloai,cls.stt,cls.sttxn,cls.tencls,m.ketqua,(nv.holot || ' ' || nv.ten) AS nguoixn" +
            " FROM    current.psmotaxn m" +
            "         JOIN current.chidinhcls ls ON m.mabn = ls.mabn AND m.makb = ls.makb AND m.macls = ls.macls AND m.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0" +
            "         LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt" +
            "         LEFT JOIN current.dmbenhnhan bn ON m.mabn = bn.mabn" +
            "         LEFT JOIN current.psdangky dk ON m.mabn = dk.mabn AND m.makb = dk.makb AND COALESCE(dk.xoa,0) = 0" +
            "         LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv" +
            "         LEFT JOIN current.dmcls cls ON m.macls = cls.macls" +
            "         LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai" +
            "         LEFT JOIN current.dmnhanvien nv ON m.nvthuchien = nv.manv" +
            " WHERE   m.ngayxn BETWEEN :tungay AND :denngay AND" +
            "         (:bhyt < 0 OR dt.bhyt = :bhyt) AND" +
            "         NOT (:an_khongthanh AND COALESCE(ls.bhyt,0) = 0) AND" +
            "         (:corong OR COALESCE(m.ketqua,'') != '')";

        private readonly string dienThoai;
        private readonly System.Windows.Forms.ComboBox cboDoiTuong;

        public FrmSoXetNghiem(string taikhoan, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string dienThoai, string tendv, string maBVBH, bool bLicense)
            : this("FrmSoXetNghiem", "Sổ xét nghiệm", thangKT, namKT, ngayLV, tenSYT, tenBV, dienThoai, tendv, maBVBH, bLicense)
        {
        }

        protected FrmSoXetNghiem(string name, string text, string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string dienThoai, string tendv, string maBVBH, bool bLicense)
            : base(name, text, thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            this.dienThoai = dienThoai ?? "";
            // The categories by dmdoituong.bhyt: 0 paying, 1 insured, 2 children, 3 free, 4 health checks.
            cboDoiTuong = Chon("cboDoiTuong", "Đối tượng", "Tất cả", "Thu phí", "BHYT", "Trẻ em", "Miễn phí", "Khám sức khỏe");
        }

        protected override DataTable LayDuLieu()
        {
            return DuLieu(SQL_SO + " ORDER BY m.ngayxn,m.mabn,loai.stt,cls.stt,cls.sttxn", true);
        }

        /// <summary>The rows of sql (over SQL_SO) for the period and the category chosen; corong keeps the empty results.</summary>
        protected DataTable DuLieu(string sql, bool corong)
        {
            int bhyt = cboDoiTuong.SelectedIndex - 1;
            return NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text, sql,
                new NpgsqlParameter("blicense", bLicense), new NpgsqlParameter("tungay", TuNgay), new NpgsqlParameter("denngay", DenNgay),
                new NpgsqlParameter("bhyt", bhyt), new NpgsqlParameter("an_khongthanh", (bhyt == 1 || bhyt == 2) && ClsDangNhap.xnBHYT_SoXN.Trim() == "0"),
                new NpgsqlParameter("corong", corong));
        }

        protected override string[] Cot()
        {
            return new[] { "ngayxn|Ngày|75|dd/MM/yyyy", "hoten|Họ tên|140", "tuoinam|Nam|40", "tuoinu|Nữ|40", "diachi|Địa chỉ|150", "sobhyt|Số thẻ BHYT|110",
                "noigui|Nơi gửi|110", "chandoan|Chẩn đoán|130", "tencls|Xét nghiệm|150", "ketqua|Kết quả|80", "nguoixn|Người xét nghiệm|120" };
        }

        protected override string[] ThongTin()
        {
            return dienThoai == "" ? new string[0] : new[] { "Điện thoại: " + dienThoai };
        }
    }
}
