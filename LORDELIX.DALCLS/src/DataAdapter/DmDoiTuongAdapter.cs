/*
 * Reads the DmDoiTuong table through the shared Npgsql connection that the constructor takes from
 * ClsConnection. It returns every row ordered by madt, a filtered list of four columns, or the
 * bhyt value for one madt as a decimal. Each query builds its SQL text with StringBuilder and runs
 * it through NpgsqlHelper. Npgsql errors go back to the caller.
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
    public class DmDoiTuongAdapter : IAdapter
    {
        /// <summary>
        /// Set once in the constructor, so this instance keeps the connection ClsConnection.conn
        /// held at that time.
        /// </summary>
        NpgsqlConnection conn = null;
        /// <summary>
        /// Each read assigns a new table here and returns that same table, so earlier results stay
        /// as they were.
        /// </summary>
        DataTable dt;

        #region Constructors
        public DmDoiTuongAdapter()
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
                cmdText.Append(" SELECT * FROM ");
                cmdText.Append(ClsTableName.DmDoiTuong + " ORDER BY madt ASC ");

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText.ToString());
            }
            catch (NpgsqlException e)
            {
                throw e;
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
        /// <summary>
        /// Returns the bhyt column for the given madt, with madt bound as a parameter rather than
        /// written into the SQL text.
        /// </summary>
        public decimal GetBHYT(string madt)
        {
            StringBuilder cmdText = new StringBuilder();
            cmdText.Append(" SELECT bhyt  FROM ");
            cmdText.Append(ClsTableName.DmDoiTuong + " WHERE madt = :madt ");

            decimal bhyt = 0;
            try
            {
                // Prefixing "0" makes a null scalar parse as 0 ("0" + null is "0"). A stored 80
                // becomes "080" and parses as 80.
                bhyt = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, cmdText.ToString(),
                                                                new NpgsqlParameter("madt", madt))  );
            }
            catch (NpgsqlException e)
            {
                throw e;
            }

            return bhyt;
        }
        /// <summary>
        /// filter is appended as it stands between the table name and ORDER BY, so it must be empty
        /// or a complete clause that starts with a space, e.g. " WHERE bhyt &gt; 0". Every returned
        /// row has chon set to true.
        /// </summary>
        public DataTable GetDoiTuong(string filter)
        {
            dt = new DataTable();

            try
            {
                StringBuilder cmdText = new StringBuilder();
                cmdText.Append(" SELECT madt, tendt,bhyt, true as chon  FROM  ");
                cmdText.Append(ClsTableName.DmDoiTuong + filter);
                cmdText.Append(" ORDER  BY madt");

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText.ToString());

            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }
        #endregion
    }
}
