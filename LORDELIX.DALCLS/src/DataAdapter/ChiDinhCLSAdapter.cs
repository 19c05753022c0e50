/*
 * Reads and writes clinical test orders (imaging, functional tests and lab work) in
 * current.chidinhcls, with their catalogue, patient, registration and result tables joined in.
 * Nearly every method builds a fixed SQL string, binds values by name from an object[,] of
 * name/value pairs through CreateParameters.ParamArray, and runs it through NpgsqlHelper on one
 * shared connection. Reads run directly on that connection. Writes open a transaction kept in the
 * trans field, commit on success, roll back and rethrow on NpgsqlException, and dispose it in
 * finally. System settings read through SystemAdapter and ClsThamSo supply labels, thresholds,
 * counters and working dates. The report methods group active orders by accounting month and year,
 * a date range and the patient category's bhyt code.
 */
using System;
using System.Data;
using System.Data.Common;
using Npgsql;
using LibraryApp;
using LORDELIX.DALCLS;
using Monitor;
using System.Collections.Generic;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// The order key used throughout is mabn, makb, macls and ngaykcb, where ngaykcb is a full
    /// timestamp. Most reads also require xoa to be 0, or treat NULL as 0, so soft-deleted orders
    /// stay hidden unless a query leaves that filter out. Some write methods match deleted rows as
    /// well, because their WHERE clause has no xoa test.
    /// </summary>
    public class ChiDinhCLSAdapter : IAdapter
    {
        /// <summary>
        /// Each transactional method assigns its own transaction here when it starts and disposes
        /// it in finally. The field carries nothing between calls, and UpdateLoaiMauBanDau hands it
        /// to the audit logger so both writes share it.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Every query in this class runs on this connection or on a transaction started from it.
        /// BeginTransaction needs the connection to be open already, because no method here opens
        /// it.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Most query methods point this field at a new table and then return it. A table that a
        /// caller got from an earlier call is therefore a separate object that the next call does
        /// not refill.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Only GetData reads this field, to choose a longer test-name expression. UpdateIDPACS
        /// takes its own mabvbh argument, and that argument hides this field inside that method.
        /// </summary>
        private string mabvbh = "";
        /// <summary>
        /// Used only by UpdateLoaiMauBanDau, which writes one audit row per call through it.
        /// </summary>
        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();        
        /// <summary>
        /// Supplies the tuden, luongtt, ptramthu and maubhyttoavt settings that the reports and the
        /// co-payment calculation read over conn. UpdateHA creates and uses its own local instance
        /// instead.
        /// </summary>
        SystemAdapter objSystemAdapter = new SystemAdapter();
        /// <summary>
        /// No query runs here. The constructor only keeps the hospital code and takes the shared
        /// connection reference.
        /// </summary>
        public ChiDinhCLSAdapter(string mabvbh)
        {
            // The reference is copied when the adapter is created, so if ClsConnection.conn is
            // replaced later, this instance keeps the connection it captured.
            conn = ClsConnection.conn;
            this.mabvbh = mabvbh;
        }

        #region Phiếu chỉ định
        /// <summary>
        /// Lists the visit's active imaging and functional-test orders (stores HA and CN). Orders
        /// whose catalogue entry is missing are excluded by COALESCE to ''.
        /// </summary>
        public DataTable GetThucHien_HA_CN(string mabn, string makb, DateTime ngaykcb)
        {
            dt = new DataTable();
            // ngaykcb is compared as a full timestamp, so the caller must pass the order's exact
            // date and time, not just its day. Only the key columns and dath come back, which is
            // enough for a caller to see which imaging and functional-test orders are done.
            string strsql =
                " SELECT " +
                "	ls.mabn," +
                "	ls.makb," +
                "	ls.macls," +
                "	ls.ngaykcb," +
                "	ls.dath " +
                " FROM " +
                "	current.chidinhcls ls" +
                "	LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                " WHERE " +
                "	ls.mabn = :mabn AND" +
                "	ls.makb = :makb AND" +
                "	ls.ngaykcb = :ngaykcb AND" +
                "	COALESCE(cls.kho, '') IN ('HA', 'CN') AND" +
                "	COALESCE(ls.xoa, 0) = 0 ";
            try
            {
                // The three values bind by name to :mabn, :makb and :ngaykcb. A DateTime that
                // differs from the stored timestamp by even a second finds no rows.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {
                    { "mabn", mabn },
                    { "makb", makb },
                    { "ngaykcb", ngaykcb } }));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Returns the sample-type settings of one lab type in a visit. DISTINCT collapses the
        /// identical values set by UpdateLoaiMauBanDau into one row. Nulls default to 0 and to
        /// quality 1.
        /// </summary>
        public DataTable GetLoaiMauBanDau(string mabn, string makb, string maloai, DateTime ngaykcb)
        {
            dt = new DataTable();
            // The type filter cls.maloai = :maloai sits in WHERE after a LEFT JOIN, so orders with
            // no dmcls row drop out just as they would with an inner join. When the order has no
            // note of its own, the type's default loaimaubandau text from dmloaicls fills
            // loaimaubandau_ghichu. If orders of one type carry different settings, DISTINCT
            // leaves one row per distinct combination, and with no ORDER BY their order is up to
            // the database.
            string strsql =
                " SELECT " +
                "    DISTINCT " +
                "    COALESCE(ls.loaimaubandau_nuoctieu, 0) AS loaimaubandau_nuoctieu," +
                "    COALESCE(ls.loaimaubandau_mautinhmach, 0) AS loaimaubandau_mautinhmach," +
                "    COALESCE(ls.loaimaubandau_khac, 0) AS loaimaubandau_khac," +
                "    CASE WHEN COALESCE(ls.loaimaubandau_ghichu,'') = '' THEN COALESCE(loaicls.loaimaubandau,'') ELSE ls.loaimaubandau_ghichu END AS loaimaubandau_ghichu," +
                "    COALESCE(ls.chatluongmau,1) AS chatluongmau" +
                " FROM" +
                "      current.chidinhcls ls" +
                "      LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "      LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai" +
                " WHERE" +
                "     ls.mabn = :mabn AND" +
                "     ls.makb = :makb AND" +
                "     ls.ngaykcb = :ngaykcb AND" +
                "     cls.maloai = :maloai AND" +
                "     COALESCE(ls.xoa, 0) = 0 AND" +
                "     cls.kho = 'XN' AND" +
                "     cls.maloai NOT IN ('ST','TC','DOM','CV19') ";

            try
            {
                // The maloai value is bound as a single code here, not as a list. Exactly one type
                // is read per call.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {
                    { "mabn", mabn },
                    { "makb", makb },
                    { "maloai", maloai },
                    { "ngaykcb", ngaykcb } }));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// One row per ordering doctor and lab type, with the latest collection time.
        /// giolaymau_rong is 1 when any order in the group has a time.
        /// </summary>
        public DataTable GetLoaiMauBanDau(string mabn, string makb, DateTime ngaykcb)
        {
            dt = new DataTable();
            // The inner DISTINCT keeps one row per distinct collection time within a doctor, type
            // and settings combination. The outer GROUP BY then folds those into one row, and MAX,
            // which skips NULLs, picks the latest time. Example: times 08:10, NULL and 09:05 in
            // one group give giolaymau 09:05 and giolaymau_rong 1. If every time is NULL,
            // giolaymau is NULL and giolaymau_rong is 0. Orders of one type that hold different
            // sample settings still come out as separate rows.
            string strsql =
                " SELECT " +
				" 	manv,maloai,tenloai,loaimaubandau_nuoctieu,loaimaubandau_mautinhmach,loaimaubandau_khac,loaimaubandau_ghichu,chatluongmau,schatluongmau, " +
                "   MAX(giolaymau) AS giolaymau, " +
                "   MAX(giolaymau_rong) AS giolaymau_rong " +
                " FROM " +
                " ( " +
                " SELECT " +
                "    DISTINCT " +
				"    ls.manv,cls.maloai,loai.tenloai," +
                "    COALESCE(ls.loaimaubandau_nuoctieu, 0) AS loaimaubandau_nuoctieu," +
                "    COALESCE(ls.loaimaubandau_mautinhmach, 0) AS loaimaubandau_mautinhmach," +
                "    COALESCE(ls.loaimaubandau_khac, 0) AS loaimaubandau_khac," +
                "    CASE WHEN COALESCE(ls.loaimaubandau_ghichu,'') = '' THEN COALESCE(loai.loaimaubandau,'') ELSE ls.loaimaubandau_ghichu END AS loaimaubandau_ghichu," +
                "    COALESCE(ls.chatluongmau,1) AS chatluongmau," +
                "    CASE WHEN COALESCE(ls.chatluongmau,1) = 1 THEN 'Đạt' ELSE '' END AS schatluongmau, " +
                "    ls.giolaymau, " +
                "    CASE WHEN ls.giolaymau IS NULL THEN 0 ELSE 1 END AS giolaymau_rong " +
                " FROM" +
                "      current.chidinhcls ls" +
                "      LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "      LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai" +
                " WHERE" +
                "     ls.mabn = :mabn AND" +
                "     ls.makb = :makb AND" +
                "     ls.ngaykcb = :ngaykcb AND" +
                "     COALESCE(ls.xoa, 0) = 0 AND" +
                "     cls.kho = 'XN' AND" +
                "     cls.maloai NOT IN ('ST','TC','DOM','CV19') " +
				" ) kq " +
				" GROUP BY manv,maloai,tenloai,loaimaubandau_nuoctieu,loaimaubandau_mautinhmach,loaimaubandau_khac,loaimaubandau_ghichu,chatluongmau,schatluongmau ";

            try
            {
                // Every active lab order of the visit timestamp is considered, across all types
                // except the excluded microbiology codes.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {
                    { "mabn", mabn },
                    { "makb", makb },
                    { "ngaykcb", ngaykcb } }));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Returns the diagnosis, with the secondary diagnosis appended after "; " when present. No
        /// match returns "". When several rows match, ExecuteScalar takes only the first.
        /// </summary>
        public string GetChanDoan(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            string chandoan = "";
            try
            {
                // In PostgreSQL, NULL || text gives NULL. So when kqcdoan is NULL but a secondary
                // diagnosis exists, the whole value is NULL and the method returns "". When
                // kqcdoanp is empty, kqcdoan alone is returned, NULL included.
                string strsql =
                    " SELECT CASE WHEN COALESCE(kqcdoanp,'') = '' THEN kqcdoan ELSE kqcdoan || '; ' || kqcdoanp END AS kqcdoan " +
                    " FROM current.chidinhcls " +
                    " WHERE " +
                    "    mabn = :mabn AND" +
                    "    makb = :makb AND" +
                    "    macls = :macls AND" +
                    "    ngaykcb = :ngaykcb AND" +
                    "    COALESCE(xoa,0) = 0 ";
                // "?.ToString() ?? \"\"" turns both a missing row (null) and a NULL column into
                // "". The NULL case works because DBNull.ToString() returns an empty string.
                chandoan = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {
                    { "mabn", mabn },
                    { "makb", makb },
                    { "macls", macls },
                    { "ngaykcb", ngaykcb } }))?.ToString() ?? "" ;
            }
            catch (NpgsqlException ex) { throw ex; }
            return chandoan;
        }

        /// <summary>
        /// Same as the overload below, but it runs inside the caller's transaction and lets
        /// exceptions pass through unchanged.
        /// </summary>
        public string GetMaBA(string mabn, string makb, string macls, DateTime ngaykcb, NpgsqlTransaction transaction)
        {
            string maba = "";
            // Same query as the connection-based overload below.
            string strsql =
                " SELECT maba " +
                " FROM current.chidinhcls " +
                " WHERE " +
                "    mabn = :mabn AND" +
                "    makb = :makb AND" +
                "    macls = :macls AND" +
                "    ngaykcb = :ngaykcb AND" +
                "    COALESCE(xoa,0) = 0 ";
            // Running on the caller's transaction means the read sees rows that the transaction
            // wrote but has not yet committed, and it uses the connection that transaction belongs
            // to.
            maba = NpgsqlHelper.ExecuteScalar(transaction, CommandType.Text, strsql,
                CreateParameters.ParamArray(new object[,] {
                    { "mabn", mabn },
                    { "makb", makb },
                    { "macls", macls },
                    { "ngaykcb", ngaykcb } }))?.ToString() ?? "";
            return maba;
        }

        /// <summary>
        /// Returns the record code maba of one active order, or "" when there is no match or maba
        /// is NULL. With several matching rows, ExecuteScalar takes the first one returned, and no
        /// ORDER BY fixes which.
        /// </summary>
        public string GetMaBA(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            string maba = "";
            string strsql =
                " SELECT maba " +
                " FROM current.chidinhcls " +
                " WHERE " +
                "    mabn = :mabn AND" +
                "    makb = :makb AND" +
                "    macls = :macls AND" +
                "    ngaykcb = :ngaykcb AND" +
                "    COALESCE(xoa,0) = 0 ";
            try
            {
                // Runs on the connection without a transaction, so it sees committed data only.
                maba = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                CreateParameters.ParamArray(new object[,] {
                    { "mabn", mabn },
                    { "makb", makb },
                    { "macls", macls },
                    { "ngaykcb", ngaykcb } }))?.ToString() ?? "";
            }
            catch (NpgsqlException ex) { throw ex; }
            return maba;
        }

        /// <summary>
        /// Writes the initial sample-type fields for every active lab order of one type in the
        /// visit, then logs the change to the audit log inside the same transaction.
        /// </summary>
        public void UpdateLoaiMauBanDau(string mabn, string makb, DateTime ngaykcb,
           string maloai, decimal mautinhmach, decimal nuoctieu, decimal khac, string ghichu, decimal chatluongmau,
           DateTime giolaymau,decimal giolaymau_rong,string taikhoan, string tenmay)
        {
            try
            {
                // Under serializable isolation, PostgreSQL can reject this transaction with a
                // serialization failure when another session changes the same rows at the same
                // time. That error arrives as an NpgsqlException, so it goes through the rollback
                // below.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // A giolaymau_rong of 0 means no collection time was entered, so giolaymau is
                // stored as NULL. Any other value stores the given time.
                if (giolaymau_rong == 0)
                {
                    // UPDATE ... FROM dmcls joins each order to its catalogue row so that the
                    // store and type filters can apply. Every active lab order of that type at
                    // that visit timestamp gets the same values. The excluded types match the ones
                    // in GetLoaiMauBanDau, so the rows written here are the rows that method reads
                    // back.
                    string stsql =
                        " UPDATE " + ClsTableName.ChiDinhCLS + " ls SET loaimaubandau_mautinhmach=:loaimaubandau_mautinhmach, loaimaubandau_nuoctieu = :loaimaubandau_nuoctieu, " +
                        "      loaimaubandau_khac = :loaimaubandau_khac,loaimaubandau_ghichu = :loaimaubandau_ghichu,chatluongmau = :chatluongmau,giolaymau = null " +
                        " FROM " +
                        "    current.dmcls cls " +
                        " WHERE" +
                        "   ls.mabn = :mabn AND" +
                        "   ls.makb = :makb AND" +
                        "   ls.macls = cls.macls AND" +
                        "   cls.maloai = :maloai AND" +
                        "   cls.kho = 'XN' AND" +
                        "   cls.maloai NOT IN ('ST','TC','DOM','CV19') AND" +
                        "   COALESCE(ls.xoa, 0) = 0 AND" +
                        "   ls.ngaykcb = :ngaykcb ";

                    // giolaymau is not bound in this branch because the SQL sets it to null
                    // directly.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, stsql,
                    CreateParameters.ParamArray(new object[,] {
                        { "mabn", mabn },
                        { "makb", makb },
                        { "ngaykcb", ngaykcb },
                        { "maloai", maloai },
                        { "loaimaubandau_mautinhmach", mautinhmach },
                        { "loaimaubandau_nuoctieu", nuoctieu },
                        { "loaimaubandau_khac", khac },
                        { "loaimaubandau_ghichu", ghichu } ,
                        { "chatluongmau", chatluongmau } }));
                }
                else
                {
                    // Identical to the branch above, except that giolaymau is bound from the
                    // argument.
                    string stsql =
                        " UPDATE " + ClsTableName.ChiDinhCLS + " ls SET loaimaubandau_mautinhmach=:loaimaubandau_mautinhmach, loaimaubandau_nuoctieu = :loaimaubandau_nuoctieu, " +
                        "      loaimaubandau_khac = :loaimaubandau_khac,loaimaubandau_ghichu = :loaimaubandau_ghichu,chatluongmau = :chatluongmau,giolaymau = :giolaymau " +
                        " FROM " +
                        "    current.dmcls cls " +
                        " WHERE" +
                        "   ls.mabn = :mabn AND" +
                        "   ls.makb = :makb AND" +
                        "   ls.macls = cls.macls AND" +
                        "   cls.maloai = :maloai AND" +
                        "   cls.kho = 'XN' AND" +
                        "   cls.maloai NOT IN ('ST','TC','DOM','CV19') AND" +
                        "   COALESCE(ls.xoa, 0) = 0 AND" +
                        "   ls.ngaykcb = :ngaykcb ";

                    // The decimal arguments are stored as given. Only the log text below treats
                    // the value 1 as "selected".
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, stsql,
                    CreateParameters.ParamArray(new object[,] {
                        { "mabn", mabn },
                        { "makb", makb },
                        { "ngaykcb", ngaykcb },
                        { "maloai", maloai },
                        { "loaimaubandau_mautinhmach", mautinhmach },
                        { "loaimaubandau_nuoctieu", nuoctieu },
                        { "loaimaubandau_khac", khac },
                        { "loaimaubandau_ghichu", ghichu} ,
                        { "chatluongmau", chatluongmau },
                        { "giolaymau", giolaymau }}));
                }

                // Formatted as dd/MM/yyyy HH:mm:ss for the log text, independent of the current
                // culture.
                string sngay = ngaykcb.Day.ToString("00") + "/" + ngaykcb.Month.ToString("00") + "/" +
                              ngaykcb.Year.ToString() + " " + ngaykcb.Hour.ToString("00") + ":" + ngaykcb.Minute.ToString("00") + ":" + ngaykcb.Second.ToString("00");
                // For the log text, only a quality value of 1 reads as passed. Zero or any other
                // value reads as not passed.
                string schatluongmau = "Không đạt";
                if (chatluongmau == 1) schatluongmau = "Đạt";
                // This label stays when neither checkbox value is 1 and the note is blank or
                // whitespace.
                string sloaimau = "Khác";
                // Only the value 1 counts as selected. Venous blood wins over urine. With neither
                // selected, a non-blank note produces the "other" text, and a null ghichu throws
                // NullReferenceException.
                if (mautinhmach == 1)
                {
                    sloaimau = "Máu tĩnh mạch";
                }
                else if (nuoctieu == 1)
                {
                    sloaimau = "Nước tiểu";
                }
                else
                {
                    if (!ghichu.Trim().Equals(""))
                    {
                        sloaimau = "Khác (ghi rõ): " + ghichu;
                    }
                }
                string stabao = "Đặt trạng thái loại mẫu xét nghiệm";
                // The detail line joins the formatted time, the type code, the quality text and
                // the sample text with "; " separators, in that order.
                string schitiet = "Ngày chỉ định: " + sngay + "; Mã loại: " + maloai +
                    "; Chất lượng mẫu:" + schatluongmau + "; Loại mẫu ban đầu: " + sloaimau;

                // The audit entry is written with the same transaction, so it rolls back together
                // with the update.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", stabao, "",
                    "", "", "", "5", schitiet, trans);

                // The commit is reached only after both the order update and the audit insert have
                // succeeded.
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }
        #endregion

        #region Chuẩn đoán
        /// <summary>
        /// Pushes today's waiting list for one room to its display screen. Only orders of tests
        /// configured for that room count, and only ones not yet performed (dath 0).
        /// </summary>
        public void Set_HA_TV_PK_Binh_An(DateTime ngaykcb, string maphong)
        {
            dt = new DataTable();
            // ls.ngaykcb::date = :ngaykcb::date matches the whole calendar day, unlike the
            // exact-timestamp filters elsewhere. sott joins the two-digit month, day, hour, minute
            // and second of the order time and converts that text to a number. Age gets " ng" for
            // dvttuoi 3 and " th" for dvttuoi 2, and other units show the bare number. macls is
            // not selected, so DISTINCT folds a visit's orders that share one timestamp into a
            // single row.
            string strsql =
                " SELECT  " +
                "  DISTINCT :maphong AS maphong," +
                "  bn.holot || ' ' || bn.ten AS hoten," +
                "  to_number(to_char(ls.ngaykcb,'MM') || to_char(ls.ngaykcb,'DD') || to_char(ls.ngaykcb,'HH24') || to_char(ls.ngaykcb,'mi') || to_char(ls.ngaykcb,'ss'),'999999999') AS sott," +
                "  CASE " +
                "       WHEN dk.dvttuoi = 3 THEN dk.tuoi || ' ng'" +
                "      WHEN dk.dvttuoi = 2 THEN dk.tuoi || ' th'" +
                "      ELSE dk.tuoi || ''" +
                "  END AS tuoi," +
                "  ls.mabn,ls.makb,dk.uutien,ls.ngaykcb" +
                " FROM \tcurrent.chidinhcls ls" +
                "  LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "  LEFT JOIN current.dmbenhnhan bn ON ls.mabn = bn.mabn" +
                "  LEFT JOIN current.psdangky dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND COALESCE(dk.xoa,0) = 0" +
                " WHERE\tls.ngaykcb::date = :ngaykcb::date AND" +
                "  ls.macls IN" +
                "  (" +
                "      SELECT DISTINCT macls\t" +
                "      FROM current.cauhinhcls " +
                "      WHERE maphong = :maphong" +
                "  ) AND" +
                "  COALESCE(ls.dath,0) = 0 AND" +
                "  COALESCE(ls.xoa,0) = 0 " +
                " ORDER BY ngaykcb";

            try
            {
                // :maphong is used twice, as the echoed column value and in the cauhinhcls
                // subquery, and both read the same bound value.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {
                    { "maphong", maphong },
                    { "ngaykcb", ngaykcb } }));
                // Nothing is pushed for an empty list. ngaykcb is dropped because the screen
                // table's columns must match the monitor layout.
                if (dt.Rows.Count > 0)
                {
                    dt.Columns.Remove("ngaykcb");
                    // The table passed on holds maphong, hoten, sott, tuoi, mabn, makb and uutien,
                    // in that column order. The module value chooses which display receives the
                    // rows.
                    ClsMonitor.InsMonitor(maphong, dt, ClsMonitor.Module.PK_PK_BinhAn, conn);
                }
                
            }
            catch (NpgsqlException ex) { throw ex; }
        }

        /// <summary>
        /// Same as the imaging list, but it covers every lab order of the day for the room code,
        /// not only the configured tests.
        /// </summary>
        public void Set_XN_TV_PK_Binh_An(DateTime ngaykcb, string maphong)
        {
            dt = new DataTable();
            // cls.kho = 'XN' in WHERE follows a LEFT JOIN, so orders whose test has no dmcls row
            // are dropped. :maphong only labels the rows here and does not filter them.
            string strsql =
                " SELECT  " +
                "  DISTINCT :maphong AS maphong," +
                "  bn.holot || ' ' || bn.ten AS hoten," +
                "  to_number(to_char(ls.ngaykcb,'MM') || to_char(ls.ngaykcb,'DD') || to_char(ls.ngaykcb,'HH24') || to_char(ls.ngaykcb,'mi') || to_char(ls.ngaykcb,'ss'),'999999999') AS sott," +
                "  CASE " +
                "       WHEN dk.dvttuoi = 3 THEN dk.tuoi || ' ng'" +
                "      WHEN dk.dvttuoi = 2 THEN dk.tuoi || ' th'" +
                "      ELSE dk.tuoi || ''" +
                "  END AS tuoi," +
                "  ls.mabn,ls.makb,dk.uutien,ls.ngaykcb" +
                " FROM \tcurrent.chidinhcls ls" +
                "  LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "  LEFT JOIN current.dmbenhnhan bn ON ls.mabn = bn.mabn" +
                "  LEFT JOIN current.psdangky dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND COALESCE(dk.xoa,0) = 0" +
                " WHERE\tls.ngaykcb::date = :ngaykcb::date AND" +
                "  cls.kho = 'XN' AND" +
                "  COALESCE(ls.dath,0) = 0 AND" +
                "  COALESCE(ls.xoa,0) = 0 " +
                " ORDER BY ngaykcb";
            try
            {
                // Both parameters are bound, even though maphong only appears in the SELECT list.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {
                    { "maphong", maphong },
                    { "ngaykcb", ngaykcb } }));
                if (dt.Rows.Count > 0)
                {
                    dt.Columns.Remove("ngaykcb");
                    // The lab list goes to a different module value from the imaging list, under
                    // the same room code.
                    ClsMonitor.InsMonitor(maphong, dt, ClsMonitor.Module.PK_XN_BinhAn, conn);
                }
                
            }
            catch (NpgsqlException ex) { throw ex; }
        }

        /// <summary>
        /// Saves an imaging result and, in one serializable transaction, records the description,
        /// image rows and optionally film stock usage. Returns 1 only after a commit. An
        /// NpgsqlException rolls back and is rethrown.
        /// </summary>
        public int  UpdateHA(string mabn, string makb, string macls, DateTime ngaykcb, int dath, string diung, string divat,
            string ketluan, string ketluan_plaintext, string loidan, string mota, string taikhoan_th, string manv_th, string mabl, string maphim,
            decimal soluong_phim, string mabt, decimal lanchup,decimal noitru,string thangkt, string namkt, DataTable dtMoTa,        
            string tenmay, bool sudungkho,DateTime ngaylv,bool flagSave)
        {
            // Stays 0 unless the commit succeeds. Any exception leaves the method before a value
            // is returned.
            int ketqua = 0;
            try
            {
                // Every write below, including the three helper adapters, runs in this one
                // serializable transaction, so a failure in any of them undoes all of them.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // The caller's accounting month and year are kept here because thangkt and namkt
                // are overwritten below. The film stock insert still uses the caller's values.
                string thangkt_th = thangkt;
                string namkt_th = namkt;

                // This local instance hides the objSystemAdapter field, and only this local
                // instance is used inside UpdateHA.
                SystemAdapter objSystemAdapter = new SystemAdapter();
                // Only the hour, minute and second of this server time go into ngaythuchien.
                DateTime dtime = objSystemAdapter.GetCurrentDateTime();

                // The performed timestamp takes its date from the "ngaylv" working-day setting and
                // its time of day from the server clock. Example: ngaylv 05/03 with a server time
                // of 14:20:11 gives 05/03 14:20:11. A missing setting makes DateTime.Parse("")
                // throw FormatException.
                DateTime ngayGetSystem = DateTime.Parse(objSystemAdapter.GetSystem("ngaylv", conn) ?? "");
                // A NULL or short "thanglv" value throws when it is sliced below. That exception
                // is not an NpgsqlException, so the rollback handler does not catch it.
                string thanglvGetSystem = objSystemAdapter.GetSystem("thanglv", conn);

                DateTime ngaythuchien = new DateTime(ngayGetSystem.Year, ngayGetSystem.Month, ngayGetSystem.Day, dtime.Hour, dtime.Minute, dtime.Second);
                // "thanglv" is read as "MM" followed by one separator and then "YYYY". Example:
                // "03/2024" gives month "03" and year "2024". A shorter value throws.
                thangkt = thanglvGetSystem.Substring(0, 2);
                namkt = thanglvGetSystem.Substring(3, 4);

                // Every result field of the order is overwritten, including any passed as empty,
                // so callers must send the full current values. ngayth gets the composed time.
                // thangkt_th and namkt_th get the month and year parsed from "thanglv", not the
                // caller's values, because thangkt and namkt were reassigned above.
                string sql =
                    " UPDATE " + ClsTableName.ChiDinhCLS + " SET " +
                    "     dath = :dath, diung = :diung, divat = :divat, ketluan = :ketluan,ketluan_plaintext = :ketluan_plaintext, loidan = :loidan," +
                    "      mota = :mota, taikhoan_th = :taikhoan_th, manv_th = :manv_th, ngayth = :ngayth, mabl = :mabl, maphim = :maphim, " +
                    "      soluong_phim = :soluong_phim, thangkt_th = :thangkt_th, namkt_th = :namkt_th, mabt = :mabt, lanchup = :lanchup " +
                    " WHERE" +
                    "   mabn = :mabn AND" +
                    "   makb = :makb AND" +
                    "   macls = :macls AND" +
                    "   ngaykcb = :ngaykcb AND" +
                    "   COALESCE(xoa,0) = 0 ";

                // The key filter includes COALESCE(xoa,0) = 0, so a soft-deleted order is left
                // unchanged and the remaining steps still run.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                                                                { "makb", makb }, 
                                                                { "macls", macls }, 
                                                                { "ngaykcb", ngaykcb }, 
                                                                { "dath", dath }, 
                                                                { "diung", diung }, 
                                                                { "divat", divat }, 
                                                                { "ketluan", ketluan },
                                                                { "ketluan_plaintext", ketluan_plaintext },
                                                                { "loidan",loidan},
                                                                { "mota", mota },
                                                                { "taikhoan_th", taikhoan_th },
                                                                { "manv_th", manv_th },
                                                                { "ngayth", ngaythuchien },
                                                                { "mabl", mabl },
                                                                { "maphim", maphim },
                                                                { "soluong_phim", soluong_phim }, 
                                                                { "thangkt_th", thangkt }, 
                                                                { "namkt_th", namkt },
                                                                { "mabt", mabt },
                                                                { "lanchup", lanchup }}));

                // Checks the description table named by ClsTableName.PsMoTaBenhLy for the order
                // key. That table has no deleted-flag filter here.
                string sqlkt = 
                    " SELECT EXISTS " +
                    "    ( " +
                    "        SELECT * " +
                    "        FROM " + ClsTableName.PsMoTaBenhLy + 
                    "        WHERE   mabn = :mabn AND" +
                    "                makb = :makb AND" +
                    "               macls = :macls AND" +
                    "               ngaykcb = :ngaykcb " +
                    "    ) ";

                // The pathology description is inserted only when none exists yet for the order
                // key. An existing description is never overwritten here.
                bool luu = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlkt,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                                                                { "makb", makb }, 
                                                                { "macls", macls }, 
                                                                { "ngaykcb", ngaykcb } }))?.ToString() ?? "");
                if (!luu)
                {

                    PsMotaBenhlyAdapter objMoTaDA = new PsMotaBenhlyAdapter();
                    // The caller's dtMoTa rows are inserted with the month and year from
                    // "thanglv", inside this transaction.
                    objMoTaDA.Insert(dtMoTa, thangkt, namkt, trans);
                }

                PsHinhAnhAdapter objHinhAnh = new PsHinhAnhAdapter();
                // Image rows are written on every call, with ngaythuchien as the time and the
                // month and year from "thanglv".
                objHinhAnh.Insert(trans, mabn, makb, macls, ngaythuchien, thangkt, namkt, tenmay);

                // Film usage is recorded only when stock tracking is on, a film code is given, and
                // the quantity is positive.
                if (sudungkho)
                {                    
                    // maphim must not be null when stock tracking is on, because Trim is called on
                    // it.
                    if (maphim.Trim().Length > 0 && soluong_phim > 0)
                    {
                        PsHDXNCLSAdapter daHaXQ = new PsHDXNCLSAdapter();
                        // The film stock record takes the caller's original thangkt and namkt
                        // (kept in thangkt_th and namkt_th), unlike the order and image rows
                        // above.
                        daHaXQ.InsertXQ(trans, mabn, makb, macls, noitru, ngaythuchien,
                            maphim, soluong_phim, taikhoan_th, tenmay, thangkt_th, namkt_th);
                    }
                }

                trans.Commit();
                // The value 1 is set only after the commit has succeeded.
                ketqua = 1;
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
            return ketqua;
        }

        /// <summary>
        /// Returns true when the order can be treated as deletable: either no row exists at all, or
        /// every existing row is already marked deleted.
        /// </summary>
        public bool CheckDelete(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            bool check = false;

            string strsql =
                " SELECT EXISTS " +
                "    ( " +
                "        SELECT * " +
                "        FROM current.chidinhcls " +
                "        WHERE\t  mabn = :mabn AND" +
                "                makb = :makb AND" +
                "                macls = :macls AND" +
                "                COALESCE(xoa,0) = 0 AND" +
                "                ngaykcb = :ngaykcb" +
                "    ) ";

            // Unlike strsql, this query has no xoa test, so it finds the order key whether or not
            // the row is deleted.
            string strsqlonly =
                " SELECT EXISTS " +
                "    ( " +
                "        SELECT * " +
                "        FROM current.chidinhcls " +
                "        WHERE\t  mabn = :mabn AND" +
                "                makb = :makb AND" +
                "                macls = :macls AND" +
                "                ngaykcb = :ngaykcb" +
                "    ) ";
            try
            {
                // A plain transaction at the default isolation level groups the two reads on the
                // shared connection.
                trans = conn.BeginTransaction();
                bool inuse = false;

                // One name/value array serves both queries, and each query converts it with its
                // own ParamArray call.
                object[,] param = new object[,] {{ "mabn", mabn }, 
                                                 { "makb", makb }, 
                                                 { "macls", macls },
                                                 { "ngaykcb", ngaykcb } }; 

                // Worked cases: no row at all gives true without a second query. Only rows with
                // xoa 1 give true. Any row with xoa 0 or NULL gives false.
                inuse = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, strsqlonly,
                    CreateParameters.ParamArray(param))?.ToString() ?? "");

                // The second query confirms whether an active row exists. Its result is negated,
                // so only soft-deleted rows give true.
                if(inuse)
                    check = !bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, strsql,
                        CreateParameters.ParamArray(param))?.ToString() ?? "");
                else
                    check = true;

               
                // The transaction only read data, so the commit changes nothing in the database.
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
            return check;
            
        }

        /// <summary>
        /// Adds the buong column. Errors such as the column already existing are swallowed, so the
        /// call is repeatable.
        /// </summary>
        public void AddColumnBuong()
        {
            try
            {
                // VARCHAR(20) holds a room code. The print queries show buong when maphong is
                // empty (GetThongTinNongDoCon) or for non-outpatient orders (GetData).
                string strsql = " ALTER TABLE " + ClsTableName.ChiDinhCLS + " ADD COLUMN buong VARCHAR(20) ";
                // Runs directly on the connection with no transaction. Every exception, not only
                // NpgsqlException, is discarded by the empty catch.
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strsql);
            }
            catch { }
        }

        /// <summary>
        /// Creates the index once. A failure because it already exists is ignored.
        /// </summary>
        public void CreateIndexResetDaTH()
        {
            // The btree keys on (macls, dath, xoa) in that order, which fits filters that combine
            // the test code with the state and deleted flag, such as SetChuaTH's dath = 2, xoa = 0
            // match.
            string strsql = " CREATE INDEX chidinhcls_idx_diagnose_reset_dath ON " + ClsTableName.ChiDinhCLS + " USING btree (macls, dath, xoa); ";
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strsql);
            }
            catch{}
        }

        public string GetDiVat(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // xoa = 0 is written without COALESCE, so an order whose xoa is NULL is not found
            // here, unlike in GetChanDoan. On a database without the divat column this query
            // raises an NpgsqlException. CheckDiVat reports whether that column exists.
            string strsql = 
                " SELECT divat " +
                " FROM " + ClsTableName.ChiDinhCLS + 
                " WHERE " +
                "   mabn = :mabn AND" +
                "   makb = :makb AND" +
                "   ngaykcb = :ngaykcb AND" +
                "   macls = :macls AND" +
                "   xoa = 0 ";
            string divat = "";
            try
            {
                divat = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                     CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                                                                { "makb", makb }, 
                                                                { "ngaykcb", ngaykcb }, 
                                                                { "macls", macls } }))?.ToString() ?? "";
            }
            catch (NpgsqlException ex) { throw ex; }
            return divat;
        }

        public string GetMayDangThucHien(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // Reads makl, which SetDaKham fills with the machine name while an order is in state 3
            // and clears in any other state. Returns "" when there is no active order or no
            // machine. The local variable keeps the name divat from GetDiVat.
            string strsql =
                " SELECT makl " +
                " FROM " + ClsTableName.ChiDinhCLS +
                " WHERE " +
                "   mabn = :mabn AND" +
                "   makb = :makb AND" +
                "   ngaykcb = :ngaykcb AND" +
                "   macls = :macls AND" +
                "   xoa = 0 ";
            string divat = "";
            try
            {
                divat = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                     CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                                                                { "makb", makb }, 
                                                                { "ngaykcb", ngaykcb }, 
                                                                { "macls", macls } }))?.ToString() ?? "";
            }
            catch (NpgsqlException ex) { throw ex; }
            return divat;
        }

        /// <summary>
        /// The column name is quoted and lowercased by TenCot, not bound as a parameter, because
        /// identifiers cannot be bound.
        /// </summary>
        public string GetThongTinColumn(string mabn, string makb, string macls, DateTime ngaykcb, string column)
        {
            // Example: a column argument of " KetLuan " becomes "ketluan" after TenCot trims,
            // lowercases and quotes it. A name that matches no column makes PostgreSQL reject the
            // query, and that error arrives as an NpgsqlException.
            string strsql =
                " SELECT " + TenCot(column) +
                " FROM " + ClsTableName.ChiDinhCLS +
                " WHERE " +
                "   mabn = :mabn AND" +
                "   makb = :makb AND" +
                "   ngaykcb = :ngaykcb AND" +
                "   macls = :macls AND" +
                "   xoa = 0 ";
            string kq = "";
            try
            {
                // The value is returned as text whatever the column's type, and NULL becomes "".
                kq = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                     CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                                                                { "makb", makb }, 
                                                                { "ngaykcb", ngaykcb }, 
                                                                { "macls", macls } }))?.ToString() ?? "";
            }
            catch (NpgsqlException ex) { throw ex; }
            return kq;
        }

        /// <summary>
        /// Merges a patient visit's results by type: 1 gives lab and imaging, 2 gives imaging and
        /// biopsy, 3 gives lab and biopsy, and any other value gives all three. The merged rows
        /// share one column layout, so DataTable.Merge lines them up by name.
        /// </summary>
        public DataTable GetThongTinKetQua(string mabn, string makb,int loai)
        {
            // The self-referral label is embedded as an SQL literal, so its single quotes are
            // doubled first.
            string snguoicdxn = LibraryApp.ClsThamSo.GetThamSo("tuden");
            snguoicdxn = (snguoicdxn ?? "").Replace("'", "''");
            // Lab results from psmotaxn, with ngayxn as the result date. The order join drops
            // deleted orders in its ON clause, so a result whose order was deleted keeps null
            // order fields. Its catalogue fields are then null too, and COALESCE(cls.maloai,'') !=
            // '' removes it. id is mabn and makb followed by the order time as a 14-digit
            // DDMMYYYYHH24miss string.
            string strsqlxn =
                " SELECT " +
                "  xn.mabn,xn.makb,ls.maba,ls.noitru,ls.bant,xn.ngaykcb, " +
                "         xn.ketqua,xn.ngayxn AS ngaykq,xn.macls,cls.tencls, " +
                "         loai.kho,cls.maloai,loai.tenloai,to_char(xn.ngaykcb,'DD/MM/YYYY HH24:mi:ss') AS ngaykcb2, " +
                "         xn.mabn || xn.makb || to_char(xn.ngaykcb,'DDMMYYYYHH24miss') AS id, " +
                "         COALESCE(ls.manv,'') AS manv,CASE WHEN COALESCE(ls.manv,'') = '' THEN '" + snguoicdxn + "' ELSE nv.holot || ' ' || nv.ten END AS bacsichidinh " +
                " FROM" +
                "   current.psmotaxn xn" +
                "         LEFT JOIN current.chidinhcls ls ON xn.mabn = ls.mabn AND xn.makb = ls.makb AND xn.macls = ls.macls AND xn.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0" +
                "         LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv" +
                "         LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "         LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai" +
                " WHERE" +
                "  xn.mabn = :mabn AND" +
                "  xn.makb = :makb AND" +
                "  COALESCE(cls.maloai,'') != ''  ORDER BY xn.ngaykcb,cls.stt,cls.sttxn ";

            // Imaging results from pskhamha. The plaintext conclusion becomes ketqua and ngaycd
            // the result date. There is no type filter here, so rows whose order is deleted or
            // missing stay in, with null type and test names.
            string strsqlha =
                " SELECT " +
                "	ha.mabn,ha.makb,ls.maba,ls.noitru,ls.bant,ha.ngaykcb, " +
                "         ha.ketluan_plaintext AS ketqua,ha.ngaycd AS ngaykq,ha.macls, " +
                "         cls.tencls,loai.kho, " +
                "         cls.maloai,loai.tenloai,to_char(ha.ngaykcb,'DD/MM/YYYY HH24:mi:ss') AS ngaykcb2, " +
                "         ha.mabn || ha.makb || to_char(ha.ngaykcb,'DDMMYYYYHH24miss') AS id, " +
                "         COALESCE(ls.manv,'') AS manv,CASE WHEN COALESCE(ls.manv,'') = '' THEN '" + snguoicdxn + "' ELSE nv.holot || ' ' || nv.ten END AS bacsichidinh " +
                " FROM " +
                "   current.pskhamha ha" +
                "         LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.macls = ls.macls AND ha.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0" +
                "         LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv" +
                "         LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "         LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai" +
                " WHERE" +
                "   ha.mabn = :mabn AND" +
                "   ha.makb = :makb  ORDER BY ha.ngaykcb,cls.stt ";

            // Biopsy results. ketqua joins both remarks under fixed captions, and a missing remark
            // shows as empty text after its caption. COALESCE(ls.dath,0) = 1 keeps only performed
            // orders, which also drops results with no live order row.
            string strsqlst =
                " SELECT " +
                "	st.mabn,st.makb,ls.maba,ls.noitru,ls.bant,st.ngaykcb, " +
                "    'Nhận xét vi thể: ' || COALESCE(st.nhanxetvithe,'') || '; Nhận xét đại thể: ' || COALESCE(st.nhanxetdaithe,'') AS ketqua,st.ngaydoc AS ngaykq,st.macls,cls.tencls, " +
                "    loai.kho, " +
                "    cls.maloai,loai.tenloai,to_char(st.ngaykcb,'DD/MM/YYYY HH24:mi:ss') AS ngaykcb2, " +
                "    st.mabn || st.makb || to_char(st.ngaykcb,'DDMMYYYYHH24miss') AS id, " +
                "    COALESCE(ls.manv,'') AS manv,CASE WHEN COALESCE(ls.manv,'') = '' THEN '" + snguoicdxn + "' ELSE nv.holot || ' ' || nv.ten END AS bacsichidinh " +
                " FROM " +
                "   current.pssinhthiet st" +
                "    LEFT JOIN current.chidinhcls ls ON st.mabn = ls.mabn AND st.makb = ls.makb AND st.macls = ls.macls AND st.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0" +
                "    LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv" +
                "    LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "    LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai" +
                " WHERE" +
                "   st.mabn = :mabn AND" +
                "   st.makb = :makb AND" +
                "   COALESCE(ls.dath,0) = 1  ORDER BY st.ngaykcb,cls.stt ";

            // Each branch fills only the tables it needs, and the others stay empty and are never
            // merged.
            DataTable dtxn = new DataTable();
            DataTable dtha = new DataTable();
            DataTable dtst = new DataTable();
            try
            {
                // Both keys bind to every query, and all three SQL strings use only :mabn and
                // :makb.
                object[,] param = new object[,] { { "mabn", mabn }, { "makb", makb } };
                switch (loai)
                {
                    // loai 1: lab rows first, then imaging rows.
                    case 1:
                        dtxn = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlxn,CreateParameters.ParamArray(param));   
                        dtha = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlha, CreateParameters.ParamArray(param));
                        // Copy keeps the first source untouched, and Merge appends the rows of the
                        // second.
                        dt = dtxn.Copy();
                        dt.Merge(dtha);
                        break;
                    // loai 2: imaging rows first, then biopsy rows.
                    case 2:
                        dtha = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlha, CreateParameters.ParamArray(param));
                        dtst = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlst, CreateParameters.ParamArray(param)); 
                        dt = dtha.Copy();
                        dt.Merge(dtst);
                        break;
                    // loai 3: lab rows first, then biopsy rows.
                    case 3:
                        dtxn = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlxn, CreateParameters.ParamArray(param));
                        dtst = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlst, CreateParameters.ParamArray(param)); 
                        dt = dtxn.Copy();
                        dt.Merge(dtst);
                        break;
                    default:
                        dtxn = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlxn, CreateParameters.ParamArray(param));
                        dtha = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlha, CreateParameters.ParamArray(param)); 
                        dtst = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlst, CreateParameters.ParamArray(param));                       
                        // With no primary key set, Merge appends rows instead of matching them.
                        // The result lists each source's rows in its own ORDER BY, source after
                        // source: lab, then imaging, then biopsy. It is not re-sorted by time
                        // across sources.
                        dt = dtxn.Copy();
                        dt.Merge(dtha);
                        dt.Merge(dtst);
                        break;
                }
                
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Returns the room name for a room code, or "" when the code is unknown or the name is
        /// NULL.
        /// </summary>
        public string GetTenPhong(string maphong)
        {
            string ten = "";
            string strsql =
                " SELECT tenphong " +
                " FROM current.dmphong " +
                " WHERE " +
                "   maphong = :maphong ";
            try
            {
                ten = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                     CreateParameters.ParamArray(new object[,] {{ "maphong", maphong } }))?.ToString() ?? "";
            }
            catch (NpgsqlException ex) { throw ex; }
            return ten;
        }

        /// <summary>
        /// Returns true when the divat column exists in current.chidinhcls. A null count reads as
        /// "0", which means absent.
        /// </summary>
        public bool CheckDiVat()
        {
            // information_schema.columns has one row per column of a table, so for this schema,
            // table and column name the count is 0 or 1.
            string strsql =
                " SELECT COUNT(column_name) " +
                " FROM information_schema.columns " +
                " WHERE " +
                "   column_name = 'divat' AND" +
                "   table_name = 'chidinhcls' AND" +
                "   table_schema = 'current' ";
            bool check = false;
            try
            {
                // Prefixing "0" keeps the parse working when the result is null. Example: a count
                // of 1 becomes "01", which parses as 1.
                decimal i = decimal.Parse("0"+NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql )?.ToString());
                if (i == 0)
                {
                    check = true;                    
                }
            }
            catch (NpgsqlException ex) { throw ex; }
            // check is true when the column is absent, and the method returns its negation.
            return !check;
        }

        /// <summary>
        /// Same probe as CheckDiVat for the ketluan_plaintext column: true when it exists. UpdateHA
        /// writes that column, and the history and result queries read it.
        /// </summary>
        public bool CheckKetLuanPlainText()
        {
            string strsql =
                " SELECT COUNT(column_name) " +
                " FROM information_schema.columns " +
                " WHERE " +
                "   column_name = 'ketluan_plaintext' AND" +
                "   table_name = 'chidinhcls' AND" +
                "   table_schema = 'current' ";
            bool check = false;
            try
            {
                decimal i = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql)?.ToString());
                if (i == 0)
                {
                    check = true;
                }
            }
            catch (NpgsqlException ex) { throw ex; }
            return !check;
        }

        /// <summary>
        /// True only for an active order flagged as a paid service (dichvu 1).
        /// </summary>
        public bool CheckDichVu(string mabn,string makb, string macls, DateTime ngaykcb)
        {
            // xoa = 0 has no COALESCE, so an order whose xoa is NULL counts as not found and gives
            // false.
            string strsql = 
                " SELECT EXISTS " +
                "   ( " +
                "      SELECT *" +
                "      FROM " + ClsTableName.ChiDinhCLS + 
                "     WHERE" +
                "       mabn = :mabn AND" +
                "       makb = :makb AND" +
                "       ngaykcb = :ngaykcb AND" +
                "       macls = :macls AND" +
                "       xoa = 0 AND" +
                "       COALESCE(dichvu,0) = 1" +
                "   ) ";
            bool dichvu = false;
            try
            {
                // EXISTS always returns one boolean row, whose text "True" or "False" bool.Parse
                // accepts.
                dichvu = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                     CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb }, 
                        { "macls", macls } }))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) { throw ex; }
            return dichvu;
        }

        /// <summary>
        /// True when the patient's category is insured (bhyt 1 or 2) but this order is not covered
        /// (order bhyt 0 or null).
        /// </summary>
        public bool CheckBHYTKhongThanh(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // dt.bhyt in WHERE makes the LEFT JOIN act as an inner match, so an order whose madt
            // has no dmdoituong row never qualifies. Here dt is the SQL alias of dmdoituong, not
            // the adapter's dt field.
            string strsql =
                " SELECT EXISTS " +
                "   ( " +
                "      SELECT  ls.*" +
                "      FROM " + 
                "   " + ClsTableName.ChiDinhCLS + " ls" +
                "        LEFT JOIN " + ClsTableName.DmDoiTuong + " dt ON ls.madt = dt.madt" +
                "      WHERE" +
                "       ls.mabn = :mabn AND" +
                "       ls.makb = :makb AND" +
                "       ls.ngaykcb = :ngaykcb AND" +
                "       ls.macls = :macls AND" +
                "       ls.xoa = 0 AND" +
                "       dt.bhyt IN (1,2) AND" +
                "       COALESCE(ls.bhyt,0) = 0 " +
                "   ) ";
            bool dichvu = false;
            try
            {
                dichvu = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                     CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb }, 
                        { "macls", macls } }))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) { throw ex; }
            return dichvu;
        }

        /// <summary>
        /// Same test inside the caller's transaction. Its catch rethrows without rolling back,
        /// which leaves that decision to the caller who owns the transaction.
        /// </summary>
        public bool CheckBHYTKhongThanh(string mabn, string makb, string macls, DateTime ngaykcb, NpgsqlTransaction transaction)
        {
            string strsql =
                " SELECT EXISTS " +
                "   ( " +
                "      SELECT  ls.*" +
                "      FROM " +
                "   " + ClsTableName.ChiDinhCLS + " ls" +
                "        LEFT JOIN " + ClsTableName.DmDoiTuong + " dt ON ls.madt = dt.madt" +
                "      WHERE" +
                "       ls.mabn = :mabn AND" +
                "       ls.makb = :makb AND" +
                "       ls.ngaykcb = :ngaykcb AND" +
                "       ls.macls = :macls AND" +
                "       ls.xoa = 0 AND" +
                "       dt.bhyt IN (1,2) AND" +
                "       COALESCE(ls.bhyt,0) = 0 " +
                "   ) ";
            bool dichvu = false;
            try
            {
                dichvu = bool.Parse(NpgsqlHelper.ExecuteScalar(transaction, CommandType.Text, strsql,
                     CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb }, 
                        { "macls", macls } }))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) { throw ex; }
            return dichvu;
        }

        /// <summary>
        /// Same check across lab types. maloai is a quoted list converted to an array by
        /// TachDanhSachMa.
        /// </summary>
        public bool CheckBHYTKhongThanhXetNghiem(string mabn, string makb, string maloai, DateTime ngaykcb)
        {
            // ANY(:maloai) compares each order's type against the array built by TachDanhSachMa.
            // Example: the list "('HH','SH')" matches orders of either type.
            string strsql =
                " SELECT EXISTS " +
                "   ( " +
                "      SELECT  ls.*" +
                "      FROM " + 
                "   " + ClsTableName.ChiDinhCLS + " ls" +
                "        LEFT JOIN " + ClsTableName.DmDoiTuong + " dt ON ls.madt = dt.madt" +
                "        LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "      WHERE" +
                "       ls.mabn = :mabn AND" +
                "       ls.makb = :makb AND" +
                "       ls.ngaykcb = :ngaykcb AND" +
                "       cls.kho = 'XN' AND" +
                "       cls.maloai = ANY(:maloai) AND" + 
                "       ls.xoa = 0 AND" +
                "       dt.bhyt IN (1,2) AND" +
                "       COALESCE(ls.bhyt,0) = 0 " +
                "   ) ";
            bool check = false;
            try
            {
                // Only this parameter is an array. The others bind as single values.
                check = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                     CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb },
                        { "maloai", TachDanhSachMa(maloai) } }))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) { throw ex; }
            return check;
        }

        /// <summary>
        /// Turns a SQL-style list such as "('HH','SH')" into {"HH","SH"} for an ANY(:maloai) array
        /// parameter. Surrounding parentheses and quotes are removed, doubled quotes are unescaped,
        /// and empty items are dropped. Null or empty input gives an empty array, which matches
        /// nothing.
        /// </summary>
        private static string[] TachDanhSachMa(string danhsach)
        {
            // Null input becomes "" here, which produces an empty array further down.
            string s = (danhsach ?? "").Trim();
            // Only a matching pair of outer parentheses is removed. Example: "('HH')" becomes
            // "'HH'", while "('HH'" keeps its "(".
            if (s.StartsWith("(") && s.EndsWith(")")) s = s.Substring(1, s.Length - 2);
            List<string> ds = new List<string>();
            // The text is split on every comma, whether or not the comma sits inside quotes.
            foreach (string phan in s.Split(','))
            {
                string ma = phan.Trim();
                // Example: " 'S''X' " trims to "'S''X'", loses its outer quotes to "S''X", and
                // becomes "S'X". Unquoted items such as HH stay as they are. A lone "'" is shorter
                // than 2 characters, so it is kept as is.
                if (ma.Length >= 2 && ma.StartsWith("'") && ma.EndsWith("'"))
                    ma = ma.Substring(1, ma.Length - 2).Replace("''", "'");
                // Example: "('HH', '')" yields only {"HH"}, because the quoted empty item becomes
                // "" and is skipped.
                if (ma.Length > 0) ds.Add(ma);
            }
            return ds.ToArray();
        }

        /// <summary>
        /// Produces a double-quoted, lowercased identifier with embedded quotes doubled. Example:
        /// ab"c becomes "ab""c". Null becomes "", which is an empty identifier the database
        /// rejects.
        /// </summary>
        private static string TenCot(string column)
        {
            return "\"" + (column ?? "").Trim().ToLowerInvariant().Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// True if the visit has any active lab order outside the excluded microbiology types. The
        /// store is read from the type catalogue here, not from the test catalogue.
        /// </summary>
        public bool CheckExistXetNghiem(string mabn, string makb, DateTime ngaykcb)
        {
            // loai.kho and cls.maloai sit in WHERE, so orders whose test or type is missing from
            // the catalogues do not count.
            string strsql =
                " SELECT EXISTS " +
                "   ( " +
                "      SELECT  ls.*" +
                "      FROM " +
                "   " + ClsTableName.ChiDinhCLS + " ls" +
                "        LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls" +
                "        LEFT JOIN " + ClsTableName.DmLoaiCLS + " loai ON cls.maloai = loai.maloai" +
                "      WHERE" +
                "       ls.mabn = :mabn AND" +
                "       ls.makb = :makb AND" +
                "       ls.ngaykcb = :ngaykcb AND" +
                "       loai.kho = 'XN' AND" +
                "       COALESCE(ls.xoa,0) = 0 AND" +
                "       cls.maloai NOT IN ('ST','TC','DOM','CV19')" +
                "   ) ";
            bool check = false;
            try
            {
                check = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strsql,
                     CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb } }))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) { throw ex; }
            return check;
        }
        #endregion

        #region Interface
        public void Insert(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Fills the diagnosis only on same-day orders that have no ICD code yet. Orders that
        /// already carry one keep their diagnosis. The secondary diagnosis is always cleared.
        /// </summary>
        public void Update(string mabn, string makb, DateTime ngaykcb, string maicd,string chandoan)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // The date-only match updates every same-day order of the visit that has no ICD
                // code. That includes soft-deleted rows, because xoa is not filtered.
                string strsql = 
                    " UPDATE " + ClsTableName.ChiDinhCLS + " SET kqcdoan=:kqcdoan, maicd = :maicd, kqcdoanp = '' " +
                    " WHERE" +
                    "    mabn = :mabn AND" +
                    "    makb = :makb AND" +
                    "    COALESCE(maicd,'') = '' AND" +
                    "    ngaykcb::date = :ngaykcb::date ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb }, 
                        { "maicd", maicd }, 
                        { "kqcdoan", chandoan } }));
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Matches the exact order, including deleted rows, and clears the secondary diagnosis.
        /// </summary>
        public void Update_PKPN(string mabn, string makb, DateTime ngaykcb, string macls, string chandoan)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // ngaykcb is matched exactly, and kqcdoanp is set to "" even when the new
                // diagnosis is empty.
                string strsql = 
                    " UPDATE " + ClsTableName.ChiDinhCLS + " SET kqcdoan=:kqcdoan,kqcdoanp = '' " +
                    " WHERE" +
                    "    mabn = :mabn AND" +
                    "    makb = :makb AND" +
                    "    macls = :macls AND" +
                    "    ngaykcb = :ngaykcb ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb }, 
                        { "kqcdoan", chandoan },
                        { "macls", macls }  }));
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// An empty idcobas puts the order back to dath = 0. Any other value marks it dath = 2.
        /// </summary>
        public void UpdatePACS(string mabn, string makb, DateTime ngaykcb, string macls, string idcobas)
        {
            try
            {
                string sthuy = ", dath = 2 ";
                if (idcobas.Trim().Equals(""))
                {
                    sthuy = ", dath = 0 ";
                }
                // The state text is chosen before the transaction starts, so the transaction
                // covers only the single UPDATE.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // idcobas is written as given, so an empty value also clears the stored ID.
                // Deleted rows are matched too, because xoa is not filtered.
                string strsql =
                    " UPDATE " + ClsTableName.ChiDinhCLS + " SET idcobas=:idcobas " + sthuy +
                    " WHERE" +
                    "    mabn = :mabn AND" +
                    "    makb = :makb AND" +
                    "    macls = :macls AND" +
                    "    ngaykcb = :ngaykcb ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb }, 
                        { "macls", macls }, 
                        { "idcobas", idcobas }  }));
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Allocates the next PACS image ID from the "ha.idpacs" system value and writes it to the
        /// order. The counter is only advanced when at least one order row was updated, and both
        /// writes happen in one serializable transaction.
        /// </summary>
        public string UpdateIDPACS(string mabn, string makb, DateTime ngaykcb, string macls,string mabvbh)
        {
            string idpacs = "";
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // FOR UPDATE locks the counter row until this transaction ends, so a concurrent
                // call blocks on that row instead of reading the same value at the same time.
                idpacs = NpgsqlHelper.ExecuteScalar(trans, CommandType.Text,
                    " SELECT giatri FROM current.system WHERE tents = :tents FOR UPDATE ",
                    CreateParameters.ParamArray(new object[,] { { "tents", "ha.idpacs" } }))?.ToString() ?? "";
                // When no counter exists yet, the first issued ID is 100000 itself. After that,
                // the stored value plus one is issued.
                decimal id = new decimal(100000);
                if (!idpacs.Trim().Equals(""))
                {
                    // The "0" prefix tolerates a padded stored value. Example: a stored "00100123"
                    // parses as 100123, and adding 1 gives 100124. A non-numeric stored value
                    // makes decimal.Parse throw FormatException.
                    id = decimal.Parse("0" + idpacs);
                    id = id + 1;
                }
                // For one hospital code the ID stays unpadded. All others are left-padded to 8
                // digits. Example: 100001 becomes "00100001", while 123456789 stays at 9 digits
                // because PadLeft never truncates.
                if (mabvbh.Equals("79029"))
                {
                    idpacs = id.ToString();
                }
                else
                {
                    idpacs = id.ToString().PadLeft(8, '0');
                }
                // dath = 2 is set along with the ID unless the "ha.sudungstt" setting is "1" or
                // the hospital code is one of the two listed. In those cases dath is left
                // untouched.
                string sthuy = ", dath = 2 ";
                // The setting is trimmed before the comparison, so " 1 " also counts as "1".
                string ssudungstt = LibraryApp.ClsThamSo.GetThamSo("ha.sudungstt");
                if (ssudungstt.Trim().Equals("1"))
                {
                    sthuy = "";
                }
                // The code is trimmed here, while the padding check above compares it untrimmed.
                if (mabvbh.Trim().Equals("96148") || mabvbh.Trim().Equals("96152"))
                {
                    sthuy = "";
                }
                // idbundle is cleared so an earlier bundle is not tied to the newly issued PACS
                // ID.
                string strsql =
                    " UPDATE " + ClsTableName.ChiDinhCLS + " SET idbundle = '', idpacs=:idpacs " + sthuy +
                    " WHERE" +
                    "    mabn = :mabn AND" +
                    "    makb = :makb AND" +
                    "    macls = :macls AND" +
                    "    ngaykcb = :ngaykcb ";
                // kq is the number of affected rows. Deleted orders match too, because xoa is not
                // filtered.
                int kq = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb }, 
                        { "macls", macls }, 
                        { "idpacs", idpacs }  }));
                // No matching order means the counter stays unchanged and the caller receives "".
                // This way a miss never burns an ID.
                if (kq > 0)
                {
                    // The counter stores the padded text, for example "00100124", and the next
                    // call strips the zeros again through decimal.Parse. This UPDATE only changes
                    // an existing "ha.idpacs" row and does not create one.
                    string strsqln = " UPDATE current.system SET giatri = :idpacs WHERE tents = 'ha.idpacs' ";
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsqln,
                        new NpgsqlParameter("idpacs", idpacs));
                }
                else
                {
                    idpacs = "";
                }
                // Both the order and the counter are committed together. Until then, the FOR
                // UPDATE lock holds off other callers.
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
            return idpacs;
        }

        /// <summary>
        /// Resets only the row whose idcobas still matches, so the wrong submission cannot be
        /// cancelled.
        /// </summary>
        public void HuyPACS(string mabn, string makb, DateTime ngaykcb, string macls, string idcobas)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // Deleted rows are matched too, because xoa is not filtered. A blank idcobas
                // argument only matches rows whose stored idcobas is also blank.
                string strsql = 
                    " UPDATE " + ClsTableName.ChiDinhCLS + " SET idcobas='', dath = 0 " +
                    " WHERE" +
                    "    mabn = :mabn AND" +
                    "    makb = :makb AND" +
                    "    macls = :macls AND" +
                    "    ngaykcb = :ngaykcb AND" +
                    "    idcobas = :idcobas ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb }, 
                        { "macls", macls },
                        { "idcobas", idcobas } }));
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented."); 
        }

        /// <summary>
        /// Schema upgrade in separate statements, so a step that fails because it already ran does
        /// not stop the rest.
        /// </summary>
        public void UpdateStruct()
        {
            // Adds tinhtrang as a one-digit numeric and gives it a default of 1, so new rows get 1
            // unless a value is set.
            string strsql1 =
                " ALTER TABLE " + ClsTableName.ChiDinhCLS +
                " ADD COLUMN tinhtrang NUMERIC(1,0); " +
                " ALTER TABLE " + ClsTableName.ChiDinhCLS +
                " ALTER COLUMN tinhtrang SET DEFAULT 1; " ;
            // Sets existing null or 2 values to 1, matching the new default.
            string strsql2 =
                " UPDATE " + ClsTableName.ChiDinhCLS +
                " SET tinhtrang = 1 " +
                " WHERE COALESCE(tinhtrang,2) = 2 ";
            // Partial indexes that cover only active rows (xoa = 0). Their columns follow the
            // month, year and date filters used by the reports in this class.
            string strsql3 =
                " CREATE INDEX chidinhcls_idx10 ON " + ClsTableName.ChiDinhCLS +
                " USING btree (xoa, thangkt, namkt, ngaykcb) " +
                " WHERE (xoa = (0)::numeric) ";
            string strsql4 =
               " CREATE INDEX chidinhcls_idx11 ON " + ClsTableName.ChiDinhCLS +
               " USING btree (thangkt, namkt, ngaykcb) " +
               " WHERE (xoa = (0)::numeric) ";
            string strsql5 =
               " CREATE INDEX chidinhcls_idx12 ON " + ClsTableName.ChiDinhCLS +
               " USING btree (thangkt, namkt) " +
               " WHERE (xoa = (0)::numeric) ";
            
            // Each step has its own try, so one failure, such as an index that already exists,
            // does not skip the later steps. Every exception type is discarded, not only
            // NpgsqlException.
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strsql1);
            }
            catch { }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strsql2);
            }
            catch { }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strsql3);
            }
            catch { }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strsql4);
            }
            catch { }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strsql5);
            }
            catch { }
        }

        /// <summary>
        /// Copies the lab exam's staff code into ketluan for lab orders whose ordering doctor
        /// matches the exam's requesting doctor. Null is matched to empty.
        /// </summary>
        public void UpdateKetLuanMaNV()
        {
            // There is no visit filter, so every active lab order in the table whose visit, time
            // and doctor match a pskhamxn row is rewritten. When several pskhamxn rows match one
            // order, PostgreSQL uses one of them, and which one is not defined.
            string strsql =
                " UPDATE " + ClsTableName.ChiDinhCLS + " chidinh " +
                " SET ketluan = khamxn.manv "+
                " FROM " + ClsTableName.PsKhamXN + " khamxn, " +
                "       " + ClsTableName.DmCLS + " cls" +
                " WHERE " +
                "   chidinh.mabn = khamxn.mabn AND" +
                "   chidinh.makb = khamxn.makb AND" +
                "   chidinh.ngaykcb = khamxn.ngaykcb AND" +
                "   COALESCE(chidinh.manv,'') = COALESCE(khamxn.bschidinh,'') AND" +
                "   chidinh.macls = cls.macls AND" +
                "   chidinh.xoa = 0 AND" +
                "   cls.kho = 'XN' ";

            try
            {
                // One UPDATE statement inside a serializable transaction, so a serialization
                // failure rolls it back completely.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql);
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// True when an insured patient on that day has an unpaid (dathu 0) paid-service lab order
        /// in the given accounting month.
        /// </summary>
        public bool CheckXetNghiemDichVuBHYT(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt)
        {
            // dichvu = 1 and dathu = 0 are compared without COALESCE, so NULL in either column
            // does not qualify. The order day is matched by date, and the accounting month and
            // year must also match.
            string strsql =
                " SELECT EXISTS" +
                "( " +
                "    SELECT chidinh.*" +
                "    FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "           ON chidinh.macls = cls.macls" +
                "           LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong" +
                "           ON chidinh.madt = doituong.madt" +
                "    WHERE 	cls.kho = 'XN' AND" +
                "           doituong.bhyt IN (1,2) AND" +
                "           dichvu = 1 AND" +
                "           chidinh.dathu = 0 AND" +
                "           chidinh.mabn = :mabn AND" +
                "           chidinh.makb = :makb AND" +
                "           chidinh.xoa = 0 AND" +
                "           chidinh.ngaykcb::date = :ngaykcb::date AND" +
                "           chidinh.thangkt = :thangkt AND" +
                "           chidinh.namkt = :namkt)";
            object[,] param = new object[,]{  { "mabn", mabn }, 
                                                { "makb", makb }, 
                                                { "ngaykcb", ngaykcb },
                                                { "thangkt", thangkt },
                                                { "namkt", namkt }};
            bool exist = false;
            try
            {
                exist = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) { throw ex; }
            return exist;
        }

        /// <summary>
        /// Same as above, but for unpaid lab tests that the catalogue marks as not insured.
        /// </summary>
        public bool CheckXetNghiemKhongThanhBHYT(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt)
        {
            // cls.bhyt = 0 reads the coverage flag of the catalogue test, not the order's own bhyt
            // flag that CheckBHYTKhongThanh uses.
            string strsql =
                " SELECT EXISTS" +
                "( " +
                "    SELECT chidinh.*" +
                "    FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "           ON chidinh.macls = cls.macls" +
                "           LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong" +
                "           ON chidinh.madt = doituong.madt" +
                "    WHERE 	cls.kho = 'XN' AND" +
                "           doituong.bhyt IN (1,2) AND" +
                "           cls.bhyt = 0 AND" +
                "           chidinh.dathu = 0 AND" +
                "           chidinh.xoa = 0 AND" +
                "           chidinh.mabn = :mabn AND" +
                "           chidinh.makb = :makb AND" +
                "           chidinh.ngaykcb::date = :ngaykcb::date AND" +
                "           chidinh.thangkt = :thangkt AND" +
                "           chidinh.namkt = :namkt)";
            object[,] param = new object[,]{  { "mabn", mabn }, 
                                                { "makb", makb }, 
                                                { "ngaykcb", ngaykcb },
                                                { "thangkt", thangkt },
                                                { "namkt", namkt }};
            bool exist = false;
            try
            {
                exist = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) 
            {
                throw ex; 
            }
            return exist;
        }

        /// <summary>
        /// Vital signs come from the outpatient exam when there is no record code, or when the code
        /// starts with "N" and bant is 1. Otherwise they come from the inpatient treatment note
        /// linked by iddienbien.
        /// </summary>
        public DataTable GetChiSoSinhHieu(string mabn, string makb,string maba,string macls, DateTime ngaykcb,int bant)
        {
            dt = new DataTable();
            // Outpatient path: khambenh is joined on visit and room, so the vitals come from the
            // exam in the room that placed the order. With no exam, the LEFT JOIN still returns
            // one row of nulls. Two exams with different values give two rows.
            string strsqlkb =
                " SELECT   " +
                "   DISTINCT kb.huyetap,kb.mach,kb.nhiptho,kb.chieucao,kb.cannang,kb.nhietdo " +
                " FROM     " +
                "   current.chidinhcls ls" +
                "   LEFT JOIN current.khambenh kb ON ls.mabn = kb.mabn AND ls.makb = kb.makb AND ls.maphong = kb.maphong " +
                " WHERE " +
                " ls.mabn = :mabn AND" +
                " ls.makb = :makb AND" +
                " ls.ngaykcb = :ngaykcb AND" +
                " ls.macls = :macls AND" + 
                " COALESCE(ls.xoa,0) = 0 ";

            // Inpatient path: the treatment note matched by mabn, makb, maba and iddienbien. An
            // order with no iddienbien finds no note and returns one row of nulls.
            string strsqlqtdt =
                " SELECT   " +
                "   DISTINCT qt.huyetap,qt.mach,qt.nhiptho,qt.chieucao,qt.cannang,qt.nhietdo " +
                " FROM     " +
                "   current.chidinhcls ls" +
                "   LEFT JOIN current.qtdieutri qt ON ls.mabn = qt.mabn AND ls.makb = qt.makb AND ls.maba = qt.maba AND ls.iddienbien = qt.iddienbien " +
                " WHERE " +
                "   ls.mabn = :mabn AND" +
                "   ls.makb = :makb AND" +
                "   ls.ngaykcb = :ngaykcb AND" +
                "   ls.macls = :macls AND" +
                "   COALESCE(ls.xoa,0) = 0 ";
            
            object[,] param = new object[,] { { "mabn", mabn }, 
                                              { "makb", makb }, 
                                              { "ngaykcb", ngaykcb }, 
                                              { "macls", macls } };
            try
            {
                // maba must not be null, because Trim is called on it. A whitespace-only code
                // counts as empty and takes the outpatient path.
                if (!maba.Trim().Equals(""))
                {
                    // Example: maba "N12" with bant 1 reads khambenh, "N12" with bant 0 reads
                    // qtdieutri, and a code not starting with "N" always reads qtdieutri.
                    if (maba.StartsWith("N") && bant == 1)
                    {
                        dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,
                            strsqlkb, CreateParameters.ParamArray(param));
                    }
                    else
                    {
                        dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,
                            strsqlqtdt, CreateParameters.ParamArray(param));
                    }
                }
                else
                {
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,
                        strsqlkb, CreateParameters.ParamArray(param));
                }
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Order header for printing. One hospital code gets the catalogue explanation and the
        /// sub-name appended to the test name.
        /// </summary>
        public DataTable GetData(string mabn, string makb, DateTime ngaychidinh, string macls)
        {
            string stencls = "cls.tencls";
            if(mabvbh.Trim().Equals("87014"))
            {
                // Example: test name X, explanation Y and sub-name Z give "X (Y) - Z". Without an
                // explanation the result is "X - Z", and with neither it is just "X".
                stencls = 
                    "          CASE WHEN COALESCE(cls.diengiaicls, '') = '' THEN cls.tencls ELSE cls.tencls || ' (' || cls.diengiaicls || ')' END " +
                    "          || CASE WHEN COALESCE(chidinh.tenclsphu,'') != '' THEN ' - ' || chidinh.tenclsphu ELSE '' END " +
                    "          AS tencls ";
            }

            // maphong comes from the order for outpatients (noitru 0) and from buong for other
            // orders. mathe is the card number and registration hospital joined by "-". For
            // outpatients it is "" when no hospital is set. For inpatients it comes from ttcon
            // when macon is set, otherwise from the inpatient record with namvien 1.
            dt = new DataTable();
            // trieuchung takes the treatment-note progress (qtdieutri.dienbien) when the
            // registration's maba starts with "N" and the order's bant is 0, and otherwise the
            // exam reason from khambenh. The hb subquery narrows khambenh to this visit before
            // joining on department and room.
            string strsql =
                " SELECT   chidinh.sogiuong," +
                "           CASE WHEN COALESCE(chidinh.kqcdoanp,'') != '' THEN chidinh.kqcdoan || '; ' || chidinh.kqcdoanp ELSE chidinh.kqcdoan END AS kqcdoan," +
                "           chidinh.maba,chidinh.manv," + stencls + ",donvi.tendv," +
                "           (CASE WHEN chidinh.noitru = 0 THEN chidinh.maphong ELSE chidinh.buong END) AS maphong," +
                "          (bacsi.holot || ' ' || bacsi.ten) AS tennv,dt.bhyt," +
                "           (" +
                "              CASE WHEN chidinh.noitru=0 THEN " +
                "                   CASE WHEN COALESCE(dk.mabvdk,'') != '' THEN COALESCE(dk.mathe,'') || '-' || dk.mabvdk ELSE '' END" +
                "               ELSE" +
                "                   CASE WHEN COALESCE(chidinh.macon,'') != '' THEN COALESCE(ttcon.mathe,'') || '-' || ttcon.mabvdk" + 
                "                       ELSE COALESCE(nt.mathe,'') || '-' || nt.mabvdk END" +
                "               END" +
                "           ) AS mathe," +
                "           CASE WHEN SUBSTRING(COALESCE(dk.maba,''),1,1) = 'N' AND COALESCE(chidinh.bant,0) = 0 THEN COALESCE(qt.dienbien,'') ELSE COALESCE(hb.lydo,'') END AS trieuchung," +
                "           COALESCE(chidinh.bant,0) AS bant" +
                " FROM     " + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN current.qtdieutri qt ON chidinh.mabn = qt.mabn AND chidinh.maba = qt.maba AND COALESCE(chidinh.iddienbien,'') = qt.iddienbien" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "           LEFT JOIN " + ClsTableName.DmDoiTuong + " dt ON chidinh.madt = dt.madt" +
                "           LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv" +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsi ON chidinh.manv = bacsi.manv" +
                "           LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "           LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON chidinh.mabn = nt.mabn AND chidinh.makb = nt.makb AND nt.xoa = 0 AND COALESCE(nt.namvien,0) = 1" +
                "           LEFT JOIN " + ClsTableName.TTCon + " ttcon ON chidinh.mabn = ttcon.mabnme AND chidinh.macon = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0" +
                "           LEFT JOIN " +
                "           (" +
                "               SELECT mabn,makb,madv,maphong,lydo" +
                "               FROM current.khambenh" +
                "               WHERE   mabn = :mabn AND" +
                "                       makb = :makb" +
                "           ) hb ON chidinh.mabn = hb.mabn AND chidinh.makb = hb.makb AND chidinh.madv = hb.madv AND chidinh.maphong = hb.maphong" +
                " WHERE    chidinh.mabn = :mabn AND" +
                "           chidinh.makb = :makb AND" +
                "           chidinh.macls = :macls AND" +
                "           chidinh.ngaykcb = :ngaykcb AND" +
                "           chidinh.xoa = 0 ";
            // ngaychidinh binds to :ngaykcb, so it must equal the order's stored timestamp
            // exactly.
            object[,] param = new object[,] { { "mabn", mabn }, 
                                              { "makb", makb }, 
                                              { "macls", macls }, 
                                              { "ngaykcb", ngaychidinh } };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }
        #endregion

        #region Báo cáo
        /// <summary>
        /// Counts imaging orders per department and type, split by patient category. Codes 0 to 3
        /// have their own columns, 4 is split by whether a health-check contract is set, and
        /// anything above 4 goes into "khac". loai 2 means all. Any other value is appended as a
        /// number filter on noitru.
        /// </summary>
        public DataTable GetLuotChiDinhKhoaHA(DateTime tungay, DateTime denngay, string thangkt, string namkt, int loai)
        {
            string loainoitru = "";
            if (loai != 2)
            {
                // The int is written into the SQL text directly. Example: loai 1 appends " AND
                // chidinh.noitru = 1". Any value other than 2 is compared with noitru as it is.
                loainoitru = " AND chidinh.noitru = " + loai.ToString();
            }
            // COUNT(makb) counts order rows, not distinct visits, because there is no DISTINCT. A
            // SUM over 1-or-null leaves a category column NULL, not 0, when no order falls into
            // it. Both the accounting month and year and the date range must match, and xoa = 0
            // without COALESCE skips NULL flags.
            string strsql =
                " SELECT 	madv,tendv,maloai,tenloai," +
                "           COUNT(makb) AS tongcong," +
                "           SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi," +
                "           SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt," +
                "           SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem," +
                "           SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd," +
                "           SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac " +
                " FROM      " +
                "           (" +
                "           SELECT 	chidinh.madv,donvi.tendv,cls.maloai,chidinh.makb," +
                "                   loaicls.tenloai,doituong.bhyt,dk.madvhd" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "                   LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai" +
                "                   LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv" +
                "                   LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "                   LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "           WHERE	cls.kho IN ('HA','CN') AND" +
                "                   chidinh.xoa = 0 AND" +
                "                   chidinh.thangkt = :thangkt AND" +
                "                   chidinh.namkt = :namkt AND" +
                "                   (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + loainoitru +
                "           ) ketqua" +
                " GROUP BY madv,tendv,maloai,tenloai" +
                " ORDER BY maloai,madv ";
            dt = new DataTable();
            try
            {
                object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt }, 
                                                    { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public DataTable GetLuotChiDinhPhongHA(DateTime tungay, DateTime denngay, string thangkt, string namkt, int loai)
        {
            string loainoitru = "";
            if (loai != 2)
            {
                loainoitru = " AND chidinh.noitru = " + loai.ToString();
            }
            // Same counts as the department report, with the room added. xoa here and in the
            // registration join use COALESCE, so NULL flags count as active. A missing room code
            // groups under "" with an empty name.
            string strsql =
                " SELECT 	madv,tendv,maloai,tenloai,maphong,tenphong," +
                "           COUNT(makb) AS tongcong," +
                "           SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi," +
                "           SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt," +
                "           SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem," +
                "           SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd," +
                "           SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac " +
                " FROM      " +
                "           (" +
                "           SELECT 	chidinh.madv,donvi.tendv,cls.maloai,chidinh.makb," +
                "                   loaicls.tenloai,doituong.bhyt,dk.madvhd,"+
                "                   COALESCE(chidinh.maphong,'') AS maphong,COALESCE(ph.tenphong,'') AS tenphong" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "                   LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai" +
                "                   LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv" +
                "                   LEFT JOIN " + ClsTableName.DmPhong + " ph ON COALESCE(chidinh.maphong,'') = ph.maphong" +
                "                   LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "                   LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND COALESCE(dk.xoa,0) = 0" +
                "           WHERE	cls.kho IN ('HA','CN') AND" +
                "                   COALESCE(chidinh.xoa,0) = 0 AND" +
                "                   chidinh.thangkt = :thangkt AND" +
                "                   chidinh.namkt = :namkt AND" +
                "                   (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + loainoitru +
                "           ) ketqua" +
                " GROUP BY madv,tendv,maloai,tenloai,maphong,tenphong" +
                " ORDER BY maloai,madv,maphong ";
            dt = new DataTable();
            try
            {
                object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt }, 
                                                    { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public DataTable GetLuotChiDinhCLSHA(DateTime tungay, DateTime denngay, int loai,string thangkt, string namkt,string madv)
        {
            string ssqlmadv = "";
            // An empty code or "00" means all departments. The madv parameter is still bound
            // either way.
            if (!madv.Equals("") && !madv.Equals("00"))
            {
                ssqlmadv = " AND chidinh.madv = :madv ";
            }
            string loainoitru = "";
            if (loai != 2)
            {
                loainoitru = " AND chidinh.noitru = " + loai.ToString();
            }
            // The dath column counts only orders in state 1, so states 2 and 3 are not counted as
            // performed. The query has no ORDER BY, so row order is up to the database.
            string strsql =
                " SELECT 	macls,tencls,maloai,tenloai," +
                "           COUNT(makb) AS tongcong," +
                "           SUM(CASE WHEN dath = 1 THEN 1 ELSE null END) AS dath," +
                "           SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi," +
                "           SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt," +
                "           SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem," +
                "           SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd," +
                "           SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac " +
                " FROM       " +
                "           (" +
                "           SELECT  chidinh.makb,chidinh.macls,cls.tencls," +
                "                   doituong.bhyt,cls.maloai,loaicls.tenloai,chidinh.ngaykcb,chidinh.dath,dk.madvhd" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "                   LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai" +
                "                   LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "           WHERE	chidinh.xoa = 0 AND" +
                "                   cls.kho IN ('HA','CN') AND" +
                "                   chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                   (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + loainoitru + ssqlmadv +
                "           ) ketqua" +
                " GROUP BY macls,tencls,maloai,tenloai ";
            dt = new DataTable();
            try
            {
                object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay }, 
                                                    { "thangkt", thangkt },
                                                    { "namkt", namkt },
                                                    { "madv", madv } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Per-order detail behind the per-test counts. Same filters: loai 2 means all, and "" or
        /// "00" means all departments.
        /// </summary>
        public DataTable ChiTietLuotChiDinhCLS(string macls, DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt, string madv)
        {
            string ssqlmadv = "";
            string loainoitru = "";
            if (loai != 2)
            {
                loainoitru = " AND ls.noitru = " + loai.ToString();
            }
            if (!madv.Equals("") && !madv.Equals("00"))
            {
                ssqlmadv = " AND ls.madv = :madv ";
            }
            string nguoi = objSystemAdapter.GetSystem("tuden", conn);
            nguoi = nguoi.Replace("'", "''");
            // dath comes back as a boolean that is true only for state 1. madvhd is "" when the
            // registration has no contract code. The self-referral label is written into the SQL
            // with its quotes doubled, so it appears as text in nvchidinh. The rows are not
            // sorted.
            string strsql =
                " SELECT  ls.mabn,ls.makb,ls.maba,COALESCE(ls.manv,'') AS manv," +
                "         (bn.holot || ' ' || bn.ten) AS hoten," +
                "         (CASE WHEN COALESCE(ls.manv,'') = '' THEN '" + nguoi + "' ELSE (nv.holot || ' ' || nv.ten) END) AS nvchidinh," +
                "         ls.madt,dt.bhyt,ls.ngaykcb,dt.tendt,dv.tendv," +
                "         (CASE WHEN ls.dath = 1 THEN true ELSE false END) AS dath,COALESCE(dk.madvhd,'') AS madvhd " +
                " FROM    " + ClsTableName.ChiDinhCLS + " ls" +
                "         LEFT JOIN " + ClsTableName.DmDoiTuong + " dt ON ls.madt = dt.madt" +
                "         LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON ls.mabn = bn.mabn" +
                "         LEFT JOIN " + ClsTableName.DmNhanVien + " nv ON ls.manv = nv.manv" +
                "         LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ls.madv = dv.madv" +
                "         LEFT JOIN " + ClsTableName.PsDangKy + " dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0" +
                " WHERE   ls.xoa = 0 AND" +
                "         ls.macls = :macls AND" +
                "         ls.thangkt = :thangkt AND ls.namkt = :namkt AND" +
                "         (ls.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + loainoitru + ssqlmadv;
            dt = new DataTable();
            try
            {
                object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay }, 
                                                    { "macls", macls }, 
                                                    { "thangkt", thangkt },
                                                    { "namkt", namkt },
                                                    { "madv", madv } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public DataTable GetLuotChiDinhBacSiHA(DateTime tungay, DateTime denngay, int loai,string thangkt, string namkt, string madv)
        {
            string ssqlmadv = "";
            if (!madv.Equals("") && !madv.Equals("00"))
            {
                ssqlmadv = " AND chidinh.madv = :madv ";
            }
            string nguoichidinh = objSystemAdapter.GetSystem("tuden", conn);
            nguoichidinh = nguoichidinh.Replace("'", "''");
            string loainoitru = "";
            if (loai != 2)
            {
                loainoitru = " AND chidinh.noitru = " + loai.ToString();
            }
            // Orders without a doctor code group under "--" and show the self-referral label, so
            // all of them land in one row per type.
            string strsql =
                " SELECT 	manv,hoten,maloai,tenloai," +
                "           COUNT(makb) AS tongcong," +
                "           SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi," +
                "           SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt," +
                "           SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem," +
                "           SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd," +
                "           SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac " +
                " FROM      " +
                "           (" +
                "           SELECT 	(CASE WHEN COALESCE(chidinh.manv,'') = '' THEN '--' ELSE chidinh.manv END) AS manv," +
                "                   (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN '" + nguoichidinh + "' ELSE nhanvien.holot || ' ' || nhanvien.ten END) AS hoten," +
                "                   cls.maloai,chidinh.makb,dk.madvhd," +
                "                   loaicls.tenloai,doituong.bhyt" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "                   LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai" +
                "                   LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON chidinh.manv = nhanvien.manv" +
                "                   LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "                   LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "           WHERE	cls.kho IN ('HA','CN') AND" +
                "                   chidinh.xoa = 0 AND" +
                "                   chidinh.thangkt = :thangkt AND" +
                "                   chidinh.namkt = :namkt AND" +
                "                   (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + loainoitru + ssqlmadv +
                "           ) ketqua" +
                " GROUP BY manv,hoten,maloai,tenloai" +
                " ORDER BY maloai,manv ";
            dt = new DataTable();
            try
            {
                object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt }, 
                                                    { "namkt", namkt },
                                                    { "madv", madv }  };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Lab revenue per doctor and test. soluot = sum(thanhtien) / dongia. Example: 300,000 at a
        /// unit price of 100,000 gives 3. dongia &gt; 0 keeps the division defined.
        /// </summary>
        public DataTable GetTienChiDinhXN(DateTime tungay, DateTime denngay, string thangkt, string namkt)
        {
            string nguoi = objSystemAdapter.GetSystem("tuden", conn);
            nguoi = nguoi.Replace("'", "''");
            // Orders without a doctor use the code "TD" here. Price is part of the grouping, so
            // one test at two prices gives two rows, each with its own soluot. Example: three
            // orders at 100,000 and one at 120,000 give rows with soluot 3 and 1. The excluded
            // types are TC, ST and DOM, so CV19 orders are included.
            string strsql =
                " SELECT 	chidinh.noitru,(CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'TD' ELSE chidinh.manv END) AS manv," +
                "           (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN '" + nguoi + "' ELSE nhanvien.holot || ' ' || nhanvien.ten END) AS bacsi," +
                "           chidinh.madt,doituong.tendt,chidinh.macls,cls.tencls,chidinh.dongia,cls.stt,cls.sttxn,loaicls.tenloai," +
                "           COALESCE(dk.madvhd,'') AS madvhd," +
                "          CASE WHEN chidinh.noitru = 0 THEN 'Ngoại trú' ELSE 'Nội trú' END AS snoitru," +
                "           CASE WHEN chidinh.dath = 1 THEN 'Đã thực hiện' ELSE 'Chưa thực hiện' END AS sdath," +
                "           CASE WHEN chidinh.dath = 1 THEN 1 ELSE 0 END AS dath," +
                "           sum(chidinh.thanhtien) AS thanhtien," +
                "           (sum(chidinh.thanhtien)/chidinh.dongia) AS soluot" +
                " FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "           LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai" +
                "           LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON chidinh.manv = nhanvien.manv" +
                "           LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                " WHERE 	cls.kho = 'XN' AND cls.maloai NOT IN ('TC','ST','DOM') AND" +
                "           chidinh.xoa = 0 AND" +
                "           chidinh.dongia > 0 AND" +
                "           (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) AND" +
                "           chidinh.thangkt = :thangkt AND" +
                "           chidinh.namkt = :namkt" +
                " GROUP BY chidinh.noitru,chidinh.dath," +
                "          (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'TD' ELSE chidinh.manv END),bacsi," +
                "           chidinh.madt,doituong.tendt,chidinh.macls,cls.tencls,chidinh.dongia,cls.stt,cls.sttxn,loaicls.tenloai,COALESCE(dk.madvhd,'')" +
                " ORDER BY (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'TD' ELSE chidinh.manv END),cls.stt,cls.sttxn ";
            dt = new DataTable();
            try
            {
                object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt }, 
                                                    { "namkt", namkt }  };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public DataTable GetBacSiChiDinhHA(string thangkt, string namkt)
        {
            dt = new DataTable();
            // Lookup list of doctors who ordered imaging in a month. The fixed label "Tự đến" with
            // code "TD" stands for orders without a doctor, while the revenue reports take their
            // label from the tuden setting.
            string strsql =
                " SELECT	DISTINCT " +
                "           (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'TD' ELSE chidinh.manv END) AS manv," +
                "           (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'Tự đến' ELSE (nhanvien.holot || ' ' || nhanvien.ten) END) AS hoten" +
                " FROM 	current.chidinhcls chidinh" +
                "           LEFT JOIN current.dmcls cls" +
                "           ON chidinh.macls = cls.macls" +
                "           LEFT JOIN current.dmnhanvien nhanvien" +
                "           ON chidinh.manv = nhanvien.manv" +
                " WHERE 	cls.kho IN ('HA','CN') AND" +
                "           chidinh.xoa = 0 AND" +
                "           chidinh.thangkt = :thangkt AND" +
                "           chidinh.namkt = :namkt ";
            try
            {
                object[,] param = new object[,] { { "thangkt", thangkt }, 
                                                  { "namkt", namkt }  };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public DataTable GetTienChiDinhHA(DateTime tungay, DateTime denngay, string thangkt, string namkt)
        {
            string nguoi = objSystemAdapter.GetSystem("tuden", conn);
            nguoi = nguoi.Replace("'", "''");
            // Same per-price grouping as the lab version, with maloai added and no type
            // exclusions. Rows are ordered by doctor code only.
            string strsql =
                " SELECT 	chidinh.noitru,(CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'TD' ELSE chidinh.manv END) AS manv," +
                "           (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN '" + nguoi + "' ELSE nhanvien.holot || ' ' || nhanvien.ten END) AS bacsi," +
                "           chidinh.madt,doituong.tendt,chidinh.macls,cls.tencls,chidinh.dongia,cls.maloai,COALESCE(dk.madvhd,'') AS madvhd," +
                "           CASE WHEN chidinh.noitru = 0 THEN 'Ngoại trú' ELSE 'Nội trú' END AS snoitru," +
                "           CASE WHEN chidinh.dath = 1 THEN 'Đã thực hiện' ELSE 'Chưa thực hiện' END AS sdath," +
                "           CASE WHEN chidinh.dath = 1 THEN 1 ELSE 0 END AS dath," +
                "           sum(chidinh.thanhtien) AS thanhtien," +
                "           (sum(chidinh.thanhtien)/chidinh.dongia) AS soluot" +
                " FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "           LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON chidinh.manv = nhanvien.manv" +
                "           LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                " WHERE 	cls.kho IN ('HA','CN') AND" +
                "           chidinh.xoa = 0 AND" +
                "           chidinh.dongia > 0 AND" +
                "           chidinh.thangkt = :thangkt AND" +
                "           chidinh.namkt = :namkt AND" +
                "           (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date)" +
                "   GROUP BY chidinh.noitru,chidinh.dath,(CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'TD' ELSE chidinh.manv END),bacsi," +
                "           chidinh.madt,doituong.tendt,chidinh.macls,cls.tencls,chidinh.dongia,cls.maloai,dk.madvhd" +
                "  ORDER BY (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'TD' ELSE chidinh.manv END) ";
            dt = new DataTable();
            try
            {
                object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt }, 
                                                    { "namkt", namkt }  };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Revenue by performer. kho "HA" attributes imaging by the examining doctor in pskhamha
        /// within the result date range. Any other value counts performed lab orders by the lab
        /// performer in psmotaxn.
        /// </summary>
        public DataTable GetTienCLS(DateTime tungay, DateTime denngay, string kho, string thangkt, string namkt)
        {
            dt = new DataTable();
            string strsqlxn = "";

            if (kho.Equals("HA"))
            {
                // SELECT DISTINCT * on pskhamha removes identical result rows before the join, so
                // a result saved twice with the same values counts once. The money comes from the
                // linked active order. A result whose order is deleted or missing contributes NULL
                // amounts, which SUM skips. soluot adds up soluong, not a row count.
                strsqlxn =
                " SELECT   noitru," +
                "          CASE WHEN noitru = 0 THEN 'Ngoại trú' ELSE 'Nội trú' END AS snoitru,maloai,COALESCE(madvhd,'') AS madvhd," +
                "           manv,ketqua.madv,dv.tendv,ketqua.madt,doituong.tendt,bacsi,ketqua.macls,tencls,dongia,sum(thanhtien) AS thanhtien,sum(soluong) AS soluot" +
                " FROM       " +
                "            (" +
                "            SELECT     chidinh.noitru,khamha.manv,(nhanvien.holot || ' ' || nhanvien.ten) AS bacsi," +
                "                       chidinh.macls,cls.tencls,chidinh.dongia,chidinh.soluong,chidinh.thanhtien,chidinh.madt,chidinh.madv,cls.maloai,dk.madvhd" +
                "            FROM 	(" +
                "                       SELECT DISTINCT *" +
                "                       FROM " + ClsTableName.PsKhamHA +
                "                  ) khamha" +
                "                       LEFT JOIN " + ClsTableName.DmCLS + " cls ON khamha.macls = cls.macls" +
                "                       LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON khamha.manv = nhanvien.manv" +
                "                       LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh" +
                "                       ON	khamha.mabn = chidinh.mabn AND" +
                "                           khamha.makb = chidinh.makb AND" +
                "                           khamha.ngaykcb = chidinh.ngaykcb AND" +
                "                           khamha.macls = chidinh.macls AND" +
                "                           chidinh.xoa = 0" +
                "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "            WHERE 	(khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) AND" +
                "                   khamha.thangkt = :thangkt AND" +
                "                   khamha.namkt = :namkt" +
                "       ) ketqua" +
                "       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON ketqua.madt = doituong.madt" +
                "       LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ketqua.madv = dv.madv" +
                " GROUP BY noitru,maloai,manv,ketqua.madv,dv.tendv,ketqua.madt,doituong.tendt,bacsi,ketqua.macls,tencls,dongia,madvhd" +
                " ORDER BY manv,macls";
            }
            else
            {
                // Lab branch: the result record psmotaxn is joined on the order key and the
                // ordering doctor, and its performer (nvthuchien) gets the credit. Because
                // motaxn's date, month and year sit in WHERE, orders without a result row are
                // excluded. The nested LEFT JOIN attaches the type to the test before the test
                // joins the order. Sex-specific tests get " (nữ)" or " (nam)" appended.
                strsqlxn =
                " SELECT   CASE WHEN noitru = 0 THEN 'Ngoại trú' ELSE 'Nội trú' END AS snoitru,COALESCE(madvhd,'') AS madvhd,"+
                "           noitru,manv,ketqua.madt,doituong.tendt,bacsi,ketqua.macls,tencls,dongia,ketqua.tenloai,sum(thanhtien) AS thanhtien,sum(soluong) AS soluot" +
                " FROM       " +
                "            (" +
                "           SELECT 	chidinh.noitru,motaxn.nvthuchien AS manv,(nhanvien.holot || ' ' || nhanvien.ten) AS bacsi,loaicls.tenloai," +
                "                   CASE" +
                "                       WHEN cls.gioitinh = 0 THEN cls.tencls || ' (nữ)'" +
                "                       WHEN cls.gioitinh = 1 THEN cls.tencls || ' (nam)'" +
                "                       ELSE cls.tencls" +
                "                   END AS tencls," +
                "                   chidinh.macls,chidinh.dongia,chidinh.soluong,chidinh.thanhtien,chidinh.madt,dk.madvhd" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "                       LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls" +
                "                       ON cls.maloai = loaicls.maloai" +
                "                   ON chidinh.macls = cls.macls" +
                "                   LEFT JOIN " + ClsTableName.PsMoTaXN + " motaxn" +
                "                   ON	chidinh.mabn = motaxn.mabn AND" +
                "                       chidinh.makb = motaxn.makb AND" +                    
                "                       chidinh.ngaykcb = motaxn.ngaykcb AND" +
                "                       chidinh.macls = motaxn.macls AND" +
                "                       COALESCE(chidinh.manv,'') = COALESCE(motaxn.manv,'')" +
                "                   LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON motaxn.nvthuchien = nhanvien.manv" +
                "                   LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "           WHERE 	chidinh.dath = 1 AND" +
                "                   cls.kho = 'XN' AND cls.maloai NOT IN ('TC','ST','DOM') AND" +
                "                   chidinh.xoa = 0 AND" +
                "                   chidinh.thanhtien > 0 AND" +
                "                   (motaxn.ngayxn::date BETWEEN :tungay::date AND :denngay::date) AND" +
                "                   motaxn.thangkt = :thangkt AND" +
                "                   motaxn.namkt = :namkt" +
                "       ) ketqua" +
                "       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong" +
                "       ON ketqua.madt = doituong.madt" +
                " GROUP BY noitru,manv,ketqua.madt,doituong.tendt,bacsi,ketqua.macls,tencls,dongia,ketqua.tenloai,madvhd" +
                " ORDER BY manv,macls";
            }


            try
            {
                // All four values bind in both branches, and each SQL string uses all four.
                object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt }, 
                                                    { "namkt", namkt }  };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlxn,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }


        /// <summary>
        /// Same as GetTienCLS, but imaging is read from the performed fields stored on the order
        /// itself (manv_th, ngayth, thangkt_th).
        /// </summary>
        public DataTable GetTienCLS4(DateTime tungay, DateTime denngay, string kho, string thangkt, string namkt)
        {
            dt = new DataTable();
            string strsqlxn = "";

            if (kho.Equals("HA"))
            {
                // No result table is needed here. Any active order whose ngayth falls in range and
                // whose thangkt_th and namkt_th match counts, and manv_th, which UpdateHA fills,
                // gets the credit. Orders never performed have no ngayth and drop out.
                strsqlxn =
                " SELECT   noitru," +
                "          CASE WHEN noitru = 0 THEN 'Ngoại trú' ELSE 'Nội trú' END AS snoitru,maloai,COALESCE(madvhd,'') AS madvhd," +
                "           manv,ketqua.madv,dv.tendv,ketqua.madt,doituong.tendt,bacsi,ketqua.macls,tencls,dongia,sum(thanhtien) AS thanhtien,sum(soluong) AS soluot" +
                " FROM       " +
                "            (" +
                "            SELECT     ls.noitru,ls.manv_th AS manv,(nhanvien.holot || ' ' || nhanvien.ten) AS bacsi," +
                "                       ls.macls,cls.tencls,ls.dongia,ls.soluong,ls.thanhtien,ls.madt,ls.madv,cls.maloai,dk.madvhd" +
                "            FROM       " + ClsTableName.ChiDinhCLS + " ls" +
                "                       LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls" +
                "                       LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON ls.manv_th = nhanvien.manv" +
                "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0" +
                "            WHERE 	(ls.ngayth::date BETWEEN :tungay::date AND :denngay::date) AND" +
                "                   COALESCE(ls.xoa,0) = 0 AND" +
                "                   ls.thangkt_th = :thangkt AND" +
                "                   ls.namkt_th = :namkt" +
                "       ) ketqua" +
                "       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong" +
                "       ON ketqua.madt = doituong.madt" +
                "       LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ketqua.madv = dv.madv" +
                " GROUP BY noitru,maloai,manv,ketqua.madv,dv.tendv,ketqua.madt,doituong.tendt,bacsi,ketqua.macls,tencls,dongia,madvhd" +
                " ORDER BY manv,macls";
            }
            else
            {
                // Identical to the lab branch of GetTienCLS.
                strsqlxn =
                " SELECT   CASE WHEN noitru = 0 THEN 'Ngoại trú' ELSE 'Nội trú' END AS snoitru,COALESCE(madvhd,'') AS madvhd," +
                "           noitru,manv,ketqua.madt,doituong.tendt,bacsi,ketqua.macls,tencls,dongia,ketqua.tenloai,sum(thanhtien) AS thanhtien,sum(soluong) AS soluot" +
                " FROM       " +
                "            (" +
                "           SELECT 	chidinh.noitru,motaxn.nvthuchien AS manv,(nhanvien.holot || ' ' || nhanvien.ten) AS bacsi,loaicls.tenloai," +
                "                   CASE" +
                "                       WHEN cls.gioitinh = 0 THEN cls.tencls || ' (nữ)'" +
                "                       WHEN cls.gioitinh = 1 THEN cls.tencls || ' (nam)'" +
                "                       ELSE cls.tencls" +
                "                   END AS tencls," +
                "                   chidinh.macls,chidinh.dongia,chidinh.soluong,chidinh.thanhtien,chidinh.madt,dk.madvhd" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "                       LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls" +
                "                       ON cls.maloai = loaicls.maloai" +
                "                   ON chidinh.macls = cls.macls" +
                "                   LEFT JOIN " + ClsTableName.PsMoTaXN + " motaxn" +
                "                   ON	chidinh.mabn = motaxn.mabn AND" +
                "                       chidinh.makb = motaxn.makb AND" +                    
                "                       chidinh.ngaykcb = motaxn.ngaykcb AND" +
                "                       chidinh.macls = motaxn.macls AND" +
                "                       COALESCE(chidinh.manv,'') = COALESCE(motaxn.manv,'')" +
                "                   LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON motaxn.nvthuchien = nhanvien.manv" +
                "                   LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "           WHERE 	chidinh.dath = 1 AND" +
                "                   cls.kho = 'XN' AND cls.maloai NOT IN ('TC','ST','DOM') AND" +
                "                   chidinh.xoa = 0 AND" +
                "                   chidinh.thanhtien > 0 AND" +
                "                   (motaxn.ngayxn::date BETWEEN :tungay::date AND :denngay::date) AND" +
                "                   motaxn.thangkt = :thangkt AND" +
                "                   motaxn.namkt = :namkt" +
                "       ) ketqua" +
                "       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong" +
                "       ON ketqua.madt = doituong.madt" +
                " GROUP BY noitru,manv,ketqua.madt,doituong.tendt,bacsi,ketqua.macls,tencls,dongia,ketqua.tenloai,madvhd" +
                " ORDER BY manv,macls";
            }


            try
            {
                object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt }, 
                                                    { "namkt", namkt }  };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsqlxn,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Uninsured, performed, unpaid lab orders with a non-zero amount, across all months. The
        /// ten column shows the visit or record code, name, sex, birth year and date.
        /// </summary>
        public DataTable GetBenhNhanChuaThuVPLoadGrid(string thangkt, string namkt)
        {
            dt = new DataTable();
            // The comma-joined catalogue tables are inner joins, so every test, type and category
            // row must exist. Example ten for an outpatient: "MaKB: " plus the visit code, then
            // full name, sex, birth year and order date as dd/MM/yyyy, separated by " - ". Rows
            // are sorted by patient, order time and catalogue position.
            string strsql =
                " SELECT 	(chuathuphi.ma || ' - ' ||" +
                "           (benhnhan.holot || ' ' || benhnhan.ten) || ' - ' ||" +
                "           (CASE WHEN benhnhan.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END) || ' - ' ||" +
                "           to_char(benhnhan.ngaysinh,'YYYY') || ' - ' ||" +
                "           to_char(chuathuphi.ngaykcb,'dd/MM/yyyy')) AS ten," +
                "           chuathuphi.macls,chuathuphi.tencls," +
                "           chuathuphi.thanhtien,chuathuphi.tendv,chuathuphi.ngaykcb " +
                " FROM           " +
                "           (" +
                "           SELECT 	(CASE WHEN chidinh.noitru = 0 THEN 'MaKB: ' || chidinh.makb ELSE 'MaBA: ' || chidinh.maba END) AS ma," +
                "                   chidinh.mabn,chidinh.ngaykcb," +
                "                   chidinh.macls,cls.tencls,cls.stt,cls.sttxn," +
                "                   chidinh.thanhtien,donvi.tendv" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmDonVi + " donvi" +
                "                   ON chidinh.madv = donvi.madv," +
                "                   " + ClsTableName.DmCLS + " cls," +
                "                   " + ClsTableName.DmLoaiCLS + " loaicls," +
                "                   " + ClsTableName.DmDoiTuong + " doituong" +
                "           WHERE 	chidinh.macls = cls.macls AND" +
                "                   cls.maloai = loaicls.maloai AND" +
                "                   loaicls.kho = 'XN' AND" +
                "                   chidinh.madt = doituong.madt AND" +
                "                   doituong.bhyt = 0 AND" +
                "                   chidinh.dath = 1 AND chidinh.dathu = 0 AND" +
                "                   chidinh.xoa = 0 AND chidinh.thanhtien!= 0" +
                "           ) chuathuphi," +
                "           " + ClsTableName.DmBenhNhan + " benhnhan" +
                " WHERE chuathuphi.mabn = benhnhan.mabn" +
                " ORDER BY chuathuphi.mabn,chuathuphi.ngaykcb,chuathuphi.stt,chuathuphi.sttxn";

            object[,] param = new object[,] { { "thangkt", thangkt }, 
                                              { "namkt", namkt }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql);
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public DataTable GetBenhNhanChuaThuVP(string thangkt, string namkt)
        {
            dt = new DataTable();
            // Same rows as the grid version, but with separate columns. The column named mabn
            // carries ma, which is makb for outpatients and maba for other orders.
            string strsql =
                " SELECT 	chuathuphi.ma AS mabn," +
                "           (benhnhan.holot || ' ' || benhnhan.ten) AS hoten," +
                "           (CASE WHEN benhnhan.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END) AS gioitinh," +
                "           to_char(benhnhan.ngaysinh,'YYYY') AS namsinh," +
                "           chuathuphi.ngaykcb,chuathuphi.macls,chuathuphi.tencls," +
                "           chuathuphi.thanhtien,chuathuphi.tendv " +
                " FROM           " +
                "           (" +
                "           SELECT 	(CASE WHEN chidinh.noitru = 0 THEN chidinh.makb ELSE chidinh.maba END) AS ma," +
                "                   chidinh.mabn,chidinh.makb,chidinh.ngaykcb," +
                "                   chidinh.macls,cls.tencls,cls.stt,cls.sttxn," +
                "                   chidinh.thanhtien,donvi.tendv" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmDonVi + " donvi" +
                "                   ON chidinh.madv = donvi.madv," +
                "                   " + ClsTableName.DmCLS + " cls," +
                "                   " + ClsTableName.DmLoaiCLS + " loaicls," +
                "                   " + ClsTableName.DmDoiTuong + " doituong" +
                "           WHERE 	chidinh.macls = cls.macls AND" +
                "                   cls.maloai = loaicls.maloai AND" +
                "                   loaicls.kho = 'XN' AND" +
                "                   chidinh.madt = doituong.madt AND" +
                "                   doituong.bhyt = 0 AND" +
                "                   chidinh.dath = 1 AND chidinh.dathu = 0 AND" +
                "                   chidinh.xoa = 0 AND chidinh.thanhtien!= 0" +
                "           ) chuathuphi," +
                "           " + ClsTableName.DmBenhNhan + " benhnhan" +
                " WHERE chuathuphi.mabn = benhnhan.mabn" +
                " ORDER BY chuathuphi.mabn,chuathuphi.ngaykcb,chuathuphi.stt,chuathuphi.sttxn";

            object[,] param = new object[,] { { "thangkt", thangkt }, 
                                              { "namkt", namkt }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Past imaging results of the patient, limited to tests configured for this department,
        /// room and machine.
        /// </summary>
        public DataTable GetTienSuCLS(string mabn, string tenmay, string madv, string maphong)
        {
            dt = new DataTable();
            // ma joins the visit code and the order date as DD/MM/YYYY into one key string. The
            // kho test sits in the ON clause, so a configured test outside HA and CN still
            // appears, only without a name. There is no date or state filter, so the whole history
            // of those tests comes back unsorted.
            string strsql =
                " SELECT 	(khamha.makb || to_char(khamha.ngaykcb,'DD/MM/YYYY')) AS ma," +
                "           khamha.mabn,khamha.makb,khamha.macls," +
                "           to_char(khamha.ngaykcb,'DD/MM/YYYY') AS ngaychidinh," +
                "           khamha.ngaykcb,khamha.ngaycd,khamha.ketluan_plaintext AS ketluan," +
                "           cls.tencls,(bacsi.holot || ' ' || bacsi.ten) AS tenbs" +
                " FROM 	" + ClsTableName.PsKhamHA + " khamha" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "           ON 	khamha.macls = cls.macls AND" +
                "               cls.kho IN ('HA','CN')" +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsi" +
                "           ON khamha.manv = bacsi.manv" +
                " WHERE 	khamha.mabn = :mabn AND" +
                "           khamha.macls IN" +
                "           (" +
                "               SELECT macls FROM " + ClsTableName.CauHinhCLS +
                "              WHERE   madv = :madv AND" +
                "                       maphong = :maphong AND" +
                "                       tenmay = :tenmay" +
                "           )";

            object[,] param = new object[,] { { "tenmay", tenmay }, 
                                              { "madv", madv }, 
                                              { "maphong", maphong }, 
                                              { "mabn", mabn } };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public DataTable GetTienSuCLS4(string mabn, string tenmay, string madv, string maphong)
        {
            dt = new DataTable();
            // Reads from the order table: ngayth stands in for ngaycd, and manv_th picks the
            // doctor. xoa is not filtered, so deleted orders and orders never performed are listed
            // too, with whatever ketluan_plaintext holds.
            string strsql =
                " SELECT 	(ls.makb || to_char(ls.ngaykcb,'DD/MM/YYYY')) AS ma," +
                "           ls.mabn,ls.makb,ls.macls," +
                "           to_char(ls.ngaykcb,'DD/MM/YYYY') AS ngaychidinh," +
                "           ls.ngaykcb,ls.ngayth AS ngaycd,ls.ketluan_plaintext AS ketluan," +
                "           cls.tencls,(bacsi.holot || ' ' || bacsi.ten) AS tenbs" +
                " FROM 	" + ClsTableName.ChiDinhCLS + " ls" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls AND cls.kho IN ('HA','CN')" +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsi ON COALESCE(ls.manv_th,'') = bacsi.manv" +
                " WHERE 	ls.mabn = :mabn AND" +
                "           ls.macls IN" +
                "           (" +
                "               SELECT macls FROM " + ClsTableName.CauHinhCLS +
                "              WHERE   madv = :madv AND" +
                "                       maphong = :maphong AND" +
                "                       tenmay = :tenmay" +
                "           )";

            object[,] param = new object[,] { { "tenmay", tenmay }, 
                                              { "madv", madv }, 
                                              { "maphong", maphong }, 
                                              { "mabn", mabn } };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Orders currently in progress (dath 3) today for tests configured to this machine,
        /// department and room.
        /// </summary>
        public DataTable GetDangThucHien(string tenmay, string madv, string maphong, DateTime ngaylv)
        {
            dt = new DataTable();
            // Only tests configured for this machine, department and room combination are
            // considered, and the order's own makl is not checked. Orders are matched to the
            // working day by date only.
            string strsql =
                " SELECT 	chidinh.mabn,chidinh.makb,benhnhan.holot,benhnhan.ten,benhnhan.ngaysinh," +
                "           (CASE WHEN benhnhan.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END) AS gioitinh," +
                "           chidinh.macls,cls.tencls,chidinh.ngaykcb" +
                " FROM	    " + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "           ON chidinh.macls = cls.macls" +
                "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan" +
                "           ON chidinh.mabn = benhnhan.mabn" +
                " WHERE	chidinh.xoa = 0 AND" +
                "           cls.kho IN ('HA','CN') AND" +
                "           chidinh.ngaykcb::date = :ngaylv::date AND" +
                "           chidinh.macls IN (" +
                "                               SELECT  macls FROM " + ClsTableName.CauHinhCLS +
                "                              WHERE   tenmay = :tenmay AND" +
                "                                       madv = :madv AND" +
                "                                       maphong = :maphong" +
                "                            ) AND" +
                "           chidinh.dath = 3 ";

            object[,] param = new object[,] {  { "ngaylv", ngaylv },
                                                { "tenmay", tenmay }, 
                                                { "madv", madv }, 
                                                { "maphong", maphong } };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Per-doctor lab visit counts. DISTINCT counts each patient, visit and time once, not once
        /// per test. The category and type breakdowns are joined on the doctor code.
        /// </summary>
        public DataTable GetLuotBacSiChiDinh(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt)
        {
            string loainoitru = "";
            if (loai != 2)
            {
                loainoitru = " AND chidinh.noitru = " + loai.ToString();
            }

            dt = new DataTable();
            // tong counts distinct visit and time units per doctor, phandau splits the same units
            // by category, and phansau splits them by type, with GU and KH sharing the kh column.
            // A visit with HH and SH orders adds 1 to tongcong but 1 each to hh and sh. The code
            // comes from the staff catalogue join, so an order whose manv has no dmnhanvien row is
            // grouped as "TD".
            string strsql =
                " SELECT	tong.manv,tong.bacsi,tong.tongcong," +
                "           phandau.thuphi,phandau.bhyt,phandau.treem,phandau.mienphi,phandau.ksk,phandau.ksk_hd,phandau.khac," +
                "           phansau.hh,phansau.sh,phansau.nt,phansau.ht,phansau.md,phansau.vs1,phansau.kh" +
                " FROM     " +
                "       (" +
                "       SELECT	manv,bacsi,COUNT(makb) AS tongcong" +
                "       FROM	" +
                "               (" +
                "               SELECT	DISTINCT" +
                "                       (CASE WHEN COALESCE(nhanvien.manv,'') = '' THEN 'TD' ELSE nhanvien.manv END) AS manv," +
                "                       (CASE WHEN COALESCE(nhanvien.manv,'') = '' THEN 'Bệnh nhân tự đến' ELSE (nhanvien.holot || ' ' || nhanvien.ten) END) AS bacsi," +
                "                       chidinh.mabn,chidinh.makb," +
                "                       chidinh.ngaykcb" +
                "               FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                       LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien" +
                "                       ON chidinh.manv = nhanvien.manv," +
                "                       " + ClsTableName.DmCLS + " cls" +
                "               WHERE	chidinh.macls = cls.macls AND" +
                "                       cls.kho = 'XN' AND" +
                "                       chidinh.xoa = 0 AND" +
                "                       chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                       (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + loainoitru +
                "               ) luotchidinh" +
                "       GROUP BY manv,bacsi" +
                "       ) tong" +
                "       LEFT JOIN" +
                "       (" +
                "       SELECT	manv," +
                "               SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi," +
                "               SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt," +
                "               SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem," +
                "               SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi," +
                "               SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk," +
                "               SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS ksk_hd," +
                "               SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac" +
                "       FROM	" +
                "               (" +
                "               SELECT	DISTINCT" +
                "                       (CASE WHEN COALESCE(nhanvien.manv,'') = '' THEN 'TD' ELSE nhanvien.manv END) AS manv," +
                "                       doituong.bhyt,chidinh.mabn,chidinh.makb," +
                "                       chidinh.ngaykcb,COALESCE(dk.madvhd,'') AS madvhd" +
                "               FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                       LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON chidinh.manv = nhanvien.manv" +
                "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "                       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt," +
                "                       " + ClsTableName.DmCLS + " cls" +
                "               WHERE	chidinh.macls = cls.macls AND" +
                "                       cls.kho = 'XN' AND" +
                "                       chidinh.xoa = 0 AND" +
                "                       chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                       (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + loainoitru +
                "               ) luotchidinh" +
                "       GROUP BY manv" +
                "       ) phandau" +
                "       ON tong.manv = phandau.manv" +
                "       LEFT JOIN" +
                "       (" +
                "       SELECT	manv," +
                "               SUM(CASE WHEN maloai = 'HH' THEN 1 ELSE null END) AS hh," +
                "               SUM(CASE WHEN maloai = 'SH' THEN 1 ELSE null END) AS sh," +
                "               SUM(CASE WHEN maloai = 'NT' THEN 1 ELSE null END) AS nt," +
                "               SUM(CASE WHEN maloai = 'HT' THEN 1 ELSE null END) AS ht," +
                "               SUM(CASE WHEN maloai = 'MD' THEN 1 ELSE null END) AS md," +
                "               SUM(CASE WHEN maloai = 'VS1' THEN 1 ELSE null END) AS vs1," +
                "               SUM(CASE WHEN maloai = 'GU' OR maloai = 'KH' THEN 1 ELSE null END) AS kh" +
                "       FROM	" +
                "               (" +
                "               SELECT	DISTINCT" +
                "                       (CASE WHEN COALESCE(nhanvien.manv,'') = '' THEN 'TD' ELSE nhanvien.manv END) AS manv," +
                "                       chidinh.mabn,chidinh.makb," +
                "                       chidinh.ngaykcb,cls.maloai" +
                "               FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                       LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien" +
                "                       ON chidinh.manv = nhanvien.manv," +
                "                       " + ClsTableName.DmCLS + " cls" +
                "               WHERE	chidinh.macls = cls.macls AND" +
                "                       cls.kho = 'XN' AND" +
                "                       chidinh.xoa = 0 AND" +
                "                       chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                       (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + loainoitru +
                "               ) luotchidinh" +
                "       GROUP BY manv" +
                "       ) phansau" +
                "       ON tong.manv = phansau.manv ";

            object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt },
                                                    { "namkt", namkt }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public DataTable GetBacSiChiDinhXN(string thangkt, string namkt)
        {
            string nguoichidinh = objSystemAdapter.GetSystem("tuden", conn);
            nguoichidinh = nguoichidinh.Replace("'", "''");
            // Lab doctor lookup for a month. The code "TD" with the tuden label stands for orders
            // without a doctor, and the excluded types match GetTienChiDinhXN, so both use the
            // same set of doctor codes.
            string strsql =
                " SELECT 	DISTINCT (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'TD' ELSE chidinh.manv END) AS manv," +
                "           (CASE WHEN COALESCE(chidinh.manv,'') = '' THEN '" + nguoichidinh + "' ELSE nhanvien.holot || ' ' || nhanvien.ten END) AS hoten" +
                " FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "           ON chidinh.macls = cls.macls" +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien" +
                "           ON chidinh.manv = nhanvien.manv" +
                " WHERE 	cls.kho = 'XN' AND cls.maloai NOT IN ('TC','ST','DOM') AND" +
                "           chidinh.xoa = 0 AND" +
                "           chidinh.thangkt = :thangkt AND" +
                "           chidinh.namkt = :namkt ";
            dt = new DataTable();
            try
            {
                object[,] param = new object[,] { { "thangkt", thangkt }, 
                                                    { "namkt", namkt }  };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }
        #endregion

        #region Lấy mẫu test

        /// <summary>
        /// Stores the sampling status fields. khongngaylaymau clears the sampling time instead of
        /// setting it. Deleted rows are matched too.
        /// </summary>
        public void UpdateNongDoCon(string mabn, string makb, string macls, DateTime ngaykcb,
            string tinhtranglaymau, string tinhtrangmau, DateTime ngaygiolaymau, bool khongngaylaymau)
        {
            try
            {                
                // tinhtranglaymau and tinhtrangmau are stored as given. The TL reader later shows
                // them as the performer code and the result text, and the TC2 reader shows
                // tinhtranglaymau as the performer code.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string strsql = "";
                // When true, the sampling time is cleared and the ngaygiolaymau argument is
                // ignored.
                if (khongngaylaymau)
                {
                    strsql =
                    " UPDATE " + ClsTableName.ChiDinhCLS + " SET tinhtranglaymau=:tinhtranglaymau, tinhtrangmau = :tinhtrangmau, " +
                    "       ngaygiolaymau = null " +
                    " WHERE" +
                    "   mabn = :mabn AND" +
                    "   makb = :makb AND" +
                    "   macls = :macls AND" +
                    "   ngaykcb = :ngaykcb ";

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn },
                                                                { "makb", makb },
                                                                { "ngaykcb", ngaykcb },
                                                                { "macls", macls },
                                                                { "tinhtranglaymau", tinhtranglaymau }, 
                                                                { "tinhtrangmau", tinhtrangmau }}));
                }
                else
                {
                    // Same as the branch above, except that ngaygiolaymau is bound. Deleted rows
                    // match as well.
                    strsql =
                    " UPDATE " + ClsTableName.ChiDinhCLS + " SET tinhtranglaymau=:tinhtranglaymau, tinhtrangmau = :tinhtrangmau, " +
                    "       ngaygiolaymau = :ngaygiolaymau " +
                    " WHERE" +
                    "   mabn = :mabn AND" +
                    "   makb = :makb AND" +
                    "   macls = :macls AND" +
                    "   ngaykcb = :ngaykcb ";

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn },
                                                                { "makb", makb },
                                                                { "ngaykcb", ngaykcb },
                                                                { "macls", macls },
                                                                { "tinhtranglaymau", tinhtranglaymau }, 
                                                                { "tinhtrangmau", tinhtrangmau },
                                                                { "ngaygiolaymau", ngaygiolaymau }}));
                }
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Print data for one order. The self-referral text has quotes doubled and '[' removed
        /// before being embedded.
        /// </summary>
        public DataTable GetThongTinNongDoCon(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            string nguoichidinh = objSystemAdapter.GetSystem("tuden", conn);
            nguoichidinh = nguoichidinh.Replace("'", "''");
            // Example: the label "A[B" appears as "AB" in the result.
            nguoichidinh = nguoichidinh.Replace("[", "");
            dt = new DataTable();
            // COALESCE(ls.maba) has one argument, so it returns maba unchanged, NULL included.
            // There is no xoa filter, so a deleted order still returns its row. Age unit is
            // "tháng" for 2, "ngày" for 3 and "" otherwise. buong shows maphong when set,
            // otherwise buong.
            string strsql =
                " SELECT   ls.mabn,ls.makb,ls.macls,ls.ngaykcb,COALESCE(ls.maba) AS maba," +
                "           bn.holot,bn.ten,dk.tuoi,cls.tencls,ls.noitru," +
                "           (CASE" +
                "               WHEN dvttuoi = 2 THEN 'tháng'" +
                "               WHEN dvttuoi = 3 THEN 'ngày'" +
                "               ELSE ''" +
                "           END) AS dvtuoi,ls.tenmay,ls.kqcdoan,ls.manv," +
                "           CASE WHEN COALESCE(ls.manv,'') = '' THEN '" + nguoichidinh + "' ELSE (nv.holot || ' ' || nv.ten) END AS bacsi," +
                "           CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh,ls.tinhtrang," +
                "           (CASE WHEN COALESCE(ls.maphong,'') != '' THEN ls.maphong ELSE ls.buong END) AS buong," +
                "           ls.sogiuong AS giuong,bn.diachi,dv.tendv AS khoa,ls.thangkt,ls.namkt," +
                "           COALESCE(ls.tinhtranglaymau,'') AS tinhtranglaymau,COALESCE(ls.tinhtrangmau,'') AS tinhtrangmau,ls.ngaygiolaymau" +
                " FROM " + ClsTableName.ChiDinhCLS + " ls" +
                "    LEFT JOIN " + ClsTableName.PsDangKy + " dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0" +
                "    LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON ls.mabn = bn.mabn" +
                "    LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls" +
                "    LEFT JOIN " + ClsTableName.DmNhanVien + " nv ON ls.manv = nv.manv" +
                "    LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ls.madv = dv.madv" +
                " WHERE    ls.mabn = :mabn AND" +
                "           ls.makb = :makb AND" +
                "           ls.macls = :macls AND" +
                "           ls.ngaykcb = :ngaykcb ";

            object[,] param = new object[,] { { "mabn", mabn }, 
                                              { "makb", makb },
                                              { "macls", macls },
                                              { "ngaykcb", ngaykcb }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
                DataTable dtBaoCao = dt.Copy();
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Cervical-cell (type TC2) report data. The performer code is read from tinhtranglaymau,
        /// and the reading doctor and results from pstebaotucung2.
        /// </summary>
        public DataTable GetThongTinXetNghiemUngThuTeBaoTuCung(string mabn, string makb,
            DateTime ngaykcb, string macls)
        {
            string nguoichidinh = objSystemAdapter.GetSystem("tuden", conn);
            nguoichidinh = nguoichidinh.Replace("'", "''");
            nguoichidinh = nguoichidinh.Replace("[", "");
            dt = new DataTable();
            // ngaythuchien is giolaymau and ngaykq is the order's result time. Result fields
            // default to 0 or "" when no pstebaotucung2 row exists. ttcon is reached through the
            // inpatient record's mother-side keys, unlike GetData's join on macon. cls.maloai =
            // 'TC2' returns no rows for tests of any other type, and xoa is not filtered.
            string strsql =
                " SELECT	ls.mabn,ls.makb,ls.macls,ls.ngaykcb,COALESCE(ls.maba) AS maba," +
                "           bn.holot,bn.ten,dk.tuoi,cls.tencls,ls.noitru," +
                "           (CASE" +
                "               WHEN dvttuoi = 2 THEN 'tháng'" +
                "               WHEN dvttuoi = 3 THEN 'ngày'" +
                "               ELSE ''" +
                "           END) AS dvtuoi, ls.tenmay," +
                "           CASE WHEN COALESCE(ls.kqcdoanp, '') = '' THEN ls.kqcdoan ELSE ls.kqcdoan || '; ' || ls.kqcdoanp END AS kqcdoan," +
                "           ls.manv," +
                "           (" +
                "                 CASE WHEN ls.noitru = 0 THEN " +
                "                       CASE WHEN COALESCE(dk.mabvdk, '') != '' THEN COALESCE(dk.mathe, '') || '-' || dk.mabvdk ELSE '' END " +
                "                 ELSE " +
                "                     CASE WHEN COALESCE(ls.macon, '') != '' THEN COALESCE(ttcon.mathe, '') || '-' || ttcon.mabvdk " +
                "                        ELSE COALESCE(nt.mathe, '') || '-' || nt.mabvdk END " +
                "                     END " +
                "           ) AS mathe," +
                "           CASE WHEN COALESCE(ls.manv, '') = '' THEN '" + nguoichidinh + "' ELSE(nv.holot || ' ' || nv.ten) END AS bacsi, " +
                "           CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh,ls.tinhtrang," +
                "           (CASE WHEN COALESCE(ls.maphong, '') != '' THEN ls.maphong ELSE ls.buong END) AS buong," +
                "           ls.sogiuong AS giuong,bn.diachi,dv.tendv AS khoa,ls.thangkt,ls.namkt," +
                "           ls.giolaymau AS ngaythuchien, " +
                "           ls.ngaykq AS ngaykq, " +
                "           COALESCE(ls.tinhtranglaymau, '') AS manv_thuchien, " +
                "           CASE WHEN COALESCE(ls.tinhtranglaymau, '') = '' THEN '' ELSE (nv_th.holot || ' ' || nv_th.ten) END AS tennv_thuchien, " +
                "           CASE WHEN COALESCE(kq.manv_docketqua, '') = '' THEN '' ELSE (nv_kq.holot || ' ' || nv_kq.ten) END AS tennv_docketqua, " +
                "           CASE WHEN COALESCE(kq.manv_docketqua, '') = '' THEN '' ELSE kq.manv_docketqua END AS manv_docketqua, " +
                "           COALESCE(ls.dath,0) AS dath, " +
                "           COALESCE(kq.ketquamau,0) AS ketquamau, " +
                "           COALESCE(kq.ketqua,0) AS ketqua, " +
                "           COALESCE(kq.huongxutri,'') AS huongxutri, " +
                "           COALESCE(kq.taikhoan,'') AS taikhoan " +
                " FROM    current.chidinhcls ls" +
                "           LEFT JOIN current.psdangky dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0 " +
                "           LEFT JOIN current.bnnoitru nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND ls.maba = nt.maba AND COALESCE(nt.xoa,0) = 0 " +
                "           LEFT JOIN current.ttcon ttcon ON nt.mabn = ttcon.mabnme AND nt.makb = ttcon.makbme AND nt.maba = ttcon.mabame AND COALESCE(ttcon.xoa, 0) = 0 " +
                "           LEFT JOIN current.dmbenhnhan bn ON ls.mabn = bn.mabn " +
                "           LEFT JOIN current.dmcls cls ON ls.macls = cls.macls " +
                "           LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv " +
                "           LEFT JOIN current.dmnhanvien nv_th ON ls.tinhtranglaymau = nv_th.manv " +
                "           LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv " +
                "           LEFT JOIN current.pstebaotucung2 kq ON ls.mabn = kq.mabn AND ls.makb = kq.makb AND ls.macls = kq.macls AND ls.ngaykcb = kq.ngaykcb " +
                "           LEFT JOIN current.dmnhanvien nv_kq ON kq.manv_docketqua = nv_kq.manv " +
                " WHERE    ls.mabn = :mabn AND" +
                "           ls.makb = :makb AND" +
                "           ls.macls = :macls AND" +
                "           cls.maloai = 'TC2' AND" +
                "           ls.ngaykcb = :ngaykcb " +
                " ORDER BY cls.stt ";

            object[,] param = new object[,] { { "mabn", mabn }, 
                                              { "makb", makb },
                                              { "macls", macls },
                                              { "ngaykcb", ngaykcb }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
                DataTable dtBaoCao = dt.Copy();
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Psychological test (type TL) data. The result text is stored in tinhtrangmau and the
        /// performer in tinhtranglaymau.
        /// </summary>
        public DataTable GetThongTinTracNghiemTamLy(string mabn, string makb, DateTime ngaykcb)
        {
            string nguoichidinh = objSystemAdapter.GetSystem("tuden", conn);
            nguoichidinh = nguoichidinh.Replace("'", "''");
            nguoichidinh = nguoichidinh.Replace("[", "");
            dt = new DataTable();
            // Every active TL order of the visit at that exact time, in catalogue order.
            // ngaythuchien is ngaygiolaymau, which UpdateTracNghiemTamLy sets to the database time
            // when saving.
            string strsql =
                " SELECT	ls.mabn,ls.makb,ls.macls,ls.ngaykcb,COALESCE(ls.maba) AS maba," +
                "           bn.holot,bn.ten,dk.tuoi,cls.tencls,ls.noitru," +
                "           (CASE" +
                "               WHEN dvttuoi = 2 THEN 'tháng'" +
                "               WHEN dvttuoi = 3 THEN 'ngày'" +
                "               ELSE ''" +
                "           END) AS dvtuoi, ls.tenmay," +
                "           CASE WHEN COALESCE(ls.kqcdoanp, '') = '' THEN ls.kqcdoan ELSE ls.kqcdoan || '; ' || ls.kqcdoanp END AS kqcdoan," +
                "           ls.manv," +
                "           (" +
                "                 CASE WHEN ls.noitru = 0 THEN " +
                "                       CASE WHEN COALESCE(dk.mabvdk, '') != '' THEN COALESCE(dk.mathe, '') || '-' || dk.mabvdk ELSE '' END " +
                "                 ELSE " +
                "                     CASE WHEN COALESCE(ls.macon, '') != '' THEN COALESCE(ttcon.mathe, '') || '-' || ttcon.mabvdk " +
                "                        ELSE COALESCE(nt.mathe, '') || '-' || nt.mabvdk END " +
                "                     END " +
                "           ) AS mathe," +
                "           CASE WHEN COALESCE(ls.manv, '') = '' THEN '" + nguoichidinh + "' ELSE(nv.holot || ' ' || nv.ten) END AS bacsi, " +
                "           CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh,ls.tinhtrang," +
                "           (CASE WHEN COALESCE(ls.maphong, '') != '' THEN ls.maphong ELSE ls.buong END) AS buong," +
                "           ls.sogiuong AS giuong,bn.diachi,dv.tendv AS khoa,ls.thangkt,ls.namkt," +
                "           ls.ngaygiolaymau AS ngaythuchien, " +
                "           COALESCE(ls.tinhtranglaymau, '') AS manv_thuchien, " +
                "           CASE WHEN COALESCE(ls.tinhtranglaymau, '') = '' THEN '' ELSE(nv_th.holot || ' ' || nv_th.ten) END AS tennv_thuchien, " +
                "           COALESCE(ls.tinhtrangmau,'') AS ketqua " +
                " FROM    current.chidinhcls ls" +
                "           LEFT JOIN current.psdangky dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0 " +
                "           LEFT JOIN current.bnnoitru nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND ls.maba = nt.maba AND COALESCE(nt.xoa,0) = 0 " +
                "           LEFT JOIN current.ttcon ttcon ON nt.mabn = ttcon.mabnme AND nt.makb = ttcon.makbme AND nt.maba = ttcon.mabame AND COALESCE(ttcon.xoa, 0) = 0 " +
                "           LEFT JOIN current.dmbenhnhan bn ON ls.mabn = bn.mabn " +
                "           LEFT JOIN current.dmcls cls ON ls.macls = cls.macls " +
                "           LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv " +
                "           LEFT JOIN current.dmnhanvien nv_th ON ls.tinhtranglaymau = nv_th.manv " +
                "           LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv " +
                " WHERE    ls.mabn = :mabn AND" +
                "           ls.makb = :makb AND" +
                "           cls.maloai = 'TL' AND" +
                "           ls.ngaykcb = :ngaykcb AND" +
                "           COALESCE(ls.xoa,0) = 0 " +
                " ORDER BY cls.stt ";

            object[,] param = new object[,] { { "mabn", mabn }, 
                                              { "makb", makb },
                                              { "ngaykcb", ngaykcb }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
                DataTable dtBaoCao = dt.Copy();
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Saves every row in one serializable transaction, so one failure rolls back all rows. The
        /// time is set from the database's LOCALTIMESTAMP. A null or bad ngaykcb makes
        /// DateTime.Parse throw FormatException, which is outside the rollback handler.
        /// </summary>
        public void UpdateTracNghiemTamLy(DataTable dt)
        {
            try
            {
                // LOCALTIMESTAMP is the start time of the current transaction, so every row saved
                // in one call gets the same ngaygiolaymau.
                string strsql =
                    " UPDATE current.chidinhcls SET tinhtrangmau = :ketqua,tinhtranglaymau = :manv_thuchien, ngaygiolaymau = LOCALTIMESTAMP " +
                    " WHERE" +
                    "   mabn = :mabn AND" +
                    "   makb = :makb AND" +
                    "   macls = :macls AND" +
                    "   ngaykcb = :ngaykcb AND" +
                    "   COALESCE(xoa,0) = 0 ";
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // The dt parameter hides the dt field. Each row needs mabn, makb, macls, ngaykcb,
                // ketqua and manv_thuchien columns, because the DataRow indexer throws
                // ArgumentException for a missing column.
                foreach(DataRow dr in dt.Rows)
                {
                    string mabn = dr["mabn"]?.ToString() ?? "";
                    string makb = dr["makb"]?.ToString() ?? "";
                    string macls = dr["macls"]?.ToString() ?? "";
                    // An empty cell yields DBNull, whose text is "", so DateTime.Parse receives
                    // "". Parsing uses the current culture.
                    DateTime ngaykcb = DateTime.Parse(dr["ngaykcb"]?.ToString() ?? "");
                    string ketqua = dr["ketqua"]?.ToString() ?? "";
                    string manv_thuchien = dr["manv_thuchien"]?.ToString() ?? "";
                    // The same UPDATE runs once per row. A row whose key matches no active order
                    // changes nothing and raises no error.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn },
                                                               { "makb", makb },
                                                               { "ngaykcb", ngaykcb },
                                                               { "macls", macls },
                                                               { "ketqua", ketqua},
                                                               { "manv_thuchien", manv_thuchien}}));
                }
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        #endregion

        #region Báo cáo 2
        /// <summary>
        /// Per-department lab visit counts, with the same category and type breakdown as the
        /// per-doctor report.
        /// </summary>
        public DataTable GetLuotKhoaChiDinh(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt)
        {
            string ssqlagnoitru = "";
            if (loai != 2)
            {
                ssqlagnoitru = " AND chidinh.noitru = " + loai.ToString();
            }
            dt = new DataTable();
            // tong's DISTINCT includes noitru, so a visit time that has both inpatient and
            // outpatient lab orders counts twice in tongcong but once in each breakdown. The
            // counting unit is visit and order time per department, not the patient.
            string strsql =
                " SELECT 	tong.madv,tong.tendv,tong.tongcong," +
                "           phandau.thuphi,phandau.bhyt,phandau.treem,phandau.mienphi,phandau.ksk,phandau.ksk_hd,phandau.khac," +
                "           phansau.hh,phansau.sh,phansau.nt,phansau.ht,phansau.md,phansau.vs1,phansau.kh" +
                " FROM 	" +
                "   (" +
                "    SELECT 	madv,tendv,COUNT(makb) AS tongcong" +
                "    FROM	" +
                "           (" +
                "            SELECT  DISTINCT chidinh.noitru,chidinh.madv,donvi.tendv,chidinh.makb,chidinh.ngaykcb" +
                "            FROM 	 " + ClsTableName.ChiDinhCLS + " chidinh" +
                "                    LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "                    ON chidinh.macls = cls.macls" +
                "                    LEFT JOIN " + ClsTableName.DmDonVi + " donvi" +
                "                    ON chidinh.madv = donvi.madv" +
                "            WHERE	 cls.kho = 'XN' AND" +
                "                    chidinh.xoa = 0 AND" +
                "                    chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                    (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + ssqlagnoitru +
                "       ) ketqua" +
                "    GROUP BY madv,tendv" +
                "  ) tong" +
                "  LEFT JOIN" +
                "  (" +
                "  SELECT 	madv," +
                "           SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi," +
                "           SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt," +
                "           SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem," +
                "           SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS ksk_hd," +
                "           SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac" +
                "  FROM	(" +
                "           SELECT   DISTINCT chidinh.madv,chidinh.makb,doituong.bhyt,chidinh.ngaykcb,COALESCE(dk.madvhd,'') AS madvhd" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "                   LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "                   LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "           WHERE	cls.kho = 'XN' AND" +
                "                   chidinh.xoa = 0 AND" +
                "                   chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                   (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + ssqlagnoitru +
                "           ) ketqua" +
                "  GROUP BY madv" +
                " ) phandau" +
                " ON tong.madv = phandau.madv" +
                " LEFT JOIN" +
                " (" +
                "  SELECT 	madv," +
                "           SUM(CASE WHEN maloai = 'HH' THEN 1 ELSE null END) AS hh," +
                "           SUM(CASE WHEN maloai = 'SH' THEN 1 ELSE null END) AS sh," +
                "           SUM(CASE WHEN maloai = 'NT' THEN 1 ELSE null END) AS nt," +
                "           SUM(CASE WHEN maloai = 'HT' THEN 1 ELSE null END) AS ht," +
                "           SUM(CASE WHEN maloai = 'MD' THEN 1 ELSE null END) AS md," +
                "           SUM(CASE WHEN maloai = 'VS1' THEN 1 ELSE null END) AS vs1," +
                "           SUM(CASE WHEN maloai = 'GU' OR maloai = 'KH' THEN 1 ELSE null END) AS kh" +
                "  FROM	(" +
                "           SELECT   DISTINCT chidinh.madv,chidinh.makb,cls.maloai,chidinh.ngaykcb" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "                   ON chidinh.macls = cls.macls" +
                "           WHERE	cls.kho = 'XN' AND" +
                "                   chidinh.xoa = 0 AND" +
                "                   chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                   (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + ssqlagnoitru +
                "           ) ketqua" +
                "  GROUP BY madv" +
                " ) phansau" +
                " ON tong.madv = phansau.madv ";

            object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt },
                                                    { "namkt", namkt }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Per-department and per-room counts. A missing room is grouped as '', so the joins on
        /// maphong still match.
        /// </summary>
        public DataTable GetLuotPhongChiDinh(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt)
        {
            string ssqlagnoitru = "";
            if (loai != 2)
            {
                ssqlagnoitru = " AND chidinh.noitru = " + loai.ToString();
            }
            dt = new DataTable();
            // The counting unit is visit and order time per department and room, so a visit with
            // lab orders in two rooms counts once in each room.
            string strsql =
                " SELECT 	tong.madv,tong.tendv,tong.maphong,tong.tenphong,tong.tongcong," +
                "           phandau.thuphi,phandau.bhyt,phandau.treem,phandau.mienphi,phandau.ksk,phandau.ksk_hd,phandau.khac," +
                "           phansau.hh,phansau.sh,phansau.nt,phansau.ht,phansau.md,phansau.vs1,phansau.kh" +
                " FROM 	" +
                "   (" +
                "    SELECT 	madv,tendv,maphong,tenphong,COUNT(makb) AS tongcong" +
                "    FROM	" +
                "           (" +
                "            SELECT  DISTINCT chidinh.noitru,chidinh.madv,donvi.tendv,chidinh.makb,chidinh.ngaykcb," +
                "                    COALESCE(chidinh.maphong,'') AS maphong,COALESCE(ph.tenphong,'') AS tenphong" +
                "            FROM 	 " + ClsTableName.ChiDinhCLS + " chidinh" +
                "                    LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "                    LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv" +
                "                    LEFT JOIN " + ClsTableName.DmPhong + " ph ON COALESCE(chidinh.maphong,'') = ph.maphong" +
                "            WHERE	 cls.kho = 'XN' AND" +
                "                    COALESCE(chidinh.xoa,0) = 0 AND" +
                "                    chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                    (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + ssqlagnoitru +
                "       ) ketqua" +
                "    GROUP BY madv,tendv,maphong,tenphong" +
                "  ) tong" +
                "  LEFT JOIN" +
                "  (" +
                "  SELECT 	madv,maphong," +
                "           SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi," +
                "           SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt," +
                "           SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem," +
                "           SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS ksk_hd," +
                "           SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac" +
                "  FROM	(" +
                "           SELECT   DISTINCT chidinh.madv,chidinh.makb,doituong.bhyt,chidinh.ngaykcb,COALESCE(dk.madvhd,'') AS madvhd," +
                "           COALESCE(chidinh.maphong,'') AS maphong" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "                   LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "                   LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND COALESCE(dk.xoa,0) = 0" +
                "           WHERE	cls.kho = 'XN' AND" +
                "                   COALESCE(chidinh.xoa,0) = 0 AND" +
                "                   chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                   (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + ssqlagnoitru +
                "           ) ketqua" +
                "  GROUP BY madv,maphong" +
                " ) phandau ON tong.madv = phandau.madv AND tong.maphong = phandau.maphong" +
                " LEFT JOIN" +
                " (" +
                "  SELECT 	madv,maphong," +
                "           SUM(CASE WHEN maloai = 'HH' THEN 1 ELSE null END) AS hh," +
                "           SUM(CASE WHEN maloai = 'SH' THEN 1 ELSE null END) AS sh," +
                "           SUM(CASE WHEN maloai = 'NT' THEN 1 ELSE null END) AS nt," +
                "           SUM(CASE WHEN maloai = 'HT' THEN 1 ELSE null END) AS ht," +
                "           SUM(CASE WHEN maloai = 'MD' THEN 1 ELSE null END) AS md," +
                "           SUM(CASE WHEN maloai = 'VS1' THEN 1 ELSE null END) AS vs1," +
                "           SUM(CASE WHEN maloai = 'GU' OR maloai = 'KH' THEN 1 ELSE null END) AS kh" +
                "  FROM	(" +
                "           SELECT   DISTINCT chidinh.madv,chidinh.makb,cls.maloai,chidinh.ngaykcb," +
                "           COALESCE(chidinh.maphong,'') AS maphong" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                   LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "           WHERE	cls.kho = 'XN' AND" +
                "                   COALESCE(chidinh.xoa,0) = 0 AND" +
                "                   chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                   (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) " + ssqlagnoitru +
                "           ) ketqua" +
                "  GROUP BY madv,maphong" +
                " ) phansau ON tong.madv = phansau.madv AND tong.maphong = phansau.maphong";

            object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt },
                                                    { "namkt", namkt }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Per-type totals, counting only tests with a positive price in the price set chosen by
        /// tt37. Value 0 uses the base prices, and value 1 counts if either the 03 or the 07 set is
        /// priced.
        /// </summary>
        public DataTable GetLuotXetNghiemTongHop(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt, string madv)
        {
            string ssqlmadv = "";
            string ssqlagnoitru = "";
            if (loai != 2)
            {
                ssqlagnoitru = " AND chidinh.noitru = " + loai.ToString();
            }
            if (!madv.Equals("") && !madv.Equals("00"))
            {
                ssqlmadv = " AND chidinh.madv = :madv ";
            }
            dt = new DataTable();
            // Price check examples: tt37 0 with only giadv at 30,000 counts. tt37 1 with the 03
            // set all zero but giadv07 at 30,000 counts. tt37 1 with only base prices does not
            // count. Counts are distinct visit and time units per type, and rows follow the type's
            // stt.
            string strsql =
                " SELECT 	tong.maloai,tong.tenloai,tong.tongcong," +
                "           phansau.thuphi,phansau.bhyt,phansau.treem,phansau.mienphi,phansau.ksk,phansau.ksk_hd,phansau.khac " +
                " FROM 	" +
                "  (        " +
                "   SELECT	maloai,tenloai,stt,COUNT(makb) AS tongcong" +
                "   FROM	(" +
                "           SELECT 	DISTINCT loaicls.maloai,loaicls.tenloai,loaicls.stt,chidinh.makb,chidinh.ngaykcb" +
                "           FROM	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                       LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "                           LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls" +
                "                           ON cls.maloai = loaicls.maloai" +
                "                       ON chidinh.macls = cls.macls" +
                "           WHERE	cls.kho = 'XN' AND" +
                "                       (" +
                "                        (COALESCE(cls.giabh,0) + COALESCE(cls.giadan,0) + COALESCE(cls.giadv,0) > 0 AND COALESCE(cls.tt37,0) = 0) OR" +
                "                        (COALESCE(cls.giabh03,0) + COALESCE(cls.giadan03,0) + COALESCE(cls.giadv03,0) > 0 AND COALESCE(cls.tt37,0) = 1) OR" +
                "                        (COALESCE(cls.giabh07,0) + COALESCE(cls.giadan07,0) + COALESCE(cls.giadv07,0) > 0 AND COALESCE(cls.tt37,0) = 1)" +
                "                       ) AND" +
                "                       (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) AND" +
                "                       chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                       chidinh.xoa = 0 " + ssqlagnoitru + ssqlmadv +
                "          ) ketqua" +
                "   GROUP BY maloai,tenloai,stt" +
                "  ) tong" +
                "  LEFT JOIN" +
                "  (" +
                "   SELECT	maloai," +
                "           SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi," +
                "           SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt," +
                "           SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem," +
                "           SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS ksk_hd," +
                "           SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac " +
                "   FROM	(" +
                "           SELECT 	DISTINCT loaicls.maloai,loaicls.tenloai,chidinh.makb,doituong.bhyt,chidinh.ngaykcb,COALESCE(dk.madvhd,'') AS madvhd" +
                "           FROM	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                       LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "                       LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai" +
                "                       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "           WHERE	cls.kho = 'XN' AND" +
                "                       (" +
                "                        (COALESCE(cls.giabh,0) + COALESCE(cls.giadan,0) + COALESCE(cls.giadv,0) > 0 AND COALESCE(cls.tt37,0) = 0) OR" +
                "                        (COALESCE(cls.giabh03,0) + COALESCE(cls.giadan03,0) + COALESCE(cls.giadv03,0) > 0 AND COALESCE(cls.tt37,0) = 1) OR" +
                "                        (COALESCE(cls.giabh07,0) + COALESCE(cls.giadan07,0) + COALESCE(cls.giadv07,0) > 0 AND COALESCE(cls.tt37,0) = 1)" +
                "                       ) AND" +
                "                       (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) AND" +
                "                       chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                       chidinh.xoa = 0 " + ssqlagnoitru + ssqlmadv +
                "           ) ketqua" +
                "   GROUP BY maloai" +
                "  ) phansau" +
                "  ON tong.maloai = phansau.maloai" +
                " ORDER BY stt ASC ";

            object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt },
                                                    { "namkt", namkt },
                                                    { "madv", madv } };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Per-test counts with the number performed. A test restricted by sex has its name
        /// suffixed with (Nữ) or (Nam).
        /// </summary>
        public DataTable GetLuotXetNghiemChiDinh(DateTime tungay, DateTime denngay, int loai, string thangkt, string namkt, string madv)
        {
            string ssqlmadv = "";
            string ssqlagnoitru = "";
            if (loai != 2)
            {
                ssqlagnoitru = " AND chidinh.noitru = " + loai.ToString();
            }
            if (!madv.Equals("") && !madv.Equals("00"))
            {
                ssqlmadv = " AND chidinh.madv = :madv ";
            }
            dt = new DataTable();
            // There is no DISTINCT here, so each order row counts once and tongcong is an order
            // count. The comma join with dmcls requires a catalogue row. The breakdown groups only
            // by macls and joins back on it.
            string strsql =
                " SELECT   tong.maloai,tong.tenloai,tong.macls,tong.macha,tong.tencls,tong.tongcong,tong.dath," +
                "           phansau.thuphi,phansau.bhyt,phansau.treem,phansau.mienphi,phansau.ksk,phansau.ksk_hd,phansau.khac" +
                " FROM 	" +
                "  (        " +
                "   SELECT	maloai,tenloai,macls,macha,tencls,stt,sttxn,COUNT(makb) AS tongcong," +
                "           SUM(CASE WHEN dath = 1 THEN 1 ELSE null END) AS dath" +
                "   FROM	(" +
                "           SELECT 	loaicls.maloai, loaicls.tenloai, cls.macls, cls.macha, cls.stt, cls.sttxn," +
                "                       (" +
                "                           CASE" +
                "                             WHEN cls.gioitinh = 0 THEN cls.tencls || ' (Nữ)'" +
                "                               WHEN cls.gioitinh = 1 THEN cls.tencls || ' (Nam)'" +
                "                               ELSE cls.tencls" +
                "                           END" +
                "                       ) AS tencls,chidinh.makb,chidinh.ngaykcb, chidinh.dath" +
                "           FROM 	" + ClsTableName.ChiDinhCLS + " chidinh," +
                "                       " + ClsTableName.DmCLS + " cls" +
                "                           LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai" +
                "           WHERE	chidinh.macls = cls.macls AND" +
                "                       cls.kho = 'XN' AND" +
                "                       (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) AND" +
                "                       chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                       chidinh.xoa = 0 " + ssqlagnoitru + ssqlmadv +
                "          ) luotxn" +
                "   GROUP BY maloai,tenloai,macls,macha,tencls,stt,sttxn" +
                "  ) tong" +
                "  LEFT JOIN" +
                "  (" +
                "   SELECT	macls," +
                "           SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi," +
                "           SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt," +
                "           SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem," +
                "           SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk," +
                "           SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS ksk_hd," +
                "           SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac " +
                "   FROM	(" +
                "           SELECT 	chidinh.macls,chidinh.makb,doituong.bhyt,chidinh.ngaykcb,COALESCE(dk.madvhd,'') AS madvhd" +
                "           FROM	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                "                       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt," +
                "                       " + ClsTableName.DmCLS + " cls" +
                "           WHERE	chidinh.macls = cls.macls AND" +
                "                       cls.kho = 'XN' AND" +
                "                       (chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) AND" +
                "                       chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND" +
                "                       chidinh.xoa = 0 " + ssqlagnoitru + ssqlmadv +
                "          ) luotxn " +
                "   GROUP BY macls" +
                "  ) phansau" +
                "  ON tong.macls = phansau.macls" +
                " ORDER BY tong.maloai,tong.stt,tong.sttxn ";

            object[,] param = new object[,] { { "tungay", tungay },
                                                    { "denngay", denngay },
                                                    { "thangkt", thangkt },
                                                    { "namkt", namkt },
                                                    { "madv", madv } };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public void SetDaKham(string mabn, string makb, string macls, DateTime ngaykcb, int trangthai)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // dath takes any integer given. Elsewhere in this class, UpdatePACS and
                // UpdateIDPACS set 2 with an ID, GetDangThucHien lists 3, and the reports count
                // only 1 as performed.
                string strsql =
                    " UPDATE  " + ClsTableName.ChiDinhCLS + " SET dath = :trangthai " +
                    " WHERE" +
                    "   mabn = :mabn AND" +
                    "   makb = :makb AND" +
                    "   macls = :macls AND" +
                    "   ngaykcb = :ngaykcb AND" +
                    "   xoa = 0 ";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "macls", macls }, 
                        { "ngaykcb", ngaykcb }, 
                        { "trangthai", trangthai } }));

                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// The machine name is kept only for state 3 (in progress). Any other state clears makl.
        /// </summary>
        public void SetDaKham(string mabn, string makb, string macls, DateTime ngaykcb,int trangthai,string tenmay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                if (trangthai != 3)
                {
                    tenmay = "";
                }
                // makl is overwritten on every call, so leaving state 3 always clears the machine
                // name that GetMayDangThucHien reads.
                string strsql =
                    " UPDATE  " + ClsTableName.ChiDinhCLS + " SET dath = :trangthai, makl = :tenmay " +
                    " WHERE" +
                    "   mabn = :mabn AND" +
                    "   makb = :makb AND" +
                    "   macls = :macls AND" +
                    "   ngaykcb = :ngaykcb AND" +
                    "   xoa = 0 ";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "macls", macls }, 
                        { "ngaykcb", ngaykcb }, 
                        { "trangthai", trangthai },
                        { "tenmay", tenmay}}));

                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Returns same-day orders for this room's configured tests from state 2 to 0. Other states
        /// are untouched.
        /// </summary>
        public void SetChuaTH(string mabn, string makb, string maphong, DateTime ngaykcb)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // cauhinhcls only limits the tests to those configured for the room. PostgreSQL
                // updates each matched order once, even when several configuration rows match it.
                string strsql =
                    " UPDATE " + ClsTableName.ChiDinhCLS + " chidinh" +
                    " SET dath = 0" +
                    " FROM " + ClsTableName.CauHinhCLS + " cauhinh" +
                    " WHERE" +
                    "  chidinh.macls = cauhinh.macls AND" +
                    "        chidinh.mabn = :mabn AND" +
                    "        chidinh.makb = :makb AND" +
                    "        chidinh.ngaykcb::date = :ngaykcb::date AND" +
                    "        cauhinh.maphong = :maphong AND" +
                    "        chidinh.dath = 2 AND" +
                    "        chidinh.xoa = 0 ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {
                    { "mabn", mabn },
                    { "makb", makb },
                    { "maphong", maphong },
                    { "ngaykcb", ngaykcb }}));
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Unpaid-service lab amount for the visit day: the price difference times the quantity,
        /// over orders not performed, not invoiced and with a positive net. No rows give 0.
        /// </summary>
        public decimal GetXNDichVu(string mabn, string makb, DateTime ngaylv)
        {
            // WHERE requires chenhlech times quantity minus the discount to be positive, while SUM
            // adds the gross product. Example: chenhlech 50,000, quantity 2 and discount 20,000
            // passes (80,000 > 0) and adds 100,000. dath != 1 also drops rows whose dath is NULL,
            // because NULL != 1 is not true.
            string strsql =
                " SELECT 	SUM((chidinh.chenhlech*chidinh.soluong)) AS thanhtien" +
                " FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "           ON chidinh.macls = cls.macls" +
                " WHERE 	chidinh.mabn = :mabn AND" +
                "           chidinh.makb = :makb AND" +
                "           chidinh.ngaykcb::date = :ngaylv::date AND" +
                "           chidinh.dath != 1 AND" +
                "           COALESCE(chidinh.dichvu,0) = 1 AND" +
                "           (COALESCE(chidinh.soctvphd,'') = '' AND COALESCE(chidinh.soctvp,'') = '' AND COALESCE(chidinh.soctvpbltong,'') = '') AND" +
                "           cls.kho = 'XN' AND" +
                "           chidinh.xoa = 0 AND" +
                "           (chidinh.chenhlech*chidinh.soluong - COALESCE(chidinh.thanhtienmg,0)) > 0" +
                " GROUP BY makb ";
            decimal thanhtien = 0;
            try
            {
                object[,] param = new object[,] { { "mabn", mabn }, 
                                                    { "makb", makb }, 
                                                    { "ngaylv", ngaylv } };
                // With makb fixed, GROUP BY makb yields at most one row. No rows give null, which
                // the "0" prefix turns into 0.
                thanhtien = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString());
            }
            catch (NpgsqlException ex) { throw ex; }
            return thanhtien;
        }

        /// <summary>
        /// Same kind of sum for lab orders the insurer does not cover, net of discount.
        /// </summary>
        public decimal GetXNBHYTKhongThanh(string mabn, string makb, DateTime ngaylv)
        {
            // Here the sum is the net amount. Example: thanhtien 150,000 with discount 30,000 adds
            // 120,000. chidinh.bhyt = 0 has no COALESCE, so NULL flags are skipped.
            string strsql =
                " SELECT 	SUM((chidinh.thanhtien-COALESCE(chidinh.thanhtienmg,0))) AS thanhtien" +
                " FROM 	" + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "           ON chidinh.macls = cls.macls" +
                " WHERE 	chidinh.mabn = :mabn AND" +
                "           chidinh.makb = :makb AND" +
                "           chidinh.ngaykcb::date = :ngaylv::date AND" +
                "           chidinh.dath != 1 AND" +
                "           cls.kho = 'XN' AND" +
                "           chidinh.bhyt = 0 AND" +
                "           (COALESCE(chidinh.soctvphd,'') = '' AND COALESCE(chidinh.soctvp,'') = '' AND COALESCE(chidinh.soctvpbltong,'') = '') AND" +
                "           chidinh.xoa = 0 AND" +
                "           (chidinh.thanhtien-COALESCE(chidinh.thanhtienmg,0)) > 0" +
                "  GROUP BY makb ";
            decimal thanhtien = 0;
            try
            {
                object[,] param = new object[,] { { "mabn", mabn }, 
                                                    { "makb", makb }, 
                                                    { "ngaylv", ngaylv } };
                thanhtien = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString());
            }
            catch (NpgsqlException ex) { throw ex; }
            return thanhtien;
        }

        /// <summary>
        /// Computes the patient's co-payment amount for insured items in one visit. Returns 0 when
        /// the combined insured total does not exceed the threshold and the registration has no
        /// "tuyen" value. Example: 1,000,000 of insured charges at a 20% rate, with no budget
        /// share, gives a co-payment of 200,000.
        /// </summary>
        public decimal GetPhanTramTienCungChiTra(string mabn, string makb, string maba, string mathe)
        {
            string sql = "";
            // A card code such as "ABC123-79xxx" keeps only the part before the first hyphen. The
            // trailing part would stop the "mathe" match against psdangky.
            if (mathe.Contains("-"))
            {
                string[] arr = mathe.Split('-');
                mathe = arr[0];
            }
            // The "maubhyttoavt" system setting decides whether invoice lines with symbol 'TVT'
            // count toward the insured total. Only the value "0" excludes them.
            string baocaohdxn = objSystemAdapter.GetSystem("maubhyttoavt", conn);
            string kyhieuhoadon = "";
            if (baocaohdxn.Equals("0"))
            {
                kyhieuhoadon = " AND COALESCE(hd.kyhieu,'') != 'TVT' ";
            }
            // A non-empty maba marks an inpatient stay, so the invoice query keeps noitru = 1
            // rows. Otherwise it keeps outpatient rows, noitru = 0.
            if (maba.Trim().Length > 0)
            {
                // Insured invoice lines of the visit in an insured category. makh is compared with
                // the visit code, and noitru 1 keeps inpatient lines.
                sql =
                " SELECT  SUM(CASE WHEN COALESCE(hd.thanhtien,0) > 0 THEN COALESCE(hd.thanhtien,0) ELSE hd.thanhtien END) AS thanhtien" +
                " FROM " + ClsTableName.PsHDXN + " hd" +
                "         LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong" +
                "         ON hd.madt = doituong.madt" +
                " WHERE   doituong.bhyt IN (1,2) AND" +
                "         hd.mabn = :mabn AND" +
                "         hd.makh = :makb AND" +
                "         hd.xoa = 0 AND" +
                "         COALESCE(hd.bhyt,0) = 1 AND" +
                "         hd.noitru = 1 " + kyhieuhoadon +
                " GROUP BY hd.makh ";
            }
            else
            {
                sql =
                " SELECT  SUM(CASE WHEN COALESCE(hd.thanhtien,0) > 0 THEN COALESCE(hd.thanhtien,0) ELSE hd.thanhtien END) AS thanhtien" +
                " FROM " + ClsTableName.PsHDXN + " hd" +
                "         LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong" +
                "         ON hd.madt = doituong.madt" +
                " WHERE   doituong.bhyt IN (1,2) AND" +
                "         hd.mabn = :mabn AND" +
                "         hd.makh = :makb AND" +
                "         hd.xoa = 0 AND" +
                "         COALESCE(hd.bhyt,0) = 1 AND" +
                "         hd.noitru = 0 " + kyhieuhoadon +
                " GROUP BY hd.makh ";
            }
            string sqlchidinh = "";
            // The already-ordered insured amount per line is giabh * soluong - miengiam. Example:
            // price 50,000, quantity 2, discount 10,000 gives 90,000.
            if (maba.Trim().Length > 0)
            {
                // miengiam has no COALESCE, so a NULL discount makes that line's amount NULL, and
                // SUM skips it.
                sqlchidinh =
                " SELECT 	 SUM(((chidinh.giabh*chidinh.soluong)-chidinh.miengiam)) AS thanhtien" +
                " FROM 	 " + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong" +
                "           ON chidinh.madt = doituong.madt" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "           ON chidinh.macls = cls.macls" +
                " WHERE 	 chidinh.mabn = :mabn AND" +
                "           chidinh.makb = :makb AND" +
                "           doituong.bhyt IN (1,2) AND" +
                "           chidinh.bhyt = 1 AND" +
                "           chidinh.xoa = 0 AND" +
                "           chidinh.noitru = 1 " +
                " GROUP BY makb ";
            }
            else
            {
                sqlchidinh =
                " SELECT 	 SUM(((chidinh.giabh*chidinh.soluong)-chidinh.miengiam)) AS thanhtien" +
                " FROM 	 " + ClsTableName.ChiDinhCLS + " chidinh" +
                "           LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong" +
                "           ON chidinh.madt = doituong.madt" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                "           ON chidinh.macls = cls.macls" +
                " WHERE 	 chidinh.mabn = :mabn AND" +
                "           chidinh.makb = :makb AND" +
                "           doituong.bhyt IN (1,2) AND" +
                "           chidinh.bhyt = 1 AND" +
                "           chidinh.xoa = 0 AND" +
                "           chidinh.noitru = 0 " +
                " GROUP BY makb ";
            }

            string sqlnoitru = "";
            string sqlungnoitru = "";
            // The co-payment percentage (ptthu) and the budget-paid share (ptngansach) come from
            // bnnoitru for inpatients and from psdangky for outpatients.
            if (maba.Trim().Length > 0)
            {
                // Each scalar reads the first row returned for the visit, with no deleted-flag
                // filter.
                sqlnoitru =
                " SELECT 	ptthu" +
                " FROM " + ClsTableName.BnNoiTru +
                " WHERE 	mabn = :mabn AND" +
                "           makb = :makb ";
                sqlungnoitru =
                " SELECT 	ptngansach" +
                " FROM " + ClsTableName.BnNoiTru +
                " WHERE 	mabn = :mabn AND" +
                "           makb = :makb ";
            }
            else
            {
                sqlnoitru =
                " SELECT 	ptthu" +
                " FROM " + ClsTableName.PsDangKy +
                " WHERE 	mabn = :mabn AND" +
                "           makb = :makb ";
                sqlungnoitru =
               " SELECT 	ptngansach" +
               " FROM " + ClsTableName.PsDangKy +
               " WHERE 	mabn = :mabn AND" +
               "           makb = :makb ";
            }

            // The result of this query is used as a number, not as text. Any non-zero "tuyen" on
            // the matching registration skips the threshold check below.
            string sqlnoitruphutroi =
                "SELECT tuyen " +
                " FROM " + ClsTableName.PsDangKy +
                " WHERE   mabn = :mabn AND" +
                "          makb = :makb AND" +
                "          mathe = :mathe ";

            decimal thanhtien = 0;
            decimal thanhtienchidinh = 0;
            decimal phantramtiencungchitra = 0;
            decimal ptngansach = 0;
            decimal phantramthu = 0;
            decimal luongcoban = 0;
            decimal phantramnoitruphutroi = 0;
            decimal tiencungchitra = 0;

            string maql = "";
            // The card's third character becomes maql. A non-empty card shorter than 3 characters
            // makes Substring throw ArgumentOutOfRangeException, which the NpgsqlException handler
            // does not catch.
            if (mathe.Trim().Length > 0)
            {
                maql = mathe.Trim().Substring(2, 1);
            }
            try
            {
                object[,] param = new object[,] { { "mabn", mabn }, 
                                                    { "makb", makb } };
                object[,] param2 = new object[,] { { "mabn", mabn }, 
                                                    { "mathe", mathe } };
                object[,] param3 = new object[,] { { "mabn", mabn }, 
                                                    { "mathe", mathe },
                                                    { "maql", maql } };
                object[,] param4 = new object[,] { { "mabn", mabn }, 
                                                    { "mathe", mathe }, 
                                                    { "makb", makb } };

                // Each scalar is prefixed with "0" before decimal.Parse, so a NULL or empty result
                // reads as 0. Example: "" becomes "0" and "15" becomes "015", which is 15. A
                // negative result such as "-5" becomes "0-5" and fails to parse.
                thanhtien = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    sql, CreateParameters.ParamArray(param))?.ToString());
                thanhtienchidinh = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    sqlchidinh, CreateParameters.ParamArray(param))?.ToString());

                phantramnoitruphutroi = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    sqlnoitruphutroi, CreateParameters.ParamArray(param4))?.ToString());

                phantramtiencungchitra = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    sqlnoitru, CreateParameters.ParamArray(param))?.ToString());
                ptngansach = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    sqlungnoitru, CreateParameters.ParamArray(param))?.ToString());

                // The budget share is subtracted from the patient's percentage and floored at 0.
                // Example: 20 - 5 gives 15, while 5 - 20 gives 0.
                if (ptngansach > 0)
                {
                    phantramtiencungchitra = phantramtiencungchitra - ptngansach;
                    if (phantramtiencungchitra < 0) phantramtiencungchitra = 0;
                }

                // An unset luongtt or ptramthu setting reads as 0, which makes the threshold 0, so
                // any positive total exceeds it.
                luongcoban = decimal.Parse("0" + objSystemAdapter.GetSystem("luongtt", conn));
                phantramthu = decimal.Parse("0" + objSystemAdapter.GetSystem("ptramthu", conn));


                // Invoiced and ordered insured amounts are added together. Example: 800,000
                // invoiced plus 200,000 ordered gives 1,000,000.
                decimal tongthanhtien = thanhtien + thanhtienchidinh;

                // The threshold is the base salary times the configured percentage. Example:
                // 1,490,000 * 15 / 100 gives 223,500.
                decimal tongthieu3125nguong = luongcoban * phantramthu / 100;             

                if(phantramnoitruphutroi == 0)
                {
                    #region Kiểm tra >3,125% nguong
                    // Strictly greater than: a total exactly at the threshold yields no
                    // co-payment.
                    if (tongthanhtien > tongthieu3125nguong)
                    {
                        // Example: a total of 1,000,000 above a threshold of 223,500, with ptthu
                        // 20 and ptngansach 5, gives 1,000,000 * 15 / 100 = 150,000.
                        tiencungchitra = (tongthanhtien * phantramtiencungchitra) / 100;
                    }
                    #endregion
                }
                else
                {
                    // When "tuyen" is non-zero, the percentage applies regardless of the
                    // threshold.
                    tiencungchitra = (tongthanhtien * phantramtiencungchitra) / 100;
                }
                


            }
            catch (NpgsqlException ex) { throw ex; }
            return tiencungchitra;
        }

        /// <summary>
        /// Derives the performed flag from whether a result record exists, and corrects the stored
        /// dath within the same transaction. Returns 1 when a result exists. When none exists it
        /// returns 0 if the stored value was 1, and otherwise the stored value (for example 2 or
        /// 3).
        /// </summary>
        public int GetDaKham(string mabn, string makb, string macls, string maloai,DateTime ngaykcb)
        {
            int dath = 0;
            // The transaction begins outside the try block. If BeginTransaction throws, the
            // finally block never runs for it.
            trans = conn.BeginTransaction();
            try
            {
                string strsqlcheck =
                    " SELECT  dath FROM " + ClsTableName.ChiDinhCLS +
                    " WHERE   mabn = :mabn AND" +
                    "          makb = :makb AND" +
                    "          macls = :macls AND" +
                    "          ngaykcb = :ngaykcb AND" +
                    "          COALESCE(xoa,0) = 0 ";

                // Uses the same key filter as the check query, so an update touches exactly the
                // rows whose state was read.
                string strupdate =
                    " UPDATE  " + ClsTableName.ChiDinhCLS + " SET dath = :trangthai " +
                    " WHERE" +
                    "   mabn = :mabn AND" +
                    "   makb = :makb AND" +
                    "   macls = :macls AND" +
                    "   ngaykcb = :ngaykcb AND" +
                    "   COALESCE(xoa,0) = 0 ";

                // Imaging, screening and DOM result tables count any row for the order key as a
                // result.
                string strsqlha =
                    " SELECT  * FROM " + ClsTableName.PsKhamHA +
                    " WHERE   mabn = :mabn AND" +
                    "          makb = :makb AND" +
                    "          macls = :macls AND" +
                    "          ngaykcb = :ngaykcb ";

                string strsqlsangloc =
                    " SELECT  * FROM " + ClsTableName.PsSangLoc +
                    " WHERE   mabn = :mabn AND" +
                    "          makb = :makb AND" +
                    "          macls = :macls AND" +
                    "          ngaykcb = :ngaykcb ";

                string strsqldom =
                    " SELECT  * FROM " + ClsTableName.PsDOM +
                    " WHERE   mabn = :mabn AND" +
                    "          makb = :makb AND" +
                    "          macls = :macls AND" +
                    "          ngaykcb = :ngaykcb ";

                // A biopsy or cervical-cell record counts as a result only once the returning
                // staff code is filled in.
                string strsqlst =
                    " SELECT  * FROM " + ClsTableName.PsSinhThiet +
                    " WHERE   mabn = :mabn AND" +
                    "          makb = :makb AND" +
                    "          macls = :macls AND" +
                    "          ngaykcb = :ngaykcb AND" + 
                    "          COALESCE(manvtraketqua,'') != '' ";

                string strsqltc =
                    " SELECT  * FROM " + ClsTableName.PsTeBaoTuCung +
                    " WHERE   mabn = :mabn AND" +
                    "          makb = :makb AND" +
                    "          macls = :macls AND" +
                    "          ngaykcb = :ngaykcb AND" + 
                    "          COALESCE(manv_th,'') != '' ";

                object[,] param = new object[,] { { "mabn", mabn }, 
                                                    { "makb", makb }, 
                                                    { "macls", macls }, 
                                                    { "ngaykcb", ngaykcb } };

                // A missing order reads as "0", so dathcheck is 0 in that case.
                int dathcheck = System.Convert.ToInt32("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text,
                    strsqlcheck, CreateParameters.ParamArray(param))?.ToString());

                // The imaging-result table is the default. The maloai checks below replace it for
                // the SLSS, DOM, ST and TC types. Each comparison is exact and case-sensitive.
                DataTable dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text,
                strsqlha, CreateParameters.ParamArray(param));

                // The local dt hides the field, so this method leaves the field untouched. Each
                // check is exact, so at most one type read replaces the imaging table.
                if (maloai.Equals("SLSS"))
                {
                    dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text,
                    strsqlsangloc, CreateParameters.ParamArray(param));
                }
                if (maloai.Equals("DOM"))
                {
                    dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text,
                    strsqldom, CreateParameters.ParamArray(param));
                }
                if (maloai.Equals("ST"))
                {
                    dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text,
                    strsqlst, CreateParameters.ParamArray(param));
                }
                if (maloai.Equals("TC"))
                {
                    dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text,
                    strsqltc, CreateParameters.ParamArray(param));
                }

                if (dt.Rows.Count > 0)
                {
                    // The row is updated only when the stored state differs, which avoids a write
                    // that changes nothing.
                    if (dathcheck != 1)
                    {
                        object[,] paramupdate = new object[,] { { "mabn", mabn }, 
                                                                { "makb", makb }, 
                                                                { "macls", macls }, 
                                                                { "ngaykcb", ngaykcb },
                                                                { "trangthai",1} };
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text,
                            strupdate, CreateParameters.ParamArray(paramupdate));
                    }

                    // Example: a stored 2 with a result row present is set to 1, and the method
                    // returns 1.
                    dath = 1;
                }
                else
                {
                    // A state other than 1 (for example 2 or 3) is kept as it is when no result
                    // exists. Only a stored 1 is reset to 0.
                    if (dathcheck == 1)
                    {
                        object[,] paramupdate = new object[,] { { "mabn", mabn }, 
                                                                { "makb", makb }, 
                                                                { "macls", macls }, 
                                                                { "ngaykcb", ngaykcb },
                                                                { "trangthai",0} };
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text,
                            strupdate, CreateParameters.ParamArray(paramupdate));

                        // Example: a stored 1 with no result row is reset to 0, and the method
                        // returns 0.
                        dath = 0;
                    }
                    else
                    {
                        dath = dathcheck;
                    }
                }
                    // The commit runs on both paths, including when no update was issued.
                    trans.Commit();
            }

            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
            return dath;
        }

        /// <summary>
        /// xoa = 0 has no COALESCE, so orders whose xoa is NULL are not found. Returns the ID
        /// UpdatePACS stored, or "" when there is none.
        /// </summary>
        public string GetIDCobas(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            string idcobas = "";
            try
            {
                string strsql =
                    " SELECT  idcobas FROM " + ClsTableName.ChiDinhCLS +
                    " WHERE   mabn = :mabn AND" +
                    "          makb = :makb AND" +
                    "          macls = :macls AND" +
                    "          ngaykcb = :ngaykcb AND" +
                    "          xoa = 0 ";
                object[,] param = new object[,] { { "mabn", mabn }, 
                                                    { "makb", makb }, 
                                                    { "macls", macls }, 
                                                    { "ngaykcb", ngaykcb } };
                idcobas = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString() ?? "";
            }
            catch (NpgsqlException ex) { throw ex; }
            return idcobas;
        }

        /// <summary>
        /// COALESCE returns a NULL ID as "", and a missing order also gives "". HuyIDPACS clears
        /// the IDs only when given this same value.
        /// </summary>
        public string GetIDPacs(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            string idpacs = "";
            try
            {
                string strsql =
                    " SELECT  COALESCE(idpacs,'') AS idpacs " +
                    " FROM " + ClsTableName.ChiDinhCLS +
                    " WHERE   " +
                    "    mabn = :mabn AND" +
                    "    makb = :makb AND" +
                    "    macls = :macls AND" +
                    "    ngaykcb = :ngaykcb AND" +
                    "    COALESCE(xoa,0) = 0 ";
                object[,] param = new object[,] {{ "mabn", mabn }, 
                                                    { "makb", makb }, 
                                                    { "macls", macls }, 
                                                    { "ngaykcb", ngaykcb } };
                idpacs = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString() ?? "";
            }
            catch (NpgsqlException ex) { throw ex; }
            return idpacs;
        }

        /// <summary>
        /// Clears the PACS identifiers only when the stored idpacs equals the one given. Returns
        /// true only if at least one row changed. A mismatched ID is a no-op that returns false.
        /// </summary>
        public bool HuyIDPACS(string mabn, string makb,DateTime ngaykcb,string macls, string idpacs)
        {
            bool kq = false;
            string ssudungstt = LibraryApp.ClsThamSo.GetThamSo("ha.sudungstt");
            // dath is reset to 0 together with the IDs, except when "ha.sudungstt" is "1".
            string sthuy = ", dath = 0 ";
            if (ssudungstt.Trim().Equals("1"))
            {
                sthuy = "";
            }
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // Also clears idbundlereport, which UpdateIDPACS leaves unchanged. Deleted rows
                // match too, because xoa is not filtered.
                string strsql =
                    " UPDATE " + ClsTableName.ChiDinhCLS + " SET idbundle = '', idbundlereport = '', idpacs='' " + sthuy +
                    " WHERE" +
                    "    mabn = :mabn AND" +
                    "    makb = :makb AND" +
                    "    macls = :macls AND" +
                    "    ngaykcb = :ngaykcb AND" +
                    "    idpacs = :idpacs ";
                int i = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strsql,
                    CreateParameters.ParamArray(new object[,] {{ "mabn", mabn }, 
                        { "makb", makb }, 
                        { "ngaykcb", ngaykcb }, 
                        { "macls", macls }, 
                        { "idpacs", idpacs }  }));
                // i counts the changed rows, so true means at least one order held that exact
                // idpacs.
                if(i>0) kq = true;
                trans.Commit();
            }
            catch (NpgsqlException ex) { trans.Rollback(); throw ex; }
            finally { trans.Dispose(); }
            return kq;
        }

        /// <summary>
        /// Reads the id column of one active order and returns it as text. NULL xoa, no match or a
        /// NULL id gives "".
        /// </summary>
        public string GetID(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            string id = "";
            try
            {
                string strsql =
                    " SELECT  id FROM " + ClsTableName.ChiDinhCLS +
                    " WHERE   mabn = :mabn AND" +
                    "          makb = :makb AND" +
                    "          macls = :macls AND" +
                    "          ngaykcb = :ngaykcb AND" +
                    "          xoa = 0 ";
                object[,] param = new object[,] { { "mabn", mabn }, 
                                                    { "makb", makb }, 
                                                    { "macls", macls }, 
                                                    { "ngaykcb", ngaykcb } };
                id = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString() ?? "";
            }
            catch (NpgsqlException ex) { throw ex; }
            return id;
        }

        public DataTable GetBenhNhanDaKham(string mabn, string makb, DateTime ngaychidinh, string macls)
        {
            dt = new DataTable();
            try
            {
                // ls.* returns every order column, so the result's layout follows the table's
                // current columns. tenbschandoan is the performing doctor (manv_th), not the
                // ordering one. diachi prefers noict when it is set. dvtuoi is NULL for units
                // other than 1, 2 and 3, and xoa is not filtered.
                string strsql =
                    " SELECT	ls.*," +
                    "           (benhnhan.holot || ' ' || benhnhan.ten) AS hoten," +
                    "           (CASE WHEN benhnhan.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END) AS gioitinh," +
                    "           dangky.tuoi," +
                    "           CASE WHEN COALESCE(benhnhan.noict,'') = '' THEN benhnhan.diachi ELSE benhnhan.noict END AS diachi," +
                    "           (nhanvien.holot || ' ' || nhanvien.ten) AS tenbschandoan," +
                    "           benhly.tenbl,dangky.cannang,dangky.chieucao," +
                    "           (CASE" +
                    "               WHEN dangky.dvttuoi = 1 THEN ''" +
                    "               WHEN dangky.dvttuoi = 2 THEN 'tháng'" +
                    "               WHEN dangky.dvttuoi = 3 THEN 'ngày'" +
                    "           END) AS dvtuoi" +
                    " FROM	    " + ClsTableName.ChiDinhCLS + " ls" +
                    "           LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON ls.manv_th = nhanvien.manv" +
                    "           LEFT JOIN " + ClsTableName.DmBenhLy + " benhly ON ls.mabl = benhly.mabl " +
                    "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON	ls.mabn = benhnhan.mabn" +
                    "           LEFT JOIN " + ClsTableName.PsDangKy + " dangky ON ls.mabn = dangky.mabn AND ls.makb = dangky.makb AND dangky.xoa = 0" +
                    " WHERE	ls.mabn = :mabn AND" +
                    "           ls.makb = :makb AND" +
                    "           ls.macls = :macls AND" +
                    "           ls.ngaykcb = :ngaykcb ";
                object[,] param = new object[,] { { "mabn", mabn }, 
                                                    { "makb", makb }, 
                                                    { "macls", macls }, 
                                                    { "ngaykcb", ngaychidinh } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// True only when the visit's active lab orders on that date exist and every one has
        /// ptmiengiam 100. No orders give false.
        /// </summary>
        public bool GetMienGiamXN100(string mabn, string makb, DateTime ngaykcb)
        {
            bool flagmgxn = false;
            try
            {
                // The comma join with dmcls leaves out orders whose test is missing from the
                // catalogue.
                string sql =
                    " SELECT  COALESCE(miengiam,0) AS miengiam,COALESCE(chidinh.ptmiengiam,0) AS ptmiengiam" +
                    " FROM " + ClsTableName.ChiDinhCLS + " chidinh," +
                    "       " + ClsTableName.DmCLS + " cls" +
                    " WHERE   mabn = :mabn AND" +
                    "          makb = :makb AND" +
                    "          chidinh.macls = cls.macls AND" +
                    "          cls.kho = 'XN' AND" +
                    "          ngaykcb = :ngaykcb AND" +
                    "          COALESCE(chidinh.xoa,0) = 0 ";

                object[,] param = new object[,] { { "mabn", mabn }, 
                                                    { "makb", makb },
                                                    { "ngaykcb", ngaykcb } };
                DataTable dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,
                    sql, CreateParameters.ParamArray(param));
                if (dt.Rows.Count > 0)
                {
                    DataTable dttim = dt.Copy();
                    // RowFilter compares the decimal column numerically, so 100.0 passes too.
                    // Example: lab orders at 100, 100 and 50 give 2 of 3, so the method returns
                    // false.
                    dttim.DefaultView.RowFilter = "ptmiengiam = 100";
                    dttim = dttim.DefaultView.ToTable().Copy();
                    // Equal counts mean every row passed the filter, since the filtered table can
                    // only be smaller.
                    if (dt.Rows.Count.Equals(dttim.Rows.Count))
                    {
                        flagmgxn = true;
                    }
                }

            }
            catch (NpgsqlException ex) { throw ex; }
            return flagmgxn;
        }
        #endregion

        #region Check bẩn từ xét nghiệm hóa sinh
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// True if any insured-category lab order of the listed types exists for the visit time.
        /// The coverage flag on the order is not checked.
        /// </summary>
        public bool CheckBHYTXetNghiem(string mabn, string makb, string maloai, DateTime ngaykcb)
        {
            bool kq = false;
            // ngaykcb is matched as an exact timestamp, and the types come from TachDanhSachMa, as
            // in CheckBHYTKhongThanhXetNghiem.
            string strsql =
                " SELECT EXISTS" +
                "   ( " +
                "      SELECT  ls.*" +
                "      FROM " +
                "   current.chidinhcls ls" +
                "        LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt" +
                "        LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "      WHERE" +
                "       dt.bhyt IN(1, 2) AND" +
                "       COALESCE(ls.xoa, 0) = 0 AND" +
                "       ls.mabn = :mabn AND" +
                "       ls.makb = :makb AND" +
                "       cls.kho = 'XN' AND" +
                "       cls.maloai = ANY(:maloai) AND" +
                "       ls.ngaykcb = :ngaykcb" +
                "   ) ";

            object[,] param = new object[,]{  { "mabn", mabn }, 
                                                { "makb", makb }, 
                                                { "ngaykcb", ngaykcb },
                                                { "maloai", TachDanhSachMa(maloai) } };
            try
            {
                kq = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) { throw ex; }
            return kq;
        }

        public bool CheckBHYT(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            bool kq = false;
            // Same test for one test code with no store filter. Insured means category bhyt 1 or
            // 2, and the order's own bhyt flag is not read.
            string strsql =
                " SELECT EXISTS" +
                "   ( " +
                "      SELECT  ls.*" +
                "      FROM " +
                "   current.chidinhcls ls" +
                "        LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt" +
                "      WHERE" +
                "       dt.bhyt IN(1, 2) AND" +
                "       COALESCE(ls.xoa, 0) = 0 AND" +
                "       ls.mabn = :mabn AND" +
                "       ls.makb = :makb AND" +
                "       ls.macls = :macls AND" +
                "       ls.ngaykcb = :ngaykcb" +
                "   ) ";

            object[,] param = new object[,]{  { "mabn", mabn }, 
                                                { "makb", makb }, 
                                                { "macls", macls },
                                                { "ngaykcb", ngaykcb } };
            try
            {
                kq = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) { throw ex; }
            return kq;
        }


        /// <summary>
        /// Runs inside the caller's transaction and lets exceptions pass through unchanged.
        /// </summary>
        public bool CheckBHYT(string mabn, string makb, string macls, DateTime ngaykcb,NpgsqlTransaction trans)
        {
            // The trans parameter hides the adapter's trans field, so the field is not touched.
            bool kq = false;
            string strsql =
                " SELECT EXISTS" +
                "   ( " +
                "      SELECT  ls.*" +
                "      FROM " +
                "   current.chidinhcls ls" +
                "        LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt" +
                "      WHERE" +
                "       dt.bhyt IN(1, 2) AND" +
                "       COALESCE(ls.xoa, 0) = 0 AND" +
                "       ls.mabn = :mabn AND" +
                "       ls.makb = :makb AND" +
                "       ls.macls = :macls AND" +
                "       ls.ngaykcb = :ngaykcb" +
                "   ) ";

            object[,] param = new object[,]{  { "mabn", mabn }, 
                                                { "makb", makb }, 
                                                { "macls", macls },
                                                { "ngaykcb", ngaykcb } };
            kq = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text,
                    strsql, CreateParameters.ParamArray(param))?.ToString() ?? "");
            return kq;
        }

        /// <summary>
        /// COVID test form data. The ordering person is found by login account (taikhoan), not by
        /// staff code.
        /// </summary>
        public DataTable GetThongTinCovid19(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // The label is read through ClsThamSo here, while GetThongTinNongDoCon and the other
            // print queries read it through SystemAdapter.GetSystem.
            string nguoichidinh = LibraryApp.ClsThamSo.GetThamSo("tuden");
            nguoichidinh = nguoichidinh.Replace("'", "''");
            nguoichidinh = nguoichidinh.Replace("[", "");
            dt = new DataTable();
            // thangtuoi and namtuoi always carry their caption and add the age only for the
            // matching unit: months for 2, years for 1. Example: tuoi 18 with unit 2 fills
            // thangtuoi and leaves namtuoi as the bare caption. giamho puts the relation type in
            // brackets before the name when it is set. The address parts come through the dmxa,
            // dmhuyen and dmtinh chain.
            string strsql =
                " SELECT   ls.mabn,ls.makb,ls.macls,ls.ngaykcb,COALESCE(ls.maba) AS maba," +
                "           bn.holot,bn.ten,dk.tuoi,cls.tencls,ls.noitru," +
                "           (CASE" +
                "               WHEN dvttuoi = 2 THEN 'tháng'" +
                "               WHEN dvttuoi = 3 THEN 'ngày'" +
                "               ELSE ''" +
                "           END) AS dvtuoi," +
                "           CASE WHEN dvttuoi = 2 THEN 'Tháng tuổi (<24 tháng): ' || dk.tuoi ELSE 'Tháng tuổi (<24 tháng):' END AS thangtuoi," +
                "           CASE WHEN dvttuoi = 1 THEN 'Năm tuổi (≥24 tháng): ' || dk.tuoi ELSE 'Năm tuổi (≥24 tháng):' END AS namtuoi," +
                "           bn.ngaysinh,COALESCE(dtoc.tendt,'') AS dantoc," +
                "           COALESCE(bn.diachi,'') AS diachi," +
                "           CASE WHEN COALESCE(dk.loaiqh,'') = '' THEN COALESCE(dk.hotenqh,'') ELSE '[' || COALESCE(dk.loaiqh,'') || '] ' || COALESCE(dk.hotenqh,'') END AS giamho," +
                "           COALESCE(dk.dienthoaiqh,'') AS dienthoaigiamho," +
                "           ls.tenmay,ls.kqcdoan,ls.taikhoan," +
                "           CASE WHEN COALESCE(ls.taikhoan,'') = '' THEN '" + nguoichidinh + "' ELSE (nv.holot || ' ' || nv.ten) END AS bacsi," +
                "           CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh,ls.tinhtrang," +
                "           (CASE WHEN COALESCE(ls.maphong,'') != '' THEN ls.maphong ELSE ls.buong END) AS buong," +
                "           ls.sogiuong AS giuong,dv.tendv AS khoa,ls.thangkt,ls.namkt," +
                "           xa.tenxa,huyen.tenhuyen,tinh.tentinh" +
                " FROM 	" + ClsTableName.ChiDinhCLS + " ls" +
                "           LEFT JOIN " + ClsTableName.PsDangKy + " dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0" +
                "           LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON ls.mabn = bn.mabn" +
                "           LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls" +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " nv ON ls.taikhoan = nv.taikhoan" +
                "           LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ls.madv = dv.madv" +
                "           LEFT JOIN current.dmdantoc dtoc ON bn.madt = dtoc.madt" +
                "           LEFT JOIN current.dmxa xa ON bn.maxa = xa.maxa" +
                "           LEFT JOIN current.dmhuyen huyen ON xa.mahuyen = huyen.mahuyen" +
                "           LEFT JOIN current.dmtinh tinh ON huyen.matinh = tinh.matinh" +
                " WHERE    ls.mabn = :mabn AND" +
                "           ls.makb = :makb AND" +
                "           ls.macls = :macls AND" +
                "           ls.ngaykcb = :ngaykcb ";

            object[,] param = new object[,] { { "mabn", mabn }, 
                                              { "makb", makb },
                                              { "macls", macls },
                                              { "ngaykcb", ngaykcb }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public DataTable GetTestThongTinChiDinh(string maloai, DateTime ngaykcb)
        {
            string nguoichidinh = LibraryApp.ClsThamSo.GetThamSo("tuden");
            nguoichidinh = nguoichidinh.Replace("'", "''");
            nguoichidinh = nguoichidinh.Replace("[", "");
            dt = new DataTable();
            // Every active order of one type on a day, across all patients. Orders without a
            // doctor show the label, and the rows are not sorted.
            string strsql =
                " SELECT   ls.mabn,ls.makb,ls.maba,ls.macls,cls.tencls,ls.ngaykcb," +
                "           CASE WHEN COALESCE(ls.manv,'') = '' THEN '" + nguoichidinh + "' ELSE (nv.holot || ' ' || nv.ten) END AS bacsi," +
                "           ls.manv,ls.taikhoan,kqcdoan,cls.maloai,ls.dath,ls.thangkt,ls.namkt" +
                " FROM 	current.chidinhcls ls" +
                "           LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                "           LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv" +
                " WHERE    ls.ngaykcb::date = :ngaykcb::date AND" +
                "           COALESCE(ls.xoa,0) = 0 AND" +
                "           cls.maloai = :maloai ";

            object[,] param = new object[,] { { "ngaykcb", ngaykcb }, 
                                              { "maloai", maloai }  };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strsql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }

        public bool CheckXetNghiemBHYT(string mabn, string makb, DateTime ngaykcb)
        {
            // The order's own bhyt must be 1 as well as its category being insured, and ngaykcb is
            // matched exactly.
            string strsql =
                " SELECT EXISTS" +
                "   ( " +
                "      SELECT  chidinh.*" +
                "      FROM " +
                    ClsTableName.ChiDinhCLS + " chidinh" +
                "   LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls" +
                "   LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                "       WHERE" +
                "       cls.kho='XN' AND" +
                "       doituong.bhyt IN (1,2) AND" +
                "       chidinh.mabn = :mabn AND" +
                "       chidinh.makb = :makb AND" +
                "       COALESCE(chidinh.xoa,0) = 0 AND" +
                "       COALESCE(chidinh.bhyt,0) = 1 AND" +
                "       chidinh.ngaykcb = :ngaykcb" +
                "   )";

            object[,] param = new object[,] {  { "mabn", mabn }, 
                                                    { "makb", makb },
                                                    { "ngaykcb", ngaykcb }  };
            bool kq = false;
            try
            {
                kq = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                     strsql, CreateParameters.ParamArray(param))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) { throw ex; }
            return kq;
        }

        /// <summary>
        /// Returns true only when the visit has insured lab orders and the related record is
        /// already closed. For outpatients that means dain &gt; 0, and for inpatients ravien &gt;
        /// 0.
        /// </summary>
        public bool CheckXetNghiemDaCoPhieu01BHYT(string mabn, string makb, string maba, DateTime ngaykcb)
        {
            string strsqlngoaitru =
                " SELECT EXISTS" +
                "   ( " +
                "      SELECT  dk.*" +
                "      FROM " +
                "   current.psdangky dk" +
                "   LEFT JOIN current.dmdoituong dt ON dk.madt = dt.madt" +
                "       WHERE" +
                "       dk.mabn = :mabn AND" +
                "       dk.makb = :makb AND" +
                "       COALESCE(dt.bhyt, 0) IN (1, 2) AND" +
                "       COALESCE(dk.xoa, 0) = 0 AND" +
                "       COALESCE(dk.dain, 0) > 0" +
                "   ) ";
            string strsqlnoitru =
                " SELECT EXISTS" +
                "   ( " +
                "      SELECT  nt.*" +
                "      FROM " +
                "   current.bnnoitru nt" +
                "   LEFT JOIN current.dmdoituong dt ON nt.madt = dt.madt" +
                "       WHERE" +
                "       nt.mabn = :mabn AND" +
                "       nt.makb = :makb AND" +
                "       nt.maba = :maba AND" +
                "       COALESCE(dt.bhyt, 0) IN (1, 2) AND" +
                "       COALESCE(nt.xoa, 0) = 0 AND" +
                "       COALESCE(nt.ravien, 0) > 0" +
                "   ) ";

            bool kq = false;
            try
            {

                // Without insured lab orders at that time, the method returns false without
                // reading any registration or inpatient record.
                if (CheckXetNghiemBHYT(mabn, makb, ngaykcb))
                {
                    object[,] param = new object[,] {  {"mabn",mabn},
                                                        {"makb",makb}
                                                    };
                    object[,] param2 = new object[,] {  {"mabn",mabn},
                                                        {"makb",makb},
                                                        {"maba",maba}
                                                    };

                    // Example: maba "" gives the outpatient check. "N..." with a psdangky row of
                    // bant 1 also gives the outpatient check. "N..." without such a row gives the
                    // inpatient check, and any other non-empty code does too.
                    if (maba.Trim().Equals(""))
                    {
                        kq = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                            strsqlngoaitru, CreateParameters.ParamArray(param))?.ToString() ?? "");
                    }
                    else if (maba.Substring(0, 1).Equals("N"))
                    {
                        // Looks for a psdangky row for this visit and record with bant 1. There is
                        // no deleted-flag filter.
                        string strsqlkiemtra =
                            " SELECT EXISTS" +
                            "   ( " +
                            "      SELECT *" +
                            "      FROM current.psdangky" +
                            "      WHERE   mabn = :mabn AND" +
                            "               makb = :makb AND" +
                            "               maba = :maba AND" +
                            "               COALESCE(bant, 0) = 1" +
                            "   ) ";
                        bool init = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                            strsqlkiemtra, CreateParameters.ParamArray(param2))?.ToString() ?? "");
                        if (init)
                        {
                            kq = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                                strsqlngoaitru, CreateParameters.ParamArray(param))?.ToString() ?? "");
                        }
                        else 
                        {
                            kq = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                                strsqlnoitru, CreateParameters.ParamArray(param2))?.ToString() ?? "");
                        }
                    }
                    else
                    {
                        kq = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                            strsqlnoitru, CreateParameters.ParamArray(param2))?.ToString() ?? "");
                    }
                }
            }
            catch (NpgsqlException ex) { throw ex; }
            return kq;
        }
        #endregion
    }
}
