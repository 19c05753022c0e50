/*
 * Reads the ICD code table (dmicd) together with its group (dmnhomicd) and chapter (dmphanicd)
 * tables, and stores a list of chosen codes for each manv in the ICDBacSi table. GetICD and
 * GetICDChon return the same six columns: maicd, tenviet, manhom, tennhom, maphan and tenphan. The
 * full catalogue and one manv's selection therefore share a single layout. GetData and GetICDChon2
 * both return only maicd and tenviet. InsertICDChon replaces a manv's whole selection inside one
 * serializable transaction on the shared connection, so the delete and the inserts commit together
 * or not at all.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using Npgsql;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class DmICDAdapter : IAdapter
    {
        NpgsqlConnection conn = null;
        /// <summary>
        /// Only InsertICDChon assigns this field. It holds the transaction for the length of that
        /// call.
        /// </summary>
        NpgsqlTransaction trans = null;
        DataTable dt;

        #region Constructors
        public DmICDAdapter()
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
            dt = new DataTable();
            try
            {
                StringBuilder cmdText = new StringBuilder();
                cmdText.Append(" SELECT maicd,tenviet  FROM ");
                // Rows are sorted by mapl and manhom before maicd, so codes come out grouped
                // rather than in plain code order.
                cmdText.Append(ClsTableName.DmICD + " ORDER BY mapl,manhom,maicd ");

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText.ToString());
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }

        public DataTable GetAllNhomICD()
        {
            // lpad pads each group code to three characters with zeros before sorting, so '5'
            // sorts as '005' ahead of '12' ('012'). PostgreSQL's lpad also cuts longer codes to
            // three characters for the sort.
            string cmdText = " SELECT manhom,tennhom,maphan  FROM " +
                             "   CURRENT.dmnhomicd  ORDER  BY lpad(manhom,3,'0') ";

            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }
        public DataTable GetICD()
        {
            // Labels add the padded code in brackets: manhom '5' gives "[  5] " followed by the
            // group name. The LEFT JOINs keep codes that have no group or chapter, but the label
            // is then NULL, because || with NULL gives NULL in PostgreSQL.
            string cmdText = " SELECT icd.maicd,icd.tenviet,icd.manhom, " +
                             "        ('[' || lpad(icd.manhom,3,' ') || '] ' || nhomicd.tennhom) AS tennhom, " +
                             "        nhomicd.maphan, " +
                             "        ('[' || lpad(nhomicd.maphan,2,' ') || '] ' || phanicd.tenphan) AS tenphan " +
                             " FROM " +
                             "   CURRENT.dmicd icd" +
                             "        LEFT JOIN CURRENT.dmnhomicd nhomicd ON icd.manhom = nhomicd.manhom" +
                             "        LEFT JOIN CURRENT.dmphanicd phanicd ON nhomicd.maphan = phanicd.maphan" +
                             " ORDER  BY nhomicd.maphan,icd.manhom,icd.maicd ";

            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }

        public DataTable GetChuongICD()
        {
            string cmdText = " SELECT maphan,tenphan  FROM current.dmphanicd " +
                             " ORDER BY lpad(maphan,2,'0') ";

            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }

        public DataTable GetICDChon(string manv)
        {
            // tenrieng is returned as tenviet so the result has the same columns as GetICD.
            // COALESCE turns a NULL maicd into '', so such a row matches only an ICD entry whose
            // code is empty, and otherwise its catalogue columns are NULL.
            string cmdText = " SELECT " +
                             " 	ds.maicd,ds.tenrieng AS tenviet, " +
                             "  icd.manhom, " +
                             "   ('[' || lpad(icd.manhom,3,' ') || '] ' || nhomicd.tennhom) AS tennhom, " +
                             "   nhomicd.maphan, " +
                             "   ('[' || lpad(nhomicd.maphan,2,' ') || '] ' || phanicd.tenphan) AS tenphan " +
                             " FROM " +
                             "	" + ClsTableName.ICDBacSi + " ds" +
                             "  LEFT JOIN " + ClsTableName.DmICD + " icd ON COALESCE(ds.maicd,'') = icd.maicd" +
                             "  LEFT JOIN " + ClsTableName.DmNhomICD + " nhomicd ON icd.manhom = nhomicd.manhom" +
                             "  LEFT JOIN " + ClsTableName.DmPhanICD + " phanicd ON nhomicd.maphan = phanicd.maphan" +
                             " WHERE ds.manv = :manv" +
                             " ORDER BY nhomicd.maphan,icd.manhom,ds.maicd ";

            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText,new NpgsqlParameter("manv", manv) );
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }
        /// <summary>
        /// Same selection as GetICDChon, but only the two columns and ordered by maicd alone.
        /// </summary>
        public DataTable GetICDChon2(string manv)
        {
            string cmdText = " SELECT " +
                             " 	maicd,tenrieng AS tenviet " +
                             " FROM " +
                             "	 " + ClsTableName.ICDBacSi +
                             " WHERE " +
                             "   manv = :manv" +
                             " ORDER BY maicd ";

            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText, new NpgsqlParameter("manv", manv));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }
        /// <summary>
        /// The dt parameter hides the dt field. Every row in it must have maicd and tenviet
        /// columns. An empty table leaves the manv with no codes, because the delete still runs and
        /// commits.
        /// </summary>
        public void InsertICDChon(DataTable dt, string manv)
        {
            string cmdDel = " DELETE FROM " + ClsTableName.ICDBacSi + " WHERE manv = :manv ";
 
            string cmdText = " INSERT INTO " + ClsTableName.ICDBacSi + "(maicd,tenviet,tenrieng,manv) " +
                             "                                       VALUES (:maicd,:tenviet,:tenrieng,:manv)";
         
            // Serializable isolation keeps the delete and the inserts below in one transaction, so
            // a partial list is never committed.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                // All existing rows for this manv are removed first, so the insert loop writes the
                // complete new selection rather than adding to the old one.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, cmdDel, new NpgsqlParameter("manv", manv));

                foreach (DataRow row in dt.Rows)
                {
                   
                    // A missing cell in a DataRow reads as DBNull.Value, whose ToString() is "",
                    // so NULL codes and names are stored as empty strings.
                    string maicd = row["maicd"] == null ? "" : row["maicd"].ToString() ;
                    string tenviet = row["tenviet"] == null ? "" : row["tenviet"].ToString() ;
 
                    // tenrieng is written with the same text as tenviet, and GetICDChon later
                    // reads it back under the name tenviet.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, cmdText, 
                                CreateParameters.ParamArray(
                                    new Object[,] { { "maicd", maicd }, 
                                                    { "tenviet", tenviet }, 
                                                    { "tenrieng", tenviet },
                                                    { "manv", manv }}));
                    
                }

                trans.Commit();

            }
            catch (NpgsqlException e)
            {
                // Any Npgsql error during the delete or an insert rolls back the whole change,
                // which restores the previous list, and then the error is rethrown.
                trans.Rollback();
                throw e;
            }
            finally
            {
                trans.Dispose();
            }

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
