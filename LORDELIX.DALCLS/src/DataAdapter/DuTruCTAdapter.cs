using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>Requisition lines (dutruct); they are written by DuTruAdapter.</summary>
    public class DuTruCTAdapter
    {
        private NpgsqlConnection conn;

        public DuTruCTAdapter()
        {
            conn = ClsConnection.conn;
        }

        /// <summary>The live lines of requisition filter (sohd) of the given kind and month, with the item names.</summary>
        public DataTable GetDataBy(object filter, string loaidt, string thangkt, string namkt)
        {
            string sql = " SELECT ct.*, thuoc.tenhh, thuoc.dvt " +
                         " FROM " + ClsTableName.DuTruCT + " ct LEFT JOIN current.dmthuoc thuoc ON ct.mahh = thuoc.mahh " +
                         " WHERE ct.sohd = :sohd AND COALESCE(ct.xoa,0) = 0 AND ct.loaidt = :loaidt AND ct.thangkt = :thangkt AND ct.namkt = :namkt " +
                         " ORDER BY ct.mahh ";
            object[,] param = { { "sohd", filter + "" }, { "loaidt", loaidt + "" }, { "thangkt", thangkt }, { "namkt", namkt } };
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }
    }
}
