/*
 * Lists the distinct doctors, by manv with full name, who have examinations in a date range,
 * optionally narrowed by an SQL condition that the caller supplies.
 */
using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>The doctors who examined patients (khambenh) in a period.</summary>
    public class KhamBenhAdapter
    {
        private NpgsqlConnection conn;

        public KhamBenhAdapter()
        {
            conn = ClsConnection.conn;
        }

        public DataTable GetDanhSachBacSi(DateTime tungay, DateTime denngay)
        {
            // An empty condition adds no clause, so this is the whole-day list.
            return GetDanhSachBacSiKham(tungay, denngay, "");
        }

        /// <summary>As GetDanhSachBacSi, narrowed by an SQL condition on kb.ngaykcb (morning or afternoon) when one is given.</summary>
        public DataTable GetDanhSachBacSiKham(DateTime tungay, DateTime denngay, string dieukienSangChieu)
        {
            // Both ends are cast to dates, so whole days count inclusively: a visit late on
            // denngay's day is still in. Rows with null or empty manv are skipped, and hoten is
            // null when the staff row is missing or either name part is null.
            string sql = " SELECT DISTINCT kb.manv, nv.holot || ' ' || nv.ten AS hoten " +
                         " FROM " + ClsTableName.KhamBenh + " kb LEFT JOIN current.dmnhanvien nv ON kb.manv = nv.manv " +
                         " WHERE kb.ngaykcb::date BETWEEN :tungay::date AND :denngay::date AND COALESCE(kb.manv,'') != '' " +
                         (string.IsNullOrEmpty(dieukienSangChieu) ? "" : " AND " + dieukienSangChieu) +
                         " ORDER BY kb.manv ";
            object[,] param = { { "tungay", tungay }, { "denngay", denngay } };
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }
    }
}
