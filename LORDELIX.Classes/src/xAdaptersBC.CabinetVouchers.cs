/*
 * Reads records from PostgreSQL through Npgsql and adjusts stock when voucher lines are added or
 * cancelled. Most read methods build SQL text, pass string inputs through EscapeSqlLiteral, and
 * hand the text to getTable, getOneRow or getOneValue; a few bind named parameters on a command
 * over Conn. AddHangHoaTuTruc takes batch rows from GetCacLoHangHoaTuTruc or from the caller and
 * splits a quantity across them into the caller's detail table. It posts the stock changes through
 * CNTonKhoTuTruc inside one transaction on Conn. The trangthai and change columns, which
 * getChungTuDetailKhacTT loads as "0", carry state between AddHangHoaTuTruc calls and
 * CancelAddNew, which reverses posted stock.
 */
using System;
using System.Collections;
using System.Data;
using NpgsqlTypes;
using System.Data.Common;
using Npgsql;
using LORDELIX.Common;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace LORDELIX.Classes
{
    public partial class xAdaptersBC : Functions
    {

        /// <summary>
        /// Returns the xTables.chuyenphong rows of one mabn, maba and makb, newest ngaychuyen
        /// first, with names looked up for both madvn and madvc. Both joins are LEFT JOINs, so a
        /// row whose code has no match in xTables.dmdonvi is still returned, with a null name.
        /// </summary>
        public DataTable GetDSChuyenKhoa(string pmabn, string pmaba, string pmakb)
        {
            string sql = "";
            DataTable dt = new DataTable();
            try
            {
                sql = "";
                sql += " SELECT ck.madvn as madv, dv.tendv, ngaychuyen, mapn as maphong, ";
                // check is a constant 0 on every row; madv and maphong are aliases of madvn and
                // mapn.
                sql += " 0 as check, ck.madvc, dv2.tendv as tendvc ";
                sql += " FROM " + xTables.chuyenphong + " ck ";
                sql += " LEFT JOIN " + xTables.dmdonvi + " dv on ck.madvn = dv.madv ";
                // The same table is joined a second time under alias dv2 so madvc gets its own
                // name column, tendvc, separate from tendv.
                sql += " LEFT JOIN " + xTables.dmdonvi + " dv2  on ck.madvc = dv2.madv ";
                // Each value is escaped and wrapped in single quotes, so an empty string filters
                // for an empty column value, not for any value.
                sql += " WHERE mabn = '" + EscapeSqlLiteral(pmabn) + "'";
                sql += "  AND maba = '" + EscapeSqlLiteral(pmaba) + "'";
                sql += "  AND makb = '" + EscapeSqlLiteral(pmakb) + "'";
                sql += " ORDER BY ngaychuyen DESC ";

                dt = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Fetches all columns of the xTables.thangkt row whose thangkt and namkt equal the given
        /// texts, as one Hashtable from getOneRow. Both are compared as text, so "3" and "03" are
        /// different keys.
        /// </summary>
        public Hashtable getThangKT(string pthangkt, string pnamkt)
        {
            string sqlSelect = "";
            Hashtable result = new Hashtable();
            try
            {
                sqlSelect = "";
                sqlSelect += " SELECT * ";
                sqlSelect += " FROM " + xTables.thangkt;
                sqlSelect += " WHERE thangkt = '" + EscapeSqlLiteral(pthangkt) + "'";
                sqlSelect += "   AND namkt = '" + EscapeSqlLiteral(pnamkt) + "'";

                result = getOneRow(sqlSelect);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Returns whether xTables.bnnoitru holds a row for this mabn, maba and makb whose madv
        /// equals pmakhoa. SELECT EXISTS yields exactly one boolean row in PostgreSQL, so
        /// ExecuteScalar returns true or false even when nothing matches, and Convert.ToBoolean
        /// only unwraps it.
        /// </summary>
        public bool BNDieuTriTaiKhoa(string pmabn, string pmaba, string pmakb, string pmakhoa)
        {
            string sql = "";
            bool kq = false;
            try
            {
                sql = "";
                sql += " SELECT EXISTS( ";
                sql += " SELECT mabn FROM " + xTables.bnnoitru;
                sql += " WHERE mabn = :mabn ";
                sql += "      and maba = :maba ";
                sql += "      and makb = :makb ";
                sql += "      and madv = :madv ";
                sql += " ) ";

                NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn);
                // Values are bound as parameters rather than spliced into the SQL text, so no
                // escaping is applied here; pmakhoa is bound to the madv placeholder.
                cmd.Parameters.AddWithValue("mabn", pmabn);
                cmd.Parameters.AddWithValue("maba", pmaba);
                cmd.Parameters.AddWithValue("makb", pmakb);
                cmd.Parameters.AddWithValue("madv", pmakhoa);

                kq = Convert.ToBoolean(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return kq;
        }

        /// <summary>
        /// Reads ravien for one mabn, maba and makb from xTables.bnnoitru and reports true unless
        /// the value is exactly the text "0".
        /// </summary>
        public bool KiemTraRaVien(string pmabn, string pmaba, string pmakb)
        {
            string sql = "";
            bool kq = false;
            try
            {
                sql = "";
                sql += " select ravien from " + xTables.bnnoitru;
                sql += " where mabn='" + EscapeSqlLiteral(pmabn) + "' and maba ='" + EscapeSqlLiteral(pmaba) + "' and makb ='" + EscapeSqlLiteral(pmakb) + "'";
                object loaira = getOneValue(sql);

                // No row or a null value gives "" and so true; a value of 0 gives "0" and false;
                // any other value, such as 1, gives true.
                if ((loaira?.ToString() ?? "") == "0") kq = false;
                else kq = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return kq;
        }

        /// <summary>
        /// Writes empty strings, not SQL NULL, to mabn and maba of the current.dmgiuongbenh rows
        /// matching all three values; zero matching rows is not an error.
        /// </summary>
        private void setNullGiuongBenh(string pMaDV, string pMaBN, string pMaBA, NpgsqlTransaction pTrans)
        {
            string sql = "";
            try
            {
                sql = "";
                sql += " UPDATE current.dmgiuongbenh set mabn = '', maba = ''";
                sql += " WHERE madv = :madv ";
                sql += " AND mabn = :mabn ";
                sql += " AND maba = :maba ";
                NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn);
                // Parameters are typed as varchar explicitly instead of being inferred from the
                // values.
                cmd.Parameters.Add(":madv", NpgsqlDbType.Varchar).Value = pMaDV;
                cmd.Parameters.Add(":mabn", NpgsqlDbType.Varchar).Value = pMaBN;
                cmd.Parameters.Add(":maba", NpgsqlDbType.Varchar).Value = pMaBA;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same EXISTS check as BNDieuTriTaiKhoa, but against xTables.qtdieutri: true when a row
        /// with this mabn, maba, makb and madv = pmakhoa exists, otherwise false, never null.
        /// </summary>
        public bool KTQTDieuTri(string pmabn, string pmaba, string pmakb, string pmakhoa)
        {
            string sql = "";
            bool kq = false;
            try
            {
                sql = "";
                sql += " SELECT EXISTS( ";
                sql += " SELECT mabn FROM " + xTables.qtdieutri;
                sql += " WHERE mabn = :mabn ";
                sql += "      and maba = :maba ";
                sql += "      and makb = :makb ";
                sql += "      and madv = :madv ";
                sql += " ) ";

                NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn);
                cmd.Parameters.AddWithValue("mabn", pmabn);
                cmd.Parameters.AddWithValue("maba", pmaba);
                cmd.Parameters.AddWithValue("makb", pmakb);
                cmd.Parameters.AddWithValue("madv", pmakhoa);

                kq = Convert.ToBoolean(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return kq;
        }

        /// <summary>
        /// Lists the current.chungtu header rows of one tutruc and one accounting month and year,
        /// ordered by sohd then ngayhd. DISTINCT collapses rows whose selected columns are all
        /// equal, so duplicated headers appear once.
        /// </summary>
        public DataTable getChungTuXuatKhacTT(string pmatutru, string ploaixn, string pthangkt, string pnamkt)
        {
            string sql = "";
            DataTable dt = new DataTable();
            try
            {
                sql = "";
                sql += " select distinct a.kyhieu, a.sohd, a.ngayhd, a.ngaylap, a.giolap, a.ghichu, a.dain, ";
                sql += " a.thanhtien, a.tienvat,  a.tutruc, a.toatutruc, a.taikhoan, a.soctnb, a.thangkt, a.namkt ";
                sql += " from current.chungtu a ";
                sql += " where a.tutruc = '" + EscapeSqlLiteral(pmatutru) + "'";
                // Only the column is lowercased, so ploaixn must already be lowercase; a value
                // with any capital letter matches no row.
                sql += "   and lower(a.loaixn) = '" + EscapeSqlLiteral(ploaixn) + "'";
                sql += "   and thangkt = '" + EscapeSqlLiteral(pthangkt) + "'";
                sql += "   and namkt = '" + EscapeSqlLiteral(pnamkt) + "'";
                sql += " ORDER BY a.sohd, a.ngayhd ";

                dt = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the detail lines in current.pshdxn of one tutruc, loaixn, noitru flag and
        /// accounting month and year, ordered by sohd and stt, with item data from current.dmthuoc.
        /// The shape of the item name is picked from a stored setting before the SQL is built. This
        /// reader has no try block; errors reach the caller the same way.
        /// </summary>
        public DataTable getChungTuDetailKhacTT(string pmatutru, string psohd, string ploaixn, int pNoiTru, string pthangkt, string pnamkt)
        {
            string sql = "";
            // Prefixing "0" makes a missing or empty setting parse as 0, and "3" as "03", which is
            // 3; a non-numeric setting makes Convert.ToInt16 throw.
            int tenhh = Convert.ToInt16("0" + getThamSo("maubhyt.tenhh"));
            string tenHangHoa = "";
            // 0 and 1 show tenhh alone, 3 shows tenhh followed by hamluong, and 2 or any other
            // number shows tenhc with tenhh in brackets. With PostgreSQL's || a null part makes
            // the whole name null.
            switch (tenhh)
            {
                case 0:
                case 1:
                    tenHangHoa = " b.tenhh ";
                    break;
                case 2:
                    tenHangHoa = " b.tenhc || ' (' || b.tenhh || ') ' ";
                    break;
                case 3:
                    tenHangHoa = " b.tenhh || ' ' || b.hamluong ";
                    break;
                default:
                    tenHangHoa = " b.tenhc || ' (' || b.tenhh || ') ' ";
                    break;
            }

            sql = "";
            // tenHangHoa is spliced in as SQL text, not as a value; it is always one of the fixed
            // expressions chosen above.
            sql = sql + " select a.stt, a.kyhieu, a.sohd,a.ngayhd, a.mahh," + tenHangHoa + " as tenhh, b.dvt, a.giavat, a.giaban, a.giabhyt, a.giakc, ";
            // soluong is also returned as theodon here, and again as the text columns slchu and
            // sltext below; mypham comes from b.theodon, with '0' when null.
            sql += " a.handung, a.visa, a.solo, a.soluong , a.soluong as theodon , a.sang, a.trua, a.chieu, a.toi, a.thanhtien, ";
            sql += " a.tienvat, a.thanhtienbhyt, a.cachuong, a.iddienbien, ";
            // trangthai and change start as the text '0', so AddHangHoaTuTruc treats loaded lines
            // as open, and CancelAddNew leaves them alone until a later call sets them.
            sql += " cast(0 as varchar) as trangthai,cast(0 as varchar) as change, coalesce(a.bhyt,0) as bhyt, ";
            sql += " coalesce(a.thuock,0) as thuock, COALESCE(maloai,'') as maloai , a.khole, a.soluong::text as slchu, ";
            sql += " a.soluong::text as sltext, COALESCE(b.theodon,'0') as mypham, b.ghichu ";
            sql += " from current.pshdxn a ";
            sql += "   left outer join current.dmthuoc b on a.mahh = b.mahh ";
            sql += " where a.tutruc = '" + EscapeSqlLiteral(pmatutru) + "'";
            // Lines with a null xoa count as not deleted; only a non-zero xoa hides a line.
            sql += "       and coalesce(a.xoa,0) = 0 ";
            sql += "       and lower(a.loaixn) = '" + EscapeSqlLiteral(ploaixn) + "'";
            // pNoiTru is an int and is appended as a bare number; a null noitru is compared as 0.
            sql += "       and coalesce(a.noitru,0) = " + pNoiTru;
            sql += "       and thangkt = '" + EscapeSqlLiteral(pthangkt) + "'";
            sql += "       and namkt = '" + EscapeSqlLiteral(pnamkt) + "'";
            sql += " ORDER BY a.sohd, a.stt ";
            return getTable(sql);
        }

        /// <summary>
        /// Returns every column of the current.pshdxn lines with this sohd, in stt order. There is
        /// no filter on xoa, tutruc or loaixn, so lines with xoa set, and lines of the same sohd
        /// under other tutruc values, are included.
        /// </summary>
        public DataTable getThuocKhacTT(string psohd)
        {
            string sql = "";
            DataTable dt = new DataTable();
            try
            {
                sql = "";
                sql += " SELECT * FROM current.pshdxn ";
                sql += " WHERE sohd = '" + EscapeSqlLiteral(psohd) + "'";
                sql += " ORDER BY stt ";

                dt = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Tells whether day pNgay of the given accounting month is marked dakhoa in
        /// current.ngaylv. pNgay is the day written as a yyyyMMdd number and is compared with
        /// to_char(ngay, 'yyyyMMdd') cast to numeric.
        /// </summary>
        public bool CheckKhoaNgay(int pNgay, string pThangkt, string pNamkt)
        {
            // The thang key is month, "/", year, exactly as passed, so it must match the stored
            // text form, including any leading zero.
            string thangkt = pThangkt + "/" + pNamkt;
            string sqlSelect = " select current.isnull(dakhoa,false) as dakhoa " +
                " from current.ngaylv " +
                "  where thang = '" + EscapeSqlLiteral(thangkt) + "' " +
                "       and cast(to_char(ngay, 'yyyyMMdd') as numeric) = " + pNgay;
            object dakh = this.getOneValue(sqlSelect);
            // If getOneValue yields null, Convert.ToBoolean returns false, so a day with no row
            // counts as not dakhoa.
            return Convert.ToBoolean(dakh);
        }

        /// <summary>
        /// Returns the remaining quantity per item in one madv for an accounting month and year,
        /// keeping only positive totals. Rows with xoa other than 0, or with uutien '2', are left
        /// out. Because uutien and the joined trongoi and bhyt are grouping keys, one mahh can
        /// yield several rows, one per distinct combination.
        /// </summary>
        public DataTable getTonKhoTuTruc(string pmatutruc, string pthangkt, string pnamkt)
        {
            string sql = "";
            DataTable dtTonKho = new DataTable();
            try
            {
                sql = "";
                sql += " SELECT a.mahh,b.tenhh,b.tenhc, b.hamluong,b.ghichu, ";
                // With PostgreSQL's ||, tenhh_hc is null when either tenhh or tenhc is null.
                sql += " b.tenhh || ' + ' || b.tenhc as tenhh_hc, ";
                sql += " b.dvt, b.kho, b.khoql, a.uutien,COALESCE(c.trongoi, 0) as trongoi, COALESCE(c.bhyt, 0) as bhyt, b.maloai, ";
                // Example: tondau 10, nhap 5, xuat 12 gives toncuoi 3; a total of 0 or less drops
                // the row at HAVING.
                sql += " sum(tondau + nhap - xuat) as toncuoi ";
                sql += " FROM current.pstonkho a ";
                sql += " LEFT JOIN current.dmthuoc b on a.mahh = b.mahh ";
                sql += " LEFT JOIN current.dmdonvi dv on a.madv = dv.madv ";
                sql += " LEFT JOIN current.dmkhocp d on dv.khocp = d.khocp ";
                // dmkho is reached through the unit's khocp and dmkhocp.khocpc; when any link is
                // missing, trongoi and bhyt fall back to 0.
                sql += " LEFT JOIN current.dmkho c on a.mahh = c.mahh  and d.khocpc = c.makho ";
                sql += " WHERE a.madv = '" + EscapeSqlLiteral(pmatutruc) + "' ";
                sql += " 	AND a.thangkt = '" + EscapeSqlLiteral(pthangkt) + "' ";
                sql += " 	AND a.namkt = '" + EscapeSqlLiteral(pnamkt) + "' ";
                sql += " 	AND a.xoa = 0 ";
                sql += " 	AND a.uutien != '2' ";
                sql += " GROUP BY a.mahh, b.tenhh, b.tenhc, b.hamluong,b.ghichu, b.dvt, b.kho, b.khoql, a.uutien,c.trongoi, c.bhyt, b.maloai ";
                sql += " HAVING sum(tondau + nhap - xuat) > 0 ";
                sql += " ORDER BY b.kho, b.khoql, b.tenhh, a.uutien ";

                dtTonKho = getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dtTonKho;
        }

        /// <summary>
        /// Returns the batch rows of one mahh in madv = pKhoCP for the given month and year that
        /// have a positive remainder; AddHangHoaTuTruc splits a quantity across them in row order.
        /// Grouping includes a.oid, so rows with different oid are never merged. tyle_tt is
        /// dmthuoc.tyle_tt divided by 100, and a missing value gives 100/100.
        /// </summary>
        public DataTable GetCacLoHangHoaTuTruc(string pThang, string pNam, string pMaHH, string pKhoCP)
        {
            string sql = "";
            try
            {
                // Any setting other than "1", including null, keeps the default order by uutien
                // then oid; "1" orders by handung inside each uutien.
                if ((getThamSo("xuattheohandung")?.ToString() ?? "") != "1") //mac dinh theo uu tien
                {
                    sql += " select a.mahh,b.tenhh,b.dvt,a.giavat,a.giaxuat, coalesce(a.giabhyt, 0) as giabhyt, coalesce(a.giakc, 0) as giakc ,a.handung,";
                    sql += "    a.visa,a.solo, sum(COALESCE(a.tondau + a.nhap - a.xuat,0)) as toncuoi, ";
                    sql += "    coalesce(b.tyle_tt, 100)/100 as tyle_tt ";
                    sql += " from " + xTables.pstonkho + " a ";
                    sql += " left join current.dmthuoc b on a.mahh = b.mahh ";
                    sql += " where a.mahh  = '" + EscapeSqlLiteral(pMaHH) + "' ";
                    sql += "   and a.thangkt = '" + EscapeSqlLiteral(pThang) + "'";
                    sql += "   and a.namkt   = '" + EscapeSqlLiteral(pNam) + "'";
                    sql += "   and a.madv = '" + EscapeSqlLiteral(pKhoCP) + "' ";
                    sql += "   and a.xoa = 0 ";
                    sql += "   and a.uutien  != '2' ";
                    sql += "   group by a.mahh, b.tenhh, b.dvt, a.giavat, a.giaxuat, a.giabhyt, a.giakc, ";
                    sql += "   a.handung, a.visa, a.solo, a.uutien, a.oid, b.tyle_tt ";
                    sql += "   having sum(COALESCE(a.tondau + a.nhap - a.xuat,0)) > 0 ";
                    sql += " order by a.uutien, a.oid ";
                }
                else//sap xep theo handung
                {
                    sql += " select a.mahh,b.tenhh,b.dvt,a.giavat,a.giaxuat, coalesce(a.giabhyt, 0) as giabhyt, coalesce(a.giakc, 0) as giakc ,a.handung,";
                    sql += "    a.visa,a.solo, sum(COALESCE(a.tondau + a.nhap - a.xuat,0)) as toncuoi, ";
                    sql += "    coalesce(b.tyle_tt, 100)/100 as tyle_tt ";
                    sql += " from " + xTables.pstonkho + " a ";
                    sql += " left join current.dmthuoc b on a.mahh = b.mahh ";
                    sql += " where a.mahh  = '" + EscapeSqlLiteral(pMaHH) + "' ";
                    sql += "   and a.thangkt = '" + EscapeSqlLiteral(pThang) + "'";
                    sql += "   and a.namkt   = '" + EscapeSqlLiteral(pNam) + "'";
                    sql += "   and a.madv = '" + EscapeSqlLiteral(pKhoCP) + "' ";
                    sql += "   and a.xoa = 0 ";
                    sql += "   and a.uutien  != '2' ";
                    sql += "   group by a.mahh, b.tenhh, b.dvt, a.giavat, a.giaxuat, a.giabhyt, a.giakc, ";
                    sql += "   a.handung, a.visa, a.solo, a.uutien, a.oid, b.tyle_tt ";
                    sql += "   having sum(COALESCE(a.tondau + a.nhap - a.xuat,0)) > 0 ";
                    // The key removes slashes, reverses the characters and right-pads to 8 with
                    // '0', then sorts as text: "12/34" becomes "1234", then "4321", then
                    // "43210000". oid breaks ties.
                    sql += " order by a.uutien, RPAD(REVERSE(REPLACE(a.handung, '/', '')),8,'0'), a.oid ";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The query runs outside the try block, which covers only building the text.
            return getTable(sql);
        }

        /// <summary>
        /// Returns the summed tondau + nhap - xuat of one mahh in one madv for a month and year, or
        /// 0 when nothing matches. Unlike GetCacLoHangHoaTuTruc there is no per-batch HAVING, so
        /// batch rows with a negative remainder lower the total.
        /// </summary>
        public double GetHangHoaTonCuoiTuTruc(string pThangkt, string pNamkt, string pMaHH, string pKhoCP)
        {
            // madv is compared with upper() on the column and ToUpper on the input, so case is
            // ignored. pMaHH is trimmed and has single quotes removed rather than escaped. A null
            // pMaHH or pKhoCP throws NullReferenceException before any query runs.
            string sqlSelect = " select sum(tondau+nhap-xuat) as toncuoi " +
                " from " + xTables.pstonkho +
                " where mahh  = '" + pMaHH.Trim().Replace("'", "") + "' " +
                "   and thangkt = '" + EscapeSqlLiteral(pThangkt) + "'" +
                "   and namkt   = '" + EscapeSqlLiteral(pNamkt) + "'" +
                "   and upper(madv) = '" + EscapeSqlLiteral(pKhoCP.ToUpper()) + "' " +
                "   and xoa = 0  " +
                "   and uutien != '2'  " +
                " group by mahh ";
            object gtri = getOneValue(sqlSelect);
            // Null becomes "" through null + "", and DBNull returns "" from ToString; both lead to
            // 0 below. Example: 7.5 gives "7.5", so the original value is converted to 7.5.
            string gtritra = gtri != null ? gtri.ToString() : gtri + "";
            if (gtritra == null)
            {
                gtritra = "";
            }
            return Convert.ToDouble(gtritra != "" ? gtri : 0);
        }

        /// <summary>
        /// Reads tenhh, dvt and maloai for one mahh from current.dmthuoc as a Hashtable from
        /// getOneRow.
        /// </summary>
        public Hashtable GetHangHoa(string pHangHoa)
        {
            string sqlSelect = "select tenhh, dvt, maloai from current.dmthuoc " +
                " where mahh = '" + EscapeSqlLiteral(pHangHoa) + "' ";
            return getOneRow(sqlSelect);
        }

        /// <summary>
        /// Splits a requested quantity of one item across the cabinet's stock batches and writes
        /// the split rows into pDtChiTiet, all inside one transaction. Rows of pDtChiTiet with
        /// trangthai "2" are treated as already handled and skipped; new rows get trangthai 1 and
        /// change 1 so CancelAddNew can find and reverse them. Any exception rolls the transaction
        /// back and is rethrown to the caller; pDtChiTiet may already hold
        /// changed rows.
        /// </summary>
        public void AddHangHoaTuTruc(bool pSuaHang, string pStatus, DateTime pNgayLV, string pSoHD, //true là người dùng chọn hàng hóa từ lưới nhập
                string pMakh, string pMaHangUpdate, double pSoLuongUpDate, string pMaHang, double pSoLuong,
                DataTable pDtLoHH, DataTable pDtChiTiet, string pMaKhoTuTruc, int pSTTThhuoc,
                string pthangkt, string pnamkt)
        {
            // Stays null until a transaction begins, so the catch only rolls back when one was
            // opened.
            NpgsqlTransaction myTrans = null;
            try
            {
                // pSuaHang picks the branch. True also releases open lines of pMaHangUpdate and
                // gives every new line stt pSTTThhuoc. False keeps unmatched lines out of the
                // split and reuses the first existing stt of pMaHang.
                if (pSuaHang)
                {
                    DataTable SoLuongCTon_SauSua = GetCacLoHangHoaTuTruc(pthangkt, pnamkt, pMaHang, pMaKhoTuTruc);
                    foreach (DataRow dr in SoLuongCTon_SauSua.Rows)
                    {
                        foreach (DataRow row in pDtChiTiet.Rows)
                        {
                            if (dr["mahh"].Equals(row["mahh"])
                                && dr["giavat"].Equals(row["giavat"])
                                && dr["giaxuat"].Equals(row["giaban"])
                                && dr["handung"].Equals(row["handung"])
                                && (row["trangthai"]?.ToString() ?? "") != "2")
                            {
                                dr["toncuoi"] = Convert.ToDouble(dr["toncuoi"]) + Convert.ToDouble(row["soluong"]);
                                SoLuongCTon_SauSua.AcceptChanges();
                            }
                        }
                    }

                    // Every CNTonKhoTuTruc call below runs in this transaction; Commit happens
                    // only after the last new line is posted.
                    myTrans = Conn.BeginTransaction();
                    double iSoLuong = 0;
                    double iSoLuong_XacDinh = 0;

                    //Lay STT dau tien
                    int iSTT = -1; //bien nay de xac dinh trong danh sách pDtChiTiet có mã hàng hóa update đại diện

                    //Tính số lượng cần xuất
                    foreach (DataRow dr in pDtChiTiet.Rows) //tính số lượng của mã hàng hóa cần update chưa ở trạng thái 2
                    {
                        string MaHangHoa = dr["mahh"]?.ToString() ?? "";
                        string TrangThai = dr["trangthai"]?.ToString() ?? "";
                        // The "0" prefix makes a null or empty stt parse as 0 instead of throwing.
                        int STT = Convert.ToInt32("0" + dr["stt"]?.ToString());
                        if (TrangThai != "2" && pMaHang == MaHangHoa)
                        {
                            // Sums the quantity already on open lines of pMaHang; it is added to
                            // the request later so the whole amount is split again. iSTT keeps the
                            // stt of the first such line in table order.
                            iSoLuong_XacDinh += Convert.ToDouble(dr["soluong"]);
                            if (iSTT == -1) iSTT = STT;
                        }
                    }

                    //Trả lại tồn kho
                    foreach (DataRow dr in pDtLoHH.Rows)
                    {
                        // For each batch the caller passed, the inner loop finds open detail lines
                        // with the same mahh, giavat, giaban (matched to giaxuat) and handung, and
                        // returns their quantity.
                        string mahh = dr["mahh"]?.ToString() ?? "";
                        double giavat = Convert.ToDouble(dr["giavat"]);
                        double giaxuat = Convert.ToDouble(dr["giaxuat"]);
                        string handung = dr["handung"]?.ToString() ?? "";
                        double toncuoi = Convert.ToDouble(dr["toncuoi"]);
                        //Cap nhat lai chi tiet chung tu
                        foreach (DataRow drtemp in pDtChiTiet.Rows)
                        {
                            string MaHangHoa = drtemp["mahh"]?.ToString() ?? "";
                            double GiaVat = Convert.ToDouble(drtemp["giavat"]);
                            double GiaBan = Convert.ToDouble(drtemp["giaban"]);
                            // The quantity is negated, so CNTonKhoTuTruc receives a negative
                            // amount for stock going back.
                            double SoLuong = -Convert.ToDouble(drtemp["soluong"]);
                            string HanDung = drtemp["handung"]?.ToString() ?? "";
                            string TrangThai = drtemp["trangthai"]?.ToString() ?? "";
                            if (TrangThai != "2"
                                && mahh == MaHangHoa
                                && giavat == GiaVat
                                && giaxuat == GiaBan
                                && handung == HanDung)
                            {
                                // Any pStatus other than "S" posts the return to the database.
                                // With "S" the return is only added to toncuoi of the caller's
                                // batch row in memory, and this method makes no CNTonKhoTuTruc
                                // call at all.
                                if (pStatus != "S")//Neu FEFO hay back from cach thuc G
                                {
                                    CNTonKhoTuTruc(pSoHD, MaHangHoa, GiaVat, GiaBan, HanDung, SoLuong, pMaKhoTuTruc, pthangkt, pnamkt, myTrans);
                                }
                                else //Neu FIFO
                                {
                                    dr["toncuoi"] = Convert.ToDouble(dr["toncuoi"]) + Convert.ToDouble(drtemp["soluong"]);
                                }
                                // Marking 2 takes the line out of every later pass and out of
                                // future calls; the line itself stays in pDtChiTiet.
                                drtemp["trangthai"] = 2;
                            }
                        }
                    }
                    //Kiem tra FEFO va FIFO
                    if (pStatus != "S")
                        SoLuongCTon_SauSua = GetCacLoHangHoaTuTruc(pthangkt, pnamkt, pMaHang, pMaKhoTuTruc);
                    else
                        SoLuongCTon_SauSua = pDtLoHH.Copy();

                    // Example: a request of 5 with open lines totalling 3 becomes 8, which is
                    // split across the batches from the top.
                    pSoLuong = pSoLuong + iSoLuong_XacDinh;
                    // Open lines of pMaHangUpdate that matched no batch above are returned here
                    // too when pStatus is not "S", and are marked 2.
                    foreach (DataRow dr in pDtChiTiet.Rows)
                    {
                        string TrangThai = dr["trangthai"]?.ToString() ?? "";
                        string MaHangHoa = dr["mahh"]?.ToString() ?? "";
                        double GiaVat = Convert.ToDouble(dr["giavat"]);
                        double GiaBan = Convert.ToDouble(dr["giaban"]);
                        string HanDung = dr["handung"]?.ToString() ?? "";
                        double soluong = -Convert.ToDouble(dr["soluong"]);
                        if (TrangThai != "2" && MaHangHoa == pMaHangUpdate)
                        {
                            if (pStatus != "S")//Neu FEFO hay back from cach thuc G
                            {
                                CNTonKhoTuTruc(pSoHD, MaHangHoa, GiaVat, GiaBan, HanDung, soluong, pMaKhoTuTruc, pthangkt, pnamkt, myTrans);
                            }
                            dr["trangthai"] = 2;
                        }
                    }

                    // Walks the batches in list order, filling each up to its toncuoi. Example
                    // with 8 to split and batches of 6 and 4: the first new line takes 6, leaving
                    // 2; the second takes 2 and sets the remainder to 0, and the loop stops. If
                    // the batches run out first, the leftover is dropped without an error.
                    foreach (DataRow dr in SoLuongCTon_SauSua.Rows)
                    {
                        double toncuoi = Convert.ToDouble(dr["toncuoi"]);
                        DataRow drtemp = pDtChiTiet.NewRow();
                        drtemp["mahh"] = dr["mahh"];
                        drtemp["tenhh"] = dr["tenhh"];
                        drtemp["dvt"] = dr["dvt"];
                        drtemp["giavat"] = dr["giavat"];
                        drtemp["giaban"] = dr["giaxuat"];
                        drtemp["giabhyt"] = dr["giabhyt"];
                        drtemp["giakc"] = dr["giakc"];
                        drtemp["handung"] = dr["handung"];
                        drtemp["visa"] = dr["visa"];
                        drtemp["solo"] = dr["solo"];
                        // trangthai 1 together with change 1 is the pair CancelAddNew looks for.
                        drtemp["trangthai"] = 1;
                        drtemp["change"] = 1;
                        drtemp["stt"] = pSTTThhuoc;

                        // Setting pSoLuong to exactly 0 in this branch is what lets the equality
                        // test at the end of the loop stop the walk; partial fills only subtract.
                        if (toncuoi >= pSoLuong)
                        {
                            drtemp["soluong"] = pSoLuong;
                            double tyle_tt = Convert.ToDouble(dr["tyle_tt"]?.ToString() ?? "") == 0 ? 1 : Convert.ToDouble(dr["tyle_tt"]);
                            // Amount = quantity × price rounded to isole decimals, with halves
                            // away from zero. Example: giaxuat 1234.5 with isole 0 rounds to 1235,
                            // and a quantity of 2 gives 2470. A null price becomes "0" and thus 0.
                            double thanhtien = pSoLuong * Math.Round(Convert.ToDouble("0" + dr["giaxuat"]?.ToString()), this.isole, MidpointRounding.AwayFromZero);
                            double thanhtienvat = pSoLuong * Math.Round(Convert.ToDouble("0" + dr["giavat"]?.ToString()), this.isole, MidpointRounding.AwayFromZero);
                            // An empty giabhyt counts as 0.
                            double thanhtienbhyt = pSoLuong * Math.Round(Convert.ToDouble((dr["giabhyt"]?.ToString() ?? "") == "" ? 0 : dr["giabhyt"]), this.isole, MidpointRounding.AwayFromZero);
                            drtemp["thanhtien"] = thanhtien;
                            drtemp["tienvat"] = thanhtienvat;
                            drtemp["thanhtienbhyt"] = thanhtienbhyt;
                            iSoLuong = pSoLuong;
                            pSoLuong = 0;
                        }
                        else
                        {
                            // Only partial lines reset sang, trua, chieu and toi to 0; full lines
                            // leave them unset.
                            drtemp["soluong"] = toncuoi;
                            drtemp["sang"] = 0;
                            drtemp["trua"] = 0;
                            drtemp["chieu"] = 0;
                            drtemp["toi"] = 0;
                            double tyle_tt = Convert.ToDouble(dr["tyle_tt"]?.ToString() ?? "") == 0 ? 1 : Convert.ToDouble(dr["tyle_tt"]);
                            double thanhtien = toncuoi * Math.Round(Convert.ToDouble("0" + dr["giaxuat"]?.ToString()), this.isole, MidpointRounding.AwayFromZero);
                            double thanhtienvat = toncuoi * Math.Round(Convert.ToDouble("0" + dr["giavat"]?.ToString()), this.isole, MidpointRounding.AwayFromZero);
                            double thanhtienbhyt = toncuoi * Math.Round(Convert.ToDouble((dr["giabhyt"]?.ToString() ?? "") == "" ? 0 : dr["giabhyt"]), this.isole, MidpointRounding.AwayFromZero);
                            drtemp["thanhtien"] = thanhtien;
                            drtemp["tienvat"] = thanhtienvat;
                            drtemp["thanhtienbhyt"] = thanhtienbhyt;

                            iSoLuong = toncuoi;
                            pSoLuong -= toncuoi;
                        }

                        pDtChiTiet.Rows.Add(drtemp);
                        // AcceptChanges after each add marks all rows, including those just marked
                        // 2, as unchanged, so DataRowState no longer shows these edits; trangthai
                        // and change carry them instead.
                        pDtChiTiet.AcceptChanges();

                        // The new line's quantity is posted as a positive amount, taking it from
                        // that batch in the same transaction.
                        if (pStatus != "S")//Neu FEFO hay back from cach thuc G
                        {
                            //Cap nhat lai chi tiet chung tu
                            CNTonKhoTuTruc(pSoHD, dr["mahh"]?.ToString() ?? "", dr["giavat"], dr["giaxuat"], dr["handung"]?.ToString() ?? "", iSoLuong, pMaKhoTuTruc, pthangkt, pnamkt, myTrans);
                        }
                        // Exact comparison works because a full fill assigns 0 rather than
                        // subtracting.
                        if (pSoLuong == 0) break;
                    }
                    myTrans.Commit();
                }
                else
                {
                    double iSoLuong = 0;
                    double iSoLuong_XacDinh = 0;

                    //Lay STT dau tien
                    int iSTT = -1; //bien nay de xac dinh trong danh sách pDtChiTiet có mã hàng hóa update đại diện

                    // In this branch the transaction begins before the quantity scan; the steps
                    // below mirror the branch above except where noted.
                    myTrans = Conn.BeginTransaction();
                    foreach (DataRow dr in pDtChiTiet.Rows) //tính số lượng của mã hàng hóa cần update chưa ở trạng thái 2
                    {
                        string MaHangHoa = dr["mahh"]?.ToString() ?? "";
                        string TrangThai = dr["trangthai"]?.ToString() ?? "";
                        int STT = Convert.ToInt32("0" + dr["stt"]?.ToString());
                        if (TrangThai != "2" && pMaHang == MaHangHoa)
                        {
                            iSoLuong_XacDinh += Convert.ToDouble(dr["soluong"]);
                            // iSTT is used below, so new lines take the place of the first
                            // existing line of pMaHang.
                            if (iSTT == -1) iSTT = STT;
                        }
                    }
                    //Trả lại tồn kho
                    foreach (DataRow dr in pDtLoHH.Rows)
                    {
                        string mahh = dr["mahh"]?.ToString() ?? "";
                        double giavat = Convert.ToDouble(dr["giavat"]);
                        double giaxuat = Convert.ToDouble(dr["giaxuat"]);
                        string handung = dr["handung"]?.ToString() ?? "";
                        double toncuoi = Convert.ToDouble(dr["toncuoi"]);
                        //Cap nhat lai chi tiet chung tu
                        foreach (DataRow drtemp in pDtChiTiet.Rows)
                        {
                            string MaHangHoa = drtemp["mahh"]?.ToString() ?? "";
                            double GiaVat = Convert.ToDouble(drtemp["giavat"]);
                            double GiaBan = Convert.ToDouble(drtemp["giaban"]);
                            double SoLuong = -Convert.ToDouble(drtemp["soluong"]);
                            string HanDung = drtemp["handung"]?.ToString() ?? "";
                            string TrangThai = drtemp["trangthai"]?.ToString() ?? "";
                            if (TrangThai != "2"
                                && mahh == MaHangHoa
                                && giavat == GiaVat
                                && giaxuat == GiaBan
                                && handung == HanDung)
                            {
                                if (pStatus != "S")//Neu FEFO hay back from cach thuc G
                                {
                                    CNTonKhoTuTruc(pSoHD, MaHangHoa, GiaVat, GiaBan, HanDung, SoLuong, pMaKhoTuTruc, pthangkt, pnamkt, myTrans);
                                }
                                else //Neu FIFO
                                {
                                    dr["toncuoi"] = Convert.ToDouble(dr["toncuoi"]) + Convert.ToDouble(drtemp["soluong"]);
                                }
                                drtemp["trangthai"] = 2;
                            }
                        }
                    }
                    // Lines whose batch is not in pDtLoHH were not returned above, so they stay on
                    // the voucher and are left out of the quantity to split.
                    foreach (DataRow dr in pDtChiTiet.Rows)
                    {
                        // Example: open lines of 3 and 2, where only the 3 matched a batch. The
                        // scan summed 5, and this loop removes the unmatched 2, so 3 is added to
                        // the request.
                        if ((dr["trangthai"]?.ToString() ?? "") != "2" && pMaHang == (dr["mahh"]?.ToString() ?? ""))
                            iSoLuong_XacDinh -= Convert.ToDouble(dr["soluong"]);
                    }
                    //Kiem tra FEFO va FIFO
                    DataTable SoLuongCTon_SauSua;
                    if (pStatus != "S")
                        SoLuongCTon_SauSua = GetCacLoHangHoaTuTruc(pthangkt, pnamkt, pMaHang, pMaKhoTuTruc);
                    else
                        SoLuongCTon_SauSua = pDtLoHH.Copy();

                    pSoLuong = pSoLuong + iSoLuong_XacDinh;
                    foreach (DataRow dr in SoLuongCTon_SauSua.Rows)
                    {
                        double toncuoi = Convert.ToDouble(dr["toncuoi"]);
                        // Batches whose toncuoi is 0 or less add no line; with "S" the list is a
                        // copy of pDtLoHH, not the query filtered by HAVING.
                        if (toncuoi > 0)
                        {
                            DataRow drtemp = pDtChiTiet.NewRow();
                            drtemp["mahh"] = dr["mahh"];
                            drtemp["tenhh"] = dr["tenhh"];
                            drtemp["dvt"] = dr["dvt"];
                            drtemp["giavat"] = dr["giavat"];
                            drtemp["giaban"] = dr["giaxuat"];
                            drtemp["giabhyt"] = dr["giabhyt"];
                            drtemp["giakc"] = dr["giakc"];
                            drtemp["handung"] = dr["handung"];
                            drtemp["visa"] = dr["visa"];
                            drtemp["solo"] = dr["solo"];
                            drtemp["trangthai"] = 1;
                            drtemp["change"] = 1;
                            // New lines take the stt of the first open line of pMaHang, or
                            // pSTTThhuoc when there was none.
                            drtemp["stt"] = iSTT != -1 ? iSTT : pSTTThhuoc;

                            if (toncuoi >= pSoLuong)
                            {
                                drtemp["soluong"] = pSoLuong;
                                double tyle_tt = Convert.ToDouble(dr["tyle_tt"]?.ToString() ?? "") == 0 ? 1 : Convert.ToDouble(dr["tyle_tt"]);
                                double thanhtien = pSoLuong * Math.Round(Convert.ToDouble("0" + dr["giaxuat"]?.ToString()), this.isole, MidpointRounding.AwayFromZero);
                                double thanhtienvat = pSoLuong * Math.Round(Convert.ToDouble("0" + dr["giavat"]?.ToString()), this.isole, MidpointRounding.AwayFromZero);
                                double thanhtienbhyt = pSoLuong * Math.Round(Convert.ToDouble((dr["giabhyt"]?.ToString() ?? "") == "" ? 0 : dr["giabhyt"]), this.isole, MidpointRounding.AwayFromZero);
                                drtemp["thanhtien"] = thanhtien;
                                drtemp["tienvat"] = thanhtienvat;
                                drtemp["thanhtienbhyt"] = thanhtienbhyt;
                                iSoLuong = pSoLuong;
                                pSoLuong = 0;
                            }
                            else
                            {
                                drtemp["soluong"] = toncuoi;
                                drtemp["sang"] = 0;
                                drtemp["trua"] = 0;
                                drtemp["chieu"] = 0;
                                drtemp["toi"] = 0;
                                double tyle_tt = Convert.ToDouble(dr["tyle_tt"]?.ToString() ?? "") == 0 ? 1 : Convert.ToDouble(dr["tyle_tt"]);
                                double thanhtien = toncuoi * Math.Round(Convert.ToDouble("0" + dr["giaxuat"]?.ToString()), this.isole, MidpointRounding.AwayFromZero);
                                double thanhtienvat = toncuoi * Math.Round(Convert.ToDouble("0" + dr["giavat"]?.ToString()), this.isole, MidpointRounding.AwayFromZero);
                                double thanhtienbhyt = toncuoi * Math.Round(Convert.ToDouble((dr["giabhyt"]?.ToString() ?? "") == "" ? 0 : dr["giabhyt"]), this.isole, MidpointRounding.AwayFromZero);
                                drtemp["thanhtien"] = thanhtien;
                                drtemp["tienvat"] = thanhtienvat;
                                drtemp["thanhtienbhyt"] = thanhtienbhyt;

                                iSoLuong = toncuoi;
                                pSoLuong -= toncuoi;
                            }

                            pDtChiTiet.Rows.Add(drtemp);
                            pDtChiTiet.AcceptChanges();

                            if (pStatus != "S")//Neu FEFO hay back from cach thuc G
                            {
                                //Cap nhat lai chi tiet chung tu
                                CNTonKhoTuTruc(pSoHD, dr["mahh"]?.ToString() ?? "", dr["giavat"], dr["giaxuat"], dr["handung"]?.ToString() ?? "", iSoLuong, pMaKhoTuTruc, pthangkt, pnamkt, myTrans);
                            }
                        }
                        // The break sits outside the toncuoi check, so it also ends the walk after
                        // a skipped batch once nothing is left.
                        if (pSoLuong == 0) break;
                    }
                    myTrans.Commit();
                }
            }
            catch
            {
                // Rolls back every CNTonKhoTuTruc post of this call; the in-memory edits to
                // pDtLoHH stay as well.
                myTrans?.Rollback();
                // throw; rethrows the same exception with its stack trace unchanged.
                throw;
            }
        }

        /// <summary>
        /// Reverses the stock posted for added lines: each row of pData with trangthai "1" and
        /// change "1" goes to CNTonKhoTuTruc with its soluong negated, all in one transaction. Rows
        /// are neither removed nor re-flagged, so calling twice with the same table reverses them
        /// twice. Rows that a later AddHangHoaTuTruc marked 2 are skipped, because that call
        /// already returned their stock.
        /// </summary>
        public void CancelAddNew(string pSoHD, DateTime pNgayLV, DataTable pData, int pToaTuTruc,
                /*MaToaTuTruc = -1 => to tu truc tuong ung voi kho co phi cua tu truc*/
                                string pMaKhoTuTruc, string pKhoCP, string pthangkt, string pnamkt)
        {
            // The transaction opens before the try, so a failure to begin it propagates without a
            // rollback attempt.
            NpgsqlTransaction myTrans = Conn.BeginTransaction();
            try
            {
                foreach (DataRow dr in pData.Rows) //Khong xoa cua ggoc
                {
                    string status = dr["trangthai"]?.ToString() ?? "";
                    string change = dr["change"]?.ToString() ?? "";
                    if (status == "1" && change == "1")
                    {
                        // A null soluong becomes "0" and then 0, so such a row posts nothing.
                        double SoLuong = -Convert.ToDouble("0" + dr["soluong"]?.ToString());
                        CNTonKhoTuTruc(pSoHD, dr["mahh"]?.ToString() ?? "", dr["giavat"], dr["giaban"], dr["handung"]?.ToString() ?? "", SoLuong, pMaKhoTuTruc, pthangkt, pnamkt, myTrans);
                    }
                }
                myTrans.Commit();
            }
            catch (Exception ex)
            {
                // One failing row rolls back the reversals of all the rows before it.
                myTrans.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when at least one current.chungtu row with this sohd, dain and noitru is
        /// not deleted. COALESCE maps a null dain, noitru or xoa to 0 and a null sohd to '', so
        /// pdain 0 also matches rows with no dain set.
        /// </summary>
        public bool checkDaInCTXuatKhac(string psohd, int pdain, int pnoitru)
        {
            string sql = "";
            DataTable dt = new DataTable();
            bool checkin = false;
            try
            {
                sql = "";
                sql += " SELECT DISTINCT ct.sohd, ct.dain ";
                sql += " FROM current.chungtu ct ";
                sql += " WHERE COALESCE(ct.dain,0) = :dain ";
                sql += "    AND COALESCE(ct.sohd,'') = :sohd ";
                sql += "    AND COALESCE(ct.noitru, 0) = :noitru";
                sql += "    AND COALESCE(ct.xoa,0) = 0 ";

                NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn);
                NpgsqlDataAdapter adap = new NpgsqlDataAdapter();
                cmd.Parameters.AddWithValue(":dain", pdain);
                cmd.Parameters.AddWithValue(":sohd", psohd);
                cmd.Parameters.AddWithValue(":noitru", pnoitru);
                adap.SelectCommand = cmd;
                // Fill loads all matching rows, but only whether their count is above 0 is used.
                adap.Fill(dt);

                if (dt.Rows.Count > 0) checkin = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return checkin;
        }

    }
}
