/*
 * Keeps a table of BiRads codes in the "current" schema: mabr is the key, tenbr is the name and
 * mota is optional. It works over one shared Npgsql connection. CreateTable builds the table when
 * it is missing. Insert, Update and Delete each run inside their own serializable transaction, and
 * Update and Delete also write a NhatKyAdapter log row in that same transaction. GetData and
 * GetBiRads read straight through the connection. Every write method commits on success, and on an
 * NpgsqlException it rolls back and rethrows.
 */
using System;
using Npgsql;
using System.Data;
using LORDELIX.DALCLS.Entity;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class BiRadsAdapter
    {
        /// <summary>
        /// Taken from ClsConnection.conn when the adapter is built. No method here opens or closes
        /// it, so it must already be open before anything calls BeginTransaction on it.
        /// </summary>
        private NpgsqlConnection conn = null;
        /// <summary>
        /// Each write method assigns it at the start of its work and disposes it in its finally
        /// block, so it holds the transaction of the most recent write call.
        /// </summary>
        private NpgsqlTransaction trans = null;
        /// <summary>
        /// Holds the table that GetData returned last; no other method in this class reads it.
        /// </summary>
        private DataTable dt = null;
        /// <summary>
        /// Delete and Update pass trans to its Insert, so the log row commits or rolls back
        /// together with the data change.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        public BiRadsAdapter()
        {
            conn = ClsConnection.conn;
        }

        public void CreateTable()
        {
            String sqlSelect = " SELECT COUNT(table_name) " +
                                " FROM information_schema.tables " +
                                " WHERE table_name = 'birads' and table_schema = 'current';";
            // The existence check and the CREATE TABLE share one serializable transaction, so both
            // take effect together when it commits.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                // The "0" prefix turns a null scalar into a number without changing a real count.
                // For example, a result of 1 becomes "01" and parses to 1, while null becomes "0"
                // and parses to 0, which leads to creating the table.
                int count = int.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlSelect));
                if (count == 0)
                {
                    // Because mabr is the primary key, Insert throws an NpgsqlException when it is
                    // given a code that already exists.
                    sqlSelect = " CREATE TABLE current.birads " +
                                " ( " +
                                "    mabr VARCHAR(20) NOT NULL, " +
                                "    tenbr VARCHAR(255) NOT NULL, " +
                                "    mota VARCHAR(1000), " +
                                "    CONSTRAINT birads_pkey PRIMARY KEY(mabr) " +
                                " ) ";
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlSelect);
                }
                trans.Commit();
            }
            catch (NpgsqlException expn)
            {
                // Only an NpgsqlException gets an explicit rollback; any other exception goes
                // straight to the finally block, which disposes the transaction.
                trans.Rollback();
                throw expn;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        ///     Thêm BiRads
        /// </summary>
        public void Insert(string mabr, string tenbr, string mota)
        {
            String sqlInsert = " INSERT INTO current.birads " +
                                " (mabr,tenbr,mota) " +
                                " VALUES (:mabr,:tenbr,:mota) ";
            try
            {
                // Each row pairs a parameter name with its value for CreateParameters.ParamArray,
                // and the names must match the :mabr, :tenbr and :mota placeholders.
                Object[,] arrParam = new Object[,]
				{
                {"mabr",mabr},
                {"tenbr",tenbr},
                {"mota",mota}					
				};

                // Unlike Delete and Update, Insert writes no log row through objNhatKyAdapter.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlInsert, CreateParameters.ParamArray(arrParam));
                trans.Commit();
            }
            catch (NpgsqlException expn)
            {
                trans.Rollback();
                throw expn;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        ///     Xoá BiRads
        /// </summary>
        public void Delete(String mabr, String taikhoan, String tenmay)
        {
            String sqlDelete = " DELETE FROM current.birads " +
                               " WHERE mabr = :mabr ";
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // A mabr that matches no row deletes nothing and raises no error, but the log row
                // below is still written and committed.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlDelete,
                    new NpgsqlParameter("mabr", mabr));

                //  Ghi nhật ký thao tác của người dùng
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Xóa BiRads", "",
                    "", "", "", "6", "Mã BiRads: " + mabr, trans);
                // Commit runs only after both the delete and the log insert succeed. An
                // NpgsqlException from the log insert rolls back the delete as well.
                trans.Commit();
            }
            catch (NpgsqlException expn)
            {
                trans.Rollback();
                throw expn;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        ///     Cập nhật BiRads
        /// </summary>
        public void Update(string mabr, string tenbr, string mota, String taikhoan, String tenmay)
        {
            // mabr only chooses the row to change, so a code cannot be renamed here. If no row
            // matches, nothing is updated but the log row is still written.
            String sqlUpdate = " UPDATE current.birads " +
                                " SET tenbr = :tenbr," +
                                " mota = :mota " +
                                " WHERE mabr = :mabr ";
            try
            {
                Object[,] arrParam = new Object[,]
				{
                {"mabr",mabr},
                {"tenbr",tenbr},
                {"mota",mota}
				};
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlUpdate, CreateParameters.ParamArray(arrParam));

                //  Ghi nhật ký thao tác của người dùng
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Cập nhật BiRads", "",
                    "", "", "", "6", "Mã BiRads: " + mabr, trans);
                trans.Commit();
            }
            catch (NpgsqlException expn)
            {
                trans.Rollback();
                throw expn;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        ///     Lấy bảng BiRads
        /// </summary>
        public DataTable GetData()
        {
            // The VARCHAR key sorts as text, so a code "10" comes before "2".
            String sqlSelect = " SELECT * " +
                                " FROM current.birads " +
                                " ORDER BY mabr ";
            dt = new DataTable();
            try
            {
                // Runs directly on the connection, outside any transaction.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlSelect);
            }
            catch (NpgsqlException expn)
            {
                throw expn;
            }

            return dt;
        }

        /// <summary>
        ///     Lấy tên BIRADS tương ứng với mã BIRADS
        /// </summary>
        public String GetBiRads(String mabr)
        {
            String sqlSelect = " SELECT tenbr " +
                                " FROM current.birads " +
                                " WHERE mabr = :mabr ";
            String tenbr = "";
            try
            {
                // A missing row gives a null scalar, which ?. and ?? turn into "", so an unknown
                // code returns an empty string instead of throwing.
                tenbr = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlSelect,
                    new NpgsqlParameter("mabr", mabr))?.ToString() ?? "";
            }
            catch (NpgsqlException expn)
            {
                throw expn;
            }

            return tenbr;
        }
    }
}
