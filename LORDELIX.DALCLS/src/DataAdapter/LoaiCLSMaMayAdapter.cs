/*
 * Reads and maintains the current.dmloaicls_mamay list, whose rows pair a maloaicls code with a
 * tenloaicls name. The connection is taken once from LibraryApp.ClsConnection.conn in the
 * constructor. Each write exists in two forms: one takes an entity whose SetParameter supplies the
 * values, and one takes plain strings; all of them key on maloaicls. Each write runs in its own
 * serializable transaction stored in the shared trans field, which is rolled back on an Npgsql
 * error and disposed in every case. GetData reads the whole table ordered by code without a
 * transaction.
 */
using LORDELIX.DALCLS.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class LoaiCLSMaMayAdapter : IAdapter
    {
        /// <summary>
        /// Copied from the static connection at construction, so reassigning ClsConnection.conn
        /// afterwards does not affect an adapter that already exists.
        /// </summary>
        private NpgsqlConnection conn;
        private NpgsqlTransaction trans;
        private DataTable dt;
        /// <summary>
        /// Starts as an empty entity and is replaced by the argument of each entity-based method.
        /// </summary>
        private LoaiCLSMaMay loaiclsmamay = new LoaiCLSMaMay();

        public LoaiCLSMaMayAdapter()
        {
            this.conn = LibraryApp.ClsConnection.conn;
        }
               
        /// <summary>
        /// Deletes every row whose maloaicls equals the entity's code; the entity's parameter array
        /// has to supply a maloaicls parameter for :maloaicls to bind.
        /// </summary>
        public void Delete(IEntity entity)
        {
            string sql = " DELETE FROM current.dmloaicls_mamay " +
                   " WHERE maloaicls = :maloaicls ";

            loaiclsmamay = (LoaiCLSMaMay)entity;

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(loaiclsmamay.SetParameter()));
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

        /// <summary>
        /// Performs the same delete as Delete(IEntity) but takes the code directly; if no row
        /// matches, nothing is deleted and no error is raised.
        /// </summary>
        public void Delete2(string maloaicls)
        {
            string sql = " DELETE FROM current.dmloaicls_mamay " +
                   " WHERE maloaicls = :maloaicls ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, new NpgsqlParameter("maloaicls",maloaicls));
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

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new NotImplementedException();
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns all columns of every row ordered by maloaicls, running straight on the
        /// connection with no transaction.
        /// </summary>
        public DataTable GetData()
        {
            string sql = " SELECT *" +
            "  FROM current.dmloaicls_mamay" +
            "  ORDER BY maloaicls ";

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
            throw new NotImplementedException();
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new NotImplementedException();
        }

        public void Insert(IEntity entity)
        {
            string sql = " INSERT INTO current.dmloaicls_mamay (maloaicls,tenloaicls)" +
            "  VALUES (:maloaicls,:tenloaicls) ";

            loaiclsmamay = (LoaiCLSMaMay)entity;


            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(loaiclsmamay.SetParameter()));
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

        /// <summary>
        /// String form of Insert; the name/value pairs are turned into parameters for :maloaicls
        /// and :tenloaicls.
        /// </summary>
        public void Insert(string maloaicls, string tenloaicls)
        {
            string sql = " INSERT INTO current.dmloaicls_mamay (maloaicls,tenloaicls)" +
            "  VALUES (:maloaicls,:tenloaicls) ";


            try
            {
                object[,] param = new object[,]{
                { "maloaicls",maloaicls },
                { "tenloaicls",tenloaicls }
                };

                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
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

        /// <summary>
        /// Renames the entry with the given code; maloaicls is used only as the key and this
        /// statement never changes it.
        /// </summary>
        public void Update(string maloaicls, string tenloaicls)
        {
            string sql = " UPDATE current.dmloaicls_mamay" +
            "  SET tenloaicls = :tenloaicls" +
            "  WHERE maloaicls = :maloaicls ";

            try
            {
                object[,] param = new object[,]{
                { "maloaicls",maloaicls },
                { "tenloaicls",tenloaicls }
                };

                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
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

        /// <summary>
        /// Entity form of the rename above, with both the code and the new name coming from the
        /// entity's SetParameter.
        /// </summary>
        public void Update(IEntity entity)
        {
            string sql = " UPDATE current.dmloaicls_mamay" +
            "  SET tenloaicls = :tenloaicls" +
            "  WHERE maloaicls = :maloaicls ";

            loaiclsmamay = (LoaiCLSMaMay)entity;

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(loaiclsmamay.SetParameter()));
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
