/*
 * Stages a workstation's image rows in hinhanhtemp for one patient's test, removes them again, and
 * checks whether a workstation has any staged for a service and room. Each statement runs on the
 * shared ClsConnection connection with named parameters. The IEntity overloads unpack a
 * HinhAnhTemp and pass its fields on.
 */
using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>A workstation's staged images (hinhanhtemp), copied into pshinhanh when the result is saved.</summary>
    public class HinhAnhTempAdapter
    {
        private NpgsqlConnection conn;

        public HinhAnhTempAdapter()
        {
            conn = ClsConnection.conn;
        }

        public void Insert(IEntity entity)
        {
            // The cast throws InvalidCastException for any other IEntity type, so only HinhAnhTemp
            // objects may be passed here or to Delete.
            HinhAnhTemp h = (HinhAnhTemp)entity;
            Insert(h.Mabn, h.Makb, h.Macls, h.Ngaykcb, h.Madv, h.Maphong, h.Tenmay);
        }

        public void Insert(string mabn, string makb, string macls, DateTime ngaykcb, string madv, string maphong, string tenmay)
        {
            string sql = " INSERT INTO " + ClsTableName.HinhAnhTemp + " (mabn,makb,macls,ngaykcb,madv,maphong,tenmay) " +
                         " VALUES (:mabn,:makb,:macls,:ngaykcb,:madv,:maphong,:tenmay) ";
            object[,] param = { { "mabn", mabn }, { "makb", makb }, { "macls", macls }, { "ngaykcb", ngaykcb },
                                { "madv", madv }, { "maphong", maphong }, { "tenmay", tenmay } };
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }

        /// <summary>Drops what the workstation staged for the entity's patient and test.</summary>
        public void Delete(IEntity entity)
        {
            HinhAnhTemp h = (HinhAnhTemp)entity;
            // Ngaykcb, Madv and Maphong are not matched, so every row this workstation staged for
            // the patient, visit and test is removed, whatever its date, service or room.
            string sql = " DELETE FROM " + ClsTableName.HinhAnhTemp + " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND tenmay = :tenmay ";
            object[,] param = { { "mabn", h.Mabn }, { "makb", h.Makb }, { "macls", h.Macls }, { "tenmay", h.Tenmay } };
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }

        public bool Exists(string madv, string maphong, string tenmay)
        {
            // The patient and test play no part: the result is true as soon as any row for this
            // service, room and workstation exists. EXISTS always yields one row, so the scalar is
            // never missing.
            string sql = " SELECT EXISTS (SELECT 1 FROM " + ClsTableName.HinhAnhTemp + " WHERE madv = :madv AND maphong = :maphong AND tenmay = :tenmay) ";
            object[,] param = { { "madv", madv }, { "maphong", maphong }, { "tenmay", tenmay } };
            return Convert.ToBoolean(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)));
        }
    }
}
