/*
 * Reads and writes per-machine configuration rows in the CauHinhMay table on the connection held
 * in ClsConnection.conn, keyed mostly by the pair tenmay/tenmayw. Lookups run directly on that
 * connection. Most writes open their own serializable transaction, commit it, and on an
 * NpgsqlException roll back and rethrow; one Update overload runs inside a transaction the caller
 * supplies. The com column serves as a flag for Laboratory rows that SetUseCobas, SetNotUseCobas
 * and CheckCobas read and write, while Insert and one Update overload keep trangthai in DmMayTinh
 * in step with configured machine names. CheckColumnFolder, AlterSizeColumnFolder and CreateColumn
 * probe and alter the table's schema, and the entity-based members, FindByPrimaryKey, GetData and
 * GetDataBy throw instead of running.
 */
namespace LORDELIX.DALCLS.DataAdapter
{
    using LibraryApp;
    using Npgsql;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text.RegularExpressions;

    public class CauHinhMayAdapter : IAdapter
    {
        /// <summary>
        /// Connection reference taken from ClsConnection.conn when the adapter is built; every
        /// query and transaction below runs on it.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Transaction slot reused by each method that opens its own transaction: it is assigned on
        /// BeginTransaction and disposed in that method's finally block, so it carries nothing from
        /// one call to the next.
        /// </summary>
        private NpgsqlTransaction trans;

        public CauHinhMayAdapter()
        {
            this.conn = ClsConnection.conn;
        }

        public void AlterSizeColumnFolder()
        {
            // Widens folderimage to VARCHAR(400); any error from the statement, such as the column
            // not existing, is caught and ignored, so database errors never reach the caller.
            string sql = @" ALTER TABLE " + ClsTableName.CauHinhMay + @"  ALTER COLUMN folderimage TYPE VARCHAR(400) ";
            try
            {
                NpgsqlHelper.ExecuteNonQuery(this.conn, CommandType.Text, sql);
            }
            catch
            {

            }
        }

        public bool CheckColumnFolder()
        {
            // WHERE 1 = 0 returns no rows, so the query only tests whether folderimage can be
            // selected; an error from the database is taken to mean the column is absent.
            string sql = @" SELECT folderimage "
                             + @"  FROM " + ClsTableName.CauHinhMay + @" WHERE 1 = 0 ";
            bool exists = true;
            try
            {
                NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql);
            }
            catch
            {
                exists = false; 
            }
            return exists;
        }

        public bool CheckCobas(string tenmay, string tenmayw)
        {
            bool exists = false;
            // True when some Laboratory row with com '1' differs from the arguments on both tenmay
            // and tenmayw; a row matching either name is not counted, and a row with NULL in
            // either name never satisfies != and is not counted either.
            string sql = @" SELECT EXISTS
                                   (
                                       SELECT *
                                       FROM " + ClsTableName.CauHinhMay + @" 
                                       WHERE 	module = 'Laboratory' AND 
                                                 COALESCE(com,'') = '1' AND 
                                                 tenmay != :tenmay AND 
                                                 tenmayw != :tenmayw   )";
            try
            {
                var prs = new object[,] {{"tenmay", tenmay }, { "tenmayw", tenmayw }};
                // EXISTS yields a boolean whose ToString is "True" or "False", which bool.Parse
                // accepts; a null scalar becomes an empty string, and bool.Parse then throws a
                // FormatException that the NpgsqlException handler does not catch.
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql, CreateParameters.ParamArray(prs))?.ToString() ?? "");
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            return exists;
        }

        public void CreateColumn(string columnName, bool checkHotStandby)
        {
            // Nothing runs when checkHotStandby is true or the name is not a plain identifier: it
            // must start with a letter or underscore and contain only letters, digits and
            // underscores, so "flag_1" passes while "1flag" or "a b" is skipped; a null name is
            // tested as an empty string and skipped.
            if (!checkHotStandby && Regex.IsMatch(columnName ?? "", "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                // Looks the column up in information_schema under the fixed table name cauhinhmay
                // and schema current.
                var sql = @" SELECT COUNT(column_name) " +
                          @" FROM information_schema.columns " +
                          @" WHERE   " +
                          @"   column_name = '" + columnName + "' AND " +
                          @"   table_name = 'cauhinhmay' AND " +
                          @"   table_schema = 'current' ";
                try
                {
                    trans = conn.BeginTransaction(IsolationLevel.Serializable);
                    // Prefixing "0" turns a count of 1 into "01", which parses as 1, and turns a
                    // null scalar into "0".
                    var count = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sql));
                    if (count == 0)
                    {
                        // The column is added only when the count is zero, so repeated calls with
                        // the same name add it once; NUMERIC(1,0) holds a single whole digit.
                        sql = @" ALTER TABLE " + ClsTableName.CauHinhMay + " " +
                              @" ADD COLUMN " + columnName + " NUMERIC(1,0); ";
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                    }

                    trans.Commit();
                }
                catch
                {

                }
                finally
                {
                    trans.Dispose();
                }
            }
        }

        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool Exist(string tenmay, string tenmayw, string madv, string module)
        {
            // Exact, case-sensitive match on all four keys.
            string sql = @" SELECT EXISTS 
                                    (
                                       SELECT *
                                       FROM " + ClsTableName.CauHinhMay + @"
                                       WHERE 	tenmay = :tenmay AND 
                                                 tenmayw = :tenmayw AND 
                                                 madv = :madv AND 
                                                 module = :module 
                                    )";
            bool exists = false;
            try
            {
                var prs = new object[,] {
                    { "tenmay", tenmay },
                    { "tenmayw", tenmayw },
                    { "madv", madv },
                    { "module", module } };
                // Same parsing as CheckCobas: true or false from EXISTS, FormatException on a null
                // scalar.
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql, CreateParameters.ParamArray(prs))?.ToString() ?? "");
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            return exists;
        }

        public bool Exist(string tenmayw, string module)
        {
            // Only tenmayw and module are matched, exactly and case-sensitively; tenmay and madv
            // play no part here.
            string sql = @" SELECT EXISTS 
                                    (
                                       SELECT *
                                       FROM " + ClsTableName.CauHinhMay + @"
                                       WHERE 	tenmayw = :tenmayw AND
                                                   module = :module 
                                    )";
            bool exists = false;
            try
            {
                var prs = new object[,] { {"tenmayw", tenmayw } , { "module", module } };
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql, CreateParameters.ParamArray(prs))?.ToString() ?? "");
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            return exists;
        }

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataRow GetCauHinhMay(string tenmayw, string module)
        {
            // Unlike Exist, matching here ignores case on both keys, e.g. 'laboratory' finds a row
            // stored as 'Laboratory'.
            string sql = @" SELECT * "
                             + @" FROM " + ClsTableName.CauHinhMay + @"
                                   WHERE UPPER(tenmayw) = UPPER(:tenmayw) AND UPPER(module) = UPPER(:module) ";
            DataTable dt = new DataTable();
            try
            {
                object[,] prs = new object[,] {
                    { "tenmayw", tenmayw }, { "module", module } };
                dt = NpgsqlHelper.ExecuteDataTable(this.conn, CommandType.Text, sql, CreateParameters.ParamArray(prs));
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            // When several rows match, the first one the database returns is used, since there is
            // no ORDER BY; null is returned when none match.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public string GetFolderImage(string tenmay, string tenmayW)
        {
            string sql = @" SELECT folderimage "
                             + @" FROM " + ClsTableName.CauHinhMay + @"
                                   WHERE tenmay = :tenmay AND tenmayw = :tenmayw ";
            string folderimage = "";
            try
            {
                var prs = new object[,] {
                    { "tenmay", tenmay }, { "tenmayw", tenmayW } };
                // A missing row and a NULL folderimage both come back as an empty string.
                folderimage = NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql, CreateParameters.ParamArray(prs))?.ToString() ?? "";
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            return folderimage;
        }

        public bool GetTestCLS(string tenmay, string tenmayW)
        {
            // COALESCE maps a NULL test_cls to 0.
            string sql = @" SELECT COALESCE(test_cls,0) "
                             + @" FROM " + ClsTableName.CauHinhMay + @"
                                   WHERE tenmay = :tenmay AND tenmayw = :tenmayw ";
            bool bTestCLS = false;
            try
            {
                var prs = new object[,] {
                    { "tenmay", tenmay }, { "tenmayw", tenmayW } };
                // With "0" prefixed, a stored 1 parses from "01" to 1 and yields true; no matching
                // row gives a null scalar, the string is just "0", and the result is false. Any
                // value other than 1 also gives false.
                decimal test_cls = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql, CreateParameters.ParamArray(prs))?.ToString());
                if (test_cls == 1)
                    bTestCLS = true;
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return bTestCLS;

        }
        public string GetLoaiCapture(string tenmay, string tenmayW)
        {
            // A NULL com reads as '1', but when no row matches the scalar is null and the method
            // returns an empty string, replacing the initial "1".
            string sql = @" SELECT COALESCE(com,'1') "
                             + @" FROM " + ClsTableName.CauHinhMay + @"
                                   WHERE tenmay = :tenmay AND tenmayw = :tenmayw ";
            string strLoaiCapture = "1";
            try
            {
                var prs = new object[,] {
                    { "tenmay", tenmay }, { "tenmayw", tenmayW } };
                strLoaiCapture = NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql, CreateParameters.ParamArray(prs))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return strLoaiCapture;
        }
        public string GetFolderXQ_KTS(string tenmay, string tenmayW)
        {
            // Reads tenhsba with NULL mapped to ''; as in GetLoaiCapture, a missing row also
            // yields an empty string, so the initial "1" is never returned.
            string sql = @" SELECT COALESCE(tenhsba,'') "
                             + @" FROM " + ClsTableName.CauHinhMay + @"
                                   WHERE tenmay = :tenmay AND tenmayw = :tenmayw ";
            string strKTS = "1";
            try
            {
                var prs = new object[,] {
                    { "tenmay", tenmay }, { "tenmayw", tenmayW } };
                strKTS = NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql, CreateParameters.ParamArray(prs))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return strKTS;
        }

        public bool GetSinhThiet(string madv, string maphong, string tenmay)
        {
            // Counts rows for the madv, maphong and tenmay triple whose test_cls is 1, treating
            // NULL as 0.
            string sql = @" SELECT COUNT(*) "
                             + @" FROM " + ClsTableName.CauHinhMay + @"
                                   WHERE 
                                       madv = :madv AND 
                                       maphong = :maphong AND 
                                       tenmay = :tenmay AND 
                                       COALESCE(test_cls,0) = 1 ";
            bool bSinhThiet = false;
            object[,] prs = new object[3, 2]{
                { "madv", madv },
                { "maphong", maphong },
                { "tenmay", tenmay }
            };
            try
            {
                // A count of 3 becomes "03" and parses to 3, so any positive count gives true.
                int count = int.Parse("0" + NpgsqlHelper.ExecuteScalar(this.conn, CommandType.Text, sql, CreateParameters.ParamArray(prs))?.ToString());
                if (count > 0)
                    bSinhThiet = true;
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return bSinhThiet;

        }

        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Insert(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

       public void Insert(string madv, string tendv, bool tutruc, string khott, string tenkhott, string tenmay, string tenmayw, string module)
        {
            // qltutruc receives the tutruc flag; every other column takes the parameter of the
            // same name.
            string sql = @" INSERT INTO " + ClsTableName.CauHinhMay + @"(
                                                      madv,
                                                      tendv,
                                                      qltutruc,
                                                      khott,
                                                      tenkhott,
                                                      tenmay,
                                                      tenmayw,
                                                      module
                                                      )
                                               VALUES (
                                                      :madv,
                                                      :tendv,
                                                      :qltutruc,
                                                      :khott,
                                                      :tenkhott,
                                                      :tenmay,
                                                      :tenmayw,
                                                      :module
                                                      ) ";
             // Sets trangthai to 1 on the DmMayTinh row whose tenmay and madv match, ignoring
             // case.
             string sqlMayTinh = @" UPDATE " + ClsTableName.DmMayTinh + @" 
                                   SET trangthai = 1
                                   WHERE UPPER(tenmay) = UPPER(:tenmay) AND
                                         UPPER(madv) = UPPER(:madv) ";
            try
            {
                // The insert and the DmMayTinh update share one serializable transaction, so on an
                // NpgsqlException both are rolled back together.
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable);
                object[,] prs = new object[,] {   { "madv", madv },
                                                  { "tendv",tendv },   
                                                  { "qltutruc", tutruc},  
                                                  { "khott" , khott },
                                                  { "tenkhott" , tenkhott },
                                                  { "tenmay" , tenmay },
                                                  { "tenmayw", tenmayw  } ,
                                                  { "module", module  }};
                object[,] prsMayTinh = new object[,] {    { "madv", madv },
                                                  { "tenmay" , tenmay }};
                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sql, CreateParameters.ParamArray(prs));
                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlMayTinh, CreateParameters.ParamArray(prsMayTinh));
                this.trans.Commit();
            }
            catch (NpgsqlException exp)
            {
                this.trans.Rollback(); 
                throw exp;
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        /// <summary>
        /// Runs in the transaction the caller supplies and neither commits nor rolls back, so the
        /// caller decides when these four columns take effect and handles failures.
        /// </summary>
        public void Update(string tenmay, string tenmayw, string folder, string folderXQ_KTS, decimal test_cls, string loaicapture, NpgsqlTransaction transaction)
        {
            string sql = @" UPDATE " + ClsTableName.CauHinhMay + @" 
                            SET   folderimage = :folder,
                                  test_cls = :test_cls,
                                  com = :loaicapture,
                                  tenhsba = :folderxq_kts
                            WHERE tenmay = :tenmay AND 
                                  tenmayw = :tenmayw ";
            object[,] prs = new object[,] { {"tenmay" , tenmay },
                                            { "tenmayw", tenmayw },
                                            { "folder", folder} ,
                                            {"test_cls" , test_cls },
                                            { "loaicapture" , loaicapture},
                                            { "folderxq_kts", folderXQ_KTS }};
            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(prs));
           
        }

        public void Update(string madv, string tendv, bool tutruc, string khott, string tenkhott, string tenmay, string tenmayOld, string tenmayw, string module)
        {
            // The row is located by tenmayw and module, ignoring case, and tenmay is among the
            // columns rewritten, which is why tenmayOld is passed in to reach the DmMayTinh row of
            // the previous name.
            string sql = @" UPDATE " + ClsTableName.CauHinhMay + @" 
                            SET  
                              madv = :madv,
                              tendv = :tendv,
                              qltutruc = :qltutruc,
                              khott = :khott,
                              tenkhott = :tenkhott,
                              tenmay = :tenmay 
                            WHERE UPPER(tenmayw) = UPPER(:tenmayw) AND
                                  UPPER(module) = UPPER(:module)  ";
            string sqlMayTinh = @" UPDATE " + ClsTableName.DmMayTinh + @"
                                   SET trangthai = :trangthai
                                   WHERE UPPER(tenmay) = UPPER(:tenmay) AND
                                         UPPER(madv) = UPPER(:madv) ";
            try
            {
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable);
                object[,] prs = new object[,] { {"madv", madv },
                                                { "tendv",tendv },   
                                                { "qltutruc", tutruc},   
                                                { "khott" , khott },
                                                { "tenkhott" , tenkhott },
                                                { "tenmay" , tenmay },
                                                { "tenmayw", tenmayw },
                                                {"module" , module}};
                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sql, CreateParameters.ParamArray(prs));
                // The comparison is ordinal and case-sensitive, so renaming "PC1" to "pc1" enters
                // this branch; both updates then hit the same DmMayTinh row because sqlMayTinh
                // ignores case, and since 0 is written before 1 the row ends at 1.
                if (!tenmay.Equals(tenmayOld))
                {
                    var prsMayTinh = new object[,] {    { "tenmay", tenmayOld },
                                                { "madv", madv },
                                                { "trangthai", 0 }};
                    NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlMayTinh, CreateParameters.ParamArray(prsMayTinh));

                    prsMayTinh = new object[,] {    { "tenmay", tenmay },
                                                { "madv", madv },
                                                { "trangthai", 1 }};
                    NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlMayTinh, CreateParameters.ParamArray(prsMayTinh));
                }
                this.trans.Commit();
            }
            catch (NpgsqlException exp)
            {
                this.trans.Rollback();
                throw exp;
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        public void Update(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(string madv, string maphong, string tenmay, bool sinhthiet)
        {
            string sql = @" UPDATE " + ClsTableName.CauHinhMay + @" 
                            SET test_cls = :sinhthiet 
                            WHERE 
                                    madv = :madv AND 
                                    maphong = :maphong AND 
                                    tenmay = :tenmay ";
            // Stores true as 1 and false as 0, the encoding GetTestCLS and GetSinhThiet read back.
            int test_cls = sinhthiet ? 1 : 0;
            var prs = new object[,] {   { "madv",madv},
                                        { "maphong",maphong},   
                                        { "tenmay", tenmay},   
                                        { "sinhthiet" , test_cls }};
            try
            {
                trans = this.conn.BeginTransaction(IsolationLevel.Serializable);
                // The UPDATE is sent through ExecuteScalar and its result is not used.
                NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sql, CreateParameters.ParamArray(prs));
                trans.Commit();
            }
            catch (NpgsqlException exp)
            {
                this.trans.Rollback();
                throw exp;
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        public void SetUseCobas(string tenmay, string tenmayw)
        {
            // Looks for any Laboratory row that already has com '1', including the target
            // machine's own row.
            string sql_select = @" SELECT EXISTS
                                                   (
                                                       SELECT *
                                                       FROM " + ClsTableName.CauHinhMay + @" 
                                                       WHERE 	module = 'Laboratory' AND 
                                                                 COALESCE(com,'') = '1' 
                                                   )";
                        string sql_update = @" UPDATE " + ClsTableName.CauHinhMay + @" 
                                                     SET com = '1'
                                                     WHERE tenmay = :tenmay AND 
                                                                   tenmayw = :tenmayw ";
            try
            {
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable);
                bool query = bool.Parse(NpgsqlHelper.ExecuteScalar(this.trans, CommandType.Text, sql_select)?.ToString() ?? "");
                // The flag is set only when no Laboratory row holds it yet; otherwise the
                // transaction commits without changes. The target row is found by tenmay and
                // tenmayw alone, whatever its module, and the check and update share one
                // serializable transaction.
                if (!query)
                {
                    object[,] prs = new object[,] {   { "tenmay", tenmay },
                                                  { "tenmayw" , tenmayw }};
                    NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sql_update, CreateParameters.ParamArray(prs));
                }
                this.trans.Commit();
            }
            catch (NpgsqlException exp)
            {
                this.trans.Rollback();
                throw exp;
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        public void SetNotUseCobas(string tenmay, string tenmayw)
        {
            // Writes '0' unconditionally, whatever the row's module or current value.
            string sql = @" UPDATE " + ClsTableName.CauHinhMay + @" 
                            SET com = '0'
                            WHERE tenmay = :tenmay AND 
                                  tenmayw = :tenmayw ";
            try
            {
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable);
                object[,] prs = new object[,] {   { "tenmay", tenmay },
                                                  { "tenmayw", tenmayw }};
                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sql, CreateParameters.ParamArray(prs));
                this.trans.Commit();
            }
            catch (NpgsqlException exp)
            {
                this.trans.Rollback();
                throw exp;
            }
            finally
            {
                this.trans.Dispose();
            }
        }
    }
}
