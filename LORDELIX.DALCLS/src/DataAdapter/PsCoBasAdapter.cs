/*
 * Stores samples for a lab analyzer in the pscobas table, one row per patient code, visit code and
 * soid, and ties test orders in the ChiDinhCLS table to a sample through their idcobas column.
 * Insert creates the sample row and stamps the orders. The Update, Get, Exist and Delete methods
 * then find that row by mabn and soid, some also by makb or ngaykcb. Each write opens a
 * serializable transaction on the shared connection, commits, and on an NpgsqlException rolls back
 * and rethrows. Reads run on the connection with no transaction. CreateTable and the CreateColumn
 * methods set up the schema only when the table or column is missing.
 */
using LORDELIX.DALCLS.DataAdapter;
using LORDELIX.Library.Adapter;
using LibraryApp;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Every method runs on the one shared connection taken in the constructor, and the single
    /// trans field is overwritten on each call, so calls on one instance must not overlap.
    /// </summary>
    public class PsCoBasAdapter : IAdapter
    {
        /// <summary>
        /// Every query in this class runs on this connection, so it must already be open before any
        /// method is called, since BeginTransaction and the helper calls need an open connection.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Holds only the transaction of the write method now running. Each write replaces it at
        /// its start and disposes it in finally, so once a call returns the field refers to a
        /// disposed transaction.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Serves as the return slot for GetData, GetDataKQ and the GetChiDinh overloads. Each call
        /// points it at a new table and leaves earlier ones untouched, so a table a caller already
        /// holds is not changed by later calls.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// The connection is captured once, here. An instance keeps the object that was current at
        /// construction even if ClsConnection.conn is later replaced; only GetMaBN reads the static
        /// again on each call.
        /// </summary>
        public PsCoBasAdapter()
        {
            // Keeps a reference to the application-wide connection; this class never opens or
            // closes it.
            this.conn = LibraryApp.ClsConnection.conn;
        }

        /// <summary>
        /// True when a sample row exists for this patient, visit and soid. The overload below
        /// leaves out makb and matches any visit.
        /// </summary>
        public bool CheckCobas(string mabn, string makb, string idcobas)
        {
            // The value is always overwritten when the query succeeds; on an exception the method
            // exits without returning it.
            bool ket_qua = false;

            // Only NpgsqlException is caught and passed on. A FormatException from bool.Parse, or
            // any other exception, reaches the caller unchanged.
            try
            {
                // All three keys must match, so the same soid under a different visit of the same
                // patient is not found. EXISTS stops at the first match, so duplicate rows give
                // the same true.
                string sql = $@" SELECT EXISTS
                    (
                        SELECT *
                        FROM {ClsTableName.PsCoBas}
                       WHERE	 mabn = :mabn AND
                                makb = :makb AND
                                soid = :idcobas
                    ) ";
                // EXISTS always returns one boolean, so bool.Parse normally sees "True" or
                // "False"; if the scalar came back null, the "" fallback would make bool.Parse
                // throw a FormatException instead of returning false.
                ket_qua = bool.Parse(NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "makb" , makb },
                        { "idcobas", idcobas }
                    }))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ket_qua;
        }

        /// <summary>
        /// Because makb is not compared, this returns true if the soid was used for the patient on
        /// any visit. Exist runs the same query.
        /// </summary>
        public bool CheckCobas(string mabn, string idcobas)
        {
            bool ket_qua = false;

            try
            {
                string sql = $@" SELECT EXISTS
                    (
                        SELECT *
                        FROM {ClsTableName.PsCoBas}
                       WHERE	 mabn = :mabn AND
                                soid = :idcobas
                    ) ";
                ket_qua = bool.Parse(NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "idcobas", idcobas }
                    }))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ket_qua;
        }

        /// <summary>
        /// Creates the pscobas table inside one transaction, only when information_schema lists no
        /// table of that name in schema current. CreateColumnIdCobas and CreateColumnSoLuong later
        /// add columns with the same check-then-create pattern.
        /// </summary>
        public void CreateTable()
        {
            // The table name is matched in lowercase because PostgreSQL folds unquoted names to
            // lowercase in information_schema.
            string select = @" SELECT COUNT(table_name)
                FROM information_schema.tables
                WHERE table_name = 'pscobas' and table_schema = 'current';";

            try
            {
                // Serializable isolation together with the existence check keeps a second
                // concurrent caller from creating the table twice.
                trans = this.conn.BeginTransaction(IsolationLevel.Serializable);

                // Concatenating "0" in front keeps int.Parse from failing when the scalar comes
                // back null: null gives "0", and a count of 3 gives "03", which parses to 3.
                int count = int.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, select)?.ToString());

                // Only a count of exactly 0 creates the table. A table that already exists is left
                // as it is, even if its columns differ from the layout below.
                if (count == 0)
                {
                    // The dagui comment records 0 for a sample just taken, 1 for sent to the
                    // analyzer with no result yet, and 2 for result received.
                    select = $@" CREATE TABLE {ClsTableName.PsCoBas} (
                        mabn VARCHAR(20),
                        makb VARCHAR(20),
                        ngaykcb TIMESTAMP WITHOUT TIME ZONE,
                        soid VARCHAR(10),
                        astm_gui BYTEA,
                        astm_ketqua BYTEA,
                        dagui NUMERIC(1,0),
                        sttngay NUMERIC(10,0),
                        ngayth TIMESTAMP WITHOUT TIME ZONE
                );
                COMMENT ON COLUMN current.pscobas.dagui
  IS '0: Moi lay mau
1: Da gui qua cobas (chua co ket qua)
2: Da co ket qua (tu cobas gui qua)';
 ";
                    // The CREATE TABLE and the COMMENT ON are sent as one command inside the
                    // transaction. PostgreSQL DDL is transactional, so a rollback after either
                    // statement fails leaves no table behind.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, select);
                }

                // Commit also runs when the table already existed; in that case it only ends the
                // transaction that ran the check.
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Undoes anything this call created before the exception is passed to the caller.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Runs whether or not the commit happened, so the connection is free to begin the
                // next transaction.
                trans.Dispose();
            }
        }

        /// <summary>
        /// Adds idcobas to the orders table. Insert, Delete, CheckKetQua and the GetChiDinh
        /// overloads all read or write this column to link an order to a sample.
        /// </summary>
        public void CreateColumnIdCobas()
        {
            // Checks for the column first so the ALTER runs only once; running it again would fail
            // because the column already exists.
            string select = $@" SELECT COUNT(column_name)
                FROM information_schema.columns
                WHERE   column_name = 'idcobas' AND
                        table_name = 'chidinhcls' AND
                        table_schema = '{ClsTableName.Current2}'";

            // The check looks up the literal name chidinhcls under ClsTableName.Current2, while
            // the ALTER targets ClsTableName.ChiDinhCLS. Both must name the same table for the
            // check to guard the ALTER.
            string alter = $@" ALTER TABLE {ClsTableName.ChiDinhCLS} ADD COLUMN idcobas VARCHAR(10) ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Uses the same "0" prefix as CreateTable. A count of 1 reads as "01", which
                // parses to 1 and skips the ALTER.
                int ket_qua = int.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, select)?.ToString());

                if (ket_qua == 0)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, alter);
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

        /// <summary>
        /// Adds a soluong column to pscobas, with the same check, alter and commit steps as
        /// CreateColumnIdCobas.
        /// </summary>
        public void CreateColumnSoLuong()
        {
            string select = $@" SELECT COUNT(column_name)
                FROM information_schema.columns
                WHERE   column_name = 'soluong' AND
                        table_name = 'pscobas' AND
                        table_schema = '{ClsTableName.Current2}'";

            // NUMERIC(10,0) holds whole numbers of up to ten digits, so a value of 10,000,000,000
            // or more is rejected by the server.
            string alter = $@" ALTER TABLE {ClsTableName.PsCoBas} ADD COLUMN soluong NUMERIC(10,0) ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                int ket_qua = int.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, select)?.ToString());

                if (ket_qua == 0)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, alter);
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

        /// <summary>
        /// Returns "" when there is no matching row or tenmay_tam is null.
        /// </summary>
        public string GetTenMayTam(string mabn, string makb, string idcobas)
        {
            // Starts as "" so that a missing row and a null tenmay_tam both come back as the same
            // empty string.
            string ketqua = "";

            string select = $@"
                SELECT tenmay_tam
                FROM {ClsTableName.PsCoBas}
               WHERE	 mabn = :mabn AND
                        makb = :makb AND
                        soid = :idcobas
            ";

            try
            {
                // Reads the value UpdateTH_Tam stores under the same mabn, makb and soid. With
                // several matching rows, the scalar comes from whichever row the server returns
                // first.
                ketqua = NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "makb" , makb },
                        { "idcobas" , idcobas }
                    }))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Like the other IEntity members of IAdapter, this one throws. Callers use the overloads
        /// that take explicit keys.
        /// </summary>
        public void Insert(IEntity entity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the sample row and stamps soid into every matching order in one serializable
        /// transaction, so either both tables change or neither does; astm_ketqua starts as an
        /// empty byte array, not null, and ngayth is set from the server clock.
        /// </summary>
        public void Insert(string mabn, string makb, string soid, DateTime ngaykcb, byte[] astm_gui, int sttngay, int dagui, DataTable dt)
        {
            // astm_ketqua gets the literal '', which PostgreSQL reads as a zero-length bytea.
            // GetDataKQ therefore leaves the row out until Update stores a non-empty result.
            string insert = $@" INSERT INTO {ClsTableName.PsCoBas} (mabn,makb,ngaykcb,soid,astm_gui,astm_ketqua,dagui,sttngay,ngayth)
                VALUES (:mabn,:makb,:ngaykcb,:soid,:astm_gui,'',:dagui,:sttngay,LOCALTIMESTAMP)
                ";

            // Only live orders (xoa = 0) for the same patient, visit, test code and exact ngaykcb
            // timestamp are stamped; a ngaykcb that differs even in seconds updates nothing,
            // without error.
            string update = $@" UPDATE {ClsTableName.ChiDinhCLS} SET idcobas = :soid
                WHERE    mabn = :mabn AND
                        makb = :makb AND
                        macls = :macls AND
                        ngaykcb = :ngaykcb AND
                        xoa = 0
            ";

            try
            {
                trans = this.conn.BeginTransaction(IsolationLevel.Serializable);

                // dagui goes into a NUMERIC(1,0) column, so only -9 to 9 fit. A dagui of 10 raises
                // a server error, which rolls back the whole call, and no orders are stamped.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, insert,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "makb" , makb },
                        { "ngaykcb" , ngaykcb },
                        { "soid" , soid },
                        { "astm_gui" , astm_gui },
                        { "sttngay" , sttngay },
                        { "dagui" , dagui }
                    }));
                // Each row of dt must carry a "macls" column; an empty table inserts the sample
                // but links no order. A null macls becomes "", which matches no real order code.
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row runs its own UPDATE with that row's macls. When two rows carry the
                    // same macls, the second sets the same soid again and changes nothing more.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, update,
                        CreateParameters.ParamArray(new object[,]
                        {
                            { "mabn" , mabn },
                            { "makb" , makb },
                            { "macls" ,  dr["macls"]?.ToString() ?? ""},
                            { "soid" , soid },
                            { "ngaykcb" , ngaykcb }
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
        }

        /// <summary>
        /// Returns true only when at least one row was updated. The commit happens before the count
        /// is checked, so a false result still means a finished, empty transaction.
        /// </summary>
        public bool Update(string mabn, string soid, byte[] astm_ketqua)
        {
            // Only mabn and soid are compared. If the patient has the same soid under several
            // visits, every such row receives the same result bytes.
            string update = $@" UPDATE {ClsTableName.PsCoBas} SET astm_ketqua = :astm_ketqua
                WHERE    mabn = :mabn AND
                        soid = :soid
            ";
            bool updated = false;

            try
            {
                trans = this.conn.BeginTransaction(IsolationLevel.Serializable);

                // kq is taken as the number of rows changed. 0 means no row exists for that mabn
                // and soid, and updated stays false.
                int kq = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, update,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "soid" , soid },
                        { "astm_ketqua" , astm_ketqua }
                    }));

                trans.Commit();

                if (kq > 0) updated = true;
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

            return updated;
        }

        /// <summary>
        /// Works like Update but writes astm_tam, which GetASTM_Tam reads back. Returns true only
        /// when at least one row changed.
        /// </summary>
        public bool UpdateTam(string mabn, string soid, byte[] astm_tam)
        {
            string update = $@" UPDATE {ClsTableName.PsCoBas} SET astm_tam = :astm_tam
                WHERE    mabn = :mabn AND
                        soid = :soid
            ";
            bool updated = false;

            try
            {
                trans = this.conn.BeginTransaction(IsolationLevel.Serializable);

                int kq = NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, update,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "soid" , soid },
                        { "astm_tam" , astm_tam }
                    }));

                trans.Commit();

                if (kq > 0) updated = true;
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

            return updated;
        }

        /// <summary>
        /// Keyed by all three of mabn, makb and soid, the same keys GetTenMayTam reads with. No
        /// count is returned, so a call that matches no row finishes without any sign of it.
        /// </summary>
        public void UpdateTH_Tam(string mabn, string makb, string soid, string tenmay_tam)
        {
            string update = $@" UPDATE {ClsTableName.PsCoBas} SET tenmay_tam = :tenmay_tam
                WHERE    mabn = :mabn AND
                        makb = :makb AND
                        soid = :soid
            ";

            try
            {
                trans = this.conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, update,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "makb" , makb },
                        { "soid" , soid },
                        { "tenmay_tam" , tenmay_tam }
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
        /// Ignores patient and sample. For example, if three rows hold the given text, all three
        /// are set to null in one statement.
        /// </summary>
        public void UpdateTH_Tam(string tenmay_tam)
        {
            // COALESCE turns a null tenmay_tam into "", so passing "" clears every row whose value
            // is null or empty as well as rows holding exactly "".
            string update = $@" UPDATE {ClsTableName.PsCoBas} SET tenmay_tam = null
                WHERE    COALESCE(tenmay_tam,'') = :tenmay_tam
            ";

            try
            {
                trans = this.conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, update,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "tenmay_tam" , tenmay_tam }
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
        /// Sets the status on every row for the patient and soid; GetDaGui reads it back as text.
        /// As with Insert, a value outside -9 to 9 does not fit NUMERIC(1,0), so the server rejects
        /// it and the call rolls back.
        /// </summary>
        public void UpdateDaGui(string mabn, string soid, int dagui)
        {
            string update = $@" UPDATE {ClsTableName.PsCoBas} SET dagui = :dagui
                WHERE    mabn = :mabn AND
                        soid = :soid
            ";

            try
            {
                trans = this.conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, update,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "soid" , soid },
                        { "dagui" , dagui }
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
        /// True when at least one live order linked to this soid has dath = 1. COALESCE makes an
        /// empty soid match orders whose idcobas is null.
        /// </summary>
        public bool CheckKetQua(string mabn, string soid)
        {
            // soid is compared with idcobas in the orders table, not with pscobas, so the answer
            // depends on Insert having stamped the orders. An order with dath = 2 alone gives
            // false.
            string select = $@" SELECT EXISTS
                (
                    SELECT *
                    FROM {ClsTableName.ChiDinhCLS}
                   WHERE 	mabn = :mabn AND
                            COALESCE(idcobas,'') = :soid AND
                           dath = 1
                )";
            bool kq = false;

            try
            {
                kq = bool.Parse(NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "soid" , soid }
                    }))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return kq;
        }

        /// <summary>
        /// Removes every sample row for the patient and soid regardless of makb or date, then
        /// clears idcobas on the listed orders, all in one serializable transaction.
        /// </summary>
        public void Delete(string mabn, string makb, string soid, string namkt, DateTime ngaykcb, DataTable dt)
        {
            string delete = $@" DELETE FROM {ClsTableName.PsCoBas}
                WHERE    mabn = :mabn AND
                        soid = :soid
            ";

            // Same WHERE shape as the update in Insert. Passing the same makb, ngaykcb and macls
            // rows that Insert received clears exactly the links it made.
            string update = $@" UPDATE {ClsTableName.ChiDinhCLS} SET idcobas = null
                WHERE    mabn = :mabn AND
                        makb = :makb AND
                        macls = :macls AND
                        ngaykcb = :ngaykcb AND
                        xoa = 0
            ";

            try
            {
                trans = this.conn.BeginTransaction(IsolationLevel.Serializable);

                // The row count of the delete is not checked, so the order updates still run even
                // when no sample row matched.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, delete,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "soid" , soid }
                    }));

                foreach (DataRow dr in dt.Rows)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, update,
                        CreateParameters.ParamArray(new object[,]
                        {
                            { "mabn" , mabn },
                            { "makb" , makb },
                            { "macls" ,  dr["macls"]?.ToString() ?? ""},
                            { "ngaykcb" , ngaykcb }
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
        }

        /// <summary>
        /// Runs inside the caller's transaction and neither commits nor rolls back; the caller owns
        /// the transaction. All four keys must match, including the exact ngaykcb.
        /// </summary>
        public void Delete(string mabn, string makb, string soid, DateTime ngaykcb, NpgsqlTransaction transaction)
        {
            string delete = $@" DELETE FROM {ClsTableName.PsCoBas} 
              WHERE mabn = :mabn AND
                        makb = :makb AND
  	                    ngaykcb = :ngaykcb AND
                        soid = :soid
            ";

            // There is no try block here. Any exception goes straight to the caller, which decides
            // whether to roll back its transaction.
            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, delete,
                CreateParameters.ParamArray(new object[,]
                {
                    { "mabn" , mabn },
                    { "makb" , makb },
                    { "ngaykcb" , ngaykcb },
                    { "soid" , soid }
                }));
        }

        public void Delete(IEntity entity)
        {
            throw new NotSupportedException();
        }

        public void Update(IEntity entity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws rather than listing the whole table; the date overload below returns a day's
        /// samples.
        /// </summary>
        public DataTable GetData()
        {
            throw new NotSupportedException();
        }

        public DataTable GetData(DateTime ngaykcb)
        {
            // The ::date casts on both sides compare calendar days, so every sample taken on that
            // day matches whatever its time. Rows with a null or empty astm_gui are left out, and
            // patients missing from the patient table still appear with null name fields.
            string select = $@" SELECT 	cb.mabn,cb.makb,cb.ngaykcb,
                    (bn.holot || ' ' || bn.ten) AS hoten,
                    bn.holot,bn.ten,bn.diachi,bn.gioitinh,
                    CASE WHEN bn.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END AS gioitinhc,
                    cb.astm_gui,cb.astm_ketqua,
                    cb.dagui,cb.soid,cb.ngayth,cb.sttngay
            FROM	    {ClsTableName.PsCoBas} cb
                    LEFT JOIN {ClsTableName.DmBenhNhan} bn ON cb.mabn = bn.mabn
           WHERE 	cb.ngaykcb::date = :ngaykcb::date AND COALESCE(astm_gui,'') != ''
           ORDER BY cb.sttngay,cb.soid
            ";

            dt = new DataTable();

            try
            {
                // The date is sent as a full DateTime and cut to a date on the server. Passing
                // 23:59 or 00:01 of the same day selects the same rows.
                dt = NpgsqlHelper.ExecuteDataTable(this.conn, CommandType.Text, select, new NpgsqlParameter("ngaykcb", ngaykcb));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        public DataTable GetDataKQ(DateTime ngaykcb)
        {
            // Same query as GetData, narrowed to samples that also have a non-empty astm_ketqua.
            string select = $@" SELECT 	cb.mabn,cb.makb,cb.ngaykcb,
                    (bn.holot || ' ' || bn.ten) AS hoten,
                    bn.holot,bn.ten,bn.diachi,bn.gioitinh,
                    CASE WHEN bn.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END AS gioitinhc,
                    cb.astm_gui,cb.astm_ketqua,
                    cb.dagui,cb.soid,cb.ngayth,cb.sttngay
            FROM	    {ClsTableName.PsCoBas} cb
                    LEFT JOIN {ClsTableName.DmBenhNhan} bn ON cb.mabn = bn.mabn
           WHERE 	cb.ngaykcb::date = :ngaykcb::date AND COALESCE(astm_gui,'') != '' AND COALESCE(astm_ketqua,'') != ''
           ORDER BY cb.sttngay,cb.soid
            ";

            dt = new DataTable();

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(this.conn, CommandType.Text, select, new NpgsqlParameter("ngaykcb", ngaykcb));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns an empty array when nothing is stored, and otherwise the stored bytes. If
        /// several rows share this mabn and soid, the scalar comes from whichever row the server
        /// returns first.
        /// </summary>
        public byte[] GetASTM_KetQua(string mabn, string soid)
        {
            string select = $@" SELECT 	astm_ketqua
            FROM	    {ClsTableName.PsCoBas}
           WHERE mabn = :mabn AND soid = :soid ";

            byte[] buf = null;

            try
            {
                string astmText = NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        {"mabn" , mabn },
                        {"soid" , soid }
                    }))?.ToString() ?? "";

                // The first query only tells whether the column holds anything: a null value or a
                // missing row gives "" and yields an empty array rather than null. Only a
                // non-empty value is read a second time and cast to byte[].
                if (astmText.Trim().Equals(""))
                {
                    // An empty array rather than null lets callers read Length without checking
                    // for null.
                    buf = new byte[] { };
                }
                else
                {
                    // This second read runs outside any transaction, so a change made between the
                    // two reads can make it return null or differ from what the first read saw.
                    buf = (byte[])NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        {"mabn" , mabn },
                        {"soid" , soid }
                    }));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return buf;
        }

        /// <summary>
        /// Reads astm_tam, written by UpdateTam. It uses the same two reads as GetASTM_KetQua and
        /// gives the same empty array for a missing row or a null value.
        /// </summary>
        public byte[] GetASTM_Tam(string mabn, string soid)
        {
            string select = $@" SELECT 	astm_tam
            FROM	    {ClsTableName.PsCoBas}
           WHERE mabn = :mabn AND soid = :soid ";

            byte[] buf = null;

            try
            {
                string astmText = NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        {"mabn" , mabn },
                        {"soid" , soid }
                    }))?.ToString() ?? "";

                if (astmText.Trim().Equals(""))
                {
                    buf = new byte[] { };
                }
                else
                {
                    // The cast needs astm_tam to come back as byte[], which bytea does. Any other
                    // type throws InvalidCastException, which the catch below does not handle.
                    buf = (byte[])NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        {"mabn" , mabn },
                        {"soid" , soid }
                    }));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return buf;
        }


        /// <summary>
        /// Matches on soid alone; when several patients share a soid, the row returned is whichever
        /// the server finds first.
        /// </summary>
        public string GetMaBN(string soid)
        {
            string ketqua = "";

            try
            {
                // The table is named as current.pscobas here rather than through
                // ClsTableName.PsCoBas, so this query reads that schema whatever the constant
                // holds.
                string select = $@" SELECT mabn
                           FROM current.pscobas
                           WHERE soid = :soid ";

                // Uses the static ClsConnection.conn directly rather than the instance field set
                // in the constructor.
                ketqua = NpgsqlHelper.ExecuteScalar(ClsConnection.conn, CommandType.Text, select,
                    new NpgsqlParameter("soid", soid))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Reads astm_gui, the bytes Insert stores. It uses the same two-read pattern and gives the
        /// same empty array for a missing row or a null value as GetASTM_KetQua.
        /// </summary>
        public byte[] GetASTM_Gui(string mabn, string soid)
        {
            string select = $@" SELECT 	astm_gui
            FROM	    {ClsTableName.PsCoBas}
           WHERE mabn = :mabn AND soid = :soid ";

            byte[] buf = null;

            try
            {
                string astmText = NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        {"mabn" , mabn },
                        {"soid" , soid }
                    }))?.ToString() ?? "";

                if (astmText.Trim().Equals(""))
                {
                    buf = new byte[] { };
                }
                else
                {
                    buf = (byte[])NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        {"mabn" , mabn },
                        {"soid" , soid }
                    }));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return buf;
        }

        /// <summary>
        /// Returns the number as text, or "" when there is no row or the value is null.
        /// </summary>
        public string GetSTTNgay(string mabn, string soid)
        {
            string select = $@" SELECT 	sttngay
            FROM	    {ClsTableName.PsCoBas}
           WHERE mabn = :mabn AND soid = :soid ";

            string sttngay = "";

            try
            {
                // ToString on the numeric value gives its digits, so a stored 15 comes back as
                // "15".
                sttngay = NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        {"mabn" , mabn },
                        {"soid" , soid }
                    }))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return sttngay;
        }

        /// <summary>
        /// Returns the status as text: "0", "1" or "2" per the column comment, or "" when there is
        /// no row.
        /// </summary>
        public string GetDaGui(string mabn, string soid)
        {
            string select = $@" SELECT 	dagui
            FROM	    {ClsTableName.PsCoBas}
           WHERE mabn = :mabn AND soid = :soid ";

            string dagui = "";

            try
            {
                dagui = NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        {"mabn" , mabn },
                        {"soid" , soid }
                    }))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dagui;
        }

        /// <summary>
        /// Runs the same EXISTS test as the two-argument CheckCobas: mabn and soid only, across all
        /// visits.
        /// </summary>
        public bool Exist(string mabn, string soid)
        {
            string select = $@" SELECT EXISTS
              (SELECT 	*
           FROM	    {ClsTableName.PsCoBas}
           WHERE mabn = :mabn AND soid = :soid
             )  ";

            bool ketqua = false;

            try
            {
                // As in CheckCobas, a null scalar would become "" and make bool.Parse throw;
                // EXISTS itself always yields one boolean.
                ketqua = bool.Parse(NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        {"mabn" , mabn },
                        {"soid" , soid }
                    }))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }


        public DataTable GetChiDinh()
        {
            // Child tests, those with a non-empty macha, get three spaces and a plus sign in front
            // of tencls. ketqua comes back as an empty text column, and thuchientay as 0 when the
            // catalog value is null. The NOT IN list also drops the four listed maloai groups.
            dt = new DataTable();

            // Lists every live order linked to any soid. cls.kho = 'XN' in the WHERE clause drops
            // orders with no matching catalog row, so the LEFT JOIN behaves like an inner join
            // here.
            string select = $@" SELECT 	ls.mabn,ls.makb,ls.maba,ls.idcobas AS soid,
                    ls.macls,(CASE WHEN COALESCE(cls.macha, '') != '' THEN '   + ' || cls.tencls ELSE cls.tencls END) AS tencls,
                    loaicls.maloai,loaicls.tenloai,COALESCE(cls.thuchientay,0) AS thuchientay,'' AS ketqua
            FROM	    {ClsTableName.ChiDinhCLS} ls
                    LEFT JOIN {ClsTableName.DmCLS} cls ON ls.macls = cls.macls
                    LEFT JOIN {ClsTableName.DmLoaiCLS} loaicls ON cls.maloai = loaicls.maloai
           WHERE	ls.xoa = 0 AND
                    COALESCE(ls.idcobas,'') != '' AND
                    cls.kho = 'XN' AND
                    cls.maloai NOT IN ('ST','TC','DOM','CV19')
           ORDER  BY ls.mabn,ls.makb,ls.ngaykcb,cls.stt,cls.sttxn ASC";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(this.conn, CommandType.Text, select);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        public DataTable GetChiDinh(string mabn, string makb, string idcobas)
        {
            // Narrowed to one patient and visit. It keeps the same kho = 'XN' filter and excluded
            // maloai groups as the overload with no parameters, so it can return fewer orders than
            // Insert stamped.
            dt = new DataTable();

            // An empty idcobas here selects orders that have no sample yet, because COALESCE maps
            // null to "".
            string select = $@" SELECT 	ls.mabn,ls.makb,ls.maba,ls.idcobas AS soid,
                    ls.macls,(CASE WHEN COALESCE(cls.macha, '') != '' THEN '   + ' || cls.tencls ELSE cls.tencls END) AS tencls,
                    loaicls.maloai,loaicls.tenloai,COALESCE(cls.thuchientay,0) AS thuchientay,'' AS ketqua
            FROM	    {ClsTableName.ChiDinhCLS} ls
                    LEFT JOIN {ClsTableName.DmCLS} cls ON ls.macls = cls.macls
                    LEFT JOIN {ClsTableName.DmLoaiCLS} loaicls ON cls.maloai = loaicls.maloai
           WHERE	ls.xoa = 0 AND
                    COALESCE(ls.idcobas,'') = :idcobas AND
                    cls.kho = 'XN' AND
                    cls.maloai NOT IN ('ST','TC','DOM','CV19') AND
                    ls.mabn = :mabn AND
                    ls.makb = :makb
           ORDER  BY ls.mabn,ls.makb,ls.ngaykcb,cls.stt,cls.sttxn ASC";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "makb" , makb },
                        { "idcobas" , idcobas }
                    }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns full detail for each live order linked to soid on one visit at the exact
        /// ngaykcb. The orders are joined with patient registration, the inpatient record,
        /// department, staff, queue number and test catalog.
        /// </summary>
        public DataTable GetChiDinh(string mabn, string makb, string soid, DateTime ngaykcb)
        {
            dt = new DataTable();

            // sobhyt is built only when dt.bhyt is 1 or 2. It takes the registration card when
            // noitru is 0 or null and the inpatient card otherwise; for example, noitru 1 gives
            // nt.mathe, a dash and nt.mabvdk. Other cases give "".
            string select = $@" SELECT 	ls.mabn,ls.makb,ls.maba,ls.idcobas,ls.madt,
                    CASE WHEN dt.bhyt IN (1,2) THEN
                        CASE WHEN COALESCE(ls.noitru,0) = 0 THEN (dk.mathe || '-' || dk.mabvdk) ELSE (nt.mathe || '-' || nt.mabvdk) END
                    ELSE '' END AS sobhyt,
                    dv.tendv AS khoa,
                    CASE WHEN COALESCE(ls.maphong,'') = '' THEN ls.buong ELSE ls.maphong END AS buong,
                    ls.sogiuong AS giuong,
                    CASE
                        WHEN dk.dvttuoi=1 THEN 'Tuổi'
                        WHEN dk.dvttuoi=2 THEN 'Tháng'
                        WHEN dk.dvttuoi=3 THEN 'Ngày'
                    END as dvtuoic,
                    dk.tuoi,dk.dvttuoi,dk.noigt,
                    CASE WHEN COALESCE(ls.manv,'') != '' THEN (nv.holot || ' ' || nv.ten) ELSE '' END AS tennv,
                    ls.kqcdoan,stt.stt,ls.tinhtrang,
                    CASE WHEN COALESCE(ls.tinhtrang,1) = 1 THEN 'Bình thường' ELSE 'Cấp cứu' END AS stinhtrang,
                    (ls.makb || ( CASE WHEN COALESCE(ls.manv, '') = '' THEN '--' ELSE ls.manv END) || To_char(ls.ngaykcb, 'DDMMYYHH24MISS') || ls.madt || ls.dath) AS ma,
                    ls.macls,COALESCE(cls.macha, '') AS macha,
                    ls.ngaykcb,(CASE WHEN COALESCE(cls.macha, '') != '' THEN '   + ' || cls.tencls ELSE cls.tencls END) AS tencls,
                    loaicls.maloai,loaicls.tenloai,ls.dath,cls.trisobt,
                    cls.ketqua,cls.min,cls.max,loaicls.stt,
                    (ls.thanhtien - COALESCE(ls.thanhtienmg, 0) ) AS thanhtien,
                    CASE WHEN COALESCE(ls.dath, 0) IN ( 1, 2 ) THEN 1 ELSE CASE WHEN (cls.giabh+cls.giadan+cls.giadv ) = 0 AND COALESCE(cls.macha, '') != '' THEN 1 ELSE ls.dathu END END AS dathu,
                    dt.bhyt,(CASE WHEN COALESCE(ls.manv, '') = '' THEN '--' ELSE ls.manv END) AS manv,
                    ls.thangkt,ls.namkt,false AS batthuong,
                    COALESCE(cls.type, 0) AS type,
                    1 AS lanthu,true AS thuchien,
                    (cls.giabh+cls.giadan+cls.giadv ) AS xncon
            FROM	    {ClsTableName.ChiDinhCLS} ls
                    LEFT JOIN {ClsTableName.DmDoiTuong} dt ON ls.madt = dt.madt
                    LEFT JOIN {ClsTableName.PsDangKy} dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0
                    LEFT JOIN {ClsTableName.BnNoiTru} nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND ls.maba = nt.maba AND nt.xoa = 0
                    LEFT JOIN {ClsTableName.DmDonVi} dv ON ls.madv = dv.madv
                    LEFT JOIN {ClsTableName.DmNhanVien} nv ON ls.manv = nv.manv
                    LEFT JOIN {ClsTableName.PsSttCLS} stt ON ls.mabn = stt.mabn AND ls.makb = stt.makb AND stt.kho = 'XN' AND ls.ngaykcb::date = stt.ngaydk::date
                    LEFT JOIN {ClsTableName.DmCLS} cls ON ls.macls = cls.macls
                    LEFT JOIN {ClsTableName.DmLoaiCLS} loaicls ON cls.maloai = loaicls.maloai
           WHERE	ls.mabn = :mabn AND
                    ls.makb = :makb AND
                    ls.idcobas = :soid AND
                    ls.ngaykcb = :ngaykcb AND
                    ls.xoa = 0 AND
                    cls.maloai NOT IN ('ST','TC','DOM','CV19')
           ORDER  BY ls.mabn,ls.makb,ls.ngaykcb,cls.stt,cls.sttxn ASC";

            // Unlike the other overloads this one has no cls.kho filter, and idcobas is compared
            // directly, so an order with a null idcobas never matches. The queue join matches on
            // the calendar day of ngaykcb only.
            try
            {
                // In each row, ma joins makb, manv or '--', ngaykcb formatted as DDMMYYHH24MISS,
                // madt and dath. dathu is 1 when dath is 1 or 2, or when a child test has a zero
                // total of giabh, giadan and giadv; otherwise it carries ls.dathu.
                dt = NpgsqlHelper.ExecuteDataTable(this.conn, CommandType.Text, select,
                    CreateParameters.ParamArray(new object[,]
                    {
                        { "mabn" , mabn },
                        { "makb" , makb },
                        { "soid" , soid },
                        { "ngaykcb" , ngaykcb }
                    }));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// This and the remaining IEntity lookups of IAdapter throw NotSupportedException. Callers
        /// go through the key-based methods above instead.
        /// </summary>
        public DataTable GetDataBy(object filter)
        {
            throw new NotSupportedException();
        }

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new NotSupportedException();
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new NotSupportedException();
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new NotSupportedException();
        }
    }
}
