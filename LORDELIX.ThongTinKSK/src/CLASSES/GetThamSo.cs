/*
 * Fetches a value from the current.system table through a caller-supplied Npgsql connection:
 * ThamSo filters on tents, and getHashtable turns the first result row into a Hashtable keyed by
 * column name.
 */
using Npgsql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace LORDELIX.ThongTinKSK.CLASSES
{
    class GetThamSo
    {
        private NpgsqlConnection conn;
        public GetThamSo(NpgsqlConnection conn)
        {
            this.conn = conn;
        }
        /// <summary>
        /// A null name is sent as an empty string. When no row matches, the Hashtable has no
        /// "giatri" key, so the indexer yields null and "" is returned.
        /// </summary>
        public string ThamSo(string ten)
        {
            string sql = "SELECT giatri FROM current.system WHERE tents = @ten";
            var ht = getHashtable(sql, new NpgsqlParameter("@ten", ten ?? ""));
            return (ht["giatri"] ?? "").ToString();
        }
        public Hashtable getHashtable(string SQL)
        {
            return getHashtable(SQL, new NpgsqlParameter[0]);
        }
        /// <summary>
        /// Only row zero is copied, one entry per column, and any further rows are ignored. With no
        /// rows the loop condition fails at once, so an empty Hashtable is returned.
        /// </summary>
        private Hashtable getHashtable(string SQL, params NpgsqlParameter[] parameters)
        {
            Hashtable data = new Hashtable();
            try
            {
                NpgsqlCommand cmd = new NpgsqlCommand(SQL, conn);
                cmd.Parameters.AddRange(parameters);
                NpgsqlDataAdapter da = new NpgsqlDataAdapter();
                da.SelectCommand = cmd;
                DataTable dt_Hashtable = new DataTable();
                da.Fill(dt_Hashtable);
                for (int i = 0; i < dt_Hashtable.Columns.Count && dt_Hashtable.Rows.Count > 0; i++)
                {
                    if (dt_Hashtable.Rows.Count > 0)
                    {
                        data.Add(dt_Hashtable.Columns[i].ColumnName, dt_Hashtable.Rows[0][i]);
                    }
                    else
                        data.Add(dt_Hashtable.Columns[i].ColumnName, "");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;

        }
    }
}
