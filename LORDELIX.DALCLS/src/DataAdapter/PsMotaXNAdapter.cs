/*
 * Reads and writes the psmotaxn result rows on PostgreSQL through Npgsql, together with the linked
 * chidinhcls order lines, psdangky registrations and a few related tables. Query methods build SQL
 * text, bind named values through CreateParameters.ParamArray and NpgsqlHelper, and return a new
 * DataTable that is also left in the dt field. Most writers open their own serializable
 * transaction on the shared connection and keep it in trans; on an NpgsqlException they roll back
 * and rethrow, otherwise they commit. Insert(DataTable, ...) and Update(DataTable, ...) work
 * inside a transaction the caller supplies and never finish it. Schema upkeep methods run their
 * statements directly and ignore their errors.
 */
using System;
using System.Collections.Generic;
using LORDELIX.DALCLS.Entity;
using System.Data;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Data access for test results (psmotaxn) and the order lines, registrations and reports tied
    /// to them. All methods share the connection from LibraryApp.ClsConnection, and the trans and
    /// dt fields are reused by every call.
    /// </summary>
    public class PsMotaXNAdapter : IAdapter
    {
        /// <summary>
        /// Overwritten by every method that opens its own transaction. Two such calls running at
        /// the same time on one instance would share this field.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Reference copied from LibraryApp.ClsConnection.conn at construction. Every query and
        /// every BeginTransaction call below uses it, and Npgsql only begins a transaction on an
        /// open connection, so the caller must open it first.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Scratch entity. Insert(IEntity) stores the cast argument here, and the DataTable-based
        /// Insert and Update assign a new PsMotaXN for each row, so after a call it holds the last
        /// entity built.
        /// </summary>
        private PsMotaXN psmotaxn;
        /// <summary>
        /// Each query method assigns a new table here and returns it, so a caller keeps only the
        /// table it was handed.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// Writes the journal entry of the batch UpdateNgayXN. It receives that method's
        /// transaction, so the entry commits or rolls back with the date changes.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        /// <summary>
        /// Used for the GetMaCCHN lookups whose result the DataTable-based Insert and Update write
        /// to chidinhcls.nguoi_thuc_hien.
        /// </summary>
        private DmNhanVienAdapter objNhanVienAdapter = new DmNhanVienAdapter();
        /// <summary>
        /// Only the reference is captured. If ClsConnection.conn is later replaced by another
        /// object, this instance keeps using the one it saw here.
        /// </summary>
        public PsMotaXNAdapter()
        {
            // The connection is not opened or closed here; its state is managed by ClsConnection.
            conn = LibraryApp.ClsConnection.conn;
        }

        /// <summary>
        /// Lists patients whose result day is later than the order day. When cathang is true the
        /// date range is skipped and the whole thangkt/namkt period is returned.
        /// </summary>
        public DataTable GetDaThucHienTheoNgayChiDinh(DateTime tungay, DateTime denngay, string thangkt, string namkt, bool cathang)
        {
            dt = new DataTable();

            // Empty by default, so with cathang true the WHERE ends at the ngayxn/ngaykcb
            // comparison and the SQL goes straight to ORDER BY.
            string chucongon = "";
            // The date filter is added only when needed. tungay and denngay are passed only in
            // that case, so the query never carries parameters it does not use.
            if (!cathang)
            {
                // The clause starts with AND and filters on the order line's day (ls.ngaykcb), not
                // on the result's. Both sides are cast to date, so for a range from day 1 to day 3
                // of a month, order lines of those three days pass whatever their clock time.
                chucongon = " AND (ls.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) ";
            }

            // DISTINCT collapses the per-test rows of a visit into one row per patient, visit and
            // order/result time pair. soid shows makb when ls.noitru is 0 or NULL and maba
            // otherwise. The ls.thangkt/namkt tests sit in WHERE, so results with no matching live
            // order line drop out despite the LEFT JOIN. In ngayxn::date > ngaykcb the date side
            // counts as midnight. An order at 10:00 with a result at 08:00 the next day passes,
            // but one with a result the same evening does not. chon is true on every row.
            string sSQL = " SELECT " + 
                            "       DISTINCT xn.mabn,xn.makb," + 
                            "           CASE WHEN COALESCE(ls.noitru,0) = 0 THEN ls.makb ELSE ls.maba END AS soid," + 
                            "           bn.holot,bn.ten,bn.diachi,xn.ngaykcb,xn.ngayxn," + 
                            "           true AS chon" + 
                            "  FROM current.psmotaxn xn" + 
                            "           LEFT JOIN current.chidinhcls ls ON xn.mabn = ls.mabn AND xn.makb = ls.makb AND xn.macls =ls.macls AND xn.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0" + 
                            "           LEFT JOIN current.dmbenhnhan bn ON xn.mabn = bn.mabn" + 
                            "  WHERE" + 
                            "           ls.thangkt = :thangkt AND" + 
                            "           ls.namkt = :namkt AND" + 
                            "           xn.ngayxn::date > xn.ngaykcb " + chucongon +
                            " ORDER BY bn.ten,bn.holot ";

            try
            {
                // The bound values must match the placeholders in sSQL. :tungay and :denngay exist
                // only when chucongon was filled, so this test has to stay in step with the one
                // above.
                if (cathang)
                {
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSQL,
                                    CreateParameters.ParamArray(new object[,] { 
                                        {"thangkt", thangkt},
                                        {"namkt",namkt}
                                    }));
                }
                else
                {
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSQL,
                                CreateParameters.ParamArray(new object[,] { 
                                        {"thangkt", thangkt},
                                        {"namkt",namkt},
                                        {"tungay", tungay},
                                        {"denngay", denngay}
                                    }));
                }
            }
            catch (NpgsqlException ex)
            {
                // Only NpgsqlException is caught and passed on here. Other exception types leave
                // the method without passing through this block.
                throw ex;
            }
            // The caller gets the same table object that the dt field now refers to.
            return dt;
        }

        /// <summary>
        /// Lists the visits of one order day for SMS notices, one row per visit and sms state, with
        /// the latest result time.
        /// </summary>
        public DataTable GetDanhSachSMS(DateTime ngaykcb, string thangkt, string namkt)
        {
            dt = new DataTable();

            // ngayxn is the latest result time of each group through max, and guisms mirrors sms 1
            // as a boolean. The chidinh subquery counts live XN order lines per visit and order
            // time: tong counts every line and dath counts those done. So 5 lines with 3 done give
            // full_kq false, and 5 of 5 give true. A visit with no subquery row has NULL counts,
            // the comparison is NULL, and full_kq is false. thangkt and namkt filter only that
            // subquery, so result rows of the day are listed whatever their period.
            string sSQL = " SELECT " +
                            "   xn.mabn,xn.makb," + 
                            "           (bn.holot || ' ' || bn.ten) AS hoten,xn.thangkt,xn.namkt,xn.manv," + 
                            "           xn.ngaykcb,max(xn.ngayxn) AS ngayxn,COALESCE(xn.sms, 0) AS sms," + 
                            "           CASE WHEN COALESCE(xn.sms, 0) = 1 THEN true ELSE false END AS guisms," + 
                            "           false AS chon," + 
                            "           CASE WHEN chidinh.tong = chidinh.dath THEN true ELSE false END AS full_kq" + 
                            "  FROM current.psmotaxn xn" + 
                            "           LEFT JOIN current.dmbenhnhan bn ON xn.mabn = bn.mabn" + 
                            "           LEFT JOIN" + 
                            "           (" + 
                            "               SELECT  ls.mabn, ls.makb, ls.ngaykcb," + 
                            "                       COUNT(ls.macls) AS tong," + 
                            "                       SUM(CASE WHEN COALESCE(ls.dath, 0) = 1 THEN 1 ELSE 0 END) AS dath" + 
                            "               FROM    current.chidinhcls ls" + 
                            "                       LEFT JOIN CURRENT.dmcls cls ON ls.macls = cls.macls" + 
                            "               WHERE   cls.kho = 'XN' AND" + 
                            "                       COALESCE(ls.xoa, 0) = 0 AND" + 
                            "                       ls.ngaykcb::date = :ngaykcb::date AND" + 
                            "                       ls.thangkt = :thangkt AND" + 
                            "                       ls.namkt = :namkt" + 
                            "               GROUP BY ls.mabn, ls.makb, ls.ngaykcb" + 
                            "           ) chidinh ON xn.mabn = chidinh.mabn AND xn.makb = chidinh.makb AND xn.ngaykcb = chidinh.ngaykcb" + 
                            "  WHERE xn.ngaykcb::date = :ngaykcb::date " + 
                            "  GROUP BY xn.mabn,xn.makb,bn.holot,bn.ten,xn.thangkt,xn.namkt,xn.manv,xn.ngaykcb,xn.sms,chidinh.tong,chidinh.dath ";

            try
            {
                // The single ngaykcb value serves both the outer WHERE and the subquery, so both
                // look at the same calendar day.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSQL,
                                CreateParameters.ParamArray(new object[,] { 
                                        {"ngaykcb", ngaykcb},
                                        {"thangkt", thangkt}, 
                                        {"namkt", namkt} 
                                    }));

                // The sort applies to the DefaultView only; readers of dt.Rows see query order.
                dt.DefaultView.Sort = "ngaykcb,ngayxn";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }


        /// <summary>
        /// Marks every result row of the visit (mabn, makb, ngaykcb) as SMS sent and returns the
        /// number of rows changed.
        /// </summary>
        public int UpdateSMS(string mabn, string makb, DateTime ngaykcb, DateTime ngayxn)
        {
            // Row count reported by ExecuteNonQuery, returned to the caller after the commit.
            int ret = 0;
            // The transaction begins outside the try, so if BeginTransaction itself throws,
            // neither the rollback nor the Dispose below runs.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            // ngaykcb is compared exactly, time included, unlike the ::date filters in the list
            // queries. The caller should therefore pass the value read from a row such as those
            // GetDanhSachSMS returns.
            string sSQL = " UPDATE " + ClsTableName.PsMoTaXN + " SET sms = 1 " +
                            " WHERE mabn = :mabn AND " +
                            "       makb = :makb AND " +
                            "       ngaykcb = :ngaykcb ";

            try
            {
                // A count of 0 means no result row had that exact key. The commit still runs in
                // that case.
                ret = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL,
                                    CreateParameters.ParamArray(new object[,] { 
                                        {"mabn", mabn},
                                        {"makb", makb}, 
                                        {"ngaykcb", ngaykcb} 
                                    }));
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // The rollback undoes any partial UPDATE before the exception is passed on.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Disposed after either the commit or the rollback. The trans field keeps
                // referring to the disposed object until the next call replaces it.
                trans.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Lists results with order day in tungay..denngay for one contract unit. An empty madvhd
        /// selects the visits with no contract, because a missing dk.madvhd is compared as ''.
        /// </summary>
        public DataTable GetDanhSachPDF(DateTime tungay, DateTime denngay, string madvhd)
        {
            dt = new DataTable();

            // tuoi appends ' th' for dvttuoi 2 and ' ng' for 3, so age 5 with unit 2 reads '5 th'.
            // gioitinh gives 'Nam' only for 1, so NULL reads 'Nữ'. nguoichidinh is filled only
            // when the order line has a manv. chandoanbenh joins kqcdoan and kqcdoanp with '; '
            // when the second is non-empty. chon is true while sofilepdf_xn is 0 or NULL, so
            // visits that already have a number come back unchecked. sngaychidinh renders the
            // order time as 14 digits. DISTINCT merges rows that come out identical across the
            // visit's tests.
            string sSQL = " SELECT 	DISTINCT " + 
                            "       xn.mabn,xn.makb,bn.holot || ' ' || bn.ten AS hoten, " + 
                            "       CASE " + 
                            "           WHEN dk.dvttuoi = 2 THEN dk.tuoi || ' th' " + 
                            "           WHEN dk.dvttuoi = 3 THEN dk.tuoi || ' ng' " + 
                            "           ELSE dk.tuoi || '' " + 
                            "       END as tuoi,bn.ngaysinh, " + 
                            "       CASE WHEN COALESCE(bn.gioitinh, 0) = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh, " + 
                            "       bn.diachi,bn.dienthoai, " + 
                            "       COALESCE(dk.madvhd, '') AS madvhd, " + 
                            "       xn.ngaykcb AS ngaychidinh, " + 
                            "       CASE WHEN COALESCE(ls.manv, '') != '' THEN nv.holot || ' ' || nv.ten ELSE '' END AS nguoichidinh, " + 
                            "       CASE WHEN COALESCE(ls.kqcdoanp, '') != '' THEN ls.kqcdoan || '; ' || ls.kqcdoanp ELSE ls.kqcdoan END AS chandoanbenh, " + 
                            "       COALESCE(ls.buong, '') AS buong, COALESCE(ls.sogiuong, '') AS sogiuong, " + 
                            "       COALESCE(dk.sofilepdf_xn, 0) AS sofile, " + 
                            "       CASE WHEN COALESCE(dk.sofilepdf_xn, 0) = 0 THEN true ELSE false END AS chon," + 
                            "       ls.maba,ls.manv,ls.thangkt,ls.namkt,to_char(xn.ngaykcb,'YYYYMMDDHH24MISS') AS sngaychidinh" + 
                            "  FROM current.psmotaxn xn" + 
                            "           LEFT JOIN current.dmbenhnhan bn ON xn.mabn = bn.mabn" + 
                            "           LEFT JOIN current.psdangky dk ON xn.mabn = dk.mabn AND xn.makb = dk.makb AND COALESCE(dk.xoa, 0) = 0" + 
                            "           LEFT JOIN current.chidinhcls ls ON xn.mabn = ls.mabn AND xn.makb = ls.makb AND xn.ngaykcb = ls.ngaykcb AND xn.macls = ls.macls AND COALESCE(ls.xoa, 0) = 0" + 
                            "           LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv" + 
                            "  WHERE    xn.ngaykcb::date BETWEEN :tungay::date AND :denngay::date AND" + 
                            "           COALESCE(dk.madvhd,'') = :madvhd ";

            try
            {
                // madvhd is compared after COALESCE on the database side, so passing an empty
                // string selects the visits without a contract unit. Both dates are cast to date,
                // so their time parts have no effect.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSQL,
                                    CreateParameters.ParamArray(new object[,] { 
                                        {"madvhd", madvhd},
                                        {"tungay", tungay},
                                        {"denngay", denngay}
                                    }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Stores the PDF counter for a visit in PsDangKy, for every registration row of mabn/makb.
        /// </summary>
        public void UpdateSoFilePDF(string mabn, string makb, decimal sofile)
        {
            // Same pattern as UpdateSMS: the transaction is begun outside the try, committed on
            // success, and rolled back and rethrown on an NpgsqlException.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            // No xoa filter is applied, so deleted registration rows of the visit get the counter
            // too. GetDanhSachPDF reads the counter only from live rows. There, a stored nonzero
            // value such as 1 turns chon false on the next listing.
            string sSQL = " UPDATE " + ClsTableName.PsDangKy + " SET sofilepdf_xn = :sofile " + 
                            " WHERE mabn = :mabn AND " +
                            "       makb = :makb ";

            try
            {
                // The row count is not returned. A visit with no registration row therefore
                // changes nothing, and the caller is not told.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL,
                                    CreateParameters.ParamArray(new object[,] { 
                                        {"mabn", mabn},
                                        {"makb", makb}, 
                                        {"sofile", sofile} 
                                    }));
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Moves one result time from ngayxn to ngayxnNEW in both PsMoTaXN and PsKhamXN within one
        /// transaction, so the two tables never disagree on the date. The old ngayxn is part of the
        /// key, so the caller must pass the value currently stored.
        /// </summary>
        public void UpdateNgayXN(string mabn, string makb, DateTime ngaykcb, DateTime ngayxn, DateTime ngayxnNEW, string thangkt, string namkt)
        {
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            // thangkt and namkt appear only in the WHERE, so the row keeps its period. The batch
            // overload below also rewrites the period.
            string sSQL = " UPDATE " + ClsTableName.PsMoTaXN + " " +
                            " SET ngayxn = :ngayxn2 " +
                            " WHERE mabn = :mabn AND " +
                            "       makb = :makb AND " +
                            "       ngaykcb = :ngaykcb AND " +
                            "       ngayxn = :ngayxn AND " +
                            "       thangkt = :thangkt AND " +
                            "       namkt = :namkt ";

            // PsKhamXN is keyed by the same seven values, so the two statements select matching
            // rows in both tables.
            string sSQL2 = " UPDATE " + ClsTableName.PsKhamXN + " " +
                            " SET ngayxn = :ngayxn2 " +
                            " WHERE mabn = :mabn AND " +
                            "       makb = :makb AND " +
                            "       ngaykcb = :ngaykcb AND " +
                            "       ngayxn = :ngayxn AND " +
                            "       thangkt = :thangkt AND " +
                            "       namkt = :namkt ";

            try
            {
                // Both statements share the same key and new value. If the old ngayxn matches
                // nothing, both update zero rows, the commit still succeeds and no error is
                // raised.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL,
                                   CreateParameters.ParamArray(new object[,] { 
                                        {"mabn", mabn},
                                        {"makb", makb},
                                        {"ngaykcb", ngaykcb}, 
                                        {"ngayxn", ngayxn}, 
                                        {"ngayxn2", ngayxnNEW}, 
                                        {"thangkt", thangkt}, 
                                        {"namkt", namkt} 
                                    }));
                // Runs only after the first statement has succeeded. If it throws, the rollback
                // below also undoes the psmotaxn change.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL2,
                                   CreateParameters.ParamArray(new object[,] { 
                                        {"mabn", mabn},
                                        {"makb", makb}, 
                                        {"ngaykcb", ngaykcb}, 
                                        {"ngayxn", ngayxn}, 
                                        {"ngayxn2", ngayxnNEW}, 
                                        {"thangkt", thangkt}, 
                                        {"namkt", namkt} 
                                    }));
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Moves the result dates for a set of rows back onto their order day, re-files them under
        /// thangkt/namkt and writes one journal entry. Each row needs mabn, makb, holot, ten,
        /// ngaykcb and ngayxn. addminute is used only for rows whose moved time would precede the
        /// order.
        /// </summary>
        public bool UpdateNgayXN(DataTable dt, string thangkt, string namkt, double addminute, string taikhoan, string tenmay)
        {
            // Set only after the commit. Every failure is rethrown, so callers receive either true
            // or an exception, never false.
            bool ret = false;
            try
            {
                // Serializable isolation over the whole batch makes it all-or-nothing. A failure
                // on any row rolls back every earlier row too.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Matched on the old ngayxn. thangkt, namkt and ngayxn are all rewritten by the
                // same statement.
                string sSQL = " UPDATE " + ClsTableName.PsMoTaXN + " " +
                                " SET thangkt = :thangkt, namkt = :namkt, ngayxn = :ngayxn2 " +
                                " WHERE mabn = :mabn AND " +
                                "       makb = :makb AND " +
                                "       ngaykcb = :ngaykcb AND " +
                                "       ngayxn = :ngayxn ";

                // Same shape as sSQL, applied to PsKhamXN. Both statements are built once and run
                // for every row.
                string sSQL2 = " UPDATE " + ClsTableName.PsKhamXN + " " +
                                " SET thangkt = :thangkt, namkt = :namkt, ngayxn = :ngayxn2 " +
                                " WHERE mabn = :mabn AND " +
                                "       makb = :makb AND " +
                                "       ngaykcb = :ngaykcb AND " +
                                "       ngayxn = :ngayxn ";
                // Collects one journal line per processed row. An empty dt leaves it blank, so no
                // journal entry is written, but the empty transaction is still committed.
                string noidung = "";
                // Rows are handled in table order inside the one transaction. A later row's read
                // therefore sees the updates already made for earlier rows.
                foreach (DataRow row in dt.Rows)
                {

                    // A DBNull cell also becomes "", because DataRow returns DBNull.Value for a
                    // missing value and its ToString() is empty.
                    string mabn = row["mabn"] == null ? "" : row["mabn"].ToString();
                    string makb = row["makb"] == null ? "" : row["makb"].ToString();
                    // holot and ten are concatenated as objects. A DBNull part adds nothing, so
                    // only the separating space remains.
                    string tenbn = row["ten"] == null ? "" : (row["holot"] + " " + row["ten"]);

                    // ckcb is parsed back from the cell's text using the current culture. An empty
                    // cell makes DateTime.Parse throw a FormatException, which is not an
                    // NpgsqlException and so is not caught below.
                    DateTime ckcb = DateTime.Parse(row["ngaykcb"] == null ? "" : row["ngaykcb"].ToString());
                    // Builds day/month/year hour:minute:second with zero padding for the journal
                    // text. Day 5 of month 3 at 9:07:03 gives "05/03/", then the four-digit year,
                    // then " 09:07:03".
                    string ckcb_str = ckcb.Day.ToString().PadLeft(2, '0') + "/" + ckcb.Month.ToString().PadLeft(2, '0') + "/" + ckcb.Year.ToString() + " " + ckcb.Hour.ToString().PadLeft(2, '0') + ":" + ckcb.Minute.ToString().PadLeft(2, '0') + ":" + ckcb.Second.ToString().PadLeft(2, '0');

                    // cxn is the stored result time. It serves as the key of every statement
                    // below, and only cxn_new is written.
                    DateTime cxn = DateTime.Parse(row["ngayxn"] == null ? "" : row["ngayxn"].ToString());
                    // The new result time keeps the clock time of the old ngayxn but moves it onto
                    // the calendar day of ngaykcb. For example, an order at 10:00 with a result
                    // stamped 15:30 two days later becomes 15:30 on the order day.
                    DateTime cxn_new = new DateTime(ckcb.Year, ckcb.Month, ckcb.Day, cxn.Hour, cxn.Minute, cxn.Second);
                    // A result cannot come before its order. If the moved clock time falls earlier
                    // than ngaykcb, the result is placed at the order time plus addminute instead.
                    // For example, an order at 10:00 with an old result at 08:00 and addminute 15
                    // gives 10:15.
                    if (cxn_new.CompareTo(ckcb) < 0)
                    {
                        // Built from components, so any fraction of a second in ckcb is dropped
                        // and the starting point is the order time on a whole second.
                        cxn_new = new DateTime(ckcb.Year, ckcb.Month, ckcb.Day, ckcb.Hour, ckcb.Minute, ckcb.Second);
                        // addminute is a double, so fractions are kept: 0.5 adds 30 seconds, and
                        // 15 adds a quarter of an hour.
                        cxn_new = cxn_new.AddMinutes(addminute);

                        // min is midnight of the order day, and max is midnight of the day cxn_new
                        // currently falls on. While they differ, the shifted time has spilled past
                        // the order day.
                        DateTime min = new DateTime(ckcb.Year, ckcb.Month, ckcb.Day, 0, 0, 0);
                        // Recomputed from cxn_new after the shift. With an order at 10:00 and
                        // addminute 15, both dates fall on the order day and the loop below is
                        // skipped.
                        DateTime max = new DateTime(cxn_new.Year, cxn_new.Month, cxn_new.Day, 0, 0, 0);
                        // Steps back one second at a time until cxn_new is back on the order day,
                        // so the result ends up no later than 23:59:59 of that day. For example,
                        // an order at 23:50 with addminute 30 gives 00:20 of the next day. After
                        // 1201 steps back this is 23:59:59 of the order day.
                        while (max.CompareTo(min) > 0)
                        {
                            // Each pass moves one second back and recomputes max. The number of
                            // passes equals the seconds by which cxn_new passed midnight, plus
                            // one.
                            cxn_new = cxn_new.AddSeconds(-1);
                            max = new DateTime(cxn_new.Year, cxn_new.Month, cxn_new.Day, 0, 0, 0);
                        }
                    }

                    // This read must run before the two updates below. It keys on the old ngayxn,
                    // and once the updates have moved it the same WHERE would find nothing, so the
                    // macls list for chidinhcls would come back empty.
                    string sSQL_mota = " SELECT * FROM " + ClsTableName.PsMoTaXN + " WHERE mabn = :mabn AND " +
                                       "       makb = :makb AND " +
                                       "       ngaykcb = :ngaykcb AND " +
                                       "       ngayxn = :ngayxn ";
                    // Reads through trans, so it sees rows already changed earlier in this batch.
                    // dtMoTa supplies the macls values for the order-line updates below.
                    DataTable dtMoTa = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sSQL_mota,
                                                       CreateParameters.ParamArray(new object[,] { 
                                                            {"mabn", mabn},
                                                            {"makb", makb}, 
                                                            {"ngaykcb", ckcb}, 
                                                            {"ngayxn", cxn} 
                                                        }));

                    // Both updates match on the old ngayxn (cxn) and write the new one (cxn_new).
                    // They also move the row into the given thangkt/namkt, so the period changes
                    // together with the date.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL,
                                                       CreateParameters.ParamArray(new object[,] { 
                                                            {"mabn", mabn},
                                                            {"makb", makb}, 
                                                            {"thangkt", thangkt},
                                                            {"namkt", namkt},

                                                            {"ngaykcb", ckcb}, 
                                                            {"ngayxn", cxn}, 
                                                            {"ngayxn2", cxn_new} 
                                                        }));
                    // Same key and values as the psmotaxn update, so both tables end on the same
                    // result time for this row.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL2,
                                                       CreateParameters.ParamArray(new object[,] { 
                                                            {"mabn", mabn},
                                                            {"makb", makb}, 
                                                            {"thangkt", thangkt},
                                                            {"namkt", namkt},

                                                            {"ngaykcb", ckcb}, 
                                                            {"ngayxn", cxn}, 
                                                            {"ngayxn2", cxn_new} 
                                                        }));

                    // Every psmotaxn row read above marks its order line as done, with ngaykq set
                    // to the new result time, so the order and the result keep the same date.
                    // Order lines with xoa set are left untouched.
                    foreach (DataRow rowMoTa in dtMoTa.Rows)
                    {
                        // A DBNull macls gives "" here, which matches only an order line whose
                        // macls is the empty string.
                        string macls = rowMoTa["macls"] == null ? "" : rowMoTa["macls"].ToString();
                        // Keyed by the exact order time and macls, without thangkt or namkt. The
                        // order line is therefore found whatever period the result row has just
                        // moved into.
                        string sSQL_up_cls = " UPDATE " + ClsTableName.ChiDinhCLS + " " +
                                             " SET dath = 1, ngaykq = :ngayxn2 " +
                                             " WHERE mabn = :mabn AND " +
                                             "       makb = :makb AND " +
                                             "       ngaykcb = :ngaykcb AND " +
                                             "       macls = :macls AND COALESCE(xoa,0) = 0 ";
                        // Duplicate macls values in dtMoTa repeat the same update, which writes
                        // the same values again.
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL_up_cls,
                                                       CreateParameters.ParamArray(new object[,] { 
                                                            {"mabn", mabn},
                                                            {"makb", makb}, 
                                                            {"ngaykcb", ckcb}, 
                                                            {"macls", macls}, 
                                                            {"ngayxn2", cxn_new} 
                                                        }));
                    }

                    // One log line is added per patient row. addminute.ToString("00") pads to two
                    // digits, so 5 is written as "05". The minutes are logged even when the clamp
                    // above did not use them, which is why the text reads "if any".
                    noidung += "Bệnh nhân [" + tenbn + ", mabn: " + mabn + ", makb: " + makb + ", Ngày chỉ đỉnh: " + ckcb_str + 
                               "; Số phút cộng thêm (nếu có): " + addminute.ToString("00") + ";]\n";
                }

                //Ghi nhật ký chỉnh sửa, điều chỉnh ngày xét nghiệm, cận lâm sàng
                if (!noidung.Trim().Equals(""))
                {
                    // The journal insert takes the same transaction, so the log and the date
                    // changes commit or roll back together.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", 
                                      "Điều chỉnh ngày thực hiện xét nghiệm",
                                      "", "",
                                      "", "", "5", noidung, trans);
                }

                // ret becomes true only after the commit. An NpgsqlException rolls back every row
                // and the log, and is then rethrown.
                trans.Commit();
                ret = true;
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// Inserts one result row in its own transaction and commits it at once.
        /// </summary>
        public void Insert(IEntity entity)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // The cast throws InvalidCastException for any other entity type. That is not an
                // NpgsqlException, so it passes the catch and leaves through the finally, which
                // disposes the transaction.
                psmotaxn = (PsMotaXN)entity;

                // Columns outside this list, such as ngayxn, nvthuchien and mamay, get the table's
                // defaults. The values come from psmotaxn.SetParameter(), which must supply every
                // named placeholder.
                string sSQL = " INSERT INTO " + ClsTableName.PsMoTaXN + " " +
                              "  (mabn, makb, maba, macls, ketqua, maloai, manv, ngaykcb, thangkt, namkt, batthuong, lanthu, taikhoan) " +
                              "  VALUES " +
                              "   (:mabn, :makb, :maba, :macls, :ketqua, :maloai, :manv, :ngaykcb, :thangkt, :namkt, :batthuong, :lanthu, :taikhoan) ";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL,
                                    CreateParameters.ParamArray(psmotaxn.SetParameter()));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Counts the results of type maloai for one visit whose test code is not configured for
        /// that type in CauHinhXN. Zero means every result belongs to the configured set.
        /// </summary>
        public decimal XetNghiemKhongChuan(string mabn, string makb, string maloai, DateTime ngaychidinh)
        {
            // maloai is bound once and used twice: once for the configured list and once for the
            // results. With 4 results of that type and 3 of their codes configured, the count is
            // 1. With no CauHinhXN rows for the type, every result counts. If the configured list
            // holds a NULL macls, NOT IN is never true and the count is 0.
            string sSQL = " SELECT   COUNT(*) AS dem " +
                            " FROM     " + ClsTableName.PsMoTaXN +
                            " WHERE    mabn = :mabn AND " +
                            "           makb = :makb AND " +
                            "           ngaykcb = :ngaykcb AND " +
                            "           macls NOT IN " +
                            "           ( " +
                            "               SELECT macls " +
                            "               FROM " + ClsTableName.CauHinhXN +
                            "              WHERE maloai = :maloai " +
                            "           ) AND " +
                            "           maloai = :maloai ";

            decimal ret = 0;
            try
            {
                // Prefixing "0" turns an empty or null scalar into 0, and a count of 3 into "03" =
                // 3.
                ret = decimal.Parse("0" +
                            NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sSQL,
                                                            CreateParameters.ParamArray(new object[,] { 
                                                                    { "mabn", mabn },
                                                                    { "makb", makb },
                                                                    { "ngaykcb", ngaychidinh },
                                                                    { "maloai", maloai } 
                                                            })));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Lists each distinct performer who has results in the period, with the name from
        /// DmNhanVien. A code with no staff row gets a NULL name.
        /// </summary>
        public DataTable GetBacSiThucHien(string thangkt, string namkt)
        {
            dt = new DataTable();

            // A result with NULL nvthuchien yields a row with NULL manv and NULL hoten. DISTINCT
            // keeps one row per code and name pair, so a performer appears once when the staff
            // table has one row for that manv.
            string sSQL = " SELECT 	DISTINCT motaxn.nvthuchien AS manv,(nhanvien.holot || ' ' || nhanvien.ten) AS hoten" +
                            "  FROM 	" + ClsTableName.PsMoTaXN + " motaxn " +
                            "           LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien " +
                            "           ON motaxn.nvthuchien = nhanvien.manv" +
                            "  WHERE	thangkt = :thangkt AND namkt = :namkt ";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSQL,
                                CreateParameters.ParamArray(new object[,] { 
                                        {"thangkt", thangkt}, 
                                        {"namkt", namkt} 
                                    }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Reports, per patient group, the visit count, sample count and count per test type for
        /// results dated tungay..denngay within thangkt/namkt. Contract visits are pooled under the
        /// group 'HD' only when their group's bhyt is 4. Contract visits of other groups appear in
        /// neither branch.
        /// </summary>
        public DataTable GetLuotTheoDoiTuong(DateTime tungay, DateTime denngay, string thangkt, string namkt)
        {
            // Builds three derived tables and joins them on madt. luot counts distinct visits
            // (makb) per patient group, so a visit with 3 results in one group adds 1. mau sums
            // cls.mau over distinct rows of group, test code, order time, sample count and type,
            // split into per-type columns. loaicls counts distinct visit and type pairs, so a
            // visit with two HH tests adds 1 to hh. A group appears only if luot has it; the other
            // two tables join through LEFT JOIN and can be NULL. Types other than the eight listed
            // count only in the totals.
            string sSql = " SELECT	luot.madt,luot.tendt,luot.tongluot,mau.tongmau,"+
                          "           loaicls.hh,loaicls.sh,loaicls.nt,loaicls.ht,loaicls.md,loaicls.gu,loaicls.cm,loaicls.kh,"+
                          "           mau.hh_mau,mau.sh_mau,mau.nt_mau,mau.ht_mau,mau.md_mau,mau.gu_mau,mau.cm_mau,mau.kh_mau"+
                          "  FROM  (" +
                          "                 SELECT	madt,tendt,COUNT(makb) AS tongluot" +
                          "                 FROM    " +
                          "                 (" +
                          "                     SELECT DISTINCT mota.makb,chidinh.madt,doituong.tendt" +
                          "                     FROM 	" + ClsTableName.PsMoTaXN + " mota" +
                          "                            LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh" +
                          "                            ON	mota.mabn = chidinh.mabn AND" +
                          "                                mota.makb = chidinh.makb AND" +
                          "                                mota.ngaykcb = chidinh.ngaykcb AND" +
                          "                                COALESCE(mota.manv,'') = COALESCE(chidinh.manv,'') AND" +
                          "                                mota.macls = chidinh.macls" +
                          "                            LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                          "                            LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                          "                     WHERE	chidinh.xoa = 0 AND chidinh.dath = 1 AND" +
                          "                            mota.thangkt = :thangkt AND" +
                          "                            mota.namkt = :namkt AND" +
                          "                            mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date AND COALESCE(dk.madvhd,'') = ''" +
                          "                     UNION ALL" +
                          "                     SELECT DISTINCT mota.makb,'HD' AS madt,'Khám sức khỏe hợp đồng' AS tendt" +
                          "                     FROM 	" + ClsTableName.PsMoTaXN + " mota" +
                          "                            LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh" +
                          "                            ON	mota.mabn = chidinh.mabn AND" +
                          "                                mota.makb = chidinh.makb AND" +
                          "                                mota.ngaykcb = chidinh.ngaykcb AND" +
                          "                                COALESCE(mota.manv,'') = COALESCE(chidinh.manv,'') AND" +
                          "                                mota.macls = chidinh.macls" +
                          "                            LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                          "                            LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                          "                     WHERE	chidinh.xoa = 0 AND chidinh.dath = 1 AND" +
                          "                            mota.thangkt = :thangkt AND" +
                          "                            mota.namkt = :namkt AND" +
                          "                            mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date AND" +
                          "                            COALESCE(dk.madvhd,'') != '' AND doituong.bhyt = 4" +
                          "                 ) ketqua" +
                          "                 GROUP BY madt,tendt" +
                          "  ) luot" +
                          "  LEFT JOIN" +
                          "  (" +
                          "                 SELECT	madt,SUM(mau) AS tongmau," +
                          "                         NULLIF(SUM(CASE WHEN maloai='HH' THEN mau ELSE null END),0) AS hh_mau," +
                          "                         NULLIF(SUM(CASE WHEN maloai='SH' THEN mau ELSE null END),0) AS sh_mau," +
                          "                         NULLIF(SUM(CASE WHEN maloai='NT' THEN mau ELSE null END),0) AS nt_mau," +
                          "                         NULLIF(SUM(CASE WHEN maloai='HT' THEN mau ELSE null END),0) AS ht_mau," +
                          "                         NULLIF(SUM(CASE WHEN maloai='MD' THEN mau ELSE null END),0) AS md_mau," +
                          "                         NULLIF(SUM(CASE WHEN maloai='GU' THEN mau ELSE null END),0) AS gu_mau," +
                          "                         NULLIF(SUM(CASE WHEN maloai='CM' THEN mau ELSE null END),0) AS cm_mau," +
                          "                         NULLIF(SUM(CASE WHEN maloai='KH' THEN mau ELSE null END),0) AS kh_mau" +
                          "                 FROM    " +
                          "                 (" +
                          "                     SELECT DISTINCT chidinh.madt,mota.macls,mota.ngaykcb,cls.mau,mota.maloai" +
                          "                     FROM 	" + ClsTableName.PsMoTaXN + " mota" +
                          "                            LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh" +
                          "                            ON	mota.mabn = chidinh.mabn AND" +
                          "                                mota.makb = chidinh.makb AND" +
                          "                                mota.ngaykcb = chidinh.ngaykcb AND" +
                          "                                COALESCE(mota.manv,'') = COALESCE(chidinh.manv,'') AND" +
                          "                                mota.macls = chidinh.macls" +
                          "                            LEFT JOIN " + ClsTableName.DmCLS + " cls ON mota.macls = cls.macls" +
                          "                            LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                          "                            LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                          "                     WHERE	chidinh.xoa = 0 AND chidinh.dath = 1 AND" +
                          "                            mota.thangkt = :thangkt AND" +
                          "                            mota.namkt = :namkt AND" +
                          "                            mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date AND" +
                          "                            COALESCE(cls.mau,0) > 0 AND COALESCE(dk.madvhd,'') = ''" +
                          "                     UNION ALL" +
                          "                     SELECT DISTINCT 'HD' AS madt,mota.macls,mota.ngaykcb,cls.mau,mota.maloai" +
                          "                     FROM 	" + ClsTableName.PsMoTaXN + " mota" +
                          "                            LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh" +
                          "                            ON	mota.mabn = chidinh.mabn AND" +
                          "                                mota.makb = chidinh.makb AND" +
                          "                                mota.ngaykcb = chidinh.ngaykcb AND" +
                          "                                COALESCE(mota.manv,'') = COALESCE(chidinh.manv,'') AND" +
                          "                                mota.macls = chidinh.macls" +
                          "                            LEFT JOIN " + ClsTableName.DmCLS + " cls ON mota.macls = cls.macls" +
                          "                            LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                          "                            LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                          "                     WHERE	chidinh.xoa = 0 AND chidinh.dath = 1 AND" +
                          "                            mota.thangkt = :thangkt AND" +
                          "                            mota.namkt = :namkt AND" +
                          "                            mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date AND" +
                          "                            COALESCE(cls.mau,0) > 0 AND" +
                          "                            COALESCE(dk.madvhd,'') != '' AND doituong.bhyt = 4" +
                          "                 ) ketqua" +
                          "                 GROUP BY madt" +
                          "  ) mau" +
                          "  ON luot.madt = mau.madt" +
                          "  LEFT JOIN" +
                          "  (" +
                          "                 SELECT	madt," +
                          "                         NULLIF(COUNT(CASE WHEN maloai='HH' THEN 1 ELSE null END),0) AS hh," +
                          "                         NULLIF(COUNT(CASE WHEN maloai='SH' THEN 1 ELSE null END),0) AS sh," +
                          "                         NULLIF(COUNT(CASE WHEN maloai='NT' THEN 1 ELSE null END),0) AS nt," +
                          "                         NULLIF(COUNT(CASE WHEN maloai='HT' THEN 1 ELSE null END),0) AS ht," +
                          "                         NULLIF(COUNT(CASE WHEN maloai='MD' THEN 1 ELSE null END),0) AS md," +
                          "                         NULLIF(COUNT(CASE WHEN maloai='GU' THEN 1 ELSE null END),0) AS gu," +
                          "                         NULLIF(COUNT(CASE WHEN maloai='CM' THEN 1 ELSE null END),0) AS cm," +
                          "                         NULLIF(COUNT(CASE WHEN maloai='KH' THEN 1 ELSE null END),0) AS kh" +
                          "                 FROM    " +
                          "                 (" +
                          "                     SELECT 	DISTINCT mota.makb,chidinh.madt,mota.maloai" +
                          "                     FROM 	" + ClsTableName.PsMoTaXN + " mota" +
                          "                            LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh" +
                          "                            ON	mota.mabn = chidinh.mabn AND" +
                          "                                mota.makb = chidinh.makb AND" +
                          "                                mota.ngaykcb = chidinh.ngaykcb AND" +
                          "                                COALESCE(mota.manv,'') = COALESCE(chidinh.manv,'') AND" +
                          "                                mota.macls = chidinh.macls" +
                          "                            LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                          "                            LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                          "                     WHERE	chidinh.xoa = 0 AND chidinh.dath = 1 AND" +
                          "                            mota.thangkt = :thangkt AND" +
                          "                            mota.namkt = :namkt AND" +
                          "                            mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date AND COALESCE(dk.madvhd,'') = ''" +
                          "                     UNION ALL" +
                          "                     SELECT 	DISTINCT mota.makb,'HD' AS madt,mota.maloai" +
                          "                     FROM 	" + ClsTableName.PsMoTaXN + " mota" +
                          "                            LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh" +
                          "                            ON	mota.mabn = chidinh.mabn AND" +
                          "                                mota.makb = chidinh.makb AND" +
                          "                                mota.ngaykcb = chidinh.ngaykcb AND" +
                          "                                COALESCE(mota.manv,'') = COALESCE(chidinh.manv,'') AND" +
                          "                                mota.macls = chidinh.macls" +
                          "                            LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                          "                            LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0" +
                          "                     WHERE	chidinh.xoa = 0 AND chidinh.dath = 1 AND" +
                          "                            mota.thangkt = :thangkt AND" +
                          "                            mota.namkt = :namkt AND" +
                          "                            mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date AND" +
                          "                            COALESCE(dk.madvhd,'') != '' AND doituong.bhyt = 4" +
                          "                 ) ketqua" +
                          "                 GROUP BY madt" +
                          "  ) loaicls" +
                          "  ON luot.madt = loaicls.madt ";

            // In every derived table, the first branch takes visits whose registration has no
            // madvhd, under the order line's own madt. The UNION ALL branch relabels contract
            // visits as 'HD'. One registration row cannot satisfy both branches, since one
            // requires an empty madvhd and the other a non-empty one. The chidinh filters sit in
            // WHERE, so results without a done, live order line with the same requester are left
            // out.
            dt = new DataTable();
            try
            {
                // Each of the four values is referenced six times in the text, once per branch.
                // NULLIF turns a zero count or sum into NULL, so empty cells come back as DBNull
                // rather than 0.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSql,
                                    CreateParameters.ParamArray(new object[,] { 
                                            {"tungay", tungay}, 
                                            {"denngay", denngay}, 
                                            {"thangkt", thangkt}, 
                                            {"namkt", namkt} 
                                        }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists repeat runs (lanthu above 1) for orders dated tungay..denngay, grouped by test
        /// type in catalogue order.
        /// </summary>
        public DataTable GetLanThu(DateTime tungay, DateTime denngay)
        {
            // The nested LEFT JOINs attach loaicls through cls and doituong through chidinh, so a
            // missing catalogue or order row leaves the result row in place with NULL names. The
            // date range is applied to the order line inside its ON and to the result in WHERE. A
            // NULL lanthu counts as 0, so only runs numbered 2 or higher are listed. Rows are
            // ordered by type name, catalogue position and result time.
            string sSql = " SELECT 	mota.macls,cls.tencls,cls.dvt,mota.makb,mota.ngayxn, " +
                            "          (benhnhan.holot || ' ' || benhnhan.ten) AS hoten, " +
                            "          (nhanvien.holot || ' ' || nhanvien.ten) AS nvthuchien, " +
                            "           COALESCE(mota.lanthu,0) AS lanthu,loaicls.tenloai, " +
                            "           doituong.tendt " +
                            "  FROM 	" + ClsTableName.PsMoTaXN + " mota " +
                            "           LEFT JOIN " + ClsTableName.DmCLS + " cls " +
                            "               LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
                            "               ON cls.maloai = loaicls.maloai " +
                            "           ON mota.macls = cls.macls " +
                            "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON mota.mabn = benhnhan.mabn" +
                            "           LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON mota.nvthuchien = nhanvien.manv" +
                            "           LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh " +
                            "               LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong " +
                            "               ON chidinh.madt = doituong.madt " +
                            "           ON	mota.mabn = chidinh.mabn AND " +
                            "               mota.makb = chidinh.makb AND " +
                            "               mota.ngaykcb = chidinh.ngaykcb AND " +
                            "               mota.macls = chidinh.macls AND " +
                            "               COALESCE(mota.manv,'') = COALESCE(chidinh.manv) AND " +
                            "               chidinh.xoa = 0 AND " +
                            "               chidinh.ngaykcb::date BETWEEN :tungay::date AND :denngay::date " +
                            "  WHERE	mota.ngaykcb::date BETWEEN :tungay::date AND :denngay::date AND " +
                            "           COALESCE(mota.lanthu,0) > 1 " +
                            "  ORDER BY loaicls.tenloai,cls.stt,cls.sttxn,mota.ngayxn ";

            dt = new DataTable();

            try
            {
                // Both dates are cast to date in the SQL, so their time parts have no effect. A
                // one-day list passes the same day twice.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSql,
                                CreateParameters.ParamArray(new object[,] { { 
                                                                "tungay", tungay }, {
                                                              "denngay", denngay } }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Probes whether psmotaxn has a lanthu column. WHERE 1=0 returns no rows, so only the
        /// parse and plan run. Any exception, for whatever cause, is read as the column being
        /// absent.
        /// </summary>
        public bool CheckLanThu()
        {
            // Starts true and is cleared only by the catch below.
            bool ret = true;
            try
            {
                //Kiem tra trường lanthu xem đã có chưa
                string sSQL = " SELECT lanthu " +
                                " FROM " + ClsTableName.PsMoTaXN + " WHERE 1=0 ";
                // The scalar is discarded; only whether the statement runs matters.
                NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sSQL);
            }
            catch
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Copies the performer and result time from PsKhamXN into result rows that have no
        /// performer yet. It runs without a transaction, so the first statement stays applied even
        /// if the second fails.
        /// </summary>
        public void UpdateNVThucHien()
        {
            // The requester match uses COALESCE on both sides, so a result with no manv pairs with
            // a PsKhamXN row that has no bschidinh. If several PsKhamXN rows match one result row,
            // PostgreSQL takes the values from one of them with no defined choice. ngayxn is
            // overwritten together with nvthuchien.
            string sSQL = " UPDATE " + ClsTableName.PsMoTaXN + " mota" +
                            " SET nvthuchien = khamxn.manv, ngayxn = khamxn.ngayxn " +
                            " FROM " + ClsTableName.PsKhamXN + " khamxn " +
                            " WHERE	mota.mabn = khamxn.mabn AND " +
                            "           mota.makb = khamxn.makb AND " +
                            "           mota.ngaykcb = khamxn.ngaykcb AND " +
                            "           COALESCE(mota.manv,'') = COALESCE(khamxn.bschidinh,'') AND " +
                            "           mota.thangkt = khamxn.thangkt AND " +
                            "           mota.namkt = khamxn.namkt AND " +
                            "           COALESCE(mota.nvthuchien,'') = ''";

            // This second pass drops the ngaykcb and period match. Because of the empty-nvthuchien
            // filter, it only reaches rows the first pass left unfilled.
            string sSQL2 = " UPDATE " + ClsTableName.PsMoTaXN + " mota" +
                            " SET nvthuchien = khamxn.manv, ngayxn = khamxn.ngayxn " +
                            " FROM " + ClsTableName.PsKhamXN + " khamxn " +
                            " WHERE	mota.mabn = khamxn.mabn AND " +
                            "          mota.makb = khamxn.makb AND " +
                            "          COALESCE(mota.manv,'') = COALESCE(khamxn.bschidinh,'') AND " +
                            "          COALESCE(mota.nvthuchien,'') = ''";

            try
            {
                // The exact pass must run first. Running the looser sSQL2 first would fill rows
                // from a PsKhamXN row of another order time or period before the exact match could
                // claim them.
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sSQL);
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sSQL2);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Records results for the rows of dtDichVu within the caller's transaction. No commit or
        /// rollback happens here, so the caller owns the outcome. Each row needs mabn, makb,
        /// ngaykcb, giolaymau, macls, ketqua, maloai, manv, batthuong, lanthu, mamay and
        /// phuongphapxn.
        /// </summary>
        public void Insert(DataTable dtDichVu, string madt, string manv, DateTime ngayxn, string taikhoan,
                           string manv_nguoithuchien, string thangkt, string namkt, NpgsqlTransaction transaction)
        {
            // Unlike Insert(IEntity), this list includes nvthuchien, ngayxn, mamay, phuongphapxn
            // and manv_thuchien, and leaves out maba.
            string sSQL = " INSERT INTO " + ClsTableName.PsMoTaXN +
                               "  (mabn, makb, macls, ketqua, maloai, manv, ngaykcb, thangkt, namkt, batthuong, lanthu, nvthuchien, ngayxn, taikhoan, mamay, phuongphapxn,manv_thuchien) " +
                               "  VALUES " +
                               "   (:mabn, :makb, :macls, :ketqua, :maloai, :manv, :ngaykcb, :thangkt, :namkt, :batthuong, :lanthu, :nvthuchien, :ngayxn, :taikhoan, :mamay, :phuongphapxn,:manv_thuchien) ";

            // Marks the matching order line as done and stamps it with the batch result time, the
            // GetMaCCHN value looked up below, and the row's sample time.
            string sSQL_up_cls = " UPDATE  " + ClsTableName.ChiDinhCLS +
                                  " SET dath = 1, ngaykq = :ngaykq, nguoi_thuc_hien = :nguoi_thuc_hien, giolaymau = :giolaymau " +
                                  " WHERE   mabn = :mabn AND " +
                                  "          makb = :makb AND " +
                                  "          ngaykcb = :ngaykcb AND " +
                                  "          macls = :macls AND " +
                                  "          xoa = 0 ";
            // The practising-certificate code is looked up once for manv_nguoithuchien and reused
            // for every row, because all rows share one performer.
            string manv_raw = objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien);
            //Luu thong tin mo ta xet nghiem
            foreach (DataRow row in dtDichVu.Rows)
            {
                //Update dath
                NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sSQL_up_cls,
                                    CreateParameters.ParamArray(
                                       new object[,] { 
                                            {"mabn", row["mabn"] == null ? "" : row["mabn"].ToString()}, 
                                            {"makb", row["makb"] == null ? "" : row["makb"].ToString()}, 
                                            {"ngaykcb", Convert.ToDateTime(row["ngaykcb"])},
                                            {"giolaymau", Convert.ToDateTime(row["giolaymau"])},
                                            {"macls", row["macls"] == null ? "" : row["macls"].ToString()},
                                            {"ngaykq", ngayxn},
                                            {"nguoi_thuc_hien", manv_raw}
                                        }));

                // The order-line update above runs before the existence check. A row whose result
                // already exists therefore still has its order line stamped with this ngayxn,
                // performer code and giolaymau, while its psmotaxn row stays as it was.
                psmotaxn = new PsMotaXN();
                psmotaxn.Mabn = row["mabn"] == null ? "" : row["mabn"].ToString();
                psmotaxn.Makb = row["makb"] == null ? "" : row["makb"].ToString();
                // Convert.ToDateTime throws on a DBNull cell, so every row needs both ngaykcb and
                // giolaymau.
                psmotaxn.Ngaykcb = Convert.ToDateTime(row["ngaykcb"]);
                psmotaxn.Macls = row["macls"] == null ? "" : row["macls"].ToString();
                psmotaxn.Ketqua = row["ketqua"] == null ? "" : row["ketqua"].ToString();
                psmotaxn.Maloai = row["maloai"] == null ? "" : row["maloai"].ToString();
                psmotaxn.Manv = row["manv"] == null ? "" : row["manv"].ToString();  //manv nguoi yeu cau xn
                // "--" in the requester column means no requesting doctor, so it is stored as an
                // empty code.
                if (psmotaxn.Manv.Trim().Equals("--"))
                {
                    psmotaxn.Manv = "";
                }
                // The period comes from the arguments, not from the row, so every row inserted in
                // the batch is filed under the same thangkt and namkt.
                psmotaxn.Thangkt = thangkt;
                psmotaxn.Namkt = namkt;
                // batthuong must be text that bool.Parse accepts ("True"/"False"). Any other value
                // throws and leaves the caller's transaction to decide.
                bool batthuong = bool.Parse(row["batthuong"] == null ? "" : row["batthuong"].ToString());
                psmotaxn.Batthuong = batthuong ? 1 : 0;

                // Prefixing "0" makes an empty lanthu parse as 0, and "2" parses as "02" = 2.
                psmotaxn.Lanthu = decimal.Parse("0" + row["lanthu"].ToString());

                // Nvthuchien receives the manv argument, while Manv_thuchien below receives
                // manv_nguoithuchien. They are two separate columns filled from two separate
                // parameters.
                psmotaxn.Nvthuchien = manv; //nguoi thuc hien xn
                // One result time for the whole batch: the same value written to ngaykq above.
                psmotaxn.Ngayxn = ngayxn;

                psmotaxn.Taikhoan = taikhoan;

                psmotaxn.Mamay = row["mamay"] == null ? "" : row["mamay"].ToString();
                psmotaxn.Phuongphapxn = row["phuongphapxn"] == null ? "" : row["phuongphapxn"].ToString();

                psmotaxn.Manv_thuchien = manv_nguoithuchien;

                //Kiểm tra dịch vụ xét nghiệm đã tồn tại chưa?
                string sql = " SELECT EXISTS( SELECT * FROM " + ClsTableName.PsMoTaXN + " WHERE " +
                             "   mabn = :mabn AND " +
                             "           makb = :makb AND " +
                             "           macls = :macls AND " +
                             "           ngaykcb = :ngaykcb " +
                             "  ) ";
                // The check runs inside the caller's transaction, so it also sees rows inserted
                // earlier in this loop. Two dtDichVu rows with the same mabn, makb, macls and
                // ngaykcb therefore produce one psmotaxn row.
                Boolean exists = false;
                object scalar = NpgsqlHelper.ExecuteScalar(transaction, CommandType.Text, sql,
                            CreateParameters.ParamArray(new object[,] { 
                            {"mabn", psmotaxn.Mabn},
                            {"makb", psmotaxn.Makb}, 
                            {"macls", psmotaxn.Macls},
                            {"ngaykcb", psmotaxn.Ngaykcb} 
                        }));
                // EXISTS comes back as a boolean whose text is "True"/"False", which is what
                // Boolean.Parse expects.
                exists = Boolean.Parse(scalar == null ? "" : scalar.ToString());

                // Insert happens only when no row exists for mabn, makb, macls and ngaykcb. An
                // existing result is neither duplicated nor overwritten here; changing its values
                // goes through Update(DataTable, ...).
                if (!exists)
                {
                    NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sSQL,
                                    CreateParameters.ParamArray(psmotaxn.SetParameter()));
                }
            }
        }

        /// <summary>
        /// Lists the results of one order day in a period. ma joins makb, the requester and the
        /// order time (DDMMYYHH24MISS) into one key per order.
        /// </summary>
        public DataTable GetDaKham(DateTime ngaylv, string thangkt, string namkt)
        {
            // ma concatenates makb, the requester (or ''), and the order time as DDMMYYHH24MISS, a
            // 12-character text. All results of one order share it; a different requester or order
            // time gives a different ma. motaxn.* returns every psmotaxn column, and chon starts
            // false on each row.
            string sSql = " SELECT 	(motaxn.makb || COALESCE(motaxn.manv,'') || to_char(motaxn.ngaykcb,'DDMMYYHH24MISS')) AS ma, " +
                          "                 motaxn.*,cls.tencls,cls.macha,cls.laybo,loaicls.tenloai, false AS chon" +
                          "  FROM 	" + ClsTableName.PsMoTaXN + " motaxn" +
                          "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                          "               LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls" +
                          "               ON cls.maloai = loaicls.maloai" +
                          "           ON motaxn.macls = cls.macls" +
                          "  WHERE	motaxn.ngaykcb::date = :ngaylv::date AND" +
                          "           motaxn.thangkt = :thangkt AND" +
                          "           motaxn.namkt = :namkt " +
                          "  ORDER BY motaxn.mabn,motaxn.makb,motaxn.ngaykcb,cls.stt,cls.sttxn ASC ";

            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSql,
                                CreateParameters.ParamArray(new object[,] { 
                                        {"ngaylv", ngaylv}, 
                                        {"thangkt", thangkt}, 
                                        {"namkt", namkt} 
                                    }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists work of one day from both psmotaxn (loai 0) and PsDOM (loai 1). A row qualifies
        /// when either its order day or its performed day is ngaylv. Here ma is built from the
        /// performer and the performed time rather than the requester and the order time.
        /// </summary>
        public DataTable GetDaKham(DateTime ngaylv)
        {
            // Both halves list the same thirteen columns in the same order, as UNION ALL requires.
            // loai 0 marks psmotaxn rows and 1 marks PsDOM rows. There is no ORDER BY, so the row
            // order is not defined and any sorting is left to the caller.
            string sSql = " SELECT 	(motaxn.makb || COALESCE(motaxn.nvthuchien,'') || to_char(motaxn.ngayxn,'DDMMYYHH24MISS')) AS ma," +
                          "           motaxn.macls,cls.tencls,cls.macha,cls.laybo,loaicls.tenloai, false AS chon, 0 AS loai," +
                          "           motaxn.mabn,motaxn.makb,motaxn.ngaykcb,cls.stt,cls.sttxn" +
                          "  FROM 	" + ClsTableName.PsMoTaXN + " motaxn" +
                          "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                          "               LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls" +
                          "               ON cls.maloai = loaicls.maloai" +
                          "           ON motaxn.macls = cls.macls" +
                          "  WHERE	(motaxn.ngayxn::date = :ngaylv::date OR motaxn.ngaykcb::date = :ngaylv::date)" +
                          "  UNION ALL" +
                          "  SELECT 	(dom.makb || COALESCE(dom.manv_th,'') || to_char(dom.ngayth,'DDMMYYHH24MISS')) AS ma," +
                          "           dom.macls,cls.tencls,cls.macha,cls.laybo,loaicls.tenloai, false AS chon, 1 AS loai," +
                          "           dom.mabn,dom.makb,dom.ngaykcb,cls.stt,cls.sttxn" +
                          "  FROM 	" + ClsTableName.PsDOM + " dom" +
                          "           LEFT JOIN " + ClsTableName.DmCLS + " cls ON dom.macls = cls.macls" +
                          "           LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai" +
                          "  WHERE	(dom.ngayth::date = :ngaylv::date OR dom.ngaykcb::date = :ngaylv::date) ";

            dt = new DataTable();
            try
            {
                // The one ngaylv value fills all four placeholders, and only its day matters
                // because of the ::date casts.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSql,
                                CreateParameters.ParamArray(new object[,] { 
                                        {"ngaylv", ngaylv} 
                                    }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Not supported; calling it always throws a plain Exception.
        /// </summary>
        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Not supported either. Existing results change through Update(DataTable, ...), the
        /// UpdateNgayXN overloads and the flag setters.
        /// </summary>
        public void Update(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Schema upkeep that may run repeatedly. Each step swallows its own error, so a step that
        /// was already applied does not stop the next one.
        /// </summary>
        public void UpdateStruct()
        {
            // Lets manv hold NULL. The requester joins in this adapter compare manv through
            // COALESCE, so NULL and '' are treated alike there.
            string sSQL = " ALTER TABLE " + ClsTableName.PsMoTaXN + " ALTER COLUMN manv DROP NOT NULL ";
            // Fills the requester on result rows from done, non-deleted XN order lines of the same
            // visit, order day and period. When a visit has several requesters, PostgreSQL applies
            // one of the matching rows.
            string sSQL2 = " UPDATE " + ClsTableName.PsMoTaXN + " AS motaxn SET manv = chidinhnew.manv " +
                            " FROM ( " +
                            "         SELECT DISTINCT mabn,makb,ngaykcb::date,chidinh.macls,manv,thangkt,namkt " +
                            "         FROM    " + ClsTableName.ChiDinhCLS + " chidinh, " +
                            "                 " + ClsTableName.DmCLS + " cls " +
                            "         WHERE   chidinh.macls = cls.macls AND " +
                            "                 cls.kho = 'XN' AND " +
                            "                 chidinh.xoa = 0 AND chidinh.dath = 1 " +
                            "     ) AS chidinhnew " +
                            " WHERE   motaxn.mabn = chidinhnew.mabn AND " +
                            "         motaxn.makb = chidinhnew.makb AND " +
                            "         motaxn.ngaykcb::date = chidinhnew.ngaykcb::date AND " +
                            "         motaxn.thangkt = chidinhnew.thangkt AND" +
                            "         motaxn.namkt = chidinhnew.namkt;";
            // No transaction is used, so each statement stands alone and the column change stays
            // even when the backfill below fails.
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sSQL);
            }
            catch { }
            try
            {
                // This backfill sets manv on every matching result row, including rows that
                // already have one.
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sSQL2);
            }
            catch { }
        }

        /// <summary>
        /// Drops both foreign keys. Each drop swallows its error, so a key that is already gone is
        /// skipped quietly.
        /// </summary>
        public void DeleteContrain()
        {
            // With RESTRICT, PostgreSQL refuses the drop if other objects depend on the
            // constraint. That failure is swallowed just like a missing constraint.
            string sSQL = " ALTER TABLE " + ClsTableName.PsMoTaXN + " DROP CONSTRAINT psmotaxn_fk RESTRICT; ";
            string sSQL2 = " ALTER TABLE " + ClsTableName.PsMoTaXN + " DROP CONSTRAINT psmotaxn_fk1 RESTRICT; ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sSQL);
            }
            catch { }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sSQL2);
            }
            catch { }
        }

        /// <summary>
        /// Overwrites existing results for the rows of dtDichVu within the caller's transaction. No
        /// row is inserted, so rows with no match change nothing. dath is not set here, because it
        /// is expected to be 1 already from the insert path.
        /// </summary>
        public void Update(DataTable dtDichVu, DateTime ngayxn, string manv_nguoithuchien,
                           string thangkt, string namkt, NpgsqlTransaction transaction)
        {
            // The key is mabn, makb, macls and ngaykcb, the same as the existence check in
            // Insert(DataTable, ...). manv, maloai, lanthu and nvthuchien are left as stored.
            string sSQL = " UPDATE " + ClsTableName.PsMoTaXN +
                               " SET ketqua = :ketqua, batthuong = :batthuong, ngayxn = :ngayxn, " +
                               "     thangkt = :thangkt, namkt = :namkt, mamay = :mamay," +
                               "     phuongphapxn = :phuongphapxn, manv_thuchien = :manv_thuchien " +
                               "  WHERE    mabn = :mabn AND makb = :makb AND " +
                               "           macls = :macls AND ngaykcb = :ngaykcb ";

            // Stamps the live order line with the new result time, the GetMaCCHN value and the
            // sample time.
            string sSQL_up_cls = " UPDATE  " + ClsTableName.ChiDinhCLS +
                                  " SET ngaykq = :ngaykq, nguoi_thuc_hien = :nguoi_thuc_hien, giolaymau = :giolaymau" +
                                  " WHERE   mabn = :mabn AND " +
                                  "          makb = :makb AND " +
                                  "          ngaykcb = :ngaykcb AND " +
                                  "          macls = :macls AND " +
                                  "          xoa = 0 ";
            string manv_raw = "";
            //Luu thong tin mo ta xet nghiem
            foreach (DataRow row in dtDichVu.Rows)
            {
                // The performer is taken per row here, unlike Insert, which uses one performer for
                // the whole batch. Each row can therefore carry its own certificate code.
                manv_raw = objNhanVienAdapter.GetMaCCHN(row["manv_nguoithuchien"] == null ? "" : row["manv_nguoithuchien"].ToString());

                // A new entity per row, so no value carries over from the previous row.
                psmotaxn = new PsMotaXN();
                psmotaxn.Mabn = row["mabn"] == null ? "" : row["mabn"].ToString();
                psmotaxn.Makb = row["makb"] == null ? "" : row["makb"].ToString();
                psmotaxn.Ngaykcb = Convert.ToDateTime(row["ngaykcb"]);
                psmotaxn.Macls = row["macls"] == null ? "" : row["macls"].ToString();
                psmotaxn.Ketqua = row["ketqua"] == null ? "" : row["ketqua"].ToString();
                psmotaxn.Maloai = row["maloai"] == null ? "" : row["maloai"].ToString();
                psmotaxn.Manv = row["manv"] == null ? "" : row["manv"].ToString();  //manv nguoi yeu cau xn
                // Same rule as in Insert: bool.Parse accepts only "True" or "False", in any letter
                // case.
                bool batthuong = bool.Parse(row["batthuong"] == null ? "" : row["batthuong"].ToString());
                psmotaxn.Batthuong = batthuong ? 1 : 0;
                // Every row gets the same ngayxn, which is also written to the order line's
                // ngaykq.
                psmotaxn.Ngayxn = ngayxn;
                psmotaxn.Thangkt = thangkt;
                psmotaxn.Namkt = namkt;
                psmotaxn.Mamay = row["mamay"] == null ? "" : row["mamay"].ToString();
                psmotaxn.Phuongphapxn = row["phuongphapxn"] == null ? "" : row["phuongphapxn"].ToString();
                // The row must have a manv_nguoithuchien column, because DataRow throws
                // ArgumentException for an unknown column name.
                psmotaxn.Manv_thuchien = row["manv_nguoithuchien"] == null ? "" : row["manv_nguoithuchien"].ToString();
                // giolaymau is parsed from the row text, so the value must be readable as a date
                // in the current culture.
                DateTime giolaymau = DateTime.Parse(row["giolaymau"] == null ? "" : row["giolaymau"].ToString());

                // The result row is updated first and the order line second, both in the caller's
                // transaction.
                NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sSQL, CreateParameters.ParamArray(psmotaxn.SetParameter()));

                NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sSQL_up_cls,
                                    CreateParameters.ParamArray(
                                       new object[,] {
                                            {"mabn", row["mabn"] == null ? "" : row["mabn"].ToString()}, 
                                            {"makb", row["makb"] == null ? "" : row["makb"].ToString()}, 
                                            {"ngaykcb", Convert.ToDateTime(row["ngaykcb"])},
                                            {"macls", row["macls"] == null ? "" : row["macls"].ToString()},
                                            {"ngaykq", ngayxn},
                                            {"nguoi_thuc_hien", manv_raw},
                                            {"manv_thuchien", psmotaxn.Manv_thuchien},
                                            {"giolaymau", giolaymau}
                                        }));
            }
        }

        /// <summary>
        /// Reports reagent use per item for results dated tungay..denngay, split by the patient
        /// group's bhyt value: 0, 1, 2, 3, 4, and anything above 4 in khac. SUM over CASE ... ELSE
        /// null yields NULL rather than 0 for a group with no use, so those cells stay empty.
        /// </summary>
        public DataTable GetTieuHaoHoaChat(DateTime tungay, DateTime denngay, string mabvbh)
        {
            dt = new DataTable();

            string sql = "";

            //kiểm tra psTonKho đã có dữ liệu hay chưa? Chưa có thì lấy hóa chất theo công thức cũ
            string sql_check_tonkho = " SELECT EXISTS " +
                            " ( " +
                            "     SELECT * " +
                            "     FROM " + ClsTableName.PsTonKhoXN +
                            " ) ";
            try
            {
                // When the PsTonKhoXN table holds any row, use is read from the recorded amounts
                // in PsMauXN (sdmau). Otherwise it is estimated from the sample definitions in
                // MauXN.
                object scalar = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql_check_tonkho);
                // EXISTS returns a boolean whose text is "True" or "False". A single row in
                // PsTonKhoXN is enough to switch every later call to the recorded-amount branch.
                bool tonkho_exists = bool.Parse(scalar == null ? "" : scalar.ToString());
                if (tonkho_exists)
                {
                    // For this mabvbh value the report is split further by analyser (mamay). A
                    // blank mamay keeps a blank tenmay, so use with no analyser groups under one
                    // empty machine. Every other value returns empty mamay/tenmay columns so both
                    // shapes have the same columns.
                    if (mabvbh.Equals("84006"))
                    {
                        // Each PsMauXN row contributes its sdmau. A row whose group has no bhyt,
                        // such as one with no live done order line, counts only in tongcong. For
                        // example, 2 in group 0, 3 in group 1 and 1 without a group give dan 2,
                        // bhyt 3 and tongcong 6. The WHERE on mota.ngayxn drops rows with no
                        // psmotaxn match even though that join is LEFT.
                        sql = " SELECT 	mahh,tenhh,dvt," +
                                "           SUM(CASE WHEN bhyt = 0 THEN soluong ELSE null END) AS dan," +
                                "           SUM(CASE WHEN bhyt = 1 THEN soluong ELSE null END) AS bhyt," +
                                "           SUM(CASE WHEN bhyt = 2 THEN soluong ELSE null END) AS treem," +
                                "           SUM(CASE WHEN bhyt = 3 THEN soluong ELSE null END) AS mienphi," +
                                "           SUM(CASE WHEN bhyt = 4 THEN soluong ELSE null END) AS ksk," +
                                "           SUM(CASE WHEN bhyt > 4 THEN soluong ELSE null END) AS khac," +
                                "           SUM(soluong) AS tongcong,mamay,tenmay" +
                                "  FROM (" +
                                "           SELECT  mauxn.mahh,thuoc.tenhh,quidoi.dvt,mauxn.sdmau AS soluong,doituong.bhyt," +
                                "                   COALESCE(mauxn.mamay,'') AS mamay," + 
                                "                   CASE WHEN COALESCE(mauxn.mamay,'') = '' THEN '' ELSE mm.tenmay END AS tenmay" +
                                "           FROM 	" + ClsTableName.PsMauXN + " mauxn" +
                                "                   LEFT JOIN " + ClsTableName.PsMoTaXN + " mota ON mauxn.mabn = mota.mabn AND mauxn.makb = mota.makb AND mauxn.macls = mota.macls" +
                                "                   LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh ON mota.mabn = chidinh.mabn AND mota.makb = chidinh.makb AND mota.macls = chidinh.macls AND mota.ngaykcb = chidinh.ngaykcb AND chidinh.xoa = 0 AND chidinh.dath = 1" +
                                "                   LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                                "                   LEFT JOIN " + ClsTableName.DmThuoc + " thuoc ON mauxn.mahh = thuoc.mahh" +
                                "                   LEFT JOIN " + ClsTableName.QuiDoiMau + " quidoi ON mauxn.mahh = quidoi.mahh" +
                                "                   LEFT JOIN current.dmmamay mm ON COALESCE(mauxn.mamay,'') = mm.mamay" +
                                "           WHERE	thuoc.kho = '04' AND" +
                                "                   mauxn.loaixn = 'X' AND" + 
                                "                   mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date" +
                                "       ) ketqua" +
                                "  GROUP BY mahh,tenhh,dvt,mamay,tenmay";
                    }
                    else
                    {
                        // The same sums without the machine split, so use from every analyser is
                        // added into one row per reagent and unit.
                        sql = " SELECT 	mahh,tenhh,dvt," +
                                "           SUM(CASE WHEN bhyt = 0 THEN soluong ELSE null END) AS dan," +
                                "           SUM(CASE WHEN bhyt = 1 THEN soluong ELSE null END) AS bhyt," +
                                "           SUM(CASE WHEN bhyt = 2 THEN soluong ELSE null END) AS treem," +
                                "           SUM(CASE WHEN bhyt = 3 THEN soluong ELSE null END) AS mienphi," +
                                "           SUM(CASE WHEN bhyt = 4 THEN soluong ELSE null END) AS ksk," +
                                "           SUM(CASE WHEN bhyt > 4 THEN soluong ELSE null END) AS khac," +
                                "           SUM(soluong) AS tongcong,'' AS mamay,'' AS tenmay" +
                                "  FROM (" +
                                "           SELECT mauxn.mahh,thuoc.tenhh,quidoi.dvt,mauxn.sdmau AS soluong,doituong.bhyt" +
                                "           FROM 	" + ClsTableName.PsMauXN + " mauxn" +
                                "                   LEFT JOIN " + ClsTableName.PsMoTaXN + " mota ON mauxn.mabn = mota.mabn AND mauxn.makb = mota.makb AND mauxn.macls = mota.macls" +
                                "                   LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh ON mota.mabn = chidinh.mabn AND mota.makb = chidinh.makb AND mota.macls = chidinh.macls AND mota.ngaykcb = chidinh.ngaykcb AND chidinh.xoa = 0 AND chidinh.dath = 1" +
                                "                   LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                                "                   LEFT JOIN " + ClsTableName.DmThuoc + " thuoc ON mauxn.mahh = thuoc.mahh" +
                                "                   LEFT JOIN " + ClsTableName.QuiDoiMau + " quidoi ON mauxn.mahh = quidoi.mahh" +
                                "           WHERE	thuoc.kho = '04' AND" +
                                "                   mauxn.loaixn = 'X' AND" +
                                "                   mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date" +
                                "       ) ketqua" +
                                "  GROUP BY mahh,tenhh,dvt";
                    }
                }
                else
                {
                    // Estimates use per result. Through the WHERE, each psmotaxn row joins every
                    // MauXN row for its macls and contributes quidoi.mausd times mau.somau, so
                    // mausd 0.5 and somau 2 count 1 per result. No loaixn filter applies on this
                    // branch.
                    sql = " SELECT 	mahh,tenhh,dvt," +
                            "           SUM(CASE WHEN bhyt = 0 THEN soluong ELSE null END) AS dan," +
                            "           SUM(CASE WHEN bhyt = 1 THEN soluong ELSE null END) AS bhyt," +
                            "           SUM(CASE WHEN bhyt = 2 THEN soluong ELSE null END) AS treem," +
                            "           SUM(CASE WHEN bhyt = 3 THEN soluong ELSE null END) AS mienphi," +
                            "           SUM(CASE WHEN bhyt = 4 THEN soluong ELSE null END) AS ksk," +
                            "           SUM(CASE WHEN bhyt > 4 THEN soluong ELSE null END) AS khac," +
                            "           SUM(soluong) AS tongcong,'' AS mamay,'' AS tenmay" +
                            "  FROM (" +
                            "           SELECT mau.mahh,thuoc.tenhh,quidoi.dvt,(quidoi.mausd*mau.somau) AS soluong,doituong.bhyt" +
                            "           FROM 	" + ClsTableName.PsMoTaXN + " mota" +
                            "                   LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh" +
                            "                       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt" +
                            "                   ON	mota.mabn = chidinh.mabn AND" +
                            "                       mota.makb = chidinh.makb AND" +
                            "                       mota.macls = chidinh.macls AND" +
                            "                       mota.ngaykcb = chidinh.ngaykcb AND" +
                            "                       chidinh.xoa = 0 AND" +
                            "                       chidinh.dath = 1," +
                            "                   " + ClsTableName.MauXN + " mau" +
                            "                   LEFT JOIN " + ClsTableName.DmThuoc + " thuoc ON mau.mahh = thuoc.mahh" +
                            "                   LEFT JOIN " + ClsTableName.QuiDoiMau + " quidoi ON mau.mahh = quidoi.mahh" +
                            "           WHERE	mota.macls = mau.macls AND" +
                            "                   thuoc.kho = '04' AND" +
                            "                   mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date" +
                            "       ) ketqua" +
                            "  GROUP BY mahh,tenhh,dvt";
                }
                // mabvbh only chooses the SQL text. Every branch binds the same two dates and
                // casts them to date, so the time of day in tungay and denngay has no effect.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                       CreateParameters.ParamArray(new object[,] { 
                           { "tungay", tungay }, 
                           { "denngay", denngay }
                       }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists the individual results behind one reagent and machine figure of GetTieuHaoHoaChat.
        /// An empty mamay matches use recorded with no analyser, because of the COALESCE on
        /// mauxn.mamay.
        /// </summary>
        public DataTable GetTieuHaoHoaChat_ChiTiet(string mahh, string mamay, DateTime tungay, DateTime denngay)
        {
            dt = new DataTable();
            string sql = "";
            try
            {
                // The order-line join keeps its xoa and dath tests inside ON, so a result with no
                // such line still appears, with NULL ls.ngaykcb. The filters on kho, loaixn,
                // result date and machine match the machine-split summary, and no patient-group
                // filter applies, so rows of every group are listed.
                sql = " SELECT  mauxn.mabn,mauxn.makb," +
                        "          bn.holot,bn.ten," +
                        "          mauxn.macls,cls.tencls,cls.maloai,loaicls.tenloai," +
                        "          ls.ngaykcb,mota.ngayxn,mota.ketqua," +
                        "          mauxn.sdmau AS soluong" +
                        "  FROM    current.psmauxn mauxn" +
                        "          LEFT JOIN current.psmotaxn mota ON mauxn.mabn = mota.mabn AND mauxn.makb = mota.makb AND mauxn.macls = mota.macls" +
                        "          LEFT JOIN current.chidinhcls ls ON mota.mabn = ls.mabn AND mota.makb = ls.makb AND mota.macls = ls.macls AND mota.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa, 0) = 0 AND COALESCE(ls.dath, 0) = 1" +
                        "          LEFT JOIN current.dmthuoc thuoc ON mauxn.mahh = thuoc.mahh" +
                        "          LEFT JOIN current.dmbenhnhan bn ON mauxn.mabn = bn.mabn" +
                        "          LEFT JOIN current.dmcls cls ON mauxn.macls = cls.macls" +
                        "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai" +
                        "  WHERE   thuoc.kho = '04' AND" +
                        "          mauxn.loaixn = 'X' AND" +
                        "          mota.ngayxn::date BETWEEN :tungay::date AND :denngay::date AND" +
                        "          mauxn.mahh = :mahh AND" +
                        "          COALESCE(mauxn.mamay, '') = :mamay" +
                        "  ORDER BY mota.ngaykcb,mota.makb,cls.stt,cls.sttxn ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                       CreateParameters.ParamArray(new object[,] { 
                           { "tungay", tungay }, 
                           { "denngay", denngay },
                           { "mahh", mahh },
                           { "mamay", mamay } 
                       }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// The generic IAdapter members below are not supported by this adapter and always throw.
        /// </summary>
        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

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

        public System.Collections.Generic.ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Full result history of one patient, oldest order first. id joins makb with the order
        /// time.
        /// </summary>
        public DataTable GetTienSu(string mabn)
        {
            // No period filter applies, so results from every thangkt and namkt are returned.
            // Within one order time, rows follow type code and catalogue position.
            string sSQL = " SELECT 	(mota.makb || to_char(mota.ngaykcb,'DDMMYYYYHHMIss')) AS id,"+
                          "          mota.mabn,mota.makb,mota.ngaykcb, "+
                          "           cls.macha,cls.macls,cls.tencls,mota.ketqua,loaicls.tenloai"+
                          "  FROM 	" + ClsTableName.PsMoTaXN + " mota" +
                          "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                          "               LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls" +
                          "               ON cls.maloai = loaicls.maloai" +
                          "           ON mota.macls = cls.macls"+
                          "  WHERE 	mota.mabn = :mabn"+
                          "  ORDER BY mota.ngaykcb,cls.maloai,cls.stt,cls.sttxn";

            dt = new DataTable();
            try
            {
                // A single NpgsqlParameter is passed directly instead of going through the
                // ParamArray helper.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSQL,
                                new NpgsqlParameter("mabn", mabn));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the results of one visit in catalogue order. Child tests (macha set) are
        /// prefixed "+ ".
        /// </summary>
        public DataTable GetKetQua(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt)
        {
            // The setting is read on every call, so a change to xn.ketqua_dvt takes effect on the
            // next call.
            SystemAdapter objsysAdapter = new SystemAdapter();
            string kqvdvt = objsysAdapter.GetSystem("xn.ketqua_dvt", conn);

            // Both forms leave the column named ketqua: the bare column keeps its own name, and
            // the CASE form is aliased.
            string kqvdvt_sql = "mota.ketqua";
            // When setting xn.ketqua_dvt is "1", the unit is appended to each non-empty result. An
            // empty result stays '' instead of showing a lone unit.
            if (kqvdvt.Trim().Equals("1"))
            {
                // A result "5.2" with unit "mmol/L" comes out as "5.2 mmol/L". If cls.dvt is NULL,
                // the || chain yields NULL.
                kqvdvt_sql = "CASE WHEN COALESCE(mota.ketqua,'') = '' THEN '' ELSE (mota.ketqua || ' ' || cls.dvt) END AS ketqua";
            }

            // A child test shows as '+ ' followed by its name, so a test X under a parent reads '+
            // X'. loai is a constant numeric 0 on every row. Rows are ordered by type code and
            // then catalogue position.
            string sql = " SELECT 	cls.maloai,mota.macls,cls.macha," +
                         "           CASE WHEN COALESCE(cls.macha,'') = '' THEN cls.tencls ELSE '+ ' || cls.tencls END AS tencls," +
                         "           cls.trisobt," + kqvdvt_sql +
                         ",mota.batthuong,CAST(0 AS NUMERIC) AS loai" +
                         "  FROM 	" + ClsTableName.PsMoTaXN + " mota" +
                         "           LEFT JOIN " + ClsTableName.DmCLS + " cls" +
                         "           ON mota.macls = cls.macls" +
                         "  WHERE    mabn = :mabn AND" +
                         "           makb = :makb AND" +
                         "           ngaykcb = :ngaykcb" +
                         "  ORDER BY cls.maloai,cls.stt,cls.sttxn";

            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                             CreateParameters.ParamArray(new object[,] { 
                                        {"mabn", mabn},{"makb", makb},{"ngaykcb", ngaykcb}
                                        }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns who handed over the results of one test type for a visit, and when. Only
        /// outpatient XN lines count: noitru 0 and maba not starting with 'N'. An empty table means
        /// not yet handed over.
        /// </summary>
        public DataTable CheckDaNhanKetQua(string mabn, string makb, string maloai, DateTime ngaykcb)
        {
            dt = new DataTable();
            try
            {
                // DISTINCT leaves one row per account and hand-over time, so lines handed over at
                // two moments give two rows. A NULL maba makes the SUBSTRING test NULL, so such
                // lines drop out too. ngaytra comes back as text in 'HH24:MI:SS DD/MM/YYYY' form.
                string sql = " SELECT   DISTINCT" +
                             "           ls.taikhoan_traketqua,nv.holot || ' ' || nv.ten AS nguoitraketqua,to_char(ls.ngaytraketqua,'HH24:MI:SS DD/MM/YYYY') AS ngaytra" +
                             "  FROM     current.chidinhcls ls" +
                             "           LEFT JOIN current.dmnhanvien nv ON ls.taikhoan_traketqua = nv.taikhoan" +
                             "           LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                             "  WHERE    COALESCE(ls.taikhoan_traketqua, '') != '' AND" +
                             "           ls.mabn = :mabn AND" +
                             "           ls.makb = :makb AND" +
                             "           ls.ngaykcb = :ngaykcb AND" +
                             "           COALESCE(cls.kho, '') = 'XN' AND" +
                             "           COALESCE(ls.noitru,0) = 0 AND" +
                             "           SUBSTRING(ls.maba,1,1) != 'N' AND" +
                             "           cls.maloai = :maloai ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                                CreateParameters.ParamArray(new object[,] { 
                                        { "mabn", mabn },
                                        { "makb", makb }, 
                                        {"maloai", maloai},
                                        { "ngaykcb", ngaykcb } 
                                    }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Stamps every XN order line of the given type for the visit as handed over by taikhoan.
        /// The time is taken from GetDateTimeSystem and returned, so the caller can show exactly
        /// the value stored.
        /// </summary>
        public DateTime UpdateXacNhanTraKetQua(string mabn, string makb, string maloai, DateTime ngaykcb, string taikhoan)
        {
            // The UPDATE reaches order lines through dmcls by kho and maloai; the dmloaicls join
            // adds no filter. Neither xoa nor dath is tested, so every line of the type for that
            // visit and order time is stamped.
            string sql = " UPDATE   current.chidinhcls ls SET taikhoan_traketqua = :taikhoan, ngaytraketqua = :ngaytraketqua" +
                         "  FROM     current.dmcls cls" +
                         "           LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai" +
                         "  WHERE    ls.macls = cls.macls AND" +
                         "           cls.kho = 'XN' AND" +
                         "           cls.maloai = :maloai AND" +
                         "           ls.mabn = :mabn AND" +
                         "           ls.makb = :makb AND" +
                         "           ls.ngaykcb = :ngaykcb ";

            // Begun before the clock read and outside the try, like the other writers.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            // Read once, so every matched line gets the identical time that the method returns.
            DateTime ngaytraketqua = LibraryApp.ClsOtherMethods.GetDateTimeSystem();
            try
            {
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                    CreateParameters.ParamArray(new object[,] { 
                        {"mabn", mabn}, {"makb", makb}, {"maloai", maloai},{"ngaykcb", ngaykcb}, {"taikhoan",taikhoan}, {"ngaytraketqua", ngaytraketqua}
                        }));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }

            // Returned even when no line matched, so the time alone does not show that anything
            // was stored.
            return ngaytraketqua;
        }

        /// <summary>
        /// Hand-over tracking for one order day. The filters on ls (noitru 0, maba not 'N') also
        /// drop rows with no order line.
        /// </summary>
        public DataTable GetDanhSachTheoDoiKetQua(DateTime ngaylv)
        {
            dt = new DataTable();
            try
            {
                // qrcode joins mabn, makb, maloai, the order day as YYYYMMDD and the order time as
                // HH24MISS with underscores, giving one code per visit, type and order time. The
                // CASE on thoigiannhanphieu returns NULL only when the value is NULL, so the
                // column equals ls.thoigiannhanphieu. datraketqua is 1 when a hand-over account is
                // set, and nhanvientraketqua then carries that staff member's name.
                string sql = " SELECT   DISTINCT" +
                                "           xn.mabn || '_' || xn.makb || '_' || cls.maloai || '_' || to_char(xn.ngaykcb,'YYYYMMDD') || '_' || to_char(xn.ngaykcb,'HH24MISS') AS qrcode,"+
                                "           xn.mabn,xn.makb,xn.ngaykcb,xn.ngayxn,dk.ngaydk," +
                                "           bn.holot || ' ' || bn.ten AS hoten,loaicls.tenloai," +
                                "           cls.maloai,ls.ngaytraketqua," +
                                "           CASE WHEN to_char(ls.thoigiannhanphieu,'YYYY') IS NULL THEN NULL ELSE ls.thoigiannhanphieu END AS thoigiannhanphieu," +
                                "           nv_bacsi.holot || ' ' || nv_bacsi.ten AS bacsidocketqua," +
                                "           CASE WHEN COALESCE(ls.taikhoan_traketqua, '') != '' THEN 1 ELSE 0 END AS datraketqua," +
                                "           CASE WHEN COALESCE(ls.taikhoan_traketqua, '') != '' THEN tk_trakq.holot || ' ' || tk_trakq.ten ELSE '' END AS nhanvientraketqua" +
                                "  FROM     current.psmotaxn xn" +
                                "           LEFT JOIN current.chidinhcls ls ON xn.mabn = ls.mabn AND xn.makb = ls.makb AND xn.macls = ls.macls AND xn.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0" +
                                "           LEFT JOIN current.psdangky dk ON xn.mabn = dk.mabn AND xn.makb = dk.makb AND COALESCE(dk.xoa,0) = 0" +
                                "           LEFT JOIN current.dmbenhnhan bn ON xn.mabn = bn.mabn" +
                                "           LEFT JOIN current.dmcls cls ON xn.macls = cls.macls" +
                                "           LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai" +
                                "           LEFT JOIN current.dmnhanvien nv_bacsi ON xn.nvthuchien = nv_bacsi.manv" +
                                "           LEFT JOIN current.dmnhanvien tk_trakq ON ls.taikhoan_traketqua = tk_trakq.taikhoan" +
                                "  WHERE    COALESCE(cls.kho, '') = 'XN' AND" +
                                "           COALESCE(ls.noitru,0) = 0 AND" +
                                "           SUBSTRING(ls.maba,1,1) != 'N' AND" +
                                "           ls.ngaykcb::date = :ngaylv::date" +
                                "  ORDER BY xn.ngaykcb,xn.ngayxn ";

                // Only the day of ngaylv matters, since the SQL casts it to date.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                                new NpgsqlParameter("ngaylv", ngaylv));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

         /// <summary>
         /// Builds the COVID-19 reporting list for one order day from two sources. Results kept in
         /// psmotaxn (loai CV19) give phieumoi 0, and forms kept in pscovid19 give phieumoi 1.
         /// UpdateGuiCovid19 uses phieumoi to pick the table it writes.
         /// </summary>
         public DataTable GetDanhSachCovid(DateTime ngaykcb)
        {
            dt = new DataTable();

            // mahoso is the order line's oid as text until the row is sent, then makb. namsinh
            // shows only the year plus '-00-00' when dk.namsinh is 1. gioitinh maps 1 to 1, 0 or
            // NULL to 2, and anything else to 0. A 10-character maxa keeps its last five
            // characters. ketqua codes '0', '1' and '2' become text, and ketqua_so gives 1, 2 or
            // otherwise 0. chon preselects rows not yet sent.
            string sSQL = " SELECT   motaxn.mabn AS mabenhnhan,motaxn.makb," +
                            "           CASE WHEN COALESCE(motaxn.gui_covid,0) = 0 THEN ls.oid || '' ELSE motaxn.makb END AS mahoso," +
                            "           bn.holot || ' ' || bn.ten AS hovaten," +
                            "           CASE WHEN COALESCE(dk.namsinh,0) = 1 THEN to_char(bn.ngaysinh, 'YYYY') || '-00-00' ELSE to_char(bn.ngaysinh, 'YYYY-MM-DD') END AS namsinh," +
                            "           CASE" +
                            "               WHEN COALESCE(bn.gioitinh,0) = 1 THEN 1" +
                            "               WHEN COALESCE(bn.gioitinh,0) = 0 THEN 2" +
                            "               ELSE 0" +
                            "           END AS gioitinh," +
                            "           COALESCE(bn.dienthoai, '') AS sdt, " +
                            "           COALESCE(bn.cmnd, '') AS cmt," +
                            "           CASE WHEN length(bn.maxa) = 10 THEN substr(bn.maxa, 6, 5) ELSE bn.maxa END AS maxa," +
                            "           cls.tencls AS tenxetnghiem," +
                            "           to_char(motaxn.ngaykcb, 'YYYY-MM-DD HH24:mi:ss') AS ngaychidinh," +
                            "           to_char(motaxn.ngayxn, 'YYYY-MM-DD HH24:mi:ss') AS ngayketqua," +
                            "           CASE" +
                            "               WHEN COALESCE(motaxn.ketqua,'') = '0' THEN 'ÂM TÍNH'" +
                            "               WHEN COALESCE(motaxn.ketqua,'') = '1' THEN 'DƯƠNG TÍNH'" +
                            "               WHEN COALESCE(motaxn.ketqua,'') = '2' THEN 'NGHI NGỜ'" +
                            "               ELSE COALESCE(motaxn.ketqua,'')" +
                            "           END AS ketqua," +
                            "           CASE" +
                            "               WHEN COALESCE(motaxn.ketqua,'') = '1' THEN 1" +
                            "               WHEN COALESCE(motaxn.ketqua,'') = '2' THEN 2" +
                            "               ELSE 0" +
                            "           END AS ketqua_so," +
                            "           CASE WHEN COALESCE(motaxn.gui_covid, 0) = 1 THEN true ELSE false END AS gui_covid,bn.diachi," +
                            "           xa.tenxa,huyen.tenhuyen,tinh.tentinh," +
                            "           motaxn.macls,motaxn.ngaykcb," +
                            "           CASE WHEN COALESCE(motaxn.gui_covid,0) = 1 THEN FALSE ELSE true END AS chon," +
                            "           0 AS phieumoi,1 AS loaixnid,'' AS ghichu,0 AS loaidoituong" +
                            "  FROM     current.psmotaxn motaxn" +
                            "           LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls" +
                            "           LEFT JOIN current.dmbenhnhan bn ON motaxn.mabn = bn.mabn" +
                            "           LEFT JOIN current.psdangky dk ON motaxn.mabn = dk.mabn AND motaxn.makb = dk.makb AND COALESCE(dk.xoa,0) = 0" +
                            "           LEFT JOIN current.dmxa xa ON bn.maxa = xa.maxa" +
                            "           LEFT JOIN current.dmhuyen huyen ON xa.mahuyen = huyen.mahuyen" +
                            "           LEFT JOIN current.dmtinh tinh ON huyen.matinh = tinh.matinh" +
                            "           LEFT JOIN current.chidinhcls ls ON motaxn.mabn = ls.mabn AND motaxn.makb = ls.makb AND motaxn.macls = ls.macls AND motaxn.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0" +
                            "  WHERE    COALESCE(cls.maloai, '') = 'CV19' AND" +
                            "           motaxn.ngaykcb::date = :ngaykcb::date" +
                            "  UNION ALL" +
                            "  SELECT   cv19.mabn AS mabenhnhan,cv19.makb," +
                            "           CASE WHEN COALESCE(cv19.gui_covid,0) = 0 THEN cv19.oid || '' ELSE to_char(cv19.ngaykcb,'YYMMDDHH24miss') END AS mahoso," +
                            "           bn.holot || ' ' || bn.ten AS hovaten," +
                            "           CASE WHEN COALESCE(dk.namsinh,0) = 1 THEN to_char(bn.ngaysinh, 'YYYY') || '-00-00' ELSE to_char(bn.ngaysinh, 'YYYY-MM-DD') END AS namsinh," +
                            "           CASE" +
                            "               WHEN COALESCE(bn.gioitinh,0) = 1 THEN 1" +
                            "               WHEN COALESCE(bn.gioitinh,0) = 0 THEN 2" +
                            "               ELSE 0" +
                            "           END AS gioitinh," +
                            "           COALESCE(bn.dienthoai, '') AS sdt," +
                            "           COALESCE(bn.cmnd, '') AS cmt," +
                            "           CASE WHEN length(bn.maxa) = 10 THEN substr(bn.maxa, 6, 5) ELSE bn.maxa END AS maxa," +
                            "           cls.tencls AS tenxetnghiem," +
                            "           to_char(cv19.ngaykcb, 'YYYY-MM-DD HH24:mi:ss') AS ngaychidinh," +
                            "           to_char(cv19.ngaygiotraketqua, 'YYYY-MM-DD HH24:mi:ss') AS ngayketqua," +
                            "           cv19.ketluan AS ketqua," +
                            "           cv19.ketquaxetnghiem AS ketqua_so," +
                            "           CASE WHEN COALESCE(cv19.gui_covid, 0) = 1 THEN true ELSE false END AS gui_covid,bn.diachi," +
                            "           xa.tenxa,huyen.tenhuyen,tinh.tentinh," +
                            "           cv19.macls,cv19.ngaykcb," +
                            "           CASE WHEN COALESCE(cv19.gui_covid,0) = 1 THEN FALSE ELSE true END AS chon," +
                            "           1 AS phieumoi," +
                            "           CASE" +
                            "               WHEN COALESCE(cv19.kythuatxetnghiem,0) = 0 THEN 1" +
                            "               WHEN COALESCE(cv19.kythuatxetnghiem,0) = 1 THEN 2" +
                            "               ELSE 3" +
                            "           END AS loaixnid,COALESCE(cv19.ghichu,'') AS ghichu,COALESCE(cv19.loaidoituong,0) AS loaidoituong" +
                            "  FROM     current.pscovid19 cv19" +
                            "           LEFT JOIN current.dmcls cls ON cv19.macls = cls.macls" +
                            "           LEFT JOIN current.dmbenhnhan bn ON cv19.mabn = bn.mabn" +
                            "           LEFT JOIN current.psdangky dk ON cv19.mabn = dk.mabn AND cv19.makb = dk.makb AND COALESCE(dk.xoa,0) = 0" +
                            "           LEFT JOIN current.dmxa xa ON bn.maxa = xa.maxa" +
                            "           LEFT JOIN current.dmhuyen huyen ON xa.mahuyen = huyen.mahuyen" +
                            "           LEFT JOIN current.dmtinh tinh ON huyen.matinh = tinh.matinh" +
                            "  WHERE    cv19.ngaykcb::date = :ngaykcb::date AND COALESCE(cv19.ketluan,'') != '' ";

            try
            {
                // The pscovid19 half lists only forms with a non-empty ketluan and takes ketqua
                // and ketqua_so from ketluan and ketquaxetnghiem directly. It maps
                // kythuatxetnghiem 0, 1 and anything else to loaixnid 1, 2 and 3. Once a form is
                // sent, its mahoso is the order time as YYMMDDHH24miss.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSQL,
                                   CreateParameters.ParamArray(new object[,] { 
                                       {"ngaykcb", ngaykcb} 
                                   }));

                // Only the DefaultView is sorted by ngayketqua, which is text in 'YYYY-MM-DD
                // HH24:mi:ss' form, so text order equals time order. The rows of dt itself stay in
                // query order.
                dt.DefaultView.Sort = "ngayketqua";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Sets the sent flag for one test of one visit. phieumoi 0 writes psmotaxn, and any other
        /// value writes pscovid19. Returns the number of rows changed, so 0 means no matching row.
        /// </summary>
        public int UpdateGuiCovid19(string mabn, string makb, DateTime ngaykcb, string macls, string hotenbn, int phieumoi, int gui_covid)
        {
            // Row count from the chosen statement; it is 0 when that statement matched nothing.
            int ret = 0;
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            // The key is visit, exact order time and test code, matching the values
            // GetDanhSachCovid lists for that row.
            string sSQL = " UPDATE " + ClsTableName.PsMoTaXN + " SET " +
                            "    gui_covid = :gui_covid " +
                            "  WHERE  mabn = :mabn AND " +
                            "         makb = :makb AND " +
                            "         ngaykcb = :ngaykcb AND " +
                            "         macls = :macls ";

            // Same key on pscovid19. gui_covid can also be set back to 0, and GetDanhSachCovid
            // then shows the row with chon true again.
            string sSQL1 = " UPDATE    current.pscovid19 " +
                            " SET       gui_covid = :gui_covid " +
                            "  WHERE     mabn = :mabn AND " +
                            "            makb = :makb AND " +
                            "            ngaykcb = :ngaykcb AND " +
                            "            macls = :macls ";

            try
            {
                // Pass the row's phieumoi from GetDanhSachCovid, so the flag goes to the table the
                // row came from: 0 updates psmotaxn and 1 updates pscovid19.
                if (phieumoi == 0)
                {
                    ret = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL,
                                            CreateParameters.ParamArray(new object[,] { 
                                        {"mabn", mabn},
                                        {"makb", makb}, 
                                        {"ngaykcb", ngaykcb}, 
                                        {"macls", macls},
                                        {"gui_covid", gui_covid}
                                    }));
                }
                else
                {
                    ret = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sSQL1,
                                            CreateParameters.ParamArray(new object[,] { 
                                        {"mabn", mabn},
                                        {"makb", makb}, 
                                        {"ngaykcb", ngaykcb}, 
                                        {"macls", macls},
                                        {"gui_covid", gui_covid}
                                    }));
                }
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
            // Returned after the commit. The exact ngaykcb is part of the key, so it must be the
            // value the list returned.
            return ret;
        }

        /// <summary>
        /// Turnaround list for orders dated tungay..denngay, limited to outpatient XN lines as in
        /// the hand-over list.
        /// </summary>
        public DataTable GetDanhSachThongKeThoiGian(DateTime tungay, DateTime denngay)
        {
            dt = new DataTable();

            // tongthoigian is the hand-over time minus the receipt time, cast to TIME, so receipt
            // at 08:00 and hand-over at 10:30 on one day give 02:30:00. cotong is 1 only when both
            // times exist, so the caller can count rows that have a total. The thoigiannhanphieu
            // CASE passes the value through unchanged. The SUBSTRING test on ls.maba also removes
            // results with no live order line.
            string sSQL = " SELECT   DISTINCT" +
                            "           xn.mabn,xn.makb," +
                            "           bn.holot || ' ' || bn.ten AS hoten," +
                            "           cls.maloai,loaicls.tenloai," +
                            "           dk.ngaydk,xn.ngaykcb," +
                            "           CASE WHEN to_char(ls.thoigiannhanphieu,'YYYY') IS NULL THEN NULL ELSE ls.thoigiannhanphieu END AS thoigiannhanphieu," +
                            "           xn.ngayxn,ls.ngaytraketqua," +
                            "           CASE WHEN to_char(ls.thoigiannhanphieu,'YYYY') IS NOT NULL AND ls.ngaytraketqua IS NOT NULL THEN(ls.ngaytraketqua - ls.thoigiannhanphieu)::TIME ELSE NULL END AS tongthoigian,"+
                            "           CASE WHEN to_char(ls.thoigiannhanphieu,'YYYY') IS NOT NULL AND ls.ngaytraketqua IS NOT NULL THEN 1 ELSE 0 END AS cotong" +
                            "  FROM     current.psmotaxn xn" +
                            "           LEFT JOIN current.dmcls cls ON xn.macls = cls.macls" +
                            "           LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai" +
                            "           LEFT JOIN current.dmbenhnhan bn ON xn.mabn = bn.mabn" +
                            "           LEFT JOIN current.psdangky dk ON xn.mabn = dk.mabn AND xn.makb = dk.makb AND COALESCE(dk.xoa, 0) = 0" +
                            "           LEFT JOIN current.chidinhcls ls ON xn.mabn = ls.mabn AND xn.makb = ls.makb AND xn.macls = ls.macls AND xn.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa, 0) = 0" +
                            "  WHERE    COALESCE(cls.kho, '') = 'XN' AND" +
                            "           COALESCE(ls.noitru, 0) = 0 AND" +
                            "           SUBSTRING(ls.maba, 1, 1) != 'N' AND" +
                            "           xn.ngaykcb::date BETWEEN :tungay::date AND :denngay::date" +
                            "  ORDER BY xn.ngaykcb ";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sSQL,
                                CreateParameters.ParamArray(new object[,] { 
                                        {"tungay", tungay},
                                        {"denngay", denngay}
                                    }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
    }
}
