/*
 * Builds PostgreSQL queries over the current schema and returns either a DataTable or the
 * Hashtable produced by the inherited getOneRow. getDSToaThuoc is the only query that binds
 * parameters; every other method splices its string arguments in after escapeSql doubles their
 * single quotes, and splices integers in with ToString. The JSON methods have PostgreSQL do all
 * the nesting (json_build_object, array_agg, row_to_json), so the caller gets a single ketqua or
 * toa_thuoc column. Callers reach one shared object through Instance, and it takes its connection
 * from the Adapters it owns.
 */
using System;
using System.Collections;
using System.Data;
using Npgsql;
using System.Data.Common;
using LORDELIX.Common;

namespace LORDELIX.Classes
{
    /// <summary>
    /// Holds no per-call state: each method builds its SQL in a local string, and the only instance
    /// data is the Adapters object and the Conn taken from it at construction.
    /// </summary>
    public class xToaThuoc : Functions
    {
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static xToaThuoc instance;

        /// <summary>
        /// Lazy accessor: the first read builds a xToaThuoc and stores it, and every later read
        /// returns that same object and connection. The constructor is public too, so code that
        /// calls new xToaThuoc() directly gets a separate object with its own Adapters.
        /// </summary>
        public static xToaThuoc Instance
        {
            // The null check and the assignment are two separate steps with no lock around them,
            // so the object is created on whichever read first finds the field null.
            get { if (instance == null) instance = new xToaThuoc(); return instance; }
            private set { instance = value; }
        }
        /// <summary>
        /// The field initializer runs before the constructor body, so dhadapters already exists
        /// when the constructor reads its Conn.
        /// </summary>
        Adapters dhadapters = new Adapters();
        /// <summary>
        /// Copies the connection of this instance's own Adapters into Conn, a member not declared
        /// in this class; getDSToaThuoc passes that Conn to its NpgsqlCommand.
        /// </summary>
        public xToaThuoc()
        {
            Conn = dhadapters.Conn;
        }

        /// <summary>
        /// Prepares a value for placement between single quotes in SQL text by doubling every
        /// single quote; a null argument becomes the empty string, so the query then compares
        /// against ''.
        /// </summary>
        private static string escapeSql(string value)
        {
            // Example: the input ab'c becomes ab''c, which PostgreSQL reads back as ab'c inside a
            // quoted literal. Only single quotes are changed.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Lists one row per matching current.chungtu entry for the calendar day of ngayhd and the
        /// given noitru value, sorted by makh. Unlike the other queries here, both values are bound
        /// as Npgsql parameters rather than spliced into the text. An empty table comes back when
        /// nothing matches.
        /// </summary>
        public DataTable getDSToaThuoc(DateTime ngayhd, int noitru)
        {
            DataTable dt = new DataTable();
            string sql = "";

            sql = "";
            // In PostgreSQL, || with a NULL operand yields NULL, so hoten is NULL whenever holot
            // or ten is NULL, or whenever the LEFT JOIN to dmbenhnhan finds no row.
            sql += " SELECT ct.mabn, ct.makh as maba, dk.makb, bn.holot || ' ' || bn.ten as hoten, dk.tuoi, ct.ngayhd,  ";
            // ct.manv is returned under the alias mabs, and tenbs is built from dmnhanvien in the
            // same way as hoten, so it is NULL when either name part is missing.
            sql += "   ct.sohd, ct.manv as mabs, nv.holot || ' ' || nv.ten as tenbs, ";
            // taikhoan and matkhau are constant text columns, identical on every row. chandoan
            // follows the same NULL rule as hoten.
            sql += "   ct.maicd, ct.kqcdoan || ' ' || ct.kqcdoanp as chandoan, 'YOUR_ACCOUNT' as taikhoan, 'YOUR_PASSWORD' as matkhau ";
            sql += " FROM current.chungtu ct ";
            // The psdangky match uses two columns, and chungtu.makh is compared with
            // psdangky.makb. Because this is a LEFT JOIN, a chungtu row with no registration row
            // still appears, with makb and tuoi NULL. If several psdangky rows match, the chungtu
            // row is repeated once for each.
            sql += "   LEFT JOIN current.psdangky dk ON ct.mabn = dk.mabn AND ct.makh = dk.makb ";
            sql += "   LEFT JOIN current.dmbenhnhan bn ON ct.mabn = bn.mabn ";
            sql += "   LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv ";
            // COALESCE treats a NULL xoa as 0, so rows that have never had xoa set are kept and
            // only rows with a nonzero xoa are dropped.
            sql += " WHERE COALESCE(ct.xoa,0) = 0 ";
            // A NULL noitru also counts as 0, so a call with noitru = 0 picks up both NULL and 0
            // rows, while noitru = 1 matches only rows stored as 1.
            sql += "   AND COALESCE(ct.noitru,0) = :noitru ";
            // loaixn must equal exactly 'xbb'. A NULL loaixn becomes '' and is excluded.
            sql += "   AND COALESCE(ct.loaixn,'') = 'xbb' ";
            // Both sides are cast to date, so the time of day is ignored on both: any ngayhd
            // timestamp on the same calendar day as the argument matches.
            sql += "   AND ct.ngayhd::date = :ngayhd::date ";
            // Rows sharing a makh come back in no defined order relative to each other.
            sql += " ORDER BY ct.makh ";

            // The command runs on the inherited Conn that the constructor took from dhadapters.
            NpgsqlCommand mycmd = new NpgsqlCommand(sql, Conn);
            NpgsqlDataAdapter mydataadapter = new NpgsqlDataAdapter();

            // The names keep the colon prefix used in the SQL text. Npgsql matches them against
            // the :ngayhd and :noitru placeholders and infers the parameter types from the
            // DateTime and int values.
            mycmd.Parameters.AddWithValue(":ngayhd", ngayhd);
            mycmd.Parameters.AddWithValue(":noitru", noitru);

            mydataadapter.SelectCommand = mycmd;
            // A data adapter opens a closed connection for the duration of Fill and then closes it
            // again. A connection that was already open is left open.
            mydataadapter.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Builds one SQL statement that returns a single JSON object, toa_thuoc, for the chungtu
        /// rows whose sohd equals the argument and that pass the same xoa, noitru and loaixn
        /// filters as getDSToaThuoc. madd_bv and madd_bs are not looked up; they are copied as
        /// literals into the first two keys. The SQL runs through getOneRow.
        /// </summary>
        public Hashtable getToaThuoc(string sohd, int noitru, string madd_bv, string madd_bs)
        {
            string sql = "";
            try
            {
                sql = "";
                // row_to_json turns each row of the final subquery into one object whose keys are
                // the selected column names, in the listed order.
                sql += " SELECT row_to_json(final) as toa_thuoc ";
                sql += " FROM ( ";
                // This column list decides which keys appear in the JSON and in what order.
                // Columns that t1 computes but that are not listed here, such as can_nang and
                // ma_so_the_bao_hiem_y_te, never reach the output.
                sql += " SELECT t1.ma_dinh_danh_co_so_kham_chua_benh, ";
                sql += "        t1.ma_dinh_danh_bac_si, ";
                sql += "        t1.loai_don_thuoc, ";
                sql += "        t1.so_dien_thoai, ";
                sql += "        t1.ma_don_thuoc, ";
                sql += "        t1.ten_benh_nhan, ";
                sql += "        t1.tuoi_benh_nhan, ";
                sql += "        t1.gioi_tinh, ";
                sql += "        t1.thong_tin_nguoi_giam_ho, ";
                sql += "        t1.dia_chi, ";
                // chuan_doan comes from t2, a JSON array, and not from t1's text column of the
                // same name, so the key holds an array of kqcdoan values.
                sql += "        t2.chuan_doan, ";
                sql += "        t1.luu_y, ";
                sql += "        t1.hinh_thuc_dieu_tri, ";
                sql += "        t1.dot_dieu_tri, ";
                // thong_tin_don_thuoc is the JSON array built in t3, with one element for each row
                // of that subquery.
                sql += "        t3.thong_tin_don_thuoc, ";
                sql += "        t1.loi_dan ";
                sql += " FROM ( ";
                // The two argument strings are embedded as quoted literals after escapeSql, so
                // every t1 row carries them unchanged.
                sql += "      SELECT '" + escapeSql(madd_bv) + "' ma_dinh_danh_co_so_kham_chua_benh, ";
                sql += "            '" + escapeSql(madd_bs) + "' ma_dinh_danh_bac_si, ";
                // loai_don_thuoc is the constant 'c' and so_dien_thoai is always the empty string.
                sql += "            'c' loai_don_thuoc, '' as so_dien_thoai,  ";
                // substr with a start of 0 and a length of 15 in PostgreSQL covers positions 0 to
                // 14, and position 0 holds no character, so the result is the first 14 hex
                // characters of the md5, upper-cased. random() is evaluated again on every run, so
                // the same sohd yields a different ma_don_thuoc each time.
                sql += "            upper(substr(md5(random()::text), 0, 15)) as ma_don_thuoc, ";
                // The name is a fixed prefix concatenated with bn.ten, so it becomes NULL when ten
                // is NULL or when no dmbenhnhan row matched.
                sql += "            'BN CT demo ' || bn.ten as ten_benh_nhan, ";
                sql += "            dk.tuoi as tuoi_benh_nhan, ";
                // Any nonzero gioitinh gives 'Nam'. A value of 0 falls through to ELSE, and so
                // does a NULL, because NULL <> 0 is not true. The ELSE literal carries a trailing
                // space.
                sql += "            0 as can_nang, CASE WHEN bn.gioitinh <> 0 THEN 'Nam' ELSE 'Nữ ' END as gioi_tinh, ";
                sql += "            '' ma_so_the_bao_hiem_y_te, '' thong_tin_nguoi_giam_ho, ";
                // dia_chi is a constant literal, not a patient column.
                sql += "            'Cần thơ demo' as dia_chi, ct.kqcdoan || ' ' || ct.kqcdoanp as chuan_doan, ";
                sql += "            '' luu_y, 'ngoaitru' hinh_thuc_dieu_tri, ";
                sql += "            '' dot_dieu_tri, ";
                // ct.ghichu is passed through as loi_dan, and a NULL stays NULL in the JSON.
                sql += "            ct.ghichu as loi_dan ";
                sql += "      FROM current.chungtu ct ";
                // These joins match those in getDSToaThuoc, so a chungtu row with several matching
                // psdangky rows yields several t1 rows.
                sql += "            LEFT JOIN current.psdangky dk ON ct.mabn = dk.mabn AND ct.makh = dk.makb ";
                sql += "         LEFT JOIN current.dmbenhnhan bn ON ct.mabn = bn.mabn ";
                sql += "         LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv ";
                sql += "      WHERE COALESCE(ct.xoa, 0) = 0 ";
                // noitru is spliced in as an integer via ToString, for example 1 becomes = 1. The
                // same filter is repeated in t2 and t3, so all three subqueries see the same
                // chungtu rows.
                sql += "         AND COALESCE(ct.noitru, 0) = " + noitru.ToString();
                sql += "         AND COALESCE(ct.loaixn, '') = 'xbb' ";
                // The escaped sohd is compared for exact equality.
                sql += "         AND ct.sohd = '" + escapeSql(sohd) + "' ";
                // t1, t2 and t3 are joined with commas, which forms a cross join. t2 and t3 are
                // aggregates with no GROUP BY, so each always yields exactly one row, and the
                // result has as many rows as t1. When no chungtu row matches, t1 is empty and the
                // whole query returns no row.
                sql += "      ) as t1, ";
                sql += "      ( ";
                // array_agg over zero rows gives NULL, so chuan_doan is NULL rather than an empty
                // array when nothing matches. If there is one match, the array holds a single
                // kqcdoan.
                sql += "      SELECT array_to_json(array_agg(ct.kqcdoan)) as chuan_doan ";
                sql += "      FROM current.chungtu ct ";
                sql += "         LEFT JOIN current.dmbenhnhan bn ON ct.mabn = bn.mabn ";
                sql += "         LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv ";
                sql += "      WHERE COALESCE(ct.xoa, 0) = 0 ";
                sql += "         AND COALESCE(ct.noitru, 0) = " + noitru.ToString();
                sql += "         AND COALESCE(ct.loaixn, '') = 'xbb' ";
                sql += "         AND ct.sohd = '" + escapeSql(sohd) + "' ";
                sql += "      ) as t2, ";
                // Each element is the whole inner row, converted to an object with the keys
                // biet_duoc, ten_thuoc, don_vi_tinh, so_luong and cach_dung.
                sql += "      (SELECT array_to_json(array_agg(thong_tin_don_thuoc)) as thong_tin_don_thuoc  ";
                sql += "        FROM( ";
                // biet_duoc is a constant literal on every element. ten_thuoc and don_vi_tinh come
                // from dmthuoc.
                sql += "             SELECT 'Tên thuốc demo' as biet_duoc, th.tenhc as ten_thuoc, th.dvt as don_vi_tinh, ";
                sql += "                    hd.soluong as so_luong, hd.cachuong as cach_dung ";
                sql += "             FROM current.chungtu ct ";
                // pshdxn rows are matched on both sohd and makh. Because of the LEFT JOIN, a
                // chungtu row with no pshdxn lines still contributes one element, and all of its
                // drug fields are NULL.
                sql += "                 LEFT JOIN current.pshdxn hd ON ct.sohd = hd.sohd AND ct.makh = hd.makh ";
                sql += "                 LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                sql += "             WHERE COALESCE(ct.xoa, 0) =  0 ";
                sql += "                 AND COALESCE(ct.noitru, 0) = " + noitru.ToString();
                sql += "                 AND COALESCE(ct.loaixn, '') = 'xbb' ";
                sql += "                 AND ct.sohd = '" + escapeSql(sohd) + "' ";
                sql += "            ) as thong_tin_don_thuoc ";
                sql += "     ) as t3 ";
                // The outer query wraps the three subqueries in final, so row_to_json(final) has a
                // fixed set of sixteen keys.
                sql += " ) as final ";




            }
            catch (Exception e)
            {
                // The try block only concatenates strings. The query itself runs later, in
                // getOneRow, outside the try, so database errors are not routed through this
                // catch.
                throw e;
            }
            // Whatever getOneRow returns for this SQL is handed back unchanged. The JSON sits in
            // the column named toa_thuoc.
            return getOneRow(sql);
        }

        /// <summary>
        /// Builds a single JSON document for one bnnoitru row selected by mabn and maba. It nests
        /// the row's qtdieutri entries, the pshdxn drug lines with noitru 1 and the chidinhcls
        /// orders with noitru 1 for that pair. The outermost select is an aggregate with no GROUP
        /// BY, so the query returns exactly one row; when no bnnoitru row matches, benhnhan is NULL
        /// in that row.
        /// </summary>
        public Hashtable getJsonNoi(string mabn, string maba)
        {
            string sql = "";
            try
            {
                sql = "";
                // The outermost object has the single key benhnhan, which holds a JSON array.
                sql += " SELECT row_to_json(benhnhan1) as ketqua";
                sql += " FROM(";
                // json_build_object sets the key names explicitly. For example, the key quatrinhdt
                // takes its value from the column quatrinh, while the other keys keep their column
                // names.
                sql += " SELECT array_to_json(array_agg(json_build_object('mabn',mabn, 'maba',maba,'makb',makb, ";
                sql += "   	                                          'hoten', hoten, 'ngaysinh',ngaysinh, ";
                sql += "                                                  'gioitinh',gioitinh, 'cmnd',cmnd, ";
                sql += "                                                  'diachi',diachi, 'maxa',maxa, ";
                sql += "                                                  'ngayvv',ngayvv, 'ngayrv',ngayrv, ";
                sql += "                                                  'maicd',maicd, 'kqcdoan',kqcdoan, ";
                sql += "                                                  'maicdp',maicdp, 'kqcdoanp',kqcdoanp, ";
                sql += "                                                  'quatrinhdt',quatrinh,'thuoc',thuoc, ";
                sql += "                                                  'cls', cls))) as benhnhan";
                sql += " FROM (";
                // tt is cross joined with qt, thuoc and cls. Each of those three is an aggregate
                // that returns one row, so the array has one element for each tt row, and each
                // element carries the same three nested arrays.
                sql += "       SELECT tt.mabn, tt.maba, tt.makb, tt.hoten, tt.ngaysinh, tt.gioitinh, tt.cmnd, ";
                sql += "              tt.diachi, tt.maxa, tt.ngayvv, tt.ngayrv, tt.maicd, tt.kqcdoan, ";
                sql += "              COALESCE(tt.maicdp,'') as maicdp, COALESCE(tt.kqcdoanp,'') as kqcdoanp,";
                sql += "              qt.quatrinh, thuoc.thuoc, cls.cls ";
                sql += "       FROM (";
                // Unquoted aliases such as Hoten and Ngaysinh are folded to lower case by
                // PostgreSQL, which is why the outer queries refer to them as tt.hoten and
                // tt.ngaysinh.
                sql += "             SELECT bn.Mabn, nt.maba, nt.makb, bn.holot || ' ' || bn.ten as Hoten, cast(to_char(bn.ngaysinh, 'dd/MM/yyyy') as varchar) as Ngaysinh, ";
                // A gioitinh of 0 or NULL gives 'Nữ' and 1 gives 'Nam'. Any other value, for
                // example 2, gives 'Chưa xác định'.
                sql += "                    CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'Nữ' WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'Nam' ELSE 'Chưa xác định' END as Gioitinh, ";
                sql += "                    COALESCE(bn.cmnd,'') as cmnd, bn.Diachi, bn.maxa, ";
                // to_char turns the dates into text before they reach the JSON. A NULL ngayrv
                // stays NULL.
                sql += "                    cast(to_char(nt.ngayvv, 'dd/MM/yyyy') as varchar) as ngayvv, cast(to_char(nt.ngayrv, 'dd/MM/yyyy') as varchar) as ngayrv, ";
                sql += "                    nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp ";
                sql += "             FROM current.dmbenhnhan bn, ";
                sql += "                  current.bnnoitru nt ";
                sql += "             WHERE COALESCE(bn.xoa,0) = 0 ";
                sql += "                   AND bn.mabn = nt.mabn ";
                sql += "                   AND nt.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                   AND nt.maba = '" + escapeSql(maba) + "' ";
                // Only rows with namvien equal to 1 and a ravien above 0 qualify. NULL counts as 0
                // in both columns, so such rows are left out.
                sql += "                   AND COALESCE(nt.namvien,0) = 1  ";
                sql += "                   AND COALESCE(nt.ravien,0) > 0 ";
                // The ORDER BY inside tt does not govern the order of the aggregated array.
                sql += "             ORDER BY bn.mabn DESC ) as tt, ";
                sql += "             ( ";
                // Each element of the quatrinh array is an object whose keys are the columns of
                // the inner select.
                sql += "              SELECT array_to_json(array_agg(quatrinh)) as quatrinh ";
                sql += "              FROM (";
                sql += "                   SELECT qt.iddienbien, qt.mach, qt.nhietdo, qt.huyetap, qt.cannang, qt.nhiptho, ";
                sql += "                          cast(to_char(qt.ngaygio, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ";
                // lydo is always the empty string in this branch. bacsi follows the NULL rule for
                // ||, so it is NULL when the employee name is missing or when dmnhanvien has no
                // match.
                sql += "                          qt.manv, nv.holot || ' ' || nv.ten as bacsi, qt.maicd, qt.kqcdoan, qt.maicdp, qt.kqcdoanp, '' lydo,";
                sql += "                          qt.dienbien, qt.chamsoc ";
                sql += "                   FROM current.qtdieutri qt ";
                sql += "                       LEFT JOIN current.dmnhanvien nv ON qt.manv = nv.manv ";
                sql += "                   WHERE qt.mabn = '" + escapeSql(mabn) + "' AND qt.maba = '" + escapeSql(maba) + "' ";
                // The rows are sorted by iddienbien inside the subquery that feeds array_agg.
                sql += "                   ORDER BY qt.iddienbien ";
                sql += "                  ) as quatrinh ";
                sql += "              ) as qt, ";
                sql += "             ( ";
                // thuoc collects pshdxn lines, and each element carries a formatted time, the
                // doctor and the diagnosis taken from the chungtu row that shares its sohd.
                sql += "              SELECT array_to_json(array_agg(thuoc)) as thuoc ";
                sql += "              FROM (";
                sql += "                SELECT hd.mahh, th.tenhh || '(' || th.tenhc || ')' as tenthuoc, th.dvt, ";
                // Lines whose loaixn is 'nkt' or 'ttt' are reported with the sign reversed, so a
                // stored soluong of 5 appears as -5. Every other loaixn, NULL included, keeps its
                // stored sign.
                sql += "                       CASE WHEN hd.loaixn IN ('nkt','ttt') THEN -hd.soluong ELSE hd.soluong END as soluong, ";
                sql += "                       hd.cachuong, ";
                sql += "                       cast(to_char(hd.giolap, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ct.manv, nv.holot || ' ' || nv.ten as bacsi, ";
                sql += "                       ct.maicd, ct.kqcdoan, ct.maicdp, ct.kqcdoanp,";
                sql += "                       hd.iddienbien ";
                sql += "                FROM current.pshdxn hd ";
                // chungtu is joined on sohd alone. If several chungtu rows share an sohd, each
                // pshdxn line repeats once for each of them.
                sql += "                      LEFT JOIN current.chungtu ct ON hd.sohd = ct.sohd ";
                sql += "                      LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                sql += "                      LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv ";
                sql += "                WHERE COALESCE(hd.xoa,0) = 0 ";
                sql += "                 AND hd.mabn = '" + escapeSql(mabn) + "' ";
                // The maba argument is compared with pshdxn.makh, so the drug lines are tied to
                // the record through makh.
                sql += "                 AND hd.makh = '" + escapeSql(maba) + "' ";
                sql += "                 AND COALESCE(hd.noitru,0) = 1 ";
                // Lines with an empty or NULL kyhieu are excluded.
                sql += "                 AND COALESCE(hd.kyhieu,'') != '' ";
                sql += "                ORDER BY hd.iddienbien, hd.sohd ";
                sql += "              ) as thuoc ";
                sql += "             ) as thuoc, ";
                sql += "             (";
                // cls gathers chidinhcls orders from six UNION branches. The branches are split on
                // the kho and maloai columns of dmcls, and each branch joins a different result
                // table for ketqua.
                sql += "               SELECT array_to_json(array_agg(cls)) as cls ";
                sql += "               FROM (";
                // The outer list picks 13 of the 15 union columns in a fixed order for the JSON.
                // maicdp, kqcdoanp and ketqua become '' instead of NULL.
                sql += "                    SELECT macls, tencls, dvt, soluong, ngaykcb, manv, bacsi, maicd,kqcdoan, ";
                sql += "                           COALESCE(maicdp,'') as maicdp, COALESCE(kqcdoanp,'') as kqcdoanp,";
                sql += "                           COALESCE(ketqua,'') as ketqua, trisobt";
                sql += "                    FROM (";
                sql += "                          SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                 cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                 ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                 ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                 xn.ketqua, dmls.trisobt ";
                // All six branches repeat the same xoa, noitru and positive soluong filters, which
                // differ only in their kho and maloai tests. A soluong that is NULL or 0 excludes
                // the order.
                sql += "                          FROM current.chidinhcls ls";
                sql += "                               LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                               LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                // The result row is matched on four columns, including the exact ngaykcb. If
                // several psmotaxn rows match, the order appears once for each ketqua.
                sql += "                               LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                // The WHERE tests on dmls.kho discard orders that have no dmcls match, because
                // NULL fails NOT IN, = and IN alike. In effect dmcls works as an inner join, and
                // such orders appear in no branch.
                sql += "                           	AND dmls.kho NOT IN ('HA','XN','CN') ";
                // UNION, unlike UNION ALL, removes rows that are equal in all 15 columns. Since
                // idchidinh is one of those columns, only identical repeats of the same order,
                // such as two equal ketqua matches, collapse into one.
                sql += "                         UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                xn.ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                              LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                              LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                        WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                  AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                  AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                  AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                  AND COALESCE(ls.soluong,0) > 0 ";
                // The second branch takes kho 'XN' whose maloai is not ST, TC or DOM. A NULL
                // maloai fails NOT IN, so such XN orders fall into none of the branches.
                sql += "                          	  AND dmls.kho = 'XN' ";
                sql += "                                  AND dmls.maloai NOT IN ('ST','TC','DOM') ";
                sql += "                         UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                xn.ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                             LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                // The third branch takes kho XN with maloai ST and reads its ketqua from
                // pssinhthiet.
                sql += "                              LEFT JOIN current.pssinhthiet xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                            AND dmls.kho = 'XN' AND dmls.maloai = 'ST'";
                sql += "                         UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                // UNION matches columns by position and takes its names from the first branch. In
                // this branch the fifteenth column, '' AS batthuong, therefore lands in trisobt,
                // and ketqua comes from ketluan_plaintext.
                sql += "                                xn.ketluan_plaintext as ketqua, '' as batthuong ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                              LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                              LEFT JOIN current.pskhamha xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                // The fourth branch takes kho HA or CN. Together with the other five branches, the
                // kho and maloai tests are disjoint, so each order qualifies for at most one
                // branch.
                sql += "                          	 AND dmls.kho IN ('HA','CN') ";
                sql += "                         UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                // The fifth branch, kho XN with maloai TC, joins pstebaotucung but always reports
                // an empty ketqua.
                sql += "                                '' as ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                              LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                              LEFT JOIN current.pstebaotucung xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho IN ('XN') AND dmls.maloai = 'TC' ";
                sql += "                        UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                // The sixth branch, kho XN with maloai DOM, joins psdom and reports an empty
                // ketqua as well.
                sql += "                                '' as ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                              LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                              LEFT JOIN current.psdom xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho IN ('XN') AND dmls.maloai = 'DOM' ";
                sql += "                  ) as ls";
                // The sort keys come from the inner ls rows, ordered by iddienbien and then
                // idchidinh, even though those two columns are not among the selected ones.
                sql += "                ORDER BY ls.iddienbien, ls.idchidinh ";
                sql += "                ) as cls ";
                sql += "             ) as cls ";
                sql += "     ) as bn";
                sql += " ) as benhnhan1";
            }
            catch (Exception e)
            {
                // This catch only wraps the string building. Errors raised while the query runs
                // come from getOneRow.
                throw e;
            }
            // The document is in the ketqua column of the row that getOneRow receives.
            return getOneRow(sql);
        }

        /// <summary>
        /// Builds the same nested record as getJsonNoi, with an added lydovv key and the top key
        /// renamed to benhan. It then serialises the whole record to text, encodes it as base64 and
        /// returns it as ba, next to plain patient columns. Unlike getJsonNoi, this query returns
        /// no row at all when no bnnoitru row matches, because t1 is then empty.
        /// </summary>
        public Hashtable getJsonBA(string mabn, string maba)
        {
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT row_to_json(emr) AS ketqua";
                // bnid joins mabn and maba with a hyphen, so mabn X1 with maba Y2 gives X1-Y2. The
                // emr object has the keys bnid, mabn, hoten, ngaysinh, gioitinh, cmnd, diachi,
                // maxa and ba.
                sql += " FROM (SELECT t1.mabn ||'-'|| t1.maba as bnid, t1.mabn, t1.hoten, t1.ngaysinh, t1.gioitinh, t1.cmnd, t1.diachi, t1.maxa, t3.ba ";
                sql += "        FROM (SELECT bn.Mabn, bn.holot || ' ' || bn.ten AS Hoten, cast(to_char(bn.ngaysinh, 'dd/MM/yyyy') AS varchar) AS Ngaysinh, ";
                sql += "              CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'Nữ' WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'Nam' ELSE 'Chưa xác định' END AS Gioitinh, ";
                sql += "              COALESCE(bn.cmnd,'') AS cmnd, bn.Diachi, bn.maxa, nt.maba ";
                sql += "              FROM current.dmbenhnhan bn, current.bnnoitru nt ";
                sql += "              WHERE COALESCE(bn.xoa,0) = 0 AND bn.mabn = nt.mabn ";
                // t1 uses the same bnnoitru filter as the nested tt below it, so the plain columns
                // and the encoded record describe the same row.
                sql += "                    AND nt.mabn = '" + escapeSql(mabn) + "' AND nt.maba = '" + escapeSql(maba) + "' ";
                sql += "                        AND COALESCE(nt.namvien,0) = 1 AND COALESCE(nt.ravien,0) > 0 ";
                sql += "              ORDER BY bn.mabn DESC ) AS t1, ";
                // PostgreSQL's base64 encode breaks its output into lines. The character class
                // built from the C# escapes holds a literal carriage return and line feed, and the
                // 'g' flag strips every one of them, leaving a single unbroken string.
                sql += "        (SELECT regexp_replace(ba, '[\r\n]','', 'g') AS ba ";
                // The JSON is cast to text and converted to UTF-8 bytes before encoding, so the
                // Vietnamese gender labels and any non-ASCII names survive as UTF-8 inside the
                // base64.
                sql += "         FROM (SELECT ENCODE(CONVERT_TO(ketqua::text, 'UTF-8'), 'base64') AS ba ";
                sql += "               FROM (SELECT row_to_json(benhnhan1) AS ketqua";
                // The key here is benhan, while getJsonNoi uses benhnhan. Whoever decodes ba must
                // read this key.
                sql += "                     FROM (SELECT array_to_json(array_agg(json_build_object('mabn',mabn, 'maba',maba,'makb',makb, ";
                sql += "                                 'hoten', hoten, 'ngaysinh',ngaysinh, ";
                sql += "                                 'gioitinh',gioitinh, 'cmnd',cmnd, ";
                sql += "                                 'diachi',diachi, 'maxa',maxa, ";
                sql += "                                 'ngayvv',ngayvv, 'ngayrv',ngayrv, ";
                sql += "                                 'maicd',maicd, 'kqcdoan',kqcdoan, ";
                sql += "                                 'maicdp',maicdp, 'kqcdoanp',kqcdoanp, ";
                // lydovv comes from bnnoitru.lydovv and is the only key this record has beyond
                // getJsonNoi's set.
                sql += "                                 'lydovv',lydovv, ";
                sql += "                                 'quatrinhdt',quatrinh,'thuoc',thuoc, ";
                sql += "                                 'cls', cls))) AS benhan ";
                sql += "                           FROM (SELECT tt.mabn, tt.maba, tt.makb, tt.hoten, tt.ngaysinh, tt.gioitinh, tt.cmnd, ";
                sql += "                                 tt.diachi, tt.maxa, tt.ngayvv, tt.ngayrv, tt.maicd, tt.kqcdoan, ";
                sql += "                                 COALESCE(tt.maicdp, '') AS maicdp, COALESCE(tt.kqcdoanp,'') AS kqcdoanp, tt.lydovv, ";
                sql += "                       qt.quatrinh, thuoc.thuoc, cls.cls ";
                sql += "                       FROM (SELECT bn.Mabn, nt.maba, nt.makb, bn.holot || ' ' || bn.ten AS Hoten, cast(to_char(bn.ngaysinh, 'dd/MM/yyyy') AS varchar) AS Ngaysinh, ";
                sql += "                            CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'Nữ' WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'Nam' ELSE 'Chưa xác định' END AS Gioitinh, ";
                sql += "                            COALESCE(bn.cmnd,'') AS cmnd, bn.Diachi, bn.maxa, ";
                sql += "                            cast(to_char(nt.ngayvv, 'dd/MM/yyyy') AS varchar) AS ngayvv, cast(to_char(nt.ngayrv, 'dd/MM/yyyy') AS varchar) AS ngayrv, ";
                sql += "                           nt.lydovv, nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp ";
                sql += "                       FROM current.dmbenhnhan bn, current.bnnoitru nt ";
                sql += "                       WHERE COALESCE(bn.xoa,0) = 0 AND bn.mabn = nt.mabn ";
                sql += "                             AND nt.mabn = '" + escapeSql(mabn) + "' AND nt.maba = '" + escapeSql(maba) + "' ";
                sql += "                                 AND COALESCE(nt.namvien,0) = 1 ";
                sql += "                                 AND COALESCE(nt.ravien,0) > 0 ";
                sql += "                       ORDER BY bn.mabn DESC ) AS tt, ";
                sql += "                       (SELECT array_to_json(array_agg(quatrinh)) AS quatrinh ";
                sql += "                       FROM (SELECT qt.iddienbien, qt.mach, qt.nhietdo, qt.huyetap, qt.cannang, qt.nhiptho, cast(to_char(qt.ngaygio, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb, ";
                sql += "                             qt.manv, nv.holot || ' ' || nv.ten AS bacsi, qt.maicd, qt.kqcdoan, qt.maicdp, qt.kqcdoanp, '' lydo, ";
                sql += "                             qt.dienbien, qt.chamsoc ";
                sql += "                       FROM current.qtdieutri qt LEFT JOIN current.dmnhanvien nv ON qt.manv = nv.manv ";
                sql += "                       WHERE qt.mabn = '" + escapeSql(mabn) + "' AND qt.maba = '" + escapeSql(maba) + "' ";
                sql += "                       ORDER BY qt.iddienbien ) AS quatrinh ) AS qt, ";
                sql += "                       (SELECT array_to_json(array_agg(thuoc)) AS thuoc ";
                sql += "                       FROM (SELECT hd.mahh, th.tenhh || '(' || th.tenhc || ')' AS tenthuoc, th.dvt, ";
                // The sign rule and the sohd-only chungtu join are the same as in getJsonNoi, so
                // repeated sohd values multiply drug lines in the same way.
                sql += "                             CASE WHEN hd.loaixn IN ('nkt','ttt') THEN -hd.soluong ELSE hd.soluong END AS soluong, hd.cachuong, cast(to_char(hd.giolap, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb,  ct.manv, nv.holot || ' ' || nv.ten AS bacsi, ";
                sql += "                             ct.maicd, ct.kqcdoan, ct.maicdp, ct.kqcdoanp,";
                sql += "                      hd.iddienbien ";
                sql += "                      FROM current.pshdxn hd ";
                sql += "                             LEFT JOIN current.chungtu ct ON hd.sohd = ct.sohd ";
                sql += "                             LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                sql += "                             LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv ";
                sql += "                       WHERE COALESCE(hd.xoa,0) = 0 ";
                sql += "                             AND hd.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                             AND hd.makh = '" + escapeSql(maba) + "' ";
                sql += "                             AND COALESCE(hd.noitru,0) = 1 ";
                sql += "                             AND COALESCE(hd.kyhieu,'') != '' ";
                sql += "                       ORDER BY hd.iddienbien, hd.sohd ) AS thuoc ";
                sql += "                     ) AS thuoc, ";
                sql += "                   (SELECT array_to_json(array_agg(cls)) AS cls ";
                sql += "                   FROM (SELECT macls, tencls, dvt, soluong, ngaykcb, manv, bacsi, maicd, kqcdoan, ";
                sql += "                         COALESCE(maicdp, '') AS maicdp, COALESCE(kqcdoanp,'') AS kqcdoanp, ";
                sql += "                         COALESCE(ketqua,'') AS ketqua, trisobt ";
                sql += "                         FROM (SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                               cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb,  ";
                sql += "                              ls.manv, nv.holot || ' ' || nv.ten AS bacsi,  ";
                sql += "                                    ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                              xn.ketqua, dmls.trisobt ";
                sql += "                       FROM current.chidinhcls ls ";
                sql += "                               LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                             LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                                LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                    WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                    AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                    AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                    AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                           AND COALESCE(ls.soluong,0) > 0 ";
                // The six cls branches repeat getJsonNoi's kho and maloai split exactly, including
                // the blank ketqua in the TC and DOM branches and the batthuong column landing in
                // trisobt.
                sql += "                                    AND dmls.kho NOT IN ('HA','XN','CN') ";
                sql += "                               UNION ";
                sql += "                               SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                               cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb,  ";
                sql += "                              ls.manv, nv.holot || ' ' || nv.ten AS bacsi,  ";
                sql += "                                    ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                              xn.ketqua, dmls.trisobt ";
                sql += "                       FROM current.chidinhcls ls ";
                sql += "                               LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                             LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                                LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                           AND dmls.kho = 'XN' ";
                sql += "                                   AND dmls.maloai NOT IN ('ST','TC','DOM') ";
                sql += "                         UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten AS bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                              xn.ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                               LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                             LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                                LEFT JOIN current.pssinhthiet xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                    AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho = 'XN' AND dmls.maloai = 'ST' ";
                sql += "                                UNION ";
                sql += "                                   SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten AS bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                xn.ketluan_plaintext AS ketqua, '' AS batthuong ";
                sql += "                     FROM current.chidinhcls ls ";
                sql += "                               LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                               LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                                LEFT JOIN current.pskhamha xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                           AND dmls.kho IN ('HA','CN') ";
                sql += "                                UNION ";
                sql += "                                 SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten AS bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                '' AS ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                               LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                               LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                                LEFT JOIN current.pstebaotucung xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho IN ('XN') AND dmls.maloai = 'TC' ";
                sql += "                                UNION ";
                sql += "                                SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten AS bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                '' AS ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                               LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                               LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                                LEFT JOIN current.psdom xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.maba = '" + escapeSql(maba) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 1 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho IN ('XN') AND dmls.maloai = 'DOM' ";
                sql += "                             ) AS ls ";
                sql += "                             ORDER BY ls.iddienbien, ls.idchidinh ";
                sql += "                      ) AS cls ";
                sql += "                    ) AS cls ";
                sql += "             ) AS bn";
                sql += "  ) AS benhnhan1";
                // These closing aliases end, in order, the row_to_json layer, the base64 layer and
                // the newline-stripping layer that together make t3. t1 and t3 are cross joined,
                // so there is one emr row for each t1 row.
                sql += " ) AS bn ) AS t2 ) AS t3 ) AS emr";

            }
            catch (Exception e)
            {
                throw e;
            }
            // ba in the returned ketqua object holds the base64 text rather than nested JSON.
            return getOneRow(sql);
        }

        /// <summary>
        /// Builds the getJsonNoi document shape from psdangky instead of bnnoitru, for one mabn and
        /// makb pair whose maba is empty or NULL. The quatrinh entries come from khambenh, and the
        /// drug and order filters use noitru 0 with makb. Like getJsonNoi, it returns one row even
        /// when nothing matches, with benhnhan NULL.
        /// </summary>
        public Hashtable getJsonNgoai(string mabn, string makb)
        {
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT row_to_json(benhnhan1) as ketqua";
                sql += " FROM(";
                sql += " SELECT array_to_json(array_agg(json_build_object('mabn',mabn, 'maba',maba,'makb',makb, ";
                sql += "   	                                          'hoten', hoten, 'ngaysinh',ngaysinh, ";
                sql += "                                                  'gioitinh',gioitinh, 'cmnd',cmnd, ";
                sql += "                                                  'diachi',diachi, 'maxa',maxa, ";
                sql += "                                                  'ngayvv',ngayvv, 'ngayrv',ngayrv, ";
                sql += "                                                  'maicd',maicd, 'kqcdoan',kqcdoan, ";
                sql += "                                                  'maicdp',maicdp, 'kqcdoanp',kqcdoanp, ";
                sql += "                                                  'quatrinhdt',quatrinh,'thuoc',thuoc, ";
                sql += "                                                  'cls', cls))) as benhnhan";
                sql += " FROM (";
                sql += "       SELECT tt.mabn, tt.maba, tt.makb, tt.hoten, tt.ngaysinh, tt.gioitinh, tt.cmnd, ";
                sql += "              tt.diachi, tt.maxa, tt.ngayvv, tt.ngayrv, tt.maicd, tt.kqcdoan, ";
                sql += "              COALESCE(tt.maicdp,'') as maicdp, COALESCE(tt.kqcdoanp,'') as kqcdoanp,";
                // The keys and the nesting match getJsonNoi, so a consumer can read both documents
                // with the same field names.
                sql += "              COALESCE(qt.quatrinh,null) as quatrinh, COALESCE(thuoc.thuoc,null) as thuoc, COALESCE(cls.cls,null) as cls ";
                sql += "       FROM (";
                // The filter below allows only an empty or NULL maba, so the maba value in the
                // output is always ''.
                sql += "             SELECT bn.Mabn, COALESCE(dk.maba,'') as maba, dk.makb, bn.holot || ' ' || bn.ten as Hoten, cast(to_char(bn.ngaysinh, 'dd/MM/yyyy') as varchar) as Ngaysinh, ";
                sql += "                    CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'Nữ' WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'Nam' ELSE 'Chưa xác định' END as Gioitinh, ";
                sql += "                    COALESCE(bn.cmnd,'') as cmnd, bn.Diachi, bn.maxa, ";
                // ngayvv and ngayrv are both formatted from the same ngaydk, so the two keys
                // always carry the same date.
                sql += "                    cast(to_char(dk.ngaydk, 'dd/MM/yyyy') as varchar) as ngayvv, cast(to_char(dk.ngaydk, 'dd/MM/yyyy') as varchar) as ngayrv, ";
                // lydovv is computed here but is not one of the json_build_object keys, so it
                // never appears in the output. maicdp and kqcdoanp are always ''.
                sql += "                    '' as lydovv, dk.maicd, dk.kqcdoan, '' as maicdp, '' as kqcdoanp ";
                sql += "             FROM current.dmbenhnhan bn, current.psdangky dk ";
                sql += "             WHERE COALESCE(bn.xoa,0) = 0 ";
                sql += "                   AND bn.mabn = dk.mabn ";
                sql += "                   AND dk.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                   AND dk.makb = '" + escapeSql(makb) + "' ";
                // Registrations that have a nonempty maba are excluded, so records handled by
                // getJsonNoi and getJsonBA do not appear here.
                sql += "                   AND COALESCE(dk.maba,'') = '' ";
                sql += "             ORDER BY bn.mabn DESC) as tt, ";
                sql += "             (";
                sql += "              SELECT array_to_json(array_agg(quatrinh)) as quatrinh ";
                sql += "              FROM (";
                // iddienbien, dienbien and chamsoc are emitted as empty strings, so these objects
                // have the same keys as the inpatient entries. NULL vital-sign numbers become 0,
                // while huyetap can stay NULL.
                sql += "                   SELECT '' iddienbien , COALESCE(qt.mach,0) as mach, COALESCE(qt.nhietdo,0) as nhietdo, qt.huyetap, COALESCE(qt.cannang,0) as cannang, COALESCE(qt.nhiptho,0) as nhiptho, ";
                sql += "                          cast(to_char(qt.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ";
                sql += "                          qt.manv, nv.holot || ' ' || nv.ten as bacsi, qt.maicd, qt.kqcdoan, qt.maicdp, qt.kqcdoanp, qt.lydo, ";
                sql += "                          '' dienbien, '' chamsoc  ";
                // No ORDER BY is applied here, so the array has no defined order, unlike the
                // sorted qtdieutri list in getJsonNoi.
                sql += "                   FROM current.khambenh qt ";
                sql += "                       LEFT JOIN current.dmnhanvien nv ON qt.manv = nv.manv ";
                sql += "                   WHERE qt.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                         AND qt.makb = '" + escapeSql(makb) + "' ";
                // Only khambenh rows whose dakham is above 0 are included. A NULL dakham counts as
                // 0 and is left out.
                sql += "                         AND COALESCE(qt.dakham,0) > 0 ";
                sql += "                  ) as quatrinh ";
                sql += "              ) as qt, ";
                sql += "             (";
                sql += "              SELECT array_to_json(array_agg(thuoc)) as thuoc ";
                sql += "              FROM (";
                sql += "                SELECT hd.mahh, th.tenhh || '(' || th.tenhc || ')' as tenthuoc, th.dvt, ";
                sql += "                       CASE WHEN hd.loaixn IN ('nkt','ttt') THEN -hd.soluong ELSE hd.soluong END as soluong, ";
                sql += "                       hd.cachuong, ";
                sql += "                       cast(to_char(hd.giolap, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ct.manv, nv.holot || ' ' || nv.ten as bacsi, ";
                sql += "                       ct.maicd, ct.kqcdoan, ct.maicdp, ct.kqcdoanp,";
                sql += "                       hd.iddienbien ";
                sql += "                FROM current.pshdxn hd ";
                sql += "                      LEFT JOIN current.chungtu ct ON hd.sohd = ct.sohd ";
                sql += "                      LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                sql += "                      LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv ";
                sql += "                WHERE COALESCE(hd.xoa,0) = 0 ";
                sql += "                 AND hd.mabn = '" + escapeSql(mabn) + "' ";
                // The makb argument is compared with pshdxn.makh, just as getJsonNoi compares maba
                // with it.
                sql += "                 AND hd.makh = '" + escapeSql(makb) + "' ";
                // noitru must be 0 or NULL, the opposite of the inpatient queries, so the same
                // pshdxn line is never reported by both kinds of document.
                sql += "                 AND COALESCE(hd.noitru,0) = 0 ";
                sql += "                 AND COALESCE(hd.kyhieu,'') != '' ";
                sql += "                ORDER BY hd.iddienbien, hd.sohd ";
                sql += "              ) as thuoc ";
                sql += "             ) as thuoc, ";
                sql += "             (";
                sql += "               SELECT array_to_json(array_agg(cls)) as cls ";
                sql += "               FROM (";
                sql += "                    SELECT macls, tencls, dvt, soluong, ngaykcb, manv, bacsi, maicd,kqcdoan, ";
                sql += "                           COALESCE(maicdp,'') as maicdp, COALESCE(kqcdoanp,'') as kqcdoanp,";
                sql += "                           COALESCE(ketqua,'') as ketqua, trisobt";
                sql += "                    FROM (";
                sql += "                          SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                 cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                 ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                 ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                 xn.ketqua, dmls.trisobt ";
                sql += "                          FROM current.chidinhcls ls ";
                sql += "                               LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                               LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                               LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                // The orders are matched on ls.makb rather than ls.maba, together with noitru 0.
                // The six branches otherwise apply the same kho and maloai split as the inpatient
                // queries.
                sql += "                                   AND ls.makb = '" + escapeSql(makb) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 0 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho NOT IN ('HA','XN','CN') ";
                sql += "                         UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                xn.ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                              LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                              LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.makb = '" + escapeSql(makb) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 0 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho = 'XN' ";
                sql += "                                   AND dmls.maloai NOT IN ('ST','TC','DOM') ";
                sql += "                         UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                xn.ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                              LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                              LEFT JOIN current.pssinhthiet xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.makb = '" + escapeSql(makb) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 0 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho = 'XN' ";
                sql += "                                   AND dmls.maloai = 'ST' ";
                sql += "                         UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                // As in the inpatient versions, this branch's fifteenth column fills the trisobt
                // position.
                sql += "                                xn.ketluan_plaintext as ketqua, '' as batthuong ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                              LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                              LEFT JOIN current.pskhamha xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.makb = '" + escapeSql(makb) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 0 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho IN ('HA','CN') ";
                sql += "                         UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                '' as ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                              LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                              LEFT JOIN current.pstebaotucung xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.makb = '" + escapeSql(makb) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 0 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho IN ('XN') ";
                sql += "                                   AND dmls.maloai = 'TC' ";
                sql += "                        UNION ";
                sql += "                         SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, ";
                sql += "                                cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb,  ";
                sql += "                                ls.manv, nv.holot || ' ' || nv.ten as bacsi,  ";
                sql += "                                ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, ";
                sql += "                                '' as ketqua, dmls.trisobt ";
                sql += "                         FROM current.chidinhcls ls ";
                sql += "                              LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls ";
                sql += "                              LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                sql += "                              LEFT JOIN current.psdom xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb ";
                sql += "                         WHERE COALESCE(ls.xoa,0) = 0 ";
                sql += "                                   AND ls.mabn = '" + escapeSql(mabn) + "' ";
                sql += "                                   AND ls.makb = '" + escapeSql(makb) + "' ";
                sql += "                                   AND COALESCE(ls.noitru,0) = 0 ";
                sql += "                                   AND COALESCE(ls.soluong,0) > 0 ";
                sql += "                                   AND dmls.kho IN ('XN') ";
                sql += "                                   AND dmls.maloai = 'DOM' ";
                sql += "                             ) as ls";
                // The array follows the same sort by iddienbien and then idchidinh as in
                // getJsonNoi.
                sql += "                             ORDER BY ls.iddienbien, ls.idchidinh ";
                sql += "                      ) as cls ";
                sql += "                    ) as cls ";
                sql += "             ) as bn";
                sql += "  ) as benhnhan1";

            }
            catch (Exception e)
            {
                throw e;
            }
            // The document is in the ketqua column, keyed as benhnhan.
            return getOneRow(sql);
        }

        /// <summary>
        /// Returns flat patient columns from dmbenhnhan joined to bnnoitru, with no nested arrays.
        /// The second parameter, makb, is compared with bnnoitru.maba. A match also requires
        /// namvien equal to 1, ravien above 0 and a maxa longer than six characters.
        /// </summary>
        public Hashtable getJsonCurl(string mabn, string makb)
        {
            string sql = "";
            try
            {
                sql = "";
                // The SQL lines end with \n, unlike the other methods. The newlines make no
                // difference to how PostgreSQL parses the statement.
                sql += "SELECT Row_to_json(final) AS ketqua \n";
                sql += "FROM   (SELECT bn.Mabn, \n";
                sql += "               nt.maba, \n";
                sql += "               nt.makb, \n";
                sql += "               bn.holot \n";
                sql += "               || ' ' \n";
                sql += "               || bn.ten                                           AS Hoten, \n";
                // The aliases fold to lower case, so the JSON keys are mabn, maba, makb, hoten,
                // ngaysinh, gioitinh, cmnd, diachi and maxa.
                sql += "               Cast(To_char(bn.ngaysinh, 'dd/MM/yyyy') AS VARCHAR) AS Ngaysinh, \n";
                sql += "               CASE \n";
                sql += "                 WHEN COALESCE(bn.gioitinh, 0) = 0 THEN 'Nữ' \n";
                sql += "                 WHEN COALESCE(bn.gioitinh, 0) = 1 THEN 'Nam' \n";
                sql += "                 ELSE 'Chưa xác định' \n";
                sql += "               END                                                 AS Gioitinh, \n";
                sql += "               COALESCE(bn.cmnd, '')                               AS cmnd, \n";
                sql += "               bn.Diachi, \n";
                sql += "               bn.maxa \n";
                sql += "        FROM   CURRENT.dmbenhnhan bn, \n";
                sql += "               CURRENT.bnnoitru nt \n";
                sql += "        WHERE  COALESCE(bn.xoa, 0) = 0 \n";
                sql += "               AND bn.mabn = nt.mabn \n";
                sql += "               AND nt.mabn = '" + escapeSql(mabn) + "' \n";
                // The makb argument goes into the maba comparison, so callers must pass the maba
                // value here.
                sql += "               AND nt.maba = '" + escapeSql(makb) + "' \n";
                sql += "               AND COALESCE(nt.namvien, 0) = 1 \n";
                sql += "               AND COALESCE(nt.ravien, 0) > 0 \n";
                // Length of a NULL maxa is NULL, which fails the test. A maxa of exactly six
                // characters is also excluded, and seven or more is required.
                sql += "               AND Length(maxa) > 6) AS final ";
            }
            catch (Exception e)
            {
                throw e;
            }
            // Each matching bnnoitru row gives one ketqua object, and getOneRow receives all of
            // them.
            return getOneRow(sql);
        }

    }


}
