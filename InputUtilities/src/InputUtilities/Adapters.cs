using System.Collections;
using Npgsql;

namespace InputUtilities
{
    /// <summary>
    /// The library's hold on the database: the program's shared connection (LibraryApp.ClsConnection,
    /// opened from the settings) and the lookup of one row of a table by a key column.
    /// </summary>
    public class Adapters : Functions
    {
        public Adapters()
        {
            Conn = LibraryApp.ClsConnection.conn;
        }

        /// <summary>The row of <paramref name="table"/> whose <paramref name="keyColumn"/> equals <paramref name="value"/>, e.g. getName(clsTables.system, "tenbv", "tents")["giatri"].</summary>
        public Hashtable getName(string table, string value, string keyColumn)
        {
            Hashtable ret = new Hashtable();
            using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT * FROM " + table + " WHERE " + keyColumn + " = :value LIMIT 1", Conn))
            {
                cmd.Parameters.AddWithValue("value", (object)value ?? System.DBNull.Value);
                using (NpgsqlDataReader rd = cmd.ExecuteReader())
                    if (rd.Read())
                        for (int i = 0; i < rd.FieldCount; i++)
                            ret[rd.GetName(i)] = rd.GetValue(i);
            }
            return ret;
        }
    }
}
