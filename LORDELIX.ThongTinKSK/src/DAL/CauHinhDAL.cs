/*
 * Reads five catalog tables from the current schema: dmdantoc, dmhuyen, dmquocgia, dmtinh and
 * dmxa. Each adapter keeps the NpgsqlConnection given to its constructor. Its GetData runs a fixed
 * SELECT of all columns, ordered ascending by that table's code column, through
 * NpgsqlHelper.ExecuteDataTable and returns the resulting DataTable. The adapters share no state,
 * and database exceptions reach the caller.
 */
using Npgsql;
using System.Data;
using System.Windows.Forms;

namespace LORDELIX.ThongTinKSK.DAL
{
    internal class MaDanTocAdapter
    {
        /// <summary>
        /// The connection is only stored, never opened or disposed here, so its lifetime stays with
        /// the caller.
        /// </summary>
        private NpgsqlConnection conn;
        private DataTable dt;
        public MaDanTocAdapter(NpgsqlConnection conn)
        {
            this.conn = conn;
        }

        public DataTable GetData()
        {
            // The field is replaced on every call, so each call returns a new table rather than
            // reusing the previous result.
            dt = new DataTable();
            try
            {
                // The query is a constant with no input, so it needs no parameters. Ordering by
                // madt returns rows in code order.
                string sql = " SELECT * FROM current.dmdantoc ORDER BY madt ASC ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                // The exception is rethrown rather than handled. Other exception types are not
                // caught at all, so every failure reaches the caller.
                throw ex;
            }
            return dt;
        }
    }

    internal class MaHuyenAdapter
    {
        private NpgsqlConnection conn;
        private DataTable dt;
        public MaHuyenAdapter(NpgsqlConnection conn)
        {
            this.conn = conn;
        }

        public DataTable GetData()
        {
            dt = new DataTable();
            try
            {
                // Same pattern as above, ordered by mahuyen.
                string sql = " SELECT * FROM current.dmhuyen ORDER BY mahuyen ASC ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
    }

    internal class MaQuocGiaAdapter
    {
        private NpgsqlConnection conn;
        private DataTable dt;
        public MaQuocGiaAdapter(NpgsqlConnection conn)
        {
            this.conn = conn;
        }

        public DataTable GetData()
        {
            dt = new DataTable();
            try
            {
                // Rows are ordered by maqg.
                string sql = " SELECT * FROM current.dmquocgia ORDER BY maqg ASC ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
    }

    internal class MaTinhAdapter
    {
        private NpgsqlConnection conn;
        private DataTable dt;
        public MaTinhAdapter(NpgsqlConnection conn)
        {
            this.conn = conn;
        }

        public DataTable GetData()
        {
            dt = new DataTable();
            try
            {
                // Rows are ordered by matinh.
                string sql = " SELECT * FROM current.dmtinh ORDER BY matinh ASC ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
    }

    internal class MaXaAdapter
    {
        private NpgsqlConnection conn;
        private DataTable dt;
        public MaXaAdapter(NpgsqlConnection conn)
        {
            this.conn = conn;
        }

        public DataTable GetData()
        {
            dt = new DataTable();
            try
            {
                // Rows are ordered by maxa. This adapter follows the same connection and error
                // rules as the others.
                string sql = " SELECT * FROM current.dmxa ORDER BY maxa ASC ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
    }
}
