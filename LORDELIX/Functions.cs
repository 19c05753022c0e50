using System;
using System.Collections;
using System.Data;
using Npgsql;

namespace LORDELIX
{
    /// <summary>
    /// Base of the data classes (LORDELIX.Classes, LORDELIX.CLS.Classes; 004's InputUtilities.Functions): runs SQL text
    /// on Conn, which the derived class sets from its Adapters. Empty SQL gives an empty table.
    /// </summary>
    public class Functions
    {
        public NpgsqlConnection Conn { get; set; }

        /// <summary>The rows of the query.</summary>
        public DataTable getTable(string sql)
        {
            DataTable dt = new DataTable();
            if (string.IsNullOrWhiteSpace(sql)) return dt;
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, Conn))
                da.Fill(dt);
            return dt;
        }

        /// <summary>The first row as column name → value; empty when there is no row.</summary>
        public Hashtable getOneRow(string sql)
        {
            Hashtable ht = new Hashtable();
            DataTable dt = getTable(sql);
            if (dt.Rows.Count > 0)
                foreach (DataColumn c in dt.Columns)
                    ht[c.ColumnName] = dt.Rows[0][c];
            return ht;
        }

        /// <summary>The first column of the first row; null when there is no row.</summary>
        public object getOneValue(string sql)
        {
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, Conn))
                return cmd.ExecuteScalar();
        }

        /// <summary>Writes one line of the user's log (current.nhatky) inside the caller's transaction.</summary>
        public void GhiNhatKy(string taikhoan, DateTime ngaygio, string tenmay, string tacvu, string noidung, string module, NpgsqlTransaction trans)
        {
            string sql = " INSERT INTO current.nhatky (taikhoan,ngaygio,tenmay,tacvu,noidung,module) "
                       + " VALUES (:taikhoan,:ngaygio,:tenmay,:tacvu,:noidung,:module) ";
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, trans.Connection, trans))
            {
                cmd.Parameters.AddWithValue("taikhoan", (object)taikhoan ?? DBNull.Value);
                cmd.Parameters.AddWithValue("ngaygio", ngaygio);
                cmd.Parameters.AddWithValue("tenmay", (object)tenmay ?? DBNull.Value);
                cmd.Parameters.AddWithValue("tacvu", (object)tacvu ?? DBNull.Value);
                cmd.Parameters.AddWithValue("noidung", (object)noidung ?? DBNull.Value);
                cmd.Parameters.AddWithValue("module", (object)module ?? DBNull.Value);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
