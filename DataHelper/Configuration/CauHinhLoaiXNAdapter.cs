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

        /// <summary>The test types of the laboratory (dmloaicls, kho XN), chon = this workstation does them.</summary>
        public DataTable GetData(string tenmay)
        {
            return LibraryApp.NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,
                " SELECT CASE WHEN cauhinh.maloai IS NULL THEN false ELSE true END AS chon, loaicls.maloai, loaicls.tenloai " +
                " FROM current.dmloaicls loaicls " +
                "      LEFT JOIN (SELECT DISTINCT maloai FROM current.cauhinhloaixn WHERE tenmay = :tenmay) cauhinh ON loaicls.maloai = cauhinh.maloai " +
                " WHERE loaicls.kho = 'XN' ORDER BY loaicls.stt ",
                new NpgsqlParameter("tenmay", tenmay ?? ""));
        }

        /// <summary>Replaces the test types of workstation tenmay by the rows of dt (maloai, chon) that are chosen.</summary>
        public void Update(string tenmay, DataTable dt)
        {
            NpgsqlTransaction trans = conn.BeginTransaction();
            try
            {
                LibraryApp.NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, " DELETE FROM current.cauhinhloaixn WHERE tenmay = :tenmay ",
                    new NpgsqlParameter("tenmay", tenmay ?? ""));
                foreach (DataRow dr in dt.Rows)
                    if (dr.RowState != DataRowState.Deleted && Convert.ToBoolean(dr["chon"]))
                        LibraryApp.NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, " INSERT INTO current.cauhinhloaixn (tenmay, maloai) VALUES (:tenmay, :maloai) ",
                            new NpgsqlParameter("tenmay", tenmay ?? ""), new NpgsqlParameter("maloai", dr["maloai"] + ""));
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                trans.Dispose();
            }
        }
    }
}
