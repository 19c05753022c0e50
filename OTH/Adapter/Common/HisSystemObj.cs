using System;
using System.Data;
using Npgsql;

namespace OTH.Adapter.Common
{
    /// <summary>The HIS system settings: rows of current.system (tents, giatri).</summary>
    public static class HisSystemObj
    {
        /// <summary>The value of the setting, or null when there is no such row.</summary>
        public static string FindGiaTriSYSSring(string tents)
        {
            object v = LibraryApp.NpgsqlHelper.ExecuteScalar(LibraryApp.ClsConnection.conn, CommandType.Text,
                "SELECT giatri FROM current.system WHERE tents = @tents LIMIT 1", new NpgsqlParameter("@tents", tents));
            return v == null ? null : (v == DBNull.Value ? "" : v.ToString());
        }
    }
}
