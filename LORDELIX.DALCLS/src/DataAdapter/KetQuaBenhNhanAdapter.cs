/*
 * Builds and runs read-only PostgreSQL queries through NpgsqlHelper against tables in the current
 * schema, binding caller values as named parameters such as :mabn and :makb. The string, DateTime
 * and int getters each read one column from dmbenhnhan, ttcon, psdangky or chidinhcls, returning
 * an empty string, default DateTime or 0 when nothing usable comes back. The DataTable methods
 * assemble SQL text from pieces chosen by the constructor's mabvbh code, by maloai or phieuchuan
 * arguments and by settings read through SystemAdapter.GetSystem. GetLoaiXN and GetLoaiXN_ThucHien
 * first call GetCauHinhLoaiXN to turn per-machine category setup into an IN list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDELIX.DAL.DTO;
using Npgsql;
using NpgsqlTypes;
using System.Data;
using LORDELIX.DAL.DataHelper;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Holds one connection and one mabvbh code for its lifetime, so every query made through an
    /// instance uses the same connection and the same mabvbh-dependent SQL pieces. Callers create
    /// it with the mabvbh value and then call any getter in any order; no method depends on another
    /// having run first, except that GetLoaiXN and GetLoaiXN_ThucHien call GetCauHinhLoaiXN
    /// internally.
    /// </summary>
    public class KetQuaBenhNhanAdapter
    {
        /// <summary>
        /// Copied from the static ClsConnection.conn when the constructor runs; if
        /// ClsConnection.conn is later assigned a new connection, this instance keeps using the
        /// reference it copied.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Shared result slot: GetCauHinhLoaiXN and each DataTable method assign a new table here
        /// and return it. A later call replaces the field, but a table already returned to a caller
        /// stays unchanged in the caller's hands.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Compared after Trim against fixed codes to choose the test-name column and the
        /// phuongphapxn expression, so it must not be null once the constructor has run; the empty
        /// default applies only until the constructor assigns the argument.
        /// </summary>
        private string mabvbh = "";
        /// <summary>
        /// Reads configuration values by key (xn.ketqua_dvt, xn.phieukhac, xn.sudungmauchuan) on
        /// the shared connection; each GetSystem call runs when the query method runs, so a changed
        /// setting takes effect on the next call.
        /// </summary>
        private SystemAdapter objSystem = new SystemAdapter();

        /// <summary>
        /// Takes the connection from ClsConnection.conn at this moment, so that static must already
        /// be set before an adapter is created.
        /// </summary>
        public KetQuaBenhNhanAdapter(string mabvbh)
        {
            this.conn = ClsConnection.conn;
            this.mabvbh = mabvbh;
        }

        /// <summary>
        /// Returns one name value from dmbenhnhan for mabn; loai picks which text the query
        /// selects, and any NpgsqlException is rethrown to the caller.
        /// </summary>
        public string GetHoTen(string mabn, int loai)
        {
            string ketqua = "";
            try
            {
                string property = "";

                // loai 1 selects holot, loai 2 selects ten, and any other number, such as 0 or 3,
                // selects holot and ten joined by one space. Only the column expression is built
                // from loai; mabn is always bound as a parameter.
                switch (loai)
                {
                    case 1: property = "holot"; break;
                    case 2: property = "ten"; break;
                    // In the combined case a NULL holot or ten makes the whole PostgreSQL ||
                    // expression NULL, which reaches the next step as DBNull and so comes back as
                    // an empty string.
                    default: property = "(holot || ' ' || ten) AS hoten"; break;
                }

                string Sql = " SELECT " + property + " "
                            + " FROM current.dmbenhnhan "
                            + " WHERE mabn = :mabn ";

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, new NpgsqlParameter("mabn", mabn));
                // No matching row gives a null result and a NULL column gives DBNull, whose
                // ToString is empty, so both end as "" and the caller cannot tell them apart from
                // a stored empty name.
                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Reads hoten from ttcon, where the row is found by the mabnme column matching mabn
        /// together with maba; returns "" when no row or a NULL value comes back.
        /// </summary>
        public string GetHoTenCON(string mabn, string maba)
        {
            string ketqua = "";
            try
            {
                string Sql = " SELECT hoten "
                            + " FROM current.ttcon "
                            + " WHERE mabnme = :mabn AND maba = :maba ";

                NpgsqlParameter[] param = new NpgsqlParameter[2];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("maba", maba);

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, param);
                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Returns tuoi from psdangky for the mabn and makb pair as text, with a unit suffix chosen
        /// by dvttuoi.
        /// </summary>
        public string GetTuoi(string mabn, string makb)
        {
            string ketqua = "";
            try
            {
                // Worked case: tuoi 5 with dvttuoi 2 gives "5 tháng", dvttuoi 3 gives "5 ngày",
                // and dvttuoi 1, NULL or any other value gives plain "5"; the || '' in the ELSE
                // branch only casts tuoi to text so every branch has the same type.
                string Sql = " SELECT "
                            + " 	CASE "
                            + " 		WHEN dvttuoi = 2 THEN tuoi || ' tháng' "
                            + " 		WHEN dvttuoi = 3 THEN tuoi || ' ngày' "
                            + " 		ELSE tuoi || '' "
                            + " 	END "
                            + " FROM current.psdangky "
                            + " WHERE mabn = :mabn AND makb = :makb ";

                NpgsqlParameter[] param = new NpgsqlParameter[2];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, param);
                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Same age formatting as GetTuoi, but read from ttcon by mabnme and maba; note that the
        /// unit column in ttcon is named dvtuoi, not dvttuoi as in psdangky.
        /// </summary>
        public string GetTuoi_Con(string mabn, string maba)
        {
            string ketqua = "";
            try
            {
                string Sql = " SELECT "
                            + " 	CASE "
                            + " 		WHEN dvtuoi = 2 THEN tuoi || ' tháng' "
                            + " 		WHEN dvtuoi = 3 THEN tuoi || ' ngày' "
                            + " 		ELSE tuoi || '' "
                            + " 	END "
                            + " FROM current.ttcon "
                            + " WHERE mabnme = :mabn AND maba = :maba ";

                NpgsqlParameter[] param = new NpgsqlParameter[2];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("maba", maba);

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, param);
                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Reads macon from chidinhcls for one mabn, makb, macls and ngaykcb combination; all four
        /// must match, so a ngaykcb carrying a different time part than the stored value finds no
        /// row and "" is returned.
        /// </summary>
        public string GetMaCon(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            string ketqua = "";
            try
            {
                string Sql = " SELECT macon "
                            + " FROM current.chidinhcls "
                            + " WHERE mabn = :mabn AND makb = :makb AND macls = :macls AND ngaykcb = :ngaykcb ";

                NpgsqlParameter[] param = new NpgsqlParameter[4];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("macls", macls);
                // Passed as a .NET DateTime, so Npgsql infers a timestamp parameter and the
                // comparison with ngaykcb is an exact equality, not a same-day match.
                param[3] = new NpgsqlParameter("ngaykcb", ngaykcb);

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, param);
                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Reads ngaysinh from dmbenhnhan for mabn and converts it by formatting to text and
        /// parsing it back with DateTime.TryParse under the current culture.
        /// </summary>
        public DateTime GetNgaySinh(string mabn)
        {
            DateTime ketqua = new DateTime();
            try
            {
                string Sql = " SELECT ngaysinh "
                            + " FROM current.dmbenhnhan "
                            + " WHERE mabn = :mabn ";

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, new NpgsqlParameter("mabn", mabn));
                // When no row, NULL or unparsable text comes back, TryParse sets ketqua to
                // DateTime.MinValue (0001-01-01), which the caller receives as the "no birth date"
                // value.
                DateTime.TryParse(objResult != null ? objResult.ToString() : "", out ketqua);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Same text round trip as GetNgaySinh, reading ngaysinh from ttcon by mabnme and maba; a
        /// missing row or NULL yields DateTime.MinValue.
        /// </summary>
        public DateTime GetNgaySinhTTCON(string mabn, string maba)
        {
            DateTime ketqua = new DateTime();
            try
            {
                string Sql = " SELECT ngaysinh "
                            + " FROM current.ttcon "
                            + " WHERE mabnme = :mabn AND maba = :maba ";

                NpgsqlParameter[] param = new NpgsqlParameter[2];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("maba", maba);
                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, param);
                DateTime.TryParse(objResult != null ? objResult.ToString() : "", out ketqua);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Reads gioitinh from dmbenhnhan as an int; the value is converted to text and parsed with
        /// int.TryParse.
        /// </summary>
        public int GetGioiTinh(string mabn)
        {
            int ketqua = 0;
            try
            {
                string Sql = " SELECT gioitinh "
                            + " FROM current.dmbenhnhan "
                            + " WHERE mabn = :mabn ";

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, new NpgsqlParameter("mabn", mabn));
                // A missing row, NULL or non-numeric text leaves 0, the same number a stored
                // gioitinh of 0 produces.
                int.TryParse(objResult != null ? objResult.ToString() : "", out ketqua);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Returns tendt for the madt stored on the dmbenhnhan row of mabn.
        /// </summary>
        public string GetDanToc(string mabn)
        {
            string ketqua = "";
            try
            {
                // The LEFT JOIN keeps the dmbenhnhan row even when madt has no match in dmdantoc;
                // tendt is then NULL and the method returns "". Only when mabn itself is absent is
                // there no row at all, which also returns "".
                string Sql = " SELECT "
                            + " 	dt.tendt "
                            + " FROM  "
                            + " 	current.dmbenhnhan bn "
                            + " 	LEFT JOIN current.dmdantoc dt ON bn.madt = dt.madt "
                            + " WHERE "
                            + " 	bn.mabn = :mabn ";

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, new NpgsqlParameter("mabn", mabn));
                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Reads gioitinh from ttcon by mabnme and maba; missing, NULL or non-numeric values give
        /// 0, as in GetGioiTinh.
        /// </summary>
        public int GetGioiTinhTTCON(string mabn, string maba)
        {
            int ketqua = 0;
            try
            {
                string Sql = " SELECT gioitinh "
                            + " FROM current.ttcon "
                            + " WHERE mabnme = :mabn AND maba = :maba ";

                NpgsqlParameter[] param = new NpgsqlParameter[2];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("maba", maba);
                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, param);

                int.TryParse(objResult != null ? objResult.ToString() : "", out ketqua);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Returns dienthoai from dmbenhnhan for mabn as text, or "" when no row or NULL comes
        /// back.
        /// </summary>
        public string GetDienThoai(string mabn)
        {
            string ketqua = "";
            try
            {
                string Sql = " SELECT dienthoai "
                            + " FROM current.dmbenhnhan "
                            + " WHERE mabn = :mabn ";

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, new NpgsqlParameter("mabn", mabn));
                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Returns diachi from dmbenhnhan for mabn, or "" when no row or NULL comes back; unlike
        /// GetKetQua it does not prefer noict.
        /// </summary>
        public string GetDiaChi(string mabn)
        {
            string ketqua = "";
            try
            {
                string Sql = " SELECT diachi "
                            + " FROM current.dmbenhnhan "
                            + " WHERE mabn = :mabn ";

                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, new NpgsqlParameter("mabn", mabn));
                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Returns diachi from ttcon by mabnme and maba, or "" when no row or NULL comes back.
        /// </summary>
        public string GetDiaChiTTCON(string mabn, string maba)
        {
            string ketqua = "";
            try
            {
                string Sql = " SELECT diachi "
                            + " FROM current.ttcon "
                            + " WHERE mabnme = :mabn AND maba = :maba ";

                NpgsqlParameter[] param = new NpgsqlParameter[2];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("maba", maba);
                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, param);

                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Returns cannang from ttcon as text in whatever format the column type prints in .NET, or
        /// "" when no row or NULL comes back.
        /// </summary>
        public string GetCanNangTTCON(string mabn, string maba)
        {
            string ketqua = "";
            try
            {
                string Sql = " SELECT cannang "
                            + " FROM current.ttcon "
                            + " WHERE mabnme = :mabn AND maba = :maba ";

                NpgsqlParameter[] param = new NpgsqlParameter[2];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("maba", maba);
                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, param);

                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Returns cannang from psdangky for mabn and makb as text, or "" when nothing comes back;
        /// the ttcon variant uses mabnme and maba instead.
        /// </summary>
        public string GetCanNangPsDangKy(string mabn, string makb)
        {
            string ketqua = "";
            try
            {
                string Sql = " SELECT cannang "
                            + " FROM current.psdangky "
                            + " WHERE mabn = :mabn AND makb = :makb ";

                NpgsqlParameter[] param = new NpgsqlParameter[2];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, Sql, param);

                ketqua = objResult != null ? objResult.ToString() : "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return ketqua;
        }

        /// <summary>
        /// Loads the psmotaxn rows of one mabn, makb and ngaykcb for a single dmcls category
        /// maloai, leaving out rows with a nonzero khimau and any macls configured in cauhinhxn for
        /// that category. Each row also carries registration, chidinhcls and dmdonvi details for
        /// printing.
        /// </summary>
        public DataTable GetKetQua(string mabn, string makb, DateTime ngaykcb, string maloai, string thangkt, string namkt)
        {
            // When the setting xn.ketqua_dvt is "1", the unit from dmcls is appended to each
            // result inside the query.
            string kq_dvt = objSystem.GetSystem("xn.ketqua_dvt", conn);
            string ketqua = "motaxn.ketqua";

            if (kq_dvt.Trim().Equals("1"))
            {
                // Example: ketqua "5.2" with dvt "mmol/L" gives "5.2 mmol/L"; a NULL or empty
                // ketqua gives '' so no unit is printed on its own. The alias keeps the column
                // named ketqua in both cases.
                ketqua = "CASE WHEN COALESCE(motaxn.ketqua,'') = '' THEN '' ELSE (motaxn.ketqua || ' ' || cls.dvt) END AS ketqua";
            }

            string tencls = "cls.tencls";

            // For the five listed mabvbh codes the short name tencls_rutgon is shown when it is
            // not empty, otherwise the full tencls; other codes always show tencls.
            if ((mabvbh.Trim().Equals("92118") ||
                mabvbh.Trim().Equals("92001") ||
                mabvbh.Trim().Equals("92003") ||
                mabvbh.Trim().Equals("74066")) ||
                mabvbh.Trim().Equals("92124"))
            {
                tencls = " CASE WHEN COALESCE(cls.tencls_rutgon,'') = '' THEN cls.tencls ELSE COALESCE(cls.tencls_rutgon,'') END ";
            }

            // Reset before the query so that, when an NpgsqlException is rethrown, the field holds
            // an empty table rather than a previous call's rows.
            dt = new DataTable();

            try
            {
                // Rows with a non-empty macha are indented: tencls "Glucose" becomes "   +
                // Glucose", so child items print under their parent when rows are sorted by
                // cls.stt and cls.sttxn. trisobt prefers the value stored on the psmotaxn row and
                // falls back to the dmcls default.
                string Sql = " SELECT "
                            + " 	motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                            + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls, "
                            + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                            + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ", "
                            + "         loaicls.stt,motaxn.batthuong,cls.dvt, "
                            + "         COALESCE(mm.mamay_byt,'') AS mamay_byt,COALESCE(mm.tenmay,'') AS tenmay,  "
                            + "          CASE "
                            + "              WHEN dk.dvttuoi=1 THEN dk.tuoi || '' "
                            + "              WHEN dk.dvttuoi=2 THEN dk.tuoi || ' th' "
                            + "              WHEN dk.dvttuoi=3 THEN dk.tuoi || ' ng' "
                            + "          END as tuoi, "
                            + "          CASE WHEN bn.gioitinh=0 THEN 'Nữ' ELSE 'Nam' END AS gioitinh, "
                            + "          CASE WHEN COALESCE(bn.noict,'') = '' THEN bn.diachi ELSE bn.noict END AS diachi,dv.tendv, "
                            + "          CASE WHEN COALESCE(ls.kqcdoanp,'') = '' THEN ls.kqcdoan ELSE ls.kqcdoan || '; ' || ls.kqcdoanp END AS kqcdoan, "
                            + "          ls.sogiuong AS giuong,(CASE WHEN ls.noitru = 0 THEN ls.maphong ELSE ls.buong END) AS buong "
                            + " FROM "
                            + "	current.psmotaxn motaxn "
                            + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                            + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                            + "          LEFT JOIN current.dmmamay mm ON motaxn.mamay = mm.mamay "
                            + "          LEFT JOIN current.dmbenhnhan bn ON motaxn.mabn = bn.mabn "
                            + "          LEFT JOIN current.psdangky dk ON motaxn.mabn = dk.mabn AND motaxn.makb = dk.makb AND COALESCE(dk.xoa,0) = 0 "
                            + "          LEFT JOIN current.chidinhcls ls ON motaxn.mabn = ls.mabn AND motaxn.makb = ls.makb AND motaxn.macls = ls.macls AND motaxn.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0 "
                            + "          LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv "
                            + " WHERE "
                            + "	 motaxn.mabn = :mabn AND "
                            + "          motaxn.makb = :makb AND "
                            + "          motaxn.ngaykcb = :ngaykcb AND "
                            + "          COALESCE(cls.khimau,0) = 0 AND "
                            + "          cls.maloai = :maloai AND "
                            + "          UPPER(motaxn.macls) NOT IN "
                            + "          ( "
                            + "             SELECT UPPER(macls) "
                            + "             FROM current.cauhinhxn "
                            + "             WHERE maloai = :maloai AND COALESCE(macls,'') != '' "
                            + "             UNION ALL "
                            + "             SELECT UPPER(macls37) "
                            + "             FROM current.cauhinhxn "
                            + "             WHERE maloai = :maloai AND COALESCE(macls37,'') != '' "
                            + "          ) "
                            + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";

                // Exactly the four names used in the text are bound; adding a placeholder to the
                // SQL needs a matching parameter here.
                NpgsqlParameter[] param = new NpgsqlParameter[4];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("ngaykcb", ngaykcb);
                param[3] = new NpgsqlParameter("maloai", maloai);
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Variant of GetKetQua that takes an extra SQL predicate. The text chosen depends on
        /// maloai and on the xn.sudungmauchuan and xn.phieukhac settings, and the rows carry laybo,
        /// tenmay, phuongphapxn, manv_thuchien, the performer's name and a unit that prefers
        /// motaxn.dvt.
        /// </summary>
        public DataTable GetKetQua(string mabn, string makb, DateTime ngaykcb, string maloai,
            string filterExpression, string thangkt, string namkt)
        {
            string kq_dvt = objSystem.GetSystem("xn.ketqua_dvt", conn);
            string ketqua = "motaxn.ketqua";

            if (kq_dvt.Trim().Equals("1"))
            {
                ketqua = "CASE WHEN COALESCE(motaxn.ketqua,'') = '' THEN '' ELSE (motaxn.ketqua || ' ' || cls.dvt) END AS ketqua";
            }

            string tencls = "cls.tencls";

            // Unlike the first overload, four of the listed codes show only tencls_rutgon, so a
            // test without a short name gets an empty name; 92118 alone falls back to tencls when
            // the short name is empty.
            if ((mabvbh.Trim().Equals("92118") ||
                mabvbh.Trim().Equals("92001") ||
                mabvbh.Trim().Equals("92003") ||
                mabvbh.Trim().Equals("74066")) ||
                mabvbh.Trim().Equals("92124"))
            {
                tencls = "COALESCE(cls.tencls_rutgon,'')";
                if (mabvbh.Trim().Equals("92118"))
                {
                    tencls = " CASE WHEN COALESCE(cls.tencls_rutgon,'') = '' THEN cls.tencls ELSE cls.tencls_rutgon END ";
                }
            }

            // This expression is spliced into the SELECT list and already carries its trailing
            // comma and alias, so every query below puts it directly before manv_thuchien.
            string sophieukhac = "COALESCE(motaxn.phuongphapxn,'') AS phuongphapxn,";

            // For mabvbh 92004 the method text combines the machine code with phuongphapxn: no
            // mamay gives phuongphapxn alone; with mamay, mamay_byt alone when phuongphapxn is
            // empty, else e.g. "M01/ ABC" from mamay_byt M01 and phuongphapxn ABC.
            if (mabvbh.Trim().Equals("92004"))
            {
                sophieukhac = " CASE "
                            + " 	WHEN COALESCE(motaxn.mamay,'') = '' THEN COALESCE(motaxn.phuongphapxn,'') "
                            + " 	ELSE  "
                            + " 	    CASE WHEN COALESCE(motaxn.phuongphapxn,'') = '' THEN COALESCE(mm.mamay_byt,'') ELSE COALESCE(mm.mamay_byt,'') || '/ ' || COALESCE(motaxn.phuongphapxn,'') END "
                            + " END AS phuongphapxn,";
            }

            dt = new DataTable();

            try
            {
                // Both settings are compared after Trim to literal strings, so values such as " 1
                // " still count as "1".
                string phieukhac_lua_chon = objSystem.GetSystem("xn.phieukhac", conn);
                string sudung_mau_chuan = objSystem.GetSystem("xn.sudungmauchuan", conn);

                string Sql = "";

                // The eight listed maloai values take the DISTINCT query in the else branch
                // regardless of the two settings; every other maloai goes through the
                // setting-dependent branches.
                if (!(maloai.Trim().Equals("HH") || maloai.Trim().Equals("SH") || maloai.Trim().Equals("NT") || maloai.Trim().Equals("CM") || maloai.Trim().Equals("VS1")
                        || maloai.Trim().Equals("ND") || maloai.Trim().Equals("MD") || maloai.Trim().Equals("SH2")))
                {
                    if (sudung_mau_chuan.Trim().Equals("1"))
                    {
                        // With xn.sudungmauchuan "1" and xn.phieukhac "2" or "3",
                        // filterExpression, when not blank, is added after "AND" as raw SQL text,
                        // so it must be a valid predicate written against the aliases motaxn, cls,
                        // loaicls, nv and mm.
                        if (phieukhac_lua_chon.Trim().Equals("2") || phieukhac_lua_chon.Trim().Equals("3"))
                        {
                            Sql = " SELECT "
                                + " 	motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                                + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                                + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                                + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,motaxn.batthuong, "
                                + "         COALESCE(mm.tenmay,'') AS tenmay," + sophieukhac + "COALESCE(motaxn.manv_thuchien,'') AS manv_thuchien, "
                                + "         CASE WHEN COALESCE(motaxn.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                                + "         CASE WHEN COALESCE(motaxn.dvt,'') = '' THEN cls.dvt ELSE motaxn.dvt END AS dvt "
                                + " FROM "
                                + "	current.psmotaxn motaxn "
                                + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                                + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                                + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(motaxn.manv_thuchien,'') = nv.manv "
                                + "          LEFT JOIN current.dmmamay mm ON COALESCE(motaxn.mamay,'') = mm.mamay "
                                + " WHERE "
                                + "	 motaxn.mabn = :mabn AND "
                                + "         motaxn.makb = :makb AND "
                                + "         COALESCE(cls.khimau,0) = 0 AND "
                                + "         motaxn.ngaykcb = :ngaykcb " + (filterExpression.Trim().Equals("") ? "" : "AND " + filterExpression)
                                + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                        }
                        else
                        {
                            // Here filterExpression is not used. Rows are limited instead by
                            // excluding every macls found in cauhinhxn and the categories in the
                            // NOT IN list; the IS NOT NULL guard keeps a NULL macls in cauhinhxn
                            // from making the NOT IN exclude everything.
                            Sql = " SELECT "
                                + " 	motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                                + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                                + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                                + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,motaxn.batthuong, "
                                + "         COALESCE(mm.tenmay,'') AS tenmay," + sophieukhac + "COALESCE(motaxn.manv_thuchien,'') AS manv_thuchien, "
                                + "         CASE WHEN COALESCE(motaxn.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                                + "         CASE WHEN COALESCE(motaxn.dvt,'') = '' THEN cls.dvt ELSE motaxn.dvt END AS dvt "
                                + " FROM "
                                + "	current.psmotaxn motaxn "
                                + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                                + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                                + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(motaxn.manv_thuchien,'') = nv.manv "
                                + "          LEFT JOIN current.dmmamay mm ON COALESCE(motaxn.mamay,'') = mm.mamay "
                                + " WHERE "
                                + "	 motaxn.mabn = :mabn AND "
                                + "          motaxn.makb = :makb AND "
                                + "          motaxn.ngaykcb = :ngaykcb AND "
                                + "          COALESCE(cls.khimau,0) = 0 AND "
                                + "          cls.macls NOT IN "
                                + "          ( "
                                + "              SELECT macls "
                                + "              FROM current.cauhinhxn "
                                + "              WHERE macls IS NOT NULL "
                                + "          ) AND "
                                + "          cls.maloai NOT IN ('HH','SH','NT','CM','VS1','ND') "
                                + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                        }
                    }
                    else
                    {
                        // The caller's predicate gets a leading " AND " here and is then appended
                        // unchanged after the ngaykcb condition; an empty filterExpression adds
                        // nothing.
                        if (!filterExpression.Trim().Equals(""))
                        {
                            filterExpression = " AND " + filterExpression;
                        }

                        Sql = " SELECT "
                            + " 	motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                            + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                            + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                            + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,motaxn.batthuong, "
                            + "         COALESCE(mm.tenmay,'') AS tenmay," + sophieukhac + "COALESCE(motaxn.manv_thuchien,'') AS manv_thuchien, "
                            + "         CASE WHEN COALESCE(motaxn.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                            + "         CASE WHEN COALESCE(motaxn.dvt,'') = '' THEN cls.dvt ELSE motaxn.dvt END AS dvt "
                            + " FROM "
                            + "	current.psmotaxn motaxn "
                            + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                            + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                            + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(motaxn.manv_thuchien,'') = nv.manv "
                            + "          LEFT JOIN current.dmmamay mm ON COALESCE(motaxn.mamay,'') = mm.mamay "
                            + " WHERE "
                            + "	 motaxn.mabn = :mabn AND "
                            + "          motaxn.makb = :makb AND "
                            + "          COALESCE(cls.khimau,0) = 0 AND "
                            + "          motaxn.ngaykcb = :ngaykcb " + filterExpression
                            + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                    }
                }
                else
                {
                    // DISTINCT requires every ORDER BY expression to appear in the select list in
                    // PostgreSQL, which is why cls.stt and cls.sttxn are selected here alongside
                    // loaicls.stt; duplicates produced by the joins collapse into one row.
                    Sql = " SELECT "
                        + "	DISTINCT motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                        + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                        + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                        + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,cls.stt,cls.sttxn,motaxn.batthuong, "
                        + "         COALESCE(mm.tenmay,'') AS tenmay," + sophieukhac + "COALESCE(motaxn.manv_thuchien,'') AS manv_thuchien, "
                        + "         CASE WHEN COALESCE(motaxn.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                        + "         CASE WHEN COALESCE(motaxn.dvt,'') = '' THEN cls.dvt ELSE motaxn.dvt END AS dvt "
                        + " FROM "
                        + "	current.psmotaxn motaxn "
                        + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                        + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                        + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(motaxn.manv_thuchien,'') = nv.manv "
                        + "          LEFT JOIN current.dmmamay mm ON COALESCE(motaxn.mamay,'') = mm.mamay "
                        + " WHERE "
                        + "	motaxn.mabn = :mabn AND "
                        + "          motaxn.makb = :makb AND "
                        + "          COALESCE(cls.khimau,0) = 0 AND "
                        + "          motaxn.ngaykcb = :ngaykcb " + (filterExpression.Trim().Equals("") ? "" : "AND " + filterExpression)
                        + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                }

                // :thangkt and :namkt are bound with the rest; none of the assembled texts name
                // them, so only a filterExpression can refer to them.
                NpgsqlParameter[] param = new NpgsqlParameter[5];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("ngaykcb", ngaykcb);
                param[3] = new NpgsqlParameter("thangkt", thangkt);
                param[4] = new NpgsqlParameter("namkt", namkt);
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Same branch structure and columns as the seven-argument overload, with two extra
        /// required matches on psmotaxn: nvthuchien must equal the nvthuchien argument and ngayxn
        /// the ngayxn argument. Each query also returns motaxn.ngayxn.
        /// </summary>
        public DataTable GetKetQua(string mabn, string makb, DateTime ngaykcb, string maloai,
            string filterExpression, string thangkt, string namkt, string nvthuchien, DateTime ngayxn)
        {
            string kq_dvt = objSystem.GetSystem("xn.ketqua_dvt", conn);
            string ketqua = "motaxn.ketqua";

            if (kq_dvt.Trim().Equals("1"))
            {
                ketqua = "CASE WHEN COALESCE(motaxn.ketqua,'') = '' THEN '' ELSE (motaxn.ketqua || ' ' || cls.dvt) END AS ketqua";
            }

            string tencls = "cls.tencls";

            // Name selection follows the seven-argument overload: four listed codes show only
            // tencls_rutgon and 92118 falls back to tencls when the short name is empty.
            if ((mabvbh.Trim().Equals("92118") ||
                mabvbh.Trim().Equals("92001") ||
                mabvbh.Trim().Equals("92003") ||
                mabvbh.Trim().Equals("74066")) ||
                mabvbh.Trim().Equals("92124"))
            {
                tencls = "COALESCE(cls.tencls_rutgon,'')";
                if (mabvbh.Trim().Equals("92118"))
                {
                    tencls = " CASE WHEN COALESCE(cls.tencls_rutgon,'') = '' THEN cls.tencls ELSE cls.tencls_rutgon END ";
                }
            }

            string sophieukhac = "COALESCE(motaxn.phuongphapxn,'') AS phuongphapxn,";

            if (mabvbh.Trim().Equals("92004"))
            {
                sophieukhac = " CASE "
                            + " 	WHEN COALESCE(motaxn.mamay,'') = '' THEN COALESCE(motaxn.phuongphapxn,'') "
                            + " 	ELSE  "
                            + " 	    CASE WHEN COALESCE(motaxn.phuongphapxn,'') = '' THEN COALESCE(mm.mamay_byt,'') ELSE COALESCE(mm.mamay_byt,'') || '/ ' || COALESCE(motaxn.phuongphapxn,'') END "
                            + " END AS phuongphapxn,";
            }

            dt = new DataTable();

            try
            {
                string phieukhac_lua_chon = objSystem.GetSystem("xn.phieukhac", conn);
                string sudung_mau_chuan = objSystem.GetSystem("xn.sudungmauchuan", conn);

                string Sql = "";

                // The eight listed maloai values again take the DISTINCT query; other values
                // depend on xn.sudungmauchuan and xn.phieukhac exactly as in the seven-argument
                // overload.
                if (!(maloai.Trim().Equals("HH") || maloai.Trim().Equals("SH") || maloai.Trim().Equals("NT") || maloai.Trim().Equals("CM") || maloai.Trim().Equals("VS1")
                        || maloai.Trim().Equals("ND") || maloai.Trim().Equals("MD") || maloai.Trim().Equals("SH2")))
                {
                    if (sudung_mau_chuan.Trim().Equals("1"))
                    {
                        if (phieukhac_lua_chon.Trim().Equals("2") || phieukhac_lua_chon.Trim().Equals("3"))
                        {
                            // ngayxn is bound as a DateTime and compared with equality, so its
                            // time part must match the stored value exactly for a row to be
                            // returned.
                            Sql = " SELECT "
                                + " 	motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                                + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                                + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                                + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,motaxn.batthuong, "
                                + "         COALESCE(mm.tenmay,'') AS tenmay," + sophieukhac + "COALESCE(motaxn.manv_thuchien,'') AS manv_thuchien, "
                                + "         CASE WHEN COALESCE(motaxn.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                                + "         CASE WHEN COALESCE(motaxn.dvt,'') = '' THEN cls.dvt ELSE motaxn.dvt END AS dvt,motaxn.ngayxn "
                                + " FROM "
                                + "	current.psmotaxn motaxn "
                                + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                                + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                                + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(motaxn.manv_thuchien,'') = nv.manv "
                                + "          LEFT JOIN current.dmmamay mm ON COALESCE(motaxn.mamay,'') = mm.mamay "
                                + " WHERE "
                                + "	 motaxn.mabn = :mabn AND "
                                + "         motaxn.makb = :makb AND "
                                + "         COALESCE(cls.khimau,0) = 0 AND "
                                + "         motaxn.nvthuchien = :nvthuchien AND "
                                + "         motaxn.ngayxn = :ngayxn AND "
                                + "         motaxn.ngaykcb = :ngaykcb " + (filterExpression.Trim().Equals("") ? "" : "AND " + filterExpression)
                                + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                        }
                        else
                        {
                            // As in the seven-argument overload, this branch ignores
                            // filterExpression and excludes configured macls values and the listed
                            // categories, with the nvthuchien and ngayxn conditions added.
                            Sql = " SELECT "
                                + " 	motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                                + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                                + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                                + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,motaxn.batthuong, "
                                + "         COALESCE(mm.tenmay,'') AS tenmay," + sophieukhac + "COALESCE(motaxn.manv_thuchien,'') AS manv_thuchien, "
                                + "         CASE WHEN COALESCE(motaxn.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                                + "         CASE WHEN COALESCE(motaxn.dvt,'') = '' THEN cls.dvt ELSE motaxn.dvt END AS dvt,motaxn.ngayxn "
                                + " FROM "
                                + "	current.psmotaxn motaxn "
                                + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                                + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                                + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(motaxn.manv_thuchien,'') = nv.manv "
                                + "          LEFT JOIN current.dmmamay mm ON COALESCE(motaxn.mamay,'') = mm.mamay "
                                + " WHERE "
                                + "	 motaxn.mabn = :mabn AND "
                                + "          motaxn.makb = :makb AND "
                                + "          motaxn.ngaykcb = :ngaykcb AND "
                                + "          COALESCE(cls.khimau,0) = 0 AND "
                                + "          motaxn.nvthuchien = :nvthuchien AND "
                                + "          motaxn.ngayxn = :ngayxn AND "
                                + "          cls.macls NOT IN "
                                + "          ( "
                                + "              SELECT macls "
                                + "              FROM current.cauhinhxn "
                                + "              WHERE macls IS NOT NULL "
                                + "          ) AND "
                                + "          cls.maloai NOT IN ('HH','SH','NT','CM','VS1','ND') "
                                + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                        }
                    }
                    else
                    {
                        // The filter text is prefixed with " AND " only when it is not blank, then
                        // appended after the ngaykcb condition.
                        if (!filterExpression.Trim().Equals(""))
                        {
                            filterExpression = " AND " + filterExpression;
                        }

                        Sql = " SELECT "
                            + " 	motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                            + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                            + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                            + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,motaxn.batthuong, "
                            + "         COALESCE(mm.tenmay,'') AS tenmay," + sophieukhac + "COALESCE(motaxn.manv_thuchien,'') AS manv_thuchien, "
                            + "         CASE WHEN COALESCE(motaxn.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                            + "         CASE WHEN COALESCE(motaxn.dvt,'') = '' THEN cls.dvt ELSE motaxn.dvt END AS dvt,motaxn.ngayxn "
                            + " FROM "
                            + "	current.psmotaxn motaxn "
                            + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                            + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                            + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(motaxn.manv_thuchien,'') = nv.manv "
                            + "          LEFT JOIN current.dmmamay mm ON COALESCE(motaxn.mamay,'') = mm.mamay "
                            + " WHERE "
                            + "	 motaxn.mabn = :mabn AND "
                            + "          motaxn.makb = :makb AND "
                            + "          COALESCE(cls.khimau,0) = 0 AND "
                            + "          motaxn.nvthuchien = :nvthuchien AND "
                            + "          motaxn.ngayxn = :ngayxn AND "
                            + "          motaxn.ngaykcb = :ngaykcb " + filterExpression
                            + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                    }
                }
                else
                {
                    // cls.stt and cls.sttxn stay in the DISTINCT select list because PostgreSQL
                    // needs ORDER BY expressions of a SELECT DISTINCT to be selected.
                    Sql = " SELECT "
                        + " 	DISTINCT motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                        + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                        + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                        + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,cls.stt,cls.sttxn,motaxn.batthuong, "
                        + "         COALESCE(mm.tenmay,'') AS tenmay," + sophieukhac + "COALESCE(motaxn.manv_thuchien,'') AS manv_thuchien, "
                        + "         CASE WHEN COALESCE(motaxn.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                        + "         CASE WHEN COALESCE(motaxn.dvt,'') = '' THEN cls.dvt ELSE motaxn.dvt END AS dvt,motaxn.ngayxn "
                        + " FROM "
                        + "	current.psmotaxn motaxn "
                        + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                        + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                        + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(motaxn.manv_thuchien,'') = nv.manv "
                        + "          LEFT JOIN current.dmmamay mm ON COALESCE(motaxn.mamay,'') = mm.mamay "
                        + " WHERE "
                        + "	motaxn.mabn = :mabn AND "
                        + "          motaxn.makb = :makb AND "
                        + "          COALESCE(cls.khimau,0) = 0 AND "
                        + "          motaxn.nvthuchien = :nvthuchien AND "
                        + "          motaxn.ngayxn = :ngayxn AND "
                        + "          motaxn.ngaykcb = :ngaykcb " + (filterExpression.Trim().Equals("") ? "" : "AND " + filterExpression)
                        + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                }

                // Seven parameters are bound; nvthuchien and ngayxn are referenced in every
                // branch, while :thangkt and :namkt are there only for a filterExpression that
                // names them.
                NpgsqlParameter[] param = new NpgsqlParameter[7];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("ngaykcb", ngaykcb);
                param[3] = new NpgsqlParameter("nvthuchien", nvthuchien);
                param[4] = new NpgsqlParameter("ngayxn", ngayxn);
                param[5] = new NpgsqlParameter("thangkt", thangkt);
                param[6] = new NpgsqlParameter("namkt", namkt);

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Loads the psmotaxn rows of one mabn, makb and ngaykcb whose dmcls khimau, with NULL read
        /// as 0, equals loai; loai 0 thus selects rows without a khimau mark. No category, setting
        /// or cauhinhxn filter is applied.
        /// </summary>
        public DataTable GetKetQuaXetNghiemLaoPhoiDongThap(string mabn, string makb, DateTime ngaykcb, int loai)
        {
            string kq_dvt = objSystem.GetSystem("xn.ketqua_dvt", conn);
            string ketqua = "motaxn.ketqua";

            if (kq_dvt.Trim().Equals("1"))
            {
                ketqua = "CASE WHEN COALESCE(motaxn.ketqua,'') = '' THEN '' ELSE (motaxn.ketqua || ' ' || cls.dvt) END AS ketqua";
            }

            // Always the full tencls here; this method does not switch to tencls_rutgon for any
            // mabvbh code.
            string tencls = "cls.tencls";

            string sophieukhac = "COALESCE(motaxn.phuongphapxn,'') AS phuongphapxn,";

            if (mabvbh.Trim().Equals("92004"))
            {
                sophieukhac = " CASE "
                            + " 	WHEN COALESCE(motaxn.mamay,'') = '' THEN COALESCE(motaxn.phuongphapxn,'') "
                            + " 	ELSE  "
                            + " 	    CASE WHEN COALESCE(motaxn.phuongphapxn,'') = '' THEN COALESCE(mm.mamay_byt,'') ELSE COALESCE(mm.mamay_byt,'') || '/ ' || COALESCE(motaxn.phuongphapxn,'') END "
                            + " END AS phuongphapxn,";
            }

            dt = new DataTable();

            try
            {
                // DISTINCT collapses duplicate joined rows; cls.stt and cls.sttxn are selected
                // because the ORDER BY uses them and PostgreSQL requires that for SELECT DISTINCT.
                string Sql = " SELECT "
                            + " 	DISTINCT motaxn.mabn,motaxn.makb,cls.macha,motaxn.macls,motaxn.ngaykcb, "
                            + "          (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                            + "          loaicls.maloai,loaicls.tenloai,1 AS dath, "
                            + "          CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,cls.stt,cls.sttxn,motaxn.batthuong, "
                            + "          COALESCE(mm.tenmay,'') AS tenmay," + sophieukhac + "COALESCE(motaxn.manv_thuchien,'') AS manv_thuchien, "
                            + "          CASE WHEN COALESCE(motaxn.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                            + "          CASE WHEN COALESCE(motaxn.dvt,'') = '' THEN cls.dvt ELSE motaxn.dvt END AS dvt "
                            + " FROM "
                            + "	current.psmotaxn motaxn "
                            + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                            + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                            + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(motaxn.manv_thuchien,'') = nv.manv "
                            + "          LEFT JOIN current.dmmamay mm ON COALESCE(motaxn.mamay,'') = mm.mamay "
                            + " WHERE "
                            + "	motaxn.mabn = :mabn AND "
                            + "          motaxn.makb = :makb AND "
                            + "          COALESCE(cls.khimau,0) = :khimau AND "
                            + "          motaxn.ngaykcb = :ngaykcb "
                            + " ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";

                NpgsqlParameter[] param = new NpgsqlParameter[4];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("ngaykcb", ngaykcb);
                // loai is bound as an int, matching the COALESCE(cls.khimau,0) comparison on the
                // SQL side.
                param[3] = new NpgsqlParameter("khimau", loai);

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Loads all psmotaxn rows of one mabn, makb and ngaykcb with a zero or NULL khimau,
        /// further limited by thangkt and namkt, returning the raw ketqua without a unit and
        /// without the registration or machine columns of the other overloads.
        /// </summary>
        public DataTable GetKetQua(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt)
        {
            string tencls = "cls.tencls";

            if ((mabvbh.Trim().Equals("92118") ||
                mabvbh.Trim().Equals("92001") ||
                mabvbh.Trim().Equals("92003") ||
                mabvbh.Trim().Equals("74066")) ||
                mabvbh.Trim().Equals("92124"))
            {
                // For the five listed codes only tencls_rutgon is shown, so a test without a short
                // name appears with an empty name.
                tencls = "COALESCE(cls.tencls_rutgon,'')";
            }

            string kq_dvt = objSystem.GetSystem("xn.ketqua_dvt", conn);

            dt = new DataTable();

            try
            {
                // The nested join syntax attaches dmloaicls to dmcls first and then joins that
                // pair to psmotaxn; rows are ordered only by cls.stt and cls.sttxn, not by date or
                // mabn.
                string Sql = " SELECT "
                            + " 	motaxn.mabn,motaxn.makb,motaxn.macls,cls.macha,motaxn.ngaykcb, "
                            + "         (CASE WHEN COALESCE(cls.macha,'') = '' THEN " + tencls + " ELSE '   + ' || " + tencls + " END) AS tencls, "
                            + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                            + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt, "
                            + "         motaxn.ketqua,loaicls.stt,motaxn.batthuong "
                            + " FROM "
                            + "	current.psmotaxn motaxn "
                            + "          LEFT JOIN current.dmcls cls "
                            + "              LEFT JOIN current.dmloaicls loaicls "
                            + "              ON cls.maloai = loaicls.maloai "
                            + "          ON motaxn.macls = cls.macls "
                            + " WHERE "
                            + "	motaxn.mabn = :mabn AND "
                            + "          motaxn.makb = :makb AND "
                            + "          COALESCE(cls.khimau,0) = 0 AND "
                            + "          motaxn.ngaykcb = :ngaykcb AND "
                            + "          motaxn.thangkt = :thangkt AND "
                            + "          motaxn.namkt = :namkt "
                            + " ORDER BY cls.stt,cls.sttxn ASC ";

                // thangkt and namkt are compared to psmotaxn columns with equality, so they must
                // match the stored values exactly in type and form.
                NpgsqlParameter[] param = new NpgsqlParameter[5];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("ngaykcb", ngaykcb);
                param[3] = new NpgsqlParameter("thangkt", thangkt);
                param[4] = new NpgsqlParameter("namkt", namkt);
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Loads the psmotaxn rows of one mabn, makb and ngaykcb with zero or NULL khimau, split by
        /// the cauhinhxn configuration: a non-blank filterExpression keeps only configured tests
        /// that match it, while a blank one keeps only tests not configured at all.
        /// </summary>
        public DataTable GetKetQuaPhieuChuan(string mabn, string makb, string manv, DateTime ngaykcb,
            string filterExpression, string thangkt, string namkt)
        {
            if (manv.Trim().Equals("--"))
            {
                manv = "";
            }

            string kq_dvt = objSystem.GetSystem("xn.ketqua_dvt", conn);

            string ketqua = "motaxn.ketqua";

            if (kq_dvt.Trim().Equals("1"))
            {
                ketqua = "CASE WHEN COALESCE(motaxn.ketqua,'') = '' THEN '' ELSE (motaxn.ketqua || ' ' || cls.dvt) END AS ketqua";
            }

            string tencls = "cls.tencls";

            if ((mabvbh.Trim().Equals("92118") ||
                mabvbh.Trim().Equals("92001") ||
                mabvbh.Trim().Equals("92003") ||
                mabvbh.Trim().Equals("74066")) ||
                mabvbh.Trim().Equals("92124"))
            {
                // In this method tencls is spliced directly into the select list, so the alias is
                // part of the string; for other codes the plain cls.tencls column is already named
                // tencls.
                tencls = "COALESCE(cls.tencls_rutgon,'') AS tencls";
            }

            dt = new DataTable();

            try
            {
                string Sql = "";

                // Only Trim().Length is checked, so a filter made of spaces counts as blank and
                // takes the NOT IN branch.
                if (filterExpression.Trim().Length > 0)
                {
                    // filterExpression is inserted twice as raw SQL, once for the macls list and
                    // once for the macls37 list, so it must be a predicate valid against cauhinhxn
                    // columns on its own. Matching is case-insensitive through UPPER on both
                    // sides.
                    Sql = " SELECT "
                        + " 	motaxn.mabn,motaxn.makb,motaxn.macls," + tencls + ",motaxn.ngaykcb,cls.dvt, "
                        + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                        + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt," + ketqua + ",loaicls.stt,motaxn.batthuong,motaxn.nvthuchien "
                        + "  FROM "
                        + "	current.psmotaxn motaxn "
                        + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                        + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                        + " WHERE "
                        + "	 motaxn.mabn = :mabn AND "
                        + "         motaxn.makb = :makb AND "
                        + "         motaxn.ngaykcb = :ngaykcb AND "
                        + "         COALESCE(cls.khimau,0) = 0 AND "
                        + "         UPPER(motaxn.macls) IN "
                        + "         ( "
                        + "             SELECT UPPER(macls) "
                        + "             FROM current.cauhinhxn "
                        + "             WHERE " + filterExpression
                        + "                   AND COALESCE(macls,'') != '' "
                        + "             UNION ALL "
                        + "             SELECT UPPER(macls37) "
                        + "             FROM current.cauhinhxn "
                        + "             WHERE " + filterExpression
                        + "                   AND COALESCE(macls37,'') != '' "
                        + "         ) "
                        + "  ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                }
                else
                {
                    // This branch returns fewer columns: no dvt and no batthuong, and ketqua is
                    // always the raw motaxn.ketqua even when xn.ketqua_dvt is "1", so callers must
                    // not expect the same table shape from both branches.
                    Sql = " SELECT "
                        + " 	motaxn.mabn,motaxn.makb,motaxn.macls," + tencls + ",motaxn.ngaykcb, "
                        + "         loaicls.maloai,loaicls.tenloai,1 AS dath, "
                        + "         CASE WHEN COALESCE(motaxn.trisobt,'') != '' THEN motaxn.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt, "
                        + "         motaxn.ketqua,loaicls.stt,motaxn.nvthuchien "
                        + "    FROM "
                        + "	current.psmotaxn motaxn "
                        + "          LEFT JOIN current.dmcls cls ON motaxn.macls = cls.macls "
                        + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                        + "    WHERE "
                        + "	 motaxn.mabn = :mabn AND "
                        + "          motaxn.makb = :makb AND "
                        + "          motaxn.ngaykcb = :ngaykcb AND "
                        + "          COALESCE(cls.khimau,0) = 0 AND "
                        + "          UPPER(motaxn.macls) NOT IN "
                        + "          ( "
                        + "              SELECT UPPER(COALESCE(macls,'')) "
                        + "              FROM current.cauhinhxn "
                        + "              WHERE COALESCE(macls,'') != '' "
                        + "              UNION ALL "
                        + "              SELECT UPPER(COALESCE(macls37,'')) "
                        + "              FROM current.cauhinhxn "
                        + "              WHERE COALESCE(macls37,'') != '' "
                        + "          ) "
                        + "    ORDER BY motaxn.ngaykcb,motaxn.mabn,motaxn.makb,cls.stt,cls.sttxn ASC ";
                }

                // Only three parameters are bound, because neither branch uses a placeholder
                // beyond :mabn, :makb and :ngaykcb.
                NpgsqlParameter[] param = new NpgsqlParameter[3];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("ngaykcb", ngaykcb);
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Loads every psmotaxn row of one mabn, makb and ngaykcb, of any category, with the fields
        /// needed to edit results: min and max from dmcls, lanthu, mamay, phuongphapxn, the
        /// performer and the chidinhcls giolaymau.
        /// </summary>
        public DataTable GetDichVuXNDaKham(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt, string manv)
        {
            dt = new DataTable();

            if (manv.Trim().Equals("--"))
            {
                manv = "";
            }

            try
            {
                // An empty or NULL manv is returned as '--', the same marker that
                // GetKetQuaPhieuChuan and GetLoaiXN turn back into an empty string on input.
                string Sql = " SELECT "
                            + " 	DISTINCT psmota.mabn,psmota.makb,psmota.macls,psmota.ngaykcb, "
                            + "         (CASE WHEN COALESCE(cls.macha,'') != '' THEN '   + ' || cls.tencls ELSE cls.tencls END) AS tencls,COALESCE(cls.laybo,0) AS laybo, "
                            + "         COALESCE(cls.stt,0) AS sttloai, cls.maloai,loaicls.tenloai,1 AS dath, "
                            + "         CASE WHEN COALESCE(psmota.trisobt,'') != '' THEN psmota.trisobt ELSE COALESCE(cls.trisobt,'') END AS trisobt, "
                            + "         psmota.ketqua,cls.stt,cls.sttxn,cls.min,cls.max, "
                            + "         CASE WHEN COALESCE(psmota.manv,'') = '' THEN '--' ELSE psmota.manv END AS manv, "
                            + "         psmota.thangkt,psmota.namkt, "
                            + "        CASE WHEN COALESCE(psmota.batthuong,0) = 1 THEN true ELSE false END AS batthuong, "
                            + "         COALESCE(cls.type,0) AS type,psmota.lanthu, "
                            + "         COALESCE(psmota.mamay,'') AS mamay,COALESCE(mm.tenmay,'') AS tenmay,COALESCE(psmota.phuongphapxn,'') AS phuongphapxn, "
                            + "         COALESCE(psmota.manv_thuchien,'') AS manv_thuchien, "
                            + "         CASE WHEN COALESCE(psmota.manv_thuchien,'') = '' THEN '' ELSE nv.holot || ' ' || nv.ten END AS nguoithuchienxetnghiem, "
                            + "         ls.giolaymau,psmota.ngayxn "
                            + " FROM "
                            + "   current.psmotaxn psmota "
                            + "          LEFT JOIN current.dmcls cls ON psmota.macls = cls.macls "
                            + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                            + "          LEFT JOIN current.dmnhanvien nv ON COALESCE(psmota.manv_thuchien,'') = COALESCE(nv.manv,'') "
                            + "          LEFT JOIN current.dmmamay mm ON COALESCE(psmota.mamay,'') = COALESCE(mm.mamay,'') "
                            + "          LEFT JOIN current.chidinhcls ls ON psmota.mabn = ls.mabn AND psmota.makb = ls.makb AND psmota.macls = ls.macls AND psmota.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0 "
                            + " WHERE "
                            + "  psmota.mabn = :mabn AND "
                            + "         psmota.makb = :makb AND "
                            + "         psmota.ngaykcb = :ngaykcb "
                            + " ORDER BY psmota.ngaykcb,psmota.mabn,psmota.makb,cls.stt,cls.sttxn ASC ";

                // Six values are bound, though the query text names only :mabn, :makb and
                // :ngaykcb.
                NpgsqlParameter[] param = new NpgsqlParameter[6];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("ngaykcb", ngaykcb);
                param[3] = new NpgsqlParameter("thangkt", thangkt);
                param[4] = new NpgsqlParameter("namkt", namkt);
                param[5] = new NpgsqlParameter("manv", manv);

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns the maloai codes configured for tenmay in cauhinhloaixn as a ready-made SQL list
        /// of quoted literals, or "" when tenmay has no configuration rows or none of them names a
        /// dmloaicls category with kho 'XN'.
        /// </summary>
        public string GetCauHinhLoaiXN(string tenmay)
        {
            // Lists every dmloaicls row with kho 'XN' in stt order and marks it chon when
            // cauhinhloaixn has a row for the same maloai and this tenmay.
            string Sql = " SELECT "
                        + "	loaicls.maloai,loaicls.tenloai, "
                        + "         CASE WHEN COALESCE(cauhinh.maloai,'') = '' THEN false ELSE true END AS chon "
                        + " FROM "
                        + "	current.dmloaicls loaicls "
                        + "          LEFT JOIN current.cauhinhloaixn cauhinh "
                        + "          ON loaicls.maloai = cauhinh.maloai AND cauhinh.tenmay = :tenmay "
                        + " WHERE "
                        + "	loaicls.kho = 'XN' "
                        + " ORDER BY loaicls.stt";

            // Checked first so that a tenmay with no configuration at all yields an empty table
            // and an empty list.
            string SqlCheckLoc = " SELECT EXISTS "
                                + "  ( "
                                + "      SELECT * "
                                + "      FROM current.cauhinhloaixn "
                                + "      WHERE tenmay = :tenmay "
                                + "  ) ";

            dt = new DataTable();

            string maloai = "";

            try
            {
                var objResult = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, SqlCheckLoc, new NpgsqlParameter("tenmay", tenmay));
                // EXISTS always yields one boolean row, so the scalar prints as True or False and
                // bool.Parse reads it back.
                bool kq = bool.Parse(objResult != null ? objResult.ToString() : "");

                if (kq)
                {
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, new NpgsqlParameter("tenmay", tenmay));
                }
                else
                {
                    dt = new DataTable();
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            if (dt.Rows.Count > 0)
            {
                // DataTable.Select uses DataColumn expression syntax, not SQL; it runs on the rows
                // already loaded and keeps only those whose chon column is true.
                DataRow[] dataRows = dt.Select("chon = true");

                foreach (DataRow row in dataRows)
                {
                    // Each code is wrapped in single quotes with any embedded quote doubled, so
                    // the result can be pasted into SQL text; rows HH and SH build "'HH','SH',".
                    maloai += "'" + row["maloai"].ToString().Replace("'", "''") + "',";
                }

                if (maloai.Trim().Length > 0)
                {
                    // Drops the trailing comma, turning "'HH','SH'," into "'HH','SH'"; when no row
                    // is chosen the string stays empty and nothing is cut.
                    maloai = maloai.Substring(0, maloai.Length - 1);
                }
            }

            return maloai;
        }

        /// <summary>
        /// Lists the categories ordered for one mabn, makb and ngaykcb by the given bschidinh, one
        /// row per category and sample description, with the latest giolaymau. The set of
        /// categories is limited by the machine setup for tenmay, and phieuchuan decides whether
        /// categories come from dmcls or from cauhinhxn.
        /// </summary>
        public DataTable GetLoaiXN(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt, int dath, string bschidinh, string phieuchuan, string tenmay)
        {
            dt = new DataTable();

            // This call replaces the dt field with its own lookup table; that is harmless because
            // only its string result is kept, and dt is assigned again when the main query runs.
            string filterMay = GetCauHinhLoaiXN(tenmay);

            // Without a machine setup, all dmcls rows with kho 'XN' are allowed except the four
            // excluded categories; the trailing "AND " lets the fragment sit in front of the
            // chidinh conditions.
            if (filterMay.Trim().Equals(""))
            {
                filterMay = "cls.kho = 'XN' AND cls.maloai NOT IN ('ST','TC','DOM','CV19') AND ";
            }
            else
            {
                // Example: "'HH','SH'" from GetCauHinhLoaiXN becomes "cls.maloai IN ('HH','SH')
                // AND cls.maloai NOT IN (...) AND ", so only the configured categories remain.
                filterMay = "cls.maloai IN (" + filterMay + ") AND cls.maloai NOT IN ('ST','TC','DOM','CV19') AND ";
            }

            // '--' is turned into "" because the query compares against COALESCE(chidinh.manv,'');
            // an empty bschidinh therefore matches requests with no manv.
            if (bschidinh.Trim().Equals("--"))
            {
                bschidinh = "";
            }

            try
            {
                string Sql = "";

                // phieuchuan "0", "2", "3" or "5" groups by the category of each test in dmcls;
                // any other value groups by the category assigned in cauhinhxn.
                if (phieuchuan.Trim().Equals("0") || phieuchuan.Trim().Equals("2") || phieuchuan.Trim().Equals("3") || phieuchuan.Trim().Equals("5"))
                {
                    // The inner DISTINCT rows can differ only in giolaymau, so the outer GROUP BY
                    // with MAX keeps one row per category, quality and sample note with the latest
                    // time. A NULL or 1 chatluongmau prints 'Đạt', any other value ''.
                    Sql = " SELECT "
                        + "  maloai,tenloai,stt,chatluongmau,loaimaubandau_ghichu, "
                        + "         MAX(giolaymau) AS giolaymau "
                        + " FROM "
                        + " ( "
                        + " SELECT DISTINCT cls.maloai,loaicls.tenloai,loaicls.stt, "
                        + "         CASE WHEN COALESCE(chidinh.chatluongmau,1) = 1 THEN 'Đạt' ELSE '' END AS chatluongmau,chidinh.giolaymau, "
                        + "         CASE WHEN COALESCE(chidinh.loaimaubandau_ghichu,'') = '' THEN COALESCE(loaicls.loaimaubandau,'') ELSE chidinh.loaimaubandau_ghichu END AS loaimaubandau_ghichu "
                        + " FROM "
                        + "	current.chidinhcls chidinh "
                        + "          LEFT JOIN current.dmcls cls ON chidinh.macls = cls.macls "
                        + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                        + " WHERE "
                        + "	" + filterMay
                        + "         chidinh.mabn = :mabn AND "
                        + "          chidinh.makb = :makb AND "
                        + "          chidinh.ngaykcb = :ngaykcb AND "
                        + "          chidinh.xoa = 0 AND "
                        + "          COALESCE(chidinh.manv,'') = :bschidinh "
                        + " ORDER BY loaicls.stt ASC "
                        + " ) kq "
                        + " GROUP BY maloai,tenloai,stt,chatluongmau,loaimaubandau_ghichu ";
                }
                else
                {
                    // Tests are mapped to categories through cauhinhxn.macls only, and rows
                    // without a configured maloai are dropped. The machine filter still tests
                    // cls.maloai, the test's own dmcls category, while the reported category is
                    // cauhinh.maloai.
                    Sql = " SELECT "
                        + "  maloai,tenloai,stt,chatluongmau,loaimaubandau_ghichu, "
                        + "         MAX(giolaymau) AS giolaymau "
                        + " FROM "
                        + " ( "
                        + " SELECT DISTINCT cauhinh.maloai,loaicls.tenloai,loaicls.stt, "
                        + "         CASE WHEN COALESCE(chidinh.chatluongmau,1) = 1 THEN 'Đạt' ELSE '' END AS chatluongmau,chidinh.giolaymau, "
                        + "         CASE WHEN COALESCE(chidinh.loaimaubandau_ghichu,'') = '' THEN COALESCE(loaicls.loaimaubandau,'') ELSE chidinh.loaimaubandau_ghichu END AS loaimaubandau_ghichu "
                        + " FROM "
                        + "	current.chidinhcls chidinh "
                        + "          LEFT JOIN current.dmcls cls ON chidinh.macls = cls.macls "
                        + "          LEFT JOIN current.cauhinhxn cauhinh ON cls.macls = cauhinh.macls "
                        + "          LEFT JOIN current.dmloaicls loaicls ON cauhinh.maloai = loaicls.maloai "
                        + " WHERE "
                        + "	" + filterMay
                        + "         chidinh.mabn = :mabn AND "
                        + "          chidinh.makb = :makb AND "
                        + "          chidinh.ngaykcb = :ngaykcb AND "
                        + "          chidinh.xoa = 0 AND "
                        + "          COALESCE(chidinh.manv,'') = :bschidinh AND "
                        + "          COALESCE(cauhinh.maloai,'') != '' "
                        + " ORDER BY loaicls.stt ASC "
                        + " ) kq "
                        + " GROUP BY maloai,tenloai,stt,chatluongmau,loaimaubandau_ghichu ";
                }

                // :bschidinh is referenced in both texts; :thangkt and :namkt are bound but
                // neither text names them.
                NpgsqlParameter[] param = new NpgsqlParameter[6];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("ngaykcb", ngaykcb);
                param[3] = new NpgsqlParameter("thangkt", thangkt);
                param[4] = new NpgsqlParameter("namkt", namkt);
                param[5] = new NpgsqlParameter("bschidinh", bschidinh);

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Lists, for one mabn, makb and ngaykcb, the distinct categories of psmotaxn rows together
        /// with nvthuchien, ngaykcb and ngayxn, so one category appears once per performer and
        /// ngayxn combination; the machine setup and phieuchuan act as in GetLoaiXN.
        /// </summary>
        public DataTable GetLoaiXN_ThucHien(string mabn, string makb, DateTime ngaykcb, string phieuchuan, string tenmay)
        {
            dt = new DataTable();

            string filterMay = GetCauHinhLoaiXN(tenmay);

            if (filterMay.Trim().Equals(""))
            {
                filterMay = "cls.kho = 'XN' AND cls.maloai NOT IN ('ST','TC','DOM','CV19') AND ";
            }
            else
            {
                filterMay = "cls.maloai IN (" + filterMay + ") AND cls.maloai NOT IN ('ST','TC','DOM','CV19') AND ";
            }

            try
            {
                string Sql = "";

                // The same four phieuchuan values pick the dmcls category; any other value uses
                // the cauhinhxn category.
                if (phieuchuan.Trim().Equals("0") || phieuchuan.Trim().Equals("2") || phieuchuan.Trim().Equals("3") || phieuchuan.Trim().Equals("5"))
                {
                    Sql = " SELECT DISTINCT cls.maloai,loaicls.tenloai,loaicls.stt,mota.nvthuchien,mota.ngaykcb,mota.ngayxn "
                        + " FROM "
                        + "	current.psmotaxn mota "
                        + "          LEFT JOIN current.dmcls cls ON mota.macls = cls.macls "
                        + "          LEFT JOIN current.dmloaicls loaicls ON cls.maloai = loaicls.maloai "
                        + " WHERE "
                        + "	" + filterMay
                        + "         mota.mabn = :mabn AND "
                        + "          mota.makb = :makb AND "
                        + "          mota.ngaykcb = :ngaykcb "
                        + " ORDER BY loaicls.stt ASC ";
                }
                else
                {
                    // Here a test maps to a cauhinhxn row through either macls or macls37,
                    // compared case-insensitively with NULL treated as empty, and rows without a
                    // configured maloai are dropped.
                    Sql = " SELECT DISTINCT cauhinh.maloai,loaicls.tenloai,loaicls.stt,mota.nvthuchien,mota.ngaykcb,mota.ngayxn "
                        + " FROM "
                        + "	current.psmotaxn mota "
                        + "          LEFT JOIN current.dmcls cls ON mota.macls = cls.macls "
                        + "          LEFT JOIN current.cauhinhxn cauhinh ON UPPER(cls.macls) = UPPER(COALESCE(cauhinh.macls,'')) OR UPPER(cls.macls) = UPPER(COALESCE(cauhinh.macls37,'')) "
                        + "          LEFT JOIN current.dmloaicls loaicls ON cauhinh.maloai = loaicls.maloai "
                        + " WHERE "
                        + "	" + filterMay
                        + "         mota.mabn = :mabn AND "
                        + "          mota.makb = :makb AND "
                        + "          mota.ngaykcb = :ngaykcb AND "
                        + "          COALESCE(cauhinh.maloai,'') != '' "
                        + " ORDER BY loaicls.stt ASC ";
                }

                NpgsqlParameter[] param = new NpgsqlParameter[3];
                param[0] = new NpgsqlParameter("mabn", mabn);
                param[1] = new NpgsqlParameter("makb", makb);
                param[2] = new NpgsqlParameter("ngaykcb", ngaykcb);
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Lists every pskhamha row of one thangkt and namkt with name, age, address, card number,
        /// diagnosis, sending unit, requested item, ketluan, reader and the film item, ordered by
        /// category and ngaycd.
        /// </summary>
        public DataTable GetChanDoanThang(string thangkt, string namkt)
        {
            dt = new DataTable();

            string Sql = " SELECT "
                        + " 	chidinh.noitru,khamha.mabn,khamha.makb, "
                        + "         (benhnhan.holot || ' ' || benhnhan.ten) AS hoten, "
                        + "         ( "
                        + "             (CASE WHEN benhnhan.gioitinh = 0 THEN dangky.tuoi END) || "
                        + "             ( "
                        + "                 CASE "
                        + "                     WHEN dangky.dvttuoi=2 THEN ' th' "
                        + "                     WHEN dangky.dvttuoi=3 THEN ' ng' "
                        + "                     ELSE '' "
                        + "                 END "
                        + "             ) "
                        + "         ) AS tuoinu, "
                        + "         ( "
                        + "             (CASE WHEN benhnhan.gioitinh = 1 THEN dangky.tuoi END) || "
                        + "             ( "
                        + "                 CASE "
                        + "                     WHEN dangky.dvttuoi=2 THEN ' th' "
                        + "                     WHEN dangky.dvttuoi=3 THEN ' ng' "
                        + "                     ELSE '' "
                        + "                 END "
                        + "             ) "
                        + "         ) AS tuoinam,benhnhan.diachi,dangky.mathe AS sobhyt, "
                        + "         chidinh.kqcdoan AS chandoan,donvi.tendv AS noigui, "
                        + "         cls.tencls AS yeucau,khamha.ketluan AS ketqua, "
                        + "         (nhanvien.holot || ' ' || nhanvien.ten) AS nguoidoc, "
                        + "         thuoc.tenhh AS cophim,khamha.ngaycd,loaicls.tenloai,loaicls.maloai,chidinh.madt "
                        + " FROM "
                        + "	current.pskhamha khamha "
                        + "          LEFT JOIN current.dmcls cls "
                        + "              LEFT JOIN current.dmloaicls loaicls "
                        + "                  ON cls.maloai = loaicls.maloai "
                        + "          ON khamha.macls = cls.macls "
                        + "          LEFT JOIN current.chidinhcls chidinh "
                        + "               LEFT JOIN current.dmdonvi donvi "
                        + "	          ON chidinh.madv = donvi.madv "
                        + "          ON 	khamha.mabn = chidinh.mabn AND "
                        + "                  khamha.makb = chidinh.makb AND "
                        + "                  khamha.ngaykcb::date = chidinh.ngaykcb::date AND "
                        + "                  khamha.macls = chidinh.macls AND "
                        + "                  chidinh.thangkt = :thangkt AND chidinh.namkt = :namkt AND chidinh.xoa = 0 "
                        + "          LEFT JOIN current.dmnhanvien nhanvien "
                        + "              ON khamha.manv = nhanvien.manv "
                        + "          LEFT JOIN current.dmthuoc thuoc "
                        + "              ON  khamha.maphim = thuoc.mahh AND "
                        + "                  thuoc.khoql = 'XQ', "
                        + "          current.dmbenhnhan  benhnhan, current.psdangky  dangky "
                        + " WHERE "
                        + "	khamha.thangkt = :thangkt AND khamha.namkt = :namkt AND "
                        + "          khamha.mabn = benhnhan.mabn AND "
                        + "          khamha.mabn = dangky.mabn AND "
                        + "          khamha.makb = dangky.makb AND dangky.xoa = 0 "
                        + " ORDER BY cls.maloai,khamha.ngaycd ASC ";

            NpgsqlParameter[] param = new NpgsqlParameter[2];
            param[0] = new NpgsqlParameter("thangkt", thangkt);
            param[1] = new NpgsqlParameter("namkt", namkt);

            // This method has no catch, so an NpgsqlException goes straight to the caller, the
            // same outcome the other methods reach by rethrowing.
            dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, Sql, param);

            return dt;
        }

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
    }
}
