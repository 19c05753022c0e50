/*
 * Makes sure the table named by ClsTableName.DmLoaiXN holds the row whose loaixn is nls, using the
 * connection copied from LibraryApp.ClsConnection.conn at construction. InsertNLS checks for that
 * row and inserts it only when it is missing, so a later call finds the row and inserts nothing.
 */
using System;
using System.Collections.Generic;
using Npgsql;
using LibraryApp;
using System.Data;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class LoaiXNAdapter : IAdapter
    {
        private NpgsqlConnection conn;
        private NpgsqlTransaction trans;

        public LoaiXNAdapter()
        {
            conn = LibraryApp.ClsConnection.conn;
        }

        public void Insert(Entity.IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Delete(Entity.IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(Entity.IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Entity.IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Entity.IEntity GetParentEntity(Entity.IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ICollection<Entity.IEntity> GetChildren(Entity.IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The check and the insert share one serializable transaction. It is begun before the try
        /// block, committed after the optional insert, and disposed in finally.
        /// </summary>
        public void InsertNLS()
        {
            string sql = " SELECT EXISTS" +
                            "   (" +
                            "       SELECT *" +
                            "       FROM " + ClsTableName.DmLoaiXN + "" +
                            "      WHERE loaixn = 'nls'" +
                            "   ) ";

            // The code, the description and an empty stt are all fixed literals, so the row this
            // method writes never varies.
            string sqlInsert = " INSERT INTO " + ClsTableName.DmLoaiXN + " (loaixn,diengiai,stt)" +
                            "  VALUES ('nls','Xuất CLS trả',''); ";

            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            try
            {
                // EXISTS returns a boolean, which ToString renders as "True" or "False" and
                // bool.Parse reads back. A null scalar becomes an empty string, which bool.Parse
                // rejects with a FormatException.
                bool result = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sql)?.ToString() ?? "");

                if (!result)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlInsert);
                }

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }
    }
}
