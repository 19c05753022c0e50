using System;
using System.Configuration;
using Npgsql;

namespace LORDELIX.Tests
{
    /// <summary>The test database that tests/run makes from db/schema.sql; each test writes the rows it reads.</summary>
    public static class TestDb
    {
        public static string ConnectionString
        {
            get
            {
                var s = ConfigurationManager.AppSettings;
                return "Server=" + (s["Server"] ?? "localhost") + ";Port=" + (s["Port"] ?? "5432") + ";Database=" + (s["DataBase"] ?? "lordelix_test")
                    + ";User Id=" + (s["UserName"] ?? "lordelix") + ";Password=" + (s["Password"] ?? "lordelix") + ";Pooling=false";
            }
        }

        /// <summary>A new open connection of its own.</summary>
        public static NpgsqlConnection Open()
        {
            var c = new NpgsqlConnection(ConnectionString);
            c.Open();
            return c;
        }

        /// <summary>Runs SQL on a connection of its own (for a test's own rows).</summary>
        public static void Exec(string sql, params NpgsqlParameter[] ps)
        {
            using (var c = Open())
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                cmd.Parameters.AddRange(ps);
                cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string sql, params NpgsqlParameter[] ps)
        {
            using (var c = Open())
            using (var cmd = new NpgsqlCommand(sql, c))
            {
                cmd.Parameters.AddRange(ps);
                var v = cmd.ExecuteScalar();
                return v == DBNull.Value ? null : v;
            }
        }
    }
}
