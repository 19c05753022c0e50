using System;
using System.Data;
using Npgsql;

namespace DataHelper.Books
{
    /// <summary>The book of sample numbers sent to the cobas analyser (pssoidcobas): a sample's soid and its idcobas.</summary>
    public class SoCobasAdapter
    {
        private NpgsqlConnection conn;
        private string mabvbh;

        public SoCobasAdapter(string mabvbh)
        {
            this.mabvbh = mabvbh;
            conn = LibraryApp.ClsConnection.conn;
        }

        /// <summary>Creates the table when it is missing; with taoLai the existing table is dropped and made anew.</summary>
        public void CreateTable(bool taoLai)
        {
            string sql = (taoLai ? " DROP TABLE IF EXISTS current.pssoidcobas; " : "") +
                         " CREATE TABLE IF NOT EXISTS current.pssoidcobas ( " +
                         "     mabn VARCHAR(20), makb VARCHAR(20), ngaykcb TIMESTAMP, soid VARCHAR(10), idcobas VARCHAR(10) ) ";
            LibraryApp.NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
        }
    }
}
