/*
 * Builds SQL text for PostgreSQL (`to_char`, `||`, `::numeric`), runs it through the inherited
 * `getTable` and `getOneValue`, and returns service rows or a balance for one patient record
 * identified by `mabn` and `maba`. The three service-list methods share one pattern. They turn
 * `pchiphint` and `ptoacon` into safe number lists with `numberList` and escape text keys with
 * `quoteSql`. They read a date from `getNgayVV` and pass it to `getTextCLS` for the catalog
 * subquery `dm`, then filter on `dm.kho`. `getCLS_Mau02` drops 'CV' rows,
 * `getCLS_ChuyenVien_Mau02` keeps only them, and `getCLS_ChiPhiINT` keeps both. The other methods
 * sum a ledger, compare two times to the second, and list units.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using Npgsql;
using System.Collections;
using System.Globalization;
using LORDELIX.Classes;

namespace LORDELIX.Classes 
{
    public partial class xAdaptersBC : Functions
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal; for example
        /// O'Neil becomes O''Neil, and null becomes an empty string, giving the literal ''.
        /// </summary>
        private static string quoteSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma list such as " (3, -1,02) " into "3,-1,2" by re-printing each item as a
        /// long, so only digits, minus signs and commas reach the SQL. Any item that is not a plain
        /// integer throws FormatException, including an empty item as in "1,,2". An item beyond the
        /// range of long throws OverflowException.
        /// </summary>
        private static string numberList(string value)
        {
            // Null is treated as an empty string, so a null list gives "" rather than an
            // exception.
            string s = (value ?? "").Trim();
            // Only one outer pair of parentheses is removed, and only when both are present, so
            // "(1,2)" and "1,2" give the same result.
            if (s.StartsWith("(") && s.EndsWith(")")) s = s.Substring(1, s.Length - 2);
            // Input that is empty or only blanks, including "( )", returns "", which callers
            // splice straight into an IN list.
            if (s.Trim().Length == 0) return "";
            // AllowLeadingSign permits one leading + or -, and the invariant culture is used for
            // parsing and printing. Decimal points and group separators are rejected, and a "+5"
            // comes out as "5".
            return string.Join(",", s.Split(',').Select(x => long.Parse(x.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Returns one row per service line of the record whose chiphint is in `pchiphint` and
        /// whose catalog `kho` is not 'CV', with price, cover and discount columns computed in SQL.
        /// The setting read as TD37 chooses between two column layouts. `pchiphint`, and `ptoacon`
        /// when `pmacon` is empty, must give at least one number, since an empty list becomes "IN
        /// ()", which PostgreSQL rejects.
        /// </summary>
        public DataTable getCLS_Mau02(string pmakhoa, string pmabn, string pmaba, string pmakb, string pchiphint, string ptoacon, string pmacon, int pNoiTru)
        {
            DataTable dt = new DataTable();
            string giabh = "";
            string sKhoaPhong = "";
            // Each setting must exist and be an integer: a null from `getThamSo` becomes "", and
            // int.Parse("") throws FormatException before any query runs.
            int mautd = int.Parse(getThamSo("maubhyt.tenhh")?.ToString() ?? "");
            int giagoc21 = int.Parse(getThamSo("phieu02.giagoc")?.ToString() ?? "");
            int TD37 = int.Parse(getThamSo("maubhyt.matd37")?.ToString() ?? "");
            // Uses `ls.giabhdm` when it is non-zero and falls back to `ls.giabh` otherwise. For
            // example, giabhdm 0 with giabh 50000 gives 50000, while giabhdm 45000 gives 45000.
            giabh =   " CASE WHEN coalesce(ls.giabhdm,0) = 0 THEN ls.giabh ELSE ls.giabhdm END "; 
            // The normalized list is wrapped in parentheses for the IN test below, so "1, 2"
            // becomes "(1,2)".
            pchiphint = "(" + numberList(pchiphint) + ")";
            string toacon_s = "";
            string toacon_d;
            // `pmacon` must not be null, or Equals throws. With an empty `pmacon`, rows are
            // filtered by the `ptoacon` list. Otherwise only rows with toacon 1 and a matching
            // macon pass. For example, "" and "0,1" give "IN (0,1)", while "C1" gives "IN (1) AND
            // COALESCE(macon,'') = 'C1'".
            if (pmacon.Equals(string.Empty))
            {
                toacon_s = "";
                toacon_d = numberList(ptoacon);
            }
            else
            {
                toacon_s = " AND COALESCE(macon,'') = '" + quoteSql(pmacon) + "' ";
                toacon_d = "1";
            }
            // An empty `pmakhoa` leaves out the unit filter, so lines from every `madv` are
            // returned; a null `pmakhoa` throws.
            if (!pmakhoa.Equals(string.Empty)) sKhoaPhong = " AND ls.madv = '" + quoteSql(pmakhoa) + "' ";
            string sqlstr = "";
            // When `getNgayVV` returns an empty table, `dNgayVV` stays DateTime.MinValue and that
            // value is what `getTextCLS` receives.
            Hashtable ngayvv = getNgayVV(pmabn, pmaba, pmakb);
            DateTime dNgayVV = default(DateTime);
            if (ngayvv.Count > 0)
            {
                // Convert.ToDateTime on a missing "ngayvv" entry (null from the Hashtable indexer)
                // yields DateTime.MinValue; a value that is not a date throws.
                dNgayVV = Convert.ToDateTime(ngayvv["ngayvv"]);
            }
            try
            {
                // The TD37 layout differs from the other in three columns. `tenhh` is prefixed
                // with `macls_td37` and a dash when that code is non-empty. `tyle_dv` is lowered
                // by `ptmiengiam`. `thanhtien` is scaled by `ptmiengiam`/100 whenever `ptmiengiam`
                // is above zero.
                if (TD37 == 1)
                {
                    sqlstr = "";
                    // For example, `macls_td37` 'A' and `tenhh` 'B' give 'A-B'; a null or empty
                    // code leaves 'B'.
                    sqlstr += "	SELECT COALESCE(ls.macon,'') as macon, ls.macls as mahh, case when coalesce(dm.macls_td37,'') !='' then dm.macls_td37 || '-' || dm.tenhh else dm.tenhh end as tenhh, dm.tenhc, dm.dvt, 0 as stent, ";
                    // For example, tile 100 with ptmiengiam 20 gives tyle_dv 80; with ptmiengiam 0
                    // or null, tile is returned as is, null tile counting as 0.
                    sqlstr += "	CASE WHEN COALESCE(ls.ptmiengiam,0) > 0 THEN  COALESCE(ls.tile,0) - COALESCE(ls.ptmiengiam,0) ELSE COALESCE(ls.tile,0) END AS tyle_dv, " ;
                    sqlstr += "coalesce(dm.tyle_tt,100) as tyle_tt, 0 as thuock, ";
                    sqlstr += "	    dm.phan, dm.tenphan , dm.muc , dm.tenmuc , dm.kho, ls.bhyt as bhthanhtoan , dt.bhyt , ";
                    // Scales `dongia` by 100/tile, treating a tile of 0 or null as 100 so the
                    // division never hits zero; a zero or null `thanhtien` forces 0. For example,
                    // dongia 30000 with tile 50 gives 30000 * 2 = 60000.
                    sqlstr += "	    dm.maloai, " + "CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.dongia * (100/CASE WHEN COALESCE(ls.tile, 0) = 0 THEN 100 ELSE COALESCE(ls.tile, 0) END) END as giavat , ";
                    sqlstr += "	    CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.dongia * (100/CASE WHEN COALESCE(ls.tile, 0) = 0 THEN 100 ELSE COALESCE(ls.tile, 0) END) END as dongia , ";
                    sqlstr += "	    " + giabh + " as giabh, ";
                    sqlstr += "	    '' as handung, ls.madt, ls.mathe, ";
                    // The visit time `ngaykcb` is emitted three times as a number built by to_char
                    // and once as dd/MM/yyyy text for display.
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngaylap, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd1, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                    // These constant zero and empty columns are never filled by the query itself;
                    // they only give the result table those column names.
                    sqlstr += "	    cast(0 as numeric) as slxuat, cast(0 as numeric) as sltra, ls.soluong, ";
                    sqlstr += "	    cast(0 as numeric) as tienxuat, cast(0 as numeric) as tientra, ";
                    // When `ptmiengiam` is above zero, the amount becomes `thanhtien` multiplied
                    // by `ptmiengiam`/100; otherwise `thanhtien` is returned with null read as 0.
                    sqlstr += "	    CASE WHEN COALESCE(ls.ptmiengiam,0) > 0 THEN  COALESCE(ls.thanhtien,0) * (COALESCE(ls.ptmiengiam,0)/100)  ELSE COALESCE(ls.thanhtien,0) END  AS thanhtien, ";
                    sqlstr += "	    cast(0 as numeric) as tienxuatbh,  cast(0 as numeric) as tientrabh, ";
                    // Uses the stored `ls.giabh`, not the `giabh` expression above. For example,
                    // soluong 2 and giabh 50000 give 100000, and a zero `thanhtien` gives 0.
                    sqlstr += "	    ls.soluong* CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.giabh END as thanhtienbh, ";
                    sqlstr += "	    coalesce(ls.chenhlech,0) as chenhlech , coalesce(ls.chenhlech,0)* ls.soluong as thanhtiencl, coalesce(ls.pttraituyen,0) as pttraituyen, ";
                    sqlstr += "	    coalesce(ls.miengiam,0) as miengiam, coalesce(ls.ptmiengiam,0.00) as ptmiengiam , coalesce(ls.dichvu,0) as dichvu ,  ";
                    sqlstr += "	    coalesce(ls.thanhtienmg,0) as thanhtienmg, ";
                    sqlstr += "	    cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, ";
                    sqlstr += "	    coalesce(ls.ktcao,0) as ktcao, substr(ls.mathe,1,2) as mathe, ";
                    // `ptthu` comes from the `bnnoitru` row when toacon is 0 or null and from the
                    // `ttcon` row otherwise; either missing row counts as 0.
                    sqlstr += "	    coalesce(nt.tienthu_ktc,0) as tienthu_ktc, CASE WHEN coalesce(ls.toacon, 0) = 0 THEN coalesce(nt.ptthu,0) ELSE coalesce(tt.ptthu,0) END as ptthu, 0 as t_trantt, '' as khole, '' as khochan, ";
                    sqlstr += "	    coalesce(ls.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                    sqlstr += "	    coalesce(ls.chiphint,0) as cpnoibo ";
                    // The chiphint filter is applied inside the subquery before any join, and a
                    // null chiphint counts as 0, so a list containing 0 also keeps rows with no
                    // value.
                    sqlstr += " FROM (SELECT * FROM " + xTables.chidinhcls + " as cls WHERE COALESCE(chiphint,0) IN " + pchiphint + ") as ls ";
                    sqlstr += "     LEFT JOIN " + xTables.dmdoituong + " dt ON ls.madt = dt.madt ";
                    sqlstr += "     LEFT JOIN " + xTables.bnnoitru + " nt ON ls.mabn = nt.mabn AND ls.maba = nt.maba ";
                    // These are left joins, so each extra matching row in `bnnoitru` or `ttcon`
                    // repeats the service line in the output.
                    sqlstr += "     LEFT JOIN " + xTables.ttcon + " tt ON ls.mabn = tt.mabnme AND ls.maba = tt.maba ";
                    sqlstr += "	LEFT JOIN ";
                    // `getTextCLS` supplies the SQL text of the catalog subquery aliased `dm`,
                    // matched on `macls = mahh`.
                    sqlstr += "	    ( " + this.getTextCLS(dNgayVV);
                    sqlstr += "	    ) as dm ON ls.macls = dm.mahh ";
                    sqlstr += " WHERE ls.mabn = '" + quoteSql(pmabn) + "'";
                    sqlstr += "	    AND ls.maba ='" + quoteSql(pmaba) + "'";
                    // Rows whose catalog entry has a non-empty `macha` are dropped; a line with no
                    // catalog match passes this test because the coalesce turns null into ''.
                    sqlstr += "	    AND COALESCE(dm.macha,'') = '' ";
                    // A null `xoa` makes this comparison null, so such rows are dropped as well as
                    // rows with `xoa` 1.
                    sqlstr += "	    AND ls.xoa != 1 ";
                    sqlstr += "	    AND ls.noitru = " + pNoiTru.ToString();
                    // A line with no catalog match has a null `kho` and fails this test, so every
                    // returned row has a catalog entry. The 'CV' rows are the ones
                    // `getCLS_ChuyenVien_Mau02` returns.
                    sqlstr += "	    AND dm.kho != 'CV' ";
                    sqlstr += "	    AND coalesce(ls.toacon,0) IN (" + toacon_d + ")" + toacon_s + sKhoaPhong;
                    sqlstr += " ORDER BY dm.phan, ls.ngaykcb  ";
                }
                else
                {
                    // This layout uses the plain catalog name, the raw tile as `tyle_dv` and the
                    // raw `thanhtien`, ignoring `ptmiengiam` in those columns.
                    sqlstr = "";
                    sqlstr += "	SELECT COALESCE(ls.macon,'') as macon, ls.macls as mahh, dm.tenhh, dm.tenhc, dm.dvt, 0 as stent, coalesce(ls.tile,0) as tyle_dv, coalesce(dm.tyle_tt,100) as tyle_tt, 0 as thuock,";
                    sqlstr += "	    dm.phan, dm.tenphan , dm.muc , dm.tenmuc , dm.kho, ls.bhyt as bhthanhtoan , dt.bhyt , ";
                    sqlstr += "	    dm.maloai, ";
                    sqlstr += "	    CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.dongia * (100/CASE WHEN COALESCE(ls.tile, 0) = 0 THEN 100 ELSE COALESCE(ls.tile, 0) END) END as giavat , ";
                    sqlstr += "	    CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.dongia * (100/CASE WHEN COALESCE(ls.tile, 0) = 0 THEN 100 ELSE COALESCE(ls.tile, 0) END) END as dongia , ";
                    sqlstr += "	    " + giabh + " as giabh, ";
                    sqlstr += "	    '' as handung, ls.madt, ls.mathe, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngaylap, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd1, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                    sqlstr += "	    cast(0 as numeric) as slxuat, cast(0 as numeric) as sltra, ls.soluong, ";
                    sqlstr += "	    cast(0 as numeric) as tienxuat, cast(0 as numeric) as tientra, coalesce(ls.thanhtien,0) as thanhtien, cast(0 as numeric) as tienxuatbh,  cast(0 as numeric) as tientrabh, ";
                    sqlstr += "	    ls.soluong* CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.giabh END as thanhtienbh, ";
                    sqlstr += "	    coalesce(ls.chenhlech,0) as chenhlech , coalesce(ls.chenhlech,0)* ls.soluong as thanhtiencl, coalesce(ls.pttraituyen,0) as pttraituyen, ";
                    sqlstr += "	    coalesce(ls.miengiam,0) as miengiam, coalesce(ls.ptmiengiam,0.00) as ptmiengiam , coalesce(ls.dichvu,0) as dichvu ,  ";
                    sqlstr += "	    coalesce(ls.thanhtienmg,0) as thanhtienmg, ";
                    sqlstr += "	    cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, ";
                    sqlstr += "	    coalesce(ls.ktcao,0) as ktcao, substr(ls.mathe,1,2) as mathe, ";
                    sqlstr += "	    coalesce(nt.tienthu_ktc,0) as tienthu_ktc, CASE WHEN coalesce(ls.toacon, 0) = 0 THEN coalesce(nt.ptthu,0) ELSE coalesce(tt.ptthu,0) END as ptthu, 0 as t_trantt, '' as khole, '' as khochan, ";
                    sqlstr += "	    coalesce(ls.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                    sqlstr += "	    coalesce(ls.chiphint,0) as cpnoibo ";
                    sqlstr += " FROM (SELECT * FROM " + xTables.chidinhcls + " as cls WHERE COALESCE(chiphint,0) IN " + pchiphint + ") as ls ";
                    sqlstr += "     LEFT JOIN " + xTables.dmdoituong + " dt ON ls.madt = dt.madt ";
                    sqlstr += "     LEFT JOIN " + xTables.bnnoitru + " nt ON ls.mabn = nt.mabn AND ls.maba = nt.maba ";
                    sqlstr += "     LEFT JOIN " + xTables.ttcon + " tt ON ls.mabn = tt.mabnme AND ls.maba = tt.maba ";
                    sqlstr += "	LEFT JOIN ";
                    sqlstr += "	    ( " + this.getTextCLS(dNgayVV);
                    sqlstr += "	    ) as dm ON ls.macls = dm.mahh ";
                    sqlstr += " WHERE ls.mabn = '" + quoteSql(pmabn) + "'";
                    sqlstr += "	    AND ls.maba ='" + quoteSql(pmaba) + "'";
                    sqlstr += "	    AND COALESCE(dm.macha,'') = '' ";
                    sqlstr += "	    AND ls.xoa != 1 ";
                    sqlstr += "	    AND ls.noitru = " + pNoiTru.ToString();
                    sqlstr += "	    AND dm.kho != 'CV' ";
                    sqlstr += "	    AND coalesce(ls.toacon,0) IN (" + toacon_d + ")" + toacon_s + sKhoaPhong;
                    sqlstr += " ORDER BY dm.phan, ls.ngaykcb ";
                }
                // Any failure in building or running the query, including the parse errors above,
                // reaches the caller instead of an empty table.
                dt = getTable(sqlstr);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        private void PhanMucCLS(DataTable data)
		{
		}

        /// <summary>
        /// Returns only the lines whose catalog `kho` is 'CV', with the same inputs and filters as
        /// `getCLS_Mau02`, and reads no settings. `tyle_dv` and `thanhtien` always apply the
        /// `ptmiengiam` rule. `dongia`, `giavat` and `giabh` are the stored values. `ttcon` is not
        /// joined, and `tienthu_ktc` and `ptthu` are constant 0. The two-letter part of `mathe` is
        /// named `mathe1`. Source rows are de-duplicated and sorted by `kho` and `maloai`.
        /// </summary>
        public DataTable getCLS_ChuyenVien_Mau02(string pmakhoa, string pmabn, string pmaba, string pmakb, string pchiphint, string ptoacon, string pmacon, int pNoiTru)
        {
            pchiphint = "(" + numberList(pchiphint) + ")";
            string toacon_s = "";
            string toacon_d;
            if (pmacon.Equals(string.Empty))
            {
                toacon_s = "";
                toacon_d = numberList(ptoacon);
            }
            else
            {
                toacon_s = " AND COALESCE(macon,'') = '" + quoteSql(pmacon) + "' ";
                toacon_d = "1";
            }
            string sKhoaPhong = "";
            if (!pmakhoa.Equals(string.Empty)) sKhoaPhong = " AND ls.madv = '" + quoteSql(pmakhoa) + "' ";
            Hashtable ngayvv = getNgayVV(pmabn, pmaba, pmakb);
            DateTime dNgayVV = default(DateTime);
            if (ngayvv.Count > 0)
            {
                dNgayVV = Convert.ToDateTime(ngayvv["ngayvv"]);
            }
            DataTable dt = new DataTable();
            string sqlstr = "";
            try
            {
                sqlstr = "";
                // `stent` is typed as numeric here, where the other two queries emit a plain 0.
                sqlstr += "	SELECT COALESCE(ls.macon,'') as macon, ls.macls as mahh, dm.tenhh, dm.tenhc, dm.dvt, 0::numeric as stent, ";
                sqlstr += "	CASE WHEN COALESCE(ls.ptmiengiam,0) > 0 THEN  COALESCE(ls.tile,0) - COALESCE(ls.ptmiengiam,0) ELSE COALESCE(ls.tile,0) END AS tyle_dv, ";
                sqlstr += "	COALESCE(dm.tyle_tt,100) as tyle_tt, 0 as thuock,";
                sqlstr += "	    dm.phan, dm.tenphan , dm.muc , dm.tenmuc , dm.kho, ls.bhyt as bhthanhtoan , dt.bhyt , ";
                sqlstr += "	    dm.maloai, ";
                sqlstr += "	    ls.dongia as giavat , ls.dongia , ls.giabh, '' as handung, ls.madt, ls.mathe, ";
                sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd, ";
                sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngaylap, ";
                sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd1, ";
                sqlstr += "	    cast(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                sqlstr += "	    cast(0 as numeric) as slxuat, cast(0 as numeric) as sltra, coalesce(ls.soluong,0) as soluong, ";
                sqlstr += "	    cast(0 as numeric) as tienxuat, cast(0 as numeric) as tientra, ";
                sqlstr += "	    CASE WHEN COALESCE(ls.ptmiengiam,0) > 0 THEN  COALESCE(ls.thanhtien,0) * (COALESCE(ls.ptmiengiam,0)/100)  ELSE COALESCE(ls.thanhtien,0) END  AS thanhtien, ";
                // If either `soluong` or `giabh` is null, the product is null and the coalesce
                // turns it into 0.
                sqlstr += "	    cast(0 as numeric) as tienxuatbh,  cast(0 as numeric) as tientrabh, coalesce(ls.soluong* ls.giabh,0) as thanhtienbh, ";
                sqlstr += "	    coalesce(ls.chenhlech,0) as chenhlech , coalesce(ls.chenhlech,0)* ls.soluong as thanhtiencl, coalesce(ls.pttraituyen,0) as pttraituyen, coalesce(ls.miengiam,0) as miengiam, ";
                sqlstr += "	    coalesce(ls.ptmiengiam,0.00) as ptmiengiam , coalesce(ls.dichvu,0) as dichvu ,  ";
                sqlstr += "	    coalesce(ls.thanhtienmg,0) as thanhtienmg, ";
                sqlstr += "	    cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra,  ";
                sqlstr += "	    coalesce(ls.ktcao,0) as ktcao, substr(ls.mathe,1,2) as mathe1, ";
                sqlstr += "	    0 as tienthu_ktc, 0 as ptthu, 0 as t_trantt , '' as khole, '' as khochan , coalesce(ls.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                sqlstr += "	    coalesce(ls.chiphint,0) as cpnoibo ";
                // DISTINCT removes fully identical `chidinhcls` rows before the joins, so
                // duplicate orders show once; the `bnnoitru` join can still repeat a line.
                sqlstr += " FROM (SELECT DISTINCT * FROM " + xTables.chidinhcls + " as cls WHERE COALESCE(chiphint,0) IN " + pchiphint + ") as ls ";
                sqlstr += " LEFT JOIN " + xTables.dmdoituong + " dt ON ls.madt = dt.madt ";
                sqlstr += " LEFT JOIN " + xTables.bnnoitru + " nt ON ls.mabn = nt.mabn AND ls.maba = nt.maba ";
                sqlstr += "	LEFT JOIN ";
                sqlstr += "	    ( " + this.getTextCLS(dNgayVV);
                sqlstr += "	    ) as dm ON ls.macls = dm.mahh ";
                sqlstr += " WHERE ls.mabn = '" + quoteSql(pmabn) + "'";
                sqlstr += "	    AND ls.maba ='" + quoteSql(pmaba) + "'";
                sqlstr += "	    AND COALESCE(dm.macha,'') = '' ";
                sqlstr += "	    AND ls.xoa != 1 ";
                sqlstr += "	    AND ls.noitru = " + pNoiTru.ToString();
                // The equality also drops lines with no catalog match, since a null `kho` never
                // equals 'CV'.
                sqlstr += "	    AND dm.kho = 'CV' ";
                sqlstr += "	    AND coalesce(ls.toacon,0) IN (" + toacon_d + ")" + toacon_s + sKhoaPhong;
                sqlstr += " ORDER BY dm.kho, dm.maloai ";
                dt = getTable(sqlstr);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return dt;
        }
        /// <summary>
        /// Builds the same two layouts as `getCLS_Mau02`, chosen by the same setting, but without
        /// any test on `dm.kho`, so 'CV' lines appear next to the others. Because no test on `kho`
        /// is made, a service line with no catalog match is kept here with null catalog columns,
        /// while `getCLS_Mau02` drops it.
        /// </summary>
        public DataTable getCLS_ChiPhiINT(string pmakhoa, string pmabn, string pmaba, string pmakb, string pchiphint, string ptoacon, string pmacon, int pNoiTru)
        {
            DataTable dt = new DataTable();
            string giabh = "";
            string sKhoaPhong = "";
            // The same three settings are parsed, with the same rule that each must be present and
            // an integer or int.Parse throws.
            int mautd = int.Parse(getThamSo("maubhyt.tenhh")?.ToString() ?? "");
            int giagoc21 = int.Parse(getThamSo("phieu02.giagoc")?.ToString() ?? "");
            int TD37 = int.Parse(getThamSo("maubhyt.matd37")?.ToString() ?? "");
            giabh = " CASE WHEN coalesce(ls.giabhdm,0) = 0 THEN ls.giabh ELSE ls.giabhdm END ";
            pchiphint = "(" + numberList(pchiphint) + ")";
            string toacon_s = "";
            string toacon_d;
            if (pmacon.Equals(string.Empty))
            {
                toacon_s = "";
                toacon_d = numberList(ptoacon);
            }
            else
            {
                toacon_s = " AND COALESCE(macon,'') = '" + quoteSql(pmacon) + "' ";
                toacon_d = "1";
            }
            if (!pmakhoa.Equals(string.Empty)) sKhoaPhong = " AND ls.madv = '" + quoteSql(pmakhoa) + "' ";
            string sqlstr = "";
            Hashtable ngayvv = getNgayVV(pmabn, pmaba, pmakb);
            DateTime dNgayVV = default(DateTime);
            if (ngayvv.Count > 0)
            {
                dNgayVV = Convert.ToDateTime(ngayvv["ngayvv"]);
            }
            try
            {
                if (TD37 == 1)
                {
                    sqlstr = "";
                    sqlstr += "	SELECT COALESCE(ls.macon,'') as macon, ls.macls as mahh, case when coalesce(dm.macls_td37,'') !='' then dm.macls_td37 || '-' || dm.tenhh else dm.tenhh end as tenhh, dm.tenhc, dm.dvt, 0 as stent, ";
                    sqlstr += "	CASE WHEN COALESCE(ls.ptmiengiam,0) > 0 THEN  COALESCE(ls.tile,0) - COALESCE(ls.ptmiengiam,0) ELSE COALESCE(ls.tile,0) END AS tyle_dv, ";
                    sqlstr += "coalesce(dm.tyle_tt,100) as tyle_tt, 0 as thuock, ";
                    sqlstr += "	    dm.phan, dm.tenphan , dm.muc , dm.tenmuc , dm.kho, ls.bhyt as bhthanhtoan , dt.bhyt , ";
                    sqlstr += "	    dm.maloai, " + "CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.dongia * (100/CASE WHEN COALESCE(ls.tile, 0) = 0 THEN 100 ELSE COALESCE(ls.tile, 0) END) END as giavat , ";
                    sqlstr += "	    CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.dongia * (100/CASE WHEN COALESCE(ls.tile, 0) = 0 THEN 100 ELSE COALESCE(ls.tile, 0) END) END as dongia , ";
                    sqlstr += "	    " + giabh + " as giabh, ";
                    sqlstr += "	    '' as handung, ls.madt, ls.mathe, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngaylap, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd1, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                    sqlstr += "	    cast(0 as numeric) as slxuat, cast(0 as numeric) as sltra, ls.soluong, ";
                    sqlstr += "	    cast(0 as numeric) as tienxuat, cast(0 as numeric) as tientra, ";
                    sqlstr += "	    CASE WHEN COALESCE(ls.ptmiengiam,0) > 0 THEN  COALESCE(ls.thanhtien,0) * (COALESCE(ls.ptmiengiam,0)/100)  ELSE COALESCE(ls.thanhtien,0) END  AS thanhtien, ";
                    sqlstr += "	    cast(0 as numeric) as tienxuatbh,  cast(0 as numeric) as tientrabh, ";
                    sqlstr += "	    ls.soluong* CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.giabh END as thanhtienbh, ";
                    sqlstr += "	    coalesce(ls.chenhlech,0) as chenhlech , coalesce(ls.chenhlech,0)* ls.soluong as thanhtiencl, coalesce(ls.pttraituyen,0) as pttraituyen, ";
                    sqlstr += "	    coalesce(ls.miengiam,0) as miengiam, coalesce(ls.ptmiengiam,0.00) as ptmiengiam , coalesce(ls.dichvu,0) as dichvu ,  ";
                    sqlstr += "	    coalesce(ls.thanhtienmg,0) as thanhtienmg, ";
                    sqlstr += "	    cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, ";
                    sqlstr += "	    coalesce(ls.ktcao,0) as ktcao, substr(ls.mathe,1,2) as mathe, ";
                    sqlstr += "	    coalesce(nt.tienthu_ktc,0) as tienthu_ktc, CASE WHEN coalesce(ls.toacon, 0) = 0 THEN coalesce(nt.ptthu,0) ELSE coalesce(tt.ptthu,0) END as ptthu, 0 as t_trantt, '' as khole, '' as khochan, ";
                    sqlstr += "	    coalesce(ls.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                    sqlstr += "	    coalesce(ls.chiphint,0) as cpnoibo ";
                    sqlstr += " FROM (SELECT * FROM " + xTables.chidinhcls + " as cls WHERE COALESCE(chiphint,0) IN " + pchiphint + ") as ls ";
                    sqlstr += "     LEFT JOIN " + xTables.dmdoituong + " dt ON ls.madt = dt.madt ";
                    sqlstr += "     LEFT JOIN " + xTables.bnnoitru + " nt ON ls.mabn = nt.mabn AND ls.maba = nt.maba ";
                    sqlstr += "     LEFT JOIN " + xTables.ttcon + " tt ON ls.mabn = tt.mabnme AND ls.maba = tt.maba ";
                    sqlstr += "	LEFT JOIN ";
                    sqlstr += "	    ( " + this.getTextCLS(dNgayVV);
                    sqlstr += "	    ) as dm ON ls.macls = dm.mahh ";
                    sqlstr += " WHERE ls.mabn = '" + quoteSql(pmabn) + "'";
                    sqlstr += "	    AND ls.maba ='" + quoteSql(pmaba) + "'";
                    sqlstr += "	    AND COALESCE(dm.macha,'') = '' ";
                    sqlstr += "	    AND ls.xoa != 1 ";
                    sqlstr += "	    AND ls.noitru = " + pNoiTru.ToString();
                    // This filter list has no `kho` condition, which is the only WHERE difference
                    // from `getCLS_Mau02`.
                    sqlstr += "	    AND coalesce(ls.toacon,0) IN (" + toacon_d + ")" + toacon_s + sKhoaPhong;
                    sqlstr += " ORDER BY dm.phan, ls.ngaykcb  ";
                }
                else
                {
                    sqlstr = "";
                    sqlstr += "	SELECT COALESCE(ls.macon,'') as macon, ls.macls as mahh, dm.tenhh, dm.tenhc, dm.dvt, 0 as stent, coalesce(ls.tile,0) as tyle_dv, coalesce(dm.tyle_tt,100) as tyle_tt, 0 as thuock,";
                    sqlstr += "	    dm.phan, dm.tenphan , dm.muc , dm.tenmuc , dm.kho, ls.bhyt as bhthanhtoan , dt.bhyt , ";
                    sqlstr += "	    dm.maloai, ";
                    sqlstr += "	    CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.dongia * (100/CASE WHEN COALESCE(ls.tile, 0) = 0 THEN 100 ELSE COALESCE(ls.tile, 0) END) END as giavat , ";
                    sqlstr += "	    CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.dongia * (100/CASE WHEN COALESCE(ls.tile, 0) = 0 THEN 100 ELSE COALESCE(ls.tile, 0) END) END as dongia , ";
                    sqlstr += "	    " + giabh + " as giabh, ";
                    sqlstr += "	    '' as handung, ls.madt, ls.mathe, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngaylap, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd1, ";
                    sqlstr += "	    cast(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                    sqlstr += "	    cast(0 as numeric) as slxuat, cast(0 as numeric) as sltra, ls.soluong, ";
                    sqlstr += "	    cast(0 as numeric) as tienxuat, cast(0 as numeric) as tientra, coalesce(ls.thanhtien,0) as thanhtien, cast(0 as numeric) as tienxuatbh,  cast(0 as numeric) as tientrabh, ";
                    sqlstr += "	    ls.soluong* CASE WHEN coalesce(ls.thanhtien,0) = 0 THEN 0 ELSE ls.giabh END as thanhtienbh, ";
                    sqlstr += "	    coalesce(ls.chenhlech,0) as chenhlech , coalesce(ls.chenhlech,0)* ls.soluong as thanhtiencl, coalesce(ls.pttraituyen,0) as pttraituyen, ";
                    sqlstr += "	    coalesce(ls.miengiam,0) as miengiam, coalesce(ls.ptmiengiam,0.00) as ptmiengiam , coalesce(ls.dichvu,0) as dichvu ,  ";
                    sqlstr += "	    coalesce(ls.thanhtienmg,0) as thanhtienmg, ";
                    sqlstr += "	    cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, ";
                    sqlstr += "	    coalesce(ls.ktcao,0) as ktcao, substr(ls.mathe,1,2) as mathe, ";
                    sqlstr += "	    coalesce(nt.tienthu_ktc,0) as tienthu_ktc, CASE WHEN coalesce(ls.toacon, 0) = 0 THEN coalesce(nt.ptthu,0) ELSE coalesce(tt.ptthu,0) END as ptthu, 0 as t_trantt, '' as khole, '' as khochan, ";
                    sqlstr += "	    coalesce(ls.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                    sqlstr += "	    coalesce(ls.chiphint,0) as cpnoibo ";
                    sqlstr += " FROM (SELECT * FROM " + xTables.chidinhcls + " as cls WHERE COALESCE(chiphint,0) IN " + pchiphint + ") as ls ";
                    sqlstr += "     LEFT JOIN " + xTables.dmdoituong + " dt ON ls.madt = dt.madt ";
                    sqlstr += "     LEFT JOIN " + xTables.bnnoitru + " nt ON ls.mabn = nt.mabn AND ls.maba = nt.maba ";
                    sqlstr += "     LEFT JOIN " + xTables.ttcon + " tt ON ls.mabn = tt.mabnme AND ls.maba = tt.maba ";
                    sqlstr += "	LEFT JOIN ";
                    sqlstr += "	    ( " + this.getTextCLS(dNgayVV);
                    sqlstr += "	    ) as dm ON ls.macls = dm.mahh ";
                    sqlstr += " WHERE ls.mabn = '" + quoteSql(pmabn) + "'";
                    sqlstr += "	    AND ls.maba ='" + quoteSql(pmaba) + "'";
                    sqlstr += "	    AND COALESCE(dm.macha,'') = '' ";
                    sqlstr += "	    AND ls.xoa != 1 ";
                    sqlstr += "	    AND ls.noitru = " + pNoiTru.ToString();
                    sqlstr += "	    AND coalesce(ls.toacon,0) IN (" + toacon_d + ")" + toacon_s + sKhoaPhong;
                    sqlstr += " ORDER BY dm.phan, ls.ngaykcb ";
                }
                dt = getTable(sqlstr);

            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the record's balance from `congno` as a double: the sums of `tamung`, `thu` and
        /// `miengiam`, less the sum of `chi`, over rows not marked deleted (null `xoa` counts as
        /// 0).
        /// </summary>
        public double getTongThu(string pmabn, string pmaba, string pmacon)
        {
            string sqlstr = "";
            // A non-empty `pmacon` replaces the record number, so "C1" makes the query match maba
            // = 'C1'; a null `pmacon` throws.
            if (!pmacon.Equals(string.Empty)) pmaba = pmacon;
            // A sum that is null counts as 0, so the other sums still make up the total.
            // Example: tamung 500, thu 200, miengiam 0
            // and chi 100 give 600.
            sqlstr = "select coalesce(sum(tamung),0) + coalesce(sum(thu),0) + coalesce(sum(miengiam),0) - coalesce(sum(chi),0) from " + xTables.congno + " cn  where mabn ='" + quoteSql(pmabn) + "' and maba ='" + quoteSql(pmaba) + "' and coalesce(xoa,0) = 0 ";
            Object tongthu = getOneValue(sqlstr);
            // A DBNull result becomes 0, and with no matching rows every coalesced sum is 0,
            // giving 0.
            return Convert.ToDouble(tongthu == DBNull.Value ? 0 : tongthu);
        }

        /// <summary>
        /// Compares two times to the whole second by rebuilding each from year through second,
        /// which drops milliseconds and smaller ticks. For example, 10:00:00.900 and 10:00:00.100
        /// compare as 0. The result follows DateTime.Compare: negative, zero or positive.
        /// </summary>
        public int comPare2Date(DateTime dt1, DateTime dt2)
        {
            int myres = 0;
            try
            {
                DateTime myDt1 = new DateTime(dt1.Year, dt1.Month, dt1.Day, dt1.Hour, dt1.Minute, dt1.Second);
                DateTime myDt2 = new DateTime(dt2.Year, dt2.Month, dt2.Day, dt2.Hour, dt2.Minute, dt2.Second);
                myres = DateTime.Compare(myDt1, myDt2);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return myres;
        }
        /// <summary>
        /// Returns every column of the `dmdonvi` rows with `loaidv` 1, `dieutri` equal to the text
        /// '1', `khoaduoc` 0 or 4, and `xoa` 0 or null, sorted by `madv`. A null `dieutri` fails
        /// the test, and the query takes no parameters.
        /// </summary>
        public System.Data.DataTable GetDSKhoa()
        {
            string sqlTT = "";
            DataTable dt = new DataTable();
            try
            {
                sqlTT = "";
                sqlTT += "	SELECT * ";
                sqlTT += "	FROM " + xTables.dmdonvi + " dv ";
                sqlTT += "	WHERE dv.loaidv = 1 and coalesce(dv.dieutri,'') = '1' and khoaduoc in (0,4) and coalesce(xoa,0) = 0 ";
                sqlTT += "	order by madv ";
                dt = getTable(sqlTT);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

    }
}
