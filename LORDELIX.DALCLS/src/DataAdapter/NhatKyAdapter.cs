/*
 * Appends rows to the current.nhatky table through Npgsql, with ngaygio set by the database's
 * LOCALTIMESTAMP rather than by a passed value. Both Insert overloads build the same
 * named-parameter SQL and pass it to NpgsqlHelper.ExecuteNonQuery. The first overload runs in its
 * own serializable transaction on the shared ClsConnection.conn. The second overload runs inside
 * the caller's transaction.
 */
using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    public  class NhatKyAdapter
    {
        /// <summary>
        /// Set from ClsConnection.conn, so every adapter shares that connection, and it must
        /// already be open before BeginTransaction.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Instance state, overwritten by each call of the first Insert overload.
        /// </summary>
        NpgsqlTransaction trans;

        public NhatKyAdapter()
        {
            conn = ClsConnection.conn;
        }
           public void Insert(string taikhoan, string tenmay, string hostip, string tacvu, string bangdl, string hoadon, string maloi, string tenloi, string module, string noidung)
        {
            string sql = " INSERT INTO current.nhatky " +
                         " (taikhoan,ngaygio,tenmay,hostip,tacvu,bangdl,hoadon,maloi,tenloi,module,noidung) " +
                         " VALUES (:taikhoan,LOCALTIMESTAMP,:tenmay,:hostip,:tacvu,:bangdl,:hoadon,:maloi,:tenloi,:module,:noidung) ";

            try
            {
                // Serializable isolation covers only this single insert.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // Each row pairs a name that matches a :name placeholder in sql with its value.
                object[,] param = {
                                     { "taikhoan", taikhoan },
                                     { "tenmay", tenmay },
                                     { "hostip", hostip },
                                     { "tacvu", tacvu },
                                     { "bangdl", bangdl },
                                     { "hoadon", hoadon },
                                     { "maloi", maloi },
                                     { "tenloi", tenloi },
                                     { "module", module },
                                     { "noidung", noidung }
                                };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // A database error undoes the insert, and then the exception is rethrown to the
                // caller.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Runs after either the commit or the rollback.
                trans.Dispose();
            }
        }

        /// <summary>
        /// Lets the log row commit or roll back together with the caller's other work in that
        /// transaction.
        /// </summary>
        public void Insert(string taikhoan, string tenmay, string hostip, string tacvu, string bangdl, string hoadon, string maloi, string tenloi, string module, string noidung,
            NpgsqlTransaction transaction)
        {
            string sql = " INSERT INTO current.nhatky " +
                         " (taikhoan,ngaygio,tenmay,hostip,tacvu,bangdl,hoadon,maloi,tenloi,module,noidung) " +
                         " VALUES (:taikhoan,LOCALTIMESTAMP,:tenmay,:hostip,:tacvu,:bangdl,:hoadon,:maloi,:tenloi,:module,:noidung) ";
            object[,] param = {
                                     { "taikhoan", taikhoan },
                                     { "tenmay", tenmay },
                                     { "hostip", hostip },
                                     { "tacvu", tacvu },
                                     { "bangdl", bangdl },
                                     { "hoadon", hoadon },
                                     { "maloi", maloi },
                                     { "tenloi", tenloi },
                                     { "module", module },
                                     { "noidung", noidung }
                                };
            // This overload does not commit, so the row persists only if the caller commits the
            // transaction.
            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }
    }
}
