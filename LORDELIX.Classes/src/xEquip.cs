/*
 * Runs read-only PostgreSQL queries through a shared xEquip whose connection comes from an
 * Adapters object built at construction. The list lookups over the equip schema bind their values
 * as parameters and return a DataTable filled by NpgsqlDataAdapter, or the first row as a
 * Hashtable. The other lookups escape their values with EscapeSql, join them into the SQL text,
 * and hand that text to the inherited getOneRow or getOneValue. GenerateSoHD and SelectCapsoCT
 * read equip.capsoct for a month, year and loaixn. The getJson methods have the database assemble
 * one JSON value for a mabn with maba or makb from current schema tables, returned in a column
 * named ketqua.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace LORDELIX.Classes
{
    public partial class xEquip : Functions
    {
        Npgsql.NpgsqlTransaction trans;
        #region Singleton
        /// <summary>
        /// Backing field for Instance. It stays null until Instance is first read or the private
        /// setter assigns it.
        /// </summary>
        static xEquip instance;
        /// <summary>
        /// Gives out one shared xEquip that is created on first read. Later reads return that same
        /// object, so those callers share one Conn.
        /// </summary>
        public static xEquip Instance
        {
            get
            {
                // The first read runs the constructor, which builds an Adapters and copies its
                // Conn before the object is stored.
                if (instance == null)
                    instance = new xEquip();
                return instance;
            }
            private set
            {
                instance = value;
            }
        }
        #endregion
        /// <summary>
        /// Each xEquip owns one Adapters. It is created by this field initializer before the
        /// constructor body runs, so its Conn is ready to copy.
        /// </summary>
        Adapters dhadapters = new Adapters();
        /// <summary>
        /// The constructor is public, so code can also create xEquip objects directly instead of
        /// using Instance. Each such object gets its own Adapters and the connection that comes
        /// with it.
        /// </summary>
        public xEquip()
        {
            // All NpgsqlCommand queries in this class run on this Conn. Nothing in this class
            // opens, closes or replaces it.
            this.Conn = this.dhadapters.Conn;
        }
        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in SQL text: ab'c becomes
        /// ab''c. A null stays null, and joining null into a string gives an empty piece, so the
        /// literal becomes ''.
        /// </summary>
        static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Returns the database server's LOCALTIMESTAMP, the current time in the session time zone
        /// without zone information, rather than the clock of the machine running this code.
        /// </summary>
        public DateTime getSysDate()
        {
            try
            {
                string sql = "SELECT LOCALTIMESTAMP as datesystem";
                // getOneValue returns the single value of the query, and Convert.ToDateTime turns
                // it into a DateTime. A failure in the query or in the conversion reaches the
                // caller as an exception.
                return Convert.ToDateTime(this.getOneValue(sql));
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// Returns giatri from the current.system row whose upper-cased tents equals TENSYT, so the
        /// stored key may be in any letter case.
        /// </summary>
        public string SoYT
        {
            get
            {
                try
                {
                    string sql = " select giatri from current.system where upper(tents) = 'TENSYT' ";
                    NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
                    // ExecuteScalar reads only the first column of the first row. It returns null
                    // when no row matches, and ?. with ?? turns that into an empty string. A null
                    // giatri arrives as DBNull, whose ToString is also empty. Any exception is
                    // swallowed by the catch below and also gives an empty string.
                    return cmd.ExecuteScalar()?.ToString() ?? "";
                }
                catch { return ""; }
            }
        }
        /// <summary>
        /// Same lookup as SoYT but for the key TENBV, with the same empty-string results for a
        /// missing row, a null value or an error.
        /// </summary>
        public string TenBV
        {
            get
            {
                try
                {
                    string sql = " select giatri from current.system where upper(tents) = 'TENBV' ";
                    NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
                    return cmd.ExecuteScalar()?.ToString() ?? "";
                }
                catch { return ""; }
            }
        }
        /// <summary>
        /// Lists the equip.dmtaisan rows of one madv where phanbo is 1, ts is below 3, xoa is unset
        /// and matscha is empty. Lookup names come in through left joins, and the rows are ordered
        /// by mats.
        /// </summary>
        public DataTable getThietBi(string makhoa)
        {
            DataTable dt = new DataTable();
            string sql = "";
            sql = "";
            // COALESCE turns null mats, tents, model and the looked-up names into empty strings.
            // dvt, matt, khocp and madv are not wrapped and can still come back as DBNull.
            sql += " SELECT COALESCE(a.mats,'') AS mats, COALESCE(a.tents, '') AS tents, a.dvt, COALESCE(x.model, '') AS model, a.matt,";
            sql += "        COALESCE(c.tentt, '') AS tinhtrang, COALESCE(b.tendv, '') AS tennh, c.tentt, ";
            sql += "         COALESCE(dv.tendv, '') AS tendvsd, COALESCE(d.loai, 0) AS loai,";
            // namsd is only the four-digit year of ngaysd, as text. It is null when ngaysd is
            // null.
            sql += "           to_char(a.ngaysd, 'yyyy') AS namsd, a.khocp, a.madv, a.phanbo,";
            // ttduyet is empty when duyet is 1, and the text 'Đang chờ duyệt' for 0, null or any
            // other value. duyet itself is returned with null mapped to 0.
            sql += "         CASE WHEN COALESCE(a.duyet, 0) = 1 THEN '' ELSE 'Đang chờ duyệt' END as ttduyet, ";
            sql += "         COALESCE(a.duyet, 0) as duyet";
            sql += "     FROM equip.dmtaisan a";
            sql += "     LEFT JOIN equip.dmtaisan ts ON a.matscha = ts.mats";
            // Left joins keep an asset row even when a lookup row is missing. An asset with
            // several dmtaisankh rows for its mats appears once for each of them.
            sql += "     LEFT JOIN equip.dmtaisankh x ON a.mats = x.mats";
            sql += "     LEFT JOIN equip.dmnhapp b ON a.manh = b.madv";
            sql += "     LEFT JOIN equip.dmtinhtrang c ON a.matt = c.matt";
            sql += "     LEFT JOIN equip.dmloaitsydc d ON a.maloai = d.maloai";
            sql += "     LEFT JOIN current.dmdonvi AS dv ON a.madv = dv.madv";
            // Null ts, matscha, xoa and phanbo are read as 0 or empty. For example, a null ts
            // counts as 0 and passes the test of being below 3.
            sql += " WHERE COALESCE(a.ts,0) < 3";
            sql += "    AND COALESCE(a.matscha,'') = ''";
            sql += "    AND COALESCE(a.xoa,0) = 0";
            // Because madv goes through COALESCE, an empty makhoa selects rows whose madv is null
            // or empty.
            sql += "    AND COALESCE(a.madv,'') = :madv";
            sql += "    AND COALESCE(a.phanbo,0) = 1";
            sql += " ORDER BY mats";
            sql += " ";
            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
            NpgsqlDataAdapter adapter = new NpgsqlDataAdapter();
            // makhoa is bound as a parameter and sent apart from the SQL text, so quotes in it are
            // not doubled here.
            cmd.Parameters.AddWithValue(":madv", makhoa);
            adapter.SelectCommand = cmd;
            // Fill runs the command and loads every matching row. A result with no rows still
            // gives a DataTable with its columns.
            adapter.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Totals the xkp and nkp rows of equip.hdxnct for one madv, grouped by mats, tents, dvt
        /// and giavat. Rows with xoa set are left out.
        /// </summary>
        public DataTable getYDungCu(string makhoa)
        {
            DataTable dt = new DataTable();
            string sql = "";
            sql = "";
            sql += " SELECT mats, tents, dvt, giavat, sum(nhan) as nhan, sum(tra) as tra, ";
            sql += " \t   sum(soluong) as ton, sum(thanhtien) as thanhtien";
            sql += " FROM (";
            sql += "         SELECT a.mats, b.tents, b.dvt, a.giavat,";
            // nhan takes the negated soluong of xkp rows and tra takes the soluong of nkp rows,
            // while ton sums soluong as stored. Under one key, an xkp row with soluong -5 and an
            // nkp row with soluong 2 give nhan 5, tra 2 and ton -3.
            sql += "                CASE WHEN a.loaixn = 'xkp' THEN -a.soluong ELSE 0 END nhan,";
            sql += "                CASE WHEN a.loaixn = 'nkp' THEN a.soluong ELSE 0 END tra,";
            sql += "                a.soluong, a.thanhtien ";
            sql += "         FROM equip.hdxnct a";
            sql += "         LEFT JOIN equip.dmtaisan b ON a.mats = b.mats ";
            sql += "         LEFT JOIN current.dmdonvi d ON a.makh = d.madv ";
            sql += "         WHERE coalesce(a.xoa,0) = 0";
            // Only these two loaixn values enter the subquery, so every row counts toward exactly
            // one of nhan and tra.
            sql += "                 AND a.loaixn IN ('xkp','nkp') ";
            // This filters on the hdxnct row's own madv, not on the madv of dmtaisan. An empty
            // makhoa matches rows whose madv is null or empty.
            sql += "                 AND COALESCE(a.madv,'') = :madv ";
            sql += "       ) as bangke ";
            // Because giavat is part of the grouping, one mats splits into separate lines when its
            // rows carry different prices: giavat 100 and 120 give two lines.
            sql += " GROUP BY mats, tents, dvt, giavat ";
            sql += " ORDER BY mats";
            sql += " ";
            NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
            NpgsqlDataAdapter adapter = new NpgsqlDataAdapter();
            cmd.Parameters.AddWithValue(":madv", makhoa);
            adapter.SelectCommand = cmd;
            adapter.Fill(dt);
            return dt;
        }
        /// <summary>
        /// Lists the xdc rows of equip.hdxnct whose madvbd equals makhoa and whose xoa is unset.
        /// Each row is joined to its dmtaisan row, its country name and the names of both units,
        /// and the list is ordered by mats.
        /// </summary>
        public DataTable getDieuChuyen(string makhoa)
        {
            DataTable dt = new DataTable();
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT a.sohd, a.sonb, a.ngaylap, a.mats,b.tents, b.dvt, ";
                // current.dmdonvi is joined twice: alias d through makh gives tendvchuyen, and
                // alias c through madvbd gives tendvbd.
                sql += "          a.makh AS madvchuyen, d.tendv AS tendvchuyen, a.madvbd, ";
                // nguyengia, madv and khocp come from the dmtaisan row of the mats, not from the
                // hdxnct row.
                sql += "          c.tendv AS tendvbd, a.ghichu, e.tenqg, b.giavat AS nguyengia, ";
                sql += "          b.madv, b.khocp";
                sql += " FROM equip.hdxnct a";
                sql += "   LEFT JOIN equip.dmtaisan b ON a.mats = b.mats";
                sql += "   LEFT JOIN current.dmdonvi c ON a.madvbd = c.madv";
                sql += "   LEFT JOIN current.dmdonvi d ON a.makh = d.madv";
                sql += "   LEFT JOIN equip.dmquocgia e ON b.maqg = e.maqg ";
                sql += " WHERE a.loaixn IN ('xdc')";
                sql += "   AND COALESCE(a.xoa,0) = 0 ";
                // makhoa is compared with madvbd after null becomes empty, so an empty makhoa
                // selects rows whose madvbd is null or empty.
                sql += "   AND COALESCE(a.madvbd,'') = :madvbd ";
                sql += " ORDER BY mats";
                sql += " ";
                NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
                NpgsqlDataAdapter adapter = new NpgsqlDataAdapter();
                cmd.Parameters.AddWithValue(":madvbd", makhoa);
                adapter.SelectCommand = cmd;
                adapter.Fill(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Returns madv and tendv of the current.dmdonvi row whose madv equals makhoa and whose
        /// loaidv is 1, through getOneRow. A null loaidv does not qualify, so a madv stored with
        /// another or a null loaidv gives the same result as one that does not exist.
        /// </summary>
        public Hashtable getKhoa(string makhoa)
        {
            string sql = "";
            try
            {
                // makhoa is placed between quotes in the SQL text, so its quotes are doubled
                // first. A null makhoa becomes the literal '' and matches only an empty madv.
                makhoa = EscapeSql(makhoa);
                sql = "";
                sql += " SELECT madv, tendv ";
                sql += " FROM current.dmdonvi ";
                sql += " WHERE madv = '" + makhoa + "'";
                sql += " AND COALESCE(loaidv, 0) = 1 ";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The SQL text is built inside the try block, but the query itself runs here, after
            // it.
            return this.getOneRow(sql);
        }
        /// <summary>
        /// Finds the dmtaisan row that matches all six values, with null columns read as 0 or
        /// empty. The first row it finds is returned as a Hashtable keyed by column name.
        /// </summary>
        public Hashtable getThietBiKhoa(string pmakhoa, int pts, int pphanbo, int pthanhly, string pmatt, string pmats)
        {
            DataTable dt = new DataTable();
            Hashtable ht = new Hashtable();
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT COALESCE(a.mats,'') AS mats, COALESCE(a.tents, '') AS tents, a.dvt, COALESCE(x.model, '') AS model, a.matt,";
                sql += "        COALESCE(c.tentt, '') AS tinhtrang, COALESCE(b.tendv, '') AS tennh, c.tentt, ";
                sql += "         COALESCE(dv.tendv, '') AS tendvsd, COALESCE(d.loai, 0) AS loai,";
                sql += "           to_char(a.ngaysd, 'yyyy') AS namsd, a.khocp, a.madv, a.phanbo,";
                sql += "         CASE WHEN COALESCE(a.duyet, 0) = 1 THEN '' ELSE 'Đang chờ duyệt' END as ttduyet, ";
                sql += "         COALESCE(a.duyet, 0) as duyet";
                sql += "     FROM equip.dmtaisan a";
                sql += "     LEFT JOIN equip.dmtaisan ts ON a.matscha = ts.mats";
                sql += "     LEFT JOIN equip.dmtaisankh x ON a.mats = x.mats";
                sql += "     LEFT JOIN equip.dmnhapp b ON a.manh = b.madv";
                sql += "     LEFT JOIN equip.dmtinhtrang c ON a.matt = c.matt";
                sql += "     LEFT JOIN equip.dmloaitsydc d ON a.maloai = d.maloai";
                sql += "     LEFT JOIN current.dmdonvi AS dv ON a.madv = dv.madv";
                // Unlike getThietBi, ts, phanbo, thanhly and matt must equal the given values
                // exactly. A pts of 0 also matches a null ts, and an empty pmatt matches a null
                // matt.
                sql += " WHERE COALESCE(a.ts,0) = :ts";
                sql += "    AND COALESCE(a.matscha,'') = ''";
                sql += "    AND COALESCE(a.xoa,0) = 0";
                sql += "    AND COALESCE(a.matt,'') = :matt";
                sql += "    AND COALESCE(a.madv,'') = :madv";
                sql += "    AND COALESCE(a.phanbo,0) = :phanbo";
                sql += "    AND COALESCE(a.thanhly,0) = :thanhly";
                // mats is also a filter, so only rows of that one mats can come back. If
                // dmtaisankh joins produce extra copies of it, only row 0 is read below.
                sql += "    AND COALESCE(a.mats,'') = :mats";
                sql += " ORDER BY mats";
                sql += " ";
                NpgsqlCommand cmd = new NpgsqlCommand(sql, this.Conn);
                NpgsqlDataAdapter adapter = new NpgsqlDataAdapter();
                // Parameters are matched by name, so the order in which they are added need not
                // follow their order in the SQL.
                cmd.Parameters.AddWithValue(":mats", pmats);
                cmd.Parameters.AddWithValue(":madv", pmakhoa);
                cmd.Parameters.AddWithValue(":ts", pts);
                cmd.Parameters.AddWithValue(":phanbo", pphanbo);
                cmd.Parameters.AddWithValue(":thanhly", pthanhly);
                cmd.Parameters.AddWithValue(":matt", pmatt);
                adapter.SelectCommand = cmd;
                adapter.Fill(dt);
                // Copies row 0 into the Hashtable one column at a time. The row count in the loop
                // condition means that when nothing matches, the Hashtable comes back empty rather
                // than holding keys with blank values. Null database values are stored as
                // DBNull.Value.
                for (int i = 0; i < dt.Columns.Count && dt.Rows.Count > 0; i++)
                {
                    if (dt.Rows.Count > 0) ht.Add(dt.Columns[i].ColumnName, dt.Rows[0][i]);
                    else ht.Add(dt.Columns[i].ColumnName, "");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ht;
        }
        /// <summary>
        /// Returns the next stt for a thangkt, namkt and loaixn: one more than the largest stt
        /// already in equip.capsoct, or 1 when there is none. With stt 1 to 41 recorded for the
        /// period, the result is 42.
        /// </summary>
        public object GenerateSoHD(string pthangkt, string pnamkt, string ploaixn)
        {
            try
            {
                pthangkt = EscapeSql(pthangkt);
                pnamkt = EscapeSql(pnamkt);
                ploaixn = EscapeSql(ploaixn);
                string sql;
                sql = "";
                // max over no rows is null, so COALESCE makes it 0 and the result becomes 0 + 1 =
                // 1.
                sql += " SELECT COALESCE(max(a.stt),0)+1 as stt ";
                sql += " FROM equip.capsoct a ";
                sql += " WHERE a.namkt = '" + pnamkt + "' ";
                sql += "       AND a.thangkt = '" + pthangkt + "' ";
                // Only the column is lower-cased, so ploaixn must already be lower case. Passing
                // XKP matches no row and always yields 1.
                sql += "       AND lower(a.loaixn) = '" + ploaixn + "' ";
                // The value is returned as the object from getOneValue, and the caller converts
                // it.
                return this.getOneValue(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reports whether equip.capsoct already holds a row for the given thangkt, namkt and
        /// loaixn. Here loaixn is compared exactly, without the lower() used in GenerateSoHD, so
        /// the same input can be found here yet not counted there.
        /// </summary>
        public bool SelectCapsoCT(string pThangKT, string pNamKT, string pLoaiXN, NpgsqlTransaction pTrans)
        {
            pThangKT = EscapeSql(pThangKT);
            pNamKT = EscapeSql(pNamKT);
            pLoaiXN = EscapeSql(pLoaiXN);
            string sql;
            sql = "";
            sql += " SELECT * FROM equip.capsoct ";
            sql += " WHERE thangkt = '" + pThangKT + "'";
            sql += "       AND namkt = '" + pNamKT + "'";
            sql += "       AND loaixn = '" + pLoaiXN + "'";
            // The escaped values are placed in the SQL text, and getOneRow runs the query.
            Hashtable ht = this.getOneRow(sql);
            // A null Hashtable and an empty one both mean no row, so both give false.
            if (ht != null && ht.Count > 0) return true;
            else return false;
        }
        /// <summary>
        /// Has PostgreSQL build one JSON object for an admission identified by mabn and maba, and
        /// returns the getOneRow result, whose ketqua column holds the JSON text.
        /// </summary>
        public Hashtable getJsonNoi(string mabn, string maba)
        {
            string strSql = "";
            try
            {
                // mabn and maba appear many times between quotes in the query, so both are escaped
                // once here, before the text is built.
                mabn = EscapeSql(mabn);
                maba = EscapeSql(maba);
                // The object has one key, benhnhan, holding an array. Its elements come from tt,
                // the current.bnnoitru row with namvien 1 and ravien above 0, cross-joined with
                // three aggregate subqueries: quatrinh from current.qtdieutri, thuoc from
                // current.pshdxn and cls from current.chidinhcls. An aggregate without GROUP BY
                // always yields one row, so a patient with no entries still appears, with null
                // under that key. When no admission matches, ketqua is {"benhnhan":null}. In
                // thuoc, rows with loaixn nkt or ttt are negated, so soluong 3 becomes -3.
                strSql = "";
                // cls combines six UNION branches over current.chidinhcls, each joined to the
                // result table chosen by dmls.kho and maloai. psmotaxn serves kho outside HA, XN
                // and CN, and XN rows whose maloai is outside ST, TC and DOM. pssinhthiet serves
                // ST, and pskhamha's ketluan_plaintext serves HA and CN. The pstebaotucung and
                // psdom branches always give ketqua ''. A null kho, or a macls missing from dmcls,
                // fails every branch and is left out. UNION merges identical rows. The fourth
                // branch's '' batthuong takes the trisobt position, so those rows carry an empty
                // trisobt.
                strSql += " SELECT row_to_json(benhnhan1) as ketqua FROM( SELECT array_to_json(array_agg(json_build_object('mabn',mabn, 'maba',maba,'makb',makb, 'hoten', hoten, 'ngaysinh',ngaysinh, 'gioitinh',gioitinh, 'cmnd',cmnd, 'diachi',diachi, 'maxa',maxa, 'ngayvv',ngayvv, 'ngayrv',ngayrv, 'maicd',maicd, 'kqcdoan',kqcdoan, 'maicdp',maicdp, 'kqcdoanp',kqcdoanp, 'quatrinhdt',quatrinh,'thuoc',thuoc, 'cls', cls))) as benhnhan FROM ( SELECT tt.mabn, tt.maba, tt.makb, tt.hoten, tt.ngaysinh, tt.gioitinh, tt.cmnd, tt.diachi, tt.maxa, tt.ngayvv, tt.ngayrv, tt.maicd, tt.kqcdoan, COALESCE(tt.maicdp,'') as maicdp, COALESCE(tt.kqcdoanp,'') as kqcdoanp, qt.quatrinh, thuoc.thuoc, cls.cls FROM ( SELECT bn.Mabn, nt.maba, nt.makb, bn.holot || ' ' || bn.ten as Hoten, cast(to_char(bn.ngaysinh, 'dd/MM/yyyy') as varchar) as Ngaysinh, CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'Nữ' WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'Nam' ELSE 'Chưa xác định' END as Gioitinh, COALESCE(bn.cmnd,'') as cmnd, bn.Diachi, bn.maxa, cast(to_char(nt.ngayvv, 'dd/MM/yyyy') as varchar) as ngayvv, cast(to_char(nt.ngayrv, 'dd/MM/yyyy') as varchar) as ngayrv, nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp FROM current.dmbenhnhan bn, current.bnnoitru nt WHERE COALESCE(bn.xoa,0) = 0 AND bn.mabn = nt.mabn AND nt.mabn = '" + mabn + "' AND nt.maba = '" + maba + "' AND COALESCE(nt.namvien,0) = 1 AND COALESCE(nt.ravien,0) > 0 ORDER BY bn.mabn DESC) as tt, ( SELECT array_to_json(array_agg(quatrinh)) as quatrinh FROM ( SELECT qt.iddienbien, qt.mach, qt.nhietdo, qt.huyetap, qt.cannang, qt.nhiptho, cast(to_char(qt.ngaygio, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, qt.manv, nv.holot || ' ' || nv.ten as bacsi, qt.maicd, qt.kqcdoan, qt.maicdp, qt.kqcdoanp, '' lydo, qt.dienbien, qt.chamsoc FROM current.qtdieutri qt LEFT JOIN current.dmnhanvien nv ON qt.manv = nv.manv WHERE qt.mabn = '" + mabn + "' AND qt.maba = '" + maba + "' ORDER BY qt.iddienbien ) as quatrinh ) as qt, ( SELECT array_to_json(array_agg(thuoc)) as thuoc FROM ( SELECT hd.mahh, th.tenhh || '(' || th.tenhc || ')' as tenthuoc, th.dvt, CASE WHEN hd.loaixn IN ('nkt','ttt') THEN -hd.soluong ELSE hd.soluong END as soluong, hd.cachuong, cast(to_char(hd.giolap, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ct.manv, nv.holot || ' ' || nv.ten as bacsi, ct.maicd, ct.kqcdoan, ct.maicdp, ct.kqcdoanp, hd.iddienbien FROM current.pshdxn hd LEFT JOIN current.chungtu ct ON hd.sohd = ct.sohd LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv WHERE COALESCE(hd.xoa,0) = 0 AND hd.mabn = '" + mabn + "' AND hd.makh = '" + maba + "' AND COALESCE(hd.noitru,0) = 1 AND COALESCE(hd.kyhieu,'') != '' ORDER BY hd.iddienbien, hd.sohd ) as thuoc ) as thuoc, ( SELECT array_to_json(array_agg(cls)) as cls FROM ( SELECT macls, tencls, dvt, soluong, ngaykcb, manv, bacsi, maicd,kqcdoan, COALESCE(maicdp,'') as maicdp, COALESCE(kqcdoanp,'') as kqcdoanp, COALESCE(ketqua,'') as ketqua, trisobt FROM ( SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho NOT IN ('HA','XN','CN') UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho = 'XN' AND dmls.maloai NOT IN ('ST','TC','DOM') UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.pssinhthiet xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho = 'XN' AND dmls.maloai = 'ST' UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketluan_plaintext as ketqua, '' as batthuong FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.pskhamha xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho IN ('HA','CN') UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, '' as ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.pstebaotucung xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho IN ('XN') AND dmls.maloai = 'TC' UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, '' as ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.psdom xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho IN ('XN') AND dmls.maloai = 'DOM' ) as ls ORDER BY ls.iddienbien, ls.idchidinh ) as cls ) as cls ) as bn ) as benhnhan1 ";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The whole document arrives as a single value in ketqua, not as separate columns.
            return this.getOneRow(strSql);
        }
        /// <summary>
        /// Builds the same admission data as getJsonNoi, with lydovv added and the array key named
        /// benhan. The result is returned base64-encoded inside an outer JSON object that also
        /// carries bnid and the patient's plain fields.
        /// </summary>
        public Hashtable getJsonBA(string mabn, string maba)
        {
            string strSql = "";
            try
            {
                // Both values appear many times in the query between quotes, so they are escaped
                // once up front.
                mabn = EscapeSql(mabn);
                maba = EscapeSql(maba);
                strSql = "";
                // t3 converts the inner JSON text to UTF-8 and then to base64. PostgreSQL's encode
                // splits base64 output into lines, so regexp_replace strips \r and \n to leave one
                // unbroken string in ba. bnid joins mabn and maba with a hyphen: 123 and 45 give
                // 123-45. t1 has the same namvien and ravien conditions, so when no admission
                // matches the query returns no row at all, unlike getJsonNoi.
                strSql += " SELECT row_to_json(emr) AS ketqua FROM (SELECT t1.mabn ||'-'|| t1.maba as bnid, t1.mabn, t1.hoten, t1.ngaysinh, t1.gioitinh, t1.cmnd, t1.diachi, t1.maxa, t3.ba FROM (SELECT bn.Mabn, bn.holot || ' ' || bn.ten AS Hoten, cast(to_char(bn.ngaysinh, 'dd/MM/yyyy') AS varchar) AS Ngaysinh, CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'Nữ' WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'Nam' ELSE 'Chưa xác định' END AS Gioitinh, COALESCE(bn.cmnd,'') AS cmnd, bn.Diachi, bn.maxa, nt.maba FROM current.dmbenhnhan bn, current.bnnoitru nt WHERE COALESCE(bn.xoa,0) = 0 AND bn.mabn = nt.mabn AND nt.mabn = '" + mabn + "' AND nt.maba = '" + maba + "' AND COALESCE(nt.namvien,0) = 1 AND COALESCE(nt.ravien,0) > 0 ORDER BY bn.mabn DESC ) AS t1, (SELECT regexp_replace(ba, '[\r\n]','', 'g') AS ba FROM (SELECT ENCODE(CONVERT_TO(ketqua::text, 'UTF-8'), 'base64') AS ba FROM (SELECT row_to_json(benhnhan1) AS ketqua FROM (SELECT array_to_json(array_agg(json_build_object('mabn',mabn, 'maba',maba,'makb',makb, 'hoten', hoten, 'ngaysinh',ngaysinh, 'gioitinh',gioitinh, 'cmnd',cmnd, 'diachi',diachi, 'maxa',maxa, 'ngayvv',ngayvv, 'ngayrv',ngayrv, 'maicd',maicd, 'kqcdoan',kqcdoan, 'maicdp',maicdp, 'kqcdoanp',kqcdoanp, 'lydovv',lydovv, 'quatrinhdt',quatrinh,'thuoc',thuoc, 'cls', cls))) AS benhan FROM (SELECT tt.mabn, tt.maba, tt.makb, tt.hoten, tt.ngaysinh, tt.gioitinh, tt.cmnd, tt.diachi, tt.maxa, tt.ngayvv, tt.ngayrv, tt.maicd, tt.kqcdoan, COALESCE(tt.maicdp, '') AS maicdp, COALESCE(tt.kqcdoanp,'') AS kqcdoanp, tt.lydovv, qt.quatrinh, thuoc.thuoc, cls.cls FROM (SELECT bn.Mabn, nt.maba, nt.makb, bn.holot || ' ' || bn.ten AS Hoten, cast(to_char(bn.ngaysinh, 'dd/MM/yyyy') AS varchar) AS Ngaysinh, CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'Nữ' WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'Nam' ELSE 'Chưa xác định' END AS Gioitinh, COALESCE(bn.cmnd,'') AS cmnd, bn.Diachi, bn.maxa, cast(to_char(nt.ngayvv, 'dd/MM/yyyy') AS varchar) AS ngayvv, cast(to_char(nt.ngayrv, 'dd/MM/yyyy') AS varchar) AS ngayrv, nt.lydovv, nt.maicd, nt.kqcdoan, nt.maicdp, nt.kqcdoanp FROM current.dmbenhnhan bn, current.bnnoitru nt WHERE COALESCE(bn.xoa,0) = 0 AND bn.mabn = nt.mabn AND nt.mabn = '" + mabn + "' AND nt.maba = '" + maba + "' AND COALESCE(nt.namvien,0) = 1 AND COALESCE(nt.ravien,0) > 0 ORDER BY bn.mabn DESC ) AS tt, (SELECT array_to_json(array_agg(quatrinh)) AS quatrinh FROM (SELECT qt.iddienbien, qt.mach, qt.nhietdo, qt.huyetap, qt.cannang, qt.nhiptho, cast(to_char(qt.ngaygio, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb, qt.manv, nv.holot || ' ' || nv.ten AS bacsi, qt.maicd, qt.kqcdoan, qt.maicdp, qt.kqcdoanp, '' lydo, qt.dienbien, qt.chamsoc FROM current.qtdieutri qt LEFT JOIN current.dmnhanvien nv ON qt.manv = nv.manv WHERE qt.mabn = '" + mabn + "' AND qt.maba = '" + maba + "' ORDER BY qt.iddienbien ) AS quatrinh ) AS qt, (SELECT array_to_json(array_agg(thuoc)) AS thuoc FROM (SELECT hd.mahh, th.tenhh || '(' || th.tenhc || ')' AS tenthuoc, th.dvt, CASE WHEN hd.loaixn IN ('nkt','ttt') THEN -hd.soluong ELSE hd.soluong END AS soluong, hd.cachuong, cast(to_char(hd.giolap, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb, ct.manv, nv.holot || ' ' || nv.ten AS bacsi, ct.maicd, ct.kqcdoan, ct.maicdp, ct.kqcdoanp, hd.iddienbien FROM current.pshdxn hd LEFT JOIN current.chungtu ct ON hd.sohd = ct.sohd LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv WHERE COALESCE(hd.xoa,0) = 0 AND hd.mabn = '" + mabn + "' AND hd.makh = '" + maba + "' AND COALESCE(hd.noitru,0) = 1 AND COALESCE(hd.kyhieu,'') != '' ORDER BY hd.iddienbien, hd.sohd ) AS thuoc ) AS thuoc, (SELECT array_to_json(array_agg(cls)) AS cls FROM (SELECT macls, tencls, dvt, soluong, ngaykcb, manv, bacsi, maicd, kqcdoan, COALESCE(maicdp, '') AS maicdp, COALESCE(kqcdoanp,'') AS kqcdoanp, COALESCE(ketqua,'') AS ketqua, trisobt FROM (SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb, ls.manv, nv.holot || ' ' || nv.ten AS bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho NOT IN ('HA','XN','CN') UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb, ls.manv, nv.holot || ' ' || nv.ten AS bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho = 'XN' AND dmls.maloai NOT IN ('ST','TC','DOM') UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb, ls.manv, nv.holot || ' ' || nv.ten AS bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.pssinhthiet xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho = 'XN' AND dmls.maloai = 'ST' UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb, ls.manv, nv.holot || ' ' || nv.ten AS bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketluan_plaintext AS ketqua, '' AS batthuong FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.pskhamha xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho IN ('HA','CN') UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb, ls.manv, nv.holot || ' ' || nv.ten AS bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, '' AS ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.pstebaotucung xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho IN ('XN') AND dmls.maloai = 'TC' UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') AS varchar) AS ngaykcb, ls.manv, nv.holot || ' ' || nv.ten AS bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, '' AS ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.psdom xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.maba = '" + maba + "' AND COALESCE(ls.noitru,0) = 1 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho IN ('XN') AND dmls.maloai = 'DOM' ) AS ls ORDER BY ls.iddienbien, ls.idchidinh ) AS cls ) AS cls ) AS bn ) AS benhnhan1 ) AS bn ) AS t2 ) AS t3 ) AS emr ";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return this.getOneRow(strSql);
        }
        /// <summary>
        /// Builds the benhnhan JSON for a record keyed by mabn and makb rather than by an
        /// admission. The header comes from current.psdangky rows with an empty maba, quatrinh
        /// comes from current.khambenh, and thuoc and cls are limited to noitru 0 and matched by
        /// makb.
        /// </summary>
        public Hashtable getJsonNgoai(string mabn, string makb)
        {
            string strSql = "";
            try
            {
                // Both values are placed between quotes many times in the query, so they are
                // escaped once up front.
                mabn = EscapeSql(mabn);
                makb = EscapeSql(makb);
                strSql = "";
                // ngayvv and ngayrv both come from ngaydk, so they always hold the same date, and
                // maicdp and kqcdoanp are fixed as ''. quatrinh takes only khambenh rows with
                // dakham above 0, sets iddienbien, dienbien and chamsoc to '', and maps null mach,
                // nhietdo, cannang and nhiptho to 0. thuoc matches hd.makh to makb. tt has no
                // namvien or ravien filter, and each matching psdangky row adds its own array
                // element.
                strSql += " SELECT row_to_json(benhnhan1) as ketqua FROM( SELECT array_to_json(array_agg(json_build_object('mabn',mabn, 'maba',maba,'makb',makb, 'hoten', hoten, 'ngaysinh',ngaysinh, 'gioitinh',gioitinh, 'cmnd',cmnd, 'diachi',diachi, 'maxa',maxa, 'ngayvv',ngayvv, 'ngayrv',ngayrv, 'maicd',maicd, 'kqcdoan',kqcdoan, 'maicdp',maicdp, 'kqcdoanp',kqcdoanp, 'quatrinhdt',quatrinh,'thuoc',thuoc, 'cls', cls))) as benhnhan FROM ( SELECT tt.mabn, tt.maba, tt.makb, tt.hoten, tt.ngaysinh, tt.gioitinh, tt.cmnd, tt.diachi, tt.maxa, tt.ngayvv, tt.ngayrv, tt.maicd, tt.kqcdoan, COALESCE(tt.maicdp,'') as maicdp, COALESCE(tt.kqcdoanp,'') as kqcdoanp, COALESCE(qt.quatrinh,null) as quatrinh, COALESCE(thuoc.thuoc,null) as thuoc, COALESCE(cls.cls,null) as cls FROM ( SELECT bn.Mabn, COALESCE(dk.maba,'') as maba, dk.makb, bn.holot || ' ' || bn.ten as Hoten, cast(to_char(bn.ngaysinh, 'dd/MM/yyyy') as varchar) as Ngaysinh, CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN 'Nữ' WHEN COALESCE(bn.gioitinh,0) = 1 THEN 'Nam' ELSE 'Chưa xác định' END as Gioitinh, COALESCE(bn.cmnd,'') as cmnd, bn.Diachi, bn.maxa, cast(to_char(dk.ngaydk, 'dd/MM/yyyy') as varchar) as ngayvv, cast(to_char(dk.ngaydk, 'dd/MM/yyyy') as varchar) as ngayrv, '' as lydovv, dk.maicd, dk.kqcdoan, '' as maicdp, '' as kqcdoanp FROM current.dmbenhnhan bn, current.psdangky dk WHERE COALESCE(bn.xoa,0) = 0 AND bn.mabn = dk.mabn AND dk.mabn = '" + mabn + "' AND dk.makb = '" + makb + "' AND COALESCE(dk.maba,'') = '' ORDER BY bn.mabn DESC) as tt, ( SELECT array_to_json(array_agg(quatrinh)) as quatrinh FROM ( SELECT '' iddienbien , COALESCE(qt.mach,0) as mach, COALESCE(qt.nhietdo,0) as nhietdo, qt.huyetap, COALESCE(qt.cannang,0) as cannang, COALESCE(qt.nhiptho,0) as nhiptho, cast(to_char(qt.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, qt.manv, nv.holot || ' ' || nv.ten as bacsi, qt.maicd, qt.kqcdoan, qt.maicdp, qt.kqcdoanp, qt.lydo, '' dienbien, '' chamsoc FROM current.khambenh qt LEFT JOIN current.dmnhanvien nv ON qt.manv = nv.manv WHERE qt.mabn = '" + mabn + "' AND qt.makb = '" + makb + "' AND COALESCE(qt.dakham,0) > 0 ) as quatrinh ) as qt, ( SELECT array_to_json(array_agg(thuoc)) as thuoc FROM ( SELECT hd.mahh, th.tenhh || '(' || th.tenhc || ')' as tenthuoc, th.dvt, CASE WHEN hd.loaixn IN ('nkt','ttt') THEN -hd.soluong ELSE hd.soluong END as soluong, hd.cachuong, cast(to_char(hd.giolap, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ct.manv, nv.holot || ' ' || nv.ten as bacsi, ct.maicd, ct.kqcdoan, ct.maicdp, ct.kqcdoanp, hd.iddienbien FROM current.pshdxn hd LEFT JOIN current.chungtu ct ON hd.sohd = ct.sohd LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv WHERE COALESCE(hd.xoa,0) = 0 AND hd.mabn = '" + mabn + "' AND hd.makh = '" + makb + "' AND COALESCE(hd.noitru,0) = 0 AND COALESCE(hd.kyhieu,'') != '' ORDER BY hd.iddienbien, hd.sohd ) as thuoc ) as thuoc, ( SELECT array_to_json(array_agg(cls)) as cls FROM ( SELECT macls, tencls, dvt, soluong, ngaykcb, manv, bacsi, maicd,kqcdoan, COALESCE(maicdp,'') as maicdp, COALESCE(kqcdoanp,'') as kqcdoanp, COALESCE(ketqua,'') as ketqua, trisobt FROM ( SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.makb = '" + makb + "' AND COALESCE(ls.noitru,0) = 0 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho NOT IN ('HA','XN','CN') UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.psmotaxn xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.makb = '" + makb + "' AND COALESCE(ls.noitru,0) = 0 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho = 'XN' AND dmls.maloai NOT IN ('ST','TC','DOM') UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.pssinhthiet xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.makb = '" + makb + "' AND COALESCE(ls.noitru,0) = 0 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho = 'XN' AND dmls.maloai = 'ST' UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, xn.ketluan_plaintext as ketqua, '' as batthuong FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.pskhamha xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.makb = '" + makb + "' AND COALESCE(ls.noitru,0) = 0 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho IN ('HA','CN') UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, '' as ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.pstebaotucung xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.makb = '" + makb + "' AND COALESCE(ls.noitru,0) = 0 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho IN ('XN') AND dmls.maloai = 'TC' UNION SELECT ls.macls, dmls.tencls, dmls.dvt, ls.soluong, cast(to_char(ls.ngaykcb, 'dd/MM/yyyy HH:mm') as varchar) as ngaykcb, ls.manv, nv.holot || ' ' || nv.ten as bacsi, ls.maicd, ls.kqcdoan, ls.maicdp, ls.kqcdoanp, ls.iddienbien, ls.idchidinh, '' as ketqua, dmls.trisobt FROM current.chidinhcls ls LEFT JOIN current.dmcls dmls ON ls.macls = dmls.macls LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv LEFT JOIN current.psdom xn ON ls.mabn = xn.mabn AND ls.makb = xn.makb AND ls.macls = xn.macls AND ls.ngaykcb = xn.ngaykcb WHERE COALESCE(ls.xoa,0) = 0 AND ls.mabn = '" + mabn + "' AND ls.makb = '" + makb + "' AND COALESCE(ls.noitru,0) = 0 AND COALESCE(ls.soluong,0) > 0 AND dmls.kho IN ('XN') AND dmls.maloai = 'DOM' ) as ls ORDER BY ls.iddienbien, ls.idchidinh ) as cls ) as cls ) as bn ) as benhnhan1 ";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return this.getOneRow(strSql);
        }
        /// <summary>
        /// Returns a flat JSON object with the identity fields of an admitted patient from
        /// current.dmbenhnhan and current.bnnoitru. It carries no treatment, drug or cls data.
        /// </summary>
        public Hashtable getJsonCurl(string mabn, string makb)
        {
            string strSql = "";
            try
            {
                // Both values are joined into the SQL text between quotes, so their quotes are
                // doubled first.
                mabn = EscapeSql(mabn);
                makb = EscapeSql(makb);
                strSql = "";
                strSql += "SELECT Row_to_json(final) AS ketqua \n";
                strSql += "FROM   (SELECT bn.Mabn, \n";
                strSql += "               nt.maba, \n";
                strSql += "               nt.makb, \n";
                strSql += "               bn.holot \n";
                strSql += "               || ' ' \n";
                strSql += "               || bn.ten                                           AS Hoten, \n";
                strSql += "               Cast(To_char(bn.ngaysinh, 'dd/MM/yyyy') AS VARCHAR) AS Ngaysinh, \n";
                strSql += "               CASE \n";
                // gioitinh 0 or null maps to 'Nữ', 1 maps to 'Nam', and any other value maps to
                // 'Chưa xác định'.
                strSql += "                 WHEN COALESCE(bn.gioitinh, 0) = 0 THEN 'Nữ' \n";
                strSql += "                 WHEN COALESCE(bn.gioitinh, 0) = 1 THEN 'Nam' \n";
                strSql += "                 ELSE 'Chưa xác định' \n";
                strSql += "               END                                                 AS Gioitinh, \n";
                strSql += "               COALESCE(bn.cmnd, '')                               AS cmnd, \n";
                strSql += "               bn.Diachi, \n";
                strSql += "               bn.maxa \n";
                strSql += "        FROM   CURRENT.dmbenhnhan bn, \n";
                strSql += "               CURRENT.bnnoitru nt \n";
                strSql += "        WHERE  COALESCE(bn.xoa, 0) = 0 \n";
                strSql += "               AND bn.mabn = nt.mabn \n";
                strSql += "               AND nt.mabn = '" + mabn + "' \n";
                // The second argument, named makb, is compared here with nt.maba.
                strSql += "               AND nt.maba = '" + makb + "' \n";
                strSql += "               AND COALESCE(nt.namvien, 0) = 1 \n";
                strSql += "               AND COALESCE(nt.ravien, 0) > 0 \n";
                // Length(maxa) > 6 drops patients whose maxa is null or six characters or shorter:
                // a seven-character maxa passes, a six-character one does not. This is combined
                // with the namvien 1 and ravien above 0 conditions.
                strSql += "               AND Length(maxa) > 6) AS final ";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return this.getOneRow(strSql);
        }
    }
}
