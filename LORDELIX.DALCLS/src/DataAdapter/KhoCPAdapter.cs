using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>Issuing stores (dmkhocp): each store's pharmacy group and parent store.</summary>
    public class KhoCPAdapter
    {
        private NpgsqlConnection conn;

        public KhoCPAdapter()
        {
            conn = ClsConnection.conn;
        }

        /// <summary>The pharmacy group (khoaduoc) of store makho; 0 when it has none.</summary>
        public int GetKhoaDuoc(string makho)
        {
            string sql = " SELECT COALESCE(khoaduoc,0) FROM " + ClsTableName.DmKhoCP + " WHERE khocp = :makho ";
            object khoaduoc = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("makho", makho ?? ""));
            return khoaduoc == null || khoaduoc == DBNull.Value ? 0 : Convert.ToInt32(khoaduoc);
        }

        /// <summary>The parent stores of the group's stores, as a quoted list for an SQL IN (...); "" when there are none.</summary>
        public string GetArrayKhoCPCha(int khoaduoc)
        {
            string sql = " SELECT DISTINCT khocpc FROM " + ClsTableName.DmKhoCP + " WHERE COALESCE(khoaduoc,0) = :khoaduoc AND COALESCE(khocpc,'') != '' ORDER BY khocpc ";
            DataTable dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("khoaduoc", khoaduoc));
            string result = "";
            foreach (DataRow dr in dt.Rows)
                result += (result == "" ? "" : ",") + "'" + (dr["khocpc"] + "").Replace("'", "''") + "'";
            return result;
        }
    }
}
