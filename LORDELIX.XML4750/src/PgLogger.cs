/*
 * Writes exception details to the current.codelog table, creating the table and any missing
 * columns on first use. ToPGSQL ignores every failure during setup and logging and returns the
 * exception it received, so callers can log and rethrow in one expression.
 */
using OTH.ClsPostgres;
using OTH.Common;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace LORDELIX.XML4750
{
    public static class PgLogger
    {
        /// <summary>
        /// The check queries and the insert use this name, but the CREATE and ALTER statements
        /// spell out current.codelog, so a rename has to change both.
        /// </summary>
        static string SchemaTable = "current.codelog";

        private static string Sql(string value) => value?.Replace("'", "''");

        internal static System.Exception ToPGSQL(System.Exception ex)
        {
            try
            {
                // If setup fails here, HasCheckPG stays false and the next call tries the setup
                // again.
                CheckPG();
            }
            catch { }
            try
            {
                // The id names the executable, machine and IP of the reporting process. It
                // identifies the source, not a single row.
                var asmname = ClsAppRun.nameExeRunning + "." + ClsAppRun.machineName + "." + ClsAppRun.LocalIP;
                string message = ex.Message;
                string strTrace = "";
                try
                {
                    // Each value is read inside its own try, so one failure only leaves that field
                    // empty.
                    strTrace = ex.StackTrace;
                }
                catch { }
                var executingassembly = "";
                try
                {
                    executingassembly = Assembly.GetExecutingAssembly().FullName;
                }
                catch { }
                var callingassembly = "";
                try
                {
                    callingassembly = Assembly.GetCallingAssembly().FullName;
                }
                catch { }
                var entryassembly = "";
                try
                {
                    entryassembly = Assembly.GetEntryAssembly().FullName;
                }
                catch { }
               
                string sql = "";
                sql += $" INSERT INTO {SchemaTable} ";
                sql += $" (id, error_message, stack_trace, executingassembly, callingassembly, entryassembly) ";
                sql += $" VALUES  ";
                // created_at is left out so that its column default fills it.
                sql += $" ('{Sql(asmname)}', '{Sql(message)}', '{Sql(strTrace)}','{Sql(executingassembly)}','{Sql(callingassembly)}', '{Sql(entryassembly)}')";
                CmdPgSQL.ExecuteSQL(sql);
            }
            catch { }
            return ex;
        }
        /// <summary>
        /// Set only after every check has run without error, so the schema is checked once per
        /// process.
        /// </summary>
        private static bool HasCheckPG { get; set; } = false;

        private static void CheckPG()
        {
            if (HasCheckPG) return;

            // Each key is a query that returns a row when the object exists. Its value is the DDL
            // to run when that query returns nothing. The table check is added first so the table
            // exists before the columns are added.
            var Sqls = new Dictionary<string, string>();
            Sqls.Add(SQLCheckTable(), "CREATE TABLE current.codelog(id VARCHAR(200)) WITH(oids = false);");
            Sqls.Add(SQLCheckColumn("created_at"), "ALTER TABLE current.codelog ADD COLUMN created_at TIMESTAMP WITHOUT TIME ZONE DEFAULT CURRENT_TIMESTAMP;");
            Sqls.Add(SQLCheckColumn("error_message"), "ALTER TABLE current.codelog ADD COLUMN error_message TEXT;");
            Sqls.Add(SQLCheckColumn("stack_trace"), "ALTER TABLE current.codelog ADD COLUMN stack_trace TEXT;");
            Sqls.Add(SQLCheckColumn("executingassembly"), "ALTER TABLE current.codelog ADD COLUMN executingassembly VARCHAR (100);");
            Sqls.Add(SQLCheckColumn("callingassembly"), "ALTER TABLE current.codelog ADD COLUMN callingassembly VARCHAR (100);");
            Sqls.Add(SQLCheckColumn("entryassembly"), "ALTER TABLE current.codelog ADD COLUMN entryassembly VARCHAR (100);");
            foreach (var item in Sqls)
            {
                // An empty result means the table or column is missing.
                if (CmdPgSQL.GetString(item.Key).IsEmpty())
                    CmdPgSQL.ExecuteSQL(item.Value);
            }

            HasCheckPG = true;
        }

        /// <summary>
        /// Matches schema.table, built by joining the two names with a dot, against SchemaTable.
        /// column_name is written into the query as given.
        /// </summary>
        private static string SQLCheckColumn(string column_name)
         => @"SELECT column_name "
           + $" FROM information_schema.columns "
           + $" WHERE table_schema ||'.'||table_name = '{SchemaTable}' AND column_name = '{column_name}'; ";

        private static string SQLCheckTable()
            => $"SELECT tablename FROM pg_tables WHERE schemaname ||'.'||tablename = '{SchemaTable}'; ";
    }
}
