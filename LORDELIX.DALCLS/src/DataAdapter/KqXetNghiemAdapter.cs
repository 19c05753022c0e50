/*
 * Reads a visit's lab results and deletes the results of chosen tests inside a transaction the
 * caller owns. Rows are matched by makb and the exact ngaykcb value.
 */
using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>Lab results of a visit as kept in kqxetnghiem (makb, ngaykcb, macls).</summary>
    public class KqXetNghiemAdapter
    {
        private NpgsqlConnection conn;

        public KqXetNghiemAdapter()
        {
            conn = ClsConnection.conn;
        }

        /// <summary>Inside the caller's transaction, removes the visit's results of the tests listed in dtDichVu.</summary>
        public void Delete(NpgsqlTransaction trans, string makb, DateTime ngaykcb, DataTable dtDichVu)
        {
            string sql = " DELETE FROM " + ClsTableName.KqXetNghiem + " WHERE makb = :makb AND ngaykcb = :ngaykcb AND macls = :macls ";
            // Runs one DELETE per row of dtDichVu on trans. An empty table deletes nothing. A null
            // macls becomes "" and matches only rows with an empty macls. Nothing is committed
            // here.
            foreach (DataRow dr in dtDichVu.Rows)
            {
                object[,] param = { { "makb", makb }, { "ngaykcb", ngaykcb }, { "macls", dr["macls"] + "" } };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
        }

        public DataTable GetData(string makb, DateTime ngaykcb)
        {
            // ngaykcb is compared exactly, time included. This read uses conn, not a transaction.
            string sql = " SELECT * FROM " + ClsTableName.KqXetNghiem + " WHERE makb = :makb AND ngaykcb = :ngaykcb ORDER BY macls ";
            object[,] param = { { "makb", makb }, { "ngaykcb", ngaykcb } };
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }
    }
}
