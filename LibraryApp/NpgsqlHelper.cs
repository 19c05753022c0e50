/*
 * Every call follows the same cycle: Command builds an NpgsqlCommand with its parameters, the
 * Execute method runs it, and Release clears the parameters and disposes the command even when the
 * call throws. The transaction overloads take the connection from the transaction, so the caller
 * passes only the transaction it began. ExecuteReader is the one call that leaves its command
 * unreleased.
 */
using System;
using System.Data;
using Npgsql;

namespace LibraryApp
{
    /// <summary>
    /// Runs SQL on a connection or inside a transaction that the caller holds open; a null parameter value is sent as NULL.
    /// Not static, so that the parts' own namespaces can name it through a derived class.
    /// </summary>
    public class NpgsqlHelper
    {
        protected NpgsqlHelper() { }

        static NpgsqlCommand Command(NpgsqlConnection conn, NpgsqlTransaction trans, CommandType type, string sql, NpgsqlParameter[] ps)
        {
            var cmd = new NpgsqlCommand(sql, conn, trans) { CommandType = type };
            if (ps != null)
                foreach (var p in ps)
                {
                    // Null entries in the array are skipped.
                    if (p == null) continue;
                    // A null Value is replaced by DBNull on the caller's own parameter object
                    // before it is added.
                    if (p.Value == null) p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            return cmd;
        }

        static void Release(NpgsqlCommand cmd)
        {
            // Clearing the parameters detaches them from this command, so the same objects can be
            // added to another command afterwards, as FrmCauHinhMay does with its UPDATE and
            // INSERT.
            cmd.Parameters.Clear();
            cmd.Dispose();
        }

        public static int ExecuteNonQuery(NpgsqlConnection conn, CommandType type, string sql, params NpgsqlParameter[] ps)
        {
            var cmd = Command(conn, null, type, sql, ps);
            try { return cmd.ExecuteNonQuery(); } finally { Release(cmd); }
        }

        public static int ExecuteNonQuery(NpgsqlTransaction trans, CommandType type, string sql, params NpgsqlParameter[] ps)
        {
            var cmd = Command(trans.Connection, trans, type, sql, ps);
            try { return cmd.ExecuteNonQuery(); } finally { Release(cmd); }
        }

        public static object ExecuteScalar(NpgsqlConnection conn, CommandType type, string sql, params NpgsqlParameter[] ps)
        {
            var cmd = Command(conn, null, type, sql, ps);
            try { return cmd.ExecuteScalar(); } finally { Release(cmd); }
        }

        public static object ExecuteScalar(NpgsqlTransaction trans, CommandType type, string sql, params NpgsqlParameter[] ps)
        {
            var cmd = Command(trans.Connection, trans, type, sql, ps);
            try { return cmd.ExecuteScalar(); } finally { Release(cmd); }
        }

        public static DataTable ExecuteDataTable(NpgsqlConnection conn, CommandType type, string sql, params NpgsqlParameter[] ps)
        {
            return Fill(Command(conn, null, type, sql, ps));
        }

        public static DataTable ExecuteDataTable(NpgsqlTransaction trans, CommandType type, string sql, params NpgsqlParameter[] ps)
        {
            return Fill(Command(trans.Connection, trans, type, sql, ps));
        }

        /// <summary>The caller reads and closes the reader before the connection runs anything else.</summary>
        public static NpgsqlDataReader ExecuteReader(NpgsqlConnection conn, CommandType type, string sql, params NpgsqlParameter[] ps)
        {
            // The command is not released here, since the reader still needs it, and its
            // parameters stay attached to it.
            return Command(conn, null, type, sql, ps).ExecuteReader();
        }

        static DataTable Fill(NpgsqlCommand cmd)
        {
            var dt = new DataTable();
            try
            {
                // The adapter fills the table from the command as built; Release runs after Fill
                // whether it succeeds or throws.
                using (var da = new NpgsqlDataAdapter(cmd)) da.Fill(dt);
                return dt;
            }
            finally { Release(cmd); }
        }
    }
}
