/*
 * Builds the itemised drug, blood and medical-supply lines of one patient's record for a cost
 * statement by putting together two PostgreSQL aggregate queries that differ only in which
 * movement types they read. Parameters and one setting choose the optional filters, the extra join
 * and the display-name expression before either query text is assembled. The same fragments go
 * into both queries, so their column lists match. The two query texts are passed on together, the
 * filled table comes back, and PhanMuc then tags each row with a section code and heading based on
 * its store code.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using LORDELIX.Classes;
using Npgsql;
using System.Security.Cryptography;

namespace LORDELIX.Classes
{
	public partial class xAdaptersBC : Functions
	{
        #region // chi tiết thuốc theo đơn mau2 cua moi benh nhan

        /// <summary>
        /// Builds one patient's itemised drug, blood and supply rows for the cost statement. The
        /// sqlXuat query covers dispensed rows ('xbb') and the sqlTra query covers returned rows ('nkt',
        /// 'ttt'). Both are passed on together and the result is filled and sorted into sections.
        /// </summary>
        public DataTable getChiTietThuoc_Mau02_HDXUAT(string pmakhoa, string pmabn, string pmaba, string pmakb, int ploaithuock, 
            string ptoacon, string pmacon, int pNoiTru, string pmabvbh, bool pCoHDXuat)
        {
            // Both stay empty unless pCoHDXuat is true, so by default neither query selects nor
            // groups by voucher numbers.
            string sohdInner = "";
            string sohdOuter = "";

            if (pCoHDXuat)
            {
                // sohdInner adds the voucher numbers to the inner SELECT and GROUP BY, and sohdOuter exposes
                // them from the outer SELECT. Change them together: a grouped column that is
                // selected but not grouped makes PostgreSQL reject the query.
                sohdInner = " ,ct.sohd, ct.sohdx ";
                sohdOuter = ", hd.sohd, hd.sohdx ";
            }

            // Starts as an empty table and is replaced by the filled one, so a caller gets an
            // empty table rather than null when nothing is found.
            DataTable dt = new DataTable();

            // The setting is read as text and parsed as an integer; a null or non-numeric value
            // gives -1, which falls to the default name style below. For example, the text "4"
            // selects case 4.
            int xTenHH = int.TryParse(getThamSo("maubhyt.tenhh")?.ToString(), out int xTenHHParsed) ? xTenHHParsed : -1;

            string sqlXuat = "";
            string sqlTra = "";
            string tenhang = "";
            string tenhanggroup = "";
            string tenhanggroupby = "";
            string khongTMO = "";
            string dkkhoa = "";
            string joinChungTu = "";
            string dkChungTu = "";

            // dkChungTu filters on the alias hd, which only exists through the join added in
            // joinChungTu. Set or clear both together.
            if (pmabvbh.Equals("92004"))
            {
                // Inside this join the alias hd names the voucher table, while the outer query
                // reuses hd for the grouped subquery. Because the filter below requires
                // COALESCE(hd.noitru,0) = 1, rows without a matching voucher are dropped even
                // though the join is a LEFT JOIN.
                joinChungTu = "    LEFT JOIN current.chungtu hd ON ct.sohd = hd.sohd  ";
                dkChungTu = " AND COALESCE(hd.macls,'') = '' AND COALESCE(hd.noitru,0) = 1 AND COALESCE(hd.xoa,0) = 0 ";
            }

            // This WHERE fragment removes TMO rows before grouping, so they never reach the sums;
            // the TMO tests inside the CASE expressions repeat the same exclusion.
            khongTMO = " AND coalesce(ct.kyhieu,'') != 'TMO' ";

            string toacon_s = "";
            string toacon_d;

            // pmacon, pmakhoa and pmabvbh must not be null, because Equals is called on each of
            // them.
            if (pmacon.Equals(string.Empty))
            {
                toacon_s = "";
                // With no child code, the toacon list comes from ptoacon and goes into the IN
                // clause as is, so it must be integer text such as "1" or "1,2".
                toacon_d = ToIntegerList(ptoacon);
            }
            else
            {
                // A given child code narrows the rows by macon and fixes toacon to 1. A row whose
                // toacon is null counts as 0 and is then left out.
                toacon_s = " AND COALESCE(ct.macon,'') = '" + EscapeSqlLiteral(pmacon) + "' ";
                toacon_d = "1";
            }

            // The ward filter matches ct.madv, and it is only added when a ward code is given.
            if (!pmakhoa.Equals(string.Empty)) dkkhoa = " AND ct.madv = '" + EscapeSqlLiteral(pmakhoa) + "' ";

            try
            {
                // Rows with dachat = 1 always show the trade name only; the style applies to the
                // others. Styles 0 and 1 are the same. A missing tenhh, tenhc or hamluong counts
                // as empty text, so the other parts of the name still show.
                switch (xTenHH)
                {
                    // A missing tenhh, tenhc or hamluong counts as empty text. For example, with
                    // tenhc "Paracetamol" and tenhh "Efferalgan", case 2 yields "Paracetamol
                    // (Efferalgan)" and case 6 yields "Efferalgan (Paracetamol) ", with a trailing
                    // space.
                    case 0:
                    case 1:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') END  ";
                        // tenhanggroup selects dm.dachat in the inner query and tenhanggroupby groups by it. Both must
                        // be set whenever tenhang reads hd.dachat.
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
                    // The default layout is the case 2 layout with a space after the closing
                    // bracket. It handles -1 (missing or unreadable setting) and any number above
                    // 9.
                    default:
                        tenhang = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ') ' END  ";
                        tenhanggroup = " dm.dachat, ";
                        tenhanggroupby = " , dm.dachat ";
                        break;
                }

                sqlXuat = "";
                // The outer SELECT reads only columns produced by the inner query aliased hd.
                // tenhang can refer to hd.dachat, hd.tenhc and hd.hamluong because the inner
                // SELECT exposes them.
                sqlXuat = sqlXuat + " SELECT COALESCE(hd.macon,'') as macon, hd.mahh, " + tenhang + " as tenhh , ";
                // phan and tenphan start empty so PhanMuc can fill them after loading; muc, tenmuc
                // and maloai stay empty here.
                sqlXuat += " hd.tenhc, hd.dvt, hd.stent, hd.tyle_dv, hd.tyle_tt, hd.thuock, '' as phan , '' as tenphan , '' as muc, '' as tenmuc , ";
                sqlXuat += " hd.kho, coalesce(hd.bhthanhtoan,0) as bhthanhtoan, coalesce(hd.bhyt,0) as bhyt, '' as maloai, ";
                sqlXuat += " hd.giavat, hd.dongia, hd.giabh, hd.handung, hd.madt, hd.mathe, ";
                // to_char with yyyyMMdd followed by a numeric cast turns a day into an eight-digit
                // number that sorts in date order. ngayhd, ngaylap and ngayhd1 all carry that same
                // value.
                sqlXuat += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd, ";
                sqlXuat += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngaylap, ";
                sqlXuat += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd1, ";
                // Only ngayhien is kept as display text, in dd/MM/yyyy form.
                sqlXuat += " cast(to_char(hd.ngayhien, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                sqlXuat += " hd.slxuat, hd.sltra, hd.soluong, hd.tienxuat, hd.tientra, hd.thanhtien, ";
                sqlXuat += " coalesce(hd.tienxuatbh,0) as tienxuatbh, coalesce(hd.tientrabh, 0) as tientrabh, coalesce(hd.thanhtienbhyt,0) as thanhtienbh, ";
                // chenhlech is the sale price above the insurance price per unit. With giaban
                // 12000 and giabhyt 10000 it is 2000, and a soluong of 3 gives thanhtiencl 6000. A
                // zero or null giabhyt gives 0.
                sqlXuat += " hd.chenhlech, hd.chenhlech * hd.soluong as thanhtiencl, cast(0 as numeric) as pttraituyen, ";
                // These zero columns only reserve the statement's money and percentage fields in
                // the result shape; nothing in this query computes them.
                sqlXuat += " cast(0 as numeric) as miengiam, cast(0 as numeric) as ptmiengiam, cast(0 as numeric) as dichvu, cast(0 as numeric) as thanhtienmg, ";
                sqlXuat += " cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, 0 as ktcao, ";
                // mathe1 is the first two characters of mathe. sohdOuter is only valid when
                // sohdInner has put sohd and sohdx into the inner query.
                sqlXuat = sqlXuat + " substr(hd.mathe,1,2) as mathe1, 0 as tienthu_ktc, 0 as ptthu, t_trantt, khole, khochan, sdnguonkhac, covid19, loainguonkhac, 0 as cpnoibo " + sohdOuter;
                sqlXuat += " FROM ";
                // tyle_dv is always 100 and tyle_tt falls back to 100 when the catalogue has none.
                // giavat and dongia both carry ct.giaban.
                sqlXuat = sqlXuat + " ( SELECT ct.macon, ct.mahh, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, " + tenhanggroup + " coalesce(dm.stent,0) as stent, 100 as tyle_dv, coalesce(dm.tyle_tt,100) as tyle_tt, dm.kho, dm.thuock, ct.giaban as giavat, ct.giaban as dongia, coalesce(ct.giabhyt,0) as giabh, ";
                sqlXuat += "      case when coalesce(ct.giabhyt,0) > 0 then (ct.giaban - coalesce(ct.giabhyt,0)) else 0 end as chenhlech,";
                sqlXuat += "          ct.handung, ct.madt, ct.mathe, dt.bhyt, coalesce(dm.t_trantt,0) as t_trantt, ct.khole, ct.khochan, ";
                sqlXuat += "          coalesce(ct.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                // bhthanhtoan keeps the row's bhyt value when thuocsd is 0, when thuocsd is 1 with
                // a payer bhyt of 2, or when thuocsd is 2 with a payer bhyt of 1. Every other case
                // gives 0. thuocsd is grouped below for this reason.
                sqlXuat += "          case when coalesce(thuocsd,0) = 0 then ct.bhyt ";
                sqlXuat += "                when coalesce(thuocsd,0) = 1 and dt.bhyt = 2 then ct.bhyt ";
                sqlXuat += "                when coalesce(thuocsd,0) = 2 and dt.bhyt = 1 then ct.bhyt ";
                sqlXuat += "                else 0 end as bhthanhtoan, ";
                sqlXuat += "          ct.ngayhd as ngayhien, ";
                // sapxepngay is the yyyyMMdd text of the row date, used only for ordering. Text in
                // this form sorts the same way as the date.
                sqlXuat += "          cast(to_char(ct.ngayhd, 'yyyyMMdd') as varchar) as sapxepngay, ";
                // Each grouped row sums returned quantities (nkt, or ttt other than TMO) and
                // dispensed quantities (xbb other than TMO) separately. soluong is dispensed minus
                // returned, and the money columns below follow the same pattern for thanhtien and
                // thanhtienbhyt.
                sqlXuat += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') ";
                sqlXuat += "                   then soluong else 0 end) as sltra,";
                sqlXuat += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' ";
                sqlXuat += "                   then soluong else 0 end) as slxuat,";
                sqlXuat += "          (sum( ";
                sqlXuat += "                   case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then soluong else 0 end) ";
                sqlXuat += "                      - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then soluong else 0 end)) as soluong,";
                sqlXuat += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end) as tientra,";
                sqlXuat += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) as tienxuat,";
                sqlXuat += "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end)) as thanhtien, ";
                sqlXuat += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end) as tientrabh,";
                sqlXuat += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) as tienxuatbh,";
                sqlXuat = sqlXuat + "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end)) as thanhtienbhyt " + sohdInner;
                // Table names come from xTables and are spliced in as text, so the alias ct must
                // match the columns used above.
                sqlXuat = sqlXuat + "      FROM " + xTables.pshdxn + " ct ";
                sqlXuat = sqlXuat + "      LEFT JOIN " + xTables.dmdoituong + " dt ON ct.madt = dt.madt ";
                sqlXuat += joinChungTu;
                sqlXuat = sqlXuat + "      LEFT JOIN " + xTables.dmthuoc + " dm ON ct.mahh = dm.mahh ";
                // pNoiTru is written as a bare integer, so only rows whose noitru equals it
                // exactly are read.
                sqlXuat = sqlXuat + "      WHERE ct.noitru = " + pNoiTru.ToString() + " AND ct.xoa = 0 ";
                sqlXuat = sqlXuat + "          AND ct.mabn = '" + EscapeSqlLiteral(pmabn) + "' ";
                sqlXuat = sqlXuat + "          AND coalesce(ct.toacon,0) IN (" + toacon_d + ")";
                sqlXuat = sqlXuat + "          AND ct.makh = '" + EscapeSqlLiteral(pmaba) + "' " + khongTMO + toacon_s + dkkhoa + dkChungTu;
                // This query reads only dispensed rows, so its sltra, tientra and tientrabh always
                // sum to 0, and soluong equals slxuat.
                sqlXuat += "          AND coalesce(ct.loaixn,'') IN ('xbb') ";
                // Rows are grouped per drug, price, insurance price, expiry, payer, card, date and
                // catalogue fields. The same drug at two prices or on two dates therefore yields
                // two result rows.
                sqlXuat += "      GROUP BY ct.macon, ct.mahh, ct.giaban, ct.giabhyt, ct.handung, ct.madt, ct.mathe,dt.bhyt,dm.thuocsd, ";
                sqlXuat += "              ct.bhyt, dm.t_trantt, ct.ngayhd, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, dm.stent, dm.tyle_tt, dm.kho, ";
                // Every non-aggregated column of the inner SELECT must appear here, including
                // whatever tenhanggroupby and sohdInner add.
                sqlXuat = sqlXuat + "              dm.thuock " + tenhanggroupby + ", ct.khole, ct.khochan, ct.sdnguonkhac, dm.covid19, dm.loainguonkhac " + sohdInner + " ) as hd ";
                // Ordering uses the inner sapxepngay column, which the outer SELECT does not
                // return. Rows on the same day have no further order.
                sqlXuat += " ORDER BY hd.sapxepngay";


                // sqlTra is sqlXuat with a different loaixn filter. Any column added to one must
                // be added to the other in the same position, so the two results keep the same
                // shape.
                sqlTra = "";
                sqlTra = sqlTra + " SELECT COALESCE(hd.macon,'') as macon, hd.mahh, " + tenhang + " as tenhh , ";
                sqlTra += " hd.tenhc, hd.dvt, hd.stent, hd.tyle_dv, hd.tyle_tt, hd.thuock, '' as phan , '' as tenphan , '' as muc, '' as tenmuc , ";
                sqlTra += " hd.kho, coalesce(hd.bhthanhtoan,0) as bhthanhtoan, coalesce(hd.bhyt,0) as bhyt, '' as maloai, ";
                sqlTra += " hd.giavat, hd.dongia, hd.giabh, hd.handung, hd.madt, hd.mathe, ";
                sqlTra += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd, ";
                sqlTra += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngaylap, ";
                sqlTra += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd1, ";
                sqlTra += " cast(to_char(hd.ngayhien, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                sqlTra += " hd.slxuat, hd.sltra, hd.soluong, hd.tienxuat, hd.tientra, hd.thanhtien, ";
                sqlTra += " coalesce(hd.tienxuatbh,0) as tienxuatbh, coalesce(hd.tientrabh, 0) as tientrabh, coalesce(hd.thanhtienbhyt,0) as thanhtienbh, ";
                sqlTra += " hd.chenhlech, hd.chenhlech * hd.soluong as thanhtiencl, cast(0 as numeric) as pttraituyen, ";
                sqlTra += " cast(0 as numeric) as miengiam, cast(0 as numeric) as ptmiengiam, cast(0 as numeric) as dichvu, cast(0 as numeric) as thanhtienmg, ";
                sqlTra += " cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, 0 as ktcao, ";
                sqlTra = sqlTra + " substr(hd.mathe,1,2) as mathe1, 0 as tienthu_ktc, 0 as ptthu, t_trantt, khole, khochan, sdnguonkhac, covid19, loainguonkhac, 0 as cpnoibo " + sohdOuter;
                sqlTra += " FROM ";
                sqlTra = sqlTra + " ( SELECT ct.macon, ct.mahh, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, " + tenhanggroup + " coalesce(dm.stent,0) as stent, 100 as tyle_dv, coalesce(dm.tyle_tt,100) as tyle_tt, dm.kho, dm.thuock, ct.giaban as giavat, ct.giaban as dongia, coalesce(ct.giabhyt,0) as giabh, ";
                sqlTra += "      case when coalesce(ct.giabhyt,0) > 0 then (ct.giaban - coalesce(ct.giabhyt,0)) else 0 end as chenhlech,";
                sqlTra += "          ct.handung, ct.madt, ct.mathe, dt.bhyt, coalesce(dm.t_trantt,0) as t_trantt, ct.khole, ct.khochan, ";
                sqlTra += "          coalesce(ct.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                sqlTra += "          case when coalesce(thuocsd,0) = 0 then ct.bhyt ";
                sqlTra += "                when coalesce(thuocsd,0) = 1 and dt.bhyt = 2 then ct.bhyt ";
                sqlTra += "                when coalesce(thuocsd,0) = 2 and dt.bhyt = 1 then ct.bhyt ";
                sqlTra += "                else 0 end as bhthanhtoan, ";
                sqlTra += "          ct.ngayhd as ngayhien, ";
                sqlTra += "          cast(to_char(ct.ngayhd, 'yyyyMMdd') as varchar) as sapxepngay, ";
                sqlTra += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') ";
                sqlTra += "                   then soluong else 0 end) as sltra,";
                sqlTra += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' ";
                sqlTra += "                   then soluong else 0 end) as slxuat,";
                sqlTra += "          (sum( ";
                sqlTra += "                   case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then soluong else 0 end) ";
                sqlTra += "                      - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then soluong else 0 end)) as soluong,";
                sqlTra += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end) as tientra,";
                sqlTra += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) as tienxuat,";
                sqlTra += "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end)) as thanhtien, ";
                sqlTra += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end) as tientrabh,";
                sqlTra += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) as tienxuatbh,";
                sqlTra = sqlTra + "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end)) as thanhtienbhyt " + sohdInner;
                sqlTra = sqlTra + "      FROM " + xTables.pshdxn + " ct ";
                sqlTra = sqlTra + "      LEFT JOIN " + xTables.dmdoituong + " dt ON ct.madt = dt.madt ";
                sqlTra += joinChungTu;
                sqlTra = sqlTra + "      LEFT JOIN " + xTables.dmthuoc + " dm ON ct.mahh = dm.mahh ";
                sqlTra = sqlTra + "      WHERE ct.noitru = " + pNoiTru.ToString() + " AND ct.xoa = 0 ";
                sqlTra = sqlTra + "          AND ct.mabn = '" + EscapeSqlLiteral(pmabn) + "' ";
                sqlTra = sqlTra + "          AND coalesce(ct.toacon,0) IN (" + toacon_d + ")";
                sqlTra = sqlTra + "          AND ct.makh = '" + EscapeSqlLiteral(pmaba) + "' " + khongTMO + toacon_s + dkkhoa + dkChungTu;
                // This query reads only returned rows, so slxuat is 0 and soluong comes out
                // negative. A return of 2 units gives sltra 2, slxuat 0 and soluong -2, and
                // thanhtien is negative in the same way.
                sqlTra += "          AND coalesce(ct.loaixn,'') IN ('nkt','ttt') ";
                sqlTra += "      GROUP BY ct.macon, ct.mahh, ct.giaban, ct.giabhyt, ct.handung, ct.madt, ct.mathe,dt.bhyt,dm.thuocsd, ";
                sqlTra += "              ct.bhyt, dm.t_trantt, ct.ngayhd, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, dm.stent, dm.tyle_tt, dm.kho, ";
                sqlTra = sqlTra + "              dm.thuock " + tenhanggroupby + ", ct.khole, ct.khochan, ct.sdnguonkhac, dm.covid19, dm.loainguonkhac " + sohdInner + " ) as hd ";
                sqlTra += " ORDER BY hd.sapxepngay";

                // Both queries are handed over together, and the two parts of the returned pair go
                // to GetDataTable in the order given.
                var xResults = getThuoc_Xuat_Tra(sqlXuat, sqlTra);

                dt = GetDataTable(xResults.Item1, xResults.Item2);
                // Sections are only assigned when there is at least one row; an empty table is
                // returned unchanged.
                if (dt.Rows.Count > 0)
                {
                    PhanMuc(dt, ploaithuock);
                }
            }
            catch (Exception ex)
            {
                // The exception reaches the caller, and throw ex makes its stack trace start at
                // this line.
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Tags each row in place by comparing its kho text exactly: "02" goes to section 07 for
        /// blood, "03" to section 09 for medical supplies, and anything else to section 08 for
        /// drugs and infusions. The three tests exclude one another, so each row gets exactly one
        /// section. A DBNull kho becomes empty text and so lands in 08, as would "2" or " 02". The
        /// table must already have writable phan and tenphan columns, which the query supplies as
        /// empty text.
        /// </summary>
        private void PhanMuc(DataTable table, int pLoaiThuocK)
        {
            foreach (DataRow r in table.Rows)
            {
                if ((r["kho"]?.ToString() ?? "") == "02")
                {
                    r["phan"] = "07";
                    r["tenphan"] = "7. Máu, chế phẩm máu, vận chuyển máu:";
                }

                // This test runs for every row not in 02 or 03, including empty or unknown store
                // codes.
                if ((r["kho"]?.ToString() ?? "") != "02" && (r["kho"]?.ToString() ?? "") != "03")
                {
                    r["phan"] = "08";
                    r["tenphan"] = "8. Thuốc, dịch truyền:";
                }

                if ((r["kho"]?.ToString() ?? "") == "03")
                {
                    r["phan"] = "09";
                    r["tenphan"] = "9. Vật tư y tế:";
                }
            }
        }
        #endregion // doan code mau02 Cua ca benh
    }
}
