/*
 * Wraps read and write queries on the unit tables named by ClsTableName.DmDonVi and
 * ClsTableName.DmDonViHD (and, in the two GetMaKhoa methods, the literal table current.dmdonvi)
 * behind the IAdapter interface. Every method runs on the connection captured from
 * ClsConnection.conn when the adapter is built, and query values are bound as named parameters.
 * The table-returning methods share the dt field, and UpdatePassword keeps its transaction in the
 * trans field. A query failure is caught as NpgsqlException and rethrown to the caller. The two
 * GetMaKhoa methods return text rather than rows: a parenthesised list of quoted unit codes.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Npgsql;

using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class DonViAdapter : IAdapter
    {
        /// <summary>
        /// Set once in the constructor from ClsConnection.conn; every query in this class runs on
        /// it, and UpdatePassword opens its transaction on it.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Overwritten by each table-returning call, first with an empty DataTable and then with
        /// the query result, so a table handed out earlier is not changed by later calls.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Holds only the transaction of the UpdatePassword call that is running; it is disposed in
        /// that call's finally block.
        /// </summary>
        private NpgsqlTransaction trans;

        public DonViAdapter()
        {
            conn = ClsConnection.conn;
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

        public DataTable GetDonViHopDong()
        {
            // Because COALESCE maps NULL to '', the WHERE clause drops rows whose madvhd is NULL
            // as well as rows where it is empty; the rest are ordered by madvhd.
            string sql = " SELECT   * " +
                         " FROM     " + ClsTableName.DmDonViHD +
                         " WHERE COALESCE(madvhd, '') != '' " +
                         " ORDER BY madvhd ";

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

        public void UpdatePassword(string madvhd, string password)
        {
            // The hash is computed by PostgreSQL's md5(), which stores a hex digest in matkhau
            // rather than the password text; a madvhd that matches no row updates nothing and
            // raises no error.
            string sql = " UPDATE " + ClsTableName.DmDonViHD + " SET matkhau = md5(:password) " +
                         " WHERE madvhd = :madvhd ";

            try
            {
                // The update commits only if it succeeds. On NpgsqlException it is rolled back and
                // the exception is rethrown, and the finally block disposes the transaction on
                // every path.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] param = { { "password", password }, { "madvhd", madvhd } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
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

        public string GetKhoCP(string madv)
        {
            string result = "";
            string sql = " SELECT khocp " +
                         " FROM " + ClsTableName.DmDonVi +
                         " WHERE madv = :madv ";
            try
            {
                // Adding "" turns a null scalar into "" and any other value into its text, so an
                // unknown madv gives "".
                result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("madv", madv)) + "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }
        public DataTable GetData()
        {
            // Returns madv and tendv for rows with loaidv = 1 and khoaduoc in 0, 3, 4 or 5, sorted
            // by name; GetDmKhoa uses the same filter with 9 added.
            string sql = " SELECT madv,tendv " + 
                         " FROM " + ClsTableName.DmDonVi +
                         " WHERE loaidv = 1 AND khoaduoc IN (0,3,4,5) " +
                         " ORDER BY tendv ";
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

        public DataTable GetTuTruc(string madv)
        {
            // The argument named madv is bound to :vietngan and compared with the vietngan column
            // without regard to case; only rows with loaidv = 3 are returned.
            string sql = " SELECT madv,tendv " +
                         " FROM " + ClsTableName.DmDonVi +
                         " WHERE loaidv = 3 AND UPPER(vietngan) = UPPER(:vietngan) ";
            dt = new DataTable();

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("vietngan", madv));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        public DataTable GetData(int pLoaiDV, string pDieuTri)
        {
            dt = new DataTable();
            string sql;
            try
            {
                // Both values are bound as parameters, so pLoaiDV and pDieuTri must match the
                // loaidv and dieutri columns exactly; the rows are ordered by madv.
                sql = " SELECT madv, tendv FROM " + ClsTableName.DmDonVi + " WHERE loaidv = :loaidv AND dieutri = :dieutri " +
                      " ORDER BY madv";
                object[,] param = { { "loaidv", pLoaiDV }, { "dieutri", pDieuTri } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        public string GetTenDV(string madv)
        {
            string sql = " SELECT tendv " +
                         " FROM " + ClsTableName.DmDonVi +
                         " WHERE madv = :madv ";
            string result = "";

            try
            {
                // An unknown madv gives "" for the same reason as in GetKhoCP.
                result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("madv", madv)) + "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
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
        #endregion

        public bool KiemTraTuTruc(string matt, string madv)
        {
            bool result = false;
            // The matt argument is checked against the madv column and the madv argument against
            // vietngan, both without regard to case, and only among rows with loaidv = 3; this is
            // the same pairing GetTuTruc uses to list rows.
            string sql = " SELECT EXISTS " +
                         "  ( " +
                         "      SELECT * " +
                         "      FROM " + ClsTableName.DmDonVi +
                         "     WHERE UPPER(madv) = UPPER(:matt) AND UPPER(vietngan) = UPPER(:madv) AND loaidv = 3 " +
                         "  ) ";

            try
            {
                object[,] param = { { "matt", matt }, { "madv", madv } };
                // EXISTS always yields exactly one boolean; its text ("True" or "False") is parsed
                // back with bool.Parse.
                result = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        public DataTable GetDmKhoa()
        {
            dt = new DataTable();
            try
            {
                // The constant column chon is true on every row; the filter is GetData's, with
                // khoaduoc 9 also included.
                string sql = " SELECT madv,tendv, true as chon " +
                             " FROM " + ClsTableName.DmDonVi + " WHERE loaidv=1 AND khoaduoc IN (0,3,4,5,9) " +
                             " ORDER BY madv ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable GetAllDmKhoa()
        {
            dt = new DataTable();
            try
            {
                // Same columns as GetDmKhoa, including chon = true, but with no filter, so every
                // unit row is returned.
                string sql = "SELECT madv,tendv, true as chon " + 
                             " FROM " + ClsTableName.DmDonVi + 
                             " ORDER BY madv ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        public string GetMaKhoa()
        {
            string sql;
            string result = "";
            sql = " SELECT madv,tendv FROM current.dmdonvi ";
            try
            {
                DataTable dtDonVi = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
                if (dtDonVi.Rows.Count > 0)
                {
                    string dsMadv = "(";
                    foreach (DataRow rItem in dtDonVi.Rows)
                    {
                        // Each code is wrapped in single quotes and followed by a comma; for codes
                        // A and B the text grows from "(" to "('A','B',".
                        dsMadv = dsMadv + ("'" + rItem["madv"]?.ToString() + "'" + ",");
                    }
                    // Removes the trailing comma and then closes the list, so "('A','B'," becomes
                    // "('A','B')".
                    dsMadv = dsMadv.Substring(0, dsMadv.Length - 1);
                    dsMadv = dsMadv + ")";

                    result = dsMadv;
                }
                else
                {
                    // When no rows are found, the result is a list holding one empty string, so
                    // the caller still gets a list with parentheses.
                    result = "('')";
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;
        }

        public string GetMaKhoa2()
        {
            string sql;
            string result = "";
            // Same list building as GetMaKhoa, but loaidv = 4 rows are left out; because of
            // COALESCE, rows with a NULL loaidv count as 0 and are kept.
            sql = " SELECT madv,tendv FROM current.dmdonvi WHERE COALESCE(loaidv,0) != 4 ";
            try
            {
                DataTable dtDonVi = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
                if (dtDonVi.Rows.Count > 0)
                {
                    string dsMadv = "(";
                    foreach (DataRow rItem in dtDonVi.Rows)
                    {
                        dsMadv = dsMadv + ("'" + rItem["madv"]?.ToString() + "'" + ",");
                    }
                    dsMadv = dsMadv.Substring(0, dsMadv.Length - 1);
                    dsMadv = dsMadv + ")";

                    result = dsMadv;
                }
                else
                {
                    result = "('')";
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
