/*
 * Manages duty-roster rows in one of two tables, chosen at construction by loai: 0 picks the
 * diagnose table and any other value picks the laboratory table. The chosen table name is spliced
 * into every SQL statement except those in CreateTable. CreateTable builds the table and its
 * indexes when they are absent. Insert adds active rows (trangthai 1) with a MAX(id)+1 id, both
 * Update overloads retire rows by setting trangthai to 0, and both Delete overloads remove rows
 * outright. GetDataBy and CheckExists read only active rows, so a retired row drops out of them.
 */
using System;
using System.Collections.Generic;
using Npgsql;
using System.Data;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class LichTrucAdapter : IAdapter
    {
        /// <summary>
        /// Shared by every method that opens a transaction and overwritten on each call; it is
        /// committed or rolled back and then disposed before that call returns.
        /// </summary>
        private NpgsqlTransaction trans;
        private NpgsqlConnection conn;
        private DataTable dt;
        /// <summary>
        /// Holds the entity last passed to Insert, Delete or Update(IEntity); no read method looks
        /// at it.
        /// </summary>
        private LichTruc lichtruc;
        /// <summary>
        /// 0 selects the diagnose table and any other value selects the laboratory table;
        /// CreateTable reads it again to pick its own literal table name.
        /// </summary>
        private int loai = 0;
        /// <summary>
        /// Table name used by every statement outside CreateTable; a null ClsTableName value is
        /// turned into an empty string here.
        /// </summary>
        private string sqlModule = "";

        public LichTrucAdapter(int loai,NpgsqlConnection conn)
        {
            if (loai == 0)
            {
                sqlModule = ClsTableName.LichTruc_Diagnose ?? "";
            }
            else
            {
                sqlModule = ClsTableName.LichTruc_Laboratory ?? "";
            }

            this.conn = conn;
            this.loai = loai;
        }

        public void CreateTable()
        {
            // CreateTable uses its own literal names in schema current rather than sqlModule, and
            // uses loai only to choose between them.
            string tableName = "lichtruc_diagnose";
            if (loai != 0)
            {
                tableName = "lichtruc_laboratory";
            }

            string sql = " SELECT COUNT(table_name)  FROM information_schema.tables  WHERE table_name = '" + tableName + "' and table_schema = 'current';";


            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Prefixing "0" makes the scalar parseable: a count of 1 becomes "01" and parses
                // to 1, and a null result becomes "0" and parses to 0.
                int count = int.Parse("0"+NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sql));

                // The table and both indexes are created only when the count is zero, and they
                // commit together with the check, so an existing table is left unchanged.
                if(count == 0){
                    // id is SERIAL and the primary key; trangthai, duockham and thuchien are
                    // one-digit numerics that the reads below treat as 1/0 flags.
                    sql = " CREATE TABLE current." + tableName + " (         id SERIAL,         madv VARCHAR(20),         maphong VARCHAR(20),         manv VARCHAR(20),         holot VARCHAR(255),         ten VARCHAR(255),         ngaytruc TIMESTAMP,         trangthai NUMERIC(1,0),         tenmay VARCHAR(50),         module VARCHAR(500),         duockham NUMERIC(1,0),         thuchien NUMERIC(1,0),         CONSTRAINT " + tableName + "_pkey PRIMARY KEY(id)  ) ";
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql);

                    sql = " CREATE INDEX " + tableName + "_idx ON current." + tableName + " USING btree (id,madv,maphong,manv,ngaytruc,tenmay,module); ";
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql);

                    // This index repeats the columns of the first one and adds trangthai, the
                    // column that the active-row filters test.
                    sql = " CREATE INDEX " + tableName + "_idx1 ON current." + tableName + " USING btree (id,madv,maphong,manv,ngaytruc,trangthai,tenmay,module); ";
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                }

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Any Npgsql failure undoes the check and any partial DDL before the exception is
                // rethrown; finally disposes the transaction on both paths.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        public void Insert(IEntity entity)
        {
            lichtruc = (LichTruc)entity;

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The next id is taken from the current maximum inside the same serializable
                // transaction as the insert.
                string sqlCheck = "SELECT MAX(id) FROM " + sqlModule;
                // The server stamps ngaytruc with LOCALTIMESTAMP and trangthai is fixed at 1, so
                // each inserted row starts active whatever the entity holds. Because id is always
                // supplied, the SERIAL default is not used by this method.
                string sql = " INSERT INTO " + sqlModule + " (id,madv,maphong,manv,holot,ten,ngaytruc,trangthai,tenmay,module,duockham,thuchien)  VALUES  (:id,:madv,:maphong,:manv,:holot,:ten,LOCALTIMESTAMP,1,:tenmay,:module,:duockham,:thuchien) ";

                // On an empty table MAX returns null, and "0"+null gives "0", so the id becomes 1.
                // With a current maximum of 41, the string "041" parses to 41 and the new id is
                // 42.
                int id = int.Parse("0"+NpgsqlHelper.ExecuteScalar(trans,CommandType.Text,sqlCheck));
                
                id += 1;
                // The id is stored on the entity before SetParameter builds the parameter array
                // for the insert.
                lichtruc.Id = id;

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(lichtruc.SetParameter()));
                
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
        /// Removes the row whose id equals the entity's Id; if no row matches, nothing is deleted
        /// and no error is raised.
        /// </summary>
        public void Delete(IEntity entity)
        {
            lichtruc = (LichTruc)entity;

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                string sql = " DELETE FROM " + sqlModule + " WHERE id = :id ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, new NpgsqlParameter("id", lichtruc.Id));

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
        /// Changes only trangthai, to 0, for the entity's id. This hides the row from GetDataBy and
        /// CheckExists while keeping it in the table.
        /// </summary>
        public void Update(IEntity entity)
        {
            lichtruc = (LichTruc)entity;

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                string sql = " UPDATE " + sqlModule + " SET trangthai = 0  WHERE id = :id ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, new NpgsqlParameter("id", lichtruc.Id));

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
        /// Retires every row for one unit, room and machine combination at once. It runs on the
        /// connection passed in rather than the adapter's own, although the transaction is still
        /// stored in the shared trans field.
        /// </summary>
        public void Update(string madv,string maphong,string tenmay,NpgsqlConnection connNew)
        {
            try
            {
                trans = connNew.BeginTransaction(IsolationLevel.Serializable);

                string sql = " UPDATE " + sqlModule + " SET trangthai = 0  WHERE    madv = :madv AND           maphong = :maphong AND           tenmay = :tenmay ";

                object[,] param = new object[,]{
                    { "madv",madv },
                    { "maphong",maphong },
                    { "tenmay",tenmay }
                };

                NpgsqlHelper.ExecuteNonQuery(trans,CommandType.Text,sql,CreateParameters.ParamArray(param));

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
        /// Physically deletes all rows for the given madv, maphong and tenmay on the supplied
        /// connection, whereas the matching Update overload only sets trangthai to 0.
        /// </summary>
        public void Delete(string madv, string maphong, string tenmay, NpgsqlConnection connNew)
        {
            try
            {
                trans = connNew.BeginTransaction(IsolationLevel.Serializable);

                string sql = " DELETE FROM " + sqlModule + " WHERE    madv = :madv AND           maphong = :maphong AND           tenmay = :tenmay ";

                object[,] param = new object[,]{
                    { "madv",madv },
                    { "maphong",maphong },
                    { "tenmay",tenmay }
                };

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

        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns the active roster rows for one unit, room and machine, joined to the staff list.
        /// The query runs inside a serializable transaction that is committed after the table is
        /// filled.
        /// </summary>
        public DataTable GetDataBy(string madv, string maphong, string tenmay)
        {
            dt = new DataTable();

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The LEFT JOIN keeps roster rows whose manv has no staff record, with null name
                // columns; hoten is then null too, because PostgreSQL's || yields null when either
                // side is null. COALESCE maps a null duockham or thuchien to 0, so those columns
                // read as false.
                string sql = " SELECT" +
                                " 	lichtruc.id," +
                                " lichtruc.manv," +
                                " nhanvien.holot," +
                                " nhanvien.ten," +
                                " nhanvien.macc_hanhnghe_cv2348," +
                                "           (nhanvien.holot || ' ' || nhanvien.ten) AS hoten," +
                                "           CASE WHEN COALESCE(lichtruc.duockham,0) = 1 THEN true ELSE false END AS duockham," +
                                "           CASE WHEN COALESCE(lichtruc.thuchien,0) = 1 then true ELSE false END AS thuchien" +
                                "  FROM" +
                                "      " + sqlModule + " lichtruc " +
                                "           LEFT JOIN current.dmnhanvien nhanvien ON lichtruc.manv = nhanvien.manv" +
                                "  WHERE" +
                                "    lichtruc.madv = :madv AND" +
                                "           lichtruc.maphong = :maphong AND" +
                                "           lichtruc.tenmay = :tenmay AND" +
                                "           lichtruc.trangthai = 1" +
                                "  ORDER BY lichtruc.id ASC ";

                object[,] param = new object[,]{
                    { "madv",madv },
                    { "maphong",maphong },
                    { "tenmay",tenmay }
                };

                dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));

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

            return dt;
        }

        /// <summary>
        /// Tells whether the given staff member already has an active row for this unit, room and
        /// machine. It runs directly on the connection without a transaction, and EXISTS returns a
        /// single boolean row.
        /// </summary>
        public bool CheckExists(string madv, string maphong, string tenmay,string manv)
        {
            bool result = false;

            try
            {
                string sql = " SELECT EXISTS" +
                "(" +
                "   SELECT *" +
                "   FROM      " + sqlModule + "" +
                "   WHERE" +
                "       madv = :madv AND" +
                "           maphong = :maphong AND" +
                "           tenmay = :tenmay AND" +
                "           manv = :manv AND" +
                "           trangthai = 1" +
                ") ";


                object[,] param = new object[,]{
                { "madv",madv },
                { "maphong",maphong },
                { "tenmay",tenmay },
                { "manv",manv }
                };

                result = Convert.ToBoolean(NpgsqlHelper.ExecuteScalar(conn,CommandType.Text,sql,CreateParameters.ParamArray(param)));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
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
