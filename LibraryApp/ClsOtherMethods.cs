using System;
using System.Data;

namespace LibraryApp
{
    public static class ClsOtherMethods
    {
        /// <summary>The database server's current date and time.</summary>
        public static DateTime GetDateTimeSystem()
        {
            return Convert.ToDateTime(NpgsqlHelper.ExecuteScalar(ClsConnection.conn, CommandType.Text, "SELECT LOCALTIMESTAMP"));
        }
    }
}
