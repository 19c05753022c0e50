/*
 * Reads the table named by ClsTableName.DmLoaiPT, filtered on its loai column, through GetDataBy.
 * The connection is copied from LibraryApp.ClsConnection.conn when the adapter is constructed, so
 * reassigning that static afterwards does not affect an existing adapter.
 */
using System;
using System.Collections.Generic;
using Npgsql;
using System.Data;
using LORDELIX.DALCLS.Entity;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class LoaiPTAdapter : IAdapter
    {
        private NpgsqlConnection conn;
        private DataTable dt;

        public LoaiPTAdapter()
        {
            conn = LibraryApp.ClsConnection.conn;
        }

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
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// The filter is converted to a string for the :loai parameter, so a value of 2 is sent as
        /// "2" and a null filter is sent as an empty string. Rows come back ordered by maloai, and
        /// no transaction is opened.
        /// </summary>
        public DataTable GetDataBy(object filter)
        {
            dt = new DataTable();
            string sql = " SELECT *" +
                        "  FROM " + ClsTableName.DmLoaiPT + "" +
                        " WHERE loai = :loai"+
                        "  ORDER BY maloai ";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("loai", filter != null ? filter.ToString() : ""));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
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
    }
}
