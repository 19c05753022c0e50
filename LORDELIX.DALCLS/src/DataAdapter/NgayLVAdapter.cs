/*
 * Reads the working-day table named by ClsTableName.NgayLV, which maps calendar days to a month
 * label thang. Its queries answer whether a day is locked within a given month label, which month
 * label a day falls under, and whether a day is listed more than once. All queries run directly on
 * the shared ClsConnection.conn without a transaction, and the write and generic members of
 * IAdapter throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LORDELIX.DALCLS.Entity;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class NgayLVAdapter : IAdapter
    {
        private NpgsqlConnection conn;

        /// <summary>
        /// Khởi tạo class, lấy chuỗi kết nối
        /// </summary>
        public NgayLVAdapter()
        {
            conn = ClsConnection.conn;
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
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns the dakhoa lock flag for the day under the given month label. A NULL flag reads
        /// as false.
        /// </summary>
        public bool GetData(DateTime ngaylv, string thang)
        {
            // Builds a zero-padded DD/MM/YYYY string; for example, day 5 of month 3 gives "05/03/"
            // followed by the four-digit year. Comparing it with to_char(ngay,'DD/MM/YYYY')
            // ignores any time part.
            string strNgay = ngaylv.Day.ToString().PadLeft(2, '0') + "/" + ngaylv.Month.ToString().PadLeft(2, '0') + "/" + ngaylv.Year.ToString();

            bool dakhoa = false;
            string strSelect = " SELECT   COALESCE(dakhoa,false) FROM " + ClsTableName.NgayLV +
                               " WHERE    to_char(ngay,'DD/MM/YYYY') = :ngaylv AND " +
                               "          thang = :thang ";

            object[,] param = new object[,] { { "ngaylv", strNgay }, { "thang", thang } };

            try
            {
                // With no matching row, a null scalar makes Convert.ToBoolean return false, so an
                // unknown day counts as unlocked.
                dakhoa = Convert.ToBoolean(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSelect, CreateParameters.ParamArray(param)));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dakhoa;
        }

        /// <summary>
        /// Returns the month label for a day. It prefers the stored thang and otherwise falls back
        /// to "MM/YYYY" built from the date, such as "03/" plus the year for a day in March.
        /// </summary>
        public string GetThangNam(DateTime ngaylv)
        {
            string strThang = ngaylv.Month.ToString("00") + "/" + ngaylv.Year.ToString();

            try
            {
                string strSelect = " SELECT MAX(thang) " +
                                   " FROM current.ngaylv " +
                                   " WHERE   ngay::date = :ngaylv::date ";
                // MAX over no rows yields NULL, which maps to an empty string here and triggers
                // the fallback below. If the day is listed under several labels, the greatest
                // thang value is taken.
                strThang = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSelect, new NpgsqlParameter("ngaylv", ngaylv))?.ToString() ?? "";

                if (strThang.Trim().Equals(""))
                    strThang = ngaylv.Month.ToString("00") + "/" + ngaylv.Year.ToString();
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return strThang;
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

        /// <summary>
        /// Returns true only when the day appears in two or more rows, which is the case when it is
        /// listed under more than one month label.
        /// </summary>
        public bool CheckNgay2Thang(DateTime ngay)
        {
            bool iscaledar = false;
            string strSelect = " SELECT COUNT(*) " +
                               " FROM " + ClsTableName.NgayLV +
                               " WHERE ngay::date = :ngay::date ";

            try
            {
                // Prefixing "0" keeps a null result parseable: null gives "0", which parses to 0,
                // and a count of 2 gives "02", which parses to 2.
                int count = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSelect, new NpgsqlParameter("ngay",ngay))?.ToString());
                if (count > 1)
                {
                    iscaledar = true;
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return iscaledar;
        }
    }
}
