/*
 * Inserts one row into the DmKhoQL table from a DmKhoQL entity. The entity's SetParameter output
 * is bound to the :khoql, :diengiai and :kho placeholders. The insert runs in a serializable
 * transaction on the shared ClsConnection connection. It commits on success, and on an Npgsql
 * error it rolls back and rethrows.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Npgsql;
using LibraryApp;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class DmKhoQLAdapter :IAdapter
    {
        NpgsqlConnection conn = null;
        /// <summary>
        /// Insert sets this field for each call and disposes it in the finally block.
        /// </summary>
        NpgsqlTransaction trans = null;
        /// <summary>
        /// Insert overwrites this field with the entity it receives, so after a call it refers to
        /// the last inserted entity.
        /// </summary>
        LORDELIX.DALCLS.Entity.DmKhoQL khoql = new DmKhoQL();

        #region Constructors
        public DmKhoQLAdapter()
        {
            conn = ClsConnection.conn;          
        }
        #endregion

        #region IAdapter Members

        public void Insert(IEntity entity)
        {
            string strQuery = " INSERT INTO " + ClsTableName.DmKhoQL +
                              " (khoql,diengiai,kho) VALUES (:khoql,:diengiai,:kho) ";
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                // The caller must pass a DmKhoQL, because the cast throws for any other IEntity.
                khoql = (DmKhoQL)entity;

                // The parameter names from SetParameter have to match khoql, diengiai and kho in
                // strQuery.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strQuery, CreateParameters.ParamArray(khoql.SetParameter()));

                trans.Commit();

            }
            catch (NpgsqlException e)
            {
                trans.Rollback();
                throw e;
            }
            finally
            {
                trans.Dispose();
            }

        }

        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(IEntity entity)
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

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");

        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");

        }

        #endregion
    }
}
