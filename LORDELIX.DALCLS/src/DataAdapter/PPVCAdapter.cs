/*
 * Implements IAdapter as a read-only lookup: GetData returns every row of the table named by
 * ClsTableName.DmPPVC, sorted by mappvc, over the connection taken from ClsConnection.conn, and
 * all other members throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LibraryApp;
using Npgsql;


namespace LORDELIX.DALCLS.DataAdapter
{
    public class PPVCAdapter:IAdapter 
    {
        /// <summary>
        /// Assigned once in the constructor from ClsConnection.conn, so queries run on that shared
        /// connection and no connection is opened here.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Replaced on each GetData call, so a table returned earlier is never changed by a later
        /// call.
        /// </summary>
        private DataTable dt;
        public PPVCAdapter()
        {
            this.conn = ClsConnection.conn;
        }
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
            string sql = " SELECT *  FROM " + ClsTableName.DmPPVC
                         + " ORDER BY mappvc ";

            // Only NpgsqlException is caught and it is rethrown, so a failed query reaches the
            // caller instead of returning this empty table.
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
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
