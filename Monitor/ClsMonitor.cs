using System;
using System.Data;
using Npgsql;

namespace Monitor
{
    /// <summary>The waiting lists shown on the rooms' screens (table current.monitor).</summary>
    public class ClsMonitor
    {
        public enum Module
        {
            PK_PK_BinhAn,
            PK_XN_BinhAn
        }

        /// <summary>
        /// Puts each patient of the list on the screen of the room under the module, in the list's columns;
        /// a patient already there keeps his row and state.
        /// </summary>
        public static void InsMonitor(string maphong, DataTable dt, Module module, NpgsqlConnection conn)
        {
            string cols = "maphong, module, trangthai", vals = ":maphong, :module, '0'";
            foreach (DataColumn c in dt.Columns)
            {
                if (c.ColumnName == "maphong") continue;
                cols += ", " + c.ColumnName;
                vals += ", :" + c.ColumnName;
            }
            string sql = "INSERT INTO current.monitor (" + cols + ") SELECT " + vals
                + " WHERE NOT EXISTS (SELECT 1 FROM current.monitor WHERE mabn = :mabn AND makb = :makb AND maphong = :maphong AND module = :module)";
            foreach (DataRow r in dt.Rows)
            {
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("maphong", maphong);
                    cmd.Parameters.AddWithValue("module", module.ToString());
                    foreach (DataColumn c in dt.Columns)
                        if (c.ColumnName != "maphong") cmd.Parameters.AddWithValue(c.ColumnName, r[c]);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
