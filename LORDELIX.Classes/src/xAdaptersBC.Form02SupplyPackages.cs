/*
 * Builds PostgreSQL text that totals one patient's drug and supply movements per item, price and
 * date for a billing form, then labels each returned row with a section code and title.
 * getChiTietThuoc_Mau02_GoiVatTu assembles a filtered row source over CURRENT.pshdxn, wraps it in
 * an aggregating query joined to catalog tables, and runs it through base.getTable. It passes a
 * non-empty result to PhanMucGoiVatTu, which fills the phan, tenphan, muc and tenmuc columns that
 * the query returns as empty strings. When mabvbh is "92004", the query also carries macls, tencls
 * and idchidinh for that labelling, and these are dropped before returning. getNgayVV fetches one
 * inpatient row, getTextCLS returns service-catalog SQL whose section mapping depends on a date
 * cutoff, and escapeSql and toIntList shape the values placed into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using LORDELIX.Common;
using System.Collections;
using LORDELIX.Util;

namespace LORDELIX.Classes
{
    public partial class xAdaptersBC : Functions
    {
        #region 2_CHITIETTHUOC_MAU_02
        /// <summary>
        /// Returns one row per distinct combination of the GROUP BY columns, with issued, returned
        /// and net quantities and amounts. pmabn, pmaba and pNoiTru are always applied as filters.
        /// pmacon, ptoacon and pmakhoa narrow the rows further. mabvbh and pmacon must not be null,
        /// because Equals is called on them directly.
        /// </summary>
        public DataTable getChiTietThuoc_Mau02_GoiVatTu(string pmakhoa, string pmabn, string pmaba, string pmakb, int ploaithuock, string ptoacon, string pmacon, int pNoiTru, string mabvbh)
        {
            DataTable dtM2 = new DataTable();
            // A missing or non-numeric "maubhyt.tenhh" parameter yields -1, which falls through to
            // the default branch of the switch. For example, "3" selects case 3.
            int tenhh = int.TryParse(getThamSo("maubhyt.tenhh")?.ToString(), out int tenhhParsed) ? tenhhParsed : -1;
            string strSql = "";
            string tenhang = "";
            string tenhanggroup = "";
            string tenhanggroupby = "";
            string cKhoaChiDinh = "";
            // These fragments stay empty unless mabvbh is "92004", so a single query template
            // serves both modes.
            string clsInner = "", clsOuter = "", joinChungTu = "", dkChungTu = "";
            string clsGroupBy = "";
            string khongTMO = "";
            if (mabvbh.Equals("92004"))
            {
                clsOuter = " hd.macls, hd.tencls, hd.idchidinh, ";
                clsInner = " hd.macls, ls.tencls, hd.idchidinh, ";
                // The two LEFT JOINs bring in the chungtu row by sohd and its dmcls name. Because
                // dkChungTu then demands a non-empty hd.macls, noitru 1 and xoa 0, in this mode
                // only movements tied to a qualifying chungtu row survive.
                joinChungTu = "    LEFT JOIN current.chungtu hd ON ct.sohd = hd.sohd  ";
                joinChungTu += " LEFT JOIN current.dmcls ls ON hd.macls = ls.macls ";
                dkChungTu = " WHERE COALESCE(hd.macls,'') != '' AND COALESCE(hd.noitru,0) = 1 AND COALESCE(hd.xoa,0) = 0 ";
                clsGroupBy = " hd.macls, ls.tencls, hd.idchidinh, ";
            }
            // The same fragment goes into both the inner hdt filter and the outer filter of sqlBC.
            khongTMO = " AND coalesce(ct.kyhieu,'') != 'TMO' ";
            string cBoVatTu = "";
            string toa_con = "";
            // With no pmacon, toacon is matched against the list from ptoacon. For example, " 0,
            // 2" becomes "0,2". With a pmacon, rows are limited to that macon and toacon is fixed
            // to 1.
            if (pmacon.Equals(string.Empty))
            {
                cBoVatTu = "";
                toa_con = toIntList(ptoacon);
            }
            else
            {
                cBoVatTu = " AND COALESCE(macon,'') = '" + escapeSql(pmacon) + "' ";
                toa_con = "1";
            }
            // An empty pmakhoa leaves the madv filter out, so all departments are included.
            if (!pmakhoa.Equals(string.Empty))
                cKhoaChiDinh = " AND ct.madv = '" + escapeSql(pmakhoa) + "' ";
            try
            {
                // Only tenhang differs between branches; tenhanggroup and tenhanggroupby are the
                // same in all of them. In every branch, a row with hd.dachat = 1 shows tenhh
                // alone. For example, with tenhc "a", tenhh "b" and hamluong "c", case 3 gives "b
                // c" and case 4 gives "a c (b)".
                switch (tenhh)
                {
                    case 0:
                    case 1:
                   
                        // hd.dachat in this expression is the column that tenhanggroup adds to the
                        // inner SELECT. If that fragment is dropped, the outer CASE refers to a
                        // column that does not exist.
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') END  ";
                        // dm.dachat is selected here and grouped through tenhanggroupby. The
                        // two fragments must change together.
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                    case 2:
                       
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ')' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                    case 3:
                        
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' ' || COALESCE(hd.hamluong,'') END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                    case 4:
                        
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' ' || COALESCE(hd.hamluong,'') || ' (' || COALESCE(hd.tenhh,'') || ')' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                    case 5:
                        
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ' ' || COALESCE(hd.hamluong,'') || ')' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                    case 6:
                        
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' (' || COALESCE(hd.tenhc,'') || ') ' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                    case 7:
                        
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' ' || COALESCE(hd.hamluong,'') || ' (' || COALESCE(hd.tenhc,'') || ') ' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                    case 8:
                        
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' (' || COALESCE(hd.tenhc,'') || ' ' || COALESCE(hd.hamluong,'') || ') ' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                    case 9:
                       
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ') ' || COALESCE(hd.hamluong,'') END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                    // Covers -1 and any unlisted value. It produces the same shape as case 2 but
                    // with a trailing space after the parenthesis.
                    default:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ') ' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                }
                // sqlBC self-joins the patient's movements. hdt holds the rows that have no sohdx.
                // A row whose sohdx equals an hdt sohd, with the same mahh and handung, takes that
                // row's date as ngayhd2. The outer CASE then reports that linked date; otherwise
                // the row keeps its own ngayhd.
                string sqlBC = "";
                sqlBC += " SELECT macon, sohd, ";
                sqlBC += "       mahh,  ";
                sqlBC += "       giaban,  ";
                sqlBC += "       giabhyt,  ";
                sqlBC += "       handung,  ";
                sqlBC += "       madt,  ";
                sqlBC += "       mathe,  ";
                sqlBC += "       khole,  ";
                sqlBC += "       khochan,  ";
                sqlBC += "       sdnguonkhac,  ";
                sqlBC += "       bhyt,  ";
                sqlBC += "       loaixn,  ";
                sqlBC += "       kyhieu,  ";
                sqlBC += "       soluong,  ";
                sqlBC += "       thanhtien,  ";
                sqlBC += "       thanhtienbhyt,  ";
                sqlBC += "       CASE  ";
                sqlBC += "         WHEN ngayhd2 IS NULL THEN ngayhd  ";
                sqlBC += "         ELSE ngayhd2  ";
                sqlBC += "       END ngayhd  ";
                sqlBC += " FROM   (SELECT ct.macon,  ";
                sqlBC += "               ct.mahh,  ";
                sqlBC += "               ct.giaban,  ";
                sqlBC += "               ct.giabhyt,  ";
                sqlBC += "               ct.handung,  ";
                sqlBC += "               ct.madt,  ";
                sqlBC += "               ct.mathe,  ";
                sqlBC += "               ct.khole,  ";
                sqlBC += "               ct.khochan,  ";
                sqlBC += "               ct.sdnguonkhac,  ";
                sqlBC += "               ct.bhyt,  ";
                sqlBC += "               ct.loaixn,  ";
                sqlBC += "               ct.kyhieu,  ";
                sqlBC += "               ct.soluong,  ";
                sqlBC += "               ct.thanhtien,  ";
                sqlBC += "               ct.thanhtienbhyt,  ";
                sqlBC += "               ct.sohd,  ";
                sqlBC += "               ct.sohdx,  ";
                sqlBC += "               hdt.ngayhd2,  ";
                sqlBC += "               ct.ngayhd  ";
                sqlBC += "        FROM   CURRENT.pshdxn ct  ";
                sqlBC += "               LEFT JOIN (SELECT DISTINCT ct.sohd, ct.mahh,  ";
                sqlBC += "                                 ct.sohdx, ct.handung, ";
                sqlBC += "                                 loaixn,  ";
                sqlBC += "                                 ngayhd AS ngayhd2  ";
                sqlBC += "                          FROM   CURRENT.pshdxn ct  ";
                // The filters below are repeated in the outer WHERE of sqlBC. Both copies must
                // change together, or hdt would draw on a different row set than the rows it
                // dates.
                sqlBC += "                          WHERE  ct.noitru = " + pNoiTru.ToString();
                sqlBC += "                                 AND ct.xoa = 0  ";
                sqlBC += "                                 AND ct.mabn = '" + escapeSql(pmabn) + "' ";
                sqlBC += "                                 AND COALESCE(ct.toacon, 0) IN (" + toa_con + ")";
                sqlBC += "                                 AND ct.makh = '" + escapeSql(pmaba) + "' "+ khongTMO + cBoVatTu + cKhoaChiDinh;
                // Restricting hdt to empty sohdx makes it hold only rows that other rows can point
                // to through their sohdx.
                sqlBC += "                                 AND COALESCE(ct.sohdx, '') = '') hdt  ";
                // COALESCE on both sides makes a NULL and an empty string match each other in all
                // three join keys.
                sqlBC += "                      ON COALESCE(ct.sohdx,'') = COALESCE(hdt.sohd,'') AND COALESCE(ct.mahh,'') = COALESCE(hdt.mahh,'')  AND COALESCE(ct.handung,'') = COALESCE(hdt.handung,'')  ";
                sqlBC += "        WHERE  ct.noitru = " + pNoiTru.ToString();
                sqlBC += "               AND ct.xoa = 0  ";
                sqlBC += "               AND ct.mabn = '" + escapeSql(pmabn) + "' ";
                sqlBC += "               AND COALESCE(ct.toacon, 0) IN (" + toa_con + ")";
                sqlBC += "               AND ct.makh = '" + escapeSql(pmaba) + "' "+ khongTMO + cBoVatTu + cKhoaChiDinh;
                sqlBC += "        ) AS ct2 ";

                strSql = "";
                // clsOuter adds macls, tencls and idchidinh only in the "92004" mode. The many
                // cast(0 as numeric) and '' columns give the result table fixed, typed columns,
                // filled with zeros or empty strings, that this query never computes.
                strSql += " SELECT COALESCE(hd.macon,'') as macon, "+ clsOuter  + " hd.mahh, " + tenhang + " as tenhh , ";
                strSql += " hd.tenhc, hd.dvt, hd.stent, hd.tyle_dv, hd.tyle_tt, hd.thuock, '' as phan , '' as tenphan , '' as muc, '' as tenmuc , ";
                strSql += " hd.kho, coalesce(hd.bhthanhtoan,0) as bhthanhtoan, coalesce(hd.bhyt,0) as bhyt, '' as maloai, ";
                strSql += " hd.giavat, hd.dongia, hd.giabh, hd.handung, hd.madt, hd.mathe, ";
                // Each date is written as an 8-digit number in year-month-day order. ngayhd,
                // ngaylap and ngayhd1 all come from the same ngayhien value.
                strSql += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd, ";
                strSql += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngaylap, ";
                strSql += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd1, ";
                strSql += " cast(to_char(hd.ngayhien, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                strSql += " hd.slxuat, hd.sltra, hd.soluong, hd.tienxuat, hd.tientra, hd.thanhtien, ";
                strSql += " coalesce(hd.tienxuatbh,0) as tienxuatbh, coalesce(hd.tientrabh, 0) as tientrabh, coalesce(hd.thanhtienbhyt,0) as thanhtienbh, ";
                // chenhlech is giaban minus giabhyt, and only when giabhyt is positive. For
                // example, giaban 120, giabhyt 100 and net soluong 3 give chenhlech 20 and
                // thanhtiencl 60. A zero or missing giabhyt gives 0.
                strSql += " hd.chenhlech, hd.chenhlech * hd.soluong as thanhtiencl, cast(0 as numeric) as pttraituyen, ";
                strSql += " cast(0 as numeric) as miengiam, cast(0 as numeric) as ptmiengiam, cast(0 as numeric) as dichvu, cast(0 as numeric) as thanhtienmg, ";
                strSql += " cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, 0 as ktcao, ";
                // mathe1 keeps the first two characters of mathe. khole, khochan, sdnguonkhac,
                // covid19 and loainguonkhac pass through from the inner SELECT.
                strSql += " substr(hd.mathe,1,2) as mathe1, 0 as tienthu_ktc, 0 as ptthu, t_trantt, khole, khochan, sdnguonkhac, covid19, loainguonkhac, 0 as cpnoibo ";
                strSql += " FROM ";
                // The inner aggregate reads rows from sqlBC. ct.giaban feeds both giavat and
                // dongia, and tyle_dv is always 100.
                strSql += " ( SELECT ct.macon, " + clsInner + " ct.mahh, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, " + tenhanggroup  + " coalesce(dm.stent,0) as stent, 100 as tyle_dv, coalesce(dm.tyle_tt,100) as tyle_tt, dm.kho, dm.thuock, ct.giaban as giavat, ct.giaban as dongia, coalesce(ct.giabhyt,0) as giabh, ";
                strSql += "      case when coalesce(ct.giabhyt,0) > 0 then (ct.giaban - coalesce(ct.giabhyt,0)) else 0 end as chenhlech,";
                strSql += "          ct.handung, ct.madt, ct.mathe, dt.bhyt, coalesce(dm.t_trantt,0) as t_trantt, ct.khole, ct.khochan, ";
                strSql += "          coalesce(ct.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                // bhthanhtoan takes ct.bhyt when thuocsd is 0 or missing, when thuocsd is 1 and
                // the object's bhyt is 2, or when thuocsd is 2 and the object's bhyt is 1.
                // Otherwise it is 0. A missing dt row makes dt.bhyt NULL, so thuocsd 1 or 2 then
                // yields 0.
                strSql += "          case when coalesce(thuocsd,0) = 0 then ct.bhyt ";
                strSql += "                when coalesce(thuocsd,0) = 1 and dt.bhyt = 2 then ct.bhyt ";
                strSql += "                when coalesce(thuocsd,0) = 2 and dt.bhyt = 1 then ct.bhyt ";
                strSql += "                else 0 end as bhthanhtoan, ";
                strSql += "          ct.ngayhd as ngayhien, ";
                // sapxepngay is fixed-width year-month-day text, so its string order matches date
                // order for the ORDER BY below.
                strSql += "          cast(to_char(ct.ngayhd, 'yyyyMMdd') as varchar) as sapxepngay, ";
                // TMO rows are also removed upstream by khongTMO. These per-sum checks keep
                // the split correct even where that filter does not apply.
                strSql += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') ";
                // Returns count loaixn 'nkt' rows and non-TMO 'ttt' rows, while issues count
                // non-TMO 'xbb' rows. Net soluong is issues minus returns. For example, xbb 10,
                // nkt 2 and ttt 1 give slxuat 10, sltra 3 and soluong 7. A row with any other
                // loaixn adds to neither side.
                strSql += "                   then soluong else 0 end) as sltra,";
                strSql += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' ";
                strSql += "                   then soluong else 0 end) as slxuat,";
                strSql += "          (sum( ";
                strSql += "                   case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then soluong else 0 end) ";
                strSql += "                      - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then soluong else 0 end)) as soluong,";
                strSql += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end) as tientra,";
                strSql += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) as tienxuat,";
                // thanhtien and thanhtienbhyt are split into issued, returned and net amounts in
                // the same way as the quantities.
                strSql += "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end)) as thanhtien, ";
                strSql += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end) as tientrabh,";
                strSql += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) as tienxuatbh,";
                strSql += "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end)) as thanhtienbhyt ";
                // ct.ngayhd here is the date already resolved by the CASE in sqlBC. Grouping and
                // sorting on it therefore follow the linked row's date where one was found.
                strSql += "      FROM (" + sqlBC + ") ct ";
                strSql += "      LEFT JOIN " + xTables.dmdoituong + " dt ON ct.madt = dt.madt ";
                // Placed between the dmdoituong and dmthuoc joins. It is an empty string outside
                // the "92004" mode.
                strSql += joinChungTu;
                strSql += "      LEFT JOIN " + xTables.dmthuoc + " dm ON ct.mahh = dm.mahh ";
                // dkChungTu is the only WHERE clause at this level, so outside the "92004" mode
                // every row from sqlBC is aggregated.
                strSql += dkChungTu;
                // Every non-aggregated column of the inner SELECT must appear here. The optional
                // clsGroupBy, tenhanggroupby and clsInner fragments have to stay in step, or
                // PostgreSQL rejects the query.
                strSql += "      GROUP BY ct.macon, " + clsGroupBy + " ct.mahh, ct.giaban, ct.giabhyt, ct.handung, ct.madt, ct.mathe,dt.bhyt,dm.thuocsd, ";
                strSql += "              ct.bhyt, dm.t_trantt, ct.ngayhd, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, dm.stent, dm.tyle_tt, dm.kho, ";
                // Because ct.giaban, ct.giabhyt, ct.handung and ct.ngayhd are grouped, one item
                // issued at two prices or on two dates comes out as separate rows.
                strSql += "              dm.thuock " + tenhanggroupby + ", ct.khole, ct.khochan, ct.sdnguonkhac, dm.covid19, dm.loainguonkhac ) as hd ";
                // Rows with the same sapxepngay have no defined order among themselves.
                strSql += " ORDER BY hd.sapxepngay";
                strSql += "";
                dtM2 = base.getTable(strSql);
                if (dtM2.Rows.Count > 0)
                {
                    // Runs only for a non-empty result. It changes dtM2 in place by writing the
                    // section columns.
                    PhanMucGoiVatTu(dtM2, ploaithuock, mabvbh);
                }
                // The removal must come after PhanMucGoiVatTu, which reads macls, tencls and
                // idchidinh. Removing them first would make those row lookups throw.
                if (mabvbh.Equals("92004"))
                {
                    dtM2.Columns.Remove("macls");
                    dtM2.Columns.Remove("tencls");
                    dtM2.Columns.Remove("idchidinh");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtM2;
        }
        /// <summary>
        /// Fills phan and tenphan from kho in place: "02" gives "07", "03" gives "09" (or "10" in
        /// the "92004" mode), and any other value gives "08". Only the "92004" mode writes muc and
        /// tenmuc. In other cases they keep the empty strings from the query.
        /// </summary>
        private void PhanMucGoiVatTu(DataTable table, int pLoaiThuocK, string pmabvbh)
        {
            DataTable dt_out;
            int i = 0;
            if (pmabvbh.Equals("92004"))
            {
                // Each distinct (macls, tencls, idchidinh) combination is numbered from 1 in the
                // order ToTable returns it. Every kho "03" row whose macls and idchidinh match a
                // combination gets muc "10.i" and a tenmuc carrying i and that combination's
                // tencls. For example, two combinations give "10.1" and "10.2".
                dt_out = table.DefaultView.ToTable(true, new string[] { "macls", "tencls", "idchidinh" }).Copy();
                foreach (DataRow dr_out in dt_out.Rows)
                {
                    i += 1;
                    // Every outer pass walks the whole table. Rows with kho "02" or other codes
                    // get the same values on each pass, so the number of combinations does not
                    // change their result.
                    foreach (DataRow dr in table.Rows)
                    {
                        // Values are compared as strings, so a DBNull macls or idchidinh becomes
                        // "" and matches a combination whose own value is empty.
                        if (dr["kho"]?.ToString() == "03" && dr["macls"]?.ToString() == dr_out["macls"]?.ToString() && dr["idchidinh"]?.ToString() == dr_out["idchidinh"]?.ToString())
                        {
                            dr["phan"] = "10";
                            dr["tenphan"] = "10. Gói vật tư y tế: ";
                            dr["muc"] = "10." + i.ToString();
                            dr["tenmuc"] = "10." + i.ToString() + ". Gói vật tư y tế " + i.ToString() + ": " + dr_out["tencls"]?.ToString();
                        }
                        else if (dr["kho"]?.ToString() == "02")
                        {
                            dr["phan"] = "07";
                            dr["tenphan"] = "7. Máu, chế phẩm máu, vận chuyển máu:";

                        }
                        else if (dr["kho"]?.ToString() != "02" && dr["kho"]?.ToString() != "03")
                        {
                            dr["phan"] = "08";
                            dr["tenphan"] = "8. Thuốc, dịch truyền:";
                        }

                    }
                }
            }
            else
            {
                // muc and tenmuc are left empty in this branch.
                foreach (DataRow dr in table.Rows)
                {
                    if (dr["kho"]?.ToString() == "03")
                    {
                        dr["phan"] = "09";
                        dr["tenphan"] = "9. Vật tư y tế:";
                    }
                    else if (dr["kho"]?.ToString() == "02")
                    {
                        dr["phan"] = "07";
                        dr["tenphan"] = "7. Máu, chế phẩm máu, vận chuyển máu:";

                    }
                    else if (dr["kho"]?.ToString() != "02" && dr["kho"]?.ToString() != "03")
                    {
                        dr["phan"] = "08";
                        dr["tenphan"] = "8. Thuốc, dịch truyền:";
                    }

                }
            }
        }
        /// <summary>
        /// Returns the single bnnoitru row matching mabn, maba and makb with namvien 1. The result
        /// is a Hashtable from base.getOneRow, whose keys include ngayvv and ngayrv.
        /// </summary>
        public Hashtable getNgayVV(string mabn, string maba, string makb)
        {
            string sqlSelect = "";
            Hashtable ngayVV = new Hashtable();
            try
            {
                sqlSelect = "";
                sqlSelect += " SELECT mabn, maba, makb, ngayvv, ngayrv ";
                sqlSelect += " FROM " + xTables.bnnoitru;
                sqlSelect += " WHERE mabn = '" + escapeSql(mabn) + "'";
                sqlSelect += "   AND maba = '" + escapeSql(maba) + "'";
                sqlSelect += "   AND makb = '" + escapeSql(makb) + "'";
                sqlSelect += "   AND COALESCE(namvien,0) =1 ";
                ngayVV = base.getOneRow(sqlSelect);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ngayVV;
        }
        /// <summary>
        /// Returns SQL text without running it. The query maps each service-catalog row to section
        /// codes and titles. Entry dates on or before the cutoff built below (CompareTo &lt;= 0)
        /// use the kho, maloai and ktcao mapping. Later dates use the group code nhom.
        /// </summary>
        private string getTextCLS(DateTime ngayvv)
        {
            DateTime ngayBd2022 = new DateTime(2022, 04, 01);
            int sosanhNgayBd = ngayvv.CompareTo(ngayBd2022);
            string sqlText = "";
            try
            {
                if (sosanhNgayBd <= 0)
                {
                    sqlText = "";
                    sqlText += "      select ha.maloai, ha.macls as mahh, ha.macha, ha.macls_td37, ha.tencls as tenhh, '' as tenhc, ha.dvt, ha.bhyt as bhthanhtoan, ha.kho,  ha.tyle_tt, ha.covid19, ha.loainguonkhac, ";
                    // CASE takes the first true branch. Any row with ktcao 1 misses every earlier
                    // branch and lands on the OX/ktcao branch as '06', which is also true for kho
                    // 'DV'. An HA row with a NULL maloai fails both HA tests, and a kho not listed
                    // gives NULL. For example, kho 'HA' with maloai 'CT' and ktcao 0 gives '05'.
                    sqlText += "             CASE WHEN ha.kho IN ('KB','SO')  and coalesce(ha.ktcao,0) = 0 THEN '01' ";
                    sqlText += "                  WHEN ha.kho = 'GB' and coalesce(ha.ktcao,0) = 0 THEN '02' ";
                    sqlText += "                  WHEN ha.kho = 'XN' and coalesce(ha.ktcao,0) = 0 THEN '03' ";
                    sqlText += "                  WHEN ha.kho = 'HA' AND (ha.maloai ='XQ' OR ha.maloai ='SA' OR ha.maloai ='CCT' OR ha.maloai ='MRI' OR ha.maloai ='XQKTS') and coalesce(ha.ktcao,0) = 0 THEN '04' ";
                    sqlText += "                  WHEN (ha.kho = 'HA' AND ha.maloai !='XQ' AND ha.maloai !='SA' AND ha.maloai !='CCT' AND ha.maloai !='MRI' AND ha.maloai !='XQKTS' and coalesce(ha.ktcao,0) = 0) OR ha.kho = 'CN' THEN '05' ";
                    sqlText += "                  WHEN (ha.kho = 'PT' OR ha.kho ='TT') and coalesce(ha.ktcao,0) = 0 THEN '06' ";
                    sqlText += "                  WHEN ha.kho ='OX' OR coalesce(ha.ktcao,0) = 1 THEN '06' ";
                    sqlText += "                  WHEN ha.kho = 'MU' and coalesce(ha.ktcao,0) = 0 THEN '07' ";
                    sqlText += "                  WHEN ha.kho IN ('CV','CV2') and coalesce(ha.ktcao,0) = 0 THEN '11' ";
                    sqlText += "                  WHEN ha.kho = 'DV' THEN '12' ";
                    sqlText += "             END  as phan , ";
                    sqlText += "             CASE WHEN ha.kho IN ('KB','SO')  and coalesce(ha.ktcao,0) = 0 THEN '1.Khám bệnh:' ";
                    sqlText += "                  WHEN ha.kho = 'GB' and coalesce(ha.ktcao,0) = 0 THEN '2. Ngày giường:' ";
                    sqlText += "                  WHEN ha.kho = 'XN' and coalesce(ha.ktcao,0) = 0 THEN '3. Xét nghiệm:' ";
                    sqlText += "                  WHEN ha.kho = 'HA' AND (ha.maloai ='XQ' OR ha.maloai ='SA' OR ha.maloai ='CCT'  OR ha.maloai ='MRI'  OR ha.maloai ='XQKTS') and coalesce(ha.ktcao,0) = 0 THEN '4. Chẩn đoán hình ảnh:' ";
                    sqlText += "                  WHEN (ha.kho = 'HA' AND ha.maloai !='XQ' AND ha.maloai !='SA' AND ha.maloai !='CCT' AND ha.maloai !='MRI' AND ha.maloai !='XQKTS' and coalesce(ha.ktcao,0) = 0) OR ha.kho = 'CN' THEN '5. Thăm dò chức năng:' ";
                    sqlText += "                  WHEN (ha.kho = 'PT' OR ha.kho ='TT') and coalesce(ha.ktcao,0) = 0 THEN '6. Thủ thuật, phẫu thuật:' ";
                    sqlText += "                  WHEN ha.kho ='OX' OR coalesce(ha.ktcao,0) = 1 THEN '6. Thủ thuật, phẫu thuật:' ";
                    sqlText += "                  WHEN ha.kho = 'MU' and coalesce(ha.ktcao,0) = 0 THEN '7. Máu và chế phẩm máu:' ";
                    sqlText += "                  WHEN ha.kho IN ('CV','CV2') and coalesce(ha.ktcao,0) = 0 THEN '11. Vận chuyển người bệnh:' ";
                    sqlText += "                  WHEN ha.kho = 'DV' THEN '12. Dịch vụ khác' ";
                    sqlText += "             END  as tenphan, ";
                    sqlText += "             CASE WHEN ha.kho IN ('KB','SO') and coalesce(ha.ktcao,0) = 0 THEN '01' ";
                    sqlText += "                  WHEN ha.kho = 'GB' and coalesce(ha.ktcao,0) = 0 THEN '02' ";
                    sqlText += "                  WHEN ha.kho = 'XN' and coalesce(ha.ktcao,0) = 0 THEN '03' ";
                    sqlText += "                  WHEN ha.kho = 'HA' AND (ha.maloai ='XQ' OR ha.maloai ='SA' OR ha.maloai ='CCT'  OR ha.maloai ='MRI'  OR ha.maloai ='XQKTS') and coalesce(ha.ktcao,0) = 0 THEN '04' ";
                    sqlText += "                  WHEN (ha.kho = 'HA' AND ha.maloai !='XQ' AND ha.maloai !='SA' AND ha.maloai !='CCT' AND ha.maloai !='MRI' AND ha.maloai !='XQKTS' and coalesce(ha.ktcao,0) = 0) OR ha.kho = 'CN' THEN '05' ";
                    sqlText += "                  WHEN (ha.kho = 'PT' OR ha.kho ='TT') and coalesce(ha.ktcao,0) = 0 THEN '06' ";
                    sqlText += "                  WHEN ha.kho ='OX' OR coalesce(ha.ktcao,0) = 1 THEN '06' ";
                    sqlText += "                  WHEN ha.kho = 'MU' and coalesce(ha.ktcao,0) = 0 THEN '07' ";
                    sqlText += "                  WHEN ha.kho = 'CV2' and coalesce(ha.ktcao,0) = 0 THEN '11' ";
                    sqlText += "                  WHEN ha.kho = 'DV' THEN '12' ";
                    sqlText += "             END  as muc , ";
                    // The only non-empty subtitles are for GB rows, chosen by maloai GB1, GB or
                    // GB2. A GB row with another maloai gets NULL.
                    sqlText += "             CASE WHEN ha.kho IN ('KB','SO')  and coalesce(ha.ktcao,0) = 0 THEN '' ";
                    sqlText += "                  WHEN ha.kho = 'GB' AND ha.maloai = 'GB1' and coalesce(ha.ktcao,0) = 0 THEN '2.1. Ngày giường điều trị ban ngày:' ";
                    sqlText += "                  WHEN ha.kho = 'GB' AND ha.maloai = 'GB' and coalesce(ha.ktcao,0) = 0 THEN '2.2. Ngày giường điều trị nội trú:' ";
                    sqlText += "                  WHEN ha.kho = 'GB' AND ha.maloai = 'GB2' and coalesce(ha.ktcao,0) = 0 THEN '2.3. Ngày giường lưu:' ";
                    sqlText += "                  WHEN ha.kho = 'XN' and coalesce(ha.ktcao,0) = 0 THEN '' ";
                    sqlText += "                  WHEN ha.kho = 'HA' AND (ha.maloai ='XQ' OR ha.maloai ='SA' OR ha.maloai ='CCT'  OR ha.maloai ='MRI'  OR ha.maloai ='XQKTS') and coalesce(ha.ktcao,0) = 0 THEN '' ";
                    sqlText += "                  WHEN (ha.kho = 'HA' AND ha.maloai !='XQ' AND ha.maloai !='SA' AND ha.maloai !='CCT' AND ha.maloai !='MRI' AND ha.maloai !='XQKTS' and coalesce(ha.ktcao,0) = 0) OR ha.kho = 'CN' THEN '' ";
                    sqlText += "                  WHEN (ha.kho = 'PT' OR ha.kho ='TT') and coalesce(ha.ktcao,0) = 0 THEN '' ";
                    sqlText += "                  WHEN ha.kho ='OX' OR coalesce(ha.ktcao,0) = 1 THEN '' ";
                    sqlText += "                  WHEN ha.kho = 'MU' and coalesce(ha.ktcao,0) = 0 THEN '' ";
                    sqlText += "                  WHEN ha.kho IN ('CV','CV2') and coalesce(ha.ktcao,0) = 0 THEN '' ";
                    sqlText += "                  WHEN ha.kho = 'DV' THEN '' ";
                    sqlText += "             END  as tenmuc ";
                    sqlText += "       from " + xTables.dmcls + " ha ";
                    sqlText += "      ";
                }
                else
                {
                    sqlText = "";
                    sqlText += "     SELECT *, ";
                    // Unmatched codes, including an empty nhom, fall to ELSE '12'. For example,
                    // nhom '15' gives phan and muc '02' and the tenmuc for inpatient bed days.
                    sqlText += "       CASE WHEN COALESCE(lo.nhom, '') IN('13') THEN '01' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('14', '15', '16') THEN '02' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('1') THEN '03' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('2') THEN '04' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('3') THEN '05' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('8', '18') THEN '06' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('7', '17') THEN '07' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('12') THEN '11' ";
                    sqlText += "            ELSE '12' END AS phan, ";
                    sqlText += "       CASE WHEN COALESCE(lo.nhom, '') IN('13') THEN '1. Khám bệnh:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('14', '15', '16') THEN '2. Ngày giường:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('1') THEN '3. Xét nghiệm:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('2') THEN '4. Chẩn đoán hình ảnh:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('3') THEN '5. Thăm dò chức năng:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('8', '18') THEN '6. Thủ thuật, phẫu thuật:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('7', '17') THEN '7. Máu, chế phẩm máu, vận chuyển máu:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('12') THEN '11. Vận chuyển người bệnh:' ";
                    sqlText += "            ELSE '12. Dịch vụ khác' END AS tenphan, ";
                    sqlText += "       CASE WHEN COALESCE(lo.nhom, '') IN('13') THEN '01' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('14', '15', '16') THEN '02' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('1') THEN '03' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('2') THEN '04' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('3') THEN '05' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('8', '18') THEN '06' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('7', '17') THEN '07' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('12') THEN '11' ";
                    sqlText += "            ELSE '12' END AS muc, ";
                    sqlText += "       CASE WHEN COALESCE(lo.nhom, '') IN('13') THEN '' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('14') THEN '2.1. Ngày giường điều trị ban ngày:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('15') THEN '2.2. Ngày giường điều trị nội trú:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('16') THEN '2.3. Ngày giường lưu:' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('1') THEN '' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('2') THEN '' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('3') THEN '' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('8', '18') THEN '' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('7', '17') THEN '' ";
                    sqlText += "            WHEN COALESCE(lo.nhom,'') IN('12') THEN '' ";
                    sqlText += "            ELSE '' END AS tenmuc ";
                    sqlText += " FROM ( ";
                    sqlText += "      SELECT ha.maloai, ha.macls_td37, ";
                    // A service's own ma_nhom_cv2348 wins when non-empty. Otherwise its type's
                    // code from dmloaicls, joined through maloai, is used. A type that does not
                    // exist leaves '', which maps to '12'.
                    sqlText += "             CASE WHEN COALESCE(ha.ma_nhom_cv2348, '') != '' THEN COALESCE(ha.ma_nhom_cv2348, '') ELSE COALESCE(lo1.ma_nhom_cv2348, '') END AS nhom, ";
                    sqlText += "             ha.macls AS mahh, ha.macha, ha.tencls AS tenhh, '' AS tenhc, ha.dvt, ";
                    sqlText += "             ha.bhyt AS bhthanhtoan, ha.kho, ha.tyle_tt, ha.covid19, ha.loainguonkhac ";
                    sqlText += "      FROM current.dmcls ha ";
                    sqlText += "          LEFT JOIN current.dmloaicls lo1 ON ha.maloai = lo1.maloai ";
                    sqlText += "   ) AS lo ";
                    sqlText += " ";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sqlText;
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside the surrounding '...' literal. For
        /// example, a'b becomes a''b. A null input is returned as null.
        /// </summary>
        private static string escapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Rebuilds a comma-separated list by trimming and parsing each part as an
        /// invariant-culture int. For example, " 0, 2" becomes "0,2". A null or blank input is
        /// returned unchanged. An empty or non-integer part, as in "1,,2", throws a
        /// FormatException, and a number beyond int range throws an OverflowException.
        /// </summary>
        private static string toIntList(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return value;
            return string.Join(",", value.Split(',').Select(s => int.Parse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
        }
        #endregion
    }
}
