/*
 * Runs PostgreSQL queries for queue (psphanluong) rows by area, room and day, for pending CLS
 * orders of a patient visit, for rooms configured per CLS code, and for registration rows; it also
 * picks the least-loaded room and the next sequence number. Every query goes through NpgsqlHelper
 * on the connection taken from ClsConnection, with parameters built by
 * CreateParameters.ParamArray. Comma lists of room or CLS codes pass through SplitList into string
 * arrays that bind to ANY or unnest. Each method overwrites the shared dt field, and
 * NpgsqlException is caught and rethrown.
 */
using LORDELIX.DALCLS.DataAdapter;
using LibraryApp;
using Npgsql;
using System;
using System.Data;
using System.Data.Common;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class PhanLuongAdapter
    {
        /// <summary>
        /// Holds whatever ClsConnection.conn referenced when this adapter was built; later changes
        /// to ClsConnection.conn are not picked up.
        /// </summary>
        NpgsqlConnection conn;
        NpgsqlTransaction trans;
        /// <summary>
        /// Replaced, not cleared, by every query method, so it only ever holds the table from the
        /// most recent call.
        /// </summary>
        DataTable dt;
        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        public PhanLuongAdapter()
        {
            conn = ClsConnection.conn;
        }

        /// <summary>
        /// Returns one area's non-cancelled rows (trangthai not 2, with null counted as 0) for one
        /// day, with status codes 0 and 1 turned into text. Left joins keep rows whose room or
        /// patient is missing, with null names. Rows are ordered by area, room, then start time.
        /// </summary>
        public DataTable GetPhanLuong(string makv, DateTime ngaylamviec)
        {
            string sql = " SELECT\tpl.mabn,pl.makb,pl.makv,pl.maphong,pl.ngaylamviec," +
                         "          pl.thoigianbatdau,pl.thoigianketthuc,pl.stt," +
                         "           CASE" +
                         "               WHEN pl.trangthai = 0 THEN 'Chưa phục vụ'" +
                         "               WHEN pl.trangthai = 1 THEN 'Đã phục vụ'" +
                         "               ELSE 'Hủy phục vụ'" +
                         "           END AS trangthai," +
                         "           ph.tenphong," +
                         "           (bn.holot || ' ' || bn.ten) AS hoten," +
                         "           ph.sophong " +
                         " FROM\t    current.psphanluong pl" +
                         "           LEFT JOIN current.dmphong ph ON pl.maphong = ph.maphong" +
                         "           LEFT JOIN current.dmbenhnhan bn ON pl.mabn = bn.mabn " +
                         " WHERE    pl.makv = :makv AND" +
                         "           pl.ngaylamviec::date = :ngaylamviec::date AND" +
                         "           COALESCE(pl.trangthai,0) != 2 " +
                         " ORDER BY pl.makv,pl.maphong,pl.thoigianbatdau ";
            dt = new DataTable();
            try
            {
                // Names match the :makv and :ngaylamviec placeholders without the colon; a
                // mismatch would leave a placeholder unbound.
                object[,] param = { { "makv", makv}, { "ngaylamviec", ngaylamviec} };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Exact match on area, room, day, patient and makb, returning every psphanluong column
        /// plus tenphong; an empty table means no queue row exists for that combination.
        /// </summary>
        public DataTable GetPhanLuong(string makv, string maphong, DateTime ngaylamviec, string mabn, string makb)
        {
            string sql = " SELECT\tpl.*,ph.tenphong " +
                         " FROM\t    current.psphanluong pl" +
                         "           LEFT JOIN current.dmphong ph ON pl.maphong = ph.maphong" +
                         " WHERE    pl.makv = :makv AND " +
                         "           pl.maphong = :maphong AND" +
                         "           pl.ngaylamviec::date = :ngaylamviec::date AND" +
                         "           pl.mabn = :mabn AND" +
                         "           pl.makb = :makb ";
            dt = new DataTable();
            try
            {
                object[,] param = { { "makv", makv}, { "maphong", maphong}, { "ngaylamviec", ngaylamviec}, { "mabn", mabn}, { "makb", makb} };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Lists distinct CLS codes ordered for the patient and makb on that day that are not yet
        /// done (dath), not deleted (xoa) and have no maba. Only the exact, case-sensitive module
        /// "Laboratory" selects kho XN; any other value selects HA or CN.
        /// </summary>
        public DataTable GetCLS(string mabn, string makb, DateTime ngaylamviec, string module)
        {
            string sql = "";
            dt = new DataTable();
            try
            {
                // Fixed SQL text appended to the query; it never holds caller input.
                string sKhoCLS = " cls.kho IN ('HA','CN') ";
                if (module.Equals("Laboratory"))
                {
                    sKhoCLS = " cls.kho = 'XN' ";
                }
                // Although dmcls is left-joined, the kho condition rejects null kho, so orders
                // without a matching dmcls row are dropped.
                sql = " SELECT " +
                      "\tDISTINCT " +
                      "          ls.mabn,ls.makb,ls.macls" +
                      "  FROM " +
                      "\tcurrent.chidinhcls ls" +
                      "          LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                      "  WHERE" +
                      "\tls.mabn = :mabn AND" +
                      "          ls.makb = :makb AND" +
                      "          ls.ngaykcb::date = :ngaykcb::date AND" +
                      "          COALESCE(ls.dath,0) = 0 AND" +
                      "          COALESCE(ls.xoa,0) = 0 AND" +
                      "          COALESCE(ls.maba,'') = '' AND " + sKhoCLS;
                // The placeholder is :ngaykcb, filled from ngaylamviec; the ::date casts make any
                // time of day match the whole day.
                object[,] param = { { "mabn", mabn }, { "makb", makb }, { "ngaykcb", ngaylamviec } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// For each requested CLS code, returns its configured rooms joined with ';' and the room
        /// count. An empty arrMaPhongKhuVuc searches all configured rooms; otherwise only those
        /// rooms count. Example: arrCLS "'A','B'" binds as {A,B}.
        /// </summary>
        public DataTable GetPhongCLS(string mabn, string makb, DateTime ngaylamviec, string arrMaPhongKhuVuc, string arrCLS)
        {
            string sql = "";
            dt = new DataTable();
            try
            {
                if (arrMaPhongKhuVuc.Equals(""))
                {
                    sql = " SELECT " +
                          " 	macls," +
                          "          current.sumtext(maphong || ';') AS maphong," +
                          "          COUNT(maphong) AS sophong " +
                          "  FROM " + 
                          "    current.cauhinh_phong_cls " +
                          "  WHERE" +
                          "   macls = ANY(:arrcls) " +
                          "  GROUP BY macls ";
                    // SplitList turns the quoted comma list into a string array so ANY(:arrcls)
                    // gets a real array parameter rather than SQL text.
                    object[,] param = { { "arrcls", SplitList(arrCLS) } };
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                }
                else
                {       
                    sql = " SELECT " +
                          " 	macls," +
                          "          current.sumtext(maphong || ';') AS maphong," +
                          "          COUNT(maphong) AS sophong " +
                          "  FROM " +
                          "    current.cauhinh_phong_cls " +
                          "  WHERE" +
                          "   maphong = ANY(:arrmaphong) AND" +
                          "   macls = ANY(:arrcls) " +
                          "  GROUP BY macls ";
                    object[,] param = { { "arrmaphong", SplitList(arrMaPhongKhuVuc) }, { "arrcls", SplitList(arrCLS) } };
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                }

                // Sorting the view and then copying it to a new table puts the CLS code with the
                // most rooms first.
                dt.DefaultView.Sort = " sophong DESC ";
                dt = dt.DefaultView.ToTable().Copy();
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Three lookups in psdangky for one day. With mabn set and makb empty, it returns each
        /// makb of that patient with its latest ngaydk. With mabn empty and makb set, it filters by
        /// makb alone. Otherwise both must match, so two empty strings only match rows whose mabn
        /// and makb are empty.
        /// </summary>
        public DataTable GetThongTinBenhNhan(string mabn, string makb, DateTime ngaylamviec)
        {
            string sql = "";
            dt = new DataTable();
            try
            {
                if (!mabn.Equals("") && makb.Equals(""))
                {
                    sql = " SELECT\tmabn,makb," +
                          "          MAX(ngaydk) AS ngaydk " +
                          "  FROM\tcurrent.psdangky " +
                          "  WHERE\tmabn = :mabn AND " +
                          "          ngaydk::date = :ngaylamviec::date " +
                          "  GROUP BY mabn,makb ";
                    object[,] param = { { "mabn", mabn}, { "ngaylamviec", ngaylamviec}};
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                }
                else if(mabn.Equals("") && !makb.Equals(""))
                {
                    sql = " SELECT\tmabn,makb " +
                          "  FROM\tcurrent.psdangky " +
                          "  WHERE\tmakb = :makb AND " +
                          "          ngaydk::date = :ngaylamviec::date ";
                    object[,] param = { { "makb", makb}, { "ngaylamviec", ngaylamviec}};
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                }
                else
                {
                    sql = " SELECT\tmabn,makb " +
                          "  FROM\tcurrent.psdangky " +
                          "  WHERE\tmabn = :mabn AND " +
                          "          makb = :makb AND " +
                          "          ngaydk::date = :ngaylamviec::date ";
                    object[,] param = { { "mabn", mabn }, { "makb", makb }, { "ngaylamviec", ngaylamviec } };
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        public string GetMaPhong(string makv, string arrMaPhongCLS, DateTime ngaylamviec)
        {
            // Picks the listed room with the fewest rows by COUNT(makb) in this area today. A
            // listed room with no rows today counts as 0, and ties have no fixed order.
            string sql = " SELECT " +
                         "   r.maphong " +
                         "  FROM " +
                         "     unnest(:arrmaphong::text[]) AS r(maphong) " +
                         "     LEFT JOIN current.psphanluong pl ON pl.maphong = r.maphong AND " +
                         "	pl.makv = :makv AND " +
                         "           pl.ngaylamviec::date = :ngaylamviec::date " +
                         "  GROUP BY r.maphong " +
                         "  ORDER BY COUNT(pl.makb) ASC " +
                         "  LIMIT 1 ";
            // Stays empty if the query throws before assignment; the exception still propagates.
            string maphong = "";
            try
            {
                // The SQL casts :arrmaphong to text[], matching the string[] from SplitList; an
                // empty list makes unnest yield no rows.
                object[,] param = { { "makv", makv }, { "ngaylamviec", ngaylamviec }, { "arrmaphong", SplitList(arrMaPhongCLS) } };
                // Appending "" turns a null or DBNull scalar into an empty string, so no room
                // found returns "".
                maphong = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return maphong;
        }
        /// <summary>
        /// Splits on commas, trims each part, and strips one pair of surrounding single quotes,
        /// turning doubled quotes inside into one. Example: "'P1', 'O''B' ,P3" gives {P1, O'B, P3}.
        /// Null or empty input gives an empty array, "a,,b" keeps an empty middle item, and commas
        /// inside quotes still split.
        /// </summary>
        private static string[] SplitList(string list)
        {
            var items = new System.Collections.Generic.List<string>();
            if (string.IsNullOrEmpty(list)) return items.ToArray();
            foreach (string part in list.Split(','))
            {
                string s = part.Trim();
                // The length check means a lone quote character is kept as it is instead of being
                // stripped.
                if (s.Length >= 2 && s[0] == '\'' && s[s.Length - 1] == '\'')
                    s = s.Substring(1, s.Length - 2).Replace("''", "'");
                items.Add(s);
            }
            return items.ToArray();
        }
        public int GetSTT(string makv, string maphong, DateTime ngaylamviec)
        {
            // Dates are compared as ::date, so the number restarts each day for this area and
            // room.
            string sql = " SELECT " +
                         "   MAX(stt) " +
                         "  FROM " +
                         "     current.psphanluong " +
                         "  WHERE" +
                         "	makv = :makv AND " +
                         "	maphong = :maphong AND " +
                         "	ngaylamviec::date = :ngaylamviec::date ";
            // Returned unchanged only if the query throws before assignment, and that exception is
            // rethrown anyway.
            int stt = 0;
            try
            {
                object[,] param = { { "makv", makv }, { "maphong", maphong }, { "ngaylamviec", ngaylamviec } };
                // Prefixing "0" makes a null or DBNull MAX parse as 0, so the first entry of the
                // day gets 1. A MAX of 7 gives "07", which parses to 7 and returns 8.
                stt = int.Parse("0" +NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param))) + 1;
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return stt;
        }
    }
}
