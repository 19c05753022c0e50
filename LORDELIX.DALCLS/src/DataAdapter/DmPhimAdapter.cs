/*
 * Maintains the DmPhim lookup table of maphim and tenphim pairs over the connection read from
 * ClsConnection.conn. Each write, whether given a DmPhim entity or plain strings, opens a
 * serializable transaction in the trans field and runs one statement. It then commits, rolling
 * back first on an NpgsqlException, and disposes the transaction. Reads return DataTables: either
 * the whole table or the rows whose maphim matches a string ignoring case. Delete and Delete2 also
 * ignore case, while both Update overloads need an exact maphim match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using LORDELIX.DALCLS.Entity;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class DmPhimAdapter : IAdapter
    {
        #region IAdapter Members
        /// <summary>
        /// Current write transaction; each write method replaces it and disposes it on exit.
        /// </summary>
        private NpgsqlTransaction trans;
        private NpgsqlConnection conn;
        /// <summary>
        /// Holds the table last returned by GetData or GetDataBy; each call assigns a new one.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Entity last handled by an IEntity overload; it stays set after the call returns.
        /// </summary>
        DmPhim dmphim;
        public DmPhimAdapter()
        {
            conn = ClsConnection.conn;
        }
        public void Insert(IEntity entity)
        {
           
            // The transaction is opened before the try, so the finally block always has a
            // transaction to dispose.
            this.trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                // An entity that is not a DmPhim throws InvalidCastException here. That is not an
                // NpgsqlException, so the catch is skipped and the finally block disposes the
                // uncommitted transaction without committing it.
                dmphim = (DmPhim)entity;

                string sqlComm = " INSERT INTO " + ClsTableName.DmPhim +
                              "(maphim, tenphim)" +
                              "  VALUES(:maphim, :tenphim)";   
                // ENTITY

                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, 
                    sqlComm, CreateParameters.ParamArray(dmphim.SetParameter()));

                this.trans.Commit(); // Dong y thao
            }
            catch (NpgsqlException ex)
            {
                this.trans.Rollback();
                throw (ex);
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        public void Insert(string maphim, string tenphim)
        {

            try
            {
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable);
               
                // Same insert as the entity overload, with values bound from the two arguments. A
                // rejected row, such as a duplicate under a unique constraint, surfaces as an
                // NpgsqlException that is rolled back and rethrown.
                object[,] array = new object[,]{{"maphim", maphim },
                    {"tenphim", tenphim }};

                string sqlComm = " INSERT INTO " + ClsTableName.DmPhim +
                                 "(maphim, tenphim)" +
                                 "  VALUES(:maphim, :tenphim)";
                // ENTITY

                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text,
                    sqlComm, CreateParameters.ParamArray(array));

                this.trans.Commit(); // Dong y thao
            }
            catch (NpgsqlException ex)
            {
                this.trans.Rollback();
                throw ex;
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        public void Delete(IEntity entity)
        {
            
            try
            {
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable);
                dmphim = (DmPhim)entity;

                // LOWER on both sides removes every row whose maphim equals the entity's ignoring
                // case, so "ab" also deletes a row stored as "AB".
                string sqlComm = "DELETE FROM " + ClsTableName.DmPhim +
                                  " WHERE "
                                + " "
                                + " LOWER(maphim) = LOWER(:maphim)";

                // Only the entity's Maphim is used; tenphim plays no part in a delete.
                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlComm,                   
                    new NpgsqlParameter("maphim", dmphim.Maphim));
                this.trans.Commit(); // Dong y thao tac
            }
            catch (NpgsqlException ex)
            {
                this.trans.Rollback();
                throw (ex);
            }
            finally
            {
                this.trans.Dispose();
            }
        }
        public void Delete2(string maphim)
        {

            try
            {
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Same case-insensitive delete as Delete, keyed by the maphim string instead of an
                // entity.
                string sqlComm = "DELETE FROM " + ClsTableName.DmPhim +
                                  " WHERE "
                                + " "
                                + " LOWER(maphim) = LOWER(:maphim)";

                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlComm,
                    new NpgsqlParameter("maphim", maphim));
                this.trans.Commit(); // Dong y thao tac
            }
            catch (NpgsqlException ex)
            {
                this.trans.Rollback();
                throw (ex);
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        public void Update(IEntity entity)
        {
            try
            {
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable);
                dmphim = (DmPhim)entity;

                // Unlike Delete, this WHERE compares maphim exactly, so "ab" does not update a row
                // stored as "AB". A key that matches nothing changes nothing and raises no error.
                string sqlComm = " UPDATE " + ClsTableName.DmPhim + " SET" +
                                       " tenphim=:tenphim " +

                                       " WHERE maphim = :maphim ";

                // ENTITY

                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlComm,
                     CreateParameters.ParamArray(dmphim.SetParameter()));

                this.trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                this.trans.Rollback();
                throw (ex);
            }
            finally
            {
                this.trans.Dispose();
            }

        }

        public void Update(string maphim, string tenphim)
        {
            try
            {
                this.trans = conn.BeginTransaction(IsolationLevel.Serializable);
                
                // Binds maphim and tenphim straight from the arguments instead of through
                // SetParameter.
                object[,] array = new object[,]{{"maphim", maphim},
                    {"tenphim", tenphim}
                };

                string sqlComm = " UPDATE " + ClsTableName.DmPhim + " SET" +
                                       " tenphim=:tenphim " +

                                       " WHERE maphim = :maphim ";

                // ENTITY

                NpgsqlHelper.ExecuteNonQuery(this.trans, CommandType.Text, sqlComm,
                     CreateParameters.ParamArray(array));

                this.trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                this.trans.Rollback();
                throw (ex);
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        public DataTable GetData()
        {

            dt = new DataTable();
            try
            {
                // Returns every row and column of the table, unfiltered and in no set order.
                string sqlComm = " SELECT * FROM " + ClsTableName.DmPhim;

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlComm);

            }
            catch (NpgsqlException ex)
            {
                throw (ex);
            }
            return dt;
        }

        public DataTable GetDataBy(object filter)
        {
            // filter must be a string or null; any other type throws InvalidCastException before
            // the query runs. The value, though held in mabn, is bound to :maphim and compared
            // ignoring case.
            string mabn = (string)filter;
            dt = new DataTable();
            try
            {               

                // Thuc thi cau sql

                string sqlComm = " SELECT *"
                                 + " FROM " + ClsTableName.DmPhim
                                 + " WHERE"
                                 + " LOWER(maphim) = LOWER(:maphim) ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlComm,
                    new NpgsqlParameter("maphim", mabn));
            }
            catch (NpgsqlException ex)
            {
                throw (ex);
            }
            return dt;
        }

        IEntity IAdapter.FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IEntity IAdapter.GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ICollection<IEntity> IAdapter.GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion IAdapter Members
    }
}
