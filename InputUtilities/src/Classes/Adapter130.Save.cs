/*
 * The ten bangN wrappers pass only the table name and the rows on to saveBang, which does all the
 * work on Conn inside ptrans. saveBang first clears old rows for each ma_lk, then builds one
 * INSERT from the DataTable's column names. It runs that INSERT once per row, typing each
 * parameter through DbTypeOf. Nothing is committed or rolled back here: a failing statement throws
 * to the caller, whose transaction decides.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;

namespace InputUtilities.EMR.Classes
{
    /// <summary>
    /// Second piece of Adapter130: the writers insertBang1..12 call. Each puts the rows it is handed (the
    /// columns getBangN returns) into its XML 130 table xml130.bangN, in the caller's transaction, after
    /// removing the rows already there under the same linking key ma_lk.
    /// </summary>
    public partial class Adapter130
    {
        private void bang1Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang1", data, ptrans); }
        private void bang2Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang2", data, ptrans); }
        private void bang3Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang3", data, ptrans); }
        private void bang4Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang4", data, ptrans); }
        private void bang5Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang5", data, ptrans); }
        private void bang7Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang7", data, ptrans); }
        private void bang8Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang8", data, ptrans); }
        private void bang9Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang9", data, ptrans); }
        private void bang11Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang11", data, ptrans); }
        private void bang12Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans) { saveBang("xml130.bang12", data, ptrans); }

        private void saveBang(string tableName, DataTable data, NpgsqlTransaction ptrans)
        {
            // Distinct non-null string keys: rows with A, A and B give one delete for A and one
            // for B. A DBNull ma_lk becomes null through the as-cast and is skipped.
            foreach (string ma_lk in data.Rows.Cast<DataRow>().Select(r => r["ma_lk"] as string).Where(k => k != null).Distinct())
            {
                // Keys that checkExist does not report are not deleted.
                if (!checkExist(ma_lk, tableName)) continue;
                using (NpgsqlCommand del = new NpgsqlCommand("DELETE FROM " + tableName + " WHERE ma_lk = :ma_lk", Conn, ptrans))
                {
                    del.Parameters.AddWithValue("ma_lk", ma_lk);
                    del.ExecuteNonQuery();
                }
            }
            // Column names go into the SQL unquoted, so they must match the xml130 column names
            // exactly.
            List<string> cols = data.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            // For example, columns ma_lk and stt give INSERT INTO xml130.bang1 (ma_lk, stt) VALUES
            // (:p0, :p1).
            string sql = "INSERT INTO " + tableName + " (" + string.Join(", ", cols) + ") VALUES (" + string.Join(", ", cols.Select((c, i) => ":p" + i)) + ")";
            foreach (DataRow row in data.Rows)
                using (NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn, ptrans))
                {
                    for (int i = 0; i < cols.Count; i++)
                        cmd.Parameters.Add(new NpgsqlParameter("p" + i, row[i]) { DbType = DbTypeOf(data.Columns[i].DataType) });
                    cmd.ExecuteNonQuery();
                }
        }

        /// <summary>
        /// Only int, long, decimal and DateTime get their own DbType; any other column type, such
        /// as double or bool, is sent as String.
        /// </summary>
        private static DbType DbTypeOf(Type t)
        {
            if (t == typeof(int)) return DbType.Int32;
            if (t == typeof(long)) return DbType.Int64;
            if (t == typeof(decimal)) return DbType.Decimal;
            if (t == typeof(DateTime)) return DbType.DateTime;
            return DbType.String;
        }
    }
}
