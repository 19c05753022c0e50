/*
 * Reads and writes the contract health-check tables through the shared connection. Conclusion data
 * per visit (mabn, makb) comes from one scalar query in Get, which only changes the selected
 * expression. Writes use an update-or-insert pair in one command, so the first write to a visit or
 * room creates its row. The per-room queue rows are dated by UpdateNgaySTT, and DeleteKhacNgay
 * clears those not dated today. A room's queue number therefore restarts after it is deleted.
 */
using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Contract health checks: the conclusion of a visit (khamsuckhoehd, the visits of a contracting unit are
    /// psdangky rows with its madvhd), each room's queue number with its date (khamsuckhoehd_stt) and the
    /// dermatology detail rows (khamsuckhoehd_dalieuct).
    /// </summary>
    public class KhamSucKhoeHDAdapter
    {
        private NpgsqlConnection conn;

        public KhamSucKhoeHDAdapter()
        {
            conn = ClsConnection.conn;
        }

        private string Get(string column, string mabn, string makb)
        {
            // The column text is spliced into the SELECT; the methods below pass only fixed
            // expressions. nvd joins only while dangketluan = 1, so its names are null otherwise.
            string sql = " SELECT " + column + " FROM current.khamsuckhoehd ksk LEFT JOIN current.dmnhanvien nv ON ksk.manv = nv.manv " +
                         " LEFT JOIN current.dmnhanvien nvd ON ksk.manv_dangketluan = nvd.manv AND ksk.dangketluan = 1 " +
                         " WHERE ksk.mabn = :mabn AND ksk.makb = :makb ";
            object[,] param = { { "mabn", mabn }, { "makb", makb } };
            // ExecuteScalar gives the first column of the first row. Appending "" turns both a
            // missing row (null) and a null column (DBNull) into "", so callers cannot tell them
            // apart.
            return NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "";
        }

        public string GetKetLuan(string mabn, string makb)
        {
            return Get("ksk.ketluan", mabn, makb);
        }

        public string GetPhanLoaiKSK(string mabn, string makb)
        {
            return Get("ksk.phanloai_ksk", mabn, makb);
        }

        public string GetMaNVKetLuan(string mabn, string makb)
        {
            return Get("ksk.manv", mabn, makb);
        }

        public string GetBacSiKetLuan(string mabn, string makb)
        {
            // In PostgreSQL, || with a null part gives null, so a missing staff row or a null
            // holot or ten reads as "".
            return Get("nv.holot || ' ' || nv.ten", mabn, makb);
        }

        /// <summary>The doctor concluding the visit now (dangketluan = 1); "" when nobody is.</summary>
        public string GetMaNVDangKetLuan(string mabn, string makb)
        {
            return Get("CASE WHEN ksk.dangketluan = 1 THEN ksk.manv_dangketluan END", mabn, makb);
        }

        public string GetBacSiDangKetLuan(string mabn, string makb)
        {
            return Get("nvd.holot || ' ' || nvd.ten", mabn, makb);
        }

        /// <summary>Writes the visit's conclusion, adding its row the first time.</summary>
        public void UpdateKetLuan(string mabn, string makb, string manv, string ketluan, string phanloai_ksk)
        {
            // Two statements run in one command. The UPDATE changes the existing row. The INSERT
            // adds a row only when none exists for mabn and makb, so a repeated call adds nothing.
            // The lock columns are not touched, so a running dangketluan mark survives.
            string sql = " UPDATE current.khamsuckhoehd SET manv = :manv, ketluan = :ketluan, phanloai_ksk = :phanloai_ksk WHERE mabn = :mabn AND makb = :makb; " +
                         " INSERT INTO current.khamsuckhoehd (mabn, makb, manv, ketluan, phanloai_ksk) SELECT :mabn, :makb, :manv, :ketluan, :phanloai_ksk " +
                         " WHERE NOT EXISTS (SELECT 1 FROM current.khamsuckhoehd WHERE mabn = :mabn AND makb = :makb) ";
            object[,] param = { { "mabn", mabn }, { "makb", makb }, { "manv", manv }, { "ketluan", ketluan }, { "phanloai_ksk", phanloai_ksk } };
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }

        /// <summary>Marks the visit as being concluded by manv (trangthai 1) or frees it (0).</summary>
        public void UpdateDangKetLuan(string mabn, string makb, string manv, int trangthai)
        {
            // Uses the same update-then-insert pair, but touches only the lock columns, so an
            // existing conclusion stays. A row first created here has a null ketluan, which
            // GetKetLuan reads as "".
            string sql = " UPDATE current.khamsuckhoehd SET manv_dangketluan = :manv, dangketluan = :trangthai WHERE mabn = :mabn AND makb = :makb; " +
                         " INSERT INTO current.khamsuckhoehd (mabn, makb, manv_dangketluan, dangketluan) SELECT :mabn, :makb, :manv, :trangthai " +
                         " WHERE NOT EXISTS (SELECT 1 FROM current.khamsuckhoehd WHERE mabn = :mabn AND makb = :makb) ";
            object[,] param = { { "mabn", mabn }, { "makb", makb }, { "manv", manv }, { "trangthai", trangthai } };
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }

        /// <summary>The contracting unit's visits registered in the period, with the patient and the conclusion.</summary>
        public DataTable GetData(DateTime tungay, DateTime denngay, string madvhd)
        {
            // LEFT JOINs keep visits that have no conclusion row; for those, ketluan, manv and
            // bacsiketluan come back null. Registrations with a non-zero xoa are left out, and a
            // null xoa counts as live.
            string sql = " SELECT dk.mabn, dk.makb, dk.ngaydk, bn.holot || ' ' || bn.ten AS hoten, bn.ngaysinh, bn.gioitinh, " +
                         "        ksk.ketluan, ksk.phanloai_ksk, ksk.manv, nv.holot || ' ' || nv.ten AS bacsiketluan " +
                         " FROM " + ClsTableName.PsDangKy + " dk LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON dk.mabn = bn.mabn " +
                         "      LEFT JOIN current.khamsuckhoehd ksk ON dk.mabn = ksk.mabn AND dk.makb = ksk.makb " +
                         "      LEFT JOIN " + ClsTableName.DmNhanVien + " nv ON ksk.manv = nv.manv " +
                         " WHERE dk.madvhd = :madvhd AND dk.ngaydk::date BETWEEN :tungay::date AND :denngay::date AND COALESCE(dk.xoa,0) = 0 " +
                         " ORDER BY dk.ngaydk, dk.mabn ";
            object[,] param = { { "madvhd", madvhd }, { "tungay", tungay }, { "denngay", denngay } };
            return NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }

        public string GetSTT(string maphong)
        {
            string sql = " SELECT stt FROM current.khamsuckhoehd_stt WHERE maphong = :maphong ";
            // Returns "" when the room has no row or a null stt, so a caller parsing this as a
            // number must allow for "".
            return NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("maphong", maphong)) + "";
        }

        public string GetNgaySTT(string maphong)
        {
            string sql = " SELECT ngaystt FROM current.khamsuckhoehd_stt WHERE maphong = :maphong ";
            return NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("maphong", maphong)) + "";
        }

        /// <summary>Sets the room's queue number, adding the room's row the first time.</summary>
        public void UpdateSTT(string maphong, int stt)
        {
            // A room first added here gets no ngaystt from this statement.
            string sql = " UPDATE current.khamsuckhoehd_stt SET stt = :stt WHERE maphong = :maphong; " +
                         " INSERT INTO current.khamsuckhoehd_stt (maphong, stt) SELECT :maphong, :stt " +
                         " WHERE NOT EXISTS (SELECT 1 FROM current.khamsuckhoehd_stt WHERE maphong = :maphong) ";
            object[,] param = { { "maphong", maphong }, { "stt", stt } };
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }

        /// <summary>Dates the room's queue number today, adding the room's row the first time.</summary>
        public void UpdateNgaySTT(string maphong)
        {
            // now() and current_date in DeleteKhacNgay both come from the database server's clock,
            // not the workstation's.
            string sql = " UPDATE current.khamsuckhoehd_stt SET ngaystt = now() WHERE maphong = :maphong; " +
                         " INSERT INTO current.khamsuckhoehd_stt (maphong, ngaystt) SELECT :maphong, now() " +
                         " WHERE NOT EXISTS (SELECT 1 FROM current.khamsuckhoehd_stt WHERE maphong = :maphong) ";
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, new NpgsqlParameter("maphong", maphong));
        }

        public void UpdateNgaySTT_NULL(string maphong)
        {
            // Only updates, so a room with no row stays without one. A NULL ngaystt makes
            // DeleteKhacNgay drop the row.
            string sql = " UPDATE current.khamsuckhoehd_stt SET ngaystt = NULL WHERE maphong = :maphong ";
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, new NpgsqlParameter("maphong", maphong));
        }

        /// <summary>Drops the room's queue number unless it is dated today, so the room counts afresh.</summary>
        public void DeleteKhacNgay(string maphong)
        {
            // A row stamped today is kept. A row stamped any earlier or later day, or with NULL
            // ngaystt, is deleted, after which GetSTT returns "" for that room.
            string sql = " DELETE FROM current.khamsuckhoehd_stt WHERE maphong = :maphong AND (ngaystt IS NULL OR ngaystt::date != current_date) ";
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, new NpgsqlParameter("maphong", maphong));
        }

        /// <summary>Drops the dermatology detail rows of every day but today.</summary>
        public void DeleteKhacDaLieuCT()
        {
            string sql = " DELETE FROM current.khamsuckhoehd_dalieuct WHERE ngaykcb IS NULL OR ngaykcb::date != current_date ";
            // Has no parameters, so it clears the rows of every room and patient at once.
            NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
        }
    }
}
