/*
 * Keeps one record per admission in the pstuvong table, keyed by mabn, maba and makb, along with
 * its child rows, and copies the outcome onto the bnnoitru admission row. ThemTuVong asks
 * checkBNTV whether the record exists and then runs insertTuVong or updateTuVong. Each of those
 * puts every write in one NpgsqlTransaction on the shared Conn, so a failure rolls them all back.
 * XoaTuVong reverses the same writes and logs the deletion. Helpers check number books in
 * dmquyentv and duplicate book/number pairs in bnnoitru. Two report queries at the end list the
 * unit's inpatients for a month and total the issued and returned items per day for one admission.
 */
using System;
using System.Data;
using Npgsql;

namespace LORDELIX.Classes
{
    public partial class xAdaptersBC : Functions
    {
        #region BÁO CÁO TỬ VONG TT24

        /// <summary>
        /// Chooses between insert and update by the existence check, so calling it twice with the
        /// same three keys updates the record instead of duplicating it. The check runs outside any
        /// transaction, before the chosen path opens its own. Returns true when that path commits;
        /// any failure comes back as an exception, not as a false result.
        /// </summary>
        public bool ThemTuVong(string mabn, string maba, string makb, string loai, string loaivv, decimal songayvm, decimal songayicu, decimal cannang, decimal tvtai, decimal cophauthuat, DateTime ngayphauthuat, decimal cogiamdinhpy, decimal nntv, decimal hinhthuctv, decimal noitv, string noitv_khac, decimal dathai, decimal sinhnon, decimal sogiosong, decimal tuoithai, decimal cannang_sosinh, decimal tuoime, decimal tvkhimangthai, decimal co_tvkhimangthai, decimal mangthai_gaytv, string lydopt, decimal tvsosinh, DateTime ngaytv, string quyen, string so, string nguyennhantv, int tt24, string maicdtv, DataTable data)
        {
            bool pbRet = false;
            try
            {
                if (checkBNTV(mabn, maba, makb))
                {
                    pbRet = updateTuVong(mabn, maba, makb, loai, loaivv, songayvm, songayicu, cannang, tvtai, cophauthuat, ngayphauthuat, cogiamdinhpy, nntv, hinhthuctv, noitv, noitv_khac, dathai, sinhnon, sogiosong, tuoithai, cannang_sosinh, tuoime, tvkhimangthai, co_tvkhimangthai, mangthai_gaytv, lydopt, tvsosinh, ngaytv, quyen, so, nguyennhantv, tt24, maicdtv, data);
                }
                else
                {
                    pbRet = insertTuVong(mabn, maba, makb, loai, loaivv, songayvm, songayicu, cannang, tvtai, cophauthuat, ngayphauthuat, cogiamdinhpy, nntv, hinhthuctv, noitv, noitv_khac, dathai, sinhnon, sogiosong, tuoithai, cannang_sosinh, tuoime, tvkhimangthai, co_tvkhimangthai, mangthai_gaytv, lydopt, tvsosinh, ngaytv, quyen, so, nguyennhantv, tt24, maicdtv, data);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pbRet;
        }

        /// <summary>
        /// Writes the new header row, its child rows from data and the bnnoitru fields. It returns
        /// true after commit or throws after rolling back, so it never returns false.
        /// </summary>
        private bool insertTuVong(string mabn, string maba, string makb, string loai, string loaivv, decimal songayvm, decimal songayicu, decimal cannang, decimal tvtai, decimal cophauthuat, DateTime ngayphauthuat, decimal cogiamdinhpy, decimal nntv, decimal hinhthuctv, decimal noitv, string noitv_khac, decimal dathai, decimal sinhnon, decimal sogiosong, decimal tuoithai, decimal cannang_sosinh, decimal tuoime, decimal tvkhimangthai, decimal td_tvkhimangthai, decimal mangthai_gaytv, string lydopt, decimal tvsosinh, DateTime ngaytv, string quyen, string so, string nguyennhantv, int tt24,string maicdtv, DataTable data)
        {
            bool pbRet = false;
            NpgsqlTransaction pTrans = null;
            try
            {
                // Every write below shares pTrans, so the pstuvong row, the child rows and the
                // bnnoitru update either all commit or all roll back.
                pTrans = Conn.BeginTransaction();
                addPSTuVong(mabn, maba, makb, loai, loaivv, songayvm, songayicu, cannang, tvtai, cophauthuat, ngayphauthuat, cogiamdinhpy, nntv, hinhthuctv, noitv, noitv_khac, dathai, sinhnon, sogiosong, tuoithai, cannang_sosinh, tuoime, tvkhimangthai, td_tvkhimangthai, mangthai_gaytv, lydopt, tvsosinh, pTrans);
                addPSNguyenNhanTV(mabn, maba, makb, data, pTrans);
                // Marks the admission row with status code "03", the ICD code maicdtv, the cause
                // text and the quyen/so pair; the remaining fields are passed as empty text or
                // zero.
                updateBNNoiTruTV(mabn, maba, makb, ngaytv, "03", "", maicdtv, nguyennhantv,0, "", "", quyen,so,0,"", pTrans);
                // The book's current number is set to so only when tt24 is 1; any other value
                // leaves dmquyentv as it is.
                if(tt24.Equals(1))
                    updateQuyenTV(quyen, so, pTrans);
                pTrans.Commit();
                pbRet = true;
            }
            catch (Exception ex) { if (pTrans != null) pTrans.Rollback(); throw ex; }
            return pbRet;
        }

        /// <summary>
        /// Runs the same sequence as insertTuVong, but it updates the header row in place and
        /// replaces the child rows wholesale.
        /// </summary>
        private bool updateTuVong(string mabn, string maba, string makb, string loai, string loaivv, decimal songayvm, decimal songayicu, decimal cannang, decimal tvtai, decimal cophauthuat, DateTime ngayphauthuat, decimal cogiamdinhpy, decimal nntv, decimal hinhthuctv, decimal noitv, string noitv_khac, decimal dathai, decimal sinhnon, decimal sogiosong, decimal tuoithai, decimal cannang_sosinh, decimal tuoime, decimal tvkhimangthai, decimal co_tvkhimangthai, decimal mangthai_gaytv, string lydopt, decimal tvsosinh, DateTime ngaytv, string quyen, string so, string nguyennhantv, int tt24, string maicdtv, DataTable data)
        {
            bool pbRet = false;
            NpgsqlTransaction pTrans = null;
            try
            {
                pTrans = Conn.BeginTransaction();
                updPSTuVong(mabn, maba, makb, loai, loaivv, songayvm, songayicu, cannang, tvtai, cophauthuat, ngayphauthuat, cogiamdinhpy, nntv, hinhthuctv, noitv, noitv_khac, dathai, sinhnon, sogiosong, tuoithai, cannang_sosinh, tuoime, tvkhimangthai, co_tvkhimangthai, mangthai_gaytv, lydopt, tvsosinh, pTrans);
                // Deleting the existing child rows before re-adding them from data keeps the
                // stored set equal to data. Reversing the order would remove the new rows, and
                // skipping the delete would leave old and new rows side by side. An empty data
                // table leaves the record with no child rows.
                delPSNguyenNhanTV(mabn, maba, makb, pTrans);
                addPSNguyenNhanTV(mabn, maba, makb, data, pTrans);
                updateBNNoiTruTV(mabn, maba, makb, ngaytv, "03", "", maicdtv, nguyennhantv, 0, "", "", quyen, so, 0, "", pTrans);
                if (tt24.Equals(1))
                    updateQuyenTV(quyen, so, pTrans);
                pTrans.Commit();
                pbRet = true;
            }
            catch (Exception ex) { if (pTrans != null) pTrans.Rollback(); throw ex; }
            return pbRet;
        }

        /// <summary>
        /// SELECT EXISTS always yields exactly one boolean row, so ExecuteScalar gets a value here
        /// and Convert.ToBoolean receives true or false directly. The query runs on Conn without a
        /// transaction.
        /// </summary>
        private bool checkBNTV(string mabn, string maba, string makb)
        {
            bool pbRet = false;
            string ls_Sql = "";
            try
            {
                ls_Sql = "";
                ls_Sql += " SELECT EXISTS(";
                ls_Sql += " SELECT * FROM " + xTables.pstuvong;
                ls_Sql += " WHERE mabn = :mabn ";
                ls_Sql += "     and maba = :maba ";
                ls_Sql += "     and makb = :makb ";
                ls_Sql += " ) ";

                NpgsqlCommand pcm_Command = new NpgsqlCommand(ls_Sql, Conn);
                pcm_Command.Parameters.AddWithValue("mabn", mabn);
                pcm_Command.Parameters.AddWithValue("maba", maba);
                pcm_Command.Parameters.AddWithValue("makb", makb);

                pbRet = Convert.ToBoolean(pcm_Command.ExecuteScalar());
            }
            catch (Exception ex) { throw ex; }
            return pbRet;
        }

        /// <summary>
        /// Delegates to deleteTuVong; username, tenmay and module only feed the log entry written
        /// there.
        /// </summary>
        public bool XoaTuVong(string mabn, string maba, string makb, string username, string tenmay, string module)
        {
            bool pbRet = false;
            try
            {
                pbRet = deleteTuVong(mabn, maba, makb,username,tenmay,module);
            }
            catch (Exception ex) { throw ex; }
            return pbRet;
        }

        /// <summary>
        /// Removes the pstuvong row and its child rows, then resets the bnnoitru fields that the
        /// insert and update paths fill. All of this, including the log entry, runs under one
        /// transaction.
        /// </summary>
        private bool deleteTuVong(string mabn, string maba, string makb, string username, string tenmay, string module)
        {
            bool pbRet = false;
            NpgsqlTransaction pTrans = null;
            try
            {
                pTrans = Conn.BeginTransaction();
                delPSTuVong(mabn, maba, makb, pTrans);
                delPSNguyenNhanTV(mabn, maba, makb, pTrans);
                string ls_Sql = "";
                // Text fields go back to '', flags go back to 0, and ngaytv becomes NULL through
                // the DBNull parameter. The admission row itself is kept.
                ls_Sql = "update " + xTables.bnnoitru + " set ";
                ls_Sql += " ngaytv = :ngaytv, ";
                ls_Sql += " matttv = '', ";
                ls_Sql += " matgtv = '', ";
                ls_Sql += " maicdtv = '', ";
                ls_Sql += " nguyennhantv = '', ";
                ls_Sql += " khamnghiemtt = 0, ";
                ls_Sql += " maicdgp = '', ";
                ls_Sql += " kqcdoangp = '', ";
                ls_Sql += " quyen = '', ";
                ls_Sql += " so = '', ";
                ls_Sql += " tvtdcapcuu = 0, ";
                ls_Sql += " tvtruoc24h = '' ";
                ls_Sql += " where mabn = :mabn and maba = :maba and makb = :makb";

                NpgsqlCommand pcm_Command = new NpgsqlCommand(ls_Sql, Conn);
                pcm_Command.Parameters.AddWithValue(":mabn", mabn);
                pcm_Command.Parameters.AddWithValue(":maba", maba);
                pcm_Command.Parameters.AddWithValue(":makb", makb);
                pcm_Command.Parameters.AddWithValue(":ngaytv", DBNull.Value);
                pcm_Command.Transaction = pTrans;
                pcm_Command.ExecuteNonQuery();
                // Because the log entry is written inside pTrans, it is kept only if the delete
                // commits.
                GhiNhatKy(username, DateTime.Now, tenmay, "Xóa phiếu tử vong TT24", "Xóa phiếu tử vong: Mã BN: " + mabn + ", Mã BA: " + maba, module, pTrans);
                pTrans.Commit();
                pbRet = true;
            }
            catch (Exception ex) { if (pTrans != null) pTrans.Rollback(); throw ex; }
            return pbRet;
        }

        /// <summary>
        /// Returns true when any non-deleted bnnoitru row already carries the same so and quyen,
        /// with NULL columns compared as ''. A row counts only if both its maba and its mabn differ
        /// from the arguments. For example, a row with the same so and quyen and the same mabn but
        /// another maba is not reported.
        /// </summary>
        public bool KiemTraTrungGiayBaoTu(string mabn, string maba, string so, string quyen)
        {
            string ls_Sql = "";
            bool pbRet = false;
            try
            {
                ls_Sql = "";
                ls_Sql += " SELECT maba, mabn, so, quyen ";
                ls_Sql += " FROM current.bnnoitru ";
                ls_Sql += " WHERE COALESCE(xoa, 0) = 0 ";
                ls_Sql += "    AND maba != :maba ";
                ls_Sql += "    AND mabn != :mabn ";
                ls_Sql += "    AND COALESCE(so,'') = :so ";
                ls_Sql += "    AND COALESCE(quyen,'') = :quyen ";

                NpgsqlCommand pcmCommand = new NpgsqlCommand(ls_Sql, Conn);
                pcmCommand.Parameters.AddWithValue(":mabn", mabn);
                pcmCommand.Parameters.AddWithValue(":maba", maba);
                pcmCommand.Parameters.AddWithValue(":so", so);
                pcmCommand.Parameters.AddWithValue(":quyen", quyen);

                // Only whether any row came back matters; the selected columns are never read.
                NpgsqlDataAdapter pda = new NpgsqlDataAdapter();
                pda.SelectCommand = pcmCommand;
                DataTable ltbl_Ttin = new DataTable();
                pda.Fill(ltbl_Ttin);
                if (ltbl_Ttin.Rows.Count > 0) pbRet = true;
            }
            catch (Exception ex) { throw ex; }
            return pbRet;
        }

        /// <summary>
        /// Returns true when an active (sudung = 1) dmquyentv row for quyen has so between tuso and
        /// denso inclusive, compared as numbers. With tuso '1', denso '100' and so '050', so
        /// becomes 50, which is in range. If PostgreSQL cannot cast so to numeric, the query fails
        /// and the exception is rethrown.
        /// </summary>
        public bool KiemTraSoTrongQuyenTV(string so, string quyen)        
        {
            string ls_Sql = "";
            bool pbRet = false;
            try
            {
                ls_Sql = "";
                ls_Sql += " SELECT COUNT(1) ";
                ls_Sql += " FROM current.dmquyentv ";
                ls_Sql += " WHERE COALESCE(sudung, 0) = 1 ";
                ls_Sql += "    AND :so::numeric BETWEEN tuso::numeric AND denso::numeric ";
                ls_Sql += "    AND COALESCE(quyen,'') = :quyen ";

                NpgsqlCommand pcmCommand = new NpgsqlCommand(ls_Sql, Conn);
                pcmCommand.Parameters.AddWithValue(":so", so);
                pcmCommand.Parameters.AddWithValue(":quyen", quyen);
                // COUNT always returns a number, never NULL, and any count above zero means at
                // least one range matched.
                int count = Convert.ToInt16(pcmCommand.ExecuteScalar());

                if (count > 0) pbRet = true;
            }
            catch (Exception ex) { throw ex; }
            return pbRet;
        }


        /// <summary>
        /// Sets sohientai to the given number on every dmquyentv row whose quyen matches. When no
        /// row matches, nothing changes and no error is raised.
        /// </summary>
        private void updateQuyenTV(string quyen, string sohientai, NpgsqlTransaction pTrans)
        {

                string ls_Sql = "";
                try
                {
                    ls_Sql = "";
                    ls_Sql += " UPDATE current.dmquyentv SET ";                    
                    ls_Sql += "   sohientai = :sohientai ";
                    ls_Sql += " WHERE quyen = :quyen ";

                    NpgsqlCommand pcm_Command = new NpgsqlCommand(ls_Sql, Conn);
                    pcm_Command.Parameters.AddWithValue(":quyen", quyen);
                    pcm_Command.Parameters.AddWithValue(":sohientai", sohientai);


                    pcm_Command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw ex;
                }

        }

        /// <summary>
        /// Returns true only for a non-empty string made entirely of char.IsDigit characters:
        /// "0123" gives true, while "12a" and "" give false. char.IsDigit also accepts decimal
        /// digits from other Unicode scripts. A null argument throws NullReferenceException at the
        /// first Equals call.
        /// </summary>
        public bool checkDigit(string s)
        {
            bool retVal = true;
            if (s.Equals(""))
            {
                retVal = false;
            }
            if (retVal)
            {
                for (int i = 0; i < s.Length; i++)
                {
                    if (!char.IsDigit(s[i]))
                    {
                        retVal = false;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the dagui flag of the matching admission row that has namvien = 1 and is not
        /// marked deleted, with NULL read as 0. If no row matches, ExecuteScalar returns null and
        /// Convert.ToInt16 turns it into 0. A missing row and an unset flag therefore look the
        /// same.
        /// </summary>
        public int checkDagui(string mabn,string maba,string makb)
        {
            string sql = "";
            int retVal = 0;
            try
            {
                sql = "";
                sql += "  SELECT COALESCE(dagui,0) as dagui ";
                sql += "  FROM current.bnnoitru ";
                sql += "  WHERE mabn = :mabn ";
                sql += "   AND maba = :maba ";
                sql += "   AND makb = :makb ";
                sql += "   AND COALESCE(namvien,0) = 1 ";
                sql += "   AND COALESCE(xoa,0) = 0 ";

                NpgsqlCommand pcmCommand = new NpgsqlCommand(sql, Conn);
                pcmCommand.Parameters.AddWithValue("mabn", mabn);
                pcmCommand.Parameters.AddWithValue("maba", maba);
                pcmCommand.Parameters.AddWithValue("makb", makb);
                retVal = Convert.ToInt16(pcmCommand.ExecuteScalar());
            }
            catch (Exception ex) { throw ex; }
            return retVal;
        }
        #endregion
        /// <summary>
        /// Lists the unit's inpatients (namvien = 1) for the month of ngayhientai as a UNION of two
        /// branches. The first takes admission rows from bnnoitru and flags them chuyenkhoa 0; the
        /// second reaches rows through chuyenphong records for the same month and flags them 1.
        /// Both branches select matching column lists so UNION can combine them. Because chuyenkhoa
        /// differs, a patient found by both branches appears twice, while exact duplicates inside
        /// one branch collapse.
        /// </summary>
        public DataTable getDanhSachBenhNhan(string pMaDV, DateTime ngayhientai)
        {
            DataTable retval = new DataTable();
            // iNgaySo is the day as a yyyyMMdd integer, compared on the server with to_char(...,
            // 'yyyyMMdd') to compute the khammoi and denhen flags.
            int iNgaySo = Convert.ToInt32(Common.Common.Ngay2String(ngayhientai, "yyyyMMdd"));
            string ttrvkt = ngayhientai.Month.ToString().PadLeft(2, '0');
            string snamrv = ngayhientai.Year.ToString();
            // tungay lies 999 days back, and only its year and month are used, as the lower bound
            // nam_tu.
            DateTime tungay = ngayhientai.AddDays(-999);
            // A period is encoded as the year followed by a two-digit month, so periods compare in
            // calendar order. Without the padding, month 3 would give a shorter number that sorts
            // below October of the previous year.
            int nam_den = Convert.ToInt32(ngayhientai.Year.ToString() + ngayhientai.Month.ToString().PadLeft(2, '0'));
            int nam_tu = Convert.ToInt32(tungay.Year.ToString() + tungay.Month.ToString().PadLeft(2, '0'));
            // Doubles each single quote so the unit code stays inside the quoted SQL literal it is
            // concatenated into; null becomes ''.
            string sMaDV = (pMaDV ?? "").Replace("'", "''");

            string ls_Sql = "";
            try
            {
                ls_Sql = "";
                ls_Sql += " ";
                ls_Sql += " SELECT nt.mabn, nt.makb, nt.maba, nt.madv, nt.soluu, bn.holot, bn.ten, bn.ngaysinh, nt.vanchuyen, ";
                ls_Sql += "           bn.cmnd, bn.ngaycap, bn.noicap, bn.iddinhdanh, bn.noict, CASE WHEN bn.noict !='' THEN bn.noict ELSE bn.diachi END AS diachi, bn.diachi as diachi_tt, bn.dienthoai, nt.ngayvv, nt.ngayrv, nt.lydovv, bn.ngoaikieu, ";
                ls_Sql += "           bn.madt as madtoc, bn.matg, bn.manghe, ng.tennghe, bn.macv, cv.tencv, bn.giayks, coalesce(nt.cbsv,0) as cbsv, ";
                ls_Sql += "           nt.tinhtrangvv, nt.manoigt, nt.noigt, nt.ngaybenh, nt.cdoantd, nt.maicdvv, nt.kqcdoanvv, ";
                ls_Sql += "           nt.maicdpvv, nt.kqcdoanpvv, dk.loaiqh, dk.hotenqh, dk.dienthoaiqh, dk.diachiqh, dk.cmndqh, ";
                ls_Sql += "           dk.tuoi,CASE WHEN dk.dvttuoi = 1 THEN ' '  WHEN dk.dvttuoi = 2 THEN 'Tháng' WHEN dk.dvttuoi = 3 THEN 'Ngày' END as dvttuoi , ";
                ls_Sql += "           cast(dk.tuoi as varchar)||' '|| CASE WHEN dk.dvttuoi = 1 THEN 'T'  WHEN dk.dvttuoi = 2 THEN 'Th' WHEN dk.dvttuoi = 3 THEN 'Ng' END as dvtuoi, ";
                ls_Sql += "           dk.dvttuoi as dvtt, ";
                ls_Sql += "           CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END as gioitinh, ";
                ls_Sql += "           nt.madt, nt.tuyen, nt.mathe, nt.ngaybd, nt.ngaykt, 0 as chuyenkhoa , nt.mahsba, ";
                ls_Sql += "           nt.mabvdk, nt.mabvkb, nt.macc, nt.themoi, nt.manoicap, ";
                ls_Sql += "           nt.maphong, ph.tenphong, nt.sogiuong, nt.huyetap, COALESCE(nt.mach,0) as mach, ";
                ls_Sql += "           COALESCE(nt.nhietdo,0.0) as nhietdo, COALESCE(nt.nhiptho,0) as nhiptho, ";
                ls_Sql += "           COALESCE(nt.chieucao,0.00) as chieucao, COALESCE(nt.cannang,0.00) as cannang, ";
                ls_Sql += "           nt.manvvv, nt.maicd, nt.kqcdoan, nt.maicdp, nt.maicdp as hotro, nt.kqcdoanp,";
                ls_Sql += "           nt.manv, bs.holot||' '||bs.ten as tennv, nt.maxt, nt.dienbien, nt.chamsoc, bn.maqg, qg.tenqg, ";
                // ravien is reported as 0 when the discharge period is later than the current
                // month, so a later discharge shows the patient as still admitted for this month.
                ls_Sql += "           CASE WHEN  nt.ngaykcb is null THEN nt.ngayvv ELSE nt.ngaykcb END as ngaykcb, case when (nt.ravien != 0 AND (('0'|| nt.namrv||nt.thangrv)::numeric) > " + nam_den.ToString() + ") then 0 else nt.ravien end as ravien, nt.iddienbien, ";
                // khammoi is 1 only when ngaykcb falls on or after the given day; denhen is 1 only
                // when ngayhen is exactly that day.
                ls_Sql += "           CASE WHEN  nt.ngaykcb is null or cast(to_char(nt.ngaykcb, 'yyyyMMdd') as numeric) < " + iNgaySo + " THEN 0 ELSE 1 END as khammoi, nt.travedieutri, ";
                ls_Sql += "           nt.ngaytrave, bn.maqg, nt.henrv, CASE WHEN nt.ngayhen is null or cast(to_char(nt.ngayhen, 'yyyyMMdd') as numeric) != " + iNgaySo + " THEN 0 ELSE 1 END as denhen, ";
                ls_Sql += "           COALESCE(nt.namsinh,0) as namsinh, COALESCE(nt.nkho,0) as nkho, COALESCE(nt.hangbv,0) as hangbv, COALESCE(nt.tuyenbv,0) as tuyenbv, COALESCE(nt.ptthu,0) as ptthu, ";
                ls_Sql += "           COALESCE(nt.mienchitra,0) as mienchitra, COALESCE(nt.ptngansach,0) as ptngansach, nt.mahongheo, nt.dtss, nt.mayhct, nt.tenyhct, COALESCE(nt.benhnang,0) as benhnang, dk.tienthu ";
                ls_Sql += "       FROM current.bnnoitru nt ";
                ls_Sql += "           LEFT JOIN current.dmbenhnhan bn on nt.mabn = bn.mabn ";
                ls_Sql += "           LEFT JOIN current.psdangky dk on nt.maba = dk.maba and nt.mabn = dk.mabn and nt.makb = dk.makb ";
                ls_Sql += "           LEFT JOIN current.dmnhanvien bs on nt.manv = bs.manv ";
                ls_Sql += "           LEFT JOIN current.dmphong ph on nt.maphong = ph.maphong ";
                ls_Sql += "           LEFT JOIN current.dmquocgia qg on bn.maqg = qg.maqg ";
                ls_Sql += "           LEFT JOIN current.dmnghe ng on bn.manghe = ng.manghe ";
                ls_Sql += "           LEFT JOIN current.dmchucvu cv on bn.macv = cv.macv ";
                ls_Sql += "       WHERE nt.namvien = 1 ";
                ls_Sql += "           AND nt.madv = '" + sMaDV + "' ";
                // Keeps rows whose namkt||thangkt period is after nam_tu and no later than the
                // current month, and which are either not discharged or discharged in or after the
                // current month. The leading '0' keeps the text non-empty, so empty year and month
                // cast to 0 instead of failing. A NULL part makes the whole value NULL, and the
                // row is dropped.
                ls_Sql += "           AND (('0'|| nt.namkt||nt.thangkt)::numeric) > " + nam_tu.ToString() + " AND (('0'|| nt.namkt||nt.thangkt)::numeric) <= " + nam_den.ToString() + " AND (nt.ravien = 0 OR (nt.ravien != 0 AND (('0'|| nt.namrv||nt.thangrv)::numeric) >= " + nam_den.ToString() + ")) ";
                ls_Sql += " UNION ";
                ls_Sql += "       SELECT DISTINCT ck.mabn, ck.makb, ck.maba, nt.madv, nt.soluu, bn.holot, bn.ten, bn.ngaysinh, nt.vanchuyen, ";
                ls_Sql += "           bn.cmnd, bn.ngaycap, bn.noicap, bn.iddinhdanh, bn.noict, CASE WHEN bn.noict !='' THEN bn.noict ELSE bn.diachi END AS diachi, bn.diachi as diachi_tt, bn.dienthoai, nt.ngayvv, nt.ngayrv, nt.lydovv, bn.ngoaikieu, ";
                ls_Sql += "           bn.madt as madtoc, bn.matg, bn.manghe, ng.tennghe, bn.macv, cv.tencv, bn.giayks, coalesce(nt.cbsv,0) as cbsv, ";
                ls_Sql += "           nt.tinhtrangvv, nt.manoigt, nt.noigt, nt.ngaybenh, nt.cdoantd, nt.maicdvv, nt.kqcdoanvv, ";
                ls_Sql += "           nt.maicdpvv, nt.kqcdoanpvv, dk.loaiqh, dk.hotenqh, dk.dienthoaiqh, dk.diachiqh, dk.cmndqh, ";
                ls_Sql += "           dk.tuoi,CASE WHEN dk.dvttuoi = 1 THEN 'Năm'  WHEN dk.dvttuoi = 2 THEN 'Tháng' WHEN dk.dvttuoi = 3 THEN 'Ngày' ";
                ls_Sql += "         END as dvttuoi , ";
                ls_Sql += "           cast(dk.tuoi as varchar)||' '|| CASE WHEN dk.dvttuoi = 1 THEN 'T'  WHEN dk.dvttuoi = 2 THEN 'Th' WHEN dk.dvttuoi = 3 THEN 'Ng' END as dvtuoi, ";
                ls_Sql += "           dk.dvttuoi as dvtt, ";
                ls_Sql += "           CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END as gioitinh, ";
                ls_Sql += "           nt.madt, nt.tuyen, nt.mathe, nt.ngaybd, nt.ngaykt, 1 as chuyenkhoa , nt.mahsba, ";
                ls_Sql += "           nt.mabvdk, nt.mabvkb, nt.macc, nt.themoi, nt.manoicap, ";
                ls_Sql += "           nt.maphong, ph.tenphong, nt.sogiuong, nt.huyetap, COALESCE(nt.mach,0) as mach, ";
                ls_Sql += "           COALESCE(nt.nhietdo,0.0) as nhietdo, COALESCE(nt.nhiptho,0) as nhiptho, ";
                ls_Sql += "           COALESCE(nt.chieucao,0.00) as chieucao, COALESCE(nt.cannang,0.00) as cannang, ";
                ls_Sql += "           nt.manvvv, nt.maicd, nt.kqcdoan, nt.maicdp, nt.maicdp as hotro, nt.kqcdoanp,";
                ls_Sql += "           nt.manv, bs.holot||' '||bs.ten as tennv, nt.maxt, nt.dienbien,  nt.chamsoc, bn.maqg, qg.tenqg,";
                ls_Sql += "           CASE WHEN  nt.ngaykcb is null THEN nt.ngayvv ELSE nt.ngaykcb END as ngaykcb, case when (nt.ravien != 0 AND (('0'|| nt.namrv||nt.thangrv)::numeric) > " + nam_den.ToString() + ") then 0 else nt.ravien end as ravien, nt.iddienbien, ";
                ls_Sql += "           CASE WHEN  nt.ngaykcb is null or cast(to_char(nt.ngaykcb, 'yyyyMMdd') as numeric) < " + iNgaySo + " THEN 0 ELSE 1 END as khammoi, ";
                ls_Sql += "           nt.travedieutri, nt.ngaytrave, bn.maqg, nt.henrv, CASE WHEN nt.ngayhen is null or cast(to_char(nt.ngayhen, 'yyyyMMdd') as numeric) != " + iNgaySo + " THEN 0 ELSE 1 END as denhen , ";
                ls_Sql += "           COALESCE(nt.namsinh,0) as namsinh, COALESCE(nt.nkho,0) as nkho , COALESCE(nt.hangbv,0) as hangbv, COALESCE(nt.tuyenbv,0) as tuyenbv, COALESCE(nt.ptthu,0) as ptthu, ";
                ls_Sql += "           COALESCE(nt.mienchitra,0) as mienchitra, COALESCE(nt.ptngansach,0) as ptngansach, nt.mahongheo, nt.dtss, nt.mayhct, nt.tenyhct, COALESCE(nt.benhnang,0) as benhnang, dk.tienthu ";
                ls_Sql += "       FROM current.chuyenphong ck ";
                ls_Sql += "           LEFT JOIN current.bnnoitru nt on ck.mabn = nt.mabn and ck.makb = nt.makb and ck.maba = nt.maba ";
                ls_Sql += "           LEFT JOIN current.dmbenhnhan bn on nt.mabn = bn.mabn ";
                ls_Sql += "           LEFT JOIN current.psdangky dk on ck.maba = dk.maba and ck.mabn = dk.mabn  and ck.makb = dk.makb ";
                ls_Sql += "           LEFT JOIN current.dmnhanvien bs on nt.manv = bs.manv ";
                ls_Sql += "           LEFT JOIN current.dmphong ph on nt.maphong = ph.maphong ";
                ls_Sql += "           LEFT JOIN current.dmquocgia qg on bn.maqg = qg.maqg ";
                ls_Sql += "           LEFT JOIN current.dmnghe ng on bn.manghe = ng.manghe ";
                ls_Sql += "           LEFT JOIN current.dmchucvu cv on bn.macv = cv.macv ";
                // chuyenphong rows are matched on the unit column madvc and on thangkt and namkt
                // equal to the current two-digit month and year text. The later nt.namvien = 1
                // test drops chuyenphong rows that have no bnnoitru match, because their joined
                // columns are NULL.
                ls_Sql += "       WHERE ck.madvc ='" + sMaDV + "'";
                ls_Sql += "           AND ck.thangkt = '" + ttrvkt + "' ";
                ls_Sql += "           AND ck.namkt = '" + snamrv + "' ";
                ls_Sql += "           AND nt.namvien = 1 ";
                ls_Sql += " ";

                retval = getTable(ls_Sql);
                // DefaultView.Sort orders only the view; code that reads retval.Rows directly
                // still sees the server's order.
                retval.DefaultView.Sort = " maba asc ";
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retval;
        }

        /// <summary>
        /// Totals one admission's inpatient item lines from pshdxn between pTuNgay and pDenNgay
        /// inclusive, netting 'xbb' lines against 'nkt' lines. The inner query groups by item,
        /// prices, handung, madt, mathe and the full ngayhd value. Lines for the same item and
        /// prices with different timestamps on one day therefore stay as separate rows. The outer
        /// query turns the sums into net quantities and amounts and adds fixed zero columns.
        /// </summary>
        public DataTable getTongHopNgayThuoc(string pMaBN, string pMaBA, string pMaDV, DateTime pTuNgay, DateTime pDenNgay, int pBH, int pPhieuIn, int pTheoKhoa, int pToaCon)
        {
            DataTable retval = new DataTable();
            int iNgayTu = Convert.ToInt32(Common.Common.Ngay2String(pTuNgay, "yyyyMMdd"));
            int iNgayDen = Convert.ToInt32(Common.Common.Ngay2String(pDenNgay, "yyyyMMdd"));
            string ls_Sql = "";

            try
            {
                ls_Sql = "";
                ls_Sql += " ";
                ls_Sql += " SELECT hd.mahh, hd.tenhh, hd.dvt, hd.phan, hd.tenphan, ";
                ls_Sql += " hd.kho, hd.bhthanhtoan, hd.bhyt, '' as maloai, ";
                ls_Sql += " hd.giavat, hd.dongia, hd.giabh, hd.handung, hd.madt, hd.mathe, hd.ngaylap, hd.ngayhien, ";
                // Net quantity and amount are issued minus returned: 3 issued and 1 returned gives
                // 2.
                ls_Sql += " hd.soluongx - hd.soluongt as soluong, ";
                ls_Sql += " hd.thanhtienx - hd.thanhtient as thanhtien, ";
                // thanhtienbh uses the signed insurance sum when it is above zero; otherwise it
                // falls back to the net amount.
                ls_Sql += " CASE WHEN COALESCE(hd.thanhtienbhyt, 0) > 0 THEN hd.thanhtienbhyt ELSE hd.thanhtienx - hd.thanhtient END AS thanhtienbh, ";
                // chenhlech is giaban minus giabhyt when giabhyt is positive, and otherwise giaban
                // minus itself, which is 0. With giaban 12000 and giabhyt 10000 it is 2000, and
                // with a net quantity of 2 thanhtiencl is 4000.
                ls_Sql += " hd.chenhlech, hd.chenhlech * (hd.soluongx - hd.soluongt) AS thanhtiencl, ";
                ls_Sql += " cast(0 as numeric) as miengiam, cast(0 as numeric) as ptmiengiam, cast(0 as numeric) as dichvu, cast(0 as numeric) as thanhtienmg ";
                ls_Sql += " FROM ";
                ls_Sql += "       (SELECT ct.mahh, dm.tenhh, dm.tenhc, dm.dvt, dm.kho, dm.thuock, ct.giavat, ct.giaban as dongia, ";
                ls_Sql += "           COALESCE(ct.giabhyt, 0) as giabh, (ct.giaban - case when coalesce(ct.giabhyt, 0) > 0 then coalesce(ct.giabhyt, 0) else coalesce(ct.giaban, 0) end) as chenhlech, ";
                ls_Sql += "           ct.handung, ct.madt, ct.mathe, dt.bhyt, ct.bhyt as bhthanhtoan, ";
                ls_Sql += "           cast(to_char(ct.ngayhd, 'yyyyMMdd') as numeric) as ngaylap, ";
                ls_Sql += "           cast(to_char(ct.ngayhd, 'dd/MM/yyyy') as varchar) as ngayhien, ";
                ls_Sql += "           Sum(case when loaixn = 'xbb' then ct.soluong else 0 end) AS soluongx, ";
                ls_Sql += "           Sum(case when loaixn = 'nkt' then ct.soluong else 0 end ) AS soluongt, ";
                ls_Sql += "           Sum(case when loaixn = 'xbb' then thanhtien else 0 end) AS thanhtienx, ";
                ls_Sql += "           Sum(case when loaixn = 'nkt' then thanhtien else 0 end) AS thanhtient, ";
                // Returned lines count negatively inside this single sum, while thanhtienx and
                // thanhtient are summed separately and subtracted in the outer query.
                ls_Sql += "           sum(case when loaixn = 'nkt' then -thanhtienbhyt else thanhtienbhyt end) as thanhtienbhyt, ";
                // Items in kho '03' go to group '3' with its label. Everything else goes to group
                // '1', including lines with no dmthuoc match, whose kho is NULL.
                ls_Sql += "           CASE WHEN dm.kho = '03' THEN  '3' ELSE '1'  END as phan, ";
                ls_Sql += "           CASE WHEN dm.kho = '03' THEN  '3. Vật tư tiêu hao'  ELSE '1. Thuốc, hóa chất, máu, dịch truyền' END as tenphan ";
                ls_Sql += "        FROM current.pshdxn ct ";
                ls_Sql += "        LEFT JOIN  current.dmdoituong dt ON ct.madt = dt.madt ";
                ls_Sql += "        LEFT JOIN  current.dmthuoc dm ON ct.mahh = dm.mahh ";
                ls_Sql += "        WHERE COALESCE(ct.noitru,0) = 1 ";
                ls_Sql += "           AND COALESCE(ct.xoa,0) = 0 ";
                ls_Sql += "           AND ct.loaixn IN('xbb','nkt') ";
                ls_Sql += "           AND ct.mabn = '" + (pMaBN ?? "").Replace("'", "''") + "' ";
                // pMaBA is matched against the makh column; each of the three codes has its quotes
                // doubled and null turned into ''.
                ls_Sql += "           AND ct.makh = '" + (pMaBA ?? "").Replace("'", "''") + "' ";
                // Lines with kyhieu 'TMO' are left out, with a NULL kyhieu counted as ''. The next
                // condition keeps only lines whose toacon is 0 or NULL.
                ls_Sql += "           AND ct.madv = '" + (pMaDV ?? "").Replace("'", "''") + "' AND COALESCE(ct.kyhieu,'') != 'TMO' ";
                ls_Sql += "           AND COALESCE(ct.toacon,0) = 0 ";
                // The range compares yyyyMMdd numbers, so both end days count whole, whatever the
                // time of day.
                ls_Sql += "           AND cast(to_char(ct.ngayhd, 'yyyyMMdd') as numeric) >= " + iNgayTu;
                ls_Sql += "           AND cast(to_char(ct.ngayhd, 'yyyyMMdd') as numeric) <= " + iNgayDen;
                ls_Sql += "        GROUP BY ct.mahh, ct.giavat, ct.giaban, ct.giabhyt, ct.handung, ct.madt, ct.mathe, ct.ngayhd, dt.bhyt, ct.bhyt, ";
                ls_Sql += "        dm.tenhh, dm.tenhc, dm.dvt, dm.kho, dm.thuock ";
                ls_Sql += "        ) as hd ";
                // Rows are ordered by kho only; order within one kho is not fixed.
                ls_Sql += "  ORDER BY hd.kho ";
                ls_Sql += " ";

                retval = getTable(ls_Sql);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retval;
        }
    }
}
