/*
 * Reads and updates rows of a PostgreSQL database through Npgsql on the shared Conn connection.
 * The two write methods set or clear the soctcd number and the dacd flag on matching rows of
 * current.chungtu and current.pshdxn. Each call runs inside one serializable transaction, so both
 * tables change together or neither does. The read methods build SELECT text, either with Npgsql
 * named parameters or with string values passed through EscapeSqlLiteral. They run it with
 * getTable, getOneRow or ExecuteScalar and return a bool, an int or a Hashtable of one row's
 * columns. KiemTraPhanTramThu first loads a bnnoitru row through kiemtraptthu and then passes its
 * values to KiemTraPTThu, which compares stored ptthu percentages.
 */
using System;
using System.Collections;
using System.Data;
using Npgsql;
using LORDELIX.Common;
using LORDELIX.Common.Db;
using LORDELIX.Common.Db.Helpers;
namespace LORDELIX.Classes
{
    public partial class xAdaptersBC
        : Functions
    {
        #region Public Procedures

        #region DeleteTHChuyenDoi
        /// <summary>
        /// Resets soctcd to '' and dacd to 0 on non-deleted rows of chungtu and pshdxn that carry
        /// the given psothcd within one madv, thangkt, namkt and noitru value. Both updates run in
        /// one transaction that this method opens, commits or rolls back itself.
        /// </summary>
        public void DeleteTHChuyenDoi(string pmadv, string psothcd, string pthangkt, string pnamkt, int pNoiTru, string pLoaiXN)
        {
            string cmdText = "";
            // Serializable isolation with a single commit means a failure in the pshdxn update
            // also undoes the chungtu update made just before it.
            NpgsqlTransaction trans = Conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                cmdText = "";
                cmdText += " UPDATE current.chungtu SET ";
                cmdText += "   soctcd = '', ";
                cmdText += "   dacd = 0 ";
                // pNoiTru is an int, so it is inserted as digits. coalesce turns a NULL noitru
                // into 0, so pNoiTru 0 also matches rows whose noitru is NULL.
                cmdText += " WHERE coalesce(noitru,0) = " + pNoiTru.ToString();
                cmdText += " AND coalesce(xoa,0) = 0 ";
                cmdText += " AND thangkt = :thangkt ";
                cmdText += " AND namkt = :namkt";
                cmdText += " AND madv = :madv ";
                // Only rows stamped with exactly this number are reset. SQL equality never matches
                // NULL, so an empty psothcd matches rows whose soctcd is '' but not rows whose
                // soctcd is NULL.
                cmdText += " AND soctcd = :soctcd ";
                NpgsqlCommand cmd = new NpgsqlCommand(cmdText, Conn);
                cmd.Parameters.AddWithValue(":soctcd", psothcd);
                cmd.Parameters.AddWithValue(":thangkt", pthangkt);
                cmd.Parameters.AddWithValue(":namkt", pnamkt);
                cmd.Parameters.AddWithValue(":madv", pmadv);
                cmd.Transaction = trans;
                cmd.ExecuteNonQuery();

                cmdText = "";
                cmdText += " UPDATE current.pshdxn SET ";
                cmdText += "   soctcd = '', ";
                cmdText += "   dacd = 0 ";
                cmdText += " WHERE coalesce(noitru,0) = " + pNoiTru.ToString();
                cmdText += " AND coalesce(xoa,0) = 0 ";
                cmdText += " AND thangkt = :thangkt " ;
                cmdText += " AND namkt = :namkt";
                cmdText += " AND madv = :madv ";
                cmdText += " AND soctcd = :soctcd ";
                NpgsqlCommand cmdPS = new NpgsqlCommand(cmdText, Conn);
                cmdPS.Parameters.AddWithValue(":soctcd", psothcd);
                cmdPS.Parameters.AddWithValue(":thangkt", pthangkt);
                cmdPS.Parameters.AddWithValue(":namkt", pnamkt);
                cmdPS.Parameters.AddWithValue(":madv", pmadv);
                cmdPS.Transaction = trans;
                cmdPS.ExecuteNonQuery();

                // Commit happens only after both tables have been updated; an exception in either
                // update goes to the rollback below instead.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // The rollback discards both updates, and the exception is then thrown again to
                // the caller.
                trans.Rollback();
                throw ex;
            }
        }

        #endregion

        #region UpdateTHChuyenDoi
        /// <summary>
        /// With pinsert true, allocates the next six-digit soctcd and stamps it, with dacd 1, the
        /// current date and ptungay/pdenngay, on chungtu rows whose sohd appears in pchitiet. The
        /// same number is stamped on pshdxn rows that match both sohd and mahh. With pinsert false,
        /// the same rows get soctcd '', dacd 0 and NULL dates.
        /// </summary>
        public void UpdateTHChuyenDoi(bool pinsert, string pmadv, DateTime ptungay, DateTime pdenngay, string pthangkt, string pnamkt,  DataTable pchitiet, int pNoiTru, string pLoaiXN, string ptutruc, bool pcheckTuTruc)
        {
            string cmdText = "";
            string tutruc = "";
            DataTable dt = new DataTable();
            // The stamp date comes from dhadapters.getDateSYS converted with Convert.ToDateTime.
            // It is read before the transaction begins, and one value is used for every row.
            DateTime currentday = Convert.ToDateTime(dhadapters.getDateSYS());
            NpgsqlTransaction trans = Conn.BeginTransaction(IsolationLevel.Serializable);
            int dacd; DateTime? ngaythcd; DateTime? tungaythcd; DateTime? denngaythcd; string psothcd = "";

            // When pcheckTuTruc is false, tutruc is ''. The updates compare tutruc with '=', so
            // they then match only rows whose tutruc is '' and never rows where it is NULL.
            if (pcheckTuTruc)
            {
                tutruc = ptutruc;
            }
            else
                tutruc = "";

                try
                {
                    cmdText = "";
                    // Takes the highest numeric soctcd across loaixn 'xbb', 'nkt' and 'ttt',
                    // counting only non-deleted, non-empty, exactly six-character values. There is
                    // no madv filter, so one sequence is shared by all units. The query runs
                    // inside the serializable transaction.
                    cmdText += " select max(cast(soctcd as numeric)) ";
                    cmdText += " from current.chungtu ";
                    cmdText += " where loaixn IN ('xbb','nkt','ttt') ";
                    cmdText += " and coalesce(soctcd,'') != '' ";
                    cmdText += " AND coalesce(xoa,0) = 0 ";
                    cmdText += " and length(coalesce(soctcd,''))=6";
                    NpgsqlCommand cmdMax = new NpgsqlCommand(cmdText,Conn);
                    cmdMax.Transaction = trans;
                    object result = cmdMax.ExecuteScalar();
                    // With no qualifying rows max returns NULL, which becomes 0, so the first
                    // number handed out is 000001.
                    result = result == DBNull.Value ? 0 : result;
                    // Worked example: a max of 41 gives "41", then 42, then "000042". After 999999
                    // the result is 1000000, seven characters, which the length filter above
                    // leaves out of later max scans.
                    psothcd = (Convert.ToInt32(result.ToString().Trim()) + 1).ToString().PadLeft(6, '0');

                    // The number is computed on both paths; when clearing it is replaced by '' so
                    // the rows lose their stamp.
                    if (!pinsert)
                    {
                        psothcd = "";
                        dacd = 0;
                        ngaythcd = null;
                        tungaythcd = null;
                        denngaythcd = null;
                    }
                    else
                    {
                        dacd = 1;
                        ngaythcd = currentday;
                        tungaythcd = ptungay;
                        denngaythcd = pdenngay;
                    }

                    // Each row of pchitiet produces one chungtu update and one pshdxn update. The
                    // table must have sohd and mahh columns, because the DataRow indexer throws on
                    // a missing column name. A DBNull cell turns into '' through ToString.
                    foreach (DataRow dr in pchitiet.Rows)
                    {
                        cmdText = "";
                        cmdText += " UPDATE current.chungtu SET ";
                        cmdText += "   soctcd = :soctcd, ";
                        cmdText += "   dacd = :dacd, ";
                        cmdText += "   ngaythcd = :ngaythcd, ";
                        cmdText += "   tungay = :tungay, ";
                        cmdText += "   denngay = :denngay ";
                        // The chungtu row is matched by sohd alone. Several pchitiet rows with the
                        // same sohd but different mahh therefore apply the same chungtu update
                        // more than once with identical values.
                        cmdText += " WHERE sohd = :sohd ";
                        cmdText += " AND coalesce(noitru,0) = " + pNoiTru.ToString();
                        cmdText += " AND coalesce(xoa,0) = 0 ";
                        cmdText += " AND thangkt = :thangkt ";
                        cmdText += " AND namkt = :namkt";
                        cmdText += " AND madv = :madv ";
                        cmdText += " AND tutruc = :tutruc ";
                        NpgsqlCommand cmd = new NpgsqlCommand(cmdText,Conn,trans);
			cmd.Parameters.AddWithValue(":soctcd", psothcd);
			cmd.Parameters.AddWithValue(":dacd", dacd);
			// An empty nullable DateTime boxes to null, which the ?? turns into DBNull.Value, so
			// clearing writes SQL NULL into the date columns.
			cmd.Parameters.AddWithValue(":ngaythcd", (object)ngaythcd ?? DBNull.Value);
			cmd.Parameters.AddWithValue(":sohd", dr["sohd"]?.ToString() ?? "");
			cmd.Parameters.AddWithValue(":tungay", (object)tungaythcd ?? DBNull.Value);
			cmd.Parameters.AddWithValue(":denngay", (object)denngaythcd ?? DBNull.Value);
			cmd.Parameters.AddWithValue(":thangkt", pthangkt);
			cmd.Parameters.AddWithValue(":namkt", pnamkt);
			cmd.Parameters.AddWithValue(":madv", pmadv);
			cmd.Parameters.AddWithValue(":tutruc", tutruc);

                        // The pshdxn update also filters on mahh, so only the detail lines listed
                        // in pchitiet are stamped, and only soctcd and dacd are changed there.
                        cmdText = "";
                        cmdText += " UPDATE current.pshdxn SET ";
                        cmdText += "   soctcd = :soctcd, ";
                        cmdText += "   dacd = :dacd ";
                        cmdText += " WHERE sohd = :sohd ";
                        cmdText += " AND mahh = :mahh ";
                        cmdText += " AND coalesce(noitru,0) = " + pNoiTru.ToString();
                        cmdText += " AND coalesce(xoa,0) = 0 ";
                        cmdText += " AND thangkt = :thangkt ";
                        cmdText += " AND namkt = :namkt";
                        cmdText += " AND madv = :madv ";
			cmdText += " AND tutruc = :tutruc ";
			NpgsqlCommand cmdPS = new NpgsqlCommand(cmdText,Conn, trans);
			cmdPS.Parameters.AddWithValue(":soctcd", psothcd);
			cmdPS.Parameters.AddWithValue(":dacd", dacd);
			cmdPS.Parameters.AddWithValue(":sohd", dr["sohd"]?.ToString() ?? "");
			cmdPS.Parameters.AddWithValue(":mahh", dr["mahh"]?.ToString() ?? "");
			cmdPS.Parameters.AddWithValue(":thangkt", pthangkt);
			cmdPS.Parameters.AddWithValue(":namkt", pnamkt);
			cmdPS.Parameters.AddWithValue(":madv", pmadv);
			cmdPS.Parameters.AddWithValue(":tutruc", tutruc);

                        // Both commands are built first and then executed chungtu-first; either
                        // failure skips the commit and goes to the rollback.
                        cmd.ExecuteNonQuery();
                        cmdPS.ExecuteNonQuery();                       
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    throw ex;
                }
        }
        #endregion

        #region KiemTraXQ
        /// <summary>
        /// Returns true when at least one chidinhcls row for the patient keys refers to a dmcls
        /// entry with kho 'HA' and a maloai in the ploaicls list. Because the WHERE clause tests
        /// cls columns, chidinhcls rows without a dmcls match drop out despite the LEFT JOIN.
        /// </summary>
        public bool KiemTraXQ(string pmabn, string pmaba, string ploaicls)
        {

            bool bl = false;
            string strSQL = "";
            try
            {
                strSQL = "";
                strSQL += " SELECT ls.macls ";
                strSQL += "FROM current.chidinhcls ls ";
                strSQL += "    LEFT JOIN current.dmcls cls ON ls.macls = cls.macls ";
                // upper() is applied only to the column, so list items must already be uppercase
                // to match; for "xq,CT" only 'CT' can match. An empty ploaicls yields "IN ()",
                // which PostgreSQL rejects, and that exception reaches the caller.
                strSQL += "WHERE upper(cls.kho) = 'HA' AND upper(cls.maloai) IN (" + BuildSqlLiteralList(ploaicls) + ") ";
                strSQL += "AND mabn = '" + EscapeSqlLiteral(pmabn) + "' AND maba = '" + EscapeSqlLiteral(pmaba) + "'";
                DataTable dt = getTable(strSQL);
                if (dt.Rows.Count > 0)
                    bl = true;
                else
                    bl = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bl;
        }
        #endregion

        #region getThongTinBenhNhan
        /// <summary>
        /// Returns one row as a Hashtable keyed by column name. An empty pmacon reads the inpatient
        /// record from bnnoitru with its lookup joins. Otherwise the child record in ttcon is read
        /// under the mother's keys, with columns aliased to the same names so callers read the same
        /// keys either way.
        /// </summary>
        public Hashtable getThongTinBenhNhan(string pmabn, string pmaba, string pmakb, string pmacon)
        {
            Hashtable ht = new Hashtable();
            string strSQL = "";
            try
            {
                // Only the exact empty string takes this branch. A null pmacon goes to the ttcon
                // branch, where EscapeSqlLiteral turns it into '' and the filter becomes tt.maba =
                // ''.
                if (pmacon == "")
                {
                    strSQL = "";
                    strSQL += " SELECT nt.mabn, nt.maba, nt.makb, nt.soluu, bn.holot, bn.ten, bn.ngaysinh, nt.namsinh, bn.gioitinh, ";
                    strSQL += "       bn.cmnd,bn.giayks, CASE WHEN bn.noict != '' THEN bn.noict ELSE bn.diachi END AS diachi, ";
                    strSQL += "       bn.noict, COALESCE(dk.tuoi,0) as tuoi, COALESCE(dk.dvttuoi,0) as dvttuoi, nt.ngayvv,  ";
                    // A missing discharge time is replaced by LOCALTIMESTAMP, the database's
                    // current time without zone, so callers always get a value in ngayrv.
                    strSQL += "       CASE WHEN nt.ngayrv is null THEN LOCALTIMESTAMP ELSE nt.ngayrv END as ngayrv, ";
                    strSQL += "       CASE WHEN nt.ngaytachthe is null THEN null ELSE nt.ngaytachthe END as ngaytachthe, ";
                    strSQL += "       nt.mathe, nt.ngaybd, nt.ngaykt, nt.mabvdk, bv.tenbv as tenbvdk,nt.mabvkb, nt.macc, COALESCE(nt.ptthu, 0) as ptthu, COALESCE(nt.tienthu, 0) as tienthu,";
                    strSQL += "       nt.madt, dt.tendt, COALESCE(dt.bhyt,0) as bhyt, nt.maphong, nt.sogiuong, COALESCE(nt.tinhtrangvv, '0') as tinhtrangvv, ";
                    strSQL += "       nt.madv, dv.tendv,dv.ma_khoa_cv2348, nt.thangkt, nt.namkt, coalesce(nt.vanchuyen, 0) as vanchuyen,";
                    strSQL += "       nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp, nt.maicdvv, nt.kqcdoanvv, ";
                    strSQL += "       COALESCE(nt.tienhotro, 0) as tienhotro, COALESCE(nt.ptngansach, 0) as ptngansach, nt.mahongheo, ";
                    // maql is the single character at position 3 of mathe (SQL substring is
                    // 1-based); for example "XY7..." gives '7'.
                    strSQL += "       coalesce(nt.tuyenbv, 0) as tuyenbv,coalesce(nt.tuyen, 0) as tuyen, nt.mayhct, substring(nt.mathe, 3, 1) as maql, ";
                    strSQL += "       nt.tenyhct, nt.maicdxml, nt.kqcdoanxml, nt.maicdpxml, ";
                    strSQL += "       coalesce(nt.mienchitra, 0) as mienchitra, nt.ngaymienct, nt.ngaymienct_ketthuc , nt.ngay5nam, ";
                    strSQL += "       case when coalesce(nt.ngaymienct, null) = null then '' else cast(to_char(nt.ngaymienct, 'yyyyMMdd') as varchar) end as ngay_mienct, ";
                    strSQL += "       case when coalesce(nt.ngaymienct_ketthuc, null) = null then '' else cast(to_char(nt.ngaymienct_ketthuc, 'yyyyMMdd') as varchar) end as ngay_mienct_ketthuc, ";
                    strSQL += "       nt.manv, nv.holot || ' ' || nv.ten as tennv, nt.makq, nt.maxt, nt.dtss, nt.thang_qt, nt.nam_qt, ";
                    strSQL += "       nt.manoigt, bv2.tenbv as noichuyenden, cv.mabv as manoichuyendi, bv3.tenbv as noichuyendi, nt.buong, dk.ngaydk, COALESCE(nt.thetam,0) as thetam, COALESCE(nt.tuyenxml,0) as tuyenxml, COALESCE(nt.sdnguonkhac,0) as sdnguonkhac, nt.mahongheo ";
                    strSQL += " FROM current.bnnoitru nt ";
                    strSQL += "     LEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn ";
                    strSQL += "     LEFT JOIN current.chuyenvien cv ON nt.mabn = cv.mabn and nt.maba = cv.maba AND COALESCE(cv.noitru, 0) != 2 AND COALESCE(cv.xoa, 0) = 0 ";
                    strSQL += "     LEFT JOIN current.psdangky dk ON nt.mabn = dk.mabn AND nt.maba = nt.maba AND nt.makb = dk.makb ";
                    strSQL += "     LEFT JOIN current.dmdonvi dv ON nt.madv = dv.madv ";
                    strSQL += "     LEFT JOIN current.dmdoituong dt ON nt.madt = dt.madt ";
                    strSQL += "     LEFT JOIN current.dmnhanvien nv ON nt.manv = nv.manv ";
                    strSQL += "     LEFT JOIN current.dmbenhvien bv ON nt.mabvdk = bv.mabv ";
                    strSQL += "     LEFT JOIN current.dmbenhvien bv2 ON nt.manoigt = bv2.mabv ";
                    strSQL += "     LEFT JOIN current.dmbenhvien bv3 ON cv.mabv = bv3.mabv ";
                    strSQL += " WHERE nt.mabn = '" + EscapeSqlLiteral(pmabn) + "' ";
                    strSQL += "   AND nt.maba = '" + EscapeSqlLiteral(pmaba) + "' ";
                    strSQL += "   AND nt.makb = '" + EscapeSqlLiteral(pmakb) + "' ";
                    // Only bnnoitru rows with namvien equal to 1 qualify; a NULL namvien counts as
                    // 0 and is excluded.
                    strSQL += "   AND COALESCE(nt.namvien,0) = 1 ";
                }
                else
                {
                    strSQL = "";
                    // The mother's keys come back as mabn/maba/makb and the child's maba as macon.
                    // hoten goes into holot with an empty ten, so code that joins holot and ten
                    // still gets the full name.
                    strSQL += "SELECT tt.mabnme as mabn, tt.mabame as maba, tt.makbme as makb, tt.maba as macon, nt.soluu, ";
                    strSQL += "    tt.hoten as holot, '' as ten, tt.ngaysinh, COALESCE(tt.namsinh, 0) as namsinh, tt.gioitinh, ";
                    strSQL += "    '' as cmnd, tt.giayks, tt.diachi, tt.noigt, tt.tuoi, tt.dvtuoi as dvttuoi, nt.ngayvv, ";
                    strSQL += "    CASE WHEN nt.ngayrv is null THEN LOCALTIMESTAMP ELSE nt.ngayrv END as ngayrv, ";
                    // ngaytachthe is the child's birth date when loaitt is 0 or NULL and NULL
                    // otherwise.
                    strSQL += "    CASE WHEN COALESCE(tt.loaitt,0) = 0 THEN tt.ngaysinh ELSE NULL END AS ngaytachthe, tt.mathe, tt.ngaybd, tt.ngaykt, tt.mabvdk, bv.tenbv as tenbvdk,  ";
                    strSQL += "    tt.macc, COALESCE(tt.ptthu, 0) as ptthu, COALESCE(nt.tienthu, 0) as tienthu, tt.ptngansach, tt.mahongheo, ";
                    strSQL += "    tt.madt, dt.tendt, COALESCE(dt.bhyt, 0) as bhyt, nt.maphong, nt.sogiuong,  ";
                    strSQL += "    COALESCE(nt.tinhtrangvv, '0') as tinhtrangvv, ";
                    strSQL += "    nt.madv, dv.tendv,dv.ma_khoa_cv2348, tt.thangkt, tt.namkt, coalesce(tt.vanchuyen, 0) as vanchuyen, ";
                    strSQL += "    tt.maicd, tt.kqcdoan, tt.maicdp, tt.kqcdoanp, nt.maicdvv, nt.kqcdoanvv, ";
                    // Fields the child record does not carry are returned as constants (0 or NULL)
                    // so the key set matches the other branch.
                    strSQL += "    0 as tienhotro,0 as ptngansach,  ";
                    strSQL += "    coalesce(tt.tuyenbv, 0) as tuyenbv,coalesce(tt.tuyen, 0) as tuyen, nt.mayhct, substring(tt.mathe, 3, 1) as maql, ";
                    strSQL += "    nt.tenyhct, nt.maicdxml, nt.kqcdoanxml, nt.maicdpxml, ";
                    strSQL += "    0 as mienchitra, null as ngaymienct , null as ngay5nam,  ";
                    strSQL += "    case when coalesce(nt.ngaymienct, null) = null then '' else cast(to_char(nt.ngaymienct, 'yyyyMMdd') as varchar) end as ngay_mienct, ";
                    strSQL += "    tt.manv, nv.holot || ' ' || nv.ten as tennv, nt.makq, nt.maxt, nt.dtss, nt.mabvkb, tt.thang_qt, tt.nam_qt,  ";
                    strSQL += "    nt.manoigt, '' as noichuyenden, '' as manoichuyendi, '' as noichuyendi, nt.buong, COALESCE(tt.thetam,0) as thetam, COALESCE(tt.tuyenxml,0) as tuyenxml, COALESCE(tt.sdnguonkhac,0) as sdnguonkhac, nt.mahongheo";
                    strSQL += " FROM current.ttcon tt ";
                    // The mother's bnnoitru row is joined on mabn and maba only, and supplies the
                    // room, ward, unit and diagnosis fields for the child.
                    strSQL += "    LEFT JOIN current.bnnoitru nt ON tt.mabnme = nt.mabn AND tt.mabame = nt.maba ";
                    strSQL += "    LEFT JOIN current.dmbenhvien bv ON tt.mabvdk = bv.mabv ";
                    strSQL += "    LEFT JOIN current.dmdoituong dt ON tt.madt = dt.madt ";
                    strSQL += "    LEFT JOIN current.dmdonvi dv ON nt.madv = dv.madv ";
                    strSQL += "    LEFT JOIN current.dmnhanvien nv ON tt.manv = nv.manv ";
                    strSQL += " WHERE tt.mabnme = '" + EscapeSqlLiteral(pmabn) + "' ";
                    strSQL += "    AND tt.mabame = '" + EscapeSqlLiteral(pmaba) + "'";
                    strSQL += "    AND tt.makbme = '" + EscapeSqlLiteral(pmakb) + "'";
                    strSQL += "    AND tt.maba = '" + EscapeSqlLiteral(pmacon) + "'";
                }

                // Both branches go through getOneRow, so the shape of the returned Hashtable, and
                // what it holds when nothing matches, is decided by that helper.
                ht = getOneRow(strSQL);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ht;
        }
        #endregion

        #region getThongTinBH2

        /// <summary>
        /// Reads one ttcon row under the mother's keys. A non-empty macon selects the loaitt 0
        /// record and an empty macon the loaitt 1 record; the value of macon is not part of the
        /// filter. A null macon throws at Equals, and the exception is rethrown.
        /// </summary>
        public Hashtable getThongTinBH2(string pmabn, string pmaba, string pmakb, string macon)
        {
            Hashtable ht = new Hashtable();
            string strSQL = "";
            try
            {
                if (!macon.Equals(""))
                {
                    strSQL = "";
                    strSQL += " SELECT ttc.mabnme, ttc.mabame, ttc.makbme, ttc.maba, ttc.hoten, ";
                    strSQL += "    ttc.vanchuyen, ttc.mabvdk, ttc.tenbvdk, ttc.mathe, ttc.macc,  ";
                    strSQL += "    ttc.diachi, ttc.ptthu, ttc.ngaybd, ttc.ngaykt, ttc.tienhotro, ";
                    strSQL += "    ttc.tienthu_ktc, ttc.tuyenbv, ttc.ptngansach, ttc.mahongheo, ";
                    strSQL += "    COALESCE(ttc.sdnguonkhac,0) as sdnguonkhac, COALESCE(ttc.tuyen,0) as tuyen, ";
                    strSQL += "    COALESCE(ttc.mienchitra,0) as mienchitra, ngaymienct, ngaymienct_ketthuc, ";
                    strSQL += "    case when coalesce(ngaymienct, null) = null then '' else cast(to_char(ngaymienct, 'yyyyMMdd') as varchar) end as ngay_mienct, ";
                    strSQL += "    case when coalesce(ngaymienct_ketthuc, null) = null then '' else cast(to_char(ngaymienct_ketthuc, 'yyyyMMdd') as varchar) end as ngay_mienct_ketthuc, ";
                    strSQL += "    COALESCE(ttc.loaitt,0) as loaitt, ttc.ngaysinh ";
                    strSQL += " FROM current.ttcon ttc ";
                    strSQL += " WHERE ttc.mabnme = '" + EscapeSqlLiteral(pmabn) + "' ";
                    strSQL += " AND ttc.mabame = '" + EscapeSqlLiteral(pmaba) + "' ";
                    strSQL += " AND ttc.makbme = '" + EscapeSqlLiteral(pmakb) + "' ";
                    strSQL += " AND COALESCE(ttc.loaitt,0) = 0 ";
                }
                else
                {
                    strSQL = "";
                    strSQL += " SELECT ttc.mabnme, ttc.mabame, ttc.makbme, ttc.maba, ttc.hoten, ";
                    strSQL += "    ttc.vanchuyen, ttc.mabvdk, ttc.tenbvdk, ttc.mathe, ttc.macc,  ";
                    strSQL += "    ttc.diachi, ttc.ptthu, ttc.ngaybd, ttc.ngaykt, ttc.tienhotro, ";
                    strSQL += "    ttc.tienthu_ktc, ttc.tuyenbv, ttc.ptngansach, ttc.mahongheo, ";
                    strSQL += "    COALESCE(ttc.sdnguonkhac,0) as sdnguonkhac, COALESCE(ttc.tuyen,0) as tuyen, ";
                    strSQL += "    COALESCE(ttc.mienchitra,0) as mienchitra, ngaymienct, ngaymienct_ketthuc, ";
                    strSQL += "    case when coalesce(ngaymienct, null) = null then '' else cast(to_char(ngaymienct, 'yyyyMMdd') as varchar) end as ngay_mienct, ";
                    strSQL += "    case when coalesce(ngaymienct_ketthuc, null) = null then '' else cast(to_char(ngaymienct_ketthuc, 'yyyyMMdd') as varchar) end as ngay_mienct_ketthuc, ";
                    strSQL += "    COALESCE(ttc.loaitt,0) as loaitt, ttc.ngaysinh ";
                    strSQL += " FROM current.ttcon ttc ";
                    strSQL += " WHERE ttc.mabnme = '" + EscapeSqlLiteral(pmabn) + "' ";
                    strSQL += " AND ttc.mabame = '" + EscapeSqlLiteral(pmaba) + "' ";
                    strSQL += " AND ttc.makbme = '" + EscapeSqlLiteral(pmakb) + "' ";
                    strSQL += " AND COALESCE(ttc.loaitt,0) = 1 ";
                }
                
                ht = getOneRow(strSQL);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ht;
        }
        #endregion

        #region getBHYT
        /// <summary>
        /// Looks up the bhyt value of one madt in the table named by xTables.dmdoituong, using a
        /// bound parameter; a null madt is sent as ''.
        /// </summary>
        public int getBHYT(string madt)
        {
            int bhyt = 0;
            string strSQL = "";
            try
            {
                strSQL = strSQL + " SELECT bhyt FROM " + xTables.dmdoituong + " WHERE madt = :madt ";
                NpgsqlCommand cmd = new NpgsqlCommand(strSQL, Conn);
                cmd.Parameters.AddWithValue(":madt", madt ?? "");
                // Prefixing "0" makes no row (null) and a NULL value (DBNull, whose ToString is
                // "") parse as 0, while 1 becomes "01" and parses as 1. The Int16 result is then
                // widened to int.
                bhyt = Convert.ToInt16("0" + cmd.ExecuteScalar()?.ToString());
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bhyt;
        }
        #endregion

        #region updateKhoChanKhoLe
        public void updateKhoChanKhoLe(string khochan, string khole)
        {
            try
            {
            }
            catch (Exception)
            {
                trans.Rollback();
            }
        }
        #endregion

        #region KiemTraPhanTramThu
        /// <summary>
        /// Returns true only for a row with insurance (bhyt 1), a non-empty mathe and mienchitra 0
        /// whose ptthu check in KiemTraPTThu reports a mismatch. An empty Hashtable from
        /// kiemtraptthu, or any other case, returns false.
        /// </summary>
        public bool KiemTraPhanTramThu(string mabn, string maba, string makb, int toacon)
        {
            bool bRet= false;
            try
            {
                Hashtable htbnnt = kiemtraptthu(mabn, maba, makb);
                if (htbnnt.Count > 0)
                {
                        
                    // The "0" prefix turns a missing key or NULL into 0 and keeps real values:
                    // tuyen "2" becomes "02", which parses as 2, and ptthu "80" becomes "080",
                    // which parses as 80.
                    int tuyen = Convert.ToInt16("0" + htbnnt["tuyen"]?.ToString());
                    int mienchitra = Convert.ToInt16("0" + htbnnt["mienchitra"]?.ToString());
                    double ptthu = Convert.ToDouble("0" + htbnnt["ptthu"]?.ToString());
                    string macc = htbnnt["macc"]?.ToString() ?? "";
                    string maql = htbnnt["maql"]?.ToString() ?? "";
                    string mathe = htbnnt["mathe"]?.ToString() ?? "";
                    int bhyt = Convert.ToInt16("0" + htbnnt["bhyt"]?.ToString());

                    // This is the only place the percentage check runs. Any non-zero mienchitra,
                    // an empty mathe or a non-1 bhyt returns false without querying further.
                    if (mienchitra == 0 && mathe != "" && bhyt == 1)
                        bRet = KiemTraPTThu(tuyen, ptthu, macc, maql, mabn, maba, makb, toacon);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRet;
        }

        /// <summary>
        /// Loads one bnnoitru row for the three keys together with the bhyt value of its madt,
        /// deriving maql only when the trimmed mathe is longer than 4 characters and using ''
        /// otherwise.
        /// </summary>
        private Hashtable kiemtraptthu(string mabn, string maba, string makb)
        {
            Hashtable htRet = new Hashtable();
            string strSQL = "";
            try
            {
                strSQL = "";
                strSQL += " SELECT DISTINCT mabn, maba, makb, mathe, macc, themoi, ptthu, tuyen, dtss, mienchitra, ngaymienct, ";
                strSQL += "     CASE WHEN length(trim(mathe)) > 4 THEN substring(mathe,3,1) ELSE '' END as maql, ";
                strSQL += "     bh.bhyt ";
                strSQL += " FROM current.bnnoitru nt";
                strSQL += "     LEFT JOIN current.dmdoituong bh ON nt.madt = bh.madt";
                strSQL += " WHERE mabn = '" + EscapeSqlLiteral(mabn) + "'";
                strSQL += "     AND maba = '" + EscapeSqlLiteral(maba) + "'";
                strSQL += "     AND makb = '" + EscapeSqlLiteral(makb) + "'";

                htRet = getOneRow(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return htRet;
        }

        /// <summary>
        /// Returns true when two ptthu percentages differ. For pTuyen 1, the caller's pPTThu is
        /// compared with the stored record's ptthu. For any other pTuyen, the stored ptthu is
        /// compared with the dmchucai rate for pChuCai and pQuyenLoi. Example: tuyen 2, stored 80
        /// and dmchucai 100 gives true.
        /// </summary>
        public bool KiemTraPTThu(int pTuyen, double pPTThu, string pChuCai, string pQuyenLoi, string pMaBN, string pMaBA, string pMaKB, int pToaCon)
        {
            bool ret = false;
            double ptthu = 0;
            double ptthu_1 = 0;
            string strSQL = "";
            string strSQL1 = "";
            try
            {
                // pToaCon picks the source record: 0 reads bnnoitru, 1 reads the ttcon row with
                // loaitt 0, and any other value reads the ttcon row with loaitt 1.
                if (pToaCon == 0)
                {
                    strSQL += " SELECT ptthu ";
                    strSQL += " FROM current.bnnoitru ";
                    strSQL += " WHERE COALESCE(mabn,'') = :mabn ";
                    strSQL += " AND COALESCE(maba,'') = :maba ";
                    strSQL += " AND COALESCE(makb,'') = :makb ";
                    // The query also requires the stored tuyen to equal pTuyen. If it does not, no
                    // row is found and ptthu falls back to 0 below.
                    strSQL += " AND COALESCE(tuyen,0) = " + pTuyen.ToString();
                }
                else if (pToaCon == 1)
                {
                    strSQL += " SELECT ptthu ";
                    strSQL += " FROM current.ttcon ";
                    strSQL += " WHERE COALESCE(mabnme,'') = :mabn ";
                    strSQL += " AND COALESCE(mabame,'') = :maba ";
                    strSQL += " AND COALESCE(makbme,'') = :makb ";
                    strSQL += " AND COALESCE(xoa,0) = 0 ";
                    strSQL += " AND COALESCE(loaitt,0) = 0 ";
                    strSQL += " AND COALESCE(tuyen,0) = " + pTuyen.ToString();
                }
                else
                {
                    strSQL += " SELECT ptthu ";
                    strSQL += " FROM current.ttcon ";
                    strSQL += " WHERE COALESCE(mabnme,'') = :mabn ";
                    strSQL += " AND COALESCE(mabame,'') = :maba ";
                    strSQL += " AND COALESCE(makbme,'') = :makb ";
                    strSQL += " AND COALESCE(xoa,0) = 0 ";
                    strSQL += " AND COALESCE(loaitt,0) = 1 ";
                    strSQL += " AND COALESCE(tuyen,0) = " + pTuyen.ToString();
                }

                NpgsqlCommand cmd = new NpgsqlCommand(strSQL, Conn);
                cmd.Parameters.AddWithValue(":mabn", pMaBN ?? "");
                cmd.Parameters.AddWithValue(":maba", pMaBA ?? "");
                cmd.Parameters.AddWithValue(":makb", pMaKB ?? "");
		// A missing row (null) or NULL value (DBNull, whose ToString is "") becomes "0", so an
		// absent percentage compares as 0.
		ptthu = Convert.ToDouble("0" + cmd.ExecuteScalar()?.ToString());

                // Only dmchucai rows with moi equal to 1 are considered when looking up the
                // reference rate for the card's macc and maql.
                strSQL1 += " SELECT ptthu ";
                strSQL1 += " FROM current.dmchucai ";
                strSQL1 += " WHERE COALESCE(macc,'') = :macc ";
                strSQL1 += "AND COALESCE(maql,'') = :maql AND COALESCE(moi,0) = 1 ";
                
                NpgsqlCommand cmd1 = new NpgsqlCommand(strSQL1, Conn);
                cmd1.Parameters.AddWithValue(":macc", pChuCai ?? "");
                cmd1.Parameters.AddWithValue(":maql", pQuyenLoi ?? "");
		ptthu_1 = Convert.ToDouble("0" + cmd1.ExecuteScalar()?.ToString());

                // Because missing values become 0, a case where both sides are absent compares as
                // equal and returns false.
                if (pTuyen == 1)
                {
                    if (pPTThu != ptthu)
                        ret = true;
                    else
                        ret = false;
                }
                else
                {
                    if (ptthu != ptthu_1)
                        ret = true;
                    else
                        ret = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        #endregion
        /// <summary>
        /// Returns every column of one ttcon row for the mother's keys, with no loaitt or xoa
        /// filter; which row comes back when several match is decided by getOneRow.
        /// </summary>
        public Hashtable getTTCon(string pMaBNMe, string pMaBaMe, string pMaKBMe)
        {
            string strSQL = "";
            strSQL = " SELECT * " +
                     " FROM current.ttcon ttc " +
                     " WHERE ttc.mabnme = '" + EscapeSqlLiteral(pMaBNMe) + "'" +
                     "       AND ttc.mabame = '" + EscapeSqlLiteral(pMaBaMe) + "'" +
                     "       AND ttc.makbme = '" + EscapeSqlLiteral(pMaKBMe) + "'";
            return getOneRow(strSQL);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b. null becomes the empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into quoted SQL literals. Each item is trimmed, one
        /// surrounding pair of quotes is stripped with doubled inner quotes undone, and the item is
        /// escaped and quoted again. For example " 'XQ', CT " becomes "'XQ','CT'".
        /// </summary>
        private static string BuildSqlLiteralList(string list)
        {
            // null or "" gives an empty string, so a caller building "IN (...)" gets "IN ()".
            if (string.IsNullOrEmpty(list))
                return "";
            string[] items = list.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // A lone "'" is shorter than 2 characters, so it is not stripped and becomes the
                // literal ''''. A comma inside a quoted item still splits it, because the split
                // happens before any quote handling.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                items[i] = "'" + EscapeSqlLiteral(item) + "'";
            }
            return string.Join(",", items);
        }
        #endregion
    }
}
