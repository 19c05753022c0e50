/*
 * Removes biopsy requests together with an audit log entry, reads the biopsy catalogue, and looks
 * up who ordered a request. Delete opens its own transaction on the shared ClsConnection
 * connection and writes the NhatKyAdapter log row through it.
 */
using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>Biopsy requests (pssinhthiet) and the biopsy catalogue (dmsinhthiet).</summary>
    public class SinhThietAdapter
    {
        private NpgsqlConnection conn;
        /// <summary>
        /// trans is held on the instance from BeginTransaction until Dispose in Delete's finally
        /// block.
        /// </summary>
        private NpgsqlTransaction trans;
        private string mabvbh;
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        public SinhThietAdapter(string mabvbh)
        {
            this.mabvbh = mabvbh;
            conn = ClsConnection.conn;
        }

        /// <summary>Deletes the biopsy request and logs who did it, in one transaction.</summary>
        public void Delete(string mabn, string makb, string macls, string manv, string tenmay, string module, DateTime ngaykcb)
        {
            string sql = " DELETE FROM " + ClsTableName.PsSinhThiet + " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";
            object[,] param = { { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "ngaykcb", ngaykcb } };
            try
            {
                // Serializable isolation; the delete and the log insert then commit together or
                // not at all.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                // The log row goes through the same trans, so it rolls back with the delete. Its
                // text records the patient, visit, test and the date as dd/MM/yyyy HH:mm:ss.
                objNhatKyAdapter.Insert(manv, tenmay, "", "Xóa sinh thiết", "pssinhthiet", "", "", "", module,
                    "Mã BN: " + mabn + "; Mã KB: " + makb + "; Mã CLS: " + macls + "; Ngày: " + ngaykcb.ToString("dd/MM/yyyy HH:mm:ss"), trans);
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Only NpgsqlException rolls back and is rethrown here. Any exception still
                // reaches finally, which disposes the transaction.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        public DataTable GetData()
        {
            string sql = " SELECT * FROM " + ClsTableName.DmSinhThiet + " ORDER BY mast ";
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
        }

        /// <summary>The doctor who ordered the biopsy; "" when there is no such request.</summary>
        public string GetMaNV(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            string sql = " SELECT manvchidinh FROM " + ClsTableName.PsSinhThiet + " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";
            object[,] param = { { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "ngaykcb", ngaykcb } };
            // Returns "" both when no request matches and when manvchidinh is null.
            return NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "";
        }
    }
}
