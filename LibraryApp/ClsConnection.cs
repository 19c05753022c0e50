/*
 * Builds a PostgreSQL connection string from appSettings, with a built-in default for any key that
 * is absent or empty. It hands out one lazily created connection and reopens it whenever it is
 * found closed or broken. Every caller here reaches the database through conn, so they all share
 * that one connection and any transaction begun on it.
 */
using System;
using System.Configuration;
using Npgsql;

namespace LibraryApp
{
    /// <summary>
    /// The program's one shared database connection, opened from the exe's appSettings
    /// (Server, Port, DataBase, UserName, Password; this machine by default) on first use.
    /// </summary>
    public static class ClsConnection
    {
        public static string Server { get { return Setting("Server", "localhost"); } }
        public static string Port { get { return Setting("Port", "5432"); } }
        public static string DataBase { get { return Setting("DataBase", "lordelix"); } }
        public static string UserName { get { return Setting("UserName", "lordelix"); } }
        public static string Password { get { return Setting("Password", "lordelix"); } }

        public static string ConnectionString
        {
            get
            {
                // CommandTimeout=0 lets commands run with no time limit; each part is read through
                // Setting on every access rather than kept.
                return "Server=" + Server + ";Port=" + Port + ";Database=" + DataBase + ";User Id=" + UserName
                    + ";Password=" + Password + ";CommandTimeout=0;";
            }
        }

        static NpgsqlConnection _conn;

        /// <summary>The shared connection, open.</summary>
        public static NpgsqlConnection conn
        {
            get
            {
                // The connection object is created only on first use; the setter can replace it,
                // and the getter then opens whatever object it holds.
                if (_conn == null) _conn = new NpgsqlConnection(ConnectionString);
                if (_conn.State == System.Data.ConnectionState.Closed || _conn.State == System.Data.ConnectionState.Broken)
                {
                    // A broken connection is closed first because Open works only from the Closed
                    // state.
                    if (_conn.State == System.Data.ConnectionState.Broken) _conn.Close();
                    _conn.Open();
                }
                return _conn;
            }
            set { _conn = value; }
        }

        static string Setting(string key, string byDefault)
        {
            string v = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(v) ? byDefault : v;
        }
    }
}
