/*
 * Builds one PostgreSQL text query over CURRENT.pshdxn rows for a single patient and record, runs
 * it through getTable, and returns the resulting DataTable. getChiTietThuoc_Mau02 first turns its
 * arguments and the "maubhyt.tenhh" setting into SQL fragments. These fragments feed two nested
 * subqueries: dkTable fixes each row's date, and the grouped query nets issued against returned
 * quantities and amounts. The outer select then formats dates and adds constant columns. When rows
 * come back, they are passed with ploaithuock to PhanMuc before return. ToIntegerList normalises
 * the comma list that becomes the SQL IN filter on toacon.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using fnc;

namespace LORDELIX.Classes
{
    public partial class xAdaptersBC : Functions
    {
        public System.Data.DataTable getChiTietThuoc_Mau02(string pmakhoa, string pmabn, string pmaba, string pmakb, int ploaithuock, string ptoacon, string pmacon, int pNoiTru, string pmabvbh)
        {
            System.Data.DataTable result = new System.Data.DataTable();
            // The setting picks how the name column is composed. A missing setting, or one that
            // does not parse as an integer, becomes -1 and so falls to the default branch of the
            // switch below.
            int pTenHang;
            if (!int.TryParse(getThamSo("maubhyt.tenhh")?.ToString() ?? "", out pTenHang))
                pTenHang = -1;
            string tkstring;
            string tenhang = "";
            string tenhanggroup = "";
            string tabletam = "";
            string dkkhoa = "";
            string kd_tramtiem = "";
            string toacon_s = "";
            string toacon_d = "";
            string kytubhxh = "";
            string dkkytubhxh = "";
            try
            {
                // pmabvbh, pmacon and pmakhoa are compared with Equals on the instance, so each
                // must be non-null. Only the value "92004" adds the extra join and WHERE clause;
                // every other value leaves both fragments empty.
                if (pmabvbh.Equals("92004"))
                {
                    // Spliced between the dt and dm joins of the grouped query, and dkkytubhxh
                    // goes after the last join and before GROUP BY. The join matches each detail
                    // row to current.chungtu by sohd, and the WHERE keeps only rows whose chungtu
                    // entry passes those three checks.
                    kytubhxh = "    LEFT JOIN current.chungtu hd ON ct.sohd = hd.sohd  ";
                    dkkytubhxh = " WHERE COALESCE(hd.macls,'') = '' AND COALESCE(hd.noitru,0) = 1 AND COALESCE(hd.xoa,0) = 0 ";
                }
                // Appended to the filters of both the base rows and the self-joined rows, so
                // kyhieu 'TMO' rows never reach the sums.
                kd_tramtiem = " AND coalesce(ct.kyhieu,'') != 'TMO' ";
                // With no pmacon the toacon IN list comes from ptoacon, which must then hold at
                // least one number for the list to be non-empty. With a pmacon the rows are
                // matched by macon and the IN list is fixed to 1.
                if (pmacon.Equals(string.Empty))
                {
                    toacon_s = "";
                    toacon_d = ToIntegerList(ptoacon);
                }
                else
                {
                    toacon_s = " AND COALESCE(ct.macon,'') = '" + EscapeSqlLiteral(pmacon) + "' ";
                    toacon_d = "1";
                }
                // An empty pmakhoa applies no madv filter at all, rather than matching an empty
                // madv.
                if (!pmakhoa.Equals(string.Empty))
                    dkkhoa = " AND ct.madv = '" + EscapeSqlLiteral(pmakhoa) + "' ";
                // Each branch yields a SQL expression over the outer alias hd. Rows with dachat =
                // 1 always show tenhh alone; other rows combine tenhc, hamluong and tenhh in the
                // branch's order. For example, case 4 with tenhc "A", hamluong "5" and tenhh "B"
                // gives "A 5 (B)". Every branch sets tenhanggroup and tabletam the same way. They
                // put dm.dachat into the inner select and its GROUP BY, and the expression needs
                // both because it reads hd.dachat.
                switch (pTenHang)
                {
                    // Cases 0 and 1 give tenhh for both dachat values.
                    case 0:
                    case 1:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                    case 2:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ')' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                    case 3:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' ' || COALESCE(hd.hamluong,'') END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                    case 4:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' ' || COALESCE(hd.hamluong,'') || ' (' || COALESCE(hd.tenhh,'') || ')' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                    case 5:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ' ' || COALESCE(hd.hamluong,'') || ')' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                    case 6:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' (' || COALESCE(hd.tenhc,'') || ') ' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                    case 7:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' ' || COALESCE(hd.hamluong,'') || ' (' || COALESCE(hd.tenhc,'') || ') ' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                    case 8:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' (' || COALESCE(hd.tenhc,'') || ' ' || COALESCE(hd.hamluong,'') || ') ' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                    case 9:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ') ' || COALESCE(hd.hamluong,'') END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                    default:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ') ' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tabletam = " , dm.dachat ";
                        break;
                }
                // dkTable yields one row per matching pshdxn row, aliased ct2. Each row is
                // left-joined to hdt, which holds the rows of the same patient, record and filters
                // that have an empty sohdx. The join matches when this row's sohdx equals hdt.sohd
                // with the same mahh and handung. The final ngayhd takes the linked row's date
                // when a match exists, else the row's own date.
                string dkTable = "";
                dkTable += " SELECT macon, sohd,  ";
                dkTable += "       mahh,  ";
                dkTable += "       giaban,  ";
                dkTable += "       giabhyt,  ";
                dkTable += "       handung,  ";
                dkTable += "       madt,  ";
                dkTable += "       mathe,  ";
                dkTable += "       khole,  ";
                dkTable += "       khochan,  ";
                dkTable += "       sdnguonkhac,  ";
                dkTable += "       bhyt,  ";
                dkTable += "       loaixn,  ";
                dkTable += "       kyhieu,  ";
                dkTable += "       soluong,  ";
                dkTable += "       thanhtien,  ";
                dkTable += "       thanhtienbhyt,  ";
                dkTable += "       CASE  ";
                dkTable += "         WHEN ngayhd2 IS NULL THEN ngayhd  ";
                dkTable += "         ELSE ngayhd2  ";
                dkTable += "       END ngayhd  ";
                dkTable += " FROM   (SELECT ct.macon,  ";
                dkTable += "               ct.mahh,  ";
                dkTable += "               ct.giaban,  ";
                dkTable += "               ct.giabhyt,  ";
                dkTable += "               ct.handung,  ";
                dkTable += "               ct.madt,  ";
                dkTable += "               ct.mathe,  ";
                dkTable += "               ct.khole,  ";
                dkTable += "               ct.khochan,  ";
                dkTable += "               ct.sdnguonkhac,  ";
                dkTable += "               ct.bhyt,  ";
                dkTable += "               ct.loaixn,  ";
                dkTable += "               ct.kyhieu,  ";
                dkTable += "               ct.soluong,  ";
                dkTable += "               ct.thanhtien,  ";
                dkTable += "               ct.thanhtienbhyt,  ";
                dkTable += "               ct.sohd,  ";
                dkTable += "               ct.sohdx,  ";
                dkTable += "               hdt.ngayhd2,  ";
                dkTable += "               ct.ngayhd  ";
                dkTable += "        FROM   CURRENT.pshdxn ct  ";
                // The inner hdt filter repeats the outer WHERE clause, so a row can only be linked
                // to rows that pass the same noitru, patient, record, toacon, macon and madv
                // filters.
                dkTable += "               LEFT JOIN (SELECT DISTINCT ct.sohd, ct.mahh,  ";
                dkTable += "                                 ct.sohdx, ct.handung, ";
                dkTable += "                                 loaixn,  ";
                dkTable += "                                 ngayhd AS ngayhd2  ";
                dkTable += "                          FROM   CURRENT.pshdxn ct  ";
                // pNoiTru is an int and goes in as digits. The string arguments pass through
                // EscapeSqlLiteral before being quoted.
                dkTable += "                          WHERE  ct.noitru = " + pNoiTru.ToString();
                dkTable += "                                 AND ct.xoa = 0  ";
                dkTable += "                                 AND ct.mabn = '" + EscapeSqlLiteral(pmabn) + "' ";
                dkTable += "                                 AND COALESCE(ct.toacon, 0) IN (" + toacon_d + ")";
                dkTable += "                                 AND ct.makh = '" + EscapeSqlLiteral(pmaba) + "' " + kd_tramtiem + toacon_s + dkkhoa;
                dkTable += "                                 AND COALESCE(ct.sohdx, '') = '') hdt  ";
                dkTable += "                      ON COALESCE(ct.sohdx,'') = COALESCE(hdt.sohd,'') AND COALESCE(ct.mahh,'') = COALESCE(hdt.mahh,'')  AND COALESCE(ct.handung,'') = COALESCE(hdt.handung,'') ";
                dkTable += "        WHERE  ct.noitru = " + pNoiTru.ToString();
                dkTable += "               AND ct.xoa = 0  ";
                dkTable += "               AND ct.mabn = '" + EscapeSqlLiteral(pmabn) + "' ";
                dkTable += "               AND COALESCE(ct.toacon, 0) IN (" + toacon_d + ")";
                dkTable += "               AND ct.makh = '" + EscapeSqlLiteral(pmaba) + "' " + kd_tramtiem + toacon_s + dkkhoa;
                dkTable += "        ) AS ct2 ";
                tkstring = "";
                // The outer select converts each group's date into yyyyMMdd numbers for ngayhd,
                // ngaylap and ngayhd1, and into a dd/MM/yyyy string for ngayhien. The phan, muc,
                // maloai and discount/payer columns are constant empty strings or zeros, so the
                // returned table always carries them.
                tkstring = tkstring + " SELECT COALESCE(hd.macon,'') as macon, hd.mahh, " + tenhang + " as tenhh , ";
                tkstring = tkstring + " hd.tenhc, hd.dvt, hd.stent, hd.tyle_dv, hd.tyle_tt, hd.thuock, '' as phan , '' as tenphan , '' as muc, '' as tenmuc , ";
                tkstring = tkstring + " hd.kho, coalesce(hd.bhthanhtoan,0) as bhthanhtoan, coalesce(hd.bhyt,0) as bhyt, '' as maloai, ";
                tkstring = tkstring + " hd.giavat, hd.dongia, hd.giabh, hd.handung, hd.madt, hd.mathe, ";
                tkstring = tkstring + " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd, ";
                tkstring = tkstring + " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngaylap, ";
                tkstring = tkstring + " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd1, ";
                tkstring = tkstring + " cast(to_char(hd.ngayhien, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                tkstring = tkstring + " hd.slxuat, hd.sltra, hd.soluong, hd.tienxuat, hd.tientra, hd.thanhtien, ";
                tkstring = tkstring + " coalesce(hd.tienxuatbh,0) as tienxuatbh, coalesce(hd.tientrabh, 0) as tientrabh, coalesce(hd.thanhtienbhyt,0) as thanhtienbh, ";
                // thanhtiencl is the per-unit price difference times the net quantity. For
                // example, giaban 12000 and giabhyt 10000 give chenhlech 2000, and a net soluong
                // of 7 gives 14000.
                tkstring = tkstring + " hd.chenhlech, hd.chenhlech * hd.soluong as thanhtiencl, cast(0 as numeric) as pttraituyen, ";
                tkstring = tkstring + " cast(0 as numeric) as miengiam, cast(0 as numeric) as ptmiengiam, cast(0 as numeric) as dichvu, cast(0 as numeric) as thanhtienmg, ";
                tkstring = tkstring + " cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, 0 as ktcao, ";
                // mathe1 is the first two characters of mathe.
                tkstring = tkstring + " substr(hd.mathe,1,2) as mathe1, 0 as tienthu_ktc, 0 as ptthu, t_trantt, khole, khochan, sdnguonkhac, covid19, loainguonkhac, 0 as cpnoibo ";
                tkstring = tkstring + " FROM ";
                tkstring = tkstring + " ( SELECT ct.macon, ct.mahh, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, " + tenhanggroup + " coalesce(dm.stent,0) as stent, 100 as tyle_dv, coalesce(dm.tyle_tt,100) as tyle_tt, dm.kho, dm.thuock, ct.giaban as giavat, ct.giaban as dongia, coalesce(ct.giabhyt,0) as giabh, ";
                // When giabhyt is zero or null there is no difference, so chenhlech is 0 even
                // though giabh is then 0.
                tkstring = tkstring + "      case when coalesce(ct.giabhyt,0) > 0 then (ct.giaban - coalesce(ct.giabhyt,0)) else 0 end as chenhlech,";
                tkstring = tkstring + "          ct.handung, ct.madt, ct.mathe, dt.bhyt, coalesce(dm.t_trantt,0) as t_trantt, ct.khole, ct.khochan, ";
                tkstring = tkstring + "          coalesce(ct.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                // bhthanhtoan keeps ct.bhyt when thuocsd is 0, when thuocsd is 1 and the dt row's
                // bhyt is 2, or when thuocsd is 2 and dt.bhyt is 1. Every other combination,
                // including a missing dt row for thuocsd 1 or 2, gives 0.
                tkstring = tkstring + "          case when coalesce(thuocsd,0) = 0 then ct.bhyt ";
                tkstring = tkstring + "                when coalesce(thuocsd,0) = 1 and dt.bhyt = 2 then ct.bhyt ";
                tkstring = tkstring + "                when coalesce(thuocsd,0) = 2 and dt.bhyt = 1 then ct.bhyt ";
                tkstring = tkstring + "                else 0 end as bhthanhtoan, ";
                tkstring = tkstring + "          ct.ngayhd as ngayhien, ";
                // sapxepngay holds only the day, and the final ORDER BY uses it. Groups on the
                // same day therefore come back in no defined order among themselves.
                tkstring = tkstring + "          cast(to_char(ct.ngayhd, 'yyyyMMdd') as varchar) as sapxepngay, ";
                // loaixn 'xbb' rows count as issued, and 'nkt' or 'ttt' rows count as returned;
                // any other loaixn adds to neither. Net soluong is issued minus returned: 10
                // issued and 3 returned give 7, and it goes negative when returns exceed issues.
                // The same split is applied to thanhtien and thanhtienbhyt.
                tkstring = tkstring + "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') ";
                tkstring = tkstring + "                   then soluong else 0 end) as sltra,";
                tkstring = tkstring + "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' ";
                tkstring = tkstring + "                   then soluong else 0 end) as slxuat,";
                tkstring = tkstring + "          (sum( ";
                tkstring = tkstring + "                   case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then soluong else 0 end) ";
                tkstring = tkstring + "                      - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then soluong else 0 end)) as soluong,";
                tkstring = tkstring + "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end) as tientra,";
                tkstring = tkstring + "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) as tienxuat,";
                tkstring = tkstring + "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end)) as thanhtien, ";
                tkstring = tkstring + "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end) as tientrabh,";
                tkstring = tkstring + "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) as tienxuatbh,";
                tkstring = tkstring + "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end)) as thanhtienbhyt ";
                tkstring = tkstring + "      FROM (" + dkTable + ") ct ";
                // The dt join supplies the bhyt flag used by bhthanhtoan. The dm join supplies
                // names, units, rates and the other per-item columns, and items without a dm row
                // keep null dm columns.
                tkstring = tkstring + "      LEFT JOIN " + xTables.dmdoituong + " dt ON ct.madt = dt.madt ";
                tkstring = tkstring + kytubhxh;
                tkstring = tkstring + "      LEFT JOIN " + xTables.dmthuoc + " dm ON ct.mahh = dm.mahh ";
                tkstring = tkstring + dkkytubhxh;
                // Rows merge only when every listed column matches, including the full ngayhd
                // value. Two issues of one item at different prices, types (madt), handung or
                // times therefore stay separate lines.
                tkstring = tkstring + "      GROUP BY ct.macon, ct.mahh, ct.giaban, ct.giabhyt, ct.handung, ct.madt, ct.mathe,dt.bhyt,dm.thuocsd, ";
                tkstring = tkstring + "              ct.bhyt, dm.t_trantt, ct.ngayhd, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, dm.stent, dm.tyle_tt, dm.kho, ";
                tkstring = tkstring + "              dm.thuock " + tabletam + ", ct.khole, ct.khochan, ct.sdnguonkhac, dm.covid19, dm.loainguonkhac) as hd ";
                tkstring = tkstring + " ORDER BY hd.sapxepngay";
                // PhanMuc is called only when the query returned rows, and it receives the same
                // table that is then returned.
                result = getTable(tkstring);
                if (result.Rows.Count > 0)
                {
                    PhanMuc(result, ploaithuock);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Splits on commas, trims each part, skips empty parts, and re-prints each part as a plain
        /// invariant integer. For example, " 3, -1,,05" becomes "3,-1,5", and a null or blank value
        /// becomes an empty string. A part that is not an integer throws FormatException, and one
        /// outside the long range throws OverflowException. Either way no SQL is built.
        /// </summary>
        private static string ToIntegerList(string value)
        {
            List<string> items = new List<string>();
            foreach (string part in (value ?? "").Split(','))
            {
                string item = part.Trim();
                if (item.Length == 0)
                    continue;
                items.Add(long.Parse(item, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", items);
        }
    }
}
