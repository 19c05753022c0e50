/*
 * Reads room data from current.dmphong over the shared ClsConnection.conn: the rooms of one makv
 * ordered by stt, and the sophutthuchien or sophong value of one maphong. Queries bind named
 * parameters and run without a transaction, and NpgsqlException is rethrown to the caller.
 */
using System;
using System.Data;
using Npgsql;
using LibraryApp;
using LORDELIX.DALCLS.Entity;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class PhongAdapter 
    {
        NpgsqlConnection conn;
        NpgsqlTransaction trans;
        DataTable dt;

        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();


        public PhongAdapter()
        {
            this.conn = ClsConnection.conn;
        }

        /// <summary>
        /// Gets objects by the left-most part of specific key
        /// </summary>
        /// <param name="makv"></param>
        /// <returns></returns>
        public DataTable GetPhong(string makv)
        {
            // Returns every dmphong column for the rooms of the given area, in stt order.
            string strSQL =
                " SELECT	*" +
                " FROM	    current.dmphong " +
                " WHERE    makv = :makv " +
                " ORDER BY stt ";

            dt = new DataTable();

            try
            {
                object[,] objParams = new object[1, 2] { 
                {"makv", makv}
                };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(objParams));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }

        /// <summary>
        /// Get SoPhutThucHien
        /// </summary>
        /// <param name="maphong"></param>
        /// <returns></returns>
        public int GetSoPhutThucHien(string maphong)
        {
            string strSQL =
                " SELECT	sophutthuchien" +
                " FROM	    current.dmphong " +
                " WHERE    maphong = :maphong ";

            int sophutthuchien = 0;

            try
            {
                object[,] objParams = new object[1, 2] { 
                {"maphong", maphong}
                };
                // Prefixing "0" makes a missing room or a NULL value give 0; a stored 15 becomes
                // "015" and parses to 15.
                sophutthuchien = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(objParams)));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }


            return sophutthuchien;
        }

        /// <summary>
        /// Get SoPhong
        /// </summary>
        /// <param name="maphong"></param>
        /// <returns></returns>
        public decimal GetSoPhong(string maphong)
        {
            string strSQL =
                " SELECT	sophong" +
                " FROM	    current.dmphong " +
                " WHERE    maphong = :maphong ";

            decimal sophong = 0;

            try
            {
                object[,] objParams = new object[1, 2] { 
                {"maphong", maphong}
                };
                // Same "0"-prefix rule as GetSoPhutThucHien, parsed as decimal, so an unknown
                // maphong gives 0.
                sophong = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(objParams)));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }

            return sophong;
        }
    }
}
