using System;
using System.Data;
using Npgsql;

namespace LibraryApp
{
    /// <summary>System parameters: rows of current.system read by name (tents).</summary>
    public static class ClsThamSo
    {
        /// <summary>The value of the parameter, or "" when there is none.</summary>
        public static string GetThamSo(string tents)
        {
            object v = NpgsqlHelper.ExecuteScalar(ClsConnection.conn, CommandType.Text,
                "SELECT giatri FROM current.system WHERE tents = @tents LIMIT 1", new NpgsqlParameter("@tents", tents));
            return v == null || v == DBNull.Value ? "" : v.ToString();
        }

        /// <summary>This hospital's insurance code (system mabvbh).</summary>
        public static string MaBVBH { get { return GetThamSo("mabvbh"); } }
    }
}
