using System;
using System.Data;
using Npgsql;

namespace DataHelper.Configuration
{
    /// <summary>The test types each workstation works on (cauhinhloaixn: tenmay, maloai).</summary>
    public class CauHinhLoaiXNAdapter
    {
        private NpgsqlConnection conn;

        public CauHinhLoaiXNAdapter()
        {
            conn = LibraryApp.ClsConnection.conn;
        }

        /// <summary>Creates the table when it is missing; with taoLai the existing table is dropped and made anew.</summary>
        public void CreateTable(bool taoLai)
        {
            string sql = (taoLai ? " DROP TABLE IF EXISTS current.cauhinhloaixn; " : "") +
                         " CREATE TABLE IF NOT EXISTS current.cauhinhloaixn ( tenmay VARCHAR(50), maloai VARCHAR(20) ) ";
            LibraryApp.NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
        }
    }
}
