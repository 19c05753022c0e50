/*
 * Reads one hospital stay, identified by mabn, maba and makb, from PostgreSQL tables in the
 * current schema and returns it as DataTables whose column aliases follow a fixed export layout:
 * one getBangN method per table, plus two Hashtable lookups for header data. Each method builds
 * its SELECT as one concatenated string and runs it through getTable or getOneRow. Every caller
 * string placed in that text first goes through sqlText or sqlTextList. Most queries emit the same
 * ma_lk key built from mabvkb, thangkt, namkt, mabn and maba, so rows of one stay can be linked
 * across tables. The insert methods open a transaction on the same connection, keep it in the
 * shared trans field, pass it to the matching bangNInsert, and then commit or roll back.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Npgsql;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using InputUtilities;
using InputUtilities.EMR.Forms;

namespace InputUtilities.EMR.Classes
{
  public partial class Adapter130 : Functions
    {
        #region Properties
        /// <summary>
        /// Backing field for Instance. It stays null until Instance is first read, and after that
        /// it holds the object that every later read returns.
        /// </summary>
        static Adapter130 instance;
        /// <summary>
        /// Returns one shared Adapter130, created on the first read and reused afterwards.
        /// Everything reached through Instance therefore shares one Adapters connection and one
        /// trans field. Objects made directly with the public constructor get their own Adapters
        /// and connection instead.
        /// </summary>
        public static Adapter130 Instance
        {
            get { if (instance == null) instance = new Adapter130(); return instance; }
            private set { instance = value; }
        }
        /// <summary>
        /// Transaction of the most recent insert call. Each insertBangN method overwrites it with a
        /// fresh BeginTransaction result before calling its bangNInsert, so it refers to an open
        /// transaction only while one of those calls is running. Npgsql allows only one open
        /// transaction per connection, so insert calls on one object must not overlap.
        /// </summary>
        NpgsqlTransaction trans = null;
        /// <summary>
        /// Owner of the connection. The constructor copies its Conn into the base class, so every
        /// query, checkExist call and transaction of this object runs on the connection of this one
        /// Adapters instance.
        /// </summary>
        InputUtilities.Adapters objAdapter = new InputUtilities.Adapters();
        #endregion

        #region Constructors

        /// <summary>
        /// Field initializers run before this body, so objAdapter already exists when its Conn is
        /// handed to the base class. From here on, getTable, getOneRow, checkExist and the insert
        /// methods all work through that same Conn.
        /// </summary>
        public Adapter130()
        {
            base.Conn = objAdapter.Conn;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Escapes text for a single-quoted SQL literal by doubling each apostrophe; null becomes
        /// the empty string. For example, a'b becomes a''b, which PostgreSQL reads back as a'b once
        /// the caller wraps it in quotes. The enclosing quotes are always added by the caller,
        /// never here.
        /// </summary>
        private static string sqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated string into a list of quoted SQL literals for an IN clause.
        /// Input items may be bare or already quoted, and both forms give the same output, so a
        /// value is never escaped twice. A null input returns the empty string.
        /// </summary>
        private static string sqlTextList(string values)
        {
            if (values == null) return "";
            // Splitting happens on every comma, so an item cannot itself contain a comma, even
            // inside quotes. An empty input gives one empty item, which becomes '' and matches
            // only empty text.
            string[] items = values.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // An item counts as pre-quoted only if it has at least two characters with a quote
                // at both ends. Its outer quotes are removed and its doubled quotes undone before
                // re-escaping. For example, 'a''b' becomes a'b and then 'a''b' again. A lone ' is
                // treated as plain text and comes out as ''''.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                items[i] = "'" + sqlText(item) + "'";
            }
            // Items are joined by bare commas. For example, the input "'x', y" gives 'x','y'.
            return string.Join(",", items);
        }

        /// <summary>
        /// Reads the header of one stay from current.bnnoitru, together with name, birth date, sex
        /// and address from current.dmbenhnhan, and returns the row that getOneRow produces as a
        /// Hashtable keyed by the column aliases. The LEFT JOIN keeps the stay even when no patient
        /// row matches; those patient fields are then null.
        /// </summary>
        public Hashtable getThongTin(string mabn, string maba, string makb)
        {
            Hashtable result = new Hashtable();
            string sSQL = "";
            try
            {
                sSQL = "";
                // hoten joins holot and ten with one space. Under PostgreSQL's || operator, a null
                // on either side makes the whole name null.
                sSQL += " SELECT nt.mabn, nt.maba, nt.makb, bn.holot || ' ' || bn.ten as hoten, ";
                sSQL += " \tbn.ngaysinh, bn.gioitinh, bn.diachi, nt.mathe, nt.ngaybd, nt.ngaykt, ";
                sSQL += " \tnt.mienchitra, ";
                // The two ngaymienct dates come back as yyyymmdd text, or as an empty string when
                // the date is null. Callers can therefore test for '' instead of DBNull.
                sSQL += " \tCASE WHEN nt.ngaymienct IS NULL THEN '' ELSE CAST(to_char(nt.ngaymienct, 'yyyymmdd') as varchar) END as ngaymienct, ";
                sSQL += " \tCASE WHEN nt.ngaymienct_ketthuc IS NULL THEN '' ELSE CAST(to_char(nt.ngaymienct_ketthuc, 'yyyymmdd') as varchar) END as ngaymienct_ketthuc ";
                sSQL += " FROM current.bnnoitru nt ";
                sSQL += " \tLEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn";
                // All three keys go through sqlText and sit inside quotes, so they are compared as
                // text. A value containing an apostrophe still matches its stored form.
                sSQL += " WHERE nt.mabn = '" + sqlText(mabn) + "'";
                sSQL += " \tAND nt.maba = '" + sqlText(maba) + "'";
                sSQL += "    AND nt.makb = '" + sqlText(makb) + "'";
                // Done SQL COMMAND
                result = getOneRow(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Returns the same column names as getThongTin, but read from current.ttcon. Its mabnme
        /// and mabame are returned as mabn and maba, and makb is always the empty string literal.
        /// Name, birth date, sex and address come from the dmbenhnhan row whose mabn equals mabnme.
        /// </summary>
        public Hashtable getThongTinBH2(string mabn, string maba, string makb)
        {
            Hashtable result = new Hashtable();
            string sSQL = "";
            try
            {
                sSQL = "";
                sSQL += " SELECT tt.mabnme as mabn, tt.mabame as maba, '' makb, bn.holot || ' ' || bn.ten as hoten, ";
                sSQL += " \tbn.ngaysinh, bn.gioitinh, bn.diachi, tt.mathe, tt.ngaybd, tt.ngaykt, ";
                sSQL += " \ttt.mienchitra, ";
                sSQL += " \tCASE WHEN tt.ngaymienct IS NULL THEN '' ELSE CAST(to_char(tt.ngaymienct, 'yyyymmdd') as varchar) END as ngaymienct, ";
                sSQL += " \tCASE WHEN tt.ngaymienct_ketthuc IS NULL THEN '' ELSE CAST(to_char(tt.ngaymienct_ketthuc, 'yyyymmdd') as varchar) END as ngaymienct_ketthuc ";
                sSQL += " FROM current.ttcon tt ";
                sSQL += " \tLEFT JOIN current.dmbenhnhan bn ON tt.mabnme = bn.mabn";
                // The ttcon row is selected by its mabnme and mabame columns, which take the mabn
                // and maba arguments.
                sSQL += " WHERE tt.mabnme = '" + sqlText(mabn) + "'";
                sSQL += " \tAND tt.mabame = '" + sqlText(maba) + "'";
                result = getOneRow(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Builds the single summary row of a stay. Identity, card, admission, discharge and coded
        /// fields come from the database. The money totals and songaydt come from the caller and
        /// are written into the SELECT as literal columns. A row is returned only when the stay has
        /// namvien 1 and a positive ravien; otherwise the table has no rows. makb is appended after
        /// the export columns.
        /// </summary>
        public DataTable getBang1(string mabn, string maba, string makb, double dtongtien, double dthanhtien, double dtongbhyt, double dquybhyt, double dkhac, double dnguoibenh, double dtutra, double dtienthuoc, double dtienvtyt, double ddinhsuat, int songaydt)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                // ma_lk is the link key shared with the other tables: mabvkb, thangkt, namkt, mabn
                // and maba joined by underscores. For example, H, 7, 23, B1 and A1 give
                // H_7_23_B1_A1. Any null part makes the whole key null under ||.
                sSQL += " SELECT nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba as ma_lk, ";
                sSQL += "     nt.mabn as ma_bn, ";
                sSQL += "     bn.holot || ' ' || bn.ten as ho_ten, ";
                // Only an empty cmnd is replaced by '0'; a null cmnd fails the = '' test and stays
                // null. dien_thoai below works the same way for '' and '.'.
                sSQL += "     CASE WHEN bn.cmnd = '' THEN '0' ELSE bn.cmnd END as so_cccd, ";
                // The template ends in literal zeros, so a birth date comes out as its eight
                // yyyymmdd digits followed by 0000, twelve characters in all.
                sSQL += "     CAST(to_char(bn.ngaysinh, 'yyyymmdd0000') as varchar) as ngay_sinh, ";
                // gioitinh 0 maps to 2 and 1 maps to 1. Any other value, including null, falls to
                // the ELSE and gives 3.
                sSQL += "     CASE WHEN bn.gioitinh = 0 THEN 2 ";
                sSQL += "          WHEN bn.gioitinh = 1 THEN 1 ";
                sSQL += "          ELSE 3 END gioi_tinh, ";
                // Each of the three lookups falls back to '0' when the LEFT JOIN finds no row or
                // ma_medisoft is null. The value is then cast to NUMERIC, so these columns reach
                // the DataTable as numbers, not text.
                sSQL += "     COALESCE(qg.ma_medisoft,'0')::NUMERIC as ma_quoctich, ";
                sSQL += "     COALESCE(dtoc.ma_medisoft,'0')::NUMERIC as ma_dantoc, ";
                sSQL += "     COALESCE(nn.ma_medisoft,'0')::NUMERIC as ma_nghe_nghiep, ";
                sSQL += "     bn.diachi as dia_chi, ";
                // The three residence codes are null when the patient's maxa matches no row of the
                // xa subquery joined further down.
                sSQL += "     xa.matinh as matinh_cu_tru, ";
                sSQL += "     xa.mahuyen as mahuyen_cu_tru, ";
                sSQL += "     xa.maxa as maxa_cu_tru, ";
                sSQL += "     CASE WHEN bn.dienthoai IN ('','.') THEN '0' ELSE bn.dienthoai END as dien_thoai, ";
                sSQL += "     nt.mathe as ma_the_bhyt, ";
                sSQL += "     nt.mabvdk as ma_dkbd, ";
                sSQL += "     CAST(to_char(nt.ngaybd, 'yyyymmdd') as varchar) as gt_the_tu, ";
                sSQL += "     CAST(to_char(nt.ngaykt, 'yyyymmdd') as varchar) as gt_the_den, ";
                // Unlike ngaymienct in getThongTin, ngay_mien_cct has no CASE around it, so a null
                // ngaymienct stays null here instead of becoming ''.
                sSQL += "     CAST(to_char(nt.ngaymienct, 'yyyymmdd') as varchar) as ngay_mien_cct, ";
                sSQL += "     '' as ly_do_vv, ";
                sSQL += "     nt.lydovv as ly_do_vnt, ";
                sSQL += "     '' as ma_ly_do_vnt, ";
                sSQL += "     nt.cdoantd as chan_doan_vao, ";
                // chan_doan_rv is kqcdoan alone when kqcdoanp is empty. Otherwise both are joined
                // by a semicolon; for example, X and Y give X;Y.
                sSQL += "     CASE WHEN nt.kqcdoanp = '' THEN nt.kqcdoan ELSE nt.kqcdoan || ';' || nt.kqcdoanp END as chan_doan_rv, ";
                sSQL += "     nt.maicd as ma_benh_chinh, ";
                sSQL += "     nt.maicdp as ma_benh_kt, ";
                sSQL += "     nt.mayhct as ma_benh_yhct, ";
                sSQL += "     '' as ma_pttt_qt,  ";
                // ma_doituong_kcb is a CASE evaluated top to bottom, and the first true WHEN
                // decides the code, so reordering branches changes the result. tinhtrangvv '1' is
                // tested first and gives '2' whatever tuyen holds. A stay that matches no branch
                // gets the empty string.
                sSQL += "     CASE WHEN nt.tinhtrangvv = '1' THEN '2' ";
                // For tuyen 0, the first test compares mabvdk with mabvkb; when they are equal the
                // code is '1.1'.
                sSQL += "          WHEN nt.tuyen = 0 AND nt.mabvdk = nt.mabvkb THEN '1.1' ";
                sSQL += "          WHEN nt.tuyen = 0 AND 1 = 1 THEN '1.4' ";
                sSQL += " WHEN nt.tuyen = 0 AND nt.thetam = 1 THEN '1.7' ";
                sSQL += "          WHEN nt.tuyen = 0 AND upper(nt.maicd) = 'B20' THEN '1.9' ";
                sSQL += "          WHEN nt.tuyen = 0 AND upper(nt.maicd) IN('U07.1', 'U07.2') THEN '1.10' ";
                sSQL += "          WHEN nt.tuyen = 0 AND nt.manoigt != '' AND 1 = 1 THEN '1.5' ";
                sSQL += "          WHEN nt.tuyen = 0 AND nt.manoigt != '' AND 1 = 1 THEN '1.8' ";
                sSQL += "          WHEN nt.tuyen = 0 AND nt.mabvdk != nt.mabvkb AND nt.dtss != '' THEN '3.6' ";
                sSQL += "         WHEN nt.tuyen = 0 AND nt.mabvdk != nt.mabvkb AND 1 = 1 THEN '1.3' ";
                sSQL += "          WHEN nt.tuyen = 0 AND nt.mabvdk != nt.mabvkb AND nt.tuyenbv <= 2 AND 1 = 1 THEN '1.2' ";
                // This is the only branch for tuyen 1: it gives '3.2' when tuyenbv is 3. Any other
                // tuyen 1 stay reaches the ELSE.
                sSQL += "               WHEN nt.tuyen = 1 AND nt.tuyenbv = 3 THEN '3.2' ";
                sSQL += "          WHEN nt.tuyen = 0 AND nt.tuyenbv <= 2 AND nt.tuyenxml = 1 THEN '3.3' ";
                sSQL += "          ELSE '' END ma_doituong_kcb, ";
                sSQL += "          nt.manoigt as ma_noi_di,  ";
                sSQL += "          nt.mabvkb as ma_noi_den,  ";
                sSQL += "          0 as ma_tai_nan, ";
                sSQL += "          CAST(to_char(dk.ngaydk, 'yyyymmdd') as varchar) as ngay_vao, ";
                sSQL += "          CAST(to_char(nt.ngayvv, 'yyyymmdd') as varchar) as ngay_vao_noi_tru, ";
                sSQL += "          CAST(to_char(nt.ngayrv, 'yyyymmdd') as varchar) as ngay_ra, ";
                // giay_chuyen_tuyen is dk.makb when the psdangky row has a ngaytaikham. Otherwise
                // it is the chuyenvien socv, which is null when the LEFT JOIN finds no chuyenvien
                // row.
                sSQL += "          CASE WHEN dk.ngaytaikham IS NOT NULL THEN dk.makb ";
                sSQL += "               ELSE cv.socv END as giay_chuyen_tuyen, ";
                // songaydt is supplied by the caller and written in as a number literal; no day
                // count is read from the database.
                sSQL += "          " + songaydt.ToString() + " as so_ngay_dtri, ";
                sSQL += "          pp.diengiai as pp_dieu_tri, ";
                sSQL += "          CASE WHEN kq.ma_medisoft = '' THEN '0' ELSE kq.ma_medisoft END as ket_qua_dtri, ";
                // maxt 05, 03, 08, 10 and 11 map to 1 through 5 in that order. Any other code, or
                // a null maxt, also gives 1.
                sSQL += "          CASE WHEN nt.maxt = '05' THEN 1 ";
                sSQL += "               WHEN nt.maxt = '03' THEN 2 ";
                sSQL += "               WHEN nt.maxt = '08' THEN 3 ";
                sSQL += "               WHEN nt.maxt = '10' THEN 4 ";
                sSQL += "               WHEN nt.maxt = '11' THEN 5 ";
                sSQL += "               ELSE 1 END as ma_loai_rv, ";
                sSQL += "          '' as ghi_chu, ";
                // ngay_ttoan is the discharge time ngayrv with hours and minutes appended, twelve
                // digits in all. For example, a discharge at 14:05 ends in 1405.
                sSQL += "          CAST(to_char(nt.ngayrv, 'YYYYMMDDHH24mi') as varchar) as ngay_ttoan, ";
                // The totals are written into the SQL with the invariant culture, so they always
                // use a dot decimal separator and no group separator. For example, 1234.5 reaches
                // the SQL as "1234.5".
                sSQL += "          " + dtienthuoc.ToString(CultureInfo.InvariantCulture) + " as t_thuoc, ";
                sSQL += "          " + dtienvtyt.ToString(CultureInfo.InvariantCulture) + " as t_vtyt, ";
                sSQL += "          " + dtongtien.ToString(CultureInfo.InvariantCulture) + " as t_tongchi_bv, ";
                sSQL += "          " + dtongbhyt.ToString(CultureInfo.InvariantCulture) + " as t_tongchi_bh, ";
                sSQL += "          " + dtutra.ToString(CultureInfo.InvariantCulture) + " as t_bntt,  ";
                sSQL += "          " + dnguoibenh.ToString(CultureInfo.InvariantCulture) + " as t_bncct, ";
                sSQL += "          " + dquybhyt.ToString(CultureInfo.InvariantCulture) + " as t_bhtt, ";
                sSQL += "          " + dkhac.ToString(CultureInfo.InvariantCulture) + " as t_nguonkhac, ";
                sSQL += "          " + ddinhsuat.ToString(CultureInfo.InvariantCulture) + " as t_bhtt_gdv, ";
                // nam_qt and thang_qt come from the discharge fields namrv and thangrv, while
                // ma_lk above uses namkt and thangkt.
                sSQL += "          nt.namrv as nam_qt, ";
                sSQL += "          nt.thangrv as thang_qt, ";
                // ma_loai_kcb is the number 3 here; getBang8 sends the text '03' under the same
                // name.
                sSQL += "          3 as ma_loai_kcb, ";
                sSQL += "          nt.madv as ma_khoa, ";
                sSQL += "          nt.mabvkb as ma_cskcb, ";
                sSQL += "          nt.dtss as ma_khuvuc, ";
                sSQL += "          nt.cannang as can_nang, ";
                sSQL += "          0 as can_nang_con, ";
                // nam_nam_lien_tuc and ngay_tai_kham have no CASE, so null dates stay null instead
                // of ''.
                sSQL += "          CAST(to_char(nt.ngay5nam, 'yyyymmdd') as varchar) as nam_nam_lien_tuc, ";
                sSQL += "          CAST(to_char(nt.ngaytaikham, 'yyyymmdd') as varchar) as ngay_tai_kham, ";
                sSQL += "          nt.maba as ma_hsba, ";
                sSQL += "          '' as ma_ttdv, ";
                sSQL += "          '' as du_phong, ";
                sSQL += "          nt.makb ";
                // Every join in this query is a LEFT JOIN, so the stay row survives unmatched
                // lookups with nulls in those columns. If psdangky or chuyenvien held several rows
                // for the same three keys, the stay row would repeat once per match.
                sSQL += " FROM current.bnnoitru nt ";
                sSQL += "     LEFT JOIN current.dmbenhnhan bn ON nt.mabn = bn.mabn ";
                // psdangky is matched on all three keys, and dk.ngaydk becomes ngay_vao while
                // nt.ngayvv becomes ngay_vao_noi_tru.
                sSQL += "     LEFT JOIN current.psdangky dk ON nt.mabn = dk.mabn AND nt.maba = dk.maba AND nt.makb = dk.makb ";
                sSQL += "     LEFT JOIN current.chuyenvien cv ON nt.mabn = cv.mabn AND nt.maba = cv.maba AND nt.makb = cv.makb ";
                sSQL += "     LEFT JOIN current.dmppdt pp ON nt.mappdt = pp.mappdt ";
                sSQL += "     LEFT JOIN current.dmketqua kq ON nt.makq = kq.makq ";
                sSQL += "     LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg ";
                sSQL += "     LEFT JOIN current.dmdantoc dtoc ON bn.madt = dtoc.madt ";
                sSQL += "     LEFT JOIN current.dmnghe nn ON bn.manghe = nn.manghe ";
                // The xa subquery returns SUBSTRING(x.maxa,6,5), the five characters starting at
                // position 6 (ABCDE12345 gives 12345), and only that part is compared with
                // bn.maxa. Its inner joins drop dmxa rows whose dmhuyen or dmtinh row is missing.
                sSQL += "     LEFT JOIN ( SELECT SUBSTRING(x.maxa,6,5) as maxa, x.tenxa, x.mahuyen, h.tenhuyen, h.matinh, t.tentinh ";
                sSQL += "                 FROM CURRENT.dmxa x ";
                sSQL += "                    INNER JOIN current.dmhuyen h ON x.mahuyen = h.mahuyen ";
                sSQL += "                    INNER JOIN current.dmtinh t On h.matinh = t.matinh ";
                sSQL += "               ) as xa ON bn.maxa = xa.maxa ";
                sSQL += " WHERE nt.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "     AND nt.maba = '" + sqlText(maba) + "' ";
                sSQL += "     AND nt.makb = '" + sqlText(makb) + "' ";
                // COALESCE makes a null namvien or ravien count as 0, so a stay with either one
                // null never passes these two tests.
                sSQL += "     AND COALESCE(nt.namvien,0) = 1 ";
                sSQL += "     AND COALESCE(nt.ravien,0) > 0 ";
                // Done SQL COMMAND
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists the pshdxn lines of a stay whose loaixn is in the caller's list, ordered by
        /// giolap. Every join is INNER, so a line missing its chungtu, dmthuoc, bnnoitru,
        /// dmdoituong, dmkhoql, dmnhomsp or dmnhanvien row is left out rather than returned with
        /// nulls. The stay keys and source fields after du_phong are returned alongside the export
        /// columns.
        /// </summary>
        public DataTable getBang2(string mabn, string maba, string makb, string loaixn)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                sSQL += " SELECT nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba as ma_lk, ";
                sSQL += " \t   th.ma_hoat_chat as ma_thuoc, ";
                sSQL += "        '' ma_pp_chebien,  ";
                sSQL += "        '' ma_cskcb_thuoc, ";
                sSQL += "        sp.ma_nhom_cv2348 as ma_nhom, ";
                sSQL += "        th.tenhh as ten_thuoc, ";
                sSQL += "        th.dvt as don_vi_tinh, ";
                sSQL += "        th.hamluong as ham_luong, ";
                sSQL += "        th.madd as duong_dung, ";
                sSQL += "        '' dang_bao_che, ";
                // lieu_dung and cach_dung both carry the same hd.cachuong text.
                sSQL += "        hd.cachuong as lieu_dung, ";
                sSQL += "        hd.cachuong as cach_dung, ";
                sSQL += "        th.sodk as so_dang_ky, ";
                sSQL += "        th.tt_thau, ";
                sSQL += "        1 as pham_vi, ";
                sSQL += "        th.tyle_tt as tyle_tt_bh, ";
                sSQL += "        hd.soluong as so_luong, ";
                sSQL += "        hd.giavat as don_gia, ";
                // thanh_tien_bv and thanh_tien_bh both take hd.thanhtien, and don_gia is
                // hd.giavat.
                sSQL += "        hd.thanhtien as thanh_tien_bv, ";
                sSQL += "        hd.thanhtien as thanh_tien_bh, ";
                // The t_nguonkhac parts, muc_huong and the three payment columns are constants 0.0
                // on every row; this query computes no split per line.
                sSQL += "        0.0 as t_nguonkhac_nsnn, ";
                sSQL += "        0.0 as t_nguonkhac_vtnn, ";
                sSQL += "        0.0 as t_nguonkhac_vttn, ";
                sSQL += "        0.0 as t_nguonkhac_cl, ";
                sSQL += "        0.0 as t_nguonkhac, ";
                sSQL += "        0.0 as muc_huong, ";
                sSQL += "        0.0 as t_bntt,  ";
                sSQL += "        0.0 as t_bncct, ";
                sSQL += "        0.0 as t_bhtt, ";
                sSQL += "        hd.madv as ma_khoa, ";
                sSQL += "        nv.macc_hanhnghe_cv2348 as ma_bac_si, ";
                sSQL += "        '' as ma_dich_vu, ";
                sSQL += "        CAST(to_char(ct.giolap, 'YYYYMMDDHH24mi') as varchar) as ngay_yl, ";
                sSQL += "        1 as ma_pttt, ";
                sSQL += "        1 as nguon_ctra, ";
                sSQL += "        0 as vet_thuong_tp, ";
                sSQL += "        '' as du_phong, ";
                sSQL += "        hd.mabn, ";
                sSQL += "        hd.makh as maba, ";
                sSQL += "        nt.makb, ";
                sSQL += "        hd.loaixn, ";
                sSQL += "        hd.mahh, ";
                sSQL += "        hd.sohd, ";
                sSQL += "        hd.macon, ";
                // ngayhd is the pshdxn date turned into an eight-digit number, so later days
                // compare as larger numbers.
                sSQL += "        CAST(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) as ngayhd, ";
                sSQL += "        CASE WHEN nt.ngaymienct IS NULL THEN '' ELSE CAST(to_char(nt.ngaymienct, 'yyyymmdd') as varchar) END as ngaymienct, ";
                sSQL += "        CASE WHEN nt.ngaymienct_ketthuc IS NULL THEN '' ELSE CAST(to_char(nt.ngaymienct_ketthuc, 'yyyymmdd') as varchar) END as ngaymienct_ketthuc ";
                sSQL += " FROM current.pshdxn hd ";
                sSQL += "     INNER JOIN current.chungtu ct ON hd.sohd = ct.sohd ";
                sSQL += "     INNER JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                sSQL += "     INNER JOIN current.bnnoitru nt ON hd.mabn = nt.mabn AND hd.makh = nt.maba ";
                sSQL += "     INNER JOIN CURRENT.dmdoituong dt ON hd.madt = dt.madt ";
                sSQL += "     INNER JOIN current.dmkhoql kh On th.khoql = kh.khoql ";
                sSQL += "     INNER JOIN current.dmnhomsp sp On th.manhom = sp.manhom ";
                sSQL += "     INNER JOIN current.dmnhanvien nv On ct.manv = nv.manv ";
                sSQL += " WHERE hd.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "     AND hd.makh = '" + sqlText(maba) + "' ";
                // sqlTextList expands loaixn into quoted literals; for example, "a, b" gives IN
                // ('a','b'). The column side is lowercased, so a list item matches only when it is
                // written in lower case.
                sSQL += "     AND lower(hd.loaixn) IN (" + sqlTextList(loaixn) + ") ";
                // A line passes only when its dmdoituong bhyt is 1 or 2, its own bhyt and noitru
                // are both 1, and xoa on both pshdxn and chungtu is 0 or null.
                sSQL += "     AND dt.bhyt IN(1,2) ";
                sSQL += "     AND hd.bhyt = 1 ";
                sSQL += "     AND hd.noitru = 1 ";
                sSQL += "     AND COALESCE(hd.xoa,0) = 0 ";
                sSQL += "     AND COALESCE(ct.xoa,0) = 0 ";
                // Lines whose kyhieu is TMO, in any letter case, are excluded. A null kyhieu
                // becomes '' and is kept.
                sSQL += "     AND UPPER(COALESCE(hd.kyhieu,'')) != 'TMO' ";
                // Lines whose dmkhoql kho is '03' are excluded here, while getBang3_VTYT keeps
                // only the kho it is given. A null kho makes this != test null, so such lines drop
                // out too.
                sSQL += "     AND kh.kho != '03' ";
                sSQL += "     AND COALESCE(nt.namvien,0) = 1 ";
                sSQL += "     AND COALESCE(nt.ravien,0) > 0 ";
                // Rows follow hd.giolap order, which getBang3_VTYT also returns as ngaykcb.
                sSQL += " ORDER BY hd.giolap ";
                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists the chidinhcls orders of a stay in ngaykcb order, joined to their dmcls service,
        /// dmloaicls group, bnnoitru stay, dmdoituong, ordering dmnhanvien and dmdonvi department.
        /// All of these joins are INNER. The result has the same column names in the same order as
        /// getBang3_VTYT: service fields are filled and supply fields are empty strings.
        /// </summary>
        public DataTable getBang3_CLS(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                sSQL += " SELECT nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba as ma_lk, ";
                sSQL += "        ls.macls_byt as ma_dich_vu, ";
                sSQL += "        '' as ma_pttt_qt, ";
                sSQL += "        '' as ma_vat_tu, ";
                // ma_nhom uses the service's own ma_nhom_cv2348 when it is not empty, and
                // otherwise the group's. A null service value makes != '' null and also falls back
                // to the group.
                sSQL += "        CASE WHEN ls.ma_nhom_cv2348 != '' THEN ls.ma_nhom_cv2348 ELSE lls.ma_nhom_cv2348 END  as ma_nhom, ";
                sSQL += "        '' as goi_vtyt,  ";
                sSQL += "        '' as ten_vat_tu, ";
                sSQL += "        ls.tencls as ten_dich_vu, ";
                sSQL += "        '' as ma_xang_dau, ";
                sSQL += "        ls.dvt as don_vi_tinh, ";
                sSQL += "        1 as pham_vi, ";
                sSQL += "        cd.soluong as so_luong, ";
                // The two unit prices come from different order fields, dongia and giabh, while
                // both thanh_tien columns take cd.thanhtien.
                sSQL += "        cd.dongia as don_gia_bv, ";
                sSQL += "        cd.giabh as don_gia_bh, ";
                sSQL += "        '' as tt_thau, ";
                sSQL += "        ls.tyle_tt as tyle_tt_dv, ";
                sSQL += "        ls.tyle_tt as tyle_tt_bh, ";
                sSQL += "        cd.thanhtien as thanh_tien_bv, ";
                sSQL += "        cd.thanhtien as thanh_tien_bh, ";
                sSQL += "        0.0 as t_trantt, ";
                sSQL += "        0.0 as muc_huong,  ";
                sSQL += "        0.0 as t_nguonkhac_nsnn, ";
                sSQL += "        0.0 as t_nguonkhac_vtnn, ";
                sSQL += "        0.0 as t_nguonkhac_vttn, ";
                sSQL += "        0.0 as t_nguonkhac_cl, ";
                sSQL += "        0.0 as t_nguonkhac, ";
                sSQL += "        0.0 as t_bntt, ";
                sSQL += "        0.0 as t_bncct, ";
                sSQL += "        0.0 as t_bhtt, ";
                sSQL += "        dv.ma_khoa_cv2348 as ma_khoa, ";
                sSQL += "        cd.sogiuong as ma_giuong, ";
                sSQL += "        nv.macc_hanhnghe_cv2348 as ma_bac_si, ";
                sSQL += "        '' as nguoi_thuc_hien, ";
                // ma_benh joins the order's maicd and maicdp with a semicolon; a null in either
                // one makes the whole value null.
                sSQL += "        cd.maicd || ';' || cd.maicdp as ma_benh, ";
                sSQL += "        nt.mayhct as ma_benh_yhct, ";
                // ngay_yl and ngay_th_yl are both the order time ngaykcb, and ngay_kq is ngaykq,
                // all as yyyymmddhhmi text.
                sSQL += "        CAST(to_char(cd.ngaykcb, 'YYYYMMDDHH24mi') as varchar) as ngay_yl, ";
                sSQL += "        CAST(to_char(cd.ngaykcb, 'YYYYMMDDHH24mi') as varchar) as ngay_th_yl, ";
                sSQL += "        CAST(to_char(cd.ngaykq, 'YYYYMMDDHH24mi') as varchar) as ngay_kq, ";
                sSQL += "        1 as ma_pttt,  ";
                sSQL += "        0 as vet_thuong_tp,  ";
                sSQL += "        0 as pp_vo_cam, ";
                sSQL += "        0 as vi_tri_th_dvkt, ";
                sSQL += "        ma.mamay_byt as ma_may, ";
                sSQL += "        '' as ma_hieu_sp, ";
                sSQL += "        0 as tai_su_dung, ";
                sSQL += "        '' as du_phong, ";
                sSQL += "        nt.mabn, ";
                sSQL += "        cd.maba, ";
                sSQL += "        nt.makb, ";
                sSQL += "        cd.macls as macls, ";
                sSQL += "        cd.ngaykcb, ";
                sSQL += "        '' as mahh, ";
                sSQL += "        cd.macon, ";
                // ngayhd is ngaykcb as an eight-digit number, matching the ngayhd column of the
                // pshdxn-based queries.
                sSQL += "        CAST(to_char(cd.ngaykcb, 'yyyyMMdd') as numeric) as ngayhd, ";
                sSQL += "        CASE WHEN nt.ngaymienct IS NULL THEN '' ELSE CAST(to_char(nt.ngaymienct, 'yyyymmdd') as varchar) END as ngaymienct, ";
                sSQL += "        CASE WHEN nt.ngaymienct_ketthuc IS NULL THEN '' ELSE CAST(to_char(nt.ngaymienct_ketthuc, 'yyyymmdd') as varchar) END as ngaymienct_ketthuc ";
                sSQL += " FROM current.chidinhcls cd ";
                sSQL += "     INNER JOIN current.dmcls ls ON cd.macls = ls.macls ";
                sSQL += "     INNER JOIN current.dmloaicls lls ON ls.maloai = lls.maloai ";
                sSQL += "     INNER JOIN current.bnnoitru nt ON cd.mabn = nt.mabn AND cd.maba = nt.maba AND cd.makb = nt.makb ";
                sSQL += "     INNER JOIN CURRENT.dmdoituong dt ON cd.madt = dt.madt ";
                sSQL += "     INNER JOIN current.dmnhanvien nv On cd.manv = nv.manv ";
                sSQL += "     INNER JOIN current.dmdonvi dv On cd.madv = dv.madv ";
                // Machine codes for this stay come from both result tables and are matched to the
                // order only by macls. They are grouped by macls, so each order appears once, with
                // one machine code per service.
                sSQL += "     LEFT JOIN ( SELECT u.macls, MAX(u.mamay_byt) as mamay_byt FROM ( ";
                // Both UNION ALL branches select the same five columns in the same order, which
                // UNION ALL requires. The dmmamay join is a LEFT JOIN, so a result without a known
                // machine still counts and contributes a null mamay_byt, which MAX ignores.
                sSQL += "                SELECT ha.mabn, ha.maba, ha.makb, ha.macls, mm.mamay_byt ";
                sSQL += "                FROM current.pskhamha ha ";
                sSQL += "                LEFT JOIN current.dmmamay mm ON ha.mamay = mm.mamay ";
                sSQL += "                WHERE ha.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "                        AND ha.maba = '" + sqlText(maba) + "' ";
                sSQL += "                        AND ha.makb = '" + sqlText(makb) + "' ";
                sSQL += "                UNION ALL ";
                sSQL += "                SELECT ha.mabn, ha.maba, ha.makb, ha.macls, mm.mamay_byt ";
                sSQL += "                FROM   current.psmotaxn ha ";
                sSQL += "                    LEFT JOIN current.dmmamay mm ON ha.mamay = mm.mamay ";
                sSQL += "                WHERE ha.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "                        AND ha.maba = '" + sqlText(maba) + "' ";
                sSQL += "                        AND ha.makb = '" + sqlText(makb) + "'";
                // When one macls has several machine codes, MAX keeps the greatest by text
                // comparison; for example, M1 and M2 give M2. A macls with only null codes gives
                // null.
                sSQL += "              ) as u GROUP BY u.macls ) as ma ON cd.macls = ma.macls ";
                sSQL += " WHERE cd.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "     AND cd.maba = '" + sqlText(maba) + "' ";
                sSQL += "     AND cd.makb = '" + sqlText(makb) + "' ";
                // Only dmcls rows whose macha is exactly '' pass. A null macha makes the
                // comparison null and is dropped as well.
                sSQL += "     AND ls.macha = '' ";
                sSQL += "     AND dt.bhyt IN (1,2) ";
                sSQL += "     AND cd.bhyt = 1 ";
                sSQL += "     AND cd.noitru = 1 ";
                // Here xoa must be exactly 0: a null cd.xoa fails the test, unlike the COALESCE
                // form used in the pshdxn queries.
                sSQL += "     AND cd.xoa = 0 ";
                sSQL += "     AND COALESCE(nt.namvien,0) = 1 ";
                sSQL += "     AND COALESCE(nt.ravien,0) > 0 ";
                // Rows follow cd.ngaykcb, which is also returned as the ngaykcb column.
                sSQL += " ORDER BY cd.ngaykcb ";
                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists pshdxn lines of a stay with the same loaixn, bhyt, noitru, xoa and kyhieu filters
        /// as getBang2, but keeps only lines whose dmkhoql kho equals the kho argument. Columns
        /// follow getBang3_CLS: supply fields are filled, service fields are empty strings, and
        /// goi_vtyt is always 'G1'.
        /// </summary>
        public DataTable getBang3_VTYT(string mabn, string maba, string makb, string loaixn, string kho)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                sSQL += " SELECT nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba as ma_lk, ";
                sSQL += "        '' as ma_dich_vu, ";
                sSQL += "        '' as ma_pttt_qt, ";
                // ma_vat_tu takes dmthuoc.ma_hoat_chat, the same field getBang2 sends as ma_thuoc.
                sSQL += "        th.ma_hoat_chat as ma_vat_tu, ";
                sSQL += "        sp.ma_nhom_cv2348 as ma_nhom, ";
                sSQL += "        'G1' as goi_vtyt, ";
                sSQL += "        th.tenhh as ten_vat_tu, ";
                sSQL += "        '' as ten_dich_vu, ";
                sSQL += "        '' as ma_xang_dau, ";
                sSQL += "        th.dvt as don_vi_tinh, ";
                sSQL += "        1 as pham_vi, ";
                sSQL += "        hd.soluong as so_luong, ";
                // Both unit prices are hd.giavat, and both thanh_tien columns are hd.thanhtien.
                sSQL += "        hd.giavat as don_gia_bv, ";
                sSQL += "        hd.giavat as don_gia_bh, ";
                sSQL += "        th.tt_thau, ";
                sSQL += "        th.tyle_tt as tyle_tt_dv, ";
                sSQL += "        th.tyle_tt as tyle_tt_bh, ";
                sSQL += "        hd.thanhtien as thanh_tien_bv, ";
                sSQL += "        hd.thanhtien as thanh_tien_bh, ";
                // t_trantt comes from dmthuoc here, whereas getBang3_CLS fixes it at 0.0.
                sSQL += "        th.t_trantt, ";
                sSQL += "        0 as muc_huong, ";
                sSQL += "        0.0 as t_nguonkhac_nsnn, ";
                sSQL += "        0.0 as t_nguonkhac_vtnn, ";
                sSQL += "        0.0 as t_nguonkhac_vttn, ";
                sSQL += "        0.0 as t_nguonkhac_cl, ";
                sSQL += "        0.0 as t_nguonkhac, ";
                sSQL += "        0.0 as t_bntt, ";
                sSQL += "        0.0 as t_bncct, ";
                sSQL += "        0.0 as t_bhtt, ";
                sSQL += "        dv.ma_khoa_cv2348 as ma_khoa, ";
                sSQL += "        '' as ma_giuong, ";
                sSQL += "        nv.macc_hanhnghe_cv2348 as ma_bac_si, ";
                sSQL += "        '' as nguoi_thuc_hien, ";
                // ma_benh here is built from the chungtu row's maicd and maicdp, not from the
                // line; a null in either makes it null.
                sSQL += "        ct.maicd || ';' || ct.maicdp as ma_benh, ";
                sSQL += "        nt.mayhct as ma_benh_yhct, ";
                sSQL += "        CAST(to_char(ct.giolap, 'YYYYMMDDHH24mi') as varchar) as ngay_yl, ";
                // ngay_th_yl and ngay_kq are empty strings on every supply row.
                sSQL += "        '' as ngay_th_yl, ";
                sSQL += "        '' as ngay_kq, ";
                sSQL += "        1 as ma_pttt,  ";
                sSQL += "        0 as vet_thuong_tp, ";
                sSQL += "        0 as pp_vo_cam, ";
                sSQL += "        0 as vi_tri_th_dvkt, ";
                sSQL += "        '' as ma_may, ";
                sSQL += "        '' as ma_hieu_sp, ";
                sSQL += "        0 as tai_su_dung, ";
                sSQL += "        '' as du_phong, ";
                sSQL += "        nt.mabn, ";
                sSQL += "        hd.makh as maba, ";
                sSQL += "        nt.makb, ";
                sSQL += "        '' as macls, ";
                // ngaykcb carries hd.giolap, the same timestamp that orders the rows.
                sSQL += "        hd.giolap as ngaykcb, ";
                sSQL += "        hd.mahh, ";
                sSQL += "        hd.macon, ";
                sSQL += "        CAST(to_char(hd.ngayhd, 'yyyyMMdd') as numeric) as ngayhd, ";
                sSQL += "        CASE WHEN nt.ngaymienct IS NULL THEN '' ELSE CAST(to_char(nt.ngaymienct, 'yyyymmdd') as varchar) END as ngaymienct, ";
                sSQL += "        CASE WHEN nt.ngaymienct_ketthuc IS NULL THEN '' ELSE CAST(to_char(nt.ngaymienct_ketthuc, 'yyyymmdd') as varchar) END as ngaymienct_ketthuc ";
                sSQL += " FROM current.pshdxn hd ";
                sSQL += "     INNER JOIN current.chungtu ct ON hd.sohd = ct.sohd ";
                sSQL += "     INNER JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                sSQL += "     INNER JOIN current.bnnoitru nt ON hd.mabn = nt.mabn AND hd.makh = nt.maba ";
                sSQL += "     INNER JOIN CURRENT.dmdoituong dt ON hd.madt = dt.madt ";
                sSQL += "     INNER JOIN current.dmkhoql kh On th.khoql = kh.khoql ";
                sSQL += "     INNER JOIN current.dmnhomsp sp On th.manhom = sp.manhom ";
                sSQL += "     INNER JOIN current.dmnhanvien nv On ct.manv = nv.manv ";
                // This query adds a dmdonvi join on hd.madv; being INNER, it drops a line whose
                // madv has no dmdonvi row.
                sSQL += "     INNER JOIN current.dmdonvi dv On hd.madv = dv.madv ";
                sSQL += " WHERE hd.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "     AND hd.makh = '" + sqlText(maba) + "' ";
                sSQL += "     AND lower(hd.loaixn) IN (" + sqlTextList(loaixn) + ") ";
                sSQL += "     AND dt.bhyt IN(1,2) ";
                sSQL += "     AND hd.bhyt = 1 ";
                sSQL += "     AND hd.noitru = 1 ";
                sSQL += "     AND COALESCE(hd.xoa,0) = 0 ";
                sSQL += "     AND COALESCE(ct.xoa,0) = 0 ";
                sSQL += "     AND UPPER(COALESCE(hd.kyhieu,'')) != 'TMO' ";
                // kho goes through sqlText and must equal kh.kho exactly; an empty kho selects
                // only rows whose kho is ''.
                sSQL += "     AND kh.kho = '" + sqlText(kho) + "' ";
                sSQL += "     AND COALESCE(nt.namvien,0) = 1 ";
                sSQL += "     AND COALESCE(nt.ravien,0) > 0 ";
                sSQL += " ORDER BY hd.giolap ";
                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Gathers result details for a stay from pskhamha and psmotaxn, each read twice: once for
        /// chidinhcls orders with an empty macon and once for orders with one. That gives four
        /// UNION ALL branches with identical column lists. pskhamha rows carry mo_ta and ket_luan
        /// with empty chi so fields; psmotaxn rows carry the measured ketqua as gia_tri.
        /// </summary>
        public DataTable getBang4(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                sSQL += " SELECT ma_lk, ";
                sSQL += "        ma_dich_vu, ";
                sSQL += "        ma_chi_so, ";
                sSQL += "        ten_chi_so, ";
                sSQL += "        gia_tri, ";
                sSQL += "        don_vi_do, ";
                sSQL += "        mo_ta, ";
                sSQL += "        ket_luan, ";
                sSQL += "        ngay_kq, ";
                sSQL += "        ma_bs_doc_kq, ";
                sSQL += "        '' as du_phong, ";
                sSQL += "        ma_may, ";
                sSQL += "        kho, ";
                sSQL += "        macls, ";
                sSQL += "        mabn, ";
                sSQL += "        makb, ";
                sSQL += "        maba, ";
                // stt numbers the whole union from 1 in ngaykcb order. Rows with the same ngaykcb
                // get their numbers in no fixed order, and the final ORDER BY stt follows that
                // numbering.
                sSQL += "        row_number() OVER(ORDER BY ngaykcb) as stt, ";
                sSQL += "        malk, ";
                sSQL += "        thang_qt, ";
                sSQL += "        nam_qt, ";
                sSQL += "        bant, ";
                sSQL += "        ngay_yl, ";
                sSQL += "        ngaykcb ";
                sSQL += "       FROM ( ";
                // First branch: pskhamha results whose order has no macon. Here malk is the
                // order's maba.
                sSQL += "       SELECT  ls.mabn, ls.makb, ls.maba, ";
                sSQL += "               ls.maba as malk, ";
                sSQL += "               nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba as ma_lk, ";
                sSQL += "               ls.macls, cls.kho, COALESCE(cls.macls_byt, '') AS ma_dich_vu, ";
                sSQL += "              '' AS ma_chi_so, '' AS ten_chi_so, '' AS gia_tri, COALESCE(mm.mamay_byt, '') AS ma_may, ";
                sSQL += "              COALESCE(ha.mota_text, '') AS mo_ta, ha.ketluan_plaintext AS ket_luan, ";
                sSQL += "              to_char(ha.ngaycd, 'YYYYMMDDHH24mi') AS ngay_kq, ls.ngaykcb, ";
                sSQL += "              CAST(nt.namrv AS NUMERIC) as nam_qt, CAST(nt.thangrv AS NUMERIC) as thang_qt, ls.bant, to_char(ls.ngaykcb, 'YYYYMMDDHH24mi') AS ngay_yl, ";
                sSQL += "              cls.dvt as don_vi_do, nv.macc_hanhnghe_cv2348 as ma_bs_doc_kq ";
                sSQL += "       FROM    current.pskhamha ha ";
                // Although written as LEFT JOINs, chidinhcls, bnnoitru and dmdoituong act as inner
                // joins, because the WHERE clause tests their columns and a missing row makes
                // those tests null.
                sSQL += "              LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.macls = ls.macls AND ha.ngaykcb = ls.ngaykcb ";
                sSQL += "              LEFT JOIN current.dmcls cls ON ha.macls = cls.macls ";
                sSQL += "              LEFT JOIN current.bnnoitru nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND ls.maba = nt.maba AND COALESCE(nt.xoa, 0) = 0 ";
                sSQL += "              LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt ";
                // COALESCE on both sides lets a null mamay match a dmmamay row whose mamay is null
                // or empty, so a result with no machine can still pick up a code.
                sSQL += "              LEFT JOIN current.dmmamay mm ON COALESCE(ha.mamay, '') = COALESCE(mm.mamay, '') ";
                sSQL += "              LEFT JOIN current.dmnhanvien nv ON ha.manv = nv.manv ";
                sSQL += "       WHERE   ls.noitru = 1 ";
                sSQL += "               AND COALESCE(ls.bhyt, 0) = 1 ";
                sSQL += "               AND COALESCE(ls.xoa, 0) = 0 ";
                sSQL += "               AND COALESCE(nt.ravien, 0) != 0 ";
                sSQL += "               AND nt.namvien = 1 ";
                sSQL += "               AND dt.bhyt IN (1, 2) ";
                // = '' here and != '' in the next branch split the orders by macon without
                // overlap, so each pskhamha result appears in at most one branch.
                sSQL += "               AND COALESCE(ls.macon, '') = '' ";
                sSQL += "               AND COALESCE(ls.bhyt, 0) = 1 ";
                sSQL += "               AND ha.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "               AND ha.makb = '" + sqlText(makb) + "' ";
                sSQL += "       UNION ALL ";
                // Second branch: for orders with a macon, malk holds that macon instead of maba.
                sSQL += "       SELECT  ls.mabn, ls.makb, ls.maba, ls.macon AS malk, ";
                sSQL += "               nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba as ma_lk, ";
                sSQL += "               ls.macls, cls.kho, COALESCE(cls.macls_byt, '') AS ma_dich_vu, ";
                sSQL += "              '' AS ma_chi_so, '' AS ten_chi_so, '' AS gia_tri, COALESCE(mm.mamay_byt, '') AS ma_may, ";
                sSQL += "              COALESCE(ha.mota_text, '') AS mo_ta, ha.ketluan_plaintext AS ket_luan, ";
                sSQL += "              to_char(ha.ngaycd, 'YYYYMMDDHH24mi') AS ngay_kq, ls.ngaykcb, ";
                sSQL += "              CAST(nt.namrv AS NUMERIC) as nam_qt, CAST(nt.thangrv AS NUMERIC) as thang_qt, ls.bant, to_char(ls.ngaykcb, 'YYYYMMDDHH24mi') AS ngay_yl, ";
                sSQL += "              cls.dvt as don_vi_do, nv.macc_hanhnghe_cv2348 as ma_bs_doc_kq ";
                sSQL += "       FROM    current.pskhamha ha ";
                sSQL += "              LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.macls = ls.macls AND ha.ngaykcb = ls.ngaykcb ";
                sSQL += "              LEFT JOIN current.dmcls cls ON ha.macls = cls.macls ";
                sSQL += "              LEFT JOIN current.bnnoitru nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND ls.maba = nt.maba AND COALESCE(nt.xoa, 0) = 0 ";
                sSQL += "              LEFT JOIN current.ttcon ttcon ON nt.mabn = ttcon.mabnme AND nt.maba = ttcon.mabame AND ls.macon = ttcon.maba ";
                sSQL += "              LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt ";
                sSQL += "              LEFT JOIN current.dmmamay mm ON COALESCE(ha.mamay, '') = COALESCE(mm.mamay, '') ";
                sSQL += "              LEFT JOIN current.dmnhanvien nv ON ha.manv = nv.manv ";
                sSQL += "       WHERE   ls.noitru = 1 ";
                sSQL += "               AND COALESCE(ls.bhyt, 0) = 1 ";
                sSQL += "               AND COALESCE(ls.xoa, 0) = 0 ";
                sSQL += "               AND COALESCE(nt.ravien, 0) != 0 ";
                sSQL += "               AND nt.namvien = 1 ";
                sSQL += "               AND dt.bhyt IN(1, 2) ";
                sSQL += "               AND COALESCE(ls.macon, '') != '' ";
                sSQL += "               AND COALESCE(ls.bhyt, 0) = 1 ";
                sSQL += "               AND ha.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "               AND ha.makb = '" + sqlText(makb) + "' ";
                sSQL += "       UNION ALL ";
                // Third branch: psmotaxn results whose order has no macon, again with malk set to
                // maba.
                sSQL += "       SELECT  ls.mabn, ls.makb, ls.maba, ls.maba AS malk, ";
                sSQL += "                 nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba as ma_lk, ";
                sSQL += "                 ls.macls, cls.kho, ";
                sSQL += "              COALESCE(cls.macls_byt, '') AS ma_dich_vu, COALESCE(cls.ma_chi_so, '') AS ma_chi_so, COALESCE(cls.ten_chi_so, '') AS ten_chi_so, ";
                // gia_tri is the measured xn.ketqua. ma_chi_so and ten_chi_so come from dmcls, the
                // unit is xn.dvt, and mo_ta and ket_luan are empty.
                sSQL += "              xn.ketqua AS gia_tri, COALESCE(mm.mamay_byt, '') AS ma_may, '' AS mo_ta, '' AS ket_luan, ";
                sSQL += "              to_char(xn.ngayxn, 'YYYYMMDDHH24mi') AS ngay_kq, ls.ngaykcb, ";
                sSQL += "              CAST(nt.namrv AS NUMERIC) as nam_qt, CAST(nt.thangrv AS NUMERIC) as thang_qt, ls.bant, to_char(ls.ngaykcb, 'YYYYMMDDHH24mi') AS ngay_yl, ";
                sSQL += "              xn.dvt as don_vi_do, nv.macc_hanhnghe_cv2348 as ma_bs_doc_kq ";
                sSQL += "       FROM    current.psmotaxn xn ";
                sSQL += "              LEFT JOIN current.chidinhcls ls ON xn.mabn = ls.mabn AND xn.makb = ls.makb AND xn.macls = ls.macls AND xn.ngaykcb = ls.ngaykcb ";
                sSQL += "              LEFT JOIN current.bnnoitru nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND ls.maba = nt.maba AND COALESCE(nt.xoa, 0) = 0 ";
                sSQL += "              LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt ";
                sSQL += "              LEFT JOIN current.dmcls cls ON xn.macls = cls.macls ";
                sSQL += "              LEFT JOIN current.dmmamay mm ON COALESCE(xn.mamay, '') = COALESCE(mm.mamay, '') ";
                sSQL += "              LEFT JOIN current.dmnhanvien nv ON xn.manv = nv.manv ";
                sSQL += "       WHERE   COALESCE(ls.xoa, 0) = 0 ";
                // Results with a null or empty ketqua are left out, so only measured values reach
                // the table.
                sSQL += "               AND COALESCE(xn.ketqua, '') != '' ";
                sSQL += "               AND COALESCE(nt.ravien, 0) != 0 ";
                sSQL += "               AND nt.namvien = 1 ";
                sSQL += "               AND dt.bhyt IN (1, 2) ";
                sSQL += "               AND COALESCE(ls.macon, '') = '' ";
                sSQL += "               AND COALESCE(ls.bhyt, 0) = 1 ";
                sSQL += "               AND xn.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "               AND xn.makb = '" + sqlText(makb) + "' ";
                sSQL += "       UNION ALL ";
                sSQL += "       SELECT  ls.mabn, ls.makb, ls.maba, ls.macon AS malk, ";
                sSQL += "               nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba as ma_lk, ";
                sSQL += "                  ls.macls, cls.kho, ";
                sSQL += "               COALESCE(cls.macls_byt, '') AS ma_dich_vu, COALESCE(cls.ma_chi_so, '') AS ma_chi_so, COALESCE(cls.ten_chi_so, '') AS ten_chi_so, ";
                sSQL += "              xn.ketqua AS gia_tri, COALESCE(mm.mamay_byt, '') AS ma_may, '' AS mo_ta, '' AS ket_luan, ";
                sSQL += "              to_char(xn.ngayxn, 'YYYYMMDDHH24mi') AS ngay_kq, ls.ngaykcb, ";
                sSQL += "              CAST(nt.namrv AS NUMERIC) as nam_qt, CAST(nt.thangrv AS NUMERIC) as thang_qt, ls.bant, to_char(ls.ngaykcb, 'YYYYMMDDHH24mi') AS ngay_yl, ";
                sSQL += "              xn.dvt as don_vi_do, nv.macc_hanhnghe_cv2348 as ma_bs_doc_kq ";
                sSQL += "       FROM    current.psmotaxn xn ";
                sSQL += "            LEFT JOIN current.chidinhcls ls ON xn.mabn = ls.mabn AND xn.makb = ls.makb AND xn.macls = ls.macls AND xn.ngaykcb = ls.ngaykcb ";
                sSQL += "            LEFT JOIN current.bnnoitru nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND ls.maba = nt.maba AND COALESCE(nt.xoa, 0) = 0 ";
                sSQL += "            LEFT JOIN current.ttcon ttcon ON nt.mabn = ttcon.mabnme AND nt.maba = ttcon.mabame AND ls.macon = ttcon.maba ";
                sSQL += "            LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt ";
                sSQL += "            LEFT JOIN current.dmcls cls ON xn.macls = cls.macls ";
                sSQL += "            LEFT JOIN current.dmmamay mm ON COALESCE(xn.mamay, '') = COALESCE(mm.mamay, '') ";
                sSQL += "            LEFT JOIN current.dmnhanvien nv ON xn.manv = nv.manv ";
                sSQL += "       WHERE   COALESCE(ls.xoa, 0) = 0 ";
                sSQL += "           AND COALESCE(xn.ketqua, '') != '' ";
                sSQL += "           AND COALESCE(nt.ravien, 0) != 0 ";
                sSQL += "           AND nt.namvien = 1 ";
                sSQL += "           AND dt.bhyt IN (1, 2) ";
                sSQL += "           AND COALESCE(ls.macon, '') != '' ";
                sSQL += "           AND COALESCE(ls.bhyt, 0) = 1 ";
                sSQL += "           AND xn.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "           AND xn.makb = '" + sqlText(makb) + "' ";
                sSQL += "     ) as bang4 ";
                // Sorting by stt gives the ngaykcb order assigned by row_number above.
                sSQL += " ORDER BY stt ";
                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Builds the table of qtdieutri entries for a stay. Each entry's text is assembled from
        /// its diagnosis and vital signs, then joined with the hoichan conclusions and phauthuat
        /// items recorded for the same iddienbien. Three SELECT levels nest: the innermost builds
        /// the rows, the middle groups them by entry and aggregates hoi_chan and phau_thuat with
        /// CURRENT.Sumtext, and the outer level tidies separators and numbers the rows.
        /// </summary>
        public DataTable getBang5(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                sSQL += "SELECT ma_lk, ";
                sSQL += "       dien_bien_ls, ";
                sSQL += "       '' giai_doan_benh, ";
                // When hoi_chan contains a semicolon, Substring from 0 for its length drops the
                // last character, because position 0 lies before the first character. For example,
                // a;b; of length 4 keeps positions 1 to 3 and gives a;b.
                sSQL += "       CASE WHEN hoi_chan LIKE '%;%' THEN Substring(hoi_chan, 0, Length(hoi_chan))  ELSE hoi_chan END  AS hoi_chan, ";
                // Replace turns each '; ;' into ';'. Inner items end in '; ' and the middle level
                // adds ';' after a non-empty value, so for example x - y; ;  becomes x - y;.
                sSQL += "       Replace(phau_thuat, '; ;', ';') AS phau_thuat, ";
                sSQL += "       ngay_yl AS thoi_diem_dbls, ";
                sSQL += "       ngay_yl, ";
                sSQL += "       nguoi_thuc_hien, ";
                sSQL += "       thang_qt, ";
                sSQL += "       nam_qt, ";
                sSQL += "       bant, ";
                sSQL += "       mabn, ";
                sSQL += "       maba, ";
                sSQL += "       makb, ";
                sSQL += "       '' as du_phong, ";
                // stt counts from 1 in ma_lk, then ngaygio, order. The query itself has no ORDER
                // BY, so the row order of the DataTable is whatever PostgreSQL returns.
                sSQL += "       Row_number()  OVER (ORDER BY ma_lk, ngaygio)    AS stt ";
                sSQL += " FROM   (SELECT mabn, ";
                sSQL += "               makb, ";
                sSQL += "               maba, ";
                sSQL += "               ma_lk, ";
                sSQL += "               dien_bien_ls, ";
                // Each non-empty hoi_chan and phau_thuat value gets a ';' appended before
                // aggregation, while empty or null ones contribute ''. The outer Substring and
                // Replace depend on this suffix.
                sSQL += "               CURRENT.Sumtext(CASE ";
                sSQL += "                                 WHEN hoi_chan != '' THEN hoi_chan ";
                sSQL += "                                                          || ';' ";
                sSQL += "                                 ELSE '' ";
                sSQL += "                               END) AS hoi_chan, ";
                sSQL += "               CURRENT.Sumtext(CASE ";
                sSQL += "                                 WHEN phau_thuat != '' THEN phau_thuat ";
                sSQL += "                                                            || ';' ";
                sSQL += "                                 ELSE '' ";
                sSQL += "                               END) AS phau_thuat, ";
                sSQL += "               ngay_yl, ";
                sSQL += "               ngaygio, ";
                sSQL += "               nguoi_thuc_hien, ";
                sSQL += "               nam_qt, ";
                sSQL += "               thang_qt, ";
                sSQL += "               bant ";
                // DISTINCT removes repeated rows when the joins below return identical values more
                // than once for one entry.
                sSQL += "        FROM   (SELECT DISTINCT db.mabn, ";
                sSQL += "                                db.makb, ";
                sSQL += "                                db.maba, ";
                sSQL += "                                nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba AS ma_lk, ";
                // dien_bien_ls starts with '- ' and dienbien when dienbien is not blank after
                // trimming. It continues with '- [maicd] kqcdoan' and then one labelled part per
                // vital sign. A null maicd or kqcdoan becomes '' through COALESCE.
                sSQL += "                                CASE WHEN Trim(COALESCE(db.dienbien, '')) != '' THEN '- ' || COALESCE(db.dienbien, '') ELSE '' ";
                sSQL += "                                END ";
                sSQL += "                                || '- [' ";
                sSQL += "                                || COALESCE(db.maicd, '') ";
                sSQL += "                                || '] ' ";
                sSQL += "                                || COALESCE(db.kqcdoan, '') ";
                // The C# text \\n puts a backslash followed by n into the SQL literal. With
                // standard_conforming_strings on, PostgreSQL keeps these as two characters rather
                // than a line break.
                sSQL += "                                || '\\n- Huyết áp: ' ";
                sSQL += "                                || COALESCE(db.huyetap, '') ";
                sSQL += "                                || '\\n- Nhiệt độ: ' ";
                sSQL += "                                || CASE ";
                // A vital sign that is null or 0 leaves its label with nothing after it. Otherwise
                // the number is turned into text by || ''. The same rule applies to mach, nhiptho,
                // chieucao and cannang.
                sSQL += "                                     WHEN COALESCE(db.nhietdo, 0) = 0 THEN '' ";
                sSQL += "                                     ELSE db.nhietdo ";
                sSQL += "                                          || '' ";
                sSQL += "                                   END ";
                sSQL += "                                || '\\n- Mạch: ' ";
                sSQL += "                                || CASE ";
                sSQL += "                                     WHEN COALESCE(db.mach, 0) = 0 THEN '' ";
                sSQL += "                                     ELSE db.mach ";
                sSQL += "                                          || '' ";
                sSQL += "                                   END ";
                sSQL += "                                || '\\n- Nhịp thở: ' ";
                sSQL += "                                || CASE ";
                sSQL += "                                     WHEN COALESCE(db.nhiptho, 0) = 0 THEN '' ";
                sSQL += "                                     ELSE db.nhiptho ";
                sSQL += "                                          || '' ";
                sSQL += "                                   END ";
                sSQL += "                                || '\\n- Chiều cao: ' ";
                sSQL += "                                || CASE ";
                sSQL += "                                     WHEN COALESCE(db.chieucao, 0) = 0 THEN '' ";
                sSQL += "                                     ELSE db.chieucao ";
                sSQL += "                                          || '' ";
                sSQL += "                                   END ";
                sSQL += "                                || '\\n- Cân nặng: ' ";
                sSQL += "                                || CASE ";
                sSQL += "                                     WHEN COALESCE(db.cannang, 0) = 0 THEN '' ";
                sSQL += "                                     ELSE db.cannang ";
                sSQL += "                                          || '' ";
                sSQL += "                                   END                                AS dien_bien_ls, ";
                sSQL += "                                COALESCE(hc.ketluan, '')              AS hoi_chan, ";
                sSQL += "                                pt_tt.phau_thuat, ";
                sSQL += "                                To_char(db.ngaygio, 'YYYYMMDDHH24mi') AS ngay_yl, ";
                sSQL += "                                db.ngaygio, ";
                sSQL += "                                nv.macc_hanhnghe_cv2348               AS nguoi_thuc_hien, ";
                sSQL += "                                Cast(nt.namrv AS NUMERIC)             AS nam_qt, ";
                sSQL += "                                Cast(nt.thangrv AS NUMERIC)           AS thang_qt, ";
                sSQL += "                                pt_tt.bant ";
                // qtdieutri is the base table, and every other source is LEFT JOINed. An entry
                // without procedures or hoichan rows still appears: its phau_thuat is null and its
                // hoi_chan is '', and both become '' at the middle level.
                sSQL += "                FROM   CURRENT.qtdieutri db ";
                // pt_tt groups this stay's phauthuat rows by the iddienbien and bant of their
                // chidinhcls order. Each item is 'tencls - trinhtu' when a macls is set, or
                // trinhtu alone, followed by '; '. Items whose order is missing get a null
                // iddienbien and therefore attach to no entry.
                sSQL += "                       LEFT JOIN (SELECT pt.mabn, ";
                sSQL += "                                         pt.makb, ";
                sSQL += "                                         pt.maba, ";
                sSQL += "                                         ls.iddienbien, ";
                sSQL += "                                         ls.bant, ";
                sSQL += "                                         CURRENT.Sumtext(CASE ";
                sSQL += "                                                           WHEN COALESCE(pt.macls, '') != '' THEN cls.tencls ";
                sSQL += "                                                                                                  || ' - ' ";
                sSQL += "                                                                                                  || COALESCE(pt.trinhtu, '') ";
                sSQL += "                                                           ELSE COALESCE(pt.trinhtu, '') ";
                sSQL += "                                                         END ";
                sSQL += "                                                         || '; ') AS phau_thuat ";
                sSQL += "                                  FROM   CURRENT.phauthuat pt ";
                sSQL += "                                         LEFT JOIN CURRENT.chidinhcls ls ";
                sSQL += "                                                ON ls.mabn = pt.mabn ";
                sSQL += "                                                   AND ls.maba = pt.maba ";
                sSQL += "                                                   AND ls.makb = pt.makb ";
                sSQL += "                                                   AND ls.macls = pt.macls ";
                sSQL += "                                                   AND ls.id = pt.id ";
                sSQL += "                                                   AND COALESCE(ls.xoa, 0) = 0 ";
                sSQL += "                                                   AND COALESCE(ls.bhyt, 0) = 1 ";
                sSQL += "                                         LEFT JOIN CURRENT.dmcls cls ";
                sSQL += "                                                ON ls.macls = cls.macls ";
                sSQL += "                                         LEFT JOIN CURRENT.bnnoitru nt ";
                sSQL += "                                                ON pt.mabn = nt.mabn ";
                sSQL += "                                                   AND pt.maba = nt.maba ";
                sSQL += "                                                   AND COALESCE(nt.xoa, 0) = 0 ";
                // phauthuat rows with a null or empty maba are skipped, and the three keys
                // restrict the subquery to this stay.
                sSQL += "                                  WHERE  COALESCE(pt.maba, '') != '' ";
                sSQL += "                                         AND pt.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "                                         AND pt.maba = '" + sqlText(maba) + "' ";
                sSQL += "                                         AND pt.makb = '" + sqlText(makb) + "' ";
                sSQL += "                                  GROUP  BY pt.mabn, ";
                sSQL += "                                            pt.makb, ";
                sSQL += "                                            pt.maba, ";
                sSQL += "                                            ls.iddienbien, ";
                sSQL += "                                            ls.bant) pt_tt ";
                sSQL += "                              ON db.mabn = pt_tt.mabn ";
                sSQL += "                                 AND db.makb = pt_tt.makb ";
                sSQL += "                                 AND db.maba = pt_tt.maba ";
                sSQL += "                                 AND db.iddienbien = pt_tt.iddienbien ";
                sSQL += "                       LEFT JOIN CURRENT.bnnoitru nt ";
                // bnnoitru is matched on mabn and maba with xoa 0 or null, and the WHERE clause
                // below also requires its makb to equal the argument.
                sSQL += "                              ON db.mabn = nt.mabn ";
                sSQL += "                                 AND db.maba = nt.maba ";
                sSQL += "                                 AND COALESCE(nt.xoa, 0) = 0 ";
                sSQL += "                       LEFT JOIN CURRENT.dmdoituong dt ";
                sSQL += "                              ON nt.madt = dt.madt ";
                // hc groups hoichan by mabn, makb and iddienbien and aggregates each ketluan with
                // ';' appended. The join on those three columns attaches the result to each entry.
                sSQL += "                       LEFT JOIN (SELECT mabn, ";
                sSQL += "                                         makb, ";
                sSQL += "                                         iddienbien, ";
                sSQL += "                                         CURRENT.Sumtext(ketluan ";
                sSQL += "                                                         || ';') AS ketluan ";
                sSQL += "                                  FROM   CURRENT.hoichan ";
                sSQL += "                                  GROUP  BY mabn, ";
                sSQL += "                                            makb, ";
                sSQL += "                                            iddienbien) hc ";
                sSQL += "                              ON db.mabn = hc.mabn ";
                sSQL += "                                 AND db.makb = hc.makb ";
                sSQL += "                                 AND db.iddienbien = hc.iddienbien ";
                sSQL += "                       LEFT JOIN CURRENT.dmnhanvien nv ";
                sSQL += "                              ON db.manv = nv.manv ";
                // A stay passes when namvien is 1, or when namvien and bant are both 0 or null.
                // ravien must be non-zero and the dmdoituong bhyt must be 1 or 2; a missing
                // dmdoituong row fails that test.
                sSQL += "                WHERE  ( COALESCE(nt.namvien, 0) = 1 ";
                sSQL += "                          OR ( COALESCE(nt.namvien, 0) = 0 ";
                sSQL += "                               AND COALESCE(nt.bant, 0) = 0 ) ) ";
                sSQL += "                       AND COALESCE(nt.ravien, 0) != 0 ";
                sSQL += "                       AND dt.bhyt IN ( 1, 2 ) ";
                sSQL += "                       AND nt.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "                       AND nt.maba = '" + sqlText(maba) + "' ";
                sSQL += "                       AND nt.makb = '" + sqlText(makb) + "') kq ";
                sSQL += "        GROUP  BY mabn, ";
                sSQL += "                  makb, ";
                sSQL += "                  maba, ";
                sSQL += "                  ma_lk, ";
                sSQL += "                  dien_bien_ls, ";
                sSQL += "                  ngay_yl, ";
                sSQL += "                  ngaygio, ";
                sSQL += "                  nguoi_thuc_hien, ";
                sSQL += "                  nam_qt, ";
                sSQL += "                  thang_qt, ";
                sSQL += "                  bant) kq2 ";
                // Done SQL COMMAND
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable getBang6(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Builds one row per matching non-deleted stay from bnnoitru, with the dmdonvi department,
        /// dmppdt text, a department-head row from dmdonvi and dmnhanvien, psdangky contact names
        /// and nghiom leave fields. All joins are LEFT JOINs, so missing lookups give nulls. The
        /// stay must have namvien 1 and a positive ravien.
        /// </summary>
        public DataTable getBang7(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                sSQL += "SELECT nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba AS ma_lk, ";
                sSQL += "       CASE ";
                // so_luu_tru falls back to maba when soluu is empty; a null soluu makes the WHEN
                // null and is returned as null.
                sSQL += "         WHEN nt.soluu = '' THEN nt.maba ";
                sSQL += "         ELSE nt.soluu ";
                sSQL += "       END                                                   AS so_luu_tru, ";
                sSQL += "       nt.mabn                                               AS ma_yte, ";
                // ma_khoa_rv is the ma_khoa_cv2348 of the stay's dmdonvi, and is null when madv
                // has no unit row.
                sSQL += "       dv.ma_khoa_cv2348                                     AS ma_khoa_rv, ";
                sSQL += "       Cast(To_char(nt.ngayvv, 'YYYYMMDDHH24mi') AS VARCHAR) AS ngay_vao, ";
                sSQL += "       Cast(To_char(nt.ngayrv, 'YYYYMMDDHH24mi') AS VARCHAR) AS ngay_ra, ";
                sSQL += "       0                                                     AS ma_dinh_chi_thai, ";
                sSQL += "       ''                                                    AS nguyennhan_dinhchi, ";
                sSQL += "       ''                                                    AS thoigian_dinhchi, ";
                sSQL += "       0                                                     AS tuoi_thai, ";
                sSQL += "       nt.kqcdoanxml                                         AS chan_doan_rv, ";
                sSQL += "       pp.diengiai                                           AS pp_dieutri, ";
                sSQL += "       nt.loidan                                             AS ghi_chu, ";
                // ma_ttdv reads giatri from the current.system row whose lowercased tents is
                // ma_ttdv, turning '' into '0'. With no such row it is null. With more than one,
                // the scalar subquery raises an error, which reaches the caller.
                sSQL += "       (SELECT  CASE WHEN giatri = '' THEN '0' ELSE giatri END FROM current.system WHERE lower(tents) = 'ma_ttdv') AS ma_ttdv, ";
                // ma_bs and ten_bs come from the tk subquery for the stay's madv, so they name
                // that unit's manv_truongkhoa staff member, not the treating doctor.
                sSQL += "       tk.macc_hanhnghe_cv2348                               AS ma_bs, ";
                sSQL += "       tk.ten_truongkhoa                                     AS ten_bs, ";
                sSQL += "       Cast(To_char(nt.ngayrv, 'YYYYMMDD') AS VARCHAR)       AS ngay_ct, ";
                sSQL += "       ''                                                    AS ma_cha, ";
                sSQL += "       ''                                                    AS ma_me, ";
                sSQL += "       ''                                                    AS ma_the_tam, ";
                sSQL += "       CASE ";
                // ho_ten_cha takes hotenqh when loaiqh contains cha or ba after lowercasing, or bố
                // as written. ho_ten_me takes it for mẹ or má after lowercasing. These are
                // substring tests, so one loaiqh can fill both columns.
                sSQL += "         WHEN Lower(dk.loaiqh) LIKE '%cha%' ";
                sSQL += "               OR Lower(dk.loaiqh) LIKE '%ba%' ";
                sSQL += "               OR dk.loaiqh LIKE '%bố%' THEN dk.hotenqh ";
                sSQL += "         ELSE '' ";
                sSQL += "       END                                                   AS ho_ten_cha, ";
                sSQL += "       CASE ";
                sSQL += "         WHEN Lower(dk.loaiqh) LIKE '%mẹ%' ";
                sSQL += "               OR Lower(dk.loaiqh) LIKE '%má%' THEN dk.hotenqh ";
                sSQL += "         ELSE '' ";
                sSQL += "       END                                                   AS ho_ten_me, ";
                sSQL += "       no.songay                                             AS so_ngay_nghi, ";
                sSQL += "       Cast(To_char(no.tungay, 'YYYYMMDD') AS VARCHAR)       AS ngoaitru_tungay, ";
                sSQL += "       Cast(To_char(no.denngay, 'YYYYMMDD') AS VARCHAR)      AS ngoaitru_denngay, ";
                sSQL += "       nt.mabn, ";
                sSQL += "       nt.maba, ";
                sSQL += "       nt.makb ";
                sSQL += "FROM   CURRENT.bnnoitru nt ";
                sSQL += "       LEFT JOIN CURRENT.dmbenhnhan bn ON nt.mabn = bn.mabn ";
                sSQL += "       LEFT JOIN CURRENT.psdangky dk ON nt.mabn = dk.mabn AND nt.maba = dk.maba AND nt.makb = dk.makb ";
                sSQL += "       LEFT JOIN CURRENT.dmdonvi dv ON nt.madv = dv.madv ";
                sSQL += "       LEFT JOIN CURRENT.dmppdt pp ON nt.mappdt = pp.mappdt ";
                // tk pairs each dmdonvi with the dmnhanvien row of its manv_truongkhoa, skipping
                // units where that field is ''. The INNER JOIN also drops units whose staff row is
                // missing.
                sSQL += "       LEFT JOIN (SELECT dv.madv, ";
                sSQL += "                         dv.tendv, ";
                sSQL += "                         dv.manv_truongkhoa, ";
                sSQL += "                         nv.holot ";
                sSQL += "                         || ' ' ";
                sSQL += "                         || nv.ten AS ten_truongkhoa, ";
                sSQL += "                         nv.macc_hanhnghe_cv2348 ";
                sSQL += "                  FROM   CURRENT.dmdonvi dv ";
                sSQL += "                         INNER JOIN CURRENT.dmnhanvien nv ";
                sSQL += "                                 ON dv.manv_truongkhoa = nv.manv ";
                sSQL += "                  WHERE  dv.manv_truongkhoa != '') AS tk ";
                sSQL += "              ON nt.madv = tk.madv ";
                // nghiom is matched on all three keys. Several nghiom rows for one stay would
                // repeat the stay row once per match.
                sSQL += "       LEFT JOIN CURRENT.nghiom no ON nt.mabn = no.mabn AND nt.maba = no.maba AND nt.makb = no.makb ";
                sSQL += "WHERE  nt.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "       AND nt.maba = '" + sqlText(maba) + "' ";
                sSQL += "       AND nt.makb = '" + sqlText(makb) + "' ";
                // Rows with xoa set to anything other than 0 or null are excluded, in addition to
                // the namvien and ravien tests.
                sSQL += "       AND COALESCE(nt.xoa, 0) = 0 ";
                sSQL += "       AND COALESCE(nt.namvien,0) = 1 ";
                sSQL += "       AND COALESCE(nt.ravien,0) > 0 ";

                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Builds one row per matching non-deleted stay with contact names split into father,
        /// mother and guardian, dmbenhnhan noict, admission and discharge diagnoses, the benhan
        /// texts dienbiencls and tomtatkq, the dmppdt text and the dmketqua code. ma_loai_kcb is
        /// the text '03'. The stay must have namvien 1 and a positive ravien.
        /// </summary>
        public DataTable getBang8(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                sSQL += " SELECT nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba AS ma_lk, ";
                sSQL += "       '03'                                                  AS ma_loai_kcb, ";
                sSQL += "       CASE ";
                sSQL += "         WHEN Lower(dk.loaiqh) LIKE '%cha%' ";
                sSQL += "               OR Lower(dk.loaiqh) LIKE '%ba%' ";
                sSQL += "               OR dk.loaiqh LIKE '%bố%' THEN dk.hotenqh ";
                sSQL += "         ELSE '' ";
                sSQL += "       END                                                   AS ho_ten_cha, ";
                sSQL += "       CASE ";
                sSQL += "         WHEN Lower(dk.loaiqh) LIKE '%mẹ%' ";
                sSQL += "               OR Lower(dk.loaiqh) LIKE '%má%' THEN dk.hotenqh ";
                sSQL += "         ELSE '' ";
                sSQL += "       END                                                   AS ho_ten_me, ";
                // nguoi_giam_ho takes hotenqh only when loaiqh contains none of the five markers
                // after lowercasing. A null loaiqh makes every LIKE null, so all three name
                // columns become ''.
                sSQL += "       CASE ";
                sSQL += "         WHEN Lower(dk.loaiqh) NOT LIKE '%mẹ%' ";
                sSQL += "               AND Lower(dk.loaiqh) NOT LIKE '%má%' ";
                sSQL += "               AND Lower(dk.loaiqh) NOT LIKE '%cha%' ";
                sSQL += "               AND Lower(dk.loaiqh) NOT LIKE '%ba%' ";
                sSQL += "               AND Lower(dk.loaiqh) NOT LIKE '%bố%' THEN dk.hotenqh ";
                sSQL += "         ELSE '' ";
                sSQL += "       END                                                   AS nguoi_giam_ho, ";
                // don_vi comes from the patient's dmbenhnhan noict, whereas getBang11 takes noict
                // from nghiom.
                sSQL += "       bn.noict                                              AS don_vi, ";
                sSQL += "       Cast(To_char(nt.ngayvv, 'YYYYMMDDHH24mi') AS VARCHAR) AS ngay_vao, ";
                sSQL += "       Cast(To_char(nt.ngayrv, 'YYYYMMDDHH24mi') AS VARCHAR) AS ngay_ra, ";
                sSQL += "       nt.kqcdoanvv                                          AS chan_doan_vao, ";
                sSQL += "       nt.kqcdoanxml                                         AS chan_doan_rv, ";
                // qt_benhly and tomtat_kq come from the benhan row with the same three keys and
                // are null when there is none.
                sSQL += "       ba.dienbiencls                                        AS qt_benhly, ";
                sSQL += "       ba.tomtatkq                                           AS tomtat_kq, ";
                sSQL += "       pp.diengiai                                           AS pp_dieutri, ";
                sSQL += "       ''                                                    AS ngay_sinhcon, ";
                sSQL += "       ''                                                    AS ngay_conchet, ";
                sSQL += "       0                                                     AS so_conchet, ";
                // ket_qua_dtri falls back to '0' only when ma_medisoft is null or dmketqua has no
                // row. getBang1 instead replaces an empty ma_medisoft and casts nothing.
                sSQL += "       COALESCE(kq.ma_medisoft,'0')                          AS ket_qua_dtri, ";
                sSQL += "       ''                                                    AS ghi_chu, ";
                // Same ma_ttdv lookup as getBang7: '' becomes '0', and a missing row gives null.
                sSQL += "       (SELECT  CASE WHEN giatri = '' THEN '0' ELSE giatri END FROM current.system WHERE lower(tents) = 'ma_ttdv') AS ma_ttdv, ";
                sSQL += "       Cast(To_char(nt.ngayrv, 'YYYYMMDD') AS VARCHAR)       AS ngay_ct, ";
                sSQL += "       ''                                                    AS ma_the_tam, ";
                sSQL += "       ''                                                    AS du_phong, ";
                sSQL += "       nt.mabn, ";
                sSQL += "       nt.maba, ";
                sSQL += "       nt.makb ";
                sSQL += "FROM   CURRENT.bnnoitru nt ";
                sSQL += "       LEFT JOIN CURRENT.dmbenhnhan bn ON nt.mabn = bn.mabn ";
                sSQL += "       LEFT JOIN CURRENT.psdangky dk ON nt.mabn = dk.mabn AND nt.maba = dk.maba AND nt.makb = dk.makb ";
                sSQL += "       LEFT JOIN CURRENT.dmdonvi dv ON nt.madv = dv.madv ";
                sSQL += "       LEFT JOIN CURRENT.dmppdt pp ON nt.mappdt = pp.mappdt ";
                sSQL += "       LEFT JOIN CURRENT.nghiom no  ON nt.mabn = no.mabn AND nt.maba = no.maba AND nt.makb = no.makb ";
                sSQL += "       LEFT JOIN CURRENT.dmketqua kq ON nt.makq = kq.makq ";
                sSQL += "       LEFT JOIN current.benhan ba ON nt.mabn = ba.mabn AND nt.maba = ba.maba AND nt.makb = ba.makb ";
                sSQL += "WHERE  nt.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "       AND nt.maba = '" + sqlText(maba) + "' ";
                sSQL += "       AND nt.makb = '" + sqlText(makb) + "' ";
                sSQL += "       AND COALESCE(nt.xoa, 0) = 0 ";
                sSQL += "       AND COALESCE(nt.namvien,0) = 1 ";
                sSQL += "       AND COALESCE(nt.ravien,0) > 0 ";
                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns one row per non-deleted ttcon record whose mabnme, mabame and makbme equal the
        /// arguments. Each row combines the dmbenhnhan identity of mabnme with the fields of that
        /// ttcon row and its dmthongtingcs, dmnhanvien, dmquocgia, dmdantoc and xa lookups. The
        /// bnnoitru stay must have namvien 1 and a positive ravien.
        /// </summary>
        public DataTable getBang9(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                // ma_lk here takes mabvkb from bnnoitru but thangkt, namkt, mabnme and mabame from
                // ttcon, while the other tables take every part from bnnoitru.
                sSQL += "SELECT nt.mabvkb || '_' || tt.thangkt || '_' || tt.namkt ";
                sSQL += "       || '_' ";
                sSQL += "       || tt.mabnme ";
                sSQL += "       || '_' ";
                sSQL += "       || tt.mabame                                            AS ma_lk, ";
                // ma_bhxh_nnd keeps ten characters of mathe starting at the sixth; for example,
                // AB1234567890123 gives 4567890123. An empty mathe gives '0', and a null mathe
                // gives null.
                sSQL += "       CASE WHEN nt.mathe = '' THEN '0' ELSE SUBSTRING(nt.mathe,6,10) END   AS ma_bhxh_nnd, ";
                sSQL += "       nt.mathe                                                AS ma_the_nnd, ";
                sSQL += "       bn.holot ";
                sSQL += "       || ' ' ";
                sSQL += "       || bn.ten                                               AS ho_ten_nnd, ";
                sSQL += "       Cast(To_char(bn.ngaysinh, 'YYYYMMDD') AS VARCHAR)       AS ngaysinh_nnd, ";
                // An empty ma_medisoft becomes '0' before the NUMERIC cast. A null one, or a
                // missing dmdantoc row, stays null.
                sSQL += "       CASE WHEN dtoc.ma_medisoft = '' THEN '0' ELSE dtoc.ma_medisoft END::NUMERIC AS ma_dantoc_nnd, ";
                sSQL += "       CASE WHEN bn.cmnd = '' THEN '0' ELSE bn.cmnd END        AS so_cccd_nnd, ";
                sSQL += "       bn.noicap                                               AS noicap_cccd_nnd, ";
                sSQL += "       Cast(To_char(bn.ngaycap, 'YYYYMMDD') AS VARCHAR)        AS ngaycap_cccd_nnd, ";
                sSQL += "       bn.diachi                                               AS noi_cu_tru_nnd, ";
                sSQL += "       CASE WHEN qg.ma_medisoft = '' THEN '0' ELSE qg.ma_medisoft END::NUMERIC AS ma_quoctich, ";
                // These residence codes are the ma_lienthong values of dmtinh, dmhuyen and dmxa,
                // matched on the full bn.maxa. getBang1 sends matinh, mahuyen and a cut-down maxa
                // instead.
                sSQL += "       xa.ti_lienthong                                         AS matinh_cu_tru, ";
                sSQL += "       xa.hu_lienthong                                         AS mahuyen_cu_tru, ";
                sSQL += "       xa.xa_lienthong                                         AS maxa_cu_tru, ";
                sSQL += "       tt.hotencha                                             AS ho_ten_cha, ";
                sSQL += "       tt.mathe                                                AS ma_the_tam, ";
                sSQL += "       tt.tendudinh                                            AS ho_ten_con, ";
                sSQL += "       CASE ";
                // gioi_tinh_con uses the same mapping as getBang1: 0 gives 2, 1 gives 1, and
                // anything else, including null, gives 3.
                sSQL += "         WHEN tt.gioitinh = 0 THEN 2 ";
                sSQL += "         WHEN tt.gioitinh = 1 THEN 1 ";
                sSQL += "         ELSE 3 ";
                sSQL += "       END                                                     gioi_tinh_con, ";
                sSQL += "       tt.conthumay                                            AS so_con, ";
                sSQL += "       tt.socon                                                AS lan_sinh, ";
                sSQL += "       tt.soconsong                                            AS so_con_song, ";
                sSQL += "       tt.cannang                                              AS can_nang_con, ";
                sSQL += "       Cast(To_char(tt.ngaysinh, 'YYYYMMDDHH24mi') AS VARCHAR) AS ngay_sinh_con, ";
                // noi_sinh_con is the giatri of the system row ma_diachibv; with no such row it is
                // null, and there is no '0' fallback.
                sSQL += "       (SELECT giatri ";
                sSQL += "        FROM   CURRENT.system ";
                sSQL += "        WHERE  Lower(tents) = 'ma_diachibv')                   AS noi_sinh_con, ";
                sSQL += "       tt.suckhoe                                              AS tinh_trang_con, ";
                // Missing dmthongtingcs values become 0; ghichu has no fallback.
                sSQL += "       COALESCE(cs.sinhconphauthuat,0)                         AS sinhcon_phauthuat, ";
                sSQL += "       COALESCE(cs.sinhconduoi32tuan,0)                        AS sinhcon_duoi32tuan, ";
                sSQL += "       cs.ghichu                                               AS ghi_chu, ";
                sSQL += "       dd.holot ";
                sSQL += "       || ' ' ";
                sSQL += "       || dd.ten                                               AS nguoi_do_de, ";
                sSQL += "       gp.holot ";
                sSQL += "       || ' ' ";
                sSQL += "       || gp.ten                                               AS nguoi_ghi_phieu, ";
                sSQL += "       Cast(To_char(tt.ngaysinh, 'YYYYMMDD') AS VARCHAR)       AS ngay_ct, ";
                sSQL += "       tt.so, ";
                sSQL += "       tt.quyen                                                AS quyen_so, ";
                sSQL += "      (SELECT  CASE WHEN giatri = '' THEN '0' ELSE giatri END FROM current.system WHERE lower(tents) = 'ma_ttdv') AS ma_ttdv, ";
                sSQL += "       nt.mabn, ";
                sSQL += "       nt.maba, ";
                sSQL += "       nt.makb ";
                sSQL += "FROM   CURRENT.ttcon tt ";
                sSQL += "       LEFT JOIN CURRENT.bnnoitru nt ON tt.mabnme = nt.mabn AND tt.mabame = nt.maba ";
                sSQL += "       LEFT JOIN CURRENT.dmbenhnhan bn ON tt.mabnme = bn.mabn ";
                // dmthongtingcs is matched on mabn alone. Several rows for one mabn would repeat
                // each ttcon row.
                sSQL += "       LEFT JOIN CURRENT.dmthongtingcs cs ON tt.mabnme = cs.mabn ";
                sSQL += "       LEFT JOIN CURRENT.dmnhanvien dd ON tt.nguoidd = dd.manv ";
                // nguoi_ghi_phieu comes from the staff row whose taikhoan equals tt.taikhoan,
                // while nguoi_do_de matches tt.nguoidd to manv.
                sSQL += "       LEFT JOIN CURRENT.dmnhanvien gp ON tt.taikhoan = gp.taikhoan ";
                sSQL += "       LEFT JOIN current.dmquocgia qg ON bn.maqg = qg.maqg ";
                sSQL += "       LEFT JOIN current.dmdantoc dtoc ON bn.madt = dtoc.madt ";
                sSQL += "       LEFT JOIN (SELECT x.maxa, ";
                sSQL += "                         x.tenxa, ";
                sSQL += "                         x.ma_lienthong AS xa_lienthong, ";
                sSQL += "                         x.ma_medisoft  AS xa_medisoft, ";
                sSQL += "                         x.mahuyen, ";
                sSQL += "                         h.tenhuyen, ";
                sSQL += "                         h.ma_lienthong AS hu_lienthong, ";
                sSQL += "                         h.matinh, ";
                sSQL += "                         t.tentinh, ";
                sSQL += "                         t.ma_lienthong AS ti_lienthong ";
                sSQL += "                  FROM   CURRENT.dmxa x ";
                sSQL += "                         INNER JOIN CURRENT.dmhuyen h ";
                sSQL += "                                 ON x.mahuyen = h.mahuyen ";
                sSQL += "                         INNER JOIN CURRENT.dmtinh t ";
                sSQL += "                                 ON h.matinh = t.matinh) AS xa ";
                sSQL += "              ON bn.maxa = xa.maxa ";
                // bnnoitru is joined only on mabn and maba. The namvien and ravien tests then act
                // as an inner join, because a missing stay gives 0 through COALESCE and fails.
                sSQL += "WHERE  tt.mabnme = '" + sqlText(mabn) + "' ";
                sSQL += "       AND tt.mabame = '" + sqlText(maba) + "' ";
                sSQL += "       AND tt.makbme = '" + sqlText(makb) + "' ";
                sSQL += "       AND COALESCE(tt.xoa, 0) = 0 ";
                sSQL += "       AND COALESCE(nt.namvien,0) = 1 ";
                sSQL += "       AND COALESCE(nt.ravien,0) > 0 ";

                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable getBang10(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the non-deleted nghiom rows of a stay with stay fields from bnnoitru and the
        /// signing doctor from dmnhanvien through no.manv. The bnnoitru stay must have namvien 1
        /// and a positive ravien. so_ct is sophieu, and ngay_ct is the leave end date denngay.
        /// </summary>
        public DataTable getBang11(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                sSQL += "SELECT nt.mabvkb || '_' || nt.thangkt || '_' || nt.namkt || '_' || nt.mabn || '_' || nt.maba AS ma_lk, ";
                sSQL += "       no.sophieu                                       AS so_ct, ";
                sSQL += "       no.sophieu ";
                sSQL += "       || '-' ";
                sSQL += "       || nt.mabvkb ";
                // so_seri joins sophieu, mabvkb and the suffix -GCN with hyphens; for example, 15
                // and H give 15-H-GCN. so_kcb is makb followed by /KCB.
                sSQL += "       || '-GCN'                                        AS so_seri, ";
                sSQL += "       nt.makb ";
                sSQL += "       || '/KCB'                                        AS so_kcb, ";
                sSQL += "       no.noict                                         AS don_vi, ";
                // The emptiness test reads no.mathe, while the ten characters starting at the
                // sixth are cut from nt.mathe.
                sSQL += "       CASE WHEN no.mathe = '' THEN '0' ELSE SUBSTRING(nt.mathe,6,10) END AS ma_bhxh, ";
                sSQL += "       no.mathe                                         AS ma_the_bhyt, ";
                sSQL += "       nt.kqcdoanxml                                    AS chan_doan_rv, ";
                sSQL += "       pp.diengiai                                      AS pp_dieutri, ";
                sSQL += "       0                                                AS ma_dinh_chi_thai, ";
                sSQL += "       ''                                               AS nguyennhan_dinhchi, ";
                sSQL += "       0                                                AS tuoi_thai, ";
                sSQL += "       no.songay                                        AS so_ngay_nghi, ";
                sSQL += "       Cast(To_char(no.tungay, 'YYYYMMDD') AS VARCHAR)  AS tu_ngay, ";
                sSQL += "       Cast(To_char(no.denngay, 'YYYYMMDD') AS VARCHAR) AS den_ngay, ";
                sSQL += "       no.hotencha                                      AS ho_ten_cha, ";
                sSQL += "       no.hotenme                                       AS ho_ten_me, ";
                // ma_ttdv here is '0' only when the system row is missing or its giatri is null.
                // An empty giatri stays '', unlike in getBang7 and getBang8.
                sSQL += "       COALESCE((SELECT giatri FROM current.system WHERE lower(tents) = 'ma_ttdv'),'0')  AS ma_ttdv, ";
                sSQL += "       nv.macc_hanhnghe_cv2348                          AS ma_bs, ";
                sSQL += "       Cast(To_char(no.denngay, 'YYYYMMDD') AS VARCHAR) AS ngay_ct, ";
                // ma_the_tam is the stay's mathe when thetam is 1, and '' otherwise, including
                // when thetam is null.
                sSQL += "       CASE WHEN nt.thetam = 1 THEN nt.mathe ELSE '' END as ma_the_tam, ";
                sSQL += "       0 as mau_so, ";
                sSQL += "       nt.mabn, ";
                sSQL += "       nt.maba, ";
                sSQL += "       nt.makb ";
                // nghiom drives this query, so a stay without nghiom rows returns no rows.
                sSQL += "FROM   CURRENT.nghiom no ";
                sSQL += "       LEFT JOIN CURRENT.bnnoitru nt ";
                sSQL += "              ON no.mabn = nt.mabn ";
                sSQL += "                 AND no.maba = nt.maba ";
                sSQL += "                 AND no.makb = nt.makb ";
                sSQL += "       LEFT JOIN CURRENT.dmbenhnhan bn ";
                sSQL += "              ON no.mabn = bn.mabn ";
                sSQL += "       LEFT JOIN CURRENT.dmppdt pp ";
                sSQL += "              ON nt.mappdt = pp.mappdt ";
                sSQL += "       LEFT JOIN CURRENT.dmnhanvien nv ";
                sSQL += "              ON no.manv = nv.manv ";
                sSQL += "WHERE  no.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "       AND no.maba = '" + sqlText(maba) + "' ";
                sSQL += "       AND no.makb = '" + sqlText(makb) + "' ";
                sSQL += "       AND COALESCE(no.xoa, 0) = 0 ";
                // These COALESCE tests also drop nghiom rows whose bnnoitru stay is missing,
                // because a missing stay counts as 0.
                sSQL += "       AND COALESCE(nt.namvien,0) = 1 ";
                sSQL += "       AND COALESCE(nt.ravien,0) > 0 ";
                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Returns the psgiamdinhykhoa records of a stay with patient identity, dmnghe name and
        /// lienthong residence codes. The INNER JOIN to bnnoitru on all three keys drops a record
        /// whose stay is missing. No namvien, ravien or xoa filter applies here, unlike the other
        /// getBang queries.
        /// </summary>
        public DataTable getBang12(string mabn, string maba, string makb)
        {
            DataTable dt = new DataTable();
            string sSQL = "";
            try
            {
                sSQL = "";
                // The first columns are copied straight from psgiamdinhykhoa. Only the date fields
                // are reformatted, as yyyymmdd text.
                sSQL += " SELECT gd.nguoi_chu_tri, ";
                sSQL += "       gd.chuc_vu, ";
                sSQL += "       Cast(To_char(gd.ngay_hop, 'yyyymmdd') AS VARCHAR)      AS ngay_hop, ";
                sSQL += "       bn.holot ";
                sSQL += "       || ' ' ";
                sSQL += "       || bn.ten                                              AS ho_ten, ";
                sSQL += "       Cast(To_char(bn.ngaysinh, 'yyyymmdd') AS VARCHAR)      AS ngay_sinh, ";
                sSQL += "       CASE ";
                sSQL += "         WHEN bn.cmnd = '' THEN '0' ";
                sSQL += "         ELSE bn.cmnd ";
                sSQL += "       END                                                    AS so_cccd, ";
                sSQL += "       Cast(To_char(bn.ngaycap, 'yyyymmdd') AS VARCHAR)       AS ngay_cap_cccd, ";
                sSQL += "       bn.noicap                                              AS noi_cap_cccd, ";
                sSQL += "       bn.diachi                                              AS dia_chi, ";
                sSQL += "       xa.ti_lienthong                                        AS matinh_cu_tru, ";
                sSQL += "       xa.hu_lienthong                                        AS mahuyen_cu_tru, ";
                sSQL += "       xa.xa_lienthong                                        AS maxa_cu_tru, ";
                // ma_bhxh is ten characters of nt.mathe starting at the sixth, or '0' when mathe
                // is empty.
                sSQL += "       CASE ";
                sSQL += "         WHEN nt.mathe = '' THEN '0' ";
                sSQL += "         ELSE Substring(nt.mathe, 6, 10) ";
                sSQL += "       END                                                    AS ma_bhxh, ";
                sSQL += "       nt.mathe                                               AS ma_the_bhyt, ";
                sSQL += "       nn.tennghe                                             AS nghe_nghiep, ";
                sSQL += "       bn.dienthoai                                           AS dien_thoai, ";
                sSQL += "       gd.ma_doi_tuong, ";
                sSQL += "       gd.kham_giam_dinh, ";
                sSQL += "       gd.so_bien_ban, ";
                sSQL += "       gd.tyle_ttct_cu, ";
                sSQL += "       gd.dang_huong_che_do, ";
                sSQL += "       Cast(To_char(gd.ngay_chung_tu, 'yyyymmdd') AS VARCHAR) AS ngay_chung_tu, ";
                sSQL += "       gd.so_giay_gioi_thieu, ";
                sSQL += "       Cast(To_char(gd.ngay_de_nghi, 'yyyymmdd') AS VARCHAR)  AS ngay_de_nghi, ";
                sSQL += "       gd.ma_donvi, ";
                sSQL += "       gd.gioi_thieu_cua, ";
                sSQL += "       gd.ket_qua_kham, ";
                sSQL += "       gd.so_van_ban_can_cu, ";
                sSQL += "       gd.tyle_ttct_cu, ";
                sSQL += "       gd.tyle_ttct_moi, ";
                sSQL += "       gd.tong_tyle_ttct, ";
                sSQL += "       gd.dang_khuyettat, ";
                sSQL += "       gd.muc_do_khuyettat, ";
                sSQL += "       gd.de_nghi, ";
                sSQL += "       gd.duoc_xacdinh, ";
                sSQL += "       ''                                                     AS du_phong, ";
                sSQL += "       nt.mabvkb ";
                sSQL += "       || '_' ";
                sSQL += "       || nt.thangkt ";
                sSQL += "       || '_' ";
                sSQL += "       || nt.namkt ";
                sSQL += "       || '_' ";
                sSQL += "       || nt.mabn ";
                sSQL += "       || '_' ";
                sSQL += "       || nt.maba                                             AS ma_lk, ";
                sSQL += "       nt.mabn, ";
                sSQL += "       nt.makb ";
                sSQL += "FROM   CURRENT.psgiamdinhykhoa gd ";
                sSQL += "       INNER JOIN CURRENT.bnnoitru nt ";
                sSQL += "               ON gd.mabn = nt.mabn ";
                sSQL += "                  AND gd.maba = nt.maba ";
                sSQL += "                  AND gd.makb = nt.makb ";
                sSQL += "       LEFT JOIN CURRENT.dmbenhnhan bn ";
                sSQL += "              ON gd.mabn = bn.mabn ";
                sSQL += "       LEFT JOIN CURRENT.dmnghe nn ";
                sSQL += "              ON bn.manghe = nn.manghe ";
                // This xa subquery returns the ma_lienthong codes of dmxa, dmhuyen and dmtinh,
                // matched on the full bn.maxa, the same way as in getBang9.
                sSQL += "       LEFT JOIN (SELECT x.maxa, x.ma_lienthong xa_lienthong, x.tenxa, x.mahuyen, h.tenhuyen, h.ma_lienthong hu_lienthong, h.matinh, t.tentinh, t.ma_lienthong ti_lienthong";
                sSQL += "                  FROM   CURRENT.dmxa x ";
                sSQL += "                         INNER JOIN CURRENT.dmhuyen h ";
                sSQL += "                                 ON x.mahuyen = h.mahuyen ";
                sSQL += "                         INNER JOIN CURRENT.dmtinh t ";
                sSQL += "                                 ON h.matinh = t.matinh) AS xa ";
                sSQL += "              ON bn.maxa = xa.maxa ";
                sSQL += "WHERE  gd.mabn = '" + sqlText(mabn) + "' ";
                sSQL += "       AND gd.maba = '" + sqlText(maba) + "' ";
                sSQL += "       AND gd.makb = '" + sqlText(makb) + "' ";
                // Done SQL COMMAND
                sSQL = sSQL ?? "";
                dt = getTable(sSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        #region check ton tai
        /// <summary>
        /// Returns whether tableName holds any row whose ma_lk equals the argument. EXISTS always
        /// yields exactly one boolean, so ExecuteScalar never returns null here. The command runs
        /// on Conn, which must already be open.
        /// </summary>
        private bool checkExist(string ma_lk, string tableName)
        {
            string sSQL = "";
            bool result = false;
            try
            {
                sSQL = "";
                sSQL += " SELECT EXISTS( ";
                // tableName is pasted into the SQL text unescaped, so callers must pass a table
                // name written in code, never user input.
                sSQL += " SELECT ma_lk FROM " + tableName;
                sSQL += " WHERE ma_lk = :ma_lk ";
                sSQL += " ) ";
                NpgsqlCommand cmd = new NpgsqlCommand(sSQL, Conn);
                // ma_lk is sent as a bound Npgsql parameter for the :ma_lk placeholder, so it
                // needs no quoting or sqlText.
                cmd.Parameters.AddWithValue("ma_lk", ma_lk);
                result = Convert.ToBoolean(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
        #endregion

        #region insert
        /// <summary>
        /// Runs bang1Insert inside a transaction of its own on Conn. The transaction is stored in
        /// trans and also passed in, committed when bang1Insert returns normally, and rolled back
        /// when it throws, after which the exception goes on to the caller. Calling several
        /// insertBangN methods in turn gives separate commits, so a later failure leaves earlier
        /// tables written.
        /// </summary>
        public void insertBang1(string mabn, string maba, string makb, DataTable data)
        {
            // BeginTransaction needs Conn to be open. Npgsql also refuses a second transaction
            // while another is still open on the same connection.
            trans = Conn.BeginTransaction();
            try
            {
                bang1Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow so the connection can start its next
                // transaction. If Rollback itself throws, that exception replaces the original
                // one.
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Same commit-or-rollback pattern as insertBang1, wrapped around bang2Insert.
        /// </summary>
        public void insertBang2(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang2Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern around bang3Insert, which receives the data table as given.
        /// </summary>
        public void insertBang3(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang3Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern around bang4Insert; the transaction object is shared through trans and the
        /// ptrans argument.
        /// </summary>
        public void insertBang4(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang4Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern around bang5Insert, committed independently of the other tables.
        /// </summary>
        public void insertBang5(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang5Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        public void insertBang6(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang6Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern around bang7Insert.
        /// </summary>
        public void insertBang7(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang7Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern around bang8Insert.
        /// </summary>
        public void insertBang8(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang8Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern around bang9Insert.
        /// </summary>
        public void insertBang9(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang9Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        public void insertBang10(string mabn, string maba, string makb, DataTable data)
        {

        }
        /// <summary>
        /// Same pattern around bang11Insert.
        /// </summary>
        public void insertBang11(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang11Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        /// <summary>
        /// Same pattern around bang12Insert; a failure there rolls back only what bang12Insert
        /// wrote.
        /// </summary>
        public void insertBang12(string mabn, string maba, string makb, DataTable data)
        {
            trans = Conn.BeginTransaction();
            try
            {
                bang12Insert(mabn, maba, makb, data, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }
        }
        #endregion
        #region updateTrangthai
        private void bang6Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans)
        {
            try
            {
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void bang10Insert(string mabn, string maba, string makb, DataTable data, NpgsqlTransaction ptrans)
        {
            try
            {
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
  #endregion functions
}
