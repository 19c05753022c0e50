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
        /// xs0 query covers dispensed rows ('xbb') and the xs4 query covers returned rows ('nkt',
        /// 'ttt'). Both are passed on together and the result is filled and sorted into sections.
        /// </summary>
        public DataTable getChiTietThuoc_Mau02_HDXUAT(string pmakhoa, string pmabn, string pmaba, string pmakb, int ploaithuock, 
            string ptoacon, string pmacon, int pNoiTru, string pmabvbh, bool pCoHDXuat)
        {
            string s1 = "";
            string s2 = "";

            if (pCoHDXuat)
            {
                // s1 adds the voucher numbers to the inner SELECT and GROUP BY, and s2 exposes
                // them from the outer SELECT. Change them together: a grouped column that is
                // selected but not grouped makes PostgreSQL reject the query.
                s1 = " ,ct.sohd, ct.sohdx ";
                s2 = ", hd.sohd, hd.sohdx ";
            }

            DataTable dt = new DataTable();

            // This setting picks the drug naming style in the switch below. Values outside 0 to 9
            // use the default style.
            int xTenHH = int.TryParse(getThamSo("maubhyt.tenhh")?.ToString(), out int xTenHHParsed) ? xTenHHParsed : -1;

            string xs0 = "";
            string xs4 = "";
            string xs1 = "";
            string xs3 = "";
            string xs2 = "";
            string swhereTloai = "";
            string xwhereDT = "";
            string LoaiXN = "";
            string mangoaitru = "";

            // mangoaitru filters on the alias hd, which only exists through the join added in
            // LoaiXN. Set or clear both together.
            if (pmabvbh.Equals("92004"))
            {
                LoaiXN = "    LEFT JOIN current.chungtu hd ON ct.sohd = hd.sohd  ";
                mangoaitru = " AND COALESCE(hd.macls,'') = '' AND COALESCE(hd.noitru,0) = 1 AND COALESCE(hd.xoa,0) = 0 ";
            }

            swhereTloai = " AND coalesce(ct.kyhieu,'') != 'TMO' ";

            string xWhere10 = "";
            string swhereToaCon;

            // With no macon, the toacon filter uses the caller's list of numbers. With a macon,
            // the filter becomes IN (1) and rows are also restricted to that macon.
            if (pmacon.Equals(string.Empty))
            {
                xWhere10 = "";
                // For example "3, 5" becomes "3,5". Any part that is not an integer throws a
                // FormatException before a query is built.
                swhereToaCon = ToIntegerList(ptoacon);
            }
            else
            {
                xWhere10 = " AND COALESCE(ct.macon,'') = '" + EscapeSqlLiteral(pmacon) + "' ";
                swhereToaCon = "1";
            }

            // An empty pmakhoa means rows from every department.
            if (!pmakhoa.Equals(string.Empty)) xwhereDT = " AND ct.madv = '" + EscapeSqlLiteral(pmakhoa) + "' ";

            try
            {
                // Rows with dachat = 1 always show the trade name only; the style applies to the
                // others. Styles 0 and 1 are the same. A missing tenhh, tenhc or hamluong counts
                // as empty text, so the other parts of the name still show.
                switch (xTenHH)
                {
                    case 0:
                    case 1:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') END  ";
                        // xs3 selects dm.dachat in the inner query and xs2 groups by it. Both must
                        // be set whenever xs1 reads hd.dachat.
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                    case 2:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ')' END  ";
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                    case 3:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' ' || COALESCE(hd.hamluong,'') END  ";
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                    case 4:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' ' || COALESCE(hd.hamluong,'') || ' (' || COALESCE(hd.tenhh,'') || ')' END  ";
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                    case 5:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ' ' || COALESCE(hd.hamluong,'') || ')' END  ";
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                    case 6:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' (' || COALESCE(hd.tenhc,'') || ') ' END  ";
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                    case 7:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' ' || COALESCE(hd.hamluong,'') || ' (' || COALESCE(hd.tenhc,'') || ') ' END  ";
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                    case 8:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhh,'') || ' (' || COALESCE(hd.tenhc,'') || ' ' || COALESCE(hd.hamluong,'') || ') ' END  ";
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                    case 9:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ') ' || COALESCE(hd.hamluong,'') END  ";
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                    default:
                        xs1 = " CASE WHEN COALESCE(hd.dachat,0) = 1 THEN COALESCE(hd.tenhh,'') ELSE COALESCE(hd.tenhc,'') || ' (' || COALESCE(hd.tenhh,'') || ') ' END  ";
                        xs3 = " dm.dachat, ";
                        xs2 = " , dm.dachat ";
                        break;
                }

                xs0 = "";
                xs0 = xs0 + " SELECT COALESCE(hd.macon,'') as macon, hd.mahh, " + xs1 + " as tenhh , ";
                xs0 += " hd.tenhc, hd.dvt, hd.stent, hd.tyle_dv, hd.tyle_tt, hd.thuock, '' as phan , '' as tenphan , '' as muc, '' as tenmuc , ";
                xs0 += " hd.kho, coalesce(hd.bhthanhtoan,0) as bhthanhtoan, coalesce(hd.bhyt,0) as bhyt, '' as maloai, ";
                xs0 += " hd.giavat, hd.dongia, hd.giabh, hd.handung, hd.madt, hd.mathe, ";
                // The yyyyMMdd form gives an 8-digit number whose order matches the date order,
                // e.g. 20240115.
                xs0 += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd, ";
                xs0 += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngaylap, ";
                xs0 += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd1, ";
                xs0 += " cast(to_char(hd.ngayhien, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                xs0 += " hd.slxuat, hd.sltra, hd.soluong, hd.tienxuat, hd.tientra, hd.thanhtien, ";
                xs0 += " coalesce(hd.tienxuatbh,0) as tienxuatbh, coalesce(hd.tientrabh, 0) as tientrabh, coalesce(hd.thanhtienbhyt,0) as thanhtienbh, ";
                // Example: giaban 12000 and giabhyt 10000 give chenhlech 2000. With soluong 7 that
                // is thanhtiencl 14000. chenhlech is 0 when there is no insurance price.
                xs0 += " hd.chenhlech, hd.chenhlech * hd.soluong as thanhtiencl, cast(0 as numeric) as pttraituyen, ";
                xs0 += " cast(0 as numeric) as miengiam, cast(0 as numeric) as ptmiengiam, cast(0 as numeric) as dichvu, cast(0 as numeric) as thanhtienmg, ";
                xs0 += " cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, 0 as ktcao, ";
                xs0 = xs0 + " substr(hd.mathe,1,2) as mathe1, 0 as tienthu_ktc, 0 as ptthu, t_trantt, khole, khochan, sdnguonkhac, covid19, loainguonkhac, 0 as cpnoibo " + s2;
                xs0 += " FROM ";
                xs0 = xs0 + " ( SELECT ct.macon, ct.mahh, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, " + xs3 + " coalesce(dm.stent,0) as stent, 100 as tyle_dv, coalesce(dm.tyle_tt,100) as tyle_tt, dm.kho, dm.thuock, ct.giaban as giavat, ct.giaban as dongia, coalesce(ct.giabhyt,0) as giabh, ";
                xs0 += "      case when coalesce(ct.giabhyt,0) > 0 then (ct.giaban - coalesce(ct.giabhyt,0)) else 0 end as chenhlech,";
                xs0 += "          ct.handung, ct.madt, ct.mathe, dt.bhyt, coalesce(dm.t_trantt,0) as t_trantt, ct.khole, ct.khochan, ";
                xs0 += "          coalesce(ct.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                // When thuocsd is 0, the row keeps ct.bhyt. When it is 1, ct.bhyt is kept only if
                // the patient's type has bhyt = 2; when it is 2, only if bhyt = 1. Every other
                // case gives 0.
                xs0 += "          case when coalesce(thuocsd,0) = 0 then ct.bhyt ";
                xs0 += "                when coalesce(thuocsd,0) = 1 and dt.bhyt = 2 then ct.bhyt ";
                xs0 += "                when coalesce(thuocsd,0) = 2 and dt.bhyt = 1 then ct.bhyt ";
                xs0 += "                else 0 end as bhthanhtoan, ";
                xs0 += "          ct.ngayhd as ngayhien, ";
                // This is a fixed-width text date, so ORDER BY sapxepngay sorts in date order.
                xs0 += "          cast(to_char(ct.ngayhd, 'yyyyMMdd') as varchar) as sapxepngay, ";
                xs0 += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') ";
                xs0 += "                   then soluong else 0 end) as sltra,";
                xs0 += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' ";
                xs0 += "                   then soluong else 0 end) as slxuat,";
                // Net quantity = dispensed minus returned. For example, 10 dispensed and 3
                // returned give soluong 7. The money columns below follow the same rule. Rows with
                // kyhieu 'TMO' never count.
                xs0 += "          (sum( ";
                xs0 += "                   case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then soluong else 0 end) ";
                xs0 += "                      - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then soluong else 0 end)) as soluong,";
                xs0 += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end) as tientra,";
                xs0 += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) as tienxuat,";
                xs0 += "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end)) as thanhtien, ";
                xs0 += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end) as tientrabh,";
                xs0 += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) as tienxuatbh,";
                xs0 = xs0 + "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end)) as thanhtienbhyt " + s1;
                xs0 = xs0 + "      FROM " + xTables.pshdxn + " ct ";
                xs0 = xs0 + "      LEFT JOIN " + xTables.dmdoituong + " dt ON ct.madt = dt.madt ";
                xs0 += LoaiXN;
                xs0 = xs0 + "      LEFT JOIN " + xTables.dmthuoc + " dm ON ct.mahh = dm.mahh ";
                // pNoiTru is an int, so it is inserted without quotes. Text values are passed
                // through EscapeSqlLiteral first.
                xs0 = xs0 + "      WHERE ct.noitru = " + pNoiTru.ToString() + " AND ct.xoa = 0 ";
                xs0 = xs0 + "          AND ct.mabn = '" + EscapeSqlLiteral(pmabn) + "' ";
                xs0 = xs0 + "          AND coalesce(ct.toacon,0) IN (" + swhereToaCon + ")";
                xs0 = xs0 + "          AND ct.makh = '" + EscapeSqlLiteral(pmaba) + "' " + swhereTloai + xWhere10 + xwhereDT + mangoaitru;
                // This query only keeps dispensed rows, so its sltra, tientra and tientrabh always
                // come out 0.
                xs0 += "          AND coalesce(ct.loaixn,'') IN ('xbb') ";
                xs0 += "      GROUP BY ct.macon, ct.mahh, ct.giaban, ct.giabhyt, ct.handung, ct.madt, ct.mathe,dt.bhyt,dm.thuocsd, ";
                xs0 += "              ct.bhyt, dm.t_trantt, ct.ngayhd, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, dm.stent, dm.tyle_tt, dm.kho, ";
                // Every non-aggregated column of the inner SELECT must appear here, including
                // whatever xs2 and s1 add.
                xs0 = xs0 + "              dm.thuock " + xs2 + ", ct.khole, ct.khochan, ct.sdnguonkhac, dm.covid19, dm.loainguonkhac " + s1 + " ) as hd ";
                xs0 += " ORDER BY hd.sapxepngay";
                xs0 = xs0 ?? "";


                xs4 = "";
                xs4 = xs4 + " SELECT COALESCE(hd.macon,'') as macon, hd.mahh, " + xs1 + " as tenhh , ";
                xs4 += " hd.tenhc, hd.dvt, hd.stent, hd.tyle_dv, hd.tyle_tt, hd.thuock, '' as phan , '' as tenphan , '' as muc, '' as tenmuc , ";
                xs4 += " hd.kho, coalesce(hd.bhthanhtoan,0) as bhthanhtoan, coalesce(hd.bhyt,0) as bhyt, '' as maloai, ";
                xs4 += " hd.giavat, hd.dongia, hd.giabh, hd.handung, hd.madt, hd.mathe, ";
                xs4 += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd, ";
                xs4 += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngaylap, ";
                xs4 += " cast(to_char(hd.ngayhien, 'yyyyMMdd') as numeric) as ngayhd1, ";
                xs4 += " cast(to_char(hd.ngayhien, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                xs4 += " hd.slxuat, hd.sltra, hd.soluong, hd.tienxuat, hd.tientra, hd.thanhtien, ";
                xs4 += " coalesce(hd.tienxuatbh,0) as tienxuatbh, coalesce(hd.tientrabh, 0) as tientrabh, coalesce(hd.thanhtienbhyt,0) as thanhtienbh, ";
                xs4 += " hd.chenhlech, hd.chenhlech * hd.soluong as thanhtiencl, cast(0 as numeric) as pttraituyen, ";
                xs4 += " cast(0 as numeric) as miengiam, cast(0 as numeric) as ptmiengiam, cast(0 as numeric) as dichvu, cast(0 as numeric) as thanhtienmg, ";
                xs4 += " cast(0 as numeric) as tongbhyt, cast(0 as numeric) as quybhyt, cast(0 as numeric) as khac, cast(0 as numeric) as nguoibenh, cast(0 as numeric) as tutra, 0 as ktcao, ";
                xs4 = xs4 + " substr(hd.mathe,1,2) as mathe1, 0 as tienthu_ktc, 0 as ptthu, t_trantt, khole, khochan, sdnguonkhac, covid19, loainguonkhac, 0 as cpnoibo " + s2;
                xs4 += " FROM ";
                xs4 = xs4 + " ( SELECT ct.macon, ct.mahh, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, " + xs3 + " coalesce(dm.stent,0) as stent, 100 as tyle_dv, coalesce(dm.tyle_tt,100) as tyle_tt, dm.kho, dm.thuock, ct.giaban as giavat, ct.giaban as dongia, coalesce(ct.giabhyt,0) as giabh, ";
                xs4 += "      case when coalesce(ct.giabhyt,0) > 0 then (ct.giaban - coalesce(ct.giabhyt,0)) else 0 end as chenhlech,";
                xs4 += "          ct.handung, ct.madt, ct.mathe, dt.bhyt, coalesce(dm.t_trantt,0) as t_trantt, ct.khole, ct.khochan, ";
                xs4 += "          coalesce(ct.sdnguonkhac,0) as sdnguonkhac, coalesce(dm.covid19,0) as covid19,  coalesce(dm.loainguonkhac,0) as loainguonkhac, ";
                xs4 += "          case when coalesce(thuocsd,0) = 0 then ct.bhyt ";
                xs4 += "                when coalesce(thuocsd,0) = 1 and dt.bhyt = 2 then ct.bhyt ";
                xs4 += "                when coalesce(thuocsd,0) = 2 and dt.bhyt = 1 then ct.bhyt ";
                xs4 += "                else 0 end as bhthanhtoan, ";
                xs4 += "          ct.ngayhd as ngayhien, ";
                xs4 += "          cast(to_char(ct.ngayhd, 'yyyyMMdd') as varchar) as sapxepngay, ";
                xs4 += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') ";
                xs4 += "                   then soluong else 0 end) as sltra,";
                xs4 += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' ";
                xs4 += "                   then soluong else 0 end) as slxuat,";
                xs4 += "          (sum( ";
                xs4 += "                   case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then soluong else 0 end) ";
                xs4 += "                      - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then soluong else 0 end)) as soluong,";
                xs4 += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end) as tientra,";
                xs4 += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) as tienxuat,";
                xs4 += "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtien else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtien else 0 end)) as thanhtien, ";
                xs4 += "          sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end) as tientrabh,";
                xs4 += "          sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) as tienxuatbh,";
                xs4 = xs4 + "          (sum(case when ct.loaixn='xbb' and coalesce(ct.kyhieu,'') !='TMO' then ct.thanhtienbhyt else 0 end) - sum(case when ct.loaixn='nkt' or (ct.loaixn='ttt' and coalesce(ct.kyhieu,'') !='TMO') then ct.thanhtienbhyt else 0 end)) as thanhtienbhyt " + s1;
                xs4 = xs4 + "      FROM " + xTables.pshdxn + " ct ";
                xs4 = xs4 + "      LEFT JOIN " + xTables.dmdoituong + " dt ON ct.madt = dt.madt ";
                xs4 += LoaiXN;
                xs4 = xs4 + "      LEFT JOIN " + xTables.dmthuoc + " dm ON ct.mahh = dm.mahh ";
                xs4 = xs4 + "      WHERE ct.noitru = " + pNoiTru.ToString() + " AND ct.xoa = 0 ";
                xs4 = xs4 + "          AND ct.mabn = '" + EscapeSqlLiteral(pmabn) + "' ";
                xs4 = xs4 + "          AND coalesce(ct.toacon,0) IN (" + swhereToaCon + ")";
                xs4 = xs4 + "          AND ct.makh = '" + EscapeSqlLiteral(pmaba) + "' " + swhereTloai + xWhere10 + xwhereDT + mangoaitru;
                // This query only keeps returned rows, so its slxuat, tienxuat and tienxuatbh
                // always come out 0 and its net columns are negative or zero.
                xs4 += "          AND coalesce(ct.loaixn,'') IN ('nkt','ttt') ";
                xs4 += "      GROUP BY ct.macon, ct.mahh, ct.giaban, ct.giabhyt, ct.handung, ct.madt, ct.mathe,dt.bhyt,dm.thuocsd, ";
                xs4 += "              ct.bhyt, dm.t_trantt, ct.ngayhd, dm.tenhh, dm.tenhc, dm.hamluong, dm.dvt, dm.stent, dm.tyle_tt, dm.kho, ";
                xs4 = xs4 + "              dm.thuock " + xs2 + ", ct.khole, ct.khochan, ct.sdnguonkhac, dm.covid19, dm.loainguonkhac " + s1 + " ) as hd ";
                xs4 += " ORDER BY hd.sapxepngay";
                xs4 = xs4 ?? "";

                var xResults = getThuoc_Xuat_Tra(xs0, xs4);

                dt = GetDataTable(xResults.Item1, xResults.Item2);
                // Section assignment only runs when there are rows.
                if (dt.Rows.Count > 0)
                {
                    PhanMuc(dt, ploaithuock);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Assigns each row its section from the warehouse code kho. pLoaiThuocK is not read here.
        /// </summary>
        private void PhanMuc(DataTable table, int pLoaiThuocK)
        {
            foreach (DataRow r in table.Rows)
            {
                // "02" means section 07, blood and blood products. A DBNull kho turns into "" and
                // ends up in section 08.
                if ((r["kho"]?.ToString() ?? "") == "02")
                {
                    r["phan"] = "07";
                    r["tenphan"] = "7. Máu, chế phẩm máu, vận chuyển máu:";
                }

                // Every code other than "02" and "03", including empty ones, goes to section 08,
                // drugs and infusions. The three checks never overlap, so each row gets exactly
                // one section.
                if ((r["kho"]?.ToString() ?? "") != "02" && (r["kho"]?.ToString() ?? "") != "03")
                {
                    r["phan"] = "08";
                    r["tenphan"] = "8. Thuốc, dịch truyền:";
                }

                // "03" means section 09, medical supplies.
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
