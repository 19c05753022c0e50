using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>Sample-volume conversions (quidoimau): how many test units one stock unit of a reagent holds.</summary>
    public class QuiDoiMauAdapter
    {
        private NpgsqlConnection conn;

        public QuiDoiMauAdapter()
        {
            conn = ClsConnection.conn;
        }

        public DataTable GetData()
        {
            string sql = " SELECT * FROM " + ClsTableName.QuiDoiMau + " ORDER BY mahh ";
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
        }

        /// <summary>The units one stock unit of mahh holds; 1 when the reagent has no conversion.</summary>
        public decimal GetDungLuong(string mahh)
        {
            string sql = " SELECT dungluong FROM " + ClsTableName.QuiDoiMau + " WHERE mahh = :mahh ";
            object scalar = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("mahh", mahh ?? ""));
            decimal dungluong = scalar == null || scalar == DBNull.Value ? 0 : Convert.ToDecimal(scalar);
            return dungluong == 0 ? 1 : dungluong;
        }
    }
}
