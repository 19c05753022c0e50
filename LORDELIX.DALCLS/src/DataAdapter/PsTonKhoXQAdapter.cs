/*
 * Keeps a monthly stock table, current.pstonKhoxq, with one row per mahh, dongia, solo and handung
 * for each thangkt and namkt. Insert posts an invoice's XQ and CT lines from current.pshdxn into
 * the month's nhap. The two ChuyenThang methods open a target month from a source month. Update
 * writes tontt back, and the Get methods read the month for display. All methods share the
 * connection taken from ClsConnection.conn, and the writing methods share the trans field.
 * CreateTable must have built the table and its triggers before any other call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Data access for current.pstonKhoxq. Every query is parameterized by a month and year held as
    /// strings, which must match the stored VARCHAR(2) and VARCHAR(4) values exactly.
    /// </summary>
    public class PsTonKhoXQAdapter
    {
        /// <summary>
        /// Set once by the constructor and used by every method, both for plain queries and as the
        /// connection each transaction is started on.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Insert, ChuyenThangSoSach, ChuyenThangThucTe and Update each replace this field, then
        /// commit or roll back and dispose it. Calls on one instance must therefore not overlap.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Replaced by each Get method and then returned. The ChuyenThang methods declare their own
        /// local dt, which hides this field.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Used only by Insert, which calls InsertXQ inside its own transaction.
        /// </summary>
        private PsHDXNCLSAdapter objPsHDXNCLSAdapter = new PsHDXNCLSAdapter();
        /// <summary>
        /// Writes the log entry that the ChuyenThang methods add inside their transactions.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        public PsTonKhoXQAdapter()
        {
            conn = ClsConnection.conn;
        }

        /// <summary>
        /// Posts one invoice, given by sohd, makh, thangkt and namkt, in one serializable
        /// transaction: InsertXQ, an add to existing stock rows, an insert of new ones, then nhanct
        /// = 1 on the lines and on the chungtu header. Nothing stays written unless all five steps
        /// succeed.
        /// </summary>
        public void Insert(string sohd, string makh, string thangkt, string namkt, string taikhoan,
            string tenmay)
        {
            // This one array serves all four SQL statements below. Each of them uses all four
            // names.
            object[,] prms = 
            {
                {"makh",makh},
                {"sohd",sohd},
                {"thangkt",thangkt},
                {"namkt",namkt}
            };
            try
            {
                // Every step below joins this transaction, so a failure in any of them undoes the
                // ones before it.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                string strSQL = "";

                // Runs before the stock statements in the same transaction. Whatever it writes is
                // visible to them and is undone with them.
                objPsHDXNCLSAdapter.InsertXQ(trans, sohd, makh, thangkt, namkt, taikhoan, tenmay);


                // Groups the invoice's undeleted (xoa = 0) XQ/CT lines by mahh, giaban, solo and
                // handung, keeping only keys already present in pstonKhoxq. Each group's quantity
                // sum is added to nhap of the matching row for this month, with null solo and
                // handung compared as ''. Example: lines of 3 and 2 for one key, on a row with
                // nhap 5, leave nhap at 10.
                strSQL = " UPDATE current.pstonKhoxq tonkho " +
                         " SET    nhap = (tam.nhap + tonkho.nhap) " +
                         " FROM     ( " +
                         "         SELECT 	hoadon.mahh,hoadon.giaban AS dongia,SUM(hoadon.soluong) AS nhap, " +
                         "                  COALESCE(hoadon.solo,'') AS solo,COALESCE(hoadon.handung,'') AS handung " +
                         "         FROM 	current.pshdxn hoadon, " +
                         "                  current.dmthuoc thuoc " +
                         "         WHERE	hoadon.mahh = thuoc.mahh AND " +
                         "                  thuoc.khoql IN ('XQ','CT') AND " +
                         "                  hoadon.makh = :makh AND " +
                         "                  hoadon.sohd = :sohd AND " +
                         "                  hoadon.thangkt = :thangkt AND " +
                         "                  hoadon.namkt = :namkt AND " +
                         "                  hoadon.xoa = 0 AND " +
                         "                  ( " +
                         "                     (hoadon.mahh,hoadon.giaban,COALESCE(hoadon.solo,''),COALESCE(hoadon.handung,'')) IN " +
                         "                     (SELECT DISTINCT mahh,dongia,COALESCE(solo,''),COALESCE(handung,'') " +
                         "                          FROM current.pstonKhoxq) " +
                         "                  ) " +
                         "         GROUP BY hoadon.mahh,hoadon.giaban,COALESCE(hoadon.solo,''),COALESCE(hoadon.handung,'') " +
                         "     ) tam " +
                         " WHERE	tonkho.mahh = tam.mahh AND " +
                         "          tonkho.dongia = tam.dongia AND " +
                         "          COALESCE(tonkho.solo,'') = COALESCE(tam.solo,'') AND " +
                         "          COALESCE(tonkho.handung,'') = COALESCE(tam.handung,'') AND " +
                         "          tonkho.thangkt = :thangkt AND " +
                         "          tonkho.namkt = :namkt ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));

                // Inserts a row for each invoice line whose key has no row yet in this month, with
                // nhap = soluong and the other quantities left at their defaults. Lines are not
                // grouped here, so two lines with the same new key give two rows. This runs after
                // the UPDATE: done first, the UPDATE would find the new rows and add their
                // quantities a second time.
                strSQL = " INSERT INTO current.pstonKhoxq " +
                         "          (mahh,dongia,handung,solo,nhap,thangkt,namkt) " +
                         " SELECT 	hoadon.mahh,hoadon.giaban AS dongia,hoadon.handung,hoadon.solo, " +
                         "          hoadon.soluong AS nhap,hoadon.thangkt,hoadon.namkt " +
                         " FROM 	current.pshdxn hoadon, " +
                         "          current.dmthuoc thuoc " +
                         " WHERE	hoadon.mahh = thuoc.mahh AND " +
                         "          thuoc.khoql IN ('XQ','CT') AND " +
                         "          hoadon.makh = :makh AND " +
                         "          hoadon.sohd = :sohd AND " +
                         "          hoadon.thangkt = :thangkt AND " +
                         "          hoadon.namkt = :namkt AND " +
                         "          hoadon.xoa = 0 AND " +
                         "          ( " +
                         "                     (hoadon.mahh,hoadon.giaban,COALESCE(hoadon.solo,''),COALESCE(hoadon.handung,'')) NOT IN " +
                         "                     ( " +
                         "                          SELECT DISTINCT mahh,dongia,COALESCE(solo,''),COALESCE(handung,'') " +
                         "                          FROM current.pstonKhoxq " +
                         "                          WHERE   thangkt = :thangkt AND " +
                         "                                  namkt = :namkt " +
                         "                      ) " +
                         "         )";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));

                // Marks the same XQ/CT lines with nhanct = 1. Lines of other khoql values in the
                // invoice are left as they are.
                strSQL = " UPDATE current.pshdxn hoadon " +
                         " SET nhanct = 1 " +
                         " FROM current.dmthuoc thuoc " +
                         " WHERE   hoadon.mahh = thuoc.mahh AND " +
                         "          thuoc.khoql IN ('XQ','CT') AND " +
                         "          hoadon.sohd = :sohd AND " +
                         "          hoadon.makh = :makh AND " +
                         "          hoadon.thangkt = :thangkt AND " +
                         "          hoadon.namkt = :namkt AND " +
                         "          hoadon.xoa = 0 ";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));

                // Marks the invoice's chungtu row. This filter has no khoql condition, since only
                // the header is touched.
                strSQL = " UPDATE current.chungtu " +
                         " SET nhanct = 1 " +
                         " WHERE   sohd = :sohd AND " +
                         "          makh = :makh AND " +
                         "          thangkt = :thangkt AND " +
                         "          namkt = :namkt AND " +
                         "          xoa = 0 ";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Only an NpgsqlException reaches this rollback, which runs before the exception
                // is passed on to the caller.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Runs after both the commit and the rollback paths.
                trans.Dispose();
            }
        }

        /// <summary>
        /// Builds the table, its foreign key, its index and two triggers as separate statements on
        /// conn with no transaction. If one step fails, the steps before it stay in place, and
        /// running the method again fails at CREATE TABLE.
        /// </summary>
        public void CreateTable()
        {
            // The insert-selects in the ChuyenThang methods give no column list. They depend on
            // this column order, mahh through namkt, with oid left to take its serial default. oid
            // grows with each insert, and the Get methods order by it to keep insertion order
            // within each mahh.
            string strSQL = " CREATE TABLE current.pstonKhoxq " +
                     " (	" +
                     "       mahh VARCHAR(20) NOT NULL, " +
                     "       dongia NUMERIC(14,6) DEFAULT 0, " +
                     "       handung VARCHAR(8), " +
                     "       solo VARCHAR(20), " +
                     "       tondau NUMERIC(12,1) DEFAULT 0, " +
                     "       nhap NUMERIC(12,1) DEFAULT 0, " +
                     "       xuat NUMERIC(12,1) DEFAULT 0, " +
                     "       toncuoi NUMERIC(12,1) DEFAULT 0, " +
                     "       tontt NUMERIC(12,1) DEFAULT 0, " +
                     "       thangkt VARCHAR(2) NOT NULL, " +
                     "       namkt VARCHAR(4) NOT NULL " +
                     " , oid BIGSERIAL ) ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);

                // Every mahh written to the table must already exist in current.dmthuoc, or the
                // insert fails.
                strSQL = " ALTER TABLE current.pstonKhoxq " +
                         " ADD CONSTRAINT pstonkhoxq_fk_mahh FOREIGN KEY (mahh) " +
                         " REFERENCES current.dmthuoc(mahh) " +
                         " ON DELETE NO ACTION " +
                         " ON UPDATE NO ACTION " +
                         " NOT DEFERRABLE ";

                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);

                // Covers mahh, dongia, thangkt and namkt, the columns most of the queries filter
                // or join on.
                strSQL = " CREATE INDEX pstonkhoxq_idx ON current.pstonKhoxq " +
                         " USING btree (mahh, dongia, thangkt, namkt) ";

                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);

                // current.f_toncuoi_xn runs before each insert or update of a row. Its body is not
                // in this class, so any columns it sets are set after the values written here.
                strSQL = " CREATE TRIGGER pstonkhoxq_tr BEFORE INSERT OR UPDATE " +
                         " ON current.pstonKhoxq FOR EACH ROW " +
                         " EXECUTE PROCEDURE current.f_toncuoi_xn() ";

                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);

                // Attaches the same function to current.pstonkhoxn, a different table, as part of
                // this same setup.
                strSQL = " CREATE TRIGGER pstonkhoxn_tr BEFORE INSERT OR UPDATE " +
                         " ON current.pstonkhoxn FOR EACH ROW " +
                         " EXECUTE PROCEDURE current.f_toncuoi_xn() ";

                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when the month's summed toncuoi for maphim is at least soluong. Example: a
        /// sum of 12.5 against a request of 10 gives true, and a sum of 10 against 10 also gives
        /// true, because the test is &gt;=.
        /// </summary>
        public bool KiemTraSoLuong(string maphim, decimal soluong, string thangkt, string namkt)
        {
            // Filtered to one mahh, the GROUP BY yields at most one row, so the scalar is that
            // row's sum or nothing.
            string strSQL = " SELECT SUM(toncuoi) AS soluong " +
                            " FROM current.pstonKhoxq " +
                            " WHERE    mahh=:maphim AND " +
                            "          thangkt = :thangkt AND " +
                            "          namkt = :namkt " +
                            " GROUP BY mahh ";

            bool result = false;
            try
            {
                object[,] prms = 
                {
                    {"maphim",maphim},
                    {"thangkt",thangkt},
                    {"namkt",namkt}
                };

                // With no rows, ExecuteScalar gives no value, the text is empty, and the sum
                // counts as 0. A sum of 12.5 parses as 12.5, and a negative sum such as -3 parses
                // as -3.
                string tonText = Convert.ToString(NpgsqlHelper.ExecuteScalar
                    (conn, CommandType.Text, strSQL, CreateParameters.ParamArray(prms)));
                decimal tam = tonText.Length == 0 ? 0 : decimal.Parse(tonText);

                // A month with no rows sums to 0. A request of 0 then still passes, and any
                // positive request fails.
                if (tam >= soluong)
                {
                    result = true;
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// The summed closing stock of one item in one month, over all of its rows. With no rows
        /// the result is 0, by the same empty-text rule as in KiemTraSoLuong.
        /// </summary>
        public decimal GetSoLuong(string maphim, string thangkt, string namkt)
        {
            // The same query as in KiemTraSoLuong, so the two methods agree on what counts as
            // stock.
            string strSQL = " SELECT SUM(toncuoi) AS soluong " +
                            " FROM current.pstonKhoxq " +
                            " WHERE    mahh = :maphim AND " +
                            "          thangkt = :thangkt AND " +
                            "          namkt = :namkt " +
                            " GROUP BY mahh ";

            decimal result = 0;

            object[,] prms = 
            {
                {"maphim",maphim},
                {"thangkt",thangkt},
                {"namkt",namkt}
            };
            try
            {
                string tonText = Convert.ToString(NpgsqlHelper.ExecuteScalar
                    (conn, CommandType.Text, strSQL, CreateParameters.ParamArray(prms)));
                result = tonText.Length == 0 ? 0 : decimal.Parse(tonText);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;

        }

        /// <summary>
        /// Tells whether the month already has any row. The ChuyenThang methods need this to pick
        /// kieu.
        /// </summary>
        public bool Exists(string thangkt, string namkt)
        {
            string strSQL = " SELECT EXISTS " +
                "       ( " +
                "       SELECT * " +
                "       FROM current.pstonKhoxq " +
                "       WHERE 	thangkt = :thangkt AND " +
                "               namkt = :namkt " +
                "       )";

            object[,] prms = 
            {
                {"thangkt",thangkt},
                {"namkt",namkt}
            };

            bool result = false;
            try
            {
                // SELECT EXISTS always returns exactly one boolean row, so this cast never meets
                // an empty result.
                result = (bool)NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Opens period thangkc/namkc from period thanght/namht, using each source row's toncuoi,
        /// floored at 0, as the new tondau. With kieu true, every source row is copied as a new
        /// row. With kieu false, the method merges with rows the target already has. Each branch
        /// writes a log entry in the same transaction.
        /// </summary>
        public void ChuyenThangSoSach(string thanght, string namht, string thangkc, string namkc, string taikhoan, string tenmay, string tacvu, string noidung, bool kieu)
        {
            string strSQL = "";

            // Started before either branch, so each branch must end it. Both do so in their
            // finally blocks.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            // Shared by the statements of both branches that compare against both periods. The
            // per-row UPDATE builds its own array.
            object[,] prms =
                    {
                        {"thanght",thanght},
                        {"namht",namht},
                        {"thangkc",thangkc},
                        {"namkc",namkc}
                    };

            // This branch does not look at the target period at all; the else branch is the one
            // that merges with existing rows.
            if (kieu == true)
            {
                // Each copied row gets tondau = toncuoi = the source toncuoi if positive, else 0,
                // with nhap, xuat and tontt set to 0. Example: a source toncuoi of 7.5 gives 7.5
                // in both columns, and -2 gives 0 in both.
                strSQL = " INSERT INTO current.pstonKhoxq " +
                          " SELECT 	mahh,dongia,handung,solo, " +
                          "          (CASE WHEN toncuoi > 0 THEN toncuoi ELSE 0 END) AS tondau,0 AS nhap, 0 AS xuat, " +
                          "          (CASE WHEN toncuoi > 0 THEN toncuoi ELSE 0 END) AS toncuoi, 0 AS tontt, " +
                          "          :thangkc AS thangkt, :namkc AS namkt " +
                          " FROM current.pstonKhoxq " +
                          " WHERE 	thangkt = :thanght AND " +
                          "          namkt = :namht ";

                try
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
                    // The log write shares the transaction, so it commits only if the copy does,
                    // and an NpgsqlException from either one rolls back both.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", tacvu, "", "", "", "", "6", noidung, trans);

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
            else
            {
                try
                {
                    // Reads the source rows whose key (mahh, dongia, handung, solo, with nulls as
                    // '') already has a row in the target period. Only these are updated one by
                    // one in the loop.
                    strSQL = " SELECT 	mahh,dongia,handung,solo,tondau,nhap,xuat,toncuoi,tontt,thangkt,namkt " +
                             " FROM current.pstonKhoxq " +
                             " WHERE 	thangkt = :thanght AND " +
                             "          namkt = :namht AND " +
                             "          (mahh,dongia,COALESCE(handung,''),COALESCE(solo,'')) IN " +
                             "          ( " +
                             "              SELECT mahh,dongia,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                             "              FROM current.pstonKhoxq " +
                             "              WHERE 	thangkt = :thangkc AND " +
                             "                      namkt = :namkc " +
                             "          ) ";

                    DataTable dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));

                    foreach (DataRow row in dt.Rows)
                    {
                        decimal tondau = 0;
                        // Prefixing "0" turns the empty text of a null toncuoi into "0". "12.5"
                        // becomes "012.5", which still parses as 12.5. A negative "-3" becomes
                        // "0-3", which fails to parse, so the catch leaves 0.
                        try { tondau = decimal.Parse("0" + row["toncuoi"].ToString()); }
                        catch { }

                        // Keeps tondau at 0 or above even for a parsed negative value.
                        if (tondau < 0) { tondau = 0; }

                        // Changes only tondau of the matching target row; its nhap, xuat and other
                        // columns are kept. handung and solo are compared to the source row's
                        // text, and a null value becomes '', which matches a null target value
                        // through COALESCE.
                        strSQL = " UPDATE current.pstonKhoxq " +
                                 " SET tondau = :tondau " +
                                 " WHERE   mahh = :mahh AND " +
                                 "          dongia = :dongia AND " +
                                 "          COALESCE(handung,'') = :handung AND " +
                                 "          COALESCE(solo,'') = :solo AND " +
                                 "          thangkt = :thangkc AND " +
                                 "          namkt = :namkc ";

                        object[,] prmss =
                        {
                            { "mahh", row["mahh"].ToString() },
                            { "dongia", decimal.Parse("0" + row["dongia"].ToString()) },
                            { "handung", row["handung"].ToString() },
                            { "solo", row["solo"].ToString() },
                            { "tondau", tondau },
                            { "thangkc", thangkc },
                            { "namkc", namkc }
                        };

                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prmss));
                    }

                    // Inserts the source rows that have no key in the target, with the same
                    // floored values as the kieu true branch. Together with the loop, this gives
                    // every source key exactly one handling.
                    strSQL = " INSERT INTO current.pstonKhoxq " +
                         " SELECT 	mahh,dongia,handung,solo, " +
                         "          (CASE WHEN toncuoi > 0 THEN toncuoi ELSE 0 END) AS tondau,0 AS nhap, 0 AS xuat, " +
                         "          (CASE WHEN toncuoi > 0 THEN toncuoi ELSE 0 END) AS toncuoi, 0 AS tontt, " +
                         "          :thangkc AS thangkt, :namkc AS namkt " +
                         " FROM current.pstonKhoxq " +
                         " WHERE 	thangkt = :thanght AND " +
                         "          namkt = :namht AND " +
                         "          (mahh,dongia,COALESCE(handung,''),COALESCE(solo,'')) NOT IN " +
                         "          ( " +
                         "              SELECT mahh,dongia,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                         "              FROM current.pstonKhoxq " +
                         "              WHERE 	thangkt = :thangkc AND " +
                         "                      namkt = :namkc " +
                         "          ) ";

                    // ExecuteDataTable runs the INSERT here, and the table it returns is
                    // discarded.
                    NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));

                    // Target rows whose key has no source row get tondau = 0, so they do not keep
                    // an opening value from an earlier run. Example: a target-only key with tondau
                    // 4 is set to 0.
                    strSQL = " UPDATE current.pstonKhoxq " +
                             " SET tondau = 0 " +
                             " WHERE 	thangkt = :thangkc AND " +
                             "          namkt = :namkc AND " +
                             "          (mahh,dongia,COALESCE(handung,''),COALESCE(solo,'')) NOT IN " +
                             "          ( " +
                             "              SELECT mahh,dongia,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                             "              FROM current.pstonKhoxq " +
                             "              WHERE 	thangkt = :thanght AND " +
                             "                      namkt = :namht " +
                             "          ) ";

                    NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));

                    // Logged inside the transaction, before the commit, as in the kieu true
                    // branch.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", tacvu, "", "", "", "", "6", noidung, trans);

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

        }

        /// <summary>
        /// Works the same way as ChuyenThangSoSach, but carries tontt instead of toncuoi into the
        /// target's tondau and toncuoi. Example: a source tontt of 6 gives 6 in both columns,
        /// whatever the source toncuoi was.
        /// </summary>
        public void ChuyenThangThucTe(string thanght, string namht, string thangkc, string namkc, string taikhoan, string tenmay, string tacvu, string noidung, bool kieu)
        {
            string strSQL = "";

            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            object[,] prms =
                    {
                        {"thanght",thanght},
                        {"namht",namht},
                        {"thangkc",thangkc},
                        {"namkc",namkc}
                    };

            if (kieu == true)
            {
                // The new row takes its opening value from tontt floored at 0, and its own tontt
                // starts at 0.
                strSQL = " INSERT INTO current.pstonKhoxq " +
                          " SELECT 	mahh,dongia,handung,solo, " +
                          "          (CASE WHEN tontt > 0 THEN tontt ELSE 0 END) AS tondau,0 AS nhap, 0 AS xuat, " +
                          "         (CASE WHEN tontt > 0 THEN tontt ELSE 0 END) AS toncuoi, 0 AS tontt, " +
                          "          :thangkc AS thangkt, :namkc AS namkt " +
                          " FROM current.pstonKhoxq " +
                          " WHERE 	thangkt = :thanght AND " +
                          "          namkt = :namht ";

                try
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", tacvu, "", "", "", "", "6", noidung, trans);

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
            else
            {
                try
                {
                    strSQL = " SELECT 	mahh,dongia,handung,solo,tondau,nhap,xuat,toncuoi,tontt,thangkt,namkt " +
                             " FROM current.pstonKhoxq " +
                             " WHERE 	thangkt = :thanght AND " +
                             "          namkt = :namht AND " +
                             "          (mahh,dongia,COALESCE(handung,''),COALESCE(solo,'')) IN " +
                             "          ( " +
                             "              SELECT mahh,dongia,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                             "              FROM current.pstonkhoxq " +
                             "              WHERE 	thangkt = :thangkc AND " +
                             "                      namkt = :namkc " +
                             "          ) ";

                    DataTable dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));

                    foreach (DataRow row in dt.Rows)
                    {
                        decimal tondau = 0;
                        // The same "0" prefix rule as in ChuyenThangSoSach, applied to tontt. A
                        // null or negative tontt ends as 0.
                        try { tondau = decimal.Parse("0" + row["tontt"].ToString()); }
                        catch { }

                        if (tondau < 0) { tondau = 0; }

                        // As in ChuyenThangSoSach, only the target's tondau changes, here to the
                        // floored source tontt.
                        strSQL = " UPDATE current.pstonKhoxq " +
                                 " SET tondau = :tondau " +
                                 " WHERE   mahh = :mahh AND " +
                                 "          dongia = :dongia AND " +
                                 "          COALESCE(handung,'') = :handung AND " +
                                 "          COALESCE(solo,'') = :solo AND " +
                                 "          thangkt = :thangkc AND " +
                                 "          namkt = :namkc ";

                        object[,] prmss =
                        {
                            { "mahh", row["mahh"].ToString() },
                            { "dongia", decimal.Parse("0" + row["dongia"].ToString()) },
                            { "handung", row["handung"].ToString() },
                            { "solo", row["solo"].ToString() },
                            { "tondau", tondau },
                            { "thangkc", thangkc },
                            { "namkc", namkc }
                        };

                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prmss));
                    }

                    // Source keys missing from the target are inserted from tontt, in the same way
                    // as the kieu true branch.
                    strSQL = " INSERT INTO current.pstonKhoxq " +
                         " SELECT 	mahh,dongia,handung,solo, " +
                         "          (CASE WHEN tontt > 0 THEN tontt ELSE 0 END) AS tondau,0 AS nhap, 0 AS xuat, " +
                         "          (CASE WHEN tontt > 0 THEN tontt ELSE 0 END) AS toncuoi, 0 AS tontt, " +
                         "          :thangkc AS thangkt, :namkc AS namkt " +
                         " FROM current.pstonKhoxq " +
                         " WHERE 	thangkt = :thanght AND " +
                         "          namkt = :namht AND " +
                         "          (mahh,dongia,COALESCE(handung,''),COALESCE(solo,'')) NOT IN " +
                         "          ( " +
                         "              SELECT mahh,dongia,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                         "              FROM current.pstonkhoxq " +
                         "              WHERE 	thangkt = :thangkc AND " +
                         "                      namkt = :namkc " +
                         "          ) ";

                    NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));

                    // Target keys with no source row have their tondau reset to 0, as in
                    // ChuyenThangSoSach.
                    strSQL = " UPDATE current.pstonKhoxq " +
                             " SET tondau = 0 " +
                             " WHERE 	thangkt = :thangkc AND " +
                             "          namkt = :namkc AND " +
                             "          (mahh,dongia,COALESCE(handung,''),COALESCE(solo,'')) NOT IN " +
                             "          ( " +
                             "              SELECT mahh,dongia,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                             "              FROM current.pstonkhoxq " +
                             "              WHERE 	thangkt = :thanght AND " +
                             "                      namkt = :namht " +
                             "          ) ";

                    NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", tacvu, "", "", "", "", "6", noidung, trans);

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

        }

        /// <summary>
        /// Writes each DataTable row's tontt to the stored row whose mahh, dongia, tondau, nhap,
        /// xuat, toncuoi, solo and month all equal the table's values, all in one serializable
        /// transaction. A row whose stored values differ from the table's is left unchanged without
        /// error.
        /// </summary>
        public void Update(DataTable dt)
        {
            // Every value in this WHERE clause comes from the DataTable row. The values must
            // therefore still match what is stored for that row to be written.
            string strSQL = " UPDATE current.pstonKhoxq " +
                            " SET tontt = :tontt " +
                            " WHERE    mahh = :mahh AND " +
                            "           dongia = :dongia AND " +
                            "           tondau = :tondau AND " +
                            "           nhap = :nhap AND " +
                            "           xuat = :xuat AND " +
                            "           toncuoi = :toncuoi AND " +
                            "           COALESCE(solo,'') = COALESCE(:solo,'') AND " +
                            "           thangkt = :thangkt AND " +
                            "           namkt = :namkt";
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                foreach (DataRow row in dt.Rows)
                {
                    // row["mahh"] is read as text. A null value becomes "", which matches no
                    // stored mahh.
                    string mahh = row["mahh"].ToString() ?? "";

                    decimal dongia = 0;
                    // A null cell becomes "", decimal.Parse("") throws, and the catch leaves 0.
                    // GetData returns null for zero quantities, so in a table read by GetData such
                    // a value comes back as 0 and still matches the stored 0.
                    try { dongia = decimal.Parse(row["dongia"].ToString() ?? ""); }
                    catch { }

                    decimal tondau = 0;
                    try { tondau = decimal.Parse(row["tondau"].ToString() ?? ""); }
                    catch { }

                    decimal nhap = 0;
                    try { nhap = decimal.Parse(row["nhap"].ToString() ?? ""); }
                    catch { }

                    decimal xuat = 0;
                    try { xuat = decimal.Parse(row["xuat"].ToString() ?? ""); }
                    catch { }

                    decimal toncuoi = 0;
                    try { toncuoi = decimal.Parse(row["toncuoi"].ToString() ?? ""); }
                    catch { }

                    // tontt goes through the same rule, so a cleared cell is written as 0.
                    decimal tontt = 0;
                    try { tontt = decimal.Parse(row["tontt"].ToString() ?? ""); }
                    catch { }

                    // A null solo becomes "", which the COALESCE in the WHERE clause matches
                    // against a null stored solo.
                    string solo = row["solo"].ToString() ?? "";

                    object[,] prms =
                    {
                        {"mahh",mahh},
                        {"dongia",dongia},
                        {"tondau",tondau},
                        {"nhap",nhap},
                        {"xuat",xuat},
                        {"toncuoi",toncuoi},
                        {"tontt",tontt},
                        {"solo",solo},
                        {"thangkt",row["thangkt"].ToString() ?? ""},
                        {"namkt",row["namkt"].ToString() ?? ""},
                    };

                    // A database error on any row leaves the loop for the rollback, so none of the
                    // table's rows are written.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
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
        }

        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Lists the month's rows with item name and unit from dmthuoc, each quantity and its value
        /// (quantity × dongia), showing every zero as null. Rows whose four quantities sum to 0 or
        /// less are left out. Example: tondau 2 at dongia 1.5 gives tt_tondau 3, and nhap 0 gives
        /// null for both nhap and tt_nhap.
        /// </summary>
        public DataTable GetNhapXuatTon(string thangkt, string namkt)
        {
            dt = new DataTable();
            // With the LEFT JOIN, a stock row keeps its place even when dmthuoc has no match;
            // tenhh and dvt are then null. The ORDER BY lists each mahh's rows in insertion order
            // through oid.
            string strSQL = " SELECT	tonkho.mahh,thuoc.tenhh,thuoc.dvt,tonkho.dongia,tonkho.handung,tonkho.solo, " +
                            "           (CASE WHEN tonkho.tondau=0 THEN null ELSE tonkho.tondau END) AS tondau, " +
                            "           (CASE WHEN (tonkho.tondau*tonkho.dongia)=0 THEN null ELSE (tonkho.tondau*tonkho.dongia) END) AS tt_tondau, " +
                            "           (CASE WHEN tonkho.nhap=0 THEN null ELSE tonkho.nhap END) AS nhap, " +
                            "           (CASE WHEN (tonkho.nhap*tonkho.dongia)=0 THEN null ELSE (tonkho.nhap*tonkho.dongia) END) AS tt_nhap, " +
                            "           (CASE WHEN tonkho.xuat=0 THEN null ELSE tonkho.xuat END) AS xuat, " +
                            "           (CASE WHEN (tonkho.xuat*tonkho.dongia)=0 THEN null ELSE (tonkho.xuat*tonkho.dongia) END) AS tt_xuat, " +
                            "           (CASE WHEN tonkho.toncuoi=0 THEN null ELSE tonkho.toncuoi END) AS toncuoi, " +
                            "           (CASE WHEN (tonkho.toncuoi*tonkho.dongia)=0 THEN null ELSE (tonkho.toncuoi*tonkho.dongia) END) AS tt_toncuoi " +
                            "  FROM 	current.pstonKhoxq tonkho " +
                            "           LEFT JOIN current.dmthuoc thuoc " +
                            "           ON tonkho.mahh = thuoc.mahh " +
                            "  WHERE	thangkt = :thangkt AND " +
                            "           namkt = :namkt AND " +
                            "           (tonkho.tondau + tonkho.nhap + tonkho.xuat + tonkho.toncuoi > 0) " +
                            "  ORDER BY tonkho.mahh,tonkho.oid ASC";
            object[,] prms = 
            {
                {"thangkt",thangkt},
                {"namkt",namkt}
            };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Totals the month's positive toncuoi per item, leaving out the codes listed in arrMaHH.
        /// dongia, handung, solo, thanhtien and stt are constant columns. Example: rows of 5 and 3
        /// for one item give one row with soluong 8.
        /// </summary>
        public DataTable GetTonKhoDieuVeTH(string thangkt, string namkt, string arrMaHH)
        {
            dt = new DataTable();
            try
            {
                // Rows with toncuoi of 0 or less are dropped before the sum. <> ALL against an
                // empty array is true, so an empty list leaves out no item.
                string strSQL = " SELECT 	 mahh,tenhh,dvt, " +
                                "            0.000000 AS dongia,'' AS handung, '' AS solo, " +
                                "            SUM(soluong) AS soluong, 0 AS thanhtien, 0 AS stt " +
                                " FROM  " +
                                "         (  " +
                                "              SELECT 	tonkho.mahh,thuoc.tenhh,thuoc.dvt,tonkho.toncuoi AS soluong " +
                                "              FROM 	current.pstonKhoxq tonkho " +
                                "                      LEFT JOIN current.dmthuoc thuoc ON tonkho.mahh = thuoc.mahh" +
                                "              WHERE	tonkho.thangkt = :thangkt AND " +
                                "                      tonkho.namkt = :namkt AND " +
                                "                      tonkho.toncuoi > 0 AND " +
                                "                      tonkho.mahh <> ALL(:arrmahh) " +
                                "         ) ketqua " +
                                " GROUP BY mahh,tenhh,dvt " +
                                " ORDER BY mahh ";

                object[,] prms = 
                {
                    {"thangkt",thangkt},
                    {"namkt",namkt},
                    {"arrmahh",TachMaHH(arrMaHH)}
                };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Turns list text such as ('A01','B''02') into the array A01, B'02. The outer parentheses
        /// are optional, parts are split on commas and trimmed, one pair of enclosing quotes is
        /// removed, and doubled quotes inside them become single. Null gives an empty array.
        /// </summary>
        private static string[] TachMaHH(string arrMaHH)
        {
            // Null is treated as empty text. The Split below then yields one empty part, which is
            // dropped, so the result is an empty array.
            string s = (arrMaHH ?? "").Trim();
            if (s.StartsWith("(") && s.EndsWith(")"))
            {
                s = s.Substring(1, s.Length - 2);
            }

            List<string> ds = new List<string>();
            foreach (string phan in s.Split(','))
            {
                string ma = phan.Trim();
                // Quotes count only when there is an opening and a closing one, so a lone ' of
                // length 1 is kept as the code ' itself.
                bool coNhay = ma.Length >= 2 && ma.StartsWith("'") && ma.EndsWith("'");
                if (coNhay)
                {
                    ma = ma.Substring(1, ma.Length - 2).Replace("''", "'");
                }
                // A quoted empty code '' is kept as an empty string, but an empty unquoted part
                // such as the middle of "A, ,B" is dropped. Example: "A, ,B" gives A, B, while
                // "('A','')" gives A and "".
                if (coNhay || ma.Length > 0)
                {
                    ds.Add(ma);
                }
            }
            return ds.ToArray();
        }

        /// <summary>
        /// Returns every column of every row in the month, plus a constant stt of 0, with zero
        /// values kept as they are stored and no row left out.
        /// </summary>
        public DataTable GetTonKhoDieuVeCT(string thangkt, string namkt)
        {
            dt = new DataTable();
            try
            {
                string strSQL = " SELECT 	*, 0 AS stt " +
                                " FROM 	current.pstonKhoxq " +
                                " WHERE	thangkt = :thangkt AND " +
                                "           namkt = :namkt " +
                                " ORDER BY mahh,oid  ";

                object[,] prms = 
                {
                    {"thangkt",thangkt},
                    {"namkt",namkt}
                };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// One row per item and its dmthuoc details, with each quantity summed over all of the
        /// item's rows and a zero sum shown as null. Unlike GetNhapXuatTon, no row is left out for
        /// a zero or negative total.
        /// </summary>
        public DataTable GetTheKho(string thangkt, string namkt)
        {
            dt = new DataTable();
            string strSQL = " SELECT 	tonkho.mahh,thuoc.tenhh,thuoc.dvt,thuoc.nuocsx,thuoc.nhasx, " +
                "           (CASE WHEN sum(tondau)=0 THEN null ELSE sum(tondau) END) AS tondau, " +
                "           (CASE WHEN sum(nhap)=0 THEN null ELSE sum(nhap) END) AS nhap, " +
                "           (CASE WHEN sum(xuat)=0 THEN null ELSE sum(xuat) END) AS xuat, " +
                "           (CASE WHEN sum(toncuoi)=0 THEN null ELSE sum(toncuoi) END) AS toncuoi " +
                "  FROM 	current.pstonKhoxq tonkho " +
                "           LEFT JOIN current.dmthuoc thuoc " +
                "           ON tonkho.mahh = thuoc.mahh " +
                "  WHERE	tonkho.thangkt = :thangkt AND " +
                "           tonkho.namkt = :namkt " +
                "  GROUP BY tonkho.mahh,thuoc.tenhh,thuoc.dvt,thuoc.nuocsx,thuoc.nhasx " +
                "  ORDER BY tonkho.mahh ASC";
            object[,] prms = 
            {
                {"thangkt",thangkt},
                {"namkt",namkt}
            };
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Per-row listing for editing. It includes tontt and the month columns that Update needs
        /// in order to find each row again. Zero quantities come back as null, which Update turns
        /// back into 0.
        /// </summary>
        public DataTable GetData(string thangkt, string namkt)
        {
            dt = new DataTable();
            string strSQL = " SELECT	tonkho.mahh,tonkho.dongia,tonkho.handung,tonkho.solo, " +
                            "           (CASE WHEN tonkho.tondau=0 THEN null ELSE tonkho.tondau END) AS tondau, " +
                            "           (CASE WHEN tonkho.nhap=0 THEN null ELSE tonkho.nhap END) AS nhap, " +
                            "           (CASE WHEN tonkho.xuat=0 THEN null ELSE tonkho.xuat END) AS xuat, " +
                            "           (CASE WHEN tonkho.toncuoi=0 THEN null ELSE tonkho.toncuoi END) AS toncuoi, " +
                            "           (CASE WHEN tonkho.tontt=0 THEN null ELSE tonkho.tontt END) AS tontt, " +
                            "           tonkho.thangkt, tonkho.namkt, " +
                            "           thuoc.tenhh,thuoc.dvt " +
                            "  FROM 	current.pstonKhoxq tonkho " +
                            "           LEFT JOIN current.dmthuoc thuoc " +
                            "           ON tonkho.mahh = thuoc.mahh " +
                            "  WHERE	thangkt = :thangkt AND namkt = :namkt AND " +
                            "           (tondau + nhap + xuat + toncuoi > 0) " +
                            "  ORDER BY tonkho.mahh,tonkho.oid ASC ";
            try
            {
                object[,] prms = 
                {
                    {"thangkt",thangkt},
                    {"namkt",namkt}
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(prms));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

    }
}
