using System;
using Npgsql;

namespace DataHelper
{
    /// <summary>A database connection of its own, from the same settings as LibraryApp.ClsConnection.</summary>
    public class ClsConnection
    {
        private NpgsqlConnection conn;

        /// <summary>The connection, opened on first use.</summary>
        public NpgsqlConnection Conn
        {
            get
            {
                if (conn == null)
                {
                    conn = new NpgsqlConnection(LibraryApp.ClsConnection.ConnectionString);
                    conn.Open();
                }
                return conn;
            }
        }
    }
}
