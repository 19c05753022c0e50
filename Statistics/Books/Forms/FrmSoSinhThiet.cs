/*
 * Builds the biopsy register. The base FrmBaoCaoXN supplies the period, the license flag and the
 * report frame, and this form supplies the query through LayDuLieu and the column layout through
 * Cot.
 */
using System;
using System.Data;
using LibraryApp;
using Npgsql;
using Statistics.Forms.Laboratory;

namespace Statistics.Books.Forms
{
    /// <summary>
    /// "Sổ giải phẫu bệnh sinh thiết": the biopsies of the period's orders that this department (madv) has read
    /// (pssinhthiet, with the patient, the ordering department and the one who gave the result). Unlicensed, the
    /// patient's name prints as the unsupported-version notice.
    /// </summary>
    public class FrmSoSinhThiet : FrmBaoCaoXN
    {
        /// <summary>
        /// The age goes to the male column when gioitinh is 1 and to the female column when it is
        /// 0, with ' th' added for dvttuoi 2, ' ng' for 3 and nothing otherwise. For example, tuoi
        /// 5, dvttuoi 2 and gioitinh 0 give tuoinu '5 th' and a null tuoinam, and any other
        /// gioitinh leaves both null. Every join is LEFT, so a biopsy still lists with nulls when
        /// it has no matching order, patient or reader, and noigui comes from the order's
        /// department.
        /// </summary>
        private const string SQL_SO =
            " SELECT  st.soluutru,st.mabn,st.ngaykcb,st.ngaydoc," +
            "         CASE WHEN :blicense THEN bn.holot || ' ' || bn.ten ELSE '***PHIÊN BẢN KHÔNG HỖ TRỢ***' END AS hoten," +
            "         CASE WHEN bn.gioitinh = 1 THEN dk.tuoi || CASE dk.dvttuoi WHEN 2 THEN ' th' WHEN 3 THEN ' ng' ELSE '' END END AS tuoinam," +
            "         CASE WHEN bn.gioitinh = 0 THEN dk.tuoi || CASE dk.dvttuoi WHEN 2 THEN ' th' WHEN 3 THEN ' ng' ELSE '' END END AS tuoinu," +
            "         bn.diachi,dv.tendv AS noigui,st.chandoanlamsang,st.duoclaytu,st.nhanxetdaithe,st.nhanxetvithe,st.chandoangiaiphaubenh," +
            "         (nv.holot || ' ' || nv.ten) AS nguoidoc" +
            " FROM    current.pssinhthiet st" +
            "         LEFT JOIN current.chidinhcls ls ON st.mabn = ls.mabn AND st.makb = ls.makb AND st.macls = ls.macls AND st.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0" +
            "         LEFT JOIN current.dmbenhnhan bn ON st.mabn = bn.mabn" +
            "         LEFT JOIN current.psdangky dk ON st.mabn = dk.mabn AND st.makb = dk.makb AND COALESCE(dk.xoa,0) = 0" +
            "         LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv" +
            "         LEFT JOIN current.dmnhanvien nv ON st.manvtraketqua = nv.manv" +
            " WHERE   st.ngaykcb BETWEEN :tungay AND :denngay AND st.madv = :madv" +
            " ORDER BY st.ngaykcb,st.soluutru";

        private readonly string madv;

        public FrmSoSinhThiet(string thangKT, string namKT, DateTime ngayLV, string tenSYT, string tenBV, string taikhoan, string madv, string tenmay, string dienThoai, string tendv, string maBVBH, bool bLicense)
            : base("FrmSoSinhThiet", "Sổ giải phẫu bệnh sinh thiết", thangKT, namKT, ngayLV, tenSYT, tenBV, tendv, maBVBH, bLicense)
        {
            // A null madv becomes empty, so the filter compares with '' instead of binding a null.
            this.madv = madv ?? "";
        }

        protected override DataTable LayDuLieu()
        {
            // The parameter names leave out the colon that the SQL puts before them.
            return NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text, SQL_SO, new NpgsqlParameter("blicense", bLicense),
                new NpgsqlParameter("tungay", TuNgay), new NpgsqlParameter("denngay", DenNgay), new NpgsqlParameter("madv", madv));
        }

        protected override string[] Cot()
        {
            // Each entry reads field|header|width, with a fourth part giving the date pattern on
            // ngaykcb. The field names must match the query's column aliases.
            return new[] { "soluutru|Số lưu trữ|70", "ngaykcb|Ngày|75|dd/MM/yyyy", "hoten|Họ tên|130", "tuoinam|Nam|40", "tuoinu|Nữ|40", "diachi|Địa chỉ|130",
                "noigui|Nơi gửi|100", "chandoanlamsang|Chẩn đoán lâm sàng|120", "duoclaytu|Lấy từ|90", "nhanxetdaithe|Đại thể|120", "nhanxetvithe|Vi thể|120",
                "chandoangiaiphaubenh|Chẩn đoán giải phẫu bệnh|130", "nguoidoc|Người đọc|110" };
        }
    }
}
