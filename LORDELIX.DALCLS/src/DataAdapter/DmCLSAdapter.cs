/*
 * Reads and updates rows of the dmcls table, keyed by macls, together with related rows in
 * dmloaicls, dmmamay, dinhsuat and a few lookup tables. It sends SQL text to PostgreSQL through
 * NpgsqlHelper on the connection taken from ClsConnection.conn. Read methods either return one
 * scalar, converted to bool, int, decimal or string, or fill a DataTable; each table read
 * overwrites the shared dt field. Batch update methods take a DataTable whose rows use the column
 * names returned by a matching Get method in this class. They apply UPDATEs row by row inside one
 * serializable transaction, which is committed at the end or rolled back on an NpgsqlException.
 * Two of them also call NhatKyAdapter.Insert for each changed row in that same transaction, and
 * the mabvbh value given to the constructor only changes which name expression GetTenCLS and
 * GetCLS select.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Npgsql;
using LORDELIX.DALCLS.Entity;
using LibraryApp;
using NpgsqlTypes;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Batch updates keep their transaction in the shared trans field and reads reassign the shared
    /// dt field, so calls on one instance must not overlap.
    /// </summary>
    public class DmCLSAdapter : IAdapter
    {
        /// <summary>
        /// Connection captured from ClsConnection.conn when the adapter is built. Every query
        /// except UpdateRoche runs on it, and the batch updates call BeginTransaction on it
        /// directly, which Npgsql only allows on an open connection.
        /// </summary>
        NpgsqlConnection conn;
        /// <summary>
        /// Scratch table that each DataTable read reassigns. Update methods whose parameter is also
        /// named dt shadow this field and never touch it.
        /// </summary>
        DataTable dt;
        /// <summary>
        /// Transaction slot reused by ten of the eleven batch update methods: each stores a new
        /// transaction here, commits or rolls it back, and disposes it in finally. UpdateRoche
        /// keeps a local transaction instead. UpdateTamNgungXN and UpdateThucHienTayXN pass this
        /// one on to NhatKyAdapter.Insert.
        /// </summary>
        NpgsqlTransaction trans;
        /// <summary>
        /// Compared, after Trim, against fixed codes in GetTenCLS and GetCLS to choose which name
        /// expression the query selects.
        /// </summary>
        String mabvbh = "";
        /// <summary>
        /// Used by UpdateTamNgungXN to insert one NhatKy row per changed item inside the caller's
        /// transaction; UpdateThucHienTayXN builds its own NhatKyAdapter instead.
        /// </summary>
        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        /// <summary>
        /// Stores the connection object that ClsConnection.conn references at construction time.
        /// Pointing that static at another object later does not change this adapter's conn,
        /// although UpdateRoche still reads the static on each call.
        /// </summary>
        public DmCLSAdapter(string mabvbh)
        {
            this.conn = ClsConnection.conn;
            this.mabvbh = mabvbh;
        }
        /// <param name="macls_byt"></param>
        /// <returns>Kiểm tra định suất xét nghiệm theo Mã BYT và tên CLS</returns>
        public bool CheckDinhSuat(string macls_byt, String tencls)
        {
            // True when dinhsuat has a loai = 0 row whose macls belongs to a dmcls row that
            // matches both macls_byt and tencls exactly, with NULL columns compared as empty
            // strings. Passing "" for both therefore matches dmcls rows that have neither value
            // set. No UPPER or TRIM is applied, so case and spaces must match.
            String sql = " SELECT EXISTS " +
                "\n      ( " +
                "\n      SELECT * " +
                "\n      FROM current.dinhsuat " +
                "\n      WHERE loai = 0 AND " +
                "\n              macls IN " +
                "\n               ( " +
                "\n               SELECT macls " +
                "\n               FROM current.dmcls " +
                "\n               WHERE   COALESCE(macls_byt, '') = :macls_byt AND " +
                "\n                       COALESCE(tencls, '') = :tencls " +
                "\n               ) " +
                "\n      ) ";
            bool res = false;
            try
            {
                // Each inner pair is a parameter name and its value, handed to
                // CreateParameters.ParamArray. The names must equal the placeholders in the SQL
                // text without the leading colon.
                object[,] paramArr =
                {
                    {
                        "macls_byt", macls_byt
                    },
                    {
                        "tencls", tencls
                    },

                };
                // SELECT EXISTS always yields one boolean row, and a Boolean prints as "True" or
                // "False", which bool.Parse reads back. Only a null result would reach the ?? ""
                // branch, and bool.Parse("") throws FormatException, which the NpgsqlException
                // handler below does not catch.
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(paramArr))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        public bool CheckDinhSuatICD(string maicd)
        {
            // True when dinhsuat holds a loai = 1 row for exactly this maicd. Unlike CheckDinhSuat
            // there is no join to dmcls, so the code alone decides.
            String sql = " SELECT EXISTS " +
                "\n      ( " +
                "\n      SELECT * " +
                "\n      FROM current.dinhsuat " +
                "\n      WHERE loai = 1 AND " +
                "\n             maicd = :maicd " +
                "\n      ) ";
            bool res = false;
            try
            {
                object[,] paramArr =
                {
                    {
                        "maicd", maicd
                    },

                };
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(paramArr))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        /// <returns>Lấy thông tin danh sách mã xn</returns>
        public DataTable GetXetNghiemRoche()
        {
            dt = new DataTable();


            #region BUILD COMMAND TEXT
            // Lists active rows (sudung and tt37 both 1) in kho 'XN' whose maloai is not 'ST',
            // together with their id_roche. A row with a NULL maloai also drops out, because NULL
            // != 'ST' is not true in SQL. The name gets ' (nữ)' when gioitinh is 0 and ' (nam)'
            // when it is 1; for NULL, 2 or any other value it stays plain. Sorting by loai.stt
            // first groups rows in category order. UpdateRoche reads the macls and id_roche
            // columns of this shape.
            String sql =
            " SELECT 	cls.macha,cls.macls, " +
            "\n            CASE " +
            "\n               WHEN cls.gioitinh = 0 THEN cls.tencls || ' (nữ)' " +
            "\n               WHEN COALESCE(cls.gioitinh,0) = 1 THEN cls.tencls || ' (nam)' " +
            "\n               ELSE cls.tencls " +
            "\n           END AS tencls, " +
            "\n           cls.id_roche,loai.tenloai " +
            "\n  FROM 	current.dmcls cls " +
            "\n           LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai " +
            "\n  WHERE	cls.kho = 'XN' AND cls.maloai != 'ST' AND COALESCE(cls.sudung,0) = 1 AND COALESCE(cls.tt37,0) = 1 " +
            "\n  ORDER BY loai.stt,cls.stt,cls.sttxn "; ;
            #endregion

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <param name="macls">Mã cls</param>                        
        /// <returns>Kiểm tra tồn tại</returns>
        public bool Exists(string macls)
        {
            // True when a dmcls row has exactly this macls. The comparison is case-sensitive,
            // unlike UpdateRoche, GetDataBy(filter) and GetIDRoche, which compare macls through
            // UPPER or LOWER.
            String sql = " SELECT EXISTS " +
                "\n      ( " +
                "\n      SELECT * " +
                "\n      FROM " + ClsTableName.DmCLS +
                "\n      WHERE macls = :macls " +
                "\n      ) ";
            bool res = false;
            try
            {
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        /// <returns>Cập nhật</returns>
        public void UpdateRoche(DataTable dt)
        {
            #region BUILD COMMAND TEXT


            // UPPER on both sides makes the key case-insensitive. A dt row with macls "abc"
            // updates a stored "ABC", and several stored rows that differ only by case are all
            // updated.
            String sql = " UPDATE current.dmcls " +
                "\n  SET  id_roche=:id_roche" +
                "\n  WHERE UPPER(macls) = UPPER(:macls) ";
            #endregion
            // Begins the transaction on ClsConnection.conn as it stands now rather than on the
            // conn field, and keeps it in a local variable, not the shared trans field. Under
            // serializable isolation PostgreSQL may abort the batch with a serialization failure.
            // That error arrives as an NpgsqlException and leads to the rollback below.
            NpgsqlTransaction trans = ClsConnection.conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // A dt without a macls or id_roche column makes the DataRow indexer throw
                    // ArgumentException before any SQL runs. That exception bypasses the rollback
                    // handler, and the finally block then disposes the uncommitted transaction.
                    string macls = dr["macls"]?.ToString() ?? "";
                    // A NULL cell comes back from the DataRow as DBNull, whose ToString is an
                    // empty string. A cleared id_roche is therefore written as '' rather than
                    // NULL.
                    string id_roche = dr["id_roche"]?.ToString() ?? "";

                    object[,] paramArr =
                    {
                    {
                        "macls", macls
                    },
                    {
                        "id_roche", id_roche
                    },

                };

                    // Every row runs its own UPDATE on the same transaction. A row whose macls
                    // matches nothing changes zero rows and raises no error, so unknown codes are
                    // skipped without notice.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
                }
                // The commit runs only after every row has been sent, so any database error leaves
                // none of the batch applied.
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Undoes the UPDATEs already sent for earlier rows in this call before the error
                // is rethrown.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Runs after a commit, after a rollback, and also when a non-database exception
                // escapes, so the transaction object is always released.
                trans.Dispose();
            }
        }

        /// <param name="macls">Mã cls</param>           
        /// <returns>Kiểm tra có phải là cls thuộc nhóm không</returns>
        public bool CheckCon(string macls)
        {
            #region BUILD COMMAND TEXT 
            // True when at least one row with sudung exactly 1 points to this macls through its
            // macha. Rows pointing to it with sudung 0, 2 or NULL do not count.
            String sql = " SELECT EXISTS " +
                "\n   ( " +
                "\n   SELECT * " +
                "\n   FROM " + ClsTableName.DmCLS +
                "\n   WHERE macha = :macls AND COALESCE(sudung,0) = 1 " +
                "\n   ) ";
            #endregion
            bool res = false;
            try
            {
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        /// <param name="macls">Mã cls</param> 
        /// <returns>Kiểm tra có phải là cls dịch vụ</returns>
        public bool CheckTT37(string macls)
        {
            #region BUILD COMMAND TEXT 
            // True only when the row exists and tt37 is 1. A NULL tt37 reads as 0, so a missing
            // row and an unset flag both give false.
            String sql = " SELECT EXISTS " +
                "\n   ( " +
                "\n   SELECT * " +
                "\n   FROM " + ClsTableName.DmCLS +
                "\n   WHERE macls = :macls AND COALESCE(tt37,0) = 1 " +
                "\n   ) ";
            #endregion
            bool res = false;
            try
            {
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        /// <param name="macls">Mã cls</param> 
        /// <returns>Kiểm tra cls có thực hiện bằng tay không</returns>
        public bool CheckThucHienTay(string macls)
        {
            #region BUILD COMMAND TEXT 
            // Same shape as CheckTT37 but for the thuchientay flag, which UpdateThucHienTayXN
            // writes as 1 or 0.
            String sql = " SELECT EXISTS " +
                "\n   ( " +
                "\n   SELECT * " +
                "\n   FROM " + ClsTableName.DmCLS +
                "\n   WHERE macls = :macls AND COALESCE(thuchientay,0) = 1 " +
                "\n   ) ";
            #endregion
            bool res = false;
            try
            {
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        /// <returns>Kiểm tra có phải là cls con của 1 cls cha nào hay không</returns>
        public bool CheckCLSCon(string macls)
        {
            #region BUILD COMMAND TEXT
            // Reads this row's macha and reports whether it is non-blank. A missing row, a NULL
            // macha and a value made only of spaces all give false; for example macha "  " trims
            // to "" and returns false. GetMaCLSCha runs the same query and returns the raw value
            // instead.
            String sql = " SELECT macha " +
                "\n  FROM " + ClsTableName.DmCLS +
                "\n  WHERE macls = :macls ";
            #endregion
            bool res = false;
            try
            {
                string macha = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
                if (!macha.Trim().Equals(""))
                    res = true;
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        /// <returns>Lấy mã CLS cha</returns>
        public string GetMaCLSCha(string macls)
        {
            #region BUILD COMMAND TEXT
            // Returns the macha text untrimmed. A null result becomes "", so a missing row and an
            // unset macha both give "" and cannot be told apart.
            String sql = " SELECT macha " +
                "\n  FROM " + ClsTableName.DmCLS +
                "\n  WHERE macls = :macls ";
            #endregion
            string macha = "";
            try
            {
                macha = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return macha;
        }

        public string GetMaCLSBYT(string macls)
        {
            #region BUILD COMMAND TEXT
            // Returns macls_byt for the row, or "" when the result is null. CheckDinhSuat compares
            // against this column after turning NULL into ''.
            String sql = " SELECT macls_byt " +
                "\n  FROM " + ClsTableName.DmCLS +
                "\n  WHERE macls = :macls ";
            #endregion
            string macls_byt = "";
            try
            {
                macls_byt = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return macls_byt;
        }

        /// <returns>Lấy số cls con</returns>
        public int CountXNCon(string macls)
        {
            #region BUILD COMMAND TEXT
            // Counts rows whose macha equals the argument, with NULL macha compared as ''. The
            // filter ignores kho and sudung, so inactive children are counted too. Passing ""
            // counts every row that has no macha at all, not zero.
            String sql = " SELECT COUNT(*) " +
                "\n  FROM current.DmCLS " +
                "\n  WHERE COALESCE(macha, '') = :macls ";
            #endregion
            int count = 0;
            try
            {
                string countText = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
                // COUNT(*) always returns one row, so the guard only matters for a null result.
                // The "0" prefix leaves the value unchanged: "3" becomes "03" and parses as 3. A
                // count above int.MaxValue would make int.Parse throw OverflowException.
                if (!countText.Trim().Equals(""))
                    count = int.Parse("0" + countText);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return count;
        }

        /// <returns>Kiểm tra có loại xét nghiệm tế bào tử cung hay không</returns>
        public bool CheckTeBaoTuCung()
        {
            #region BUILD COMMAND TEXT
            // True when any dmcls row has maloai 'TC', whatever its kho or sudung. It takes no
            // argument and looks at the whole table.
            String sql = " SELECT EXISTS " +
                "\n    ( " +
                "\n     SELECT * " +
                "\n     FROM " + ClsTableName.DmCLS +
                "\n     WHERE maloai = 'TC' " +
                "\n    ) ";
            #endregion
            bool res = false;
            try
            {
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql)?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        public bool CheckDOM()
        {
            #region BUILD COMMAND TEXT
            // Same whole-table check as CheckTeBaoTuCung, for maloai 'DOM'.
            // GetXetNghiemChuaCauHinh excludes both of these maloai values, and 'ST', when it is
            // given no maloai.
            String sql = " SELECT EXISTS " +
                "\n    ( " +
                "\n     SELECT * " +
                "\n     FROM " + ClsTableName.DmCLS +
                "\n     WHERE maloai = 'DOM' " +
                "\n    ) ";
            #endregion
            bool res = false;
            try
            {
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql)?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        /// <returns>Lấy cột type của các xét nghiệm</returns>
        public DataTable GetCheck()
        {
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                // Returns only the type column of every kho 'XN' row, active or not, in maloai,
                // stt, sttxn order. With a single column, a row can be lined up with other lists
                // only by its position. GetData uses the same filter and order.
                String sql = " SELECT type FROM " + ClsTableName.DmCLS +
                    "\n   WHERE kho = 'XN'" +
                    "\n  ORDER BY maloai,stt,sttxn ASC ";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Lấy mẫu của các xét nghiệm cha đang sử dụng</returns>
        public DataTable GetMauXN()
        {
            #region BUILD COMMAND TEXT
            // Lists active top-level kho 'XN' rows (no macha, sudung 1) with mau as a number, NULL
            // becoming 0, plus the category name from DmLoaiCLS. UpdateMau reads back the macls
            // and mau columns.
            String sql = " SELECT   cls.macls,cls.tencls,cls.dvt,COALESCE(cls.mau,0) AS mau,loaicls.tenloai " +
                "\n  FROM " + ClsTableName.DmCLS + " cls " +
                "\n          LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
                "\n          ON cls.maloai = loaicls.maloai " +
                "\n  WHERE    cls.kho = 'XN' AND " +
                "\n          COALESCE(cls.macha,'') = '' AND COALESCE(cls.sudung,0) = 1 " +
                "\n  ORDER BY cls.maloai,cls.stt,cls.sttxn ";
            #endregion
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Kiểm tra có phải là roche hay không</returns>
        public bool CheckRoche(string macls)
        {
            #region BUILD COMMAND TEXT 
            // True only when the row exists and its roche flag is 1. UpdateCauHinhRoche writes
            // that flag as 1 or 0.
            String sql = " SELECT EXISTS " +
                "\n   ( " +
                "\n   SELECT * " +
                "\n   FROM " + ClsTableName.DmCLS +
                "\n   WHERE macls = :macls AND COALESCE(roche,0) = 1 " +
                "\n   ) ";
            #endregion
            bool res = false;
            try
            {
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        /// <returns>Lấy cấu hình roche của các xét nghiệm</returns>
        public DataTable GetRoche_MinhDuong()
        {
            #region BUILD COMMAND TEXT
            // Lists active kho 'XN' rows, child rows included, whose thuchientay is 0 or NULL,
            // with roche turned into a true/false column. UpdateCauHinhRoche parses that column
            // back with bool.Parse and stores 1 or 0.
            String sql = " SELECT   cls.macha,cls.macls,cls.tencls,cls.dvt,loaicls.tenloai, " +
                "\n          CASE WHEN COALESCE(cls.roche,0) = 1 THEN true ELSE false END AS roche " +
                "\n  FROM " + ClsTableName.DmCLS + " cls " +
                "\n          LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
                "\n          ON cls.maloai = loaicls.maloai " +
                "\n  WHERE    cls.kho = 'XN' AND " +
                "\n          COALESCE(cls.sudung,0) = 1 AND COALESCE(cls.thuchientay,0) = 0 " +
                "\n  ORDER BY cls.maloai,cls.stt,cls.sttxn ";
            #endregion
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Lấy tên rút gọn của các xét nghiệm</returns>
        public DataTable GetTenRutGonXN()
        {
            #region BUILD COMMAND TEXT
            // Lists all active kho 'XN' rows, with the name suffixed by gioitinh as in
            // GetXetNghiemRoche (NULL gives the plain name) and tencls_rutgon with NULL turned
            // into ''. UpdateTenRutGon writes the macls and tencls_rutgon columns back.
            String sql = " SELECT   cls.macls,cls.macha, " +
                "\n  CASE " +
                "\n     WHEN cls.gioitinh = 0 THEN cls.tencls || ' (Nữ)' " +
                "\n     WHEN COALESCE(cls.gioitinh,0) = 1 THEN cls.tencls || ' (Nam)' " +
                "\n     ELSE cls.tencls " +
                "\n  END AS tencls, " +
                "\n  cls.dvt,COALESCE(cls.tencls_rutgon,'') AS tencls_rutgon,loaicls.tenloai " +
                "\n  FROM " + ClsTableName.DmCLS + " cls " +
                "\n          LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
                "\n          ON cls.maloai = loaicls.maloai " +
                "\n  WHERE    cls.kho = 'XN' AND " +
                "\n          COALESCE(cls.sudung,0) = 1 " +
                "\n  ORDER BY cls.maloai,cls.stt,cls.sttxn ";
            #endregion
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Cập nhật</returns>
        public void UpdateMau(DataTable dt)
        {
            #region BUILD COMMAND TEXT
            // Writes mau per macls for every row of dt in one serializable transaction. Unlike
            // UpdateRoche, the match on macls is exact.
            String sql = " UPDATE " + ClsTableName.DmCLS + " SET mau = :mau " +
                "\n  WHERE macls = :macls ";
            #endregion
            // Here the transaction is begun before the try block, so a failure to begin it
            // propagates directly without reaching the rollback handler.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // mau is parsed from "0" plus the cell text, in the current culture. A DBNull
                    // cell gives "0" and stores 0, and "12.5" becomes "012.5" and stores 12.5. A
                    // negative entry such as "-1" becomes "0-1", which decimal.Parse rejects with
                    // FormatException. That exception skips the rollback handler, and finally
                    // disposes the uncommitted transaction.
                    Object[,] paramArr =
                    {
                        {
                            "macls", dr["macls"]?.ToString() ?? ""
                        },
                        {
                            "mau", decimal.Parse("0" + dr["mau"]?.ToString())
                        },
                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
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

        /// <returns>Cập nhật</returns>
        public void UpdateCauHinhMaMayRoche(DataTable dt)
        {
            #region BUILD COMMAND TEXT
            // Sets mamay_roche and phuongphapxn on dmmamay by mamay, using the columns GetMaMay
            // returns. That result starts with a blank row whose mamay is ''; if that row is
            // passed back, its UPDATE matches only a dmmamay row whose mamay is exactly ''.
            String sql = " UPDATE current.dmmamay " +
                "\n  SET mamay_roche = :mamay_roche,phuongphapxn = :phuongphapxn " +
                "\n  WHERE mamay = :mamay ";
            #endregion
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dt.Rows)
                {
                    Object[,] paramArr =
                    {
                        {
                            "mamay", dr["mamay"]?.ToString() ?? ""
                        },
                        {
                            "mamay_roche", dr["mamay_roche"]?.ToString() ?? ""
                        },
                        {
                            "phuongphapxn", dr["phuongphapxn"]?.ToString() ?? ""
                        },
                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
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

        /// <returns>Cập nhật</returns>
        public void UpdateCauHinhMaMayNV(DataTable dt)
        {
            #region BUILD COMMAND TEXT
            // Sets manv and maloaicls per mamay, the two columns GetMaMayNV returns with NULL
            // shown as ''. A cleared cell is written back as '' rather than NULL. GetMaMayNV(manv,
            // maloaicls) still finds such rows, because it compares COALESCE values.
            String sql = " UPDATE current.dmmamay " +
                "\n  SET manv = :manv, maloaicls = :maloaicls " +
                "\n  WHERE mamay = :mamay ";
            #endregion
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dt.Rows)
                {
                    Object[,] paramArr =
                    {
                        {
                            "mamay", dr["mamay"]?.ToString() ?? ""
                        },
                        {
                            "manv", dr["manv"]?.ToString() ?? ""
                        },
                        {
                            "maloaicls", dr["maloaicls"]?.ToString() ?? ""
                        },
                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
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

        public void UpdateCauHinhLoaiCLSMaMay(DataTable dt)
        {
            #region BUILD COMMAND TEXT
            // Sets maloaicls on dmcls rows, not on dmmamay, by macls, from rows shaped like
            // GetCLS_HA_CN_LoaiCLSMaMay. An empty cell stores ''. That query joins '' to
            // dmloaicls_mamay through COALESCE the same way it would join a NULL.
            String sql = " UPDATE current.dmcls " +
                "\n  SET maloaicls = :maloaicls " +
                "\n  WHERE macls = :macls ";
            #endregion
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dt.Rows)
                {
                    Object[,] paramArr =
                    {
                        {
                            "macls", dr["macls"]?.ToString() ?? ""
                        },
                        {
                            "maloaicls", dr["maloaicls"]?.ToString() ?? ""
                        },
                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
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

        public void UpdateCauHinhMaMayDinhMucTT15(DataTable dt)
        {
            #region BUILD COMMAND TEXT
            // Sets dinhmuc per mamay from rows shaped like GetMaMayDinhMucTT15.
            String sql = " UPDATE current.dmmamay " +
                "\n  SET dinhmuc = :dinhmuc " +
                "\n  WHERE mamay = :mamay ";
            #endregion
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dt.Rows)
                {
                    // dinhmuc uses the same "0"-prefix parse as UpdateMau. An empty cell gives 0
                    // and "40" gives 40, while a negative entry throws FormatException before its
                    // UPDATE runs.
                    Object[,] paramArr =
                    {
                        {
                            "mamay", dr["mamay"]?.ToString() ?? ""
                        },
                        {
                            "dinhmuc", decimal.Parse("0" + dr["dinhmuc"]?.ToString())
                        },
                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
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

        /// <returns>Cập nhật</returns>
        public void UpdateCauHinhRoche(DataTable dt)
        {
            #region BUILD COMMAND TEXT
            // Stores roche as 1 or 0 per macls, from the true/false column produced by
            // GetRoche_MinhDuong.
            String sql = " UPDATE " + ClsTableName.DmCLS + " SET roche = :roche " +
                "\n  WHERE macls = :macls ";
            #endregion
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dt.Rows)
                {
                    // bool.Parse accepts "True" or "False" in any letter case, with surrounding
                    // spaces, which is what a boolean DataColumn prints. A DBNull cell prints ""
                    // and throws FormatException, which stops the batch before the commit.
                    decimal roche = bool.Parse(dr["roche"]?.ToString() ?? "") ? 1 : 0;
                    Object[,] paramArr =
                    {
                        {
                            "macls", dr["macls"]?.ToString() ?? ""
                        },
                        {
                            "roche",  roche
                        },
                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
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

        public void UpdateTenRutGon(DataTable dt)
        {
            #region BUILD COMMAND TEXT
            // Writes tencls_rutgon per macls and stores '' for a NULL or blank cell. GetTenCLS
            // treats '' like NULL and falls back to tencls, but GetCLS selects the '' as it is for
            // its one mabvbh code.
            String sql = " UPDATE " + ClsTableName.DmCLS + " SET tencls_rutgon = :tencls_rutgon " +
                "\n  WHERE macls = :macls ";
            #endregion
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dt.Rows)
                {
                    Object[,] paramArr =
                    {
                        {
                            "macls", dr["macls"]?.ToString() ?? ""
                        },
                        {
                            "tencls_rutgon", dr["tencls_rutgon"]?.ToString() ?? ""
                        },
                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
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

        /// <returns>Lấy tất cả thông tin</returns>
        public DataTable GetData()
        {
            // Returns every column of every kho 'XN' row, active or not, in the same maloai, stt,
            // sttxn order as GetCheck.
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                String sql = " SELECT * FROM " + ClsTableName.DmCLS +
                    "\n   WHERE kho = 'XN'" +
                    "\n  ORDER BY maloai,stt,sttxn ASC ";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Lấy trị số bình thường của cls</returns>
        public string GetTriSoBT(string macls)
        {
            // Returns trisobt as text, or "" when the result is null.
            string trisobt = "";
            try
            {
                #region BUILD COMMAND TEXT
                String sql = " SELECT trisobt FROM " + ClsTableName.DmCLS +
                            "\n WHERE macls = :macls ";
                #endregion
                trisobt = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return trisobt;
        }

        /// <param name="macls">Mã cls</param>            
        /// <returns>Lấy tên CLS</returns>
        public string GetTenCLS(string macls)
        {
            // Picks the name expression before the query is built. For the three mabvbh codes
            // tested below, the short name tencls_rutgon is used when it is non-empty and tencls
            // otherwise. Any other mabvbh uses tencls alone. Trim runs before each comparison, so
            // surrounding spaces in mabvbh do not matter.
            string str_tencls = "tencls";
            if (mabvbh.Trim().Equals("92118") || mabvbh.Trim().Equals("92001") || mabvbh.Trim().Equals("92003"))
            {
                // tencls_rutgon NULL or '' selects tencls, while tencls_rutgon 'ABC' selects
                // 'ABC'. No gender suffix is added here, unlike the list queries.
                str_tencls = " CASE WHEN COALESCE(tencls_rutgon,'') = '' THEN tencls ELSE COALESCE(tencls_rutgon,'') END AS tencls";
            }
            string tencls = "";
            try
            {
                #region BUILD COMMAND TEXT
                String sql = " SELECT " + str_tencls + " FROM " + ClsTableName.DmCLS +
                            "\n WHERE macls = :macls ";
                #endregion
                tencls = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return tencls;
        }

        /// <param name="macls">Mã cls</param>            
        /// <returns>Lấy giới tính CLS</returns>
        public int GetGioiTinh(string macls)
        {
            // Returns 2 when gioitinh is NULL, through COALESCE, and also when the scalar is null,
            // through the "2" fallback. A result of 2 therefore cannot tell those cases apart from
            // a stored 2.
            int gioitinh = 2;
            try
            {
                #region BUILD COMMAND TEXT
                String sql = " SELECT COALESCE(gioitinh,2) FROM " + ClsTableName.DmCLS +
                            "\n WHERE macls = :macls ";
                #endregion
                gioitinh = int.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "2");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return gioitinh;
        }

        /// <param name="macls">Mã cls</param>            
        /// <returns>Lấy đvt CLS</returns>
        public string GetDVT(string macls)
        {
            string dvt = "";
            try
            {
                #region BUILD COMMAND TEXT
                // Returns dvt for the row, or "" when the result is null.
                String sql = " SELECT dvt FROM " + ClsTableName.DmCLS +
                            "\n WHERE macls = :macls ";
                #endregion
                dvt = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dvt;
        }

        /// <returns>Lấy danh sách xét nghiệm cha</returns>
        public DataTable GetXNParent()
        {
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                // Lists top-level kho 'XN' rows (no macha, sudung exactly 1, so a NULL sudung is
                // excluded) with two counts. socon comes from subquery c: it counts kho 'XN' rows
                // naming this row as macha, whether or not they are active, and shows 0 when there
                // are none. daco counts MauXN rows for this macls that have a non-NULL mahh.
                // Grouping by the row's own columns collapses the MauXN join back to one row per
                // dmcls row.
                String sql = " SELECT   a.maloai,a.stt,a.macls,a.laybo, " +
                    "\n  (CASE " +
                    "\n      WHEN a.gioitinh = 0 THEN a.tencls || ' (Nữ)' " +
                    "\n      WHEN a.gioitinh = 1 THEN a.tencls || ' (Nam)' " +
                    "\n      ELSE a.tencls " +
                    "\n  END) AS tencls, " +
                    "\n  CASE WHEN c.dem>0 THEN c.dem ELSE 0 END AS socon, " +
                    "\n  COUNT(b.mahh) AS daco " +
                    "\n  FROM 	" + ClsTableName.DmCLS + " a " +
                    "\n 	        LEFT JOIN " + ClsTableName.MauXN + " b " +
                    "\n 	        ON a.macls = b.macls " +
                    "\n 	        LEFT JOIN " +
                    "\n 	        ( " +
                    "\n		        SELECT macha,COUNT(macls) AS dem " +
                    "\n		        FROM " + ClsTableName.DmCLS +
                    "\n		        WHERE kho = 'XN' AND macha IS NOT NULL " +
                    "\n		        GROUP BY macha " +
                    "\n 	        ) c ON a.macls = c.macha " +
                    "\n  WHERE " +
                    "\n 	a.kho='XN' AND COALESCE(a.macha,'') = '' AND a.sudung = 1 " +
                    "\n  GROUP BY a.maloai,a.stt,a.macls,a.tencls,a.laybo,a.gioitinh,socon " +
                    "\n  ORDER BY a.maloai,a.stt,a.macls,a.tencls,a.laybo,socon ASC ";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public void UpdateTamNgungXN(DataTable dtCLS, DataTable dtCLSGoc, String taikhoan, String tenmay)
        {
            #region BUILD COMMAND TEXT
            // Compares the edited rows in dtCLS with the original rows in dtCLSGoc and writes
            // sudung only for macls values whose state changed. Each change also calls
            // NhatKyAdapter.Insert with taikhoan, tenmay, a fixed message and the row's tencls, so
            // the status change and its NhatKy row commit or roll back together. Both tables are
            // shaped like GetTamNgungXN: dtCLS supplies macls, tencls and the boolean tamngung,
            // and dtCLSGoc supplies the stored sudung.
            String sql = " UPDATE " + ClsTableName.DmCLS + " SET sudung = :sudung " +
                "\n  WHERE macls = :macls ";
            #endregion
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dtCLS.Rows)
                {
                    string macls = dr["macls"]?.ToString() ?? "";
                    // A true tamngung maps to sudung 2 and false to 1; this method never writes 0.
                    // GetTamNgungXN likewise lists only rows whose sudung is not 0.
                    decimal tamngung = bool.Parse(dr["tamngung"]?.ToString() ?? "") ? 2 : 1;
                    Object[,] paramArr =
                    {
                        {
                            "macls", macls
                        },
                        {
                            "sudung", tamngung
                        },
                    };
                    // DataTable.Select takes an expression string, so quotes inside macls are
                    // doubled: macls A'B becomes the filter macls = 'A''B'. A row with no match in
                    // dtCLSGoc is skipped entirely, with no UPDATE and no NhatKy row.
                    DataRow[] foundRowsGoc = dtCLSGoc.Select("macls = '" + macls.Replace("'", "''") + "'");
                    if (foundRowsGoc.GetLength(0) > 0)
                    {
                        // The stored sudung is parsed with a "0" prefix, so 1 and 2 read back as 1
                        // and 2, and a NULL reads as 0. With an original sudung of 1 and tamngung
                        // now true, 2 != 1 and both the UPDATE and the insert run. Ticking and
                        // unticking before saving gives 1 == 1 and writes nothing. An original 0
                        // with tamngung false gives 1 != 0 and writes 1.
                        decimal tamngunggoc = decimal.Parse("0" + foundRowsGoc[0]["sudung"]?.ToString());
                        string tencls = dr["tencls"]?.ToString() ?? "";
                        if (tamngung != tamngunggoc)
                        {
                            // cập nhật thay đổi
                            NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
                            String noidung = "";
                            // The message depends only on the new state: sudung 2 picks the first
                            // text and sudung 1 the second.
                            if (tamngung == 2)
                            {
                                noidung = "Tạm ngưng xét nghiệm";
                            }
                            else
                            {
                                noidung = "Mở tạm ngưng xét nghiệm";
                            }
                            string ten_xn = tencls;
                            #region INSERT NHẬT KÝ
                            // Passing trans makes this insert part of the transaction, so a later
                            // database error on another row also rolls back the inserts already
                            // made in this call.
                            objNhatKyAdapter.Insert(taikhoan, tenmay, "", noidung, "", "", "", "", "5", ten_xn, trans);
                            #endregion
                        }
                    }
                }
                // One commit covers every changed row and every NhatKy insert from this call.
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

        public void UpdateThucHienTayXN(DataTable dtCLS, DataTable dtCLSGoc, String taikhoan, String tenmay)
        {
            #region BUILD COMMAND TEXT
            // Same compare-then-record flow as UpdateTamNgungXN, for the thuchientay flag, with
            // both tables shaped like GetThucHienTayXN. Here the original value is also read as a
            // true/false column, and the new value is written as 1 or 0.
            String sql = " UPDATE " + ClsTableName.DmCLS + " SET thuchientay = :thuchientay " +
                "\n  WHERE macls = :macls ";
            #endregion
            // A fresh NhatKyAdapter is built on each call, whereas UpdateTamNgungXN uses the
            // objNhatKyAdapter field. Both pass the shared trans to Insert.
            NhatKyAdapter objNK = new NhatKyAdapter();
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dtCLS.Rows)
                {
                    string macls = dr["macls"]?.ToString() ?? "";
                    // true maps to 1 and false to 0. CheckThucHienTay and GetRoche_MinhDuong test
                    // these values through COALESCE(thuchientay,0).
                    decimal thuchientay = bool.Parse(dr["thuchientay"]?.ToString() ?? "") ? 1 : 0;
                    Object[,] paramArr =
                    {
                        {
                            "macls", macls
                        },
                        {
                            "thuchientay", thuchientay
                        },
                    };
                    DataRow[] foundRowsGoc = dtCLSGoc.Select("macls = '" + macls.Replace("'", "''") + "'");
                    if (foundRowsGoc.GetLength(0) > 0)
                    {
                        // The original cell must print as "True" or "False". GetThucHienTayXN's
                        // CASE never yields NULL, but a DBNull cell here would print "" and throw
                        // FormatException.
                        decimal thuchientaygoc = bool.Parse(foundRowsGoc[0]["thuchientay"]?.ToString() ?? "") ? 1 : 0;
                        string tencls = dr["tencls"]?.ToString() ?? "";
                        if (thuchientay != thuchientaygoc)
                        {
                            // cập nhật thay đổi
                            NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
                            String noidung = "";
                            // The message is picked by the new state: 1 chooses the first text and
                            // 0 the second.
                            if (thuchientay == 1)
                            {
                                noidung = "Thực hiện xét nghiệm bằng tay";
                            }
                            else
                            {
                                noidung = "Thực hiện xét nghiệm tự động";
                            }
                            string ten_xn = tencls;
                            #region INSERT NHẬT KÝ
                            objNK.Insert(taikhoan, tenmay, "", noidung, "", "", "", "", "5", ten_xn, trans);
                            #endregion
                        }
                    }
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

        /// <returns>Lấy danh sách xét nghiệm con</returns>
        public DataTable GetXNChild()
        {
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                // Lists kho 'XN' rows that have a non-empty macha, with the gender-suffixed name
                // and daco, the count of MauXN rows with a non-NULL mahh. sudung = 1 without
                // COALESCE excludes NULL just as it excludes 0 and 2.
                String sql = " SELECT   a.maloai,a.macha,a.stt,a.sttxn,a.macls, " +
                    "\n  (CASE " +
                    "\n   WHEN a.gioitinh = 0 THEN a.tencls || ' (Nữ)' " +
                    "\n   WHEN a.gioitinh = 1 THEN a.tencls || ' (Nam)' " +
                    "\n   ELSE a.tencls" +
                    "\n  END " +
                    "\n  ) AS tencls, " +
                    "\n  COUNT(b.mahh) AS daco " +
                    "\n  FROM     " + ClsTableName.DmCLS + " a " +
                    "\n 	        LEFT JOIN " + ClsTableName.MauXN + " b " +
                    "\n  ON a.macls = b.macls " +
                    "\n  WHERE    a.kho = 'XN' AND COALESCE(a.macha,'') != '' AND a.sudung = 1 " +
                    "\n  GROUP BY a.maloai,a.macha,a.stt,a.sttxn,a.macls,a.gioitinh,a.tencls " +
                    "\n  ORDER BY a.maloai,a.stt,a.sttxn ASC ";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Mã loại</returns>
        public string GetMaloai(String macls)
        {
            string maloai = "";
            #region BUILD COMMAND TEXT
            // Returns the row's maloai, or "" when the result is null.
            String sql = " SELECT   maloai " +
                "\n  FROM     " + ClsTableName.DmCLS +
                "\n  WHERE    macls = :macls ";
            #endregion
            try
            {
                maloai = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return maloai;
        }
        /// <returns>Mã loại phẫu thuật, thủ thuật</returns>
        public string GetMaloaiPT_TT(String macls)
        {
            string maloaipt = "";
            #region BUILD COMMAND TEXT
            // Returns the raw maloaipt code. GetLoaiPT_TT follows the same column into DmLoaiPT,
            // and GetDonGiaPT_TT takes such a code as its argument.
            String sql = " SELECT   maloaipt " +
                "\n  FROM     " + ClsTableName.DmCLS +
                "\n  WHERE    macls = :macls ";
            #endregion
            try
            {
                maloaipt = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return maloaipt;
        }
        /// <returns>Lấy loại phẫu thuật, thủ thuật của cls</returns>
        public string GetLoaiPT_TT(String macls)
        {
            string loai = "";
            #region BUILD COMMAND TEXT
            // Two lookups in a row: first this row's maloaipt from DmCLS, then loai from DmLoaiPT
            // where maloai equals that code. An empty or null first result still runs the second
            // query with "", which returns "" unless DmLoaiPT has a row whose maloai is ''.
            String sql = " SELECT   maloaipt " +
                "\n  FROM     " + ClsTableName.DmCLS +
                "\n  WHERE    macls = :macls ";
            String sqlDmLoaiPT = " SELECT   loai " +
                "\n  FROM     " + ClsTableName.DmLoaiPT +
                "\n  WHERE    maloai = :maloai ";
            #endregion
            try
            {
                String maloai = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
                loai = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlDmLoaiPT, new NpgsqlParameter("maloai", maloai))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return loai;
        }

        /// <returns>Lấy đơn giá của loại phẫu thuật, thủ thuật</returns>
        public decimal GetDonGiaPT_TT(string maloaipt)
        {
            decimal dongia = 0;
            #region BUILD COMMAND TEXT
            // Takes a maloaipt code, such as the one GetMaloaiPT_TT returns, and reads its dongia
            // from DmLoaiPT.
            String sql = " SELECT   dongia " +
                "\n  FROM     " + ClsTableName.DmLoaiPT +
                "\n  WHERE    maloai = :maloaipt ";
            #endregion
            try
            {
                // String concatenation calls ToString on the scalar, and a null adds nothing, so
                // the text is at least "0". "150000" becomes "0150000" and parses as 150000. A
                // negative price would give text like "0-5", which throws FormatException.
                dongia = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("maloaipt", maloaipt)));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dongia;
        }

        /// <returns>Lấy tất cả thông tin</returns>
        public DataTable GetDataBy(Object filter)
        {
            // filter must be a string or null because of the cast; any other type throws
            // InvalidCastException before the query runs. The match on macls ignores letter case,
            // so "abc" finds "ABC", and every column of the matching rows is returned.
            String macls = (String)filter;
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                String sql = " SELECT *  FROM " + ClsTableName.DmCLS +
                    "\n  WHERE LOWER(macls) = LOWER(:macls) ";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Lấy tất cả thông tin</returns>
        public DataTable GetDataBy(string column, Object filter)
        {
            // column goes into the SQL text twice, as the compared column and as the parameter
            // name. It must therefore be a plain DmCLS column identifier that is also a valid
            // parameter name, while the value travels as a parameter. Matching ignores case, and
            // rows come back in stt, sttxn order.
            string val = (String)filter;
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                String sql = " SELECT *  FROM " + ClsTableName.DmCLS +
                    "\n  WHERE LOWER(" + column + ") = LOWER(:" + column + ") " +
                    "\n  ORDER BY stt,sttxn ";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter(column, val));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Lấy số phút cho phép trả kết quả</returns>
        public DataTable GetSoPhutThucHienYLenh_TraKetQua(string macls)
        {
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                // Returns the four minute values for each matching dmcls row: two from the row
                // itself and two from its category in dmloaicls, each NULL turned into 0. A
                // missing category also shows 0, through the LEFT JOIN. Choosing between the row
                // value and the category value is left to the caller, and an unknown macls returns
                // no rows.
                String sql = " SELECT   COALESCE(cls.sophutthuchienylenh,0) AS cls_sophutthuchienylenh, " +
                    "\n          COALESCE(cls.sophuttraketqua, 0) AS cls_sophuttraketqua, " +
                    "\n          COALESCE(loai.sophutthuchienylenh, 0) AS loai_sophutthuchienylenh, " +
                    "\n          COALESCE(loai.sophuttraketqua, 0) AS loai_sophuttraketqua " +
                    "\n  FROM     current.dmcls cls " +
                    "\n          LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai " +
                    "\n  WHERE    cls.macls = :macls ";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <param name="macls">Mã cls</param>            
        /// <returns>Lấy phòng thực hiện</returns>
        public string GetKho(string macls)
        {
            string kho = "";
            try
            {
                #region BUILD COMMAND TEXT
                // Returns the row's kho, the code that other methods here filter on with values
                // such as 'XN', 'HA' and 'CN'. A null result gives "".
                String sql = " SELECT kho " +
                    "\n  FROM " + ClsTableName.DmCLS +
                    "\n  WHERE macls = :macls ";
                #endregion
                kho = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return kho;
        }

        public DataTable GetXetNghiemChuaCauHinh(string maloai, String filter, int tt37)
        {
            // Builds the WHERE fragment in two modes. With a blank maloai, it lists kho 'XN' rows
            // outside maloai 'TC', 'ST' and 'DOM' that have no entry in CauHinhXN. With a maloai
            // given, it lists that category alone and does not consult CauHinhXN. Both modes add
            // sudung 1 and the tt37 value passed in.
            string filter_loaicls = "";
            // maloai must not be null, since Trim is called on it. A value made only of spaces
            // counts as blank.
            if (maloai.Trim().Equals(""))
            {
                // The subquery drops NULL macls. A NULL inside a NOT IN list would make the
                // condition unknown for every row and return nothing.
                filter_loaicls = " cls.kho = :maloai" +
                    "\n AND cls.maloai NOT IN ('TC','ST','DOM') " +
                    "\n AND cls.macls NOT IN (SELECT macls FROM " + ClsTableName.CauHinhXN + " WHERE macls IS NOT NULL) ";
                // Reassigning the argument is what gives :maloai the value XN in the blank mode,
                // because that fragment compares cls.kho with :maloai.
                maloai = "XN";
            }
            else
            {
                filter_loaicls = " cls.maloai = :maloai ";
            }
            // filter is appended as literal SQL after NOT IN and compared with UPPER(cls.macls).
            // It must be a parenthesised list of upper-case quoted codes, for example ('A1','B2').
            // A blank filter adds nothing, but filter itself must not be null.
            if (filter.Trim().Length > 0) filter_loaicls += " AND UPPER(cls.macls) NOT IN " + filter;
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                // tt37 is compared after COALESCE, so passing 0 selects rows whose tt37 is 0 or
                // NULL, and passing 1 selects only rows with 1. The con column is 1 for a row with
                // a macha and 0 otherwise.
                String sql = " SELECT   cls.macha,cls.macls,loaicls.tenloai, " +
                "\n          (CASE " +
                "\n               WHEN gioitinh = 0 THEN tencls || ' (nữ)' " +
                "\n               WHEN gioitinh = 1 THEN tencls || ' (nam)' " +
                "\n               ELSE tencls END " +
                "\n           ) AS tencls,cls.trisobt,cls.dvt, " +
                "\n          (CASE WHEN COALESCE(macha,'') = '' THEN 0 ELSE 1 END) AS con " +
                "\n  FROM     " + ClsTableName.DmCLS + " cls " +
                 "\n         LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
                "\n          ON cls.maloai = loaicls.maloai " +
                "\n  WHERE    COALESCE(sudung,0) = 1 AND " + filter_loaicls + " AND " +
                "\n          COALESCE(tt37,0) = :tt37 " +
                "\n  ORDER BY cls.stt,cls.sttxn ";
                Object[,] paramArr =
                {
                    {
                        "maloai", maloai
                    },
                    {
                        "tt37", tt37
                    },

                };
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Lấy danh sách cls theo điều kiện</returns>
        public DataTable GetCLS(string column, Object filter, int tt37)
        {
            // For the single mabvbh value tested below, the name is built from tencls_rutgon with
            // NULL as '', with no fallback to tencls. A row without a short name then yields '' or
            // only the suffix; gioitinh 0, for example, gives ' (nữ)'. Every other mabvbh uses
            // tencls.
            string str_tencls = "tencls";
            if (mabvbh.Trim().Equals("92118"))
            {
                str_tencls = "COALESCE(tencls_rutgon,'')";
            }
            // filter is cast to String. column serves both as the compared column and as the
            // parameter name, as in GetDataBy(column, filter), so it must be a plain identifier.
            string val = (String)filter;
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                // macls comes back upper-cased and may differ in case from the stored key. Only
                // sudung 1 rows with the requested tt37 (NULL read as 0) are returned, in stt,
                // sttxn order.
                String sql = " SELECT " +
                    "\n 	UPPER(macls) AS macls, " +
                    "\n  CASE " +
                    "\n  WHEN gioitinh = 0 THEN " + str_tencls + " || ' (nữ)' " +
                    "\n  WHEN gioitinh = 1 THEN " + str_tencls + " || ' (nam)' " +
                    "\n  ELSE " + str_tencls + " END AS tencls," +
                    "\n  trisobt,dvt " +
                    "\n  FROM " + ClsTableName.DmCLS +
                    "\n  WHERE    LOWER(" + column + ") = LOWER(:" + column + ") AND " +
                    "\n          COALESCE(sudung,0) = 1 AND " +
                    "\n          COALESCE(tt37,0) = :tt37 " +
                    "\n  ORDER BY stt,sttxn ";
                Object[,] paramArr =
                {
                    {
                        column, val
                    },
                    {
                        "tt37" , tt37
                    }
                };
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetCLS_HA_CN()
        {
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                // Lists active tt37 rows in kho 'HA' or 'CN' with their category and kho
                // descriptions. check is true when cauhinhcls_thuoc has at least one non-NULL mahh
                // for the macls. The subquery counts once per macls, so the join cannot multiply
                // rows. kho.diengiai is joined through the category's kho, not the row's own kho.
                String sql = " SELECT  cls.macls,cls.tencls" +
                        "\n         ,CASE WHEN COALESCE(ch.dem, 0) > 0 THEN true ELSE false END AS check" +
                        "\n         ,kho.diengiai,loai.tenloai" +
                        "\n FROM    current.DmCLS cls" +
                        "\n         LEFT JOIN" +
                        "\n         (" +
                        "\n         SELECT macls, COUNT(mahh)AS dem" +
                        "\n         FROM current.cauhinhcls_thuoc" +
                        "\n         GROUP BY macls" +
                        "\n         ) ch ON cls.macls = ch.macls" +
                        "\n         LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai" +
                        "\n         LEFT JOIN current.dmkhocls kho ON loai.kho = kho.kho" +
                        "\n WHERE COALESCE(cls.sudung, 0) = 1 AND" +
                        "\n       COALESCE(cls.tt37, 0) = 1 AND cls.kho IN ('HA','CN')" +
                        "\n ORDER BY  loai.stt,cls.stt,cls.sttxn";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetCLS_HA_CN_LoaiCLSMaMay()
        {
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                // Same row set and order as GetCLS_HA_CN, but it shows maloaicls and its name from
                // dmloaicls_mamay, both defaulting to ''. A row whose maloaicls is NULL or ''
                // joins to a dmloaicls_mamay row whose maloaicls is '', if one exists.
                // UpdateCauHinhLoaiCLSMaMay writes this maloaicls column back.
                String sql = " SELECT  cls.macls,cls.tencls," +
                        "\n         kho.diengiai,loai.tenloai," +
                        "\n         COALESCE(cls.maloaicls,'') AS maloaicls," +
                        "\n         COALESCE(mm.tenloaicls,'') AS tenloaicls" +
                        "\n FROM    current.DmCLS cls" +
                        "\n         LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai" +
                        "\n         LEFT JOIN current.dmkhocls kho ON loai.kho = kho.kho" +
                        "\n         LEFT JOIN current.dmloaicls_mamay mm ON COALESCE(cls.maloaicls,'') = mm.maloaicls" +
                        "\n WHERE COALESCE(cls.sudung, 0) = 1 AND" +
                        "\n       COALESCE(cls.tt37, 0) = 1 AND cls.kho IN ('HA','CN')" +
                        "\n ORDER BY  loai.stt,cls.stt,cls.sttxn";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public String GetIDRoche(String macls)
        {
            string id_roche = "";
            try
            {
                #region BUILD COMMAND TEXT
                // Looks up id_roche with a case-insensitive macls match. If several rows differ
                // only in case, the value comes from whichever row the database returns first.
                String sql = " SELECT 	id_roche" +
                    "\n  FROM " + ClsTableName.DmCLS +
                    "\n  WHERE    LOWER(macls) = LOWER(:macls) ";
                #endregion
                id_roche = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return id_roche;
        }

        public String GetMaCLS(String id_roche)
        {
            string macls = "";
            try
            {
                #region BUILD COMMAND TEXT
                // Reverse of GetIDRoche: finds an active macls for an exact id_roche. Because a
                // NULL id_roche is compared as '', passing "" returns some active row that has no
                // id_roche rather than nothing. With no ORDER BY, which of several matches comes
                // back is not fixed.
                String sql = " SELECT 	macls" +
                    "\n  FROM " + ClsTableName.DmCLS +
                    "\n  WHERE    COALESCE(id_roche,'') = :id_roche AND COALESCE(sudung,0) = 1 ";
                #endregion
                macls = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("id_roche", id_roche))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return macls;
        }

        /// <returns>Lấy thông tin cls theo điều kiện</returns>
        public DataTable GetDataBy(string column, Object filter, string condition)
        {
            // Returns a fixed list of columns for rows where column matches case-insensitively,
            // leaving out the codes listed in condition. condition is inserted as literal SQL
            // after NOT IN, so it must be a parenthesised list such as ('A','B'). column is used
            // as both identifier and parameter name.
            string val = (String)filter;
            dt = new DataTable();
            try
            {
                #region BUILD COMMAND TEXT
                String sql = " SELECT macls,macha,tencls,dvt,bhyt,giabh,giadan,giadv,giausd,stt,mau,maloai,kho,trisobt,ketqua,min,max,gioitinh,laybo,mabl" +
                    "\n  FROM " + ClsTableName.DmCLS +
                    "\n  WHERE LOWER(" + column + ") = LOWER(:" + column + ") " +
                    "\n        AND (macls NOT IN " + condition + ")";
                #endregion
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter(column, val));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Lấy dữ liệu thẻ xét nghiệm</returns>
        public DataTable GetTheXetNghiem(DateTime tungay, DateTime denngay, string thangkt, string namkt)
        {
            dt = new DataTable();
            #region BUILD COMMAND TEXT
            // Lists every kho 'XN' row, active or not. daco is 1 when PsMoTaXN has a row for that
            // macls whose ngayxn date falls between tungay and denngay, inclusive, and whose
            // thangkt and namkt equal the given values; otherwise daco is 0. The date casts drop
            // the time of day on both sides, so a tungay of 10:00 still includes an ngayxn earlier
            // that day. DISTINCT in the subquery keeps each macls once, so the LEFT JOIN never
            // duplicates rows.
            String sql = " SELECT	loaicls.maloai,loaicls.tenloai, " +
                "\n           cls.macls, " +
                "\n           (CASE " +
                "\n            WHEN cls.gioitinh = 0 THEN cls.tencls || ' (Nữ)' " +
                "\n            WHEN cls.gioitinh = 1 THEN cls.tencls || ' (Nam)' " +
                "\n            ELSE cls.tencls " +
                "\n        END) AS tencls, " +
                "\n        CASE WHEN mota.daco=1 THEN 1 ELSE 0 END AS daco " +
                "\n  FROM	    " + ClsTableName.DmCLS + " cls " +
                "\n           LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
                "\n           ON cls.maloai = loaicls.maloai " +
                "\n           LEFT JOIN " +
                "\n           ( " +
                "\n               SELECT  DISTINCT macls,1 AS daco " +
                "\n               FROM    " + ClsTableName.PsMoTaXN +
                "\n              WHERE   (ngayxn::date BETWEEN :tungay::date AND :denngay::date) AND " +
                "\n                       thangkt = :thangkt AND " +
                "\n                       namkt = :namkt " +
                "\n           ) mota " +
                "\n           ON cls.macls = mota.macls " +
                "\n  WHERE	    cls.kho = 'XN' " +
                "\n  ORDER BY  cls.maloai,cls.stt,cls.sttxn";
            Object[,] paramArr =
            {
                {
                    "tungay", tungay
                },
                {
                    "denngay", denngay
                },
                {
                    "thangkt", thangkt
                },
                {
                    "namkt", namkt
                },

            };
            #endregion
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <returns>Lấy danh sách xét nghiệm và trạng thái tạm ngưng</returns>
        public DataTable GetTamNgungXN()
        {
            #region BUILD COMMAND TEXT
            // Lists kho 'XN' rows whose sudung is not 0; a NULL sudung also drops out of the !=
            // test. tamngung is true for sudung 2 and false otherwise, and the raw sudung is
            // included. UpdateTamNgungXN expects this shape for both its edited and original
            // tables.
            String sql =
                " SELECT   cls.macls,cls.macha,cls.dvt,loaicls.tenloai,cls.sudung,cls.laybo, " +
                "\n          CASE " +
                "\n              WHEN cls.gioitinh = 0 THEN cls.tencls || ' (Nữ)' " +
                "\n              WHEN cls.gioitinh = 1 THEN cls.tencls || ' (Nam)' " +
                "\n              ELSE cls.tencls " +
                "\n          END AS tencls, " +
                "\n          (CASE WHEN cls.sudung = 2 THEN true ELSE false END) as tamngung " +
                "\n  FROM " + ClsTableName.DmCLS + " cls " +
                "\n      LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
                "\n      ON cls.maloai = loaicls.maloai " +
                "\n  WHERE cls.kho = 'XN' AND cls.sudung != 0 " +
                "\n  ORDER BY loaicls.stt,cls.maloai,cls.stt,cls.sttxn ";
            #endregion
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <returns>Lấy danh sách xét nghiệm và trạng thái thực hiện bằng tay</returns>
        public DataTable GetThucHienTayXN()
        {
            #region BUILD COMMAND TEXT
            // Lists active kho 'XN' rows with thuchientay as true/false, NULL read as false.
            // UpdateThucHienTayXN expects this shape for both its tables.
            String sql =
                " SELECT   cls.macls,cls.macha,cls.dvt,loaicls.tenloai,cls.sudung,cls.laybo, " +
                "\n          CASE " +
                "\n              WHEN cls.gioitinh = 0 THEN cls.tencls || ' (Nữ)' " +
                "\n              WHEN cls.gioitinh = 1 THEN cls.tencls || ' (Nam)' " +
                "\n              ELSE cls.tencls " +
                "\n          END AS tencls, " +
                "\n          (CASE WHEN COALESCE(cls.thuchientay,0) = 1 THEN true ELSE false END) as thuchientay " +
                "\n  FROM " + ClsTableName.DmCLS + " cls " +
                "\n      LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
                "\n      ON cls.maloai = loaicls.maloai " +
                "\n  WHERE cls.kho = 'XN' AND COALESCE(cls.sudung,0) = 1 " +
                "\n  ORDER BY loaicls.stt,cls.maloai,cls.stt,cls.sttxn ";
            #endregion
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        public DataTable GetCauHinhMaMayHA_CN()
        {
            dt = new DataTable();
            #region BUILD COMMAND TEXT
            // Lists every kho 'HA' or 'CN' row, active or not, with its assigned machine from
            // dmmamay. chon is true when mamay is non-empty, trangthai is sudung with NULL as 0,
            // and tt37 defaults to 0 the same way. UpdateMaMay writes the mamay column back.
            String sql = " SELECT   cls.macls,cls.tencls,cls.dvt,cls.maloai,loai.tenloai,cls.mamay,mm.tenmay, " +
                "\n          CASE WHEN COALESCE(cls.mamay,'') != '' THEN true ELSE false END AS chon, " +
                "\n          COALESCE(cls.sudung,0) AS trangthai, " +
                "\n          COALESCE(cls.tt37,0) AS tt37 " +
                "\n  FROM     current.dmcls cls " +
                "\n          LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai " +
                "\n          LEFT JOIN current.dmmamay mm ON cls.mamay = mm.mamay " +
                "\n  WHERE    COALESCE(cls.kho,'') IN ('HA','CN')" +
                "\n  ORDER BY loai.stt,cls.stt ";
            #endregion

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        public DataTable GetCauHinhMaMayXN(string kho)
        {
            dt = new DataTable();
            #region BUILD COMMAND TEXT
            // Same as GetCauHinhMaMayHA_CN, with macha added and sttxn in the ordering, for the
            // kho values given. kho is inserted as literal SQL after IN, so it must be a
            // parenthesised list such as ('XN'). A NULL kho on a row is compared as ''.
            String sql = " SELECT   cls.macls,cls.macha,cls.tencls,cls.dvt,cls.maloai,loai.tenloai,cls.mamay,mm.tenmay, " +
                "\n          CASE WHEN COALESCE(cls.mamay,'') != '' THEN true ELSE false END AS chon, " +
                "\n          COALESCE(cls.sudung,0) AS trangthai, " +
                "\n          COALESCE(cls.tt37,0) AS tt37 " +
                "\n  FROM     current.dmcls cls " +
                "\n          LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai " +
                "\n          LEFT JOIN current.dmmamay mm ON cls.mamay = mm.mamay " +
                "\n  WHERE    COALESCE(cls.kho,'') IN " + kho + " " +
                "\n  ORDER BY loai.stt,cls.stt,cls.sttxn ";
            #endregion

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetMaMay(String kho)
        {
            dt = new DataTable();
            #region BUILD COMMAND TEXT
            // Puts one row of empty strings ahead of the dmmamay rows whose khocls is in the given
            // list. ORDER BY applies to the whole UNION ALL, and '' sorts before any non-empty
            // mamay, so the blank row comes first. kho is literal SQL for the IN list, as in
            // GetCauHinhMaMayXN.
            String sql = " SELECT   '' AS mamay,'' AS tenmay,'' AS mamay_byt,'' AS khocls,'' AS mamay_roche,'' AS phuongphapxn " +
                "\n  UNION ALL " +
                "\n  SELECT   mamay,tenmay,mamay_byt,khocls,mamay_roche,phuongphapxn " +
                "\n  FROM     current.dmmamay " +
                "\n  WHERE    COALESCE(khocls,'') IN " + kho + " ORDER BY mamay ";
            #endregion

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetMaMayNV()
        {
            dt = new DataTable();
            #region BUILD COMMAND TEXT
            // Lists machines with khocls 'HA' or 'CN', with the assigned manv, the employee's
            // holot and ten joined by a space (empty when there is no manv), and maloaicls with
            // its name. Column NULLs become ''. If manv is set but has no dmnhanvien row, hoten is
            // NULL, because || with a NULL operand yields NULL.
            String sql = " SELECT   mm.mamay,mm.tenmay,mm.mamay_byt,COALESCE(mm.manv,'') AS manv, " +
                "\n          CASE WHEN COALESCE(mm.manv,'') <> '' THEN nv.holot || ' ' || nv.ten ELSE '' END AS hoten, " +
                "\n          COALESCE(mm.maloaicls,'') AS maloaicls,COALESCE(loai.tenloaicls,'') AS tenloaicls, " +
                "\n          kho.diengiai " +
                "\n  FROM     current.dmmamay mm " +
                "\n          LEFT JOIN current.dmnhanvien nv ON mm.manv = nv.manv " +
                "\n          LEFT JOIN current.dmloaicls_mamay loai ON COALESCE(mm.maloaicls,'') = loai.maloaicls " +
                "\n          LEFT JOIN current.dmkhocls kho ON COALESCE(mm.khocls,'') = kho.kho " +
                "\n  WHERE    COALESCE(mm.khocls,'') IN ('HA','CN')" +
                "\n  ORDER BY mm.mamay ";
            #endregion

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetMaMayDinhMucTT15()
        {
            dt = new DataTable();
            #region BUILD COMMAND TEXT
            // Lists 'HA' and 'CN' machines with dinhmuc defaulting to 0.
            // UpdateCauHinhMaMayDinhMucTT15 reads these columns.
            String sql = " SELECT   mamay,tenmay,mamay_byt,COALESCE(dinhmuc,0) AS dinhmuc " +
                "\n  FROM     current.dmmamay " +
                "\n  WHERE    COALESCE(khocls,'') IN ('HA','CN')" +
                "\n  ORDER BY mamay ";
            #endregion

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetMaMayXN()
        {
            dt = new DataTable();
            #region BUILD COMMAND TEXT
            // Returns every column of the machines whose khocls is 'XN', NULL khocls excluded.
            String sql = " SELECT   * " +
                "\n  FROM     current.dmmamay " +
                "\n  WHERE    COALESCE(khocls,'') = 'XN'" +
                "\n  ORDER BY mamay ";
            #endregion

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public String GetTenMay(String mamay)
        {
            String tenmay = "";
            #region BUILD COMMAND TEXT
            // Returns tenmay for an exact mamay, or "" when the result is null.
            String sql = " SELECT   tenmay " +
                "\n  FROM     current.dmmamay " +
                "\n  WHERE    mamay = :mamay ";
            #endregion
            try
            {
                tenmay = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("mamay", mamay))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return tenmay;
        }
        public String GetMaMay_Roche(String mamay_roche)
        {
            String mamay = "";
            #region BUILD COMMAND TEXT
            // Reverse lookup from mamay_roche to mamay. There is no COALESCE here, so "" never
            // matches a NULL mamay_roche, and with no ORDER BY the first of several matches is not
            // fixed.
            String sql = " SELECT   mamay " +
                "\n  FROM     current.dmmamay " +
                "\n  WHERE    mamay_roche = :mamay_roche ";
            #endregion
            try
            {
                mamay = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("mamay_roche", mamay_roche))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return mamay;
        }
        public String GetMaMayCLS(String macls)
        {
            String mamay = "";
            #region BUILD COMMAND TEXT
            // Returns the mamay assigned to a dmcls row, as written by UpdateMaMay, or "" when the
            // result is null.
            String sql = " SELECT   mamay " +
                "\n  FROM     current.dmcls " +
                "\n  WHERE    macls = :macls ";
            #endregion
            try
            {
                mamay = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return mamay;
        }
        public String GetMaLoaiCLS(String macls)
        {
            String maloaicls = "";
            #region BUILD COMMAND TEXT
            // Returns the row's maloaicls as written by UpdateCauHinhLoaiCLSMaMay, or "" when the
            // result is null.
            String sql = " SELECT   maloaicls " +
                "\n  FROM     current.dmcls " +
                "\n  WHERE    macls = :macls ";
            #endregion
            try
            {
                maloaicls = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return maloaicls;
        }

        public String GetMaMayNV(String manv, String maloaicls)
        {
            String mamay = "";
            #region BUILD COMMAND TEXT
            // Finds a machine by both manv and maloaicls, with NULLs read as '', so it also
            // matches the '' values that UpdateCauHinhMaMayNV stores for cleared cells. Passing ""
            // for both can match any machine with neither value set. With no ORDER BY, which of
            // several matches comes back is not fixed.
            String sql = " SELECT   mamay " +
                "\n  FROM     current.dmmamay " +
                "\n  WHERE    COALESCE(manv,'') = :manv AND COALESCE(maloaicls,'') = :maloaicls ";
            #endregion
            try
            {
                Object[,] paramArr =
                {
                    {
                        "manv", manv
                    },
                    {
                        "maloaicls", maloaicls
                    },

                };
                mamay = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(paramArr))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return mamay;
        }

        public void UpdateMaMay(DataTable dt)
        {
            #region BUILD COMMAND TEXT
            // Assigns mamay per macls. A DBNull cell writes '' rather than NULL, and the
            // GetCauHinhMaMay queries still show such a row as not chosen, because chon tests
            // COALESCE(mamay,'') != ''.
            String sql = " UPDATE " + ClsTableName.DmCLS + " SET mamay = :mamay " +
                "\n  WHERE macls = :macls ";
            #endregion
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                foreach (DataRow dr in dt.Rows)
                {
                    Object[,] paramArr =
                    {
                        {
                            "macls", dr["macls"]?.ToString() ?? ""
                        },
                        {
                            "mamay", dr["mamay"]?.ToString() ?? ""
                        },
                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(paramArr));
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

        /**
    * <Description>   Check mã máy có tồn tại không
    * <Returns>        true hoặc false
    **/
        public bool CheckMaMay(String mamay)
        {
            bool res = false;
            #region BUILD COMMAND TEXT
            // True when a dmmamay row has exactly this mamay; the leading newline in the SQL text
            // has no effect on the query.
            String sql =
                "\n" +
                " SELECT EXISTS" +
                "\n    (" +
                "\n        SELECT *" +
                "\n        FROM current.dmmamay" +
                "\n        WHERE mamay = :mamay" +
                "\n    ) ";
            #endregion
            try
            {
                res = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                                new NpgsqlParameter("mamay", mamay))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return res;
        }

        /**
             * <Description>   Lấy dinh mức của mã máy
             * <Returns>        decimal
             **/
        public decimal GetDinhMuc(String mamay)
        {
            decimal dinhmuc = 0;
            #region BUILD COMMAND TEXT
            // Reads the machine's dinhmuc with NULL as 0.
            String sql =
            "\n" +
                "       SELECT COALESCE(dinhmuc,0) AS dinhmuc" +
                "\n        FROM current.dmmamay" +
                "\n        WHERE mamay = :mamay";
            #endregion
            try
            {
                // A null scalar leaves the text as just "0", so the result is 0. Otherwise the
                // same "0"-prefix rule as UpdateMau applies: "25" becomes "025" and parses as 25.
                dinhmuc = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                                new NpgsqlParameter("mamay", mamay))?.ToString());
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dinhmuc;
        }

        #region IAdapter Members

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

        #endregion
    }
}
