using System;
using System.Data;
using Npgsql;

namespace OTH.ClsPostgres
{
    /// <summary>
    /// Runs SQL text on the program's shared connection (LibraryApp.ClsConnection.conn): the same open
    /// connection the LibraryApp helpers use, so both see one session and one transaction.
    /// </summary>
    public static class CmdPgSQL
    {
        public static NpgsqlConnection conn
        {
            get { return LibraryApp.ClsConnection.conn; }
        }

        public static int ExecuteSQL(string sql)
        {
            using (var cmd = new NpgsqlCommand(sql, conn))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>The first column of the first row; null when there is no row.</summary>
        public static object ExecuteScalarSQL(string sql)
        {
            using (var cmd = new NpgsqlCommand(sql, conn))
                return cmd.ExecuteScalar();
        }

        /// <summary>The first column of the first row as text; "" when there is no row or it is NULL.</summary>
        public static string GetString(string sql)
        {
            object v = ExecuteScalarSQL(sql);
            return v == null || v == DBNull.Value ? "" : v.ToString();
        }

        public static DataTable GetDataTable(string sql)
        {
            var dt = new DataTable();
            using (var cmd = new NpgsqlCommand(sql, conn))
            using (var da = new NpgsqlDataAdapter(cmd))
                da.Fill(dt);
            return dt;
        }

        /// <summary>The first row, or null when the query returns none.</summary>
        public static DataRow getFirstRow(string sql)
        {
            DataTable dt = GetDataTable(sql);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }
    }
}
