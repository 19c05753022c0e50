/*
 * Keeps per-month rows of current.pstonkhoxn, each keyed by mahh, dongia, handung, solo, thangkt
 * and namkt, and reads or writes them over the connection taken from ClsConnection. Read methods
 * run parameterized SELECTs and return a DataTable or a scalar. Write methods (Insert, Update,
 * Import and the two month-transfer methods) open a Serializable transaction in the shared trans
 * field, run several statements plus a helper adapter call inside it, then commit, or roll back on
 * NpgsqlException, and dispose. Schema methods run DDL and discard every error, so they can be
 * repeated. Queries compare COALESCE(handung,'') and COALESCE(solo,''), so null and empty values
 * match.
 */
using System;
using System.Data;
using System.Data.Common;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Holds per-call state in fields (trans, dt), so one instance must not run two methods at the
    /// same time: a second transactional call would overwrite trans while the first still needs it.
    /// </summary>
    public class PsTonKhoXNAdapter
    {
        /// <summary>
        /// The shared connection is used as is and is never opened or closed here; BeginTransaction
        /// in the write methods needs it to be open already.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Set at the start of each write method and disposed in its finally block, so it is valid
        /// only inside one call.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Every read method assigns a fresh DataTable here before querying, so a table returned
        /// earlier is not changed by a later call.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Used only by Insert, which passes it the same transaction so its writes commit or roll
        /// back with the stock merge.
        /// </summary>
        private PsMauXNAdapter objPsMauXNAdapter = new PsMauXNAdapter();
        /// <summary>
        /// Writes the log entry that Update, Import and both month-transfer methods add inside
        /// their own transaction.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        /// <summary>
        /// Supplies the xuattheohandung setting that chooses the sort order in GetTonKhoDieuVeCT.
        /// </summary>
        private SystemAdapter objSystem = new SystemAdapter();
        /// <summary>
        /// Supplies dungluong per mahh in Import, where it converts between the two quantity
        /// scales.
        /// </summary>
        private QuiDoiMauAdapter objQuiDoiMau = new QuiDoiMauAdapter();

        public PsTonKhoXNAdapter()
        {
            // Shares the process-wide connection rather than creating one, so every adapter built
            // this way works on the same session and its transactions.
            conn = ClsConnection.conn;
        }

        //
        //BUSINESS
        //
        public void CreateTriger()
        {
            // Installs a row trigger that calls current.f_toncuoi_xn before every INSERT or UPDATE
            // on the table; PostgreSQL raises an error when the trigger already exists, and the
            // empty catch ignores it, so the call is repeatable.
            string sql = @" CREATE TRIGGER pstonkhoxn_tr BEFORE INSERT OR UPDATE  ON current.pstonkhoxn FOR EACH ROW  EXECUTE PROCEDURE current.f_toncuoi_xn()";
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
            }
            catch
            {
            }
        }

        public void AlterIndex()
        {
            // Both statements go in one command: the named constraint is dropped and a plain,
            // non-unique btree index with the same name is built over (dongia, mahh, thangkt,
            // namkt). Any error, such as the constraint being absent, is discarded.
            string sql = @" ALTER TABLE current.pstonkhoxn  DROP CONSTRAINT pstonkhoxn_idx RESTRICT;  CREATE INDEX pstonkhoxn_idx ON current.pstonkhoxn  USING btree (dongia, mahh, thangkt, namkt); ";
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
            }
            catch
            {
            }
        }

        public decimal GetDonGiaXN(string mahh,decimal dongia,string handung,string solo,string thangkt,string namkt)
        {
            // Looks up dongiaxn for one exact key; callers must pass '' rather than null for
            // handung and solo, because the columns are compared through COALESCE(...,'').
            string sql = @" SELECT dongiaxn " +
                         @" FROM current.pstonkhoxn " +
                         @" WHERE " +
                         @"    mahh = :mahh AND " +
                         @"    dongia = :dongia AND " +
                         @"    COALESCE(handung,'') = :handung AND " +
                         @"    COALESCE(solo,'') = :solo AND " +
                         @"    thangkt = :thangkt AND " +
                         @"    namkt = :namkt ";

            // Name/value pairs handed to CreateParameters.ParamArray; each name matches a
            // :placeholder in the SQL above.
            object[,] objList =
            {
                {"mahh",mahh},
                {"dongia",dongia},
                {"handung",handung},
                {"solo",solo},
                {"thangkt",thangkt},
                {"namkt",namkt}
            };
            decimal result = 0;
            try
            {
                // Prefixing "0" turns a missing row or a null value into "0", giving 0; a real
                // value such as 12.5 becomes "012.5" and parses to 12.5.
                result = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList)));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return result;
        }

        public DataTable GetTonKhoDieuVeTH(string thangkt,string namkt,string arrMaHH)
        {
            // Reset before the query so a later call never returns rows from an earlier one.
            dt = new DataTable();
            try
            {
                // Sums each mahh over all its price and lot rows for the month that have positive
                // toncuoi. soluong is toncuoi/dungluong and soluongxn is the raw toncuoi, e.g.
                // toncuoi 250 with dungluong 50 gives soluong 5 and soluongxn 250. dongia,
                // handung, solo, thanhtien and stt are fixed placeholder columns. arrMaHH is
                // pasted in verbatim after NOT IN, so it must be a non-empty parenthesized SQL
                // list such as ('A','B'); PostgreSQL rejects "()".
                string sql = @" SELECT " +
                             @" 	mahh,tenhh,dvt, " +
                             @"          0.000000 AS dongia,'' AS handung, '' AS solo, " +
                             @"           SUM(soluong) AS soluong, SUM(soluongxn) AS soluongxn, 0 AS thanhtien, 0 AS stt " +
                             @" FROM " +
                             @" ( " +
                             @" SELECT " +
                             @" 	tonkho.mahh,thuoc.tenhh,thuoc.dvt, " +
                             @"           (tonkho.toncuoi/quidoi.dungluong) AS soluong,tonkho.toncuoi AS soluongxn " +
                             @" FROM " +
                             @" 	current.pstonkhoxn tonkho " +
                             @" 	LEFT JOIN current.dmthuoc thuoc ON tonkho.mahh = thuoc.mahh " +
                             @" 	LEFT JOIN current.quidoimau quidoi ON tonkho.mahh = quidoi.mahh" +
                             @" WHERE" +
                             @"	tonkho.thangkt = :thangkt AND " +
                             @"           tonkho.namkt = :namkt AND " +
                             @"           tonkho.toncuoi > 0 AND " +
                             @"           tonkho.mahh NOT IN " + arrMaHH +
                             @" ) ketqua " +
                             @" GROUP BY mahh,tenhh,dvt " +
                             @" ORDER BY mahh ";
                // Only the month and year are bound as parameters; the excluded codes are already
                // in the SQL text.
                object[,] objList =
                {
                    {"thangkt",thangkt},
                    {"namkt",namkt}
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return dt;
        }

        public DataTable GetTonKhoXuatKhacTH(string thangkt, string namkt,string arrMaHH)
        {
            dt = new DataTable();
            try
            {
                // Same filter and grouping as GetTonKhoDieuVeTH, but soluong here is raw toncuoi
                // with no division, there is no soluongxn column, and dvt comes from quidoimau
                // instead of dmthuoc.
                string sql = @" SELECT " +
                             @" 	mahh,tenhh,dvt, " +
                             @"          0.000000 AS dongia,'' AS handung, '' AS solo, " +
                             @"           SUM(soluong) AS soluong, 0 AS thanhtien, 0 AS stt " +
                             @" FROM " +
                             @" ( " +
                             @" SELECT " +
                             @" 	tonkho.mahh,thuoc.tenhh,quidoi.dvt,tonkho.toncuoi AS soluong " +
                             @" FROM " +
                             @" 	current.pstonkhoxn tonkho " +
                             @" 	LEFT JOIN current.dmthuoc thuoc ON tonkho.mahh = thuoc.mahh " +
                             @" 	LEFT JOIN current.quidoimau quidoi ON tonkho.mahh = quidoi.mahh" +
                             @" WHERE" +
                             @"	tonkho.thangkt = :thangkt AND " +
                             @"           tonkho.namkt = :namkt AND " +
                             @"           tonkho.toncuoi > 0 AND " +
                             @"           tonkho.mahh NOT IN " + arrMaHH +
                             @" ) ketqua " +
                             @" GROUP BY mahh,tenhh,dvt " +
                             @" ORDER BY mahh ";
                object[,] objList =
                {
                    {"thangkt",thangkt},
                    {"namkt",namkt}
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return dt;
        }

        public DataTable GetTonKhoDieuVeCT(string thangkt, string namkt)
        {
            dt = new DataTable();
            // Default order groups rows by mahh and keeps oid order within each mahh.
            string strSort = " ORDER BY tonkho.mahh,tonkho.oid ";
            // The setting is read through the same connection; only the value "1" after trimming
            // switches the order to handung.
            string sortHanDung = objSystem.GetSystem("xuattheohandung", conn);
            if (sortHanDung.Trim().Equals("1"))
            {
                // Inside each mahh, rows with null or empty handung get the key '0' and sort
                // first. Any other handung is split on '/': the part after the slash is padded to
                // 4 characters and passed through current.reverse, and the part before is padded
                // to 2 and appended. For "3/2025" the pieces are "2025" and "03". oid breaks ties.
                strSort = @" ORDER BY tonkho.mahh,CASE WHEN COALESCE(tonkho.handung, '') = '' THEN '0' ELSE (current.reverse(lpad(split_part(tonkho.handung, '/', 2), 4, '0')) || lpad(split_part(tonkho.handung, '/', 1), 2, '0')) END,tonkho.oid ";
            }
            try
            {
                // Returns every stored column plus toncuoi_duoc = toncuoi/dungluong, the dungluong
                // used for it and a constant stt 0; a mahh with no quidoimau row gets null for
                // both computed values.
                string sql = @" SELECT " +
                             @" 	tonkho.*, " +
                             @"           (tonkho.toncuoi/quidoi.dungluong) AS toncuoi_duoc,quidoi.dungluong, 0 AS stt " +
                             @" FROM " +
                             @" 	current.pstonkhoxn tonkho" +
                             @"           LEFT JOIN current.quidoimau quidoi" +
                             @"           ON tonkho.mahh = quidoi.mahh" +
                             @" WHERE" +
                             @"	tonkho.thangkt = :thangkt AND " +
                             @"           tonkho.namkt = :namkt " +
                             strSort;
                object[,] objList =
                {
                    {"thangkt",thangkt},
                    {"namkt",namkt}
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return dt;
        }

        public void AlterNotNullHanDung()
        {
            // Lets handung be stored as null; the empty catch makes the call repeatable.
            string sql = @" ALTER TABLE current.pstonkhoxn " +
                         @"     ALTER COLUMN handung DROP NOT NULL ";
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
            }
            catch
            {
            }
        }

        public void AlterSizeColumn()
        {
            // Changes five quantity columns to NUMERIC(12,2), which allows at most 10 digits
            // before the point and rounds stored values to 2 decimals, e.g. 1234.567 becomes
            // 1234.57. A value of 10^10 or more makes that column's statement fail.
            string sql = @" ALTER TABLE current.pstonkhoxn " +
                         @"     ALTER COLUMN tondau TYPE NUMERIC(12,2); ";
            string sql2 = @" ALTER TABLE current.pstonkhoxn" +
                          @"     ALTER COLUMN nhap TYPE NUMERIC(12,2); ";
            string sql3 = @" ALTER TABLE current.pstonkhoxn" +
                          @"     ALTER COLUMN xuat TYPE NUMERIC(12,2); ";
            string sql4 = @" ALTER TABLE current.pstonkhoxn" +
                          @"     ALTER COLUMN toncuoi TYPE NUMERIC(12,2); ";
            string sql5 = @" ALTER TABLE current.pstonkhoxn" +
                          @"     ALTER COLUMN tontt TYPE NUMERIC(12,2); ";
            // Each column runs in its own try block, so a failure on one column does not stop the
            // others from changing.
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
            }
            catch
            {
            }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql2);
            }
            catch
            {
            }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql3);
            }
            catch
            {
            }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql4);
            }
            catch
            {
            }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql5);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Merges the non-deleted lines of one document (sohd, makh) with loaixn 'xkp' into the
        /// month's stock and then flags the document as received, all in one Serializable
        /// transaction. The UPDATE must run before the INSERT: the INSERT adds rows for keys that
        /// were missing, and if it ran first those new keys would match the UPDATE's IN list and
        /// their quantities would be added a second time.
        /// </summary>
        public void Insert(string sohd, string makh,string manv, string thangkt, string namkt)
        {
            // Holds manv, which only the chungtu update uses; the stock update also receives it,
            // and Npgsql ignores names that the SQL does not use.
            object[,] arrPara =
            {
                {"makh",makh},
                {"sohd",sohd},
                {"manv",manv},
                {"thangkt",thangkt},
                {"namkt",namkt}
            };

            // The pshdxn update has no :manv, so it gets this list without it.
            object[,] arrPara2 =
            {
                {"makh",makh},
                {"sohd",sohd},
                {"thangkt",thangkt},
                {"namkt",namkt}
            };

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string sql = "";
                // Runs inside the same transaction, so its writes commit or roll back together
                // with the stock changes below.
                objPsMauXNAdapter.InsertXN(trans,sohd, makh, thangkt, namkt);

                // Adds to existing stock rows only. The document's lines are grouped by key (mahh,
                // giaban as dongia, handung, solo), and each group adds SUM(dungluong*soluong) to
                // nhap and SUM(soluong) to tondauduoc. For example, two lines with soluong 2 and 3
                // and dungluong 10 add 50 to nhap and 5 to tondauduoc. Lines whose key is not yet
                // in the month are left to the INSERT that follows.
                sql = @" UPDATE current.pstonkhoxn tonkho " +
                      @" SET    nhap = (tam.nhap + tonkho.nhap), " +
                      @"         tondauduoc = (tam.tondauduoc + tonkho.tondauduoc) " +
                      @" FROM " +
                      @"     ( " +
                      @"         SELECT  hoadon.mahh,hoadon.giaban AS dongia,COALESCE(hoadon.handung,'') AS handung,COALESCE(hoadon.solo,'') AS solo, " +
                      @"                 SUM(quidoi.dungluong*hoadon.soluong) AS nhap, " +
                      @"                 SUM(hoadon.soluong) AS tondauduoc " +
                      @"         FROM    current.pshdxn hoadon " +
                      @"                 LEFT JOIN current.quidoimau quidoi " +
                      @"                 ON hoadon.mahh = quidoi.mahh " +
                      @"                 LEFT JOIN current.dmthuoc thuoc " +
                      @"                 ON hoadon.mahh = thuoc.mahh " +
                      @"         WHERE   hoadon.makh = :makh AND " +
                      @"                 hoadon.sohd = :sohd AND " +
                      @"                 hoadon.loaixn = 'xkp' AND " +
                      @"                 hoadon.thangkt = :thangkt AND " +
                      @"                 hoadon.namkt = :namkt AND " +
                      @"                 COALESCE(hoadon.xoa,0) = 0 AND " +
                      @"                 ( " +
                      @"                     (hoadon.mahh,hoadon.giaban,COALESCE(hoadon.handung,''),COALESCE(hoadon.solo,'')) IN " +
                      @"                     ( " +
                      @"                          SELECT DISTINCT mahh,dongia,COALESCE(handung,''),COALESCE(solo,'') " +
                      @"                          FROM current.pstonkhoxn " +
                      @"                          WHERE thangkt = :thangkt AND namkt = :namkt " +
                      @"                     ) " +
                      @"                 ) " +
                      @"        GROUP BY hoadon.mahh,hoadon.giaban,COALESCE(hoadon.handung,''),COALESCE(hoadon.solo,'') " +
                      @"        ORDER BY MIN(hoadon.oid) " +
                      @"     ) tam " +
                      @" WHERE " +
                      @"  tonkho.mahh = tam.mahh AND " +
                      @"         tonkho.dongia = tam.dongia AND " +
                      @"         COALESCE(tonkho.handung,'') = COALESCE(tam.handung,'') AND " +
                      @"         COALESCE(tonkho.solo,'') = COALESCE(tam.solo,'') AND " +
                      @"         tonkho.thangkt = :thangkt AND " +
                      @"         tonkho.namkt = :namkt ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));

                // Holds the same values as arrPara2; the INSERT needs no :manv.
                object[,] arrPara1 =
            {
                {"makh",makh},
                {"sohd",sohd},
                {"thangkt",thangkt},
                {"namkt",namkt}
            };

                // Creates stock rows for lines whose key is not yet in the month, one row per line
                // with no grouping. tondauduoc is soluong, nhap is dungluong*soluong and dongiaxn
                // is giaban/dungluong. For example, giaban 100000 with dungluong 10 gives dongiaxn
                // 10000, and soluong 4 gives nhap 40.
                sql = @" INSERT INTO current.pstonkhoxn " +
                      @"         (mahh,dongia,handung,solo,thangkt,namkt,tondauduoc,nhap,dongiaxn) " +
                      @" SELECT " +
                      @" 	hoadon.mahh,hoadon.giaban AS dongia,hoadon.handung,hoadon.solo, " +
                      @"          hoadon.thangkt,hoadon.namkt, " +
                      @"          hoadon.soluong AS tondauduoc, " +
                      @"          (quidoi.dungluong*hoadon.soluong) AS nhap, " +
                      @"          (hoadon.giaban/quidoi.dungluong) AS dongiaxn " +
                      @" FROM " +
                      @" 	current.pshdxn hoadon" +
                      @"         LEFT JOIN current.quidoimau quidoi" +
                      @"         ON hoadon.mahh = quidoi.mahh" +
                      @"         LEFT JOIN current.dmthuoc thuoc" +
                      @"         ON hoadon.mahh = thuoc.mahh" +
                      @" WHERE" +
                      @" 	hoadon.makh = :makh AND " +
                      @"         hoadon.sohd = :sohd AND " +
                      @"         hoadon.loaixn = 'xkp' AND " +
                      @"         hoadon.thangkt = :thangkt AND " +
                      @"         hoadon.namkt = :namkt AND " +
                      @"         COALESCE(hoadon.xoa,0) = 0 AND " +
                      @"         ( " +
                      @"             (hoadon.mahh,hoadon.giaban,COALESCE(hoadon.handung,''),COALESCE(hoadon.solo,'')) NOT IN " +
                      @"             ( " +
                      @"                 SELECT DISTINCT mahh,dongia,COALESCE(handung,''),COALESCE(solo,'') FROM current.pstonkhoxn " +
                      @"                 WHERE thangkt = :thangkt AND namkt = :namkt " +
                      @"             ) " +
                      @"         ) ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara1));

                // Marks the document header as received and records the employee and today's date;
                // only rows with xoa = 0 change.
                sql = @" UPDATE current.chungtu " +
                      @" SET nhanct = 1, manvn = :manv, ngaylap = CURRENT_DATE " +
                      @" WHERE " +
                      @"  sohd = :sohd AND " +
                      @"         makh = :makh AND " +
                      @"         thangkt = :thangkt AND " +
                      @"         namkt = :namkt AND " +
                      @"         xoa = 0 ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));

                // Flags the document's lines in the same way, without the employee column.
                sql = @" UPDATE current.pshdxn " +
                      @" SET nhanct = 1, ngaylap = CURRENT_DATE " +
                      @" WHERE " +
                      @"  sohd = :sohd AND " +
                      @"         makh = :makh AND " +
                      @"         thangkt = :thangkt AND " +
                      @"         namkt = :namkt AND " +
                      @"         xoa = 0 ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara2));
                // Nothing is visible to other sessions until this point. Any earlier failure
                // leaves both the stock and the document flags unchanged.
                trans.Commit();
            }
            catch (NpgsqlException err)
            {
                // Only NpgsqlException reaches this rollback. Other exception types skip it, and
                // the Dispose in finally still ends the transaction, which Npgsql rolls back when
                // it was not committed.
                trans.Rollback();
                throw err;
            }
            finally
            {
                // Runs on every path, so trans always refers to a disposed transaction once the
                // method returns.
                trans.Dispose();
            }

        }

        /// <summary>
        /// Saves the counted quantity tontt for each grid row into the month and logs the old and
        /// new money totals, in one Serializable transaction.
        /// </summary>
        public void Update(DataTable dt, string thangkt, string namkt, string taikhoan, string tenmay, decimal tongtiencu)
        {

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // Each grid row updates at most the rows with its exact four-part key in the
                // month. A row whose key is absent changes nothing, and no error is raised.
                string sql = @" UPDATE current.pstonkhoxn " +
                             @" SET tontt = :tontt " +
                             @" WHERE " +
                             @"    mahh = :mahh AND " +
                             @"           dongia = :dongia AND " +
                             @"           COALESCE(handung,'') = :handung AND " +
                             @"           COALESCE(solo,'') = :solo AND " +
                             @"           thangkt = :thangkt AND " +
                             @"           namkt = :namkt ";
                // The new total is computed from the grid before anything is written, so the log
                // describes exactly what this call saves.
                decimal tongtienmoi = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // Prefixing "0" maps a DBNull cell to 0 and keeps "5" as 5. The total adds
                    // dongia*tontt per row, e.g. dongia 20000 with tontt 3 adds 60000.
                    decimal dongia = decimal.Parse("0"+dr["dongia"]);
                    decimal tontt = decimal.Parse("0"+dr["tontt"]);
                    tongtienmoi += dongia * tontt;
                }
                
                // Both totals are rounded to whole units with halves going up, e.g. 1234.5 becomes
                // 1235, before they are placed in the log text.
                tongtiencu = Math.Round(tongtiencu,MidpointRounding.AwayFromZero);
                tongtienmoi = Math.Round(tongtienmoi,MidpointRounding.AwayFromZero);
                foreach (DataRow dr in dt.Rows)
                {
                    // DBNull.ToString() is "", so empty handung and solo cells bind as '' and
                    // match the COALESCE comparisons in the WHERE clause.
                    object[,] objList =
                    {
                        {"mahh",dr["mahh"]?.ToString() ?? ""},
                        {"dongia",Convert.ToDouble("0"+dr["dongia"])},
                        {"handung",dr["handung"]?.ToString() ?? ""},
                        {"solo",dr["solo"]?.ToString() ?? ""},
                        {"thangkt",thangkt},
                        {"namkt",namkt},
                        {"tontt",Convert.ToDecimal("0"+dr["tontt"])}
                    };

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(objList));
                }

                // Written with the same transaction, so the log entry exists only if every tontt
                // update commits. The "0,0" format adds digit-group separators according to the
                // current culture.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "[Cập nhật tồn thực tế]", "", "", "", "", "5", "Tháng " + thangkt + "/" + namkt + ". Tổng tiền: " + string.Format("{0:0,0}",tongtiencu) + " --> " + string.Format("{0:0,0}",tongtienmoi), trans);
                trans.Commit();
            }
            catch (NpgsqlException err)
            {
                trans.Rollback();
                throw err;
            }
            finally
            {
                trans.Dispose();
            }
        }
        #region db auto
        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Desc: Lay du lieu theo thang nam
        /// </summary>
        public DataTable GetData(string thangkt, string namkt)
        {
            // Returns one row per mahh for the month with summed tondau, nhap, xuat and toncuoi.
            // Rows with negative toncuoi are left out of all four sums. The sums are computed in
            // the subquery before the name and unit joins, and COALESCE shows null sums as 0.
            dt = new DataTable();
            try
            {
                string sql = @" SELECT" +
                             @"	cap1.mahh,thuoc.tenhh,quidoi.dvt, " +
                             @"           thuoc.nuocsx,thuoc.nhasx," +
                             @"          COALESCE(cap1.tondau,0) AS tondau, " +
                             @"           COALESCE(cap1.nhap,0) AS nhap, " +
                             @"           COALESCE(cap1.xuat,0) AS xuat, " +
                             @"           COALESCE(cap1.toncuoi,0) AS toncuoi" +
                             @" FROM " +
                             @"     ( " +
                             @"               SELECT " +
                             @"      	mahh, " +
                             @"                       sum(tondau) AS tondau, " +
                             @"                       sum(nhap) AS nhap, " +
                             @"                       sum(xuat) AS xuat, " +
                             @"                       sum(toncuoi) AS toncuoi " +
                             @"               FROM" +
                             @"      	current.pstonkhoxn" +
                             @"               WHERE" +
                             @"      	thangkt = :thangkt AND " +
                             @"                       namkt = :namkt AND toncuoi>=0" +
                             @"               GROUP BY mahh " +
                             @"           ) cap1" +
                             @"           LEFT JOIN current.quidoimau quidoi" +
                             @"           ON cap1.mahh = quidoi.mahh" +
                             @"           LEFT JOIN current.dmthuoc thuoc" +
                             @"           ON cap1.mahh = thuoc.mahh" +
                             @"  ORDER BY cap1.mahh ASC ";
                object[,] objList =
                {
                    {"thangkt",thangkt},
                    {"namkt",namkt}
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return dt;
        }

        public bool Check(string mahh)
        {
            string sql = " SELECT EXISTS " +
                         "    ( " +
                         "        SELECT * " +
                         "        FROM current.pstonkhoxn " +
                         "        WHERE mahh = :mahh " +
                         "    ) ";
            bool result = false;
            try
            {
                // The scalar is a boxed bool whose text is "True" or "False", which bool.Parse
                // reads back; the lookup covers every month.
                result = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("mahh",mahh))?.ToString() ?? "");
            }
            catch (NpgsqlException err)
            {
                throw err;
            }
            return result;
        }

        public DataTable GetNhapXuatTon(string thangkt, string namkt)
        {
            dt = new DataTable();
            try
            {
                // Returns one row per stored key with each quantity and its amount
                // (quantity*dongiaxn); any value that is not positive becomes NULL and shows as
                // blank. For example, tondau 0 and nhap 40 at dongiaxn 1500 give a null tondau,
                // nhap 40 and tt_nhap 60000. Rows where all four quantities are zero are excluded.
                string sql = @" SELECT " +
                             @"	tonkho.mahh,thuoc.tenhh,quidoi.dvt, " +
                             @"           tonkho.dongiaxn,tonkho.handung, " +
                             @"           CASE WHEN tonkho.tondau>0 THEN tonkho.tondau ELSE NULL END AS tondau, " +
                             @"           CASE WHEN (tonkho.tondau*tonkho.dongiaxn)>0 THEN " +
                             @"                (tonkho.tondau*tonkho.dongiaxn) ELSE NULL END AS tt_tondau, " +
                             @"           CASE WHEN tonkho.nhap>0 THEN tonkho.nhap ELSE NULL END AS nhap, " +
                             @"           CASE WHEN (tonkho.nhap*tonkho.dongiaxn)>0 THEN " +
                             @"                (tonkho.nhap*tonkho.dongiaxn) ELSE NULL END AS tt_nhap, " +
                             @"           CASE WHEN tonkho.xuat>0 THEN tonkho.xuat ELSE NULL END AS xuat, " +
                             @"           CASE WHEN (tonkho.xuat*tonkho.dongiaxn)>0 THEN " +
                             @"                (tonkho.xuat*tonkho.dongiaxn) ELSE NULL END AS tt_xuat, " +
                             @"           CASE WHEN tonkho.toncuoi>0 THEN tonkho.toncuoi ELSE NULL END AS toncuoi, " +
                             @"           CASE WHEN (tonkho.toncuoi*tonkho.dongiaxn)>0 THEN " +
                             @"                (tonkho.toncuoi*tonkho.dongiaxn) ELSE NULL END AS tt_toncuoi " +
                             @" FROM " +
                             @" 	current.pstonkhoxn tonkho" +
                             @"           LEFT JOIN current.dmthuoc thuoc" +
                             @"           ON tonkho.mahh = thuoc.mahh" +
                             @"           LEFT JOIN current.quidoimau quidoi" +
                             @"           ON tonkho.mahh = quidoi.mahh" +
                             @" WHERE " +
                             @"	tonkho.thangkt = :thangkt AND " +
                             @"           tonkho.namkt = :namkt AND " +
                             @"           NOT (tonkho.tondau = 0 AND tonkho.nhap = 0 AND tonkho.xuat = 0 AND tonkho.toncuoi = 0) " +
                             @" ORDER BY tonkho.mahh ASC ";
                object[,] objList =
                {
                    {"thangkt",thangkt},
                    {"namkt",namkt}
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return dt;
        }

        public bool Import(DataTable dt, string taikhoan, string tenmay, string thangkt, string namkt)
        {
            // Each imported row starts the month with toncuoi equal to tondau and with nhap, xuat
            // and tontt set to 0.
            string sql = @" INSERT INTO current.pstonkhoxn" +
                         @"  (mahh,dongia,handung,solo,tondau,nhap,xuat,toncuoi,tontt,thangkt,namkt,tondauduoc,dongiaxn)" +
                         @"  VALUES (:mahh,:dongia,:handung,:solo,:tondau,0,0,:tondau,0,:thangkt,:namkt,:tondauduoc,:dongiaxn) ";
            bool kq = false;
            try
            {
                // All rows and the log entry are written in one transaction, so a failure on any
                // row leaves none of them stored.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dt.Rows)
                {
                    // Cells that are null or DBNull become "", so handung and solo are stored as
                    // '' rather than null.
                    string mahh = dr["mahh"]?.ToString() ?? "";
                    decimal dongiaxn = decimal.Parse("0" + dr["dongiaxn"]);
                    string handung = dr["handung"]?.ToString() ?? "";
                    string solo = dr["solo"]?.ToString() ?? "";
                    decimal tondau = decimal.Parse("0" + dr["tondau"]);
                    // Called without the transaction. A dungluong of 0 makes the division below
                    // throw DivideByZeroException, which is not an NpgsqlException, so the
                    // explicit Rollback is skipped and the finally Dispose ends the transaction.
                    decimal dungluong = objQuiDoiMau.GetDungLuong(mahh);
                    // The imported figures are tondau and dongiaxn; the other two are derived from
                    // them. For example, tondau 120, dongiaxn 500 and dungluong 20 give tondauduoc
                    // 6 and dongia 10000.
                    decimal tondauduoc = tondau / dungluong;
                    decimal dongia = dungluong * dongiaxn;
                    object[,] arrPara = 
                    {
                        {"mahh",mahh},
                        {"dongia",dongia},
                        {"handung",handung},
                        {"solo",solo},
                        {"tondau",tondau},
                        {"thangkt",thangkt},
                        {"namkt",namkt},
                        {"tondauduoc",tondauduoc},
                        {"dongiaxn",dongiaxn}
                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));
                }
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Áp tồn kho", "", "", "", "", "5", "Áp tồn kho tháng " + thangkt + "/" + namkt, trans);
                trans.Commit();
                // Set only after Commit, and every failure throws rather than returning, so a
                // value that comes back is always true.
                kq = true;
            }
            catch (NpgsqlException err)
            {
                trans.Rollback();
                throw err;
            }
            finally
            {
                trans.Dispose();
            }
            return kq;
        }

        /// <summary>
        /// Desc: Lay du lieu theo thang nam
        /// </summary>
        public DataTable GetDataBy(string thangkt, string namkt)
        {
            dt = new DataTable();
            try
            {
                // Returns the rows for the stock-count screen. NULLIF turns zeros into nulls.
                // thanhtienss and thanhtientt value toncuoi and tontt at dongiaxn, while thua
                // (tontt-toncuoi) and thieu (toncuoi-tontt) are both filled and are opposite in
                // sign, e.g. toncuoi 10 with tontt 7 gives thua -3 and thieu 3. Rows with negative
                // toncuoi, or with the four quantities summing to 0 or less, are excluded.
                string sql = @" SELECT" +
                             @"	tonkho.mahh,thuoc.tenhh,thuoc.dvt AS dvnhap, " +
                             @"           NULLIF(tonkho.tondauduoc,0) AS tondauduoc, " +
                             @"           quidoi.dvt,tonkho.dongia, " +
                             @"           NULLIF(tonkho.tondau,0) AS tondau, " +
                             @"           NULLIF(tonkho.nhap,0) AS nhap, " +
                             @"           NULLIF(tonkho.xuat,0) AS xuat, " +
                             @"           NULLIF(tonkho.toncuoi,0) AS toncuoi, " +
                             @"           tonkho.handung,tonkho.solo, " +
                             @"           NULLIF(tonkho.tontt,0) AS tontt, " +
                             @"           quidoi.dungluong,dongiaxn, " +
                             @"           NULLIF(tonkho.toncuoi*dongiaxn,0) AS thanhtienss, " +
                             @"           NULLIF(tonkho.tontt*dongiaxn,0) AS thanhtientt, " +
                             @"           NULLIF(tonkho.tontt-tonkho.toncuoi,0) AS thua, " +
                             @"           NULLIF(tonkho.toncuoi-tonkho.tontt,0) AS thieu " +
                             @" FROM " +
                             @" 	current.pstonkhoxn tonkho" +
                             @"           LEFT JOIN current.dmthuoc thuoc" +
                             @"           ON tonkho.mahh = thuoc.mahh" +
                             @"           LEFT JOIN current.quidoimau quidoi" +
                             @"           ON tonkho.mahh = quidoi.mahh" +
                             @" WHERE " +
                             @"	tonkho.thangkt = :thangkt AND " +
                             @"           tonkho.namkt = :namkt AND tonkho.toncuoi >= 0 AND " +
                             @"           (tonkho.tondau + tonkho.nhap + tonkho.xuat + tonkho.toncuoi) > 0 " +
                             @" ORDER BY tonkho.mahh,tonkho.oid ASC ";
                object[,] objList =
                {
                    {"thangkt",thangkt},
                    {"namkt",namkt}
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return dt;
        }

        public bool Exists(string thangkt, string namkt)
        {
            string sql = @" SELECT EXISTS " +
                         @"  ( " +
                         @"       SELECT * " +
                         @"       FROM current.pstonkhoxn " +
                         @"       WHERE	thangkt = :thangkt AND " +
                         @"               namkt = :namkt " +
                         @"  )";
            object[,] objList =
            {
                {"thangkt",thangkt},
                {"namkt",namkt}
            };

            bool kq = false;
            try
            {
                // The scalar from SELECT EXISTS is a boxed bool, so it is cast directly.
                kq = (bool)NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return kq;
        }

        public decimal GetTonKho(string mahh,string thangkt,string namkt)
        {
            // Adds toncuoi over every price and lot row of one mahh in the month; when there are
            // no rows, SUM returns NULL.
            string sql = @" SELECT SUM(toncuoi) AS tonkho " +
                         @" FROM current.pstonkhoxn " +
                         @" WHERE " +
                         @"    mahh = :mahh AND " +
                         @"           thangkt = :thangkt AND " +
                         @"           namkt = :namkt ";
            object[,] objList =
            {
                {"mahh",mahh},
                {"thangkt",thangkt},
                {"namkt",namkt}
            };
            decimal ton = 0;
            try
            {
                // Convert.ToString turns null or DBNull into "", which the next line maps to 0.
                string tonText = Convert.ToString(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList)));
                ton = tonText.Length == 0 ? 0 : decimal.Parse(tonText);
            }
            catch (NpgsqlException err)
            {
                throw err;
            }
            return ton;
        }

        public DataTable GetTonKho(string thangkt, string namkt)
        {
            dt = new DataTable();
            // Returns one summed row per mahh, with no order. Negative toncuoi rows are included
            // here, unlike GetData's toncuoi >= 0 filter.
            string sql = @" SELECT mahh,SUM(toncuoi) AS tonkho " +
                         @" FROM current.pstonkhoxn " +
                         @" WHERE thangkt = :thangkt AND namkt = :namkt " +
                         @" GROUP BY mahh ";
            object[,] objList =
            {
                {"thangkt",thangkt},
                {"namkt",namkt}
            };

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(objList));
            }
            catch (NpgsqlException err)
            {
                throw err;
            }

            return dt;
        }

        /// <summary>
        /// Desc: Chuyen thang so sach
        /// </summary>
        /// <param name="kieu">false: Chuyen thang luc ket chuyen, true: Chuyen thang luc bat dau</param>
        public void ChuyenThangSoSach(string thanght, string namht, string thangkc, string namkc, string taikhoan, string tenmay, string tacvu, string noidung, bool kieu)
        {
            // Carries stock from month (thanght, namht) to month (thangkc, namkc). The transaction
            // is opened before the branch, and each branch commits or rolls back and disposes it.
            // kieu true copies every source row into a target that is assumed empty. kieu false
            // reconciles a target that already has rows, matching on the five-part key mahh,
            // dongia, dongiaxn, handung, solo.
            string sql = "";
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            // The four month and year values are shared by every statement in both branches.
            object[,] arrPara =
            {
                {"thanght",thanght},
                {"namht",namht},
                {"thangkc",thangkc},
                {"namkc",namkc}
            };

            if (kieu)//Bat dau
            {
                // Copies each source row with tondau and toncuoi set to toncuoi when it is
                // positive and to 0 otherwise, e.g. -2 becomes 0 and 15 stays 15. nhap, xuat and
                // tontt restart at 0, and dongia, handung, solo, tondauduoc and dongiaxn are kept.
                // Existing target rows are not checked, so the target month should have no rows
                // yet.
                sql = @" INSERT INTO current.pstonkhoxn " +
                              @" (mahh,dongia,handung,solo,tondau,nhap,xuat,toncuoi,tontt,thangkt,namkt,tondauduoc,dongiaxn) " +
                              @" SELECT " +
                              @" 	mahh,dongia,handung,solo, " +
                              @"         (CASE WHEN toncuoi > 0 THEN toncuoi ELSE 0 END) AS tondau,0 AS nhap, 0 AS xuat, " +
                              @"          (CASE WHEN toncuoi > 0 THEN toncuoi ELSE 0 END) AS toncuoi, 0 AS tontt, " +
                               @"         :thangkc AS thangkt, :namkc AS namkt,tondauduoc,dongiaxn " +
                              @" FROM current.pstonkhoxn " +
                              @" WHERE " +
                              @"	thangkt = :thanght AND " +
                              @"         namkt = :namht ";
                try
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));
                    // Writes the caller's task name and text to the log in the same transaction as
                    // the copy.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", tacvu, "", "", "", "", "5", noidung, trans);
                    trans.Commit();
                }
                catch (NpgsqlException err)
                {
                    trans.Rollback();
                    throw err;
                }
                finally
                {
                    trans.Dispose();
                }
            }
            else//Ket chuyen
            {
                try
                {
                    // Step 1 of the reconcile reads the source rows whose five-part key already
                    // exists in the target month.
                    sql = @" SELECT " +
                          @" 	mahh,dongia,handung,solo,tondau,nhap,xuat,toncuoi,tontt,thangkt,namkt,tondauduoc,dongiaxn " +
                          @" FROM current.pstonkhoxn " +
                          @" WHERE " +
                          @"	thangkt = :thanght AND " +
                          @"         namkt = :namht AND " +
                          @"         (mahh,dongia,dongiaxn,COALESCE(handung,''),COALESCE(solo,'')) IN " +
                          @"         ( " +
                          @"             SELECT mahh,dongia,dongiaxn,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                          @"             FROM current.pstonkhoxn " +
                          @"             WHERE " +
                          @"		thangkt = :thangkc AND " +
                          @"                 namkt = :namkc " +
                          @"         ) ";

                    DataTable dtRow = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));
                    
                    // For each matched key, the target's tondau is overwritten with the source
                    // toncuoi; the other target columns are kept.
                    foreach (DataRow dr in dtRow.Rows)
                    {
                        decimal tondau = 0;
                        try
                        {
                            // A DBNull cell becomes "0", which gives 0. A negative value such as
                            // -5 becomes "0-5", fails to parse, and is caught, so tondau stays 0;
                            // the check below also clamps any negative value to 0.
                            tondau = decimal.Parse("0" + dr["toncuoi"]);
                        }
                        catch
                        {
                        }
                        if (tondau < 0)
                        {
                            tondau = 0;
                        }
                        sql = @" UPDATE current.pstonkhoxn " +
                              @" SET tondau = :tondau " +
                              @" WHERE " +
                              @" 	mahh = :mahh AND " +
                              @"         dongia = :dongia AND " +
                              @"         dongiaxn = :dongiaxn AND " +
                              @"         COALESCE(handung,'') = :handung AND " +
                              @"         COALESCE(solo,'') = :solo AND " +
                              @"         thangkt = :thangkc AND " +
                              @"         namkt = :namkc ";
                        // Key values are rebuilt from the source row. handung and solo fall back
                        // to "" to match the COALESCE comparison, and the target month and year
                        // come from thangkc and namkc.
                        object[,] arrPara1 =
                        {
                            {"mahh",dr["mahh"]?.ToString() ?? ""},
                            {"dongia",decimal.Parse("0"+dr["dongia"])},
                            {"dongiaxn",decimal.Parse("0"+dr["dongiaxn"])},
                            {"handung",dr["handung"]?.ToString() ?? ""},
                            {"solo",dr["solo"]?.ToString() ?? ""},
                            {"tondau",tondau},
                            {"thangkc",thangkc},
                            {"namkc",namkc}
                        };
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara1));
                    }
                    // Step 2 inserts source rows whose key is missing from the target, with the
                    // same clamped toncuoi values as the kieu true branch.
                    sql = @" INSERT INTO current.pstonkhoxn " +
                          @" (mahh,dongia,handung,solo,tondau,nhap,xuat,toncuoi,tontt,thangkt,namkt,tondauduoc,dongiaxn) " +
                          @" SELECT " +
                          @" 	mahh,dongia,handung,solo, " +
                          @"         (CASE WHEN toncuoi > 0 THEN toncuoi ELSE 0 END) AS tondau,0 AS nhap, 0 AS xuat, " +
                          @"          (CASE WHEN toncuoi > 0 THEN toncuoi ELSE 0 END) AS toncuoi, 0 AS tontt, " +
                           @"         :thangkc AS thangkt, :namkc AS namkt,tondauduoc,dongiaxn " +
                          @" FROM current.pstonkhoxn " +
                          @" WHERE " +
                          @"	thangkt = :thanght AND " +
                          @"         namkt = :namht AND " +
                          @"         (mahh,dongia,dongiaxn,COALESCE(handung,''),COALESCE(solo,'')) NOT IN " +
                          @"         ( " +
                          @"             SELECT mahh,dongia,dongiaxn,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                          @"             FROM current.pstonkhoxn " +
                          @"             WHERE " +
                          @"		thangkt = :thangkc AND " +
                          @"                 namkt = :namkc " +
                          @"         ) ";
                    // Called only to run the INSERT; the returned table is discarded.
                    NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));
                    // Step 3 sets tondau to 0 for target rows whose key has no source row. The
                    // rows inserted in step 2 have source keys, so step 3 does not touch them.
                    sql = @" UPDATE current.pstonkhoxn " +
                          @" SET tondau = 0 " +
                          @" WHERE " +
                          @"	thangkt = :thangkc AND " +
                          @"         namkt = :namkc AND " +
                          @"         (mahh,dongia,dongiaxn,COALESCE(handung,''),COALESCE(solo,'')) NOT IN " +
                          @"         ( " +
                          @"             SELECT mahh,dongia,dongiaxn,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                          @"             FROM current.pstonkhoxn " +
                          @"             WHERE " +
                          @"		thangkt = :thanght AND " +
                          @"                 namkt = :namht " +
                          @"         ) ";
                    NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));
                    // The log entry commits together with all three steps.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", tacvu, "", "", "", "", "5", noidung, trans);
                    trans.Commit();
                }
                catch (NpgsqlException err)
                {
                    trans.Rollback();
                    throw err;
                }
                finally
                {
                    trans.Dispose();
                }
            }
        }

        /// <summary>
        /// Desc: Chuyen thang thuc te
        /// </summary>
        /// <param name="kieu">false: Chuyen thang luc ket chuyen, true: Chuyen thang luc bat dau</param>
        public void ChuyenThangThucTe(string thanght, string namht, string thangkc, string namkc, string taikhoan,string tenmay,string tacvu,string noidung, bool kieu)
        {
            // Works the same way as ChuyenThangSoSach, but each carried value comes from the
            // counted tontt instead of toncuoi. kieu true copies every source row into a target
            // assumed empty, and kieu false reconciles an existing target on the five-part key.
            string sql = "";
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            object[,] arrPara =
            {
                {"thanght",thanght},
                {"namht",namht},
                {"thangkc",thangkc},
                {"namkc",namkc}
            };

            if (kieu)//Bat dau
            {
                // Copies each source row with tondau and toncuoi set to tontt when it is positive
                // and to 0 otherwise, e.g. 8 stays 8 and 0 or negative becomes 0. nhap, xuat and
                // tontt restart at 0, and no existing target rows are checked.
                sql = @" INSERT INTO current.pstonkhoxn " +
                              @" (mahh,dongia,handung,solo,tondau,nhap,xuat,toncuoi,tontt,thangkt,namkt,tondauduoc,dongiaxn) " +
                              @" SELECT " +
                              @" 	mahh,dongia,handung,solo, " +
                              @"         (CASE WHEN tontt > 0 THEN tontt ELSE 0 END) AS tondau,0 AS nhap, 0 AS xuat, " +
                              @"         (CASE WHEN tontt > 0 THEN tontt ELSE 0 END) AS toncuoi, 0 AS tontt, " +
                               @"         :thangkc AS thangkt, :namkc AS namkt,tondauduoc,dongiaxn " +
                              @" FROM current.pstonkhoxn " +
                              @" WHERE " +
                              @"	thangkt = :thanght AND " +
                              @"         namkt = :namht ";
                try
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));
                    // Writes the log entry inside the same transaction as the copy.
                    objNhatKyAdapter.Insert(taikhoan,tenmay, "", tacvu, "", "", "", "", "5", noidung, trans);
                    trans.Commit();
                }
                catch (NpgsqlException err)
                {
                    trans.Rollback();
                    throw err;
                }
                finally
                {
                    trans.Dispose();
                }
            }
            else//Ket chuyen
            {
                try
                {
                    // Step 1 of the reconcile reads source rows whose five-part key also exists in
                    // the target month.
                    sql = @" SELECT " +
                          @" 	mahh,dongia,handung,solo,tondau,nhap,xuat,toncuoi,tontt,thangkt,namkt,tondauduoc,dongiaxn " +
                          @" FROM current.pstonkhoxn " +
                          @" WHERE " +
                          @"	thangkt = :thanght AND " +
                          @"         namkt = :namht AND " +
                          @"         (mahh,dongia,dongiaxn,COALESCE(handung,''),COALESCE(solo,'')) IN " +
                          @"         ( " +
                          @"             SELECT mahh,dongia,dongiaxn,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                          @"             FROM current.pstonkhoxn " +
                          @"             WHERE " +
                          @"		thangkt = :thangkc AND " +
                          @"                 namkt = :namkc " +
                          @"         ) ";

                    DataTable dtRow = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));
                    
                    foreach (DataRow dr in dtRow.Rows)
                    {
                        decimal tondau = 0;
                        try
                        {
                            // A DBNull tontt gives 0. Negative text such as "-5" becomes "0-5",
                            // fails to parse, and is caught, leaving 0, and the guard below also
                            // clamps negatives.
                            tondau = decimal.Parse("0"+dr["tontt"]);
                        }
                        catch
                        {
                        }
                        if (tondau < 0)
                        {
                            tondau = 0;
                        }
                        // Overwrites only tondau on the matching target row, setting it from the
                        // source row's counted quantity.
                        sql = @" UPDATE current.pstonkhoxn " +
                              @" SET tondau = :tondau " +
                              @" WHERE " +
                              @" 	mahh = :mahh AND " +
                              @"         dongia = :dongia AND " +
                              @"         dongiaxn = :dongiaxn AND " +
                              @"         COALESCE(handung,'') = :handung AND " +
                              @"         COALESCE(solo,'') = :solo AND " +
                              @"         thangkt = :thangkc AND " +
                              @"         namkt = :namkc ";
                        // handung and solo fall back to "" so that they match the COALESCE
                        // comparisons in the WHERE clause.
                        object[,] arrPara1 =
                        {
                            {"mahh",dr["mahh"]?.ToString() ?? ""},
                            {"dongia",decimal.Parse("0"+dr["dongia"])},
                            {"dongiaxn",decimal.Parse("0"+dr["dongiaxn"])},
                            {"handung",dr["handung"]?.ToString() ?? ""},
                            {"solo",dr["solo"]?.ToString() ?? ""},
                            {"tondau",tondau},
                            {"thangkc",thangkc},
                            {"namkc",namkc}
                        };
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara1));
                    }
                    // Step 2 inserts source rows whose key is missing from the target, carrying
                    // the clamped tontt as both tondau and toncuoi.
                    sql = @" INSERT INTO current.pstonkhoxn " +
                          @" (mahh,dongia,handung,solo,tondau,nhap,xuat,toncuoi,tontt,thangkt,namkt,tondauduoc,dongiaxn) " +
                          @" SELECT " +
                          @" 	mahh,dongia,handung,solo, " +
                          @"         (CASE WHEN tontt > 0 THEN tontt ELSE 0 END) AS tondau,0 AS nhap, 0 AS xuat, " +
                          @"         (CASE WHEN tontt > 0 THEN tontt ELSE 0 END) AS toncuoi, 0 AS tontt, " +
                           @"         :thangkc AS thangkt, :namkc AS namkt,tondauduoc,dongiaxn " +
                          @" FROM current.pstonkhoxn " +
                          @" WHERE " +
                          @"	thangkt = :thanght AND " +
                          @"         namkt = :namht AND " +
                          @"         (mahh,dongia,dongiaxn,COALESCE(handung,''),COALESCE(solo,'')) NOT IN " +
                          @"         ( " +
                          @"             SELECT mahh,dongia,dongiaxn,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                          @"             FROM current.pstonkhoxn " +
                          @"             WHERE " +
                          @"		thangkt = :thangkc AND " +
                          @"                 namkt = :namkc " +
                          @"         ) ";
                    // Runs the INSERT; the returned empty table is discarded.
                    NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));
                    // Step 3 sets tondau to 0 for target rows with no matching source key. Rows
                    // added in step 2 have source keys, so they keep their carried values.
                    sql = @" UPDATE current.pstonkhoxn " +
                          @" SET tondau = 0 " +
                          @" WHERE " +
                          @"	thangkt = :thangkc AND " +
                          @"         namkt = :namkc AND " +
                          @"         (mahh,dongia,dongiaxn,COALESCE(handung,''),COALESCE(solo,'')) NOT IN " +
                          @"         ( " +
                          @"             SELECT mahh,dongia,dongiaxn,COALESCE(handung,'') AS handung,COALESCE(solo,'') AS solo " +
                          @"             FROM current.pstonkhoxn " +
                          @"             WHERE " +
                          @"		thangkt = :thanght AND " +
                          @"                 namkt = :namht " +
                          @"         ) ";
                    NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPara));
                    // The log entry is stored only if all three steps commit.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", tacvu, "", "", "", "", "5", noidung, trans);
                    trans.Commit();
                }
                catch (NpgsqlException err)
                {
                    trans.Rollback();
                    throw err;
                }
                finally
                {
                    trans.Dispose();
                }
            }
        }
        #endregion
    }
}
