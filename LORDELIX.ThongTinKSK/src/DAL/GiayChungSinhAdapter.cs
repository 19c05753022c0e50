/*
 * Reads and updates the records in current.dmthongtingcs that are linked to rows of current.ttcon,
 * using one NpgsqlConnection that the caller supplies. A dmthongtingcs row belongs to a ttcon row
 * when its hotenme equals ttcon.maba. Insert and InsertMotBenhNhan create these rows. The month
 * queries read the joined data and split it by trangthai: 0 means not yet sent and 1 means sent.
 * UpdateSua, UpdateTrangThai, UpdateDaGui and UpdateGuiLai move a record between those states.
 * Most queries build the code in SQL from ttcon.so, the mabvbh setting and namkt, but when mabvbh
 * is "94006" they use the stored magcs instead. Every call overwrites the shared dt, trans and cmd
 * fields.
 */
using System;
using System.Linq;
using System.Text;
using Npgsql;
using NpgsqlTypes;
using System.Data;
using System.IO;

namespace LORDELIX.ThongTinKSK.DAL
{
    class GiayChungSinhAdapter
    {
        /// <summary>
        /// The connection is never opened or closed in this class. GetThamSo, the helper calls and
        /// BeginTransaction all run on it, so it must already be open.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Holds the transaction most recently begun by UpdateGCS, UpdateTrangThai, UpdateDaGui or
        /// UpdateGuiLai. It is a field rather than a local, so each of those methods overwrites it.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Used only by GetThamSo, which replaces it with a new command on each call.
        /// </summary>
        private NpgsqlCommand cmd;
        /// <summary>
        /// Each method assigns a new table here before querying. A table that a method has already
        /// returned stays with its caller when a later call replaces this field.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Refreshed from GetThamSo("mabvbh") at the start of every method that branches on it. The
        /// value "94006" selects the stored magcs instead of the computed code. A missing setting
        /// arrives as "", which takes the computed-code branch.
        /// </summary>
        private string sMabvbh = "";

        public GiayChungSinhAdapter(NpgsqlConnection conn)
        {
            this.conn = conn;
        }

        #region SQL phần mềm y bạ cũ
        /// <summary>
        /// Builds the next sequence code. It takes the highest five-character prefix among codes
        /// that share the current two-character suffix, adds one, and left-pads the result to five
        /// digits. For example, a highest prefix of 00041 gives
        /// 00042.GCS.&lt;mabvbh&gt;.&lt;suffix&gt;. With no matching rows, MAX is NULL, the
        /// COALESCE yields '0', and the result starts with 00001. A prefix that is not all digits
        /// makes the integer cast fail with an exception.
        /// </summary>
        public string getMaGCS()
        {
            dt = new DataTable();
            try
            {
                string strSQL = "";
                strSQL += " SELECT LPAD(CAST(CAST(COALESCE(COALESCE(MAX(LEFT(magcs, 5)),'0')) AS INTEGER) +1 AS TEXT), 5, '0') ";
                // In PostgreSQL, concatenating a NULL makes the whole value NULL. If the mabvbh
                // setting is missing, the magcs column is NULL and ToString gives an empty string.
                strSQL += "    || '.GCS.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || ";
                strSQL += "    '.' || COALESCE(RIGHT((SELECT giatri FROM current.system WHERE tents = 'thanglv'), 2),'00') AS magcs ";
                strSQL += " FROM current.dmthongtingcs dm ";
                // The suffix is the last two characters of the thanglv setting, or '00' when it is
                // missing. Counting therefore restarts for each new suffix. Codes ending in a
                // different pair are ignored even if their prefix is higher.
                strSQL += " WHERE COALESCE(RIGHT(dm.magcs, 2),'00') = COALESCE(RIGHT((SELECT giatri FROM current.system WHERE tents = 'thanglv'), 2),'00') ";
                strSQL = strSQL + "";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["magcs"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the joined row or rows for one ttcon record, matched on maba, mabame and mabnme.
        /// The record must have loaitt of 0 or NULL and xoa = 0. Every join is a LEFT JOIN, so the
        /// ttcon record appears even without a dmthongtingcs, patient or inpatient row; those
        /// columns are then NULL. If dmthongtingcs holds more than one row with the same hotenme,
        /// the result repeats once per row.
        /// </summary>
        public DataTable LoadMotBenhNhan(string maba, string mabame, string mabnme, string thangkt, string namkt)
        {
            // This scalar query runs on the connection before the main query, so the connection
            // must be open before LoadMotBenhNhan is called.
            sMabvbh = GetThamSo("mabvbh");
            dt = new DataTable();
            try
            {
                string strSQL = "";

                #region 2022/06/28
                strSQL = strSQL + "      SELECT ";
                if (sMabvbh == "94006")
                {
                    strSQL = strSQL + "   cs.magcs as ma_gcs";
                }
                else
                {
                    // Example: so = 7 and namkt = 2023 give 00007.GCS.<mabvbh>.23. RIGHT keeps
                    // only the last five digits, so so = 123456 gives 23456. RIGHT also keeps the
                    // last two digits of the year.
                    strSQL = strSQL + "   DISTINCT RIGHT('00000' || tt.so,5) || '.GCS.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT('00000' || tt.namkt,2)  ma_gcs";
                }
                strSQL = strSQL + "      , false as checkbox, tt.suckhoe as tinhtrangcon, cs.thutruongdonvi, cs.trangthai, ";
                strSQL = strSQL + "       tt.mabnme as ma_bn, cs.mact as ma_ct, cs.seri as so_seri, (SELECT giatri FROM current.system WHERE tents = 'mabvbh') as mabv, ";
                strSQL = strSQL + "(SELECT (holot || ' ' || ten) as tennv FROM current.dmnhanvien WHERE taikhoan = tt.taikhoan) as nguoighiphieu, ";
                // substr counts from 1, so this takes up to 11 characters starting at the sixth. A
                // NULL mathe makes length NULL, the condition is not true, and the column becomes
                // ''.
                strSQL = strSQL + "     case when length(nt.mathe) > 10 then substr(nt.mathe,6,11) else '' end as ma_bhxh, nt.mathe, cs.signdata, ";
                strSQL = strSQL + "      UPPER(bn.holot) || ' ' || UPPER(bn.ten) as hoten_nnd,";
                strSQL = strSQL + "tt.maba, ";
                strSQL = strSQL + "      CAST(to_char(bn.ngaysinh, 'yyyyMMdd') as varchar) as ngaysinh_nnd, ";
                strSQL = strSQL + "      bn.ngaysinh, bn.ngaycap, tt.ngaysinh as ngaysinhcon, ";
                // A missing dmthongtingcs row or a NULL ngayct falls back to today's date in the
                // database server's local time.
                strSQL = strSQL + " COALESCE(cs.ngayct,LOCALTIMESTAMP::date) as ngayct, ";
                strSQL = strSQL + "       dt.ma_medisoft as ma_dantoc_nnd, qg.ma_medisoft as maqg, cs.loaigiayto, bn.cmnd, ";
                strSQL = strSQL + "      CAST(to_char(bn.ngaycap, 'yyyyMMdd') as varchar) as ngaycap_cmnd, ";
                strSQL = strSQL + "      bn.noicap as noicap_cmnd_nnd , ";
                // Once a record has trangthai '1', the address saved by UpdateTrangThai wins.
                // Otherwise, when the nt.diachi_gsc setting is '0' or absent, the patient's own
                // address and the dmxa4750 codes are used. Any other setting value uses
                // ttcon.diachi together with the codes stored in dmthongtingcs.
                strSQL = strSQL + "CASE WHEN COALESCE(cs.trangthai,'0') = '1' THEN cs.noicutru ";
                strSQL = strSQL + "                                          WHEN COALESCE((SELECT giatri FROM current.system WHERE tents = 'nt.diachi_gsc'),'0') = '0' THEN bn.diachi ";
                strSQL = strSQL + "                                         ELSE tt.diachi END as noi_cu_tru_nnd, ";
                strSQL = strSQL + "                                     ";
                strSQL = strSQL + "CASE WHEN COALESCE(cs.trangthai,'0') = '1' THEN cs.matinh ";
                strSQL = strSQL + "                                          WHEN COALESCE((SELECT giatri FROM current.system WHERE tents = 'nt.diachi_gsc'),'0') = '0' THEN xa.matinh ";
                strSQL = strSQL + "                                          ELSE cs.matinh END as matinh, ";
                strSQL = strSQL + "                                    ";
                strSQL = strSQL + "CASE WHEN COALESCE(cs.trangthai,'0') = '1' THEN cs.mahuyen ";
                strSQL = strSQL + "                                          WHEN COALESCE((SELECT giatri FROM current.system WHERE tents = 'nt.diachi_gsc'),'0') = '0' THEN xa.mahuyen ";
                strSQL = strSQL + "ELSE cs.mahuyen END as mahuyen, ";
                strSQL = strSQL + "                                     ";
                strSQL = strSQL + "CASE WHEN COALESCE(cs.trangthai,'0') = '1' THEN cs.maxa ";
                strSQL = strSQL + "                                          WHEN COALESCE((SELECT giatri FROM current.system WHERE tents = 'nt.diachi_gsc'),'0') = '0' THEN xa.maxa ";
                strSQL = strSQL + "                                          ELSE cs.maxa END as maxa , ";
                // Uses the tendudinh name when it is set and falls back to hoten otherwise.
                strSQL = strSQL + "     UPPER(tt.hotencha) as hotencha, cs.mathetam, COALESCE(tt.tendudinh,tt.hoten) as hoten_con, tt.gioitinh as gioi_tinh_con, ";
                strSQL = strSQL + "      tt.socon, cs.lansinh, tt.soconsong, tt.cannang as can_nang_con, ";
                strSQL = strSQL + "      CAST(to_char(tt.ngaysinh, 'yyyyMMddHH24MI') as varchar) as ngaysinh_con, ";
                // HH24MI writes hour then minutes. The monthly queries use yyyyMMdd for
                // the same column.
                strSQL = strSQL + "      CAST(to_char(cs.ngayct, 'yyyyMMddHH24MI') as varchar) as ngay_ct, ";
                strSQL = strSQL + "      (SELECT giatri FROM current.system WHERE tents = 'ma_diachibv') as noisinh_con, cs.tinhtrangcon, cs.sinhconphauthuat, cs.sinhconduoi32tuan, ";
                strSQL = strSQL + "      cs.ghichu, tt.nguoidd, nv.holot || ' ' || nv.ten as hoten_nguoidd, cs.nguoighiphieu, ";
                strSQL = strSQL + "      cs.mattdv, cs.thutruongdonvi, tt.so, tt.quyen, nt.ravien ";

                strSQL = strSQL + " FROM current.ttcon tt ";
                // dmthongtingcs.hotenme stores ttcon.maba, as written by Insert and
                // InsertMotBenhNhan. This is the key that links the two tables.
                strSQL = strSQL + "       LEFT JOIN current.dmthongtingcs cs ON tt.maba = cs.hotenme ";
                strSQL = strSQL + "       LEFT JOIN current.bnnoitru nt ON tt.mabnme = nt.mabn AND tt.mabame = nt.maba ";
                strSQL = strSQL + "       LEFT JOIN current.dmbenhnhan bn ON tt.mabnme = bn.mabn ";
                strSQL = strSQL + "       LEFT JOIN current.dmxa4750 xa ON bn.maxa = xa.id ";
                strSQL = strSQL + "       LEFT JOIN current.dmnhanvien nv ON tt.nguoidd = nv.manv ";
                strSQL = strSQL + "       LEFT JOIN current.dmdantoc dt ON bn.madt = dt.madt ";
                strSQL = strSQL + "       LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg ";
                // A NULL loaitt counts as 0, so rows with no type are included.
                strSQL = strSQL + " WHERE COALESCE(tt.loaitt,0) = 0 ";

                strSQL = strSQL + "       AND tt.maba = :maba ";
                strSQL = strSQL + "       AND tt.mabame = :mabame ";
                strSQL = strSQL + "       AND tt.mabnme = :mabnme";
                strSQL = strSQL + " AND tt.xoa = 0 ";
                #endregion
                object[,] param = new object[,] { { "maba", maba },
                                                  { "mabame", mabame },
                                                  { "mabnme", mabnme },
                                                  { "thangkt", thangkt },
                                                  { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Creates the dmthongtingcs row for one ttcon maba, copying in the giamdoc setting and the
        /// ma_ttdv setting as text. The NOT IN guard makes a second call for the same maba insert
        /// nothing. For a mabvbh other than 94006 the computed code is stored in magcs; for 94006,
        /// magcs is left out of the insert.
        /// </summary>
        public decimal InsertMotBenhNhan(string maba, string taikhoan)
        {
            decimal result = 0;

            dt = new DataTable();

            sMabvbh = GetThamSo("mabvbh");

            try
            {
                string strSQL = "";
                if (sMabvbh == "94006")
                {
                    strSQL += "INSERT INTO current.dmthongtingcs (mabn, hotenme, thutruongdonvi, mattdv) ";
                    strSQL += "SELECT tt.mabnme, tt.maba, (select giatri from current.system where tents = 'giamdoc'), CAST((select giatri from current.system where tents = 'ma_ttdv') AS varchar)  ";
                }
                else
                {
                    strSQL += "INSERT INTO current.dmthongtingcs (mabn, magcs, hotenme, thutruongdonvi, mattdv) ";
                    strSQL += "SELECT tt.mabnme,(RIGHT('00000' || tt.so,5) || '.GCS.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT('00000' || tt.namkt,2)), tt.maba, (select giatri from current.system where tents = 'giamdoc'), CAST((select giatri from current.system where tents = 'ma_ttdv') AS varchar)  ";
                }
                strSQL += "FROM current.ttcon as tt ";
                // If any hotenme in dmthongtingcs is NULL, NOT IN evaluates to unknown for every
                // row, and no row is inserted.
                strSQL += "WHERE COALESCE(tt.loaitt,0) = 0 AND tt.maba NOT IN (SELECT hotenme FROM current.dmthongtingcs) ";
                strSQL += "AND tt.maba = :maba AND tt.xoa = 0 ";
                object[,] param = new object[,] { { "maba", maba }, { "taikhoan", taikhoan } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }
        /// <summary>
        /// Returns trangthai from the first row found for mabn. No ORDER BY is given, so with
        /// several rows the choice is up to the database. When no row exists, Rows[0] throws. A
        /// NULL value comes back as "".
        /// </summary>
        public string GetTrangThai(string mabn)
        {

            dt = new DataTable();
            try
            {
                string strSQL = " SELECT trangthai ";
                strSQL += " FROM current.dmthongtingcs ";
                strSQL += " WHERE mabn = :mabn";
                object[,] param = new object[,] { { "mabn", mabn } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt.Rows[0]["trangthai"].ToString();
        }

        /// <summary>
        /// Returns the nt.diachi_gsc setting, with '0' in place of NULL. The queries here use that
        /// setting to choose where the address columns come from. If the setting row is absent,
        /// Rows[0] throws.
        /// </summary>
        public string GetGiaTri()
        {

            dt = new DataTable();
            try
            {
                string strSQL = " SELECT COALESCE(giatri,'0') as giatri ";
                strSQL += "  FROM current.system ";
                strSQL += " WHERE tents = 'nt.diachi_gsc' ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt.Rows[0]["giatri"].ToString();
        }

        /// <summary>
        /// Lists the month's unsent records. Their dmthongtingcs row has trangthai = 0, and the
        /// ttcon row has xoa = 0 and loaitt of 0 or NULL. Records with no dmthongtingcs row drop
        /// out, because a NULL trangthai fails the equality test, so the left join acts as an inner
        /// join.
        /// </summary>
        public DataTable GetThongTinGCS(string thangkt)
        {
            dt = new DataTable();
            // Expects "month/year", as produced by GetThangKT. For example, "6/2023" gives thang
            // "6" and nam "2023". A string without '/' makes array[1] throw.
            string[] array = thangkt.Split('/');
            string thang = array[0];
            string nam = array[1];

            sMabvbh = GetThamSo("mabvbh");

            try
            {
                string strSQL = "";
                strSQL += " SELECT DISTINCT ";
                if (sMabvbh == "94006")
                {
                    strSQL += "cs.magcs as ma_gcs, ";
                }
                else
                {
                    strSQL += "RIGHT('00000' || tt.so,5) || '.GCS.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT('00000' || tt.namkt,2)  ma_gcs, ";
                }
                strSQL += " tt.suckhoe as tinhtrangcon, cs.thutruongdonvi, cs.magiaodich, ";
                strSQL = strSQL + " tt.mabnme as ma_bn, cs.mact as ma_ct, cs.seri as so_seri, false as checkbox, (SELECT giatri FROM current.system WHERE tents = 'mabvbh') as mabv,";
                strSQL = strSQL + "(SELECT (holot || ' ' || ten) as tennv FROM current.dmnhanvien WHERE taikhoan = tt.taikhoan) as nguoighiphieu,";
                strSQL = strSQL + " case when length(nt.mathe) > 10 then substr(nt.mathe,6,11) else '' end as ma_bhxh, nt.mathe, cs.signdata,";
                strSQL = strSQL + " UPPER(bn.holot) || ' ' || UPPER(bn.ten) as hoten_nnd,";
                strSQL = strSQL + " tt.maba, ";
                strSQL = strSQL + " CAST(to_char(bn.ngaysinh, 'yyyyMMdd') as varchar) as ngaysinh_nnd, ";
                strSQL = strSQL + " bn.ngaysinh, bn.ngaycap, tt.ngaysinh as ngaysinhcon, ";
                strSQL = strSQL + " COALESCE(cs.ngayct,LOCALTIMESTAMP::date) as ngayct, ";
                strSQL = strSQL + " dt.ma_medisoft as ma_dantoc_nnd, qg.ma_medisoft as maqg, cs.loaigiayto, bn.cmnd, ";
                strSQL = strSQL + " CAST(to_char(bn.ngaycap, 'yyyyMMdd') as varchar) as ngaycap_cmnd, ";
                strSQL = strSQL + " bn.noicap as noicap_cmnd_nnd , ";

                strSQL = strSQL + "CASE WHEN COALESCE((SELECT giatri FROM current.system WHERE tents = 'nt.diachi_gsc'),'0') = '0' THEN bn.diachi ELSE tt.diachi END as noi_cu_tru_nnd, ";
                strSQL = strSQL + "CASE WHEN COALESCE((SELECT giatri FROM current.system WHERE tents = 'nt.diachi_gsc'),'0') = '0' THEN xa.matinh ELSE cs.matinh END as matinh, ";
                strSQL = strSQL + "CASE WHEN COALESCE((SELECT giatri FROM current.system WHERE tents = 'nt.diachi_gsc'),'0') = '0' THEN xa.mahuyen ELSE cs.mahuyen END as mahuyen, ";
                strSQL = strSQL + "CASE WHEN COALESCE((SELECT giatri FROM current.system WHERE tents = 'nt.diachi_gsc'),'0') = '0' THEN xa.maxa ELSE cs.maxa END as maxa, ";
                strSQL = strSQL + " UPPER(tt.hotencha) as hotencha, cs.mathetam, COALESCE(tt.tendudinh,tt.hoten) as hoten_con, tt.gioitinh as gioi_tinh_con, tt.manv, ";
                // A gioitinh of 0 or NULL puts an X in nu, and 1 puts an X in nam. Any other value
                // leaves both empty.
                strSQL = strSQL + " CASE WHEN COALESCE(tt.gioitinh,0) = 0 THEN 'X' || '' ELSE '' END AS nu, ";
                strSQL = strSQL + " CASE WHEN COALESCE(tt.gioitinh,0) = 1 THEN 'X' || '' ELSE '' END AS nam, ";
                strSQL = strSQL + " tt.socon, cs.lansinh, tt.soconsong, tt.cannang as can_nang_con, ";
                strSQL = strSQL + " CAST(to_char(tt.ngaysinh, 'yyyyMMddHH24MI') as varchar) as ngaysinh_con, ";
                strSQL = strSQL + " CAST(to_char(cs.ngayct, 'yyyyMMdd') as varchar) as ngay_ct, ";
                strSQL = strSQL + " (SELECT giatri FROM current.system WHERE tents = 'ma_diachibv') as noisinh_con, cs.tinhtrangcon, cs.sinhconphauthuat, cs.sinhconduoi32tuan, ";
                strSQL = strSQL + " cs.ghichu, tt.nguoidd, nv.holot || ' ' || nv.ten as hoten_nguoidd, cs.nguoighiphieu, ";
                // mattdv is taken from the current ma_ttdv setting here. The sent-records query
                // reads the value stored in dmthongtingcs instead.
                strSQL = strSQL + " CAST((select giatri from current.system where tents = 'ma_ttdv') AS varchar) as mattdv, cs.thutruongdonvi, tt.so, tt.quyen ";
                strSQL = strSQL + " FROM current.ttcon tt ";
                strSQL = strSQL + "       LEFT JOIN current.dmthongtingcs cs ON tt.maba = cs.hotenme ";
                strSQL = strSQL + "       LEFT JOIN current.bnnoitru nt ON tt.mabnme = nt.mabn AND tt.mabame = nt.maba ";
                strSQL = strSQL + "       LEFT JOIN current.dmbenhnhan bn ON tt.mabnme = bn.mabn ";
                strSQL = strSQL + "       LEFT JOIN current.dmxa4750 xa ON bn.maxa = xa.id ";
                strSQL = strSQL + "       LEFT JOIN current.dmnhanvien nv ON tt.nguoidd = nv.manv ";
                strSQL = strSQL + "       LEFT JOIN current.dmdantoc dt ON bn.madt = dt.madt ";
                strSQL = strSQL + "       LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg ";
                strSQL = strSQL + " WHERE COALESCE(tt.loaitt,0) = 0 ";
                strSQL = strSQL + " AND tt.thangkt = :thangkt AND tt.namkt = :namkt AND tt.xoa = 0 AND cs.trangthai = 0 ";

                object[,] param = new object[,] { { "thangkt", thang }, { "namkt", nam } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }
        /// <summary>
        /// Lists the month's sent records, where trangthai = 1. There is no 94006 branch, so ma_gcs
        /// is always the computed code. The address columns come only from what UpdateTrangThai
        /// stored, and the child's name comes from hoten alone.
        /// </summary>
        public DataTable GetThongTinGCSDaGui(string thangkt)
        {
            dt = new DataTable();
            string[] array = thangkt.Split('/');
            string thang = array[0];
            string nam = array[1];
            try
            {
                string strSQL = "";
                strSQL += " SELECT DISTINCT RIGHT('00000' || tt.so,5) || '.GCS.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT('00000' || tt.namkt,2)  ma_gcs, tt.suckhoe as tinhtrangcon, cs.thutruongdonvi, cs.magiaodich, ";
                strSQL = strSQL + " tt.mabnme as ma_bn, cs.mact as ma_ct, cs.seri as so_seri, false as checkbox, (SELECT giatri FROM current.system WHERE tents = 'mabvbh') as mabv,";
                strSQL = strSQL + "(SELECT (holot || ' ' || ten) as tennv FROM current.dmnhanvien WHERE taikhoan = tt.taikhoan) as nguoighiphieu,";
                strSQL = strSQL + " case when length(nt.mathe) > 10 then substr(nt.mathe,6,11) else '' end as ma_bhxh, nt.mathe, cs.signdata,";
                strSQL = strSQL + " UPPER(bn.holot) || ' ' || UPPER(bn.ten) as hoten_nnd,";
                strSQL = strSQL + " tt.maba,";
                strSQL = strSQL + " CAST(to_char(bn.ngaysinh, 'yyyyMMdd') as varchar) as ngaysinh_nnd, ";
                // This COALESCE has no alias, so PostgreSQL names the column coalesce. The plain
                // cs.ngayct is selected separately further down.
                strSQL = strSQL + " bn.ngaysinh, bn.ngaycap, tt.ngaysinh as ngaysinhcon, COALESCE(cs.ngayct,LOCALTIMESTAMP::date), ";
                strSQL = strSQL + " dt.ma_medisoft as ma_dantoc_nnd, qg.ma_medisoft as maqg, cs.loaigiayto, bn.cmnd,";
                strSQL = strSQL + " CAST(to_char(bn.ngaycap, 'yyyyMMdd') as varchar) as ngaycap_cmnd,";
                strSQL = strSQL + " bn.noicap as noicap_cmnd_nnd , cs.noicutru as noi_cu_tru_nnd, cs.matinh, cs.mahuyen, cs.maxa ,";
                strSQL = strSQL + " UPPER(tt.hotencha) as hotencha, cs.mathetam, tt.hoten as hoten_con, tt.gioitinh as gioi_tinh_con, tt.manv, ";
                strSQL = strSQL + " CASE WHEN COALESCE(tt.gioitinh,0) = 0 THEN 'X' || '' ELSE '' END AS nu, ";
                strSQL = strSQL + " CASE WHEN COALESCE(tt.gioitinh,0) = 1 THEN 'X' || '' ELSE '' END AS nam, ";
                strSQL = strSQL + " tt.socon, cs.lansinh, tt.soconsong, tt.cannang as can_nang_con,";
                strSQL = strSQL + " CAST(to_char(tt.ngaysinh, 'yyyyMMddHH24MI') as varchar) as ngaysinh_con,";
                strSQL = strSQL + " CAST(to_char(cs.ngayct, 'yyyyMMdd') as varchar) as ngay_ct,";
                strSQL = strSQL + " (SELECT giatri FROM current.system WHERE tents = 'ma_diachibv') as noisinh_con, cs.tinhtrangcon, cs.sinhconphauthuat, cs.sinhconduoi32tuan,";
                strSQL = strSQL + " cs.ghichu, tt.nguoidd, nv.holot || ' ' || nv.ten as hoten_nguoidd, cs.nguoighiphieu,";
                strSQL = strSQL + " cs.mattdv, cs.thutruongdonvi, cs.ngayct, tt.so, tt.quyen ";
                strSQL = strSQL + " FROM current.ttcon tt";
                strSQL = strSQL + "       LEFT JOIN current.dmthongtingcs cs ON tt.maba = cs.hotenme";
                strSQL = strSQL + "       LEFT JOIN current.bnnoitru nt ON tt.mabnme = nt.mabn AND tt.mabame = nt.maba";
                strSQL = strSQL + "       LEFT JOIN current.dmbenhnhan bn ON tt.mabnme = bn.mabn";
                strSQL = strSQL + "       LEFT JOIN current.dmxa4750 xa ON bn.maxa = xa.id";
                strSQL = strSQL + "       LEFT JOIN current.dmnhanvien nv ON tt.nguoidd = nv.manv";
                strSQL = strSQL + "       LEFT JOIN current.dmdantoc dt ON bn.madt = dt.madt";
                strSQL = strSQL + "       LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg";
                strSQL = strSQL + " WHERE COALESCE(tt.loaitt,0) = 0 ";
                strSQL = strSQL + " AND tt.thangkt = :thangkt AND tt.namkt = :namkt AND tt.xoa = 0 AND cs.trangthai = 1 ";
                object[,] param = new object[,] { { "thangkt", thang }, { "namkt", nam } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }

            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }
        /// <summary>
        /// Returns the staff name for an account, as a table with one tennv column. The table is
        /// empty when the account is unknown.
        /// </summary>
        public DataTable GetNhanVien(string taikhoan)
        {
            dt = new DataTable();
            try
            {
                object[,] param = new object[,] { { "taikhoan", taikhoan } };
                // The name parts are joined with a space between them, like the other queries.
                string strSQL = " SELECT (holot || ' ' || ten) as tennv ";
                strSQL += " FROM current.dmnhanvien ";
                strSQL += " WHERE taikhoan = :taikhoan ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Deletes dmthongtingcs rows whose mabn no longer appears as any ttcon.mabnme. It first
        /// selects the mabn values, then issues one DELETE per value outside a transaction, so a
        /// failure part-way leaves the earlier deletions in place. A mabn listed twice deletes all
        /// its rows on the first pass and zero rows on the second. A NULL mabnme in ttcon makes the
        /// NOT IN select nothing.
        /// </summary>
        public void DeleteGCS()
        {
            dt = new DataTable();
            try
            {
                string id_sql = " select mabn "
                         + " from current.dmthongtingcs "
                         + " where mabn NOT IN "
                         + "   (SELECT mabnme from current.ttcon )";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, id_sql);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string mabn = dt.Rows[i]["mabn"].ToString();
                    string id_update = " Delete FROM current.dmthongtingcs "
                        + " where mabn = :mabn";
                    object[,] param = new object[,] { { "mabn", mabn } };
                    NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, id_update, CreateParameters.ParamArray(param));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rewrites magcs for every newborn in the given month, one short transaction per row, so
        /// rows updated before a failure stay committed. For hospital 94006, the stored magcs is
        /// kept.
        /// </summary>
        public void UpdateGCS(DateTime thangkt)
        {
            dt = new DataTable();
            // "MM" zero-pads the month, so a date in June 2023 gives thang "06" and nam "2023".
            string thang = thangkt.ToString("MM");
            string nam = thangkt.ToString("yyyy");

            sMabvbh = GetThamSo("mabvbh");

            try
            {
                try
                {
                    trans = null;
                    string strSQL = "";
                    if (sMabvbh == "94006")
                    {
                        strSQL += " SELECT tt.mabnme,'' as magcs, tt.maba";
                    }
                    else
                    {
                        // The SELECT does not filter on loaitt or xoa, so rows that the month
                        // queries hide are rewritten too.
                        strSQL += " SELECT tt.mabnme, (RIGHT('00000' || tt.so,5) || '.GCS.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT('00000' || tt.namkt,2)) as magcs, tt.maba";
                    }
                    strSQL += " FROM CURRENT.ttcon tt ";
                    strSQL += " WHERE  ";
                    strSQL = strSQL + "tt.thangkt = :thangkt  AND tt.namkt = :namkt ";
                    object[,] paramKT = new object[,] { { "thangkt", thang }, { "namkt", nam } };
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(paramKT));

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each row's code was computed in the SELECT above. A row whose maba has
                        // no dmthongtingcs match updates nothing.
                        string mabn = dt.Rows[i]["mabnme"].ToString();
                        string maba = dt.Rows[i]["maba"].ToString();
                        string ma_gcs = dt.Rows[i]["magcs"].ToString();

                        trans = null;
                        trans = conn.BeginTransaction(IsolationLevel.Serializable);

                        // NULLIF turns an empty code into NULL, and COALESCE then keeps the stored
                        // magcs. This covers the '' selected for 94006. It also covers a computed
                        // code that came back empty because the mabvbh setting is missing.
                        string strSQL1 = " UPDATE current.dmthongtingcs SET  magcs = COALESCE(NULLIF(:magcs, ''), magcs)  WHERE hotenme = :maba";

                        object[,] param = new object[,] { { "maba", maba }, { "magcs", ma_gcs } };

                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL1, CreateParameters.ParamArray(param));

                        trans.Commit();
                    }

                }
                catch (NpgsqlException ex)
                {
                    // trans is cleared before each transaction begins, so only a transaction
                    // that is still open here is rolled back.
                    if (trans != null) trans.Rollback();
                    throw ex;
                }
                finally
                {
                    // This disposes whichever transaction ran last, whether it was committed or
                    // rolled back.
                    if (trans != null) trans.Dispose();
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of txt with MD5 and writes each byte as two lowercase hex digits;
        /// for example, byte 0x0A becomes "0a". For the same input it gives the same string as
        /// CreatMD5. A null txt makes GetBytes throw.
        /// </summary>
        public string GetMD5(string txt)
        {
            string tmp = "";
            var srcBytes_ = System.Text.Encoding.UTF8.GetBytes(txt);

            using (var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider())
            {
                var hash = md5.ComputeHash(srcBytes_);
                foreach (byte b in hash)
                {
                    tmp += b.ToString("x2");
                }

                //ra chuỗi hexa 32 ký tự ở đây: tmp
            }

            return tmp;

        }

        /// <summary>
        /// Encodes the UTF-8 bytes of the text as Base64. For example, "ab" becomes "YWI=".
        /// </summary>
        public string Base64Encode(string plainText)
        {
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// Reverses Base64Encode for text that it produced. Input that is not valid Base64 makes
        /// FromBase64String throw a FormatException.
        /// </summary>
        public string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Builds the hex string with a StringBuilder instead of repeated string concatenation. The
        /// output matches GetMD5.
        /// </summary>
        public string CreatMD5(string input)
        {
            // Use input string to calculate MD5 hash
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                // Convert the byte array to hexadecimal string
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Does the same work as InsertMotBenhNhan, but for every ttcon row in one month. Each row
        /// must have loaitt of 0 or NULL, xoa = 0 and no dmthongtingcs row yet. The whole month
        /// goes in as a single INSERT ... SELECT, so it succeeds or fails as one statement. Running
        /// it again inserts only rows added since the last run.
        /// </summary>
        public decimal Insert(DateTime thangkt, string manv)
        {
            decimal result = 0;

            dt = new DataTable();

            // Tháng, năm kế toán
            string thang = thangkt.ToString("MM");
            string nam = thangkt.ToString("yyyy");

            sMabvbh = GetThamSo("mabvbh");

            try
            {
                string strSQL = "";
                if (sMabvbh == "94006")
                {
                    strSQL += "INSERT INTO current.dmthongtingcs (mabn, hotenme, thutruongdonvi, mattdv) ";
                    strSQL += "SELECT tt.mabnme, tt.maba, (select giatri from current.system where tents = 'giamdoc'), CAST((select giatri from current.system where tents = 'ma_ttdv') AS varchar)  ";
                }
                else
                {
                    strSQL += "INSERT INTO current.dmthongtingcs (mabn, magcs, hotenme, thutruongdonvi, mattdv) ";
                    strSQL += "SELECT tt.mabnme, (RIGHT('00000' || tt.so,5) || '.GCS.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT('00000' || tt.namkt,2)), tt.maba, (select giatri from current.system where tents = 'giamdoc'),CAST((select giatri from current.system where tents = 'ma_ttdv') AS varchar) ";
                }
                strSQL += "FROM current.ttcon as tt ";
                // thangkt and namkt are unqualified, but ttcon is the only table in the FROM
                // clause, so they refer to its columns.
                strSQL += "WHERE COALESCE(tt.loaitt,0) = 0 AND thangkt = :thangkt AND namkt = :namkt AND tt.xoa = 0 AND tt.maba NOT IN (SELECT hotenme FROM current.dmthongtingcs) ";

                object[,] param = new object[,] { { "thangkt", thang }, { "namkt", nam }, { "manv", manv } };
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Updates the dmthongtingcs row matched by both mabn and hotenme = maba. It always resets
        /// trangthai to 0, so an edited record returns to the GetThongTinGCS unsent list and must
        /// go through UpdateTrangThai again.
        /// </summary>
        public void UpdateSua(string magcs, string mabn, string ma_ct, string so_seri, string loaigiayto, string mathetam, 
            string lansinh, string tinhtrangcon, string sinhconphauthuat, string sinhconduoi32tuan, string ghichu, string nguoighiphieu,
            string mattdv, string thutruongdonvi, DateTime ngayct, string ma_gcs, string maba, string matinh, string mahuyen, string maxa)
        {
            // Empty codes are stored as NULL rather than ''. Passing null instead of "" for any of
            // these three makes Equals throw.
            if(matinh.Equals("")) matinh = null;
            if(mahuyen.Equals("")) mahuyen = null;
            if(maxa.Equals("")) maxa = null;
            try
            {
                string strSQL = " UPDATE current.dmthongtingcs SET seri = :seri,mact = :mact, ";
                strSQL = strSQL +  " loaigiayto = :loaigiayto,  "
                      + " nguoighiphieu = :nguoighiphieu, mathetam = :mathetam, lansinh = :lansinh,  tinhtrangcon = :tinhtrang, sinhconphauthuat = :sinhconphauthuat, "
                      + " sinhconduoi32tuan = :sinhconduoi32tuan,  mattdv = :madinhdanh, thutruongdonvi = :thutruongdvi, ghichu = :ghichu,  ngayct = :ngayct, "
                      + " magcs = :ma_gcs , trangthai = 0, matinh = :matinh, mahuyen = :mahuyen, maxa = :maxa "
                      + " WHERE mabn = :mabn AND hotenme = :maba";
                // An array created with a fixed size must list exactly that many pairs, so adding
                // a parameter means changing the 19 as well.
                object[,] param = new object[19,2] { { "mabn", mabn },
                                                     { "seri", so_seri },            
                                                     { "mact", ma_ct },
                                                     { "loaigiayto", (int.Parse("0" + loaigiayto)).ToString() },
                                                     { "nguoighiphieu",nguoighiphieu },
                                                     { "mathetam",mathetam },
                                                     { "lansinh",lansinh },
                                                     { "tinhtrang",tinhtrangcon },
                                                     { "sinhconphauthuat", int.Parse("0" + sinhconphauthuat) },
                                                     { "sinhconduoi32tuan", int.Parse("0" + sinhconduoi32tuan) },
                                                     { "madinhdanh",mattdv },
                                                     { "thutruongdvi", thutruongdonvi },
                                                     { "ghichu", ghichu },
                                                     { "ngayct", ngayct },
                                                     { "ma_gcs", ma_gcs },
                                                     { "maba", maba },
                                                     { "matinh", matinh },
                                                     { "mahuyen", mahuyen },
                                                     { "maxa", maxa }
                                                     };
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));

            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Stores the signature on every row whose magcs matches. It runs outside a transaction and
        /// returns true even when no row matched, since the affected-row count is not checked.
        /// </summary>
        public bool UpdateSignData(string ma_gcs,string base64)
        {
            try
            {
                string strSQL = " UPDATE current.dmthongtingcs SET signdata = :signdata WHERE magcs = :ma_gcs ";
                object[,] param = new object[,] { { "ma_gcs", ma_gcs }, { "signdata", base64 } };
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return true;
        }
        /// <summary>
        /// Marks a record as sent: it stores the transaction code and the address that
        /// GetThongTinGCSDaGui and LoadMotBenhNhan later show for trangthai 1. The statement runs
        /// in its own serializable transaction, which is rolled back and rethrown on a database
        /// error.
        /// </summary>
        public bool UpdateTrangThai(string ma_gcs, string magd, string diachi, string matinh, string mahuyen, string maxa)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                string strSQL = " UPDATE current.dmthongtingcs SET trangthai = 1, magiaodich = :magd, noicutru = :diachi "
                              + ",matinh = :matinh, mahuyen = :mahuyen,maxa = :maxa WHERE magcs = :ma_gcs ";
                object[,] param = new object[,] { { "ma_gcs", ma_gcs }, { "magd", magd }, { "diachi", diachi }, { "matinh", matinh }, { "mahuyen", mahuyen }, { "maxa", maxa } };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(param));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Sets dagui on the ttcon rows whose recomputed code equals ma_gcs. The match is made by
        /// rebuilding the code from so, mabvbh and namkt for each row, not from a stored column.
        /// </summary>
        public bool UpdateDaGui(string ma_gcs)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                string strSQL = " UPDATE current.ttcon tt SET dagui = 1 "
                              + " WHERE (RIGHT('00000' || tt.so,5) || '.GCS.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT('00000' || tt.namkt,2)) = :ma_gcs ";
                object[,] param = new object[,] { { "ma_gcs", ma_gcs } };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(param));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Undoes a send. It sets trangthai back to 0 by the stored magcs and clears dagui by the
        /// recomputed code. Both updates share one transaction, so either both are applied or
        /// neither is.
        /// </summary>
        public bool UpdateGuiLai(string ma_gcs)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string strSQL = " UPDATE current.dmthongtingcs SET trangthai = 0 WHERE magcs = :ma_gcs ";

                string strSQL1 = " UPDATE current.ttcon tt SET dagui = 0 "
                                + " WHERE (RIGHT('00000' || tt.so,5) || '.GCS.' || (SELECT giatri FROM current.system WHERE tents = 'mabvbh') || '.' || RIGHT('00000' || tt.namkt,2)) = :ma_gcs ";
                object[,] param = new object[,] { { "ma_gcs", ma_gcs } };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(param));
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL1, CreateParameters.ParamArray(param));
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Returns the available month/year pairs, newest first, joined with '/'. This is the
        /// string format that GetThongTinGCS and GetThongTinGCSDaGui split.
        /// </summary>
        public DataTable GetThangKT()
        {
            dt = new DataTable();
            try
            {
                string strSQL = "SELECT (thangkt || '/' || namkt) as kt FROM current.thangkt ORDER BY namkt DESC, thangkt DESC";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Reads one value from current.system by its tents key. Convert.ToString turns both a
        /// missing row (null) and a NULL value (DBNull) into "". If several rows share the key,
        /// ExecuteScalar returns the first column of the first row.
        /// </summary>
        public string GetThamSo(string pThamSo)
        {
            cmd = new NpgsqlCommand("select giatri from current.system where tents = :tents", conn);
            cmd.Parameters.AddWithValue("tents", pThamSo);
            return Convert.ToString(cmd.ExecuteScalar());
        }
    }
}
