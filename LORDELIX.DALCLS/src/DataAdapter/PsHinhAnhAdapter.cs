/*
 * Reads, inserts, deletes and checks image rows in a PostgreSQL table through the NpgsqlHelper
 * wrappers, and can add two columns to that table and to a temp table at runtime. Every method
 * runs on the connection taken from ClsConnection at construction. Methods that write on their own
 * open a serializable transaction in the shared trans field, commit it and dispose of it. The
 * overloads that take an NpgsqlTransaction leave commit and rollback to the caller. The Insert
 * that copies from the temp table names the ngaycd and chon columns, so CreateNgayCD and
 * CreateChon must have added them before it runs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LibraryApp;
using Npgsql;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class PsHinhAnhAdapter : IAdapter
    {
        /// <summary>
        /// Shared by every method that opens its own transaction; each one overwrites it, so one
        /// instance holds only one such transaction at a time.
        /// </summary>
        private NpgsqlTransaction trans;
        private NpgsqlConnection conn;
        /// <summary>
        /// Holds the result of the last read, which GetDICOM and GetDataBy also return.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Set from the IEntity passed to Insert or Delete, so that its SetParameter output can be
        /// bound to the SQL.
        /// </summary>
        private PsHinhAnh pshinhanh;

        public PsHinhAnhAdapter()
        {
            // Holds the connection object that ClsConnection exposes; nothing in this class opens
            // or closes it.
            conn = ClsConnection.conn;
        }

        #region Update Colummn
        /// <summary>
        /// Adds a ngaycd column to the image table if information_schema does not list one, then
        /// fills it from the exam table, all in one serializable transaction.
        /// </summary>
        public void CreateNgayCD()
        {
            // The check uses the literal names pshinhanh and current rather than ClsTableName, and
            // it counts the matching columns, so the result is 0 or 1.
            string sql1 = " SELECT COUNT(column_name) "
                       + " FROM information_schema.columns "
                       + " WHERE    column_name = \'ngaycd\' AND "
                       + "          table_name = \'pshinhanh\' AND "
                       + "          table_schema = \'current\' ";

            string sql2 = " ALTER TABLE " + ClsTableName.PsHinhAnh + " ADD COLUMN ngaycd TIMESTAMP(0) WITHOUT TIME ZONE ";

            // Copies ngaycd from each exam row onto the image rows that match it on all six key
            // columns; image rows with no match keep a null ngaycd.
            string sql3 = " UPDATE "+ ClsTableName.PsHinhAnh +" hinhanh "
                        + " SET ngaycd = khamha.ngaycd "
                        + " FROM "+ ClsTableName.PsKhamHA +" khamha "
                        + " WHERE " 
                        + "hinhanh.mabn = khamha.mabn AND " 
                        + "        hinhanh.makb = khamha.makb AND "
                        + "        hinhanh.macls = khamha.macls AND "
                        + "        hinhanh.ngaykcb = khamha.ngaykcb AND "
                        + "        hinhanh.thangkt = khamha.thangkt AND "
                        + "        hinhanh.namkt = khamha.namkt ";
            try
            {
                trans = conn.BeginTransaction( IsolationLevel.Serializable );
                // Prefixing "0" turns a null scalar into "0" and therefore 0; a count of 1 becomes
                // "01", which parses to 1.
                decimal i = decimal.Parse( "0" + NpgsqlHelper.ExecuteScalar( trans, CommandType.Text, sql1 ) );

                // The add and the backfill run only while the column is missing, so a later call
                // changes no data and leaves existing ngaycd values as they are.
                if ( i == decimal.Zero )
                {
                    NpgsqlHelper.ExecuteNonQuery( trans, CommandType.Text, sql2 );
                    NpgsqlHelper.ExecuteNonQuery( trans, CommandType.Text, sql3 );
                }
                trans.Commit();
            }
            catch
            {
                throw;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Adds a chon column to the image table and to the temp table, each only if
        /// information_schema does not already list it, inside one serializable transaction.
        /// </summary>
        public void CreateChon()
        {
            string sql = " SELECT COUNT(column_name) "
                       + " FROM information_schema.columns "
                       + " WHERE    column_name = \'chon\' AND "
                       + "           table_name = \'pshinhanh\' AND "
                       + "          table_schema = \'current\' ";

            string sql2 = " SELECT COUNT(column_name) "
                        + " FROM information_schema.columns "
                        + " WHERE    column_name = \'chon\' AND "
                        + "           table_name = \'hinhanhtemp\' AND "
                        + "          table_schema = \'current\' ";

            string sql3 = " ALTER TABLE " + ClsTableName.PsHinhAnh + " ADD COLUMN chon NUMERIC(1,0) ";

            string sql4 = " ALTER TABLE " + ClsTableName.HinhAnhTemp + " ADD COLUMN chon NUMERIC(1,0) ";

            // Marks every row already in the image table as chosen, with chon set to 1. This runs
            // only on the call that adds the column.
            string sql5 = " UPDATE " + ClsTableName.PsHinhAnh + " SET chon = 1 ";

            try
            {
                trans = conn.BeginTransaction( IsolationLevel.Serializable );
                decimal i = decimal.Parse( "0" + NpgsqlHelper.ExecuteScalar( trans, CommandType.Text, sql ) );
                if ( i == decimal.Zero )
                {
                    NpgsqlHelper.ExecuteNonQuery( trans, CommandType.Text, sql3 );
                    NpgsqlHelper.ExecuteNonQuery( trans, CommandType.Text, sql5 );
                }

                // The temp table is checked separately, so it can get its column even when the
                // image table already has one. Its new column is not backfilled.
                decimal j = decimal.Parse( "0" + NpgsqlHelper.ExecuteScalar( trans, CommandType.Text, sql2 ) );
                if ( j == decimal.Zero )
                {
                    NpgsqlHelper.ExecuteNonQuery( trans, CommandType.Text, sql4 );
                }
                trans.Commit();
            }
            catch
            {
                throw;
            }
            finally
            {
                trans.Dispose();
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// Returns every image of one exam, matched exactly on the patient, visit, test and ngaykcb
        /// keys and ordered by stt.
        /// </summary>
        public DataTable GetDICOM( string mabn, string makb, string macls, DateTime ngaykcb )
        {
            dt = new DataTable();

            string sql = " SELECT "
                       + "   mabn, "
                       + "   makb, "
                       + "   macls, "
                       + "   ngaykcb, "
                       + "   stt, "
                       + "   hinhanh, "
                       + "   mota, "
                       + "   1 AS save, "
                       + "   \'\' AS fulllocalfile "
                       + " FROM " + ClsTableName.PsHinhAnh
                       + " WHERE "
                       + "    mabn = :mabn AND "
                       + "           makb = :makb AND "
                       + "           macls = :macls AND "
                       + "           ngaykcb = :ngaykcb "
                       + " ORDER BY stt ";


            try
            {
                // Each row pairs a parameter name with its value, matching the :name placeholders
                // in the SQL.
                object[,] arr = { { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "ngaykcb", ngaykcb } };
                dt = NpgsqlHelper.ExecuteDataTable( conn, CommandType.Text, sql, CreateParameters.ParamArray( arr ) );
            }
            catch ( NpgsqlException ex )
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns true when information_schema lists a chon column on pshinhanh in schema current,
        /// and false when the count is zero.
        /// </summary>
        public bool CheckChon()
        {
            string sql = " SELECT COUNT(column_name) "
                       + " FROM information_schema.columns "
                       + " WHERE    column_name = \'chon\' AND "
                       + "           table_name = \'pshinhanh\' AND "
                       + "          table_schema = \'current\' ";

            bool missing = false;
            try
            {
                // As in CreateNgayCD, a null scalar parses as 0 and so reports the column as
                // missing.
                decimal count = decimal.Parse( "0" + NpgsqlHelper.ExecuteScalar( conn, CommandType.Text, sql ) );
                if ( count == decimal.Zero )
                {
                    missing = true;
                }
            }
            catch ( NpgsqlException ex )
            {
                throw ex;
            }
            return !missing;
        }
        #endregion

        #region Insert
        /// <summary>
        /// Inserts one row built from a PsHinhAnh entity in its own serializable transaction. On an
        /// NpgsqlException it rolls back before rethrowing.
        /// </summary>
        public void Insert( IEntity entity )
        {
            // The cast throws InvalidCastException for any other IEntity type before a transaction
            // is opened.
            pshinhanh = ( PsHinhAnh ) entity;
            string sql = " INSERT INTO " + ClsTableName.PsHinhAnh
                       + " (mabn,makb,maba,ngaykcb,macls,stt,mota,hinhanh,thangkt,namkt) "
                       + " VALUES "
                       + " (:mabn,:makb,:maba,:ngaykcb,:macls,:stt,:mota,:hinhanh,:thangkt,:namkt)";
            trans = conn.BeginTransaction( IsolationLevel.Serializable );

            try
            {
                // SetParameter must supply a value for each of the ten placeholders listed in the
                // VALUES clause.
                NpgsqlHelper.ExecuteNonQuery( trans, CommandType.Text, sql, CreateParameters.ParamArray( pshinhanh.SetParameter() ) );
                trans.Commit();
            }
            catch ( NpgsqlException ex )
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
        /// Copies every temp-table row for this patient, visit, test and tenmay into the image
        /// table. thangkt, namkt and ngaycd come from the arguments, while stt, mota, hinhanh and
        /// chon come from the temp rows.
        /// </summary>
        public void Insert( NpgsqlTransaction transaction, string mabn, string makb, string macls, DateTime ngaycd, string thangkt, string namkt, string tenmay )
        {
            string sql = " INSERT INTO " + ClsTableName.PsHinhAnh
                       + "       (mabn, "
                       + "       makb, "
                       + "       maba, "
                       + "       ngaykcb, "
                       + "       macls, "
                       + "       stt, "
                       + "       mota, "
                       + "       hinhanh, "
                       + "       thangkt, "
                       + "       namkt, "
                       + "       ngaycd, "
                       + "       chon) "
                       + " SELECT mabn,"
                       + "        makb,"
                       + "        maba,"
                       + "        ngaykcb,"
                       + "        macls,"
                       + "        stt,"
                       + "        mota,"
                       + "        hinhanh,"
                       + "        :thangkt AS thangkt,"
                       + "        :namkt AS namkt,"
                       + "        :ngaycd AS ngaycd,"
                       + "        chon "
                       + " FROM " + ClsTableName.HinhAnhTemp
                       + " WHERE "
                       + "    mabn = :mabn AND "
                       + "           makb = :makb AND "
                       + "           macls = :macls AND "
                       + "           tenmay = :tenmay ";
            // tenmay is only used in the WHERE clause. ngaycd is written to every copied row, so
            // rows copied in one call share the same timestamp.
            object[,] arr = { { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "ngaycd", ngaycd }, { "tenmay", tenmay }, { "thangkt", thangkt }, { "namkt", namkt } };
            // Runs inside the caller's transaction and neither commits nor rolls back, so the copy
            // takes effect only when the caller commits.
            NpgsqlHelper.ExecuteNonQuery( transaction, CommandType.Text, sql, CreateParameters.ParamArray( arr ) );
        }
        #endregion

        #region Check
        /// <summary>
        /// Reports whether any image row exists for the exact key combination, using the shared
        /// connection outside any transaction.
        /// </summary>
        public bool Exists( string mabn, string makb, string macls, DateTime ngaykcb )
        {
            bool exists = false;
            string sql = " SELECT EXISTS "
                       + "    ( "
                       + "        SELECT *"
                       + "        FROM " + ClsTableName.PsHinhAnh
                       + "       WHERE"
                       + "	mabn = :mabn AND "
                       + "               makb = :makb AND "
                       + "               macls = :macls AND "
                       + "               ngaykcb = :ngaykcb "
                       + "    ) ";
            object[,] arr = { { "mabn", mabn }, { "makb", makb }, { "macls", macls }, {"ngaykcb",ngaykcb} };

            try
            {
                // SELECT EXISTS yields a boolean whose ToString is "True" or "False". A null
                // scalar becomes "", which bool.Parse rejects with a FormatException.
                exists = bool.Parse( NpgsqlHelper.ExecuteScalar( conn, CommandType.Text, sql, CreateParameters.ParamArray( arr ) )?.ToString() ?? "" );
            }
            catch ( NpgsqlException ex )
            {
                throw ex;
            }
            return exists;
        }

        /// <summary>
        /// Runs the same EXISTS query as the other overload, but inside the caller's transaction,
        /// so it can see rows that transaction inserted but has not yet committed.
        /// </summary>
        public bool Exists( NpgsqlTransaction transaction, string mabn, string makb, string macls, DateTime ngaykcb )
        {
            bool exists = false;

            string sql = " SELECT EXISTS "
                       + "    ( "
                       + "        SELECT *"
                       + "        FROM " + ClsTableName.PsHinhAnh
                       + "       WHERE"
                       + "	mabn = :mabn AND "
                       + "               makb = :makb AND "
                       + "               macls = :macls AND "
                       + "               ngaykcb = :ngaykcb "
                       + "    ) ";
            object[,] arr = { { "mabn", mabn }, { "makb", makb }, { "macls", macls }, {"ngaykcb",ngaykcb} };
            // NpgsqlException is not caught here and goes straight to the caller, which decides
            // whether to roll back.
            exists = bool.Parse( NpgsqlHelper.ExecuteScalar( transaction, CommandType.Text, sql, CreateParameters.ParamArray( arr ) )?.ToString() ?? "" );

            return exists;
        }
        #endregion

        /// <summary>
        /// Deletes all images of one exam, using the key values of the given entity, in its own
        /// transaction.
        /// </summary>
        public void Delete( IEntity entity )
        {
            pshinhanh = ( PsHinhAnh ) entity;
            string sql = " DELETE FROM " + ClsTableName.PsHinhAnh
                       + " WHERE "
                       + "    mabn = :mabn AND "
                       + "           makb = :makb AND "
                       + "           ngaykcb::date = :ngaykcb::date AND "
                       + "           macls = :macls ";
            
            {
                trans = conn.BeginTransaction( IsolationLevel.Serializable );

                try
                {
                    // SetParameter is the same method Insert uses, so the entity's parameter list
                    // also carries the mabn, makb, ngaykcb and macls values this WHERE clause
                    // needs.
                    NpgsqlHelper.ExecuteNonQuery( trans, CommandType.Text, sql, CreateParameters.ParamArray( pshinhanh.SetParameter() ) );
                    trans.Commit();
                }
                catch ( NpgsqlException ex )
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

        /// <summary>
        /// Removes a single image, picked out by its stt within the exam. ngaykcb is compared
        /// exactly here, time included, unlike the date-only overloads.
        /// </summary>
        public void Delete( string mabn, string makb,DateTime ngaykcb, string macls, decimal stt )
        {
            string sql = " DELETE FROM " + ClsTableName.PsHinhAnh
                       + " WHERE "
                       + "    mabn = :mabn AND "
                       + "           makb = :makb AND "
                       + "           ngaykcb = :ngaykcb AND "
                       + "           macls = :macls AND "
                       + "           stt = :stt ";
            trans = conn.BeginTransaction( IsolationLevel.Serializable );

            try
            {
                // stt is bound as a decimal to match the stt column in the WHERE clause.
                object[,] arr = { { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "ngaykcb", ngaykcb }, { "stt", stt } };
                NpgsqlHelper.ExecuteNonQuery( trans, CommandType.Text, sql, CreateParameters.ParamArray( arr ) );
                trans.Commit();
            }
            catch ( NpgsqlException ex )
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
        /// Deletes all images of one exam by explicit keys, with ngaykcb matched on its date part,
        /// as in Delete(IEntity).
        /// </summary>
        public void Delete( string mabn, string makb, DateTime ngaykcb, string macls )
        {
            string sql = " DELETE FROM " + ClsTableName.PsHinhAnh
                        + " WHERE "
                        + "    mabn = :mabn AND "
                        + "           makb = :makb AND "
                        + "           ngaykcb::date = :ngaykcb::date AND "
                        + "           macls = :macls ";
            object[,] arr = { { "mabn", mabn }, { "makb", makb }, { "ngaykcb", ngaykcb }, 
                              { "macls", macls } };
            // The transaction is opened after the parameters are built, so an error while building
            // them leaves trans untouched.
            trans = conn.BeginTransaction( IsolationLevel.Serializable );

            try
            {
                NpgsqlHelper.ExecuteNonQuery( trans, CommandType.Text, sql, CreateParameters.ParamArray( arr ) );
                trans.Commit();
            }
            catch ( NpgsqlException ex )
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        #region Update, Get
        public void Update( IEntity entity )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public DataTable GetData()
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public DataTable GetDataBy( object filter )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        /// <summary>
        /// Returns all columns of the image rows for one exam, matched exactly on ngaykcb. Only
        /// mabn, makb, ngaykcb and macls are bound as parameters.
        /// </summary>
        public DataTable GetDataBy( string mabn, string makb, DateTime ngaykcb, string macls, string thangkt, string namkt )
        {
            dt = new DataTable();
            string sql = " SELECT * "
                       + " FROM " + ClsTableName.PsHinhAnh
                       + " WHERE "
                       + "    mabn = :mabn AND "
                       + "           makb = :makb AND "
                       + "           ngaykcb = :ngaykcb AND "
                       + "           macls = :macls ";
            object[,] arr = { { "mabn", mabn }, { "makb", makb }, { "ngaykcb", ngaykcb }, { "macls", macls } };
            try
            {
                // The query runs on the shared connection without a transaction, so it sees only
                // committed rows.
                dt = NpgsqlHelper.ExecuteDataTable( conn, CommandType.Text, sql, CreateParameters.ParamArray( arr ) );
            }
            catch ( NpgsqlException ex )
            {
                throw ex;
            }
            return dt;
        }

        public IEntity FindByPrimaryKey( object pk )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public IEntity GetParentEntity( IEntity child )
        {
            throw new Exception( "The method or operation is not implemented." );
        }

        public ICollection<IEntity> GetChildren( IEntity parent )
        {
            throw new Exception( "The method or operation is not implemented." );
        }
        #endregion
    }
}
