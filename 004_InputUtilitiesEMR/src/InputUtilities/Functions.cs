using System.Collections;
using System.Data;
using Npgsql;

namespace InputUtilities
{
    /// <summary>
    /// Base of the query classes (EMR.Classes.Adapters, Adapter130): runs SQL text on Conn and hands back
    /// a table, the first row (column name to value; empty when there is no row) or the first value (null
    /// when there is no row). Empty SQL gives an empty table.
    /// </summary>
    public class Functions
    {
        public NpgsqlConnection Conn { get; set; }

        public DataTable getTable(string sql)
        {
            DataTable dt = new DataTable();
            if (string.IsNullOrWhiteSpace(sql)) return dt;
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, Conn))
                da.Fill(dt);
            return dt;
        }

        public Hashtable getOneRow(string sql)
        {
            Hashtable ret = new Hashtable();
            DataTable dt = getTable(sql);
            if (dt.Rows.Count > 0)
                foreach (DataColumn col in dt.Columns)
                    ret[col.ColumnName] = dt.Rows[0][col];
            return ret;
        }

        public object getOneValue(string sql)
        {
            DataTable dt = getTable(sql);
            return dt.Rows.Count > 0 && dt.Columns.Count > 0 ? dt.Rows[0][0] : null;
        }
    }
}
