/*
 * Returns every row of the DmLoaiKhoQL table ordered by kho, using the static connection held by
 * ClsConnection. GetData reads ClsConnection.conn again on each call, so it always runs on
 * whatever connection is current at that moment.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Npgsql;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class DmLoaiKhoQLAdapter : IAdapter
    {
        NpgsqlConnection conn = null;
        /// <summary>
        /// Each GetData call replaces this field with a new table and returns that table.
        /// </summary>
        DataTable dtKhoQL;

        #region Constructors
        public DmLoaiKhoQLAdapter()
        {
            conn = ClsConnection.conn;
        }
        #endregion

        #region IAdapter Members

        public void Insert(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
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
            dtKhoQL = new DataTable();
            try
            {
                // Reading ClsConnection.conn again here means a connection replaced after
                // construction is still the one used.
                conn = ClsConnection.conn;
                string cmdText = " SELECT " +
                                 " *" +
                                 " FROM " + ClsTableName.DmLoaiKhoQL +
                                 " ORDER BY kho ASC ";
                // Npgsql errors from this query are rethrown to the caller.
                dtKhoQL = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dtKhoQL;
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
