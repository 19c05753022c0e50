/*
 * Builds PostgreSQL query text for inpatient records, test catalogues and test orders, and runs it
 * with getTable or getOneRow on this instance, returning a DataTable or a one-row Hashtable. The
 * constructor copies Conn from an inner LORDELIX.Adapters object, and Instance hands out one
 * lazily created shared object. Caller values are spliced into the SQL as quoted literals after
 * sqlValue doubles their apostrophes, and sqlList does the same for comma-separated lists. The two
 * IPC entry points choose a private builder by message name, run its text and return one column
 * holding a JSON document. Lookup methods rethrow failures, while the IPC entry points print them
 * and return an empty table.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using LORDELIX.Common;
using LORDELIX.Common.Classes;
using LORDELIX.Common.Forms;
using LORDELIX.Common.Forms.Control;
using LORDELIX.Common.UC;
using Npgsql;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace LORDELIX.CLS.Classes
{
    public partial class Adapters : Functions
    {
        #region Khai bao

        NpgsqlTransaction trans;
        private static Adapters instance = null;

        /// <summary>
        /// The getter creates the object on first access and returns that same object afterwards.
        /// The constructor is public, so code can also build separate instances that never touch
        /// this shared one.
        /// </summary>
        public static Adapters Instance
        {
            get
            {
                if (instance == null)
                    instance = new Adapters();
                return instance;
            }
            private set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this object already exists when
        /// the constructor reads its Conn.
        /// </summary>
        LORDELIX.Adapters objAdapter = new LORDELIX.Adapters();
        public Adapters()
        {
            // This class does not build a connection of its own. It reuses the Conn of the
            // LORDELIX.Adapters object created for this instance.
            this.Conn = objAdapter.Conn;
        }

        /// <summary>
        /// Doubles every apostrophe so the value stays inside one SQL string literal: O'Neil
        /// becomes O''Neil, and the callers wrap it as 'O''Neil'. A null comes back as null, and C#
        /// concatenation turns that into nothing, so the caller ends up with an empty literal.
        /// </summary>
        private static string sqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into quoted SQL literals for an IN clause. Each item is
        /// trimmed, unwrapped if it is already quoted, and quoted again, so "A01, 'B''2'" becomes
        /// 'A01','B''2'. Every comma splits, including one inside a quoted item.
        /// </summary>
        private static string sqlList(string values)
        {
            // Null, empty or blank input comes back exactly as passed, with no quoting.
            if (string.IsNullOrWhiteSpace(values))
                return values;
            string[] items = values.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // An item already wrapped in apostrophes is unwrapped and its doubled apostrophes
                // are collapsed, so sqlValue does not double them a second time. For 'B''2' this
                // gives B'2, which is then quoted again as 'B''2'. A lone apostrophe is too short
                // to unwrap and becomes ''''.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    item = item.Substring(1, item.Length - 2).Replace("''", "'");
                // Every item leaves quoted, so numeric-looking values such as 10 are sent as the
                // text literal '10'.
                items[i] = "'" + sqlValue(item) + "'";
            }
            return string.Join(",", items);
        }
        #endregion
        #region IPCVN
        /// <summary>
        /// Reads the gender list ordered by id and renames the label column to ten. The table name
        /// is written inline instead of coming from clsTables.
        /// </summary>
        public DataTable getDMGioiTinh()
        {
            DataTable dt = new DataTable();
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT id, gioitinh as ten ";
                sql += " FROM current.dmgioitinh ";
                sql += " ORDER BY id ";

                dt = this.getTable(sql);
            }
            catch (Exception ex)
            {
                // Any failure from getTable reaches the caller. The table built at the start is
                // discarded once getTable succeeds.
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Loads one inpatient stay for a patient and record, optionally narrowed to a department,
        /// joined to registration, patient, category and unit data. getOneRow turns the result into
        /// a Hashtable keyed by the column aliases below.
        /// </summary>
        public Hashtable getThongTin(string pmabn, string pmaba, string pmakb)
        {
            Hashtable hsttXacNhan = new Hashtable();
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT nt.mabn, nt.maba, nt.makb, bn.holot, bn.ten, nt.namsinh, ";
                // When namsinh is null or 0, the full birth date is returned as dd/MM/yyyy, for
                // example 05/03/1980. Otherwise only the year, 1980, is returned.
                sql += " CASE WHEN COALESCE(nt.namsinh,0) = 0 THEN ";
                sql += "      CAST(to_char(bn.ngaysinh,'DD/MM/YYYY') as varchar)";
                sql += "      ELSE CAST(to_char(bn.ngaysinh,'YYYY') as varchar) END as ngaysinh, COALESCE(bn.gioitinh,0) as gioitinh,";
                // A null gender counts as 0, so both 0 and null give 'Nữ'. Any other value gives
                // 'Nam'. The numeric code is also returned as gioitinh.
                sql += " case when COALESCE(bn.gioitinh,0) = 0 then 'Nữ' else 'Nam' end as sgioitinh, dk.tuoi, ";
                // The age unit code maps 1 to an empty label, 2 to 'Tháng' and 3 to 'Ngày'. Null,
                // 0 and anything else give 'Sai tuổi'.
                sql += " case when COALESCE(dk.dvttuoi,0) = 1 then '' ";
                sql += "      when COALESCE(dk.dvttuoi,0) = 2 then 'Tháng' ";
                sql += "      when COALESCE(dk.dvttuoi,0) = 3 then 'Ngày' ";
                sql += "      else 'Sai tuổi' end as dvttuoi, ";
                sql += " nt.madt, dt.tendt, nt.mathe, nt.mabvdk,";
                sql += " case when nt.ngaybd::date is NULL then null else nt.ngaybd end ngaybd, ";
                sql += " case when nt.ngaykt::date is NULL then null else nt.ngaykt end ngaykt, ";
                sql += " nt.ngayvv, nt.ngayrv, nt.soluu, bn.diachi, nt.madv, dv.tendv, nt.madvvv,";
                // The test looks at namrv, but the value returned is the year of ngayrv. When
                // namrv is null or empty, the current server year is used instead.
                sql += " CASE WHEN COALESCE(nt.namrv,'') = '' then ";
                sql += "      CAST(to_char(LOCALTIMESTAMP,'YYYY') as varchar) ";
                sql += "      ELSE cast(to_char(nt.ngayrv,'YYYY') as varchar) end as namrv, ";
                // Height is multiplied by 100, so a stored 1.65 comes back as 165.
                sql += " nt.sogiuong, nt.lydovv, nt.mach, nt.nhietdo, nt.nhiptho, nt.huyetap, nt.chieucao*100 as chieucao, nt.cannang ";
                sql += " FROM " + clsTables.bnnoitru + " as nt ";
                sql += "       LEFT JOIN  " + clsTables.psdangky + " dk ON nt.mabn = dk.mabn AND nt.maba = dk.maba AND nt.makb = dk.makb ";
                sql += "       LEFT JOIN  " + clsTables.dmbenhnhan + " bn ON nt.mabn = bn.mabn ";
                sql += "       LEFT JOIN  " + clsTables.dmdoituong + " dt ON nt.madt = dt.madt ";
                sql += "       LEFT JOIN  " + clsTables.dmdonvi + " dv ON nt.madv = dv.madv ";
                // Only stays with namvien equal to 1 qualify. A null namvien counts as 0 and is
                // excluded.
                sql += " WHERE  COALESCE(nt.namvien,0) = 1 ";
                sql += "   AND nt.mabn = '" + sqlValue(pmabn) + "' ";
                sql += "   AND nt.maba = '" + sqlValue(pmaba) + "' ";
                // When pmakb is null or empty, no department filter is added, and every stay of
                // that patient and record can match.
                if (!string.IsNullOrEmpty(pmakb))
                    sql += "   AND nt.makb = '" + sqlValue(pmakb) + "' ";

                hsttXacNhan = this.getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return hsttXacNhan;
        }

        #region CLS

        /// <summary>
        /// Returns the active test catalogue, joined to type and specialty names. Null prices come
        /// back as 0, and tenloai is taken unqualified from the joined type table.
        /// </summary>
        public DataTable getDMCLS()
        {
            DataTable dt = new DataTable();
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT ls.macls, ls.tencls, mh.tenck, ls.dvt, COALESCE(ls.giabh07, 0) as giabh, ";
                sql += "  COALESCE(ls.giadan07,0) as giadan, COALESCE(ls.giadv07,0) as giadv, ls.maloai, ls.kho, ";
                // The WHERE clause below only keeps rows whose macha is null or empty. After this
                // COALESCE, a null becomes a single space while an empty value stays empty.
                sql += "  COALESCE(ls.macha, ' ') as macha, ls.laybo, ls.sttxn, ls.bhyt, ls.giausd,  ";
                sql += "  COALESCE(ls.ktcao, 0) as ktcao, COALESCE(ls.ldanh, 0) as ldanh, COALESCE(ls.pttraituyen, 0) as pttraituyen, ";
                sql += "    tenloai, ls.thuchien, COALESCE(ls.chiphint,0) chiphint, ls.diengiaicls ";

                sql += "  FROM " + clsTables.dmcls + " as ls  ";
                sql += "    LEFT OUTER JOIN " + clsTables.dmloaicls + " as lls ON ls.maloai = lls.maloai ";
                sql += "    LEFT OUTER JOIN " + clsTables.mahoack917 + " as mh ON ls.mack = mh.mack ";
                // Keeps only in-use, top-level entries. A null sudung counts as 0 and is excluded.
                sql += " WHERE COALESCE(ls.sudung,0) = 1   and COALESCE(ls.macha, '') = '' ";
                // A null gioitinh counts as 0 and passes the != 1 test. The tt37 flag must be 1,
                // and entries with a null or zero giabh07 price are dropped.
                sql += "    AND COALESCE(ls.gioitinh,0) != 1  AND COALESCE(ls.tt37,0) = 1 AND COALESCE(ls.giabh07, 0) > 0 ";
                sql += "    ORDER BY ls.stt, ls.sttxn, ls.tencls ";

                dt = this.getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Lists one patient's test orders for a record, with catalogue prices, the doctor's and
        /// the entering user's names, and a text label of who ordered what and when.
        /// </summary>
        public DataTable getChiDinhCLS(string pmabn, string pmaba)
        {
            DataTable data = new DataTable();
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT mabn, maba, makb, madt, madt as madttam, ls.madv, ls.madv_dichvu, maphong, ls.manv, ls.macls, ";
                sql += "     dm.thuchien, coalesce(ls.tile, 0)::integer as tile2, coalesce(ls.tile, 0)::integer as tile_tam, ls.giabhdm, ";
                sql += "     tencls,ls.tenclsphu, coalesce(tencls, '') || ' ' || coalesce(ls.tenclsphu, '') as tenmoi, soluong, ";
                // These integer flags become booleans: 0 is false and any other value is true.
                // dichvu and miengiam are not wrapped in COALESCE, so a null stays null, while a
                // null thuphi becomes false.
                sql += "     (ls.dichvu :: int ::boolean) as dichvu, (coalesce(thuphi, 0) :: int ::boolean) as thuphi , ";
                sql += "     (miengiam:: int ::boolean) as miengiam, ls.ptmiengiam, chenhlech, ";
                // Only a tinhtrang of exactly 0 gives true. A null fails the comparison and falls
                // to the else branch, giving false.
                sql += "     case when tinhtrang = 0 then true else false end as tinhtrang, ";
                sql += "     dongia, coalesce(dm.giadan07, 0) as giadan, coalesce(dm.giadv07, 0) as giadv, ls.giabh, thanhtien, ";
                sql += "     thanhtienmg, ls.dongiausd as giausd, thanhtienusd, tygia, ";
                sql += "     dm.maloai, dm.kho, macha, dm.laybo as laybo, 0 as stt, 0 as trangthai, ngaykcb, dathu, ";
                sql += "     dath, mathe, ls.thangkt, ls.namkt, ngaycd, ls.bhyt,ls.bhyt as bhyt_tam, ls.ktcao, coalesce(ls.ldanh, 0) as ldanh, ";
                sql += "     coalesce(ls.pttraituyen, 0) as pttraituyen, ";
                // PostgreSQL's || yields null when any operand is null. If either staff join finds
                // no match, or ngaykcb is null, the whole chidinh text is null.
                sql += "     cast(to_char(ngaykcb, 'yyyy.MM.dd HH24:MI:SS') as varchar) || '; Bác sĩ : ' || nv.holot || ' ' || nv.ten || '; Nhân viên : ' || nv1.holot || ' ' || nv1.ten as chidinh, ";
                // A non-empty trisobt is appended in parentheses, so tencls X with trisobt 5 gives
                // X (5). A null or empty trisobt leaves just tencls.
                sql += "     CASE WHEN COALESCE(trisobt, '') != '' THEN tencls || ' (' || trisobt || ')' ELSE tencls END as chisobt, coalesce(ls.chiphint, 0) chiphint, ";
                sql += "     ls.buong, ls.sogiuong as giuong, nv.holot || ' ' || nv.ten as tenbs , ls.maicd, ls.kqcdoan, ";
                sql += "     ls.idchidinh ";
                // DISTINCT over every column collapses rows of chidinhcls that are identical in
                // all fields before any join.
                sql += " FROM(select distinct cdls.* from current.chidinhcls  as cdls ) ls ";
                sql += "     LEFT JOIN current.dmnhanvien nv on ls.manv = nv.manv ";
                sql += "         LEFT JOIN  current.dmnhanvien nv1 on ls.taikhoan = nv1.taikhoan ";
                // The inner join drops orders whose macls has no catalogue row. The macha = ''
                // test below also drops entries with a null macha.
                sql += "         INNER JOIN  current.dmcls dm ON ls.macls = dm.macls ";
                // Deleted rows are excluded, with a null xoa treated as 0. toacon must likewise be
                // null or 0.
                sql += " WHERE mabn = '" + sqlValue(pmabn) + "' AND maba = '" + sqlValue(pmaba) + "' AND coalesce(xoa,0) = 0 ";
                sql += "         AND COALESCE(toacon, 0) = 0 ";
                sql += "         AND dm.macha = '' ";
                // The fixed-width yyyyMMddHH24MISS text sorts the same way as the timestamp
                // itself. Rows with a null ngaykcb sort last, as PostgreSQL puts nulls last in
                // ascending order.
                sql += " ORDER BY to_char(ls.ngaykcb, 'yyyyMMddHH24MISS') ";

                data = this.getTable(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Picks a JSON builder by message name, runs the generated query, and returns its single
        /// row with one column, final. meorders here uses the overload without test filters.
        /// </summary>
        public DataTable toDieuTriIPC(string patientNo, string emrNo,
                    string msg, string documentName, string documentNo, string documentDate,
                    string squery, string tid, string gid)
        {
            string strSQL = "";

            DataTable dt = new DataTable();
            try
            {
                // ToLower makes the match case-insensitive, so MEDICATIONS is handled like
                // medications. A null msg throws here and ends up in the catch below.
                switch (msg.ToLower())
                {
                    case "taotodieutri":
                        strSQL = "";
                        strSQL += toDieuTri(patientNo, emrNo, msg, documentName, documentNo, documentDate, squery, tid, gid);
                        break;
                    case "medications":
                        strSQL = "";
                        strSQL += this.medications(patientNo, emrNo, msg, documentName, documentNo, documentDate, squery, tid, gid);

                        break;
                    case "meorders":
                        strSQL = "";
                        strSQL += this.meorders(patientNo, emrNo, msg, documentName, documentNo, documentDate, squery, tid, gid);

                        break;
                };

                // If msg matches none of the cases, strSQL is still the empty string when it
                // reaches getTable.
                dt = this.getTable(strSQL);
            }
            catch (Exception ae)
            {
                // Failures are written to the console and not rethrown. The caller then receives
                // the table created at the start, which has no columns or rows.
                Console.WriteLine(ae.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Works like toDieuTriIPC, but the meorders message also passes macls and idchidinh lists,
        /// restricting the result to those tests and order ids.
        /// </summary>
        public DataTable getCLSIPC(string patientNo, string emrNo,
            string msg, string documentName, string documentNo, string documentDate,
            string squery, string tid, string gid,string macls,string idchidinh)
        {
            string strSQL = "";

            DataTable dt = new DataTable();
            try
            {
                switch (msg.ToLower())
                {
                    case "taotodieutri":
                        strSQL = "";
                        strSQL += toDieuTri(patientNo, emrNo, msg, documentName, documentNo, documentDate, squery, tid, gid);
                        break;
                    case "medications":
                        strSQL = "";
                        strSQL += this.medications(patientNo, emrNo, msg, documentName, documentNo, documentDate, squery, tid, gid);

                        break;
                    case "meorders":
                        strSQL = "";
                        // Uses the overload that adds IN filters on macls and idchidinh.
                        strSQL += this.meorders(patientNo, emrNo, msg, documentName, documentNo, documentDate, squery, tid, gid,macls,idchidinh);

                        break;
                };

                dt = this.getTable(strSQL);
            }
            catch (Exception ae)
            {
                Console.WriteLine(ae.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns, without running it, a query that nests one record's drug lines and test orders
        /// under each progress note, then wraps them in a JSON envelope. Layer l unions both
        /// sources, l1 builds objects, l2 and l4 aggregate them into arrays, and l6 adds the
        /// header. row_to_json(final) yields a single JSON value.
        /// </summary>
        private string toDieuTri(string patientNo, string emrNo,
                    string msg, string documentName, string documentNo, string documentDate,
                    string squery, string tid, string gid)
        {
            string strSQL = "";
            try
            {
                #region Script
                strSQL = "";
                strSQL += " SELECT row_to_json(final) as final ";
                strSQL += " FROM ";
                strSQL += " ( ";
                // The header fields are echoed back as quoted literals. PostgreSQL folds unquoted
                // aliases to lowercase, so patientNo appears in the JSON as patientno.
                strSQL += "     SELECT  '" + sqlValue(msg) + "' as msg, '" + sqlValue(patientNo) + "' as patientNo, '" + sqlValue(emrNo) + "' as emrNo, '" + sqlValue(documentName) + "' as documentName, '" + sqlValue(documentNo) + "' as documentNo, '" + sqlValue(documentDate) + "' as documentDate, '" + sqlValue(squery) + "' as query, '" + sqlValue(tid) + "' as tid, '" + sqlValue(gid) + "' as gid, data ";
                strSQL += "     FROM (  ";
                strSQL += "           SELECT json_build_object('todieutri_dienbienvaylenh', l5.todieutri_dienbienvaylenh) as data ";
                strSQL += "           FROM (  ";
                // This aggregate has no GROUP BY, so it always yields exactly one row. When the
                // record has no drug lines or orders, array_agg returns null, and
                // todieutri_dienbienvaylenh is null in the output.
                strSQL += "                 SELECT array_to_json(array_agg(json_build_object('daymonth', l4.daymonth,'time',l4.time,'todieutri_dienbien', l4.todieutri_dienbien,'todieutri_ylenh', l4.todieutri_ylenh))) as todieutri_dienbienvaylenh  ";
                strSQL += "                 FROM ( ";
                strSQL += "                       SELECT l3.daymonth, l3.time, l3.todieutri_dienbien, ";
                // Each note's instruction object holds an empty ylenh plus the arrays of
                // prescriptions and order sheets built in l2.
                strSQL += "                           json_build_object('ylenh', l3.ylenh, 'danhsachdonthuoc', l3.danhsachdonthuoc, 'danhsachphieuchidinh', l3.danhsachphieuchidinh) as todieutri_ylenh ";
                strSQL += "                       FROM (  ";
                strSQL += "                             SELECT l2.iddienbien, l2.daymonth, l2.time, l2.todieutri_dienbien, l2.ylenh,  ";
                // Grouped per progress note. Each l1 row adds one entry to both arrays, so a note
                // with one prescription and one order sheet gets two entries in each list, one of
                // them made of placeholder values.
                strSQL += "                                 array_to_json(array_agg(json_build_object('donthuoc', l2.donthuoc))) as danhsachdonthuoc,  ";
                strSQL += "                                 array_to_json(array_agg(json_build_object('phieuchidinh', l2.phieuchidinh))) as danhsachphieuchidinh  ";
                strSQL += "                             FROM (  ";
                strSQL += "                                   SELECT l1.iddienbien, l1.daymonth, l1.time, l1.todieutri_dienbien, l1.ylenh,  ";
                strSQL += "                                          json_build_object('bacsikedonthuoc', l1.bacsikedonthuoc, 'ngaykedonthuoc', l1.ngaykedonthuoc, 'danhsachthuoc', l1.danhsachthuoc) as donthuoc,  ";
                strSQL += "                                          json_build_object('phieuchidinhbacsy', l1.phieuchidinhbacsy, 'phieuchidinhngay', l1.phieuchidinhngay,'report',l1.report, 'danhsachchidinh', l1.danhsachchidinh) as phieuchidinh  ";
                strSQL += "                                   FROM (  ";
                strSQL += "                                           SELECT l.iddienbien, l.daymonth, l.time, l.todieutri_dienbien, l.ylenh,  ";
                strSQL += "                                               l.bacsikedonthuoc, ngaykedonthuoc, l.phieuchidinhbacsy, l.phieuchidinhngay, l.report,  ";
                // Rows are grouped by note and by the doctor and date fields of both sides. One
                // drug line from each branch therefore lands in separate groups, because their
                // placeholder values differ.
                strSQL += "                                               array_to_json(array_agg(json_build_object('tenthuoc', l.tenthuoc, 'soluongthuoc', l.soluongthuoc, 'cachdungthuoc', l.cachdungthuoc))) as danhsachthuoc,  ";
                strSQL += "                                               array_to_json(array_agg(json_build_object('tenchidinh', l.tenchidinh,'noithuchienchidinh',l.noithuchienchidinh,'paraid', l.paraid))) as danhsachchidinh  ";
                strSQL += "                                           FROM (  ";
                // First branch: one row per prescribed drug line, with the order-sheet fields
                // filled with single spaces. dt is a left join, so a voucher with no matching note
                // yields null note fields.
                strSQL += "                                                 SELECT dt.iddienbien, CAST(to_char(dt.ngaygio, 'dd/MM/yyyy') as varchar) as daymonth,  ";
                strSQL += "                                                        cast(to_char(dt.ngaygio, 'HH24:MI:SS') as varchar) as time,  ";
                strSQL += "                                                        dt.dienbien as todieutri_dienbien,  ";
                strSQL += "                                                        '' ylenh, nv.holot || ' ' || nv.ten as bacsikedonthuoc,  ";
                strSQL += "                                                      CAST(to_char(ct.ngayhd, 'dd/MM/yyyy') as varchar) as ngaykedonthuoc,  ";
                strSQL += "                                                      th.tenhh as tenthuoc, hd.soluong as soluongthuoc, hd.cachuong as cachdungthuoc,  ";
                strSQL += "                                                      ' ' as phieuchidinhbacsy,  ";
                strSQL += "                                                      ' ' as phieuchidinhngay,  ";
                strSQL += "                                                      ' ' as report,  ";
                strSQL += "                                                      ' ' as tenchidinh,  ";
                strSQL += "                                                      ' ' as noithuchienchidinh, ";
                // paraid comes from the voucher's idchidinh, even on the drug branch.
                strSQL += "                                                      ct.idchidinh as paraid ";
                strSQL += "                                                 FROM current.chungtu as ct ";
                // Lines are matched to vouchers only on mabn and makh. The sohd comparison in
                // WHERE then keeps only lines of the same voucher.
                strSQL += "                                                     LEFT JOIN current.pshdxn hd ON ct.mabn = hd.mabn AND ct.makh = hd.makh ";
                strSQL += "                                                     LEFT JOIN current.qtdieutri dt ON ct.mabn = dt.mabn AND ct.makh = dt.maba AND ct.iddienbien = dt.iddienbien ";
                strSQL += "                                                     LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv ";
                strSQL += "                                                     LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                strSQL += "                                                 WHERE ct.mabn = '" + sqlValue(patientNo) + "' AND ct.makh = '" + sqlValue(emrNo) + "' ";
                // Because this comparison sits in WHERE, vouchers for which the left join found no
                // line are removed, along with lines from other vouchers of the same patient and
                // record.
                strSQL += "                                                   AND ct.sohd = hd.sohd ";
                strSQL += "                                                   AND COALESCE(ct.xoa,0) = 0 ";
                strSQL += "                                                   AND COALESCE(hd.xoa,0) = 0 ";
                // UNION ALL takes its column names from the first branch, so the second branch's
                // aliases do not rename anything. Its columns line up by position only.
                strSQL += "                                                 UNION ALL ";
                strSQL += "                                                 SELECT dt.iddienbien, CAST(to_char(dt.ngaygio, 'dd/MM/yyyy') as varchar) as daymonth, ";
                strSQL += "                                                      cast(to_char(dt.ngaygio, 'HH24:MI:SS') as varchar) as time, ";
                strSQL += "                                                      dt.dienbien as todieutri_dienbien,'' ylenh, ";
                strSQL += "                                                      '' as bacsikedonthuoc, ";
                strSQL += "                                                      '' as ngaykedonthuoc, ";
                strSQL += "                                                      '' as tenthuoc, ";
                strSQL += "                                                      0 as soluongthuoc, ";
                strSQL += "                                                      '' as cachdungthuoc, ";
                // By position, this fills the column named phieuchidinhbacsy in the first branch,
                // whatever its own alias says.
                strSQL += "                                                      nv.holot || ' ' || nv.ten as phieuchidinhbacsi, ";
                strSQL += "                                                      CAST(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as phieuchidinhngay, ";
                strSQL += "                                                   lls.tenloai as report, ";
                strSQL += "                                                   cls.tencls as tenchidinh,dv.tendv as noithuchienchidinh, ls.idchidinh as paraid ";
                // Second branch: one row per test order, with the drug fields set to empty text
                // and a quantity of 0.
                strSQL += "                                                 FROM current.chidinhcls as ls ";
                strSQL += "                                                     LEFT JOIN current.dmcls cls ON ls.macls = cls.macls ";
                strSQL += "                                                     LEFT JOIN current.dmloaicls lls ON cls.maloai = lls.maloai ";
                strSQL += "                                                     LEFT JOIN current.qtdieutri dt ON ls.mabn = dt.mabn AND ls.maba = dt.maba AND ls.iddienbien = dt.iddienbien ";
                strSQL += "                                                     LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                strSQL += "                                                     LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv ";
                strSQL += "                                                 WHERE ls.mabn = '" + sqlValue(patientNo) + "' AND ls.maba = '" + sqlValue(emrNo) + "' ";
                strSQL += "                                                   AND COALESCE(ls.xoa,0) = 0 ";
                // Only orders whose catalogue entry has an empty macha pass. An order with no
                // catalogue row gets a null macha and is excluded.
                strSQL += "                                                   AND cls.macha ='' ";
                strSQL += "                                              ) as l ";
                // l.ngaykedonthuoc in this list is the same column the select names without a
                // prefix.
                strSQL += "                                           GROUP BY l.iddienbien, l.daymonth, l.time, l.todieutri_dienbien, l.ylenh, ";
                strSQL += "                                               l.bacsikedonthuoc, l.ngaykedonthuoc, l.phieuchidinhbacsy, l.phieuchidinhngay, l.report ";
                strSQL += "                                   ) as l1 ";
                strSQL += "                             ) as l2 ";
                strSQL += "                             GROUP BY l2.iddienbien, l2.daymonth, l2.time, l2.todieutri_dienbien, l2.ylenh ";
                strSQL += "                       ) as l3 ";
                strSQL += "                 ) as l4 ";
                strSQL += "           ) as l5 ";
                strSQL += "     ) as l6 ";
                strSQL += " ) as final ";
                #endregion
            }
            catch (Exception ae)
            {
                throw ae;
            }
            return strSQL;
        }

        /// <summary>
        /// Returns, without running it, a query that groups one record's drug lines into
        /// prescriptions under a JSON envelope. It adds each drug's unit, which the toDieuTri
        /// version does not include.
        /// </summary>
        private string medications(string patientNo, string emrNo,
                    string msg, string documentName, string documentNo, string documentDate,
                    string squery, string tid, string gid)
        {
            string strSQL = "";
            try
            {
                #region Script
                strSQL = "";
                strSQL += " SELECT row_to_json(final) as final ";
                strSQL += " FROM ";
                strSQL += " ( ";
                strSQL += "     SELECT  '" + sqlValue(msg) + "' as msg, '" + sqlValue(patientNo) + "' as patientno, '" + sqlValue(emrNo) + "' as emrno, '" + sqlValue(documentName) + "' as documentname, '" + sqlValue(documentNo) + "' as documentno, '" + sqlValue(documentDate) + "' as documentdate, '" + sqlValue(squery) + "' as query, '" + sqlValue(tid) + "' as tid, '" + sqlValue(gid) + "' as gid, data ";
                strSQL += "     FROM (  ";
                strSQL += "           SELECT json_build_object('danhsachdonthuoc', l3.danhsachdonthuoc) as data ";
                strSQL += "           FROM ( ";
                strSQL += "                 SELECT array_to_json(array_agg(json_build_object('donthuoc', l2.donthuoc))) as danhsachdonthuoc ";
                strSQL += "                 FROM ( ";
                strSQL += "                       SELECT json_build_object('bacsikedonthuoc', l1.bacsikedonthuoc, 'ngaykedonthuoc', l1.ngaykedonthuoc, 'danhsachthuoc', l1.danhsachthuoc) as donthuoc ";
                strSQL += "                       FROM ( ";
                // Lines are grouped by prescribing doctor's name and voucher date. Three drugs
                // ordered by the same doctor on 12/04/2023, across any number of vouchers, become
                // one donthuoc holding three entries.
                strSQL += "                             SELECT l.bacsikedonthuoc, ngaykedonthuoc, ";
                strSQL += "                                 array_to_json(array_agg(json_build_object('cachdungthuoc', l.cachdungthuoc,'tenthuoc', l.tenthuoc, 'soluongthuoc', l.soluongthuoc, 'donvithuoc', l.donvithuoc))) as danhsachthuoc ";
                strSQL += "                             FROM ( ";
                // If the voucher's manv has no staff row, the name is null, and all such lines
                // share one group with a null doctor.
                strSQL += "                                   SELECT nv.holot || ' ' || nv.ten as bacsikedonthuoc, ";
                strSQL += "                                        CAST(to_char(ct.ngayhd, 'dd/MM/yyyy') as varchar) as ngaykedonthuoc, ";
                strSQL += "                                        th.tenhh as tenthuoc, hd.soluong as soluongthuoc, hd.cachuong as cachdungthuoc, ";
                strSQL += "                                        th.dvt as donvithuoc ";
                strSQL += "                                   FROM current.chungtu as ct ";
                strSQL += "                                       LEFT JOIN current.pshdxn hd ON ct.mabn = hd.mabn AND ct.makh = hd.makh ";
                strSQL += "                                       LEFT JOIN current.qtdieutri dt ON ct.mabn = dt.mabn AND ct.makh = dt.maba AND ct.iddienbien = dt.iddienbien ";
                strSQL += "                                       LEFT JOIN current.dmnhanvien nv ON ct.manv = nv.manv ";
                strSQL += "                                       LEFT JOIN current.dmthuoc th ON hd.mahh = th.mahh ";
                // As in toDieuTri, the sohd match keeps only vouchers that have lines.
                strSQL += "                                   WHERE ct.mabn = '" + sqlValue(patientNo) + "' AND ct.makh = '" + sqlValue(emrNo) + "' ";
                strSQL += "                                     AND ct.sohd = hd.sohd ";
                strSQL += "                                     AND COALESCE(ct.xoa,0) = 0 ";
                strSQL += "                                     AND COALESCE(hd.xoa,0) = 0 ";
                strSQL += "                                ) as l ";
                strSQL += "                             GROUP BY l.bacsikedonthuoc, l.ngaykedonthuoc ";
                strSQL += "                             ) as l1 ";
                strSQL += "                       ) as l2 ";
                strSQL += "                 ) as l3 ";
                strSQL += "           ) as l4 ";
                strSQL += " ) as final ";
                #endregion
            }
            catch (Exception ae)
            {
                throw ae;
            }
            return strSQL;
        }

        /// <summary>
        /// Returns, without running it, a query that groups one record's test orders into order
        /// sheets under a JSON envelope. No lines exist on this path, so the aggregate at l3 still
        /// yields one row with a null list.
        /// </summary>
        private string meorders(string patientNo, string emrNo,
                    string msg, string documentName, string documentNo, string documentDate,
                    string squery, string tid, string gid)
        {
            string strSQL = "";
            try
            {
                #region Script
                strSQL = "";
                strSQL += " SELECT row_to_json(final) as final ";
                strSQL += " FROM ";
                strSQL += " ( ";
                strSQL += "     SELECT  '" + sqlValue(msg) + "' as msg, '" + sqlValue(patientNo) + "' as patientno, '" + sqlValue(emrNo) + "' as emrno, '" + sqlValue(documentName) + "' as documentname, '" + sqlValue(documentNo) + "' as documentno, '" + sqlValue(documentDate) + "' as documentdate, '" + sqlValue(squery) + "' as query, '" + sqlValue(tid) + "' as tid, '" + sqlValue(gid) + "' as gid, data ";
                strSQL += "     FROM (  ";
                strSQL += "           SELECT json_build_object('danhsachphieuchidinh', l3.danhsachphieuchidinh) as data ";
                strSQL += "           FROM ( ";
                strSQL += "                 SELECT array_to_json(array_agg(json_build_object('phieuchidinh', l2.phieuchidinh))) as danhsachphieuchidinh ";
                strSQL += "                 FROM ( ";
                strSQL += "                       SELECT json_build_object('phieuchidinhbacsy', l1.phieuchidinhbacsy, 'phieuchidinhngay', l1.phieuchidinhngay,'report',l1.report, 'danhsachchidinh', l1.danhsachchidinh) as phieuchidinh ";
                strSQL += "                       FROM ( ";
                // An order sheet is one doctor, one day and one test type. Two blood tests and one
                // scan ordered by the same doctor on the same day produce two sheets: one holding
                // two tests and one holding one.
                strSQL += "                             SELECT l.phieuchidinhbacsy, l.phieuchidinhngay, l.report, ";
                strSQL += "                                     array_to_json(array_agg(json_build_object('tenchidinh', l.tenchidinh,'noithuchienchidinh',l.noithuchienchidinh,'paraid', l.paraid))) as danhsachchidinh ";
                strSQL += "                             FROM ( ";
                strSQL += "                                   SELECT nv.holot || ' ' || nv.ten as phieuchidinhbacsy, ";
                strSQL += "                                        CAST(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as phieuchidinhngay, ";
                strSQL += "                                     lls.tenloai as report, ";
                strSQL += "                                     cls.tencls as tenchidinh,dv.tendv as noithuchienchidinh, ls.idchidinh as paraid ";
                strSQL += "                                   FROM current.chidinhcls as ls ";
                strSQL += "                                       LEFT JOIN current.dmcls cls ON ls.macls = cls.macls ";
                strSQL += "                                       LEFT JOIN current.dmloaicls lls ON cls.maloai = lls.maloai ";
                strSQL += "                                       LEFT JOIN current.qtdieutri dt ON ls.mabn = dt.mabn AND ls.maba = dt.maba AND ls.iddienbien = dt.iddienbien ";
                strSQL += "                                       LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                strSQL += "                                       LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv ";
                // Rows with a test that is missing from the catalogue or has a null macha are
                // excluded.
                strSQL += "                                   WHERE ls.mabn = '" + sqlValue(patientNo) + "' AND ls.maba = '" + sqlValue(emrNo) + "' ";
                strSQL += "                                     AND COALESCE(ls.xoa,0) = 0 ";
                strSQL += "                                     AND cls.macha ='' ";
                strSQL += "                                 ) as l ";
                strSQL += "                             GROUP BY l.phieuchidinhbacsy, l.phieuchidinhngay, l.report ";
                strSQL += "                     ) as l1 ";
                strSQL += "                     ) as l2 ";
                strSQL += "               ) as l3 ";
                strSQL += "     	) as l4 ";
                strSQL += " ) as final ";
                #endregion
            }
            catch (Exception ae)
            {
                throw ae;
            }
            return strSQL;
        }

        /// <summary>
        /// Same query as the overload above, narrowed to the given test codes and order ids. A row
        /// must match both lists.
        /// </summary>
        private string meorders(string patientNo, string emrNo,
                    string msg, string documentName, string documentNo, string documentDate,
                    string squery, string tid, string gid, string macls,string idchidinh)
        {
            string strSQL = "";
            try
            {
                #region Script
                strSQL = "";
                strSQL += " SELECT row_to_json(final) as final ";
                strSQL += " FROM ";
                strSQL += " ( ";
                strSQL += "     SELECT  '" + sqlValue(msg) + "' as msg, '" + sqlValue(patientNo) + "' as patientno, '" + sqlValue(emrNo) + "' as emrno, '" + sqlValue(documentName) + "' as documentname, '" + sqlValue(documentNo) + "' as documentno, '" + sqlValue(documentDate) + "' as documentdate, '" + sqlValue(squery) + "' as query, '" + sqlValue(tid) + "' as tid, '" + sqlValue(gid) + "' as gid, data ";
                strSQL += "     FROM (  ";
                strSQL += "           SELECT json_build_object('danhsachphieuchidinh', l3.danhsachphieuchidinh) as data ";
                strSQL += "           FROM ( ";
                strSQL += "                 SELECT array_to_json(array_agg(json_build_object('phieuchidinh', l2.phieuchidinh))) as danhsachphieuchidinh ";
                strSQL += "                 FROM ( ";
                strSQL += "                       SELECT json_build_object('phieuchidinhbacsy', l1.phieuchidinhbacsy, 'phieuchidinhngay', l1.phieuchidinhngay,'report',l1.report, 'danhsachchidinh', l1.danhsachchidinh) as phieuchidinh ";
                strSQL += "                       FROM ( ";
                strSQL += "                             SELECT l.phieuchidinhbacsy, l.phieuchidinhngay, l.report, ";
                strSQL += "                                     array_to_json(array_agg(json_build_object('tenchidinh', l.tenchidinh,'noithuchienchidinh',l.noithuchienchidinh,'paraid', l.paraid))) as danhsachchidinh ";
                strSQL += "                             FROM ( ";
                strSQL += "                                   SELECT nv.holot || ' ' || nv.ten as phieuchidinhbacsy, ";
                strSQL += "                                        CAST(to_char(ls.ngaykcb, 'dd/MM/yyyy') as varchar) as phieuchidinhngay, ";
                strSQL += "                                     lls.tenloai as report, ";
                strSQL += "                                     cls.tencls as tenchidinh,dv.tendv as noithuchienchidinh, ls.idchidinh as paraid ";
                strSQL += "                                   FROM current.chidinhcls as ls ";
                strSQL += "                                       LEFT JOIN current.dmcls cls ON ls.macls = cls.macls ";
                strSQL += "                                       LEFT JOIN current.dmloaicls lls ON cls.maloai = lls.maloai ";
                strSQL += "                                       LEFT JOIN current.qtdieutri dt ON ls.mabn = dt.mabn AND ls.maba = dt.maba AND ls.iddienbien = dt.iddienbien ";
                strSQL += "                                       LEFT JOIN current.dmnhanvien nv ON ls.manv = nv.manv ";
                strSQL += "                                       LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv ";
                strSQL += "                                   WHERE ls.mabn = '" + sqlValue(patientNo) + "' AND ls.maba = '" + sqlValue(emrNo) + "' ";
                strSQL += "                                     AND COALESCE(ls.xoa,0) = 0 ";
                strSQL += "                                     AND cls.macha ='' ";
                // Both lists pass through sqlList. For macls "XN01,XN02" the clause reads ls.macls
                // in ('XN01','XN02').
                strSQL += "                                     AND ls.macls in ("+sqlList(macls)+")";
                // Order ids are quoted as text too, so "15,16" becomes ('15','16').
                strSQL += "                                     AND ls.idchidinh in ("+sqlList(idchidinh)+")";
                strSQL += "                                 ) as l ";
                strSQL += "                             GROUP BY l.phieuchidinhbacsy, l.phieuchidinhngay, l.report ";
                strSQL += "                     ) as l1 ";
                strSQL += "                     ) as l2 ";
                strSQL += "               ) as l3 ";
                strSQL += "     	) as l4 ";
                strSQL += " ) as final ";
                #endregion
            }
            catch (Exception ae)
            {
                throw ae;
            }
            return strSQL;
        }

        /// <summary>
        /// Returns the most recent progress note for the patient and record, with all its columns
        /// plus the doctor's full name as hotenbs, as a one-row Hashtable.
        /// </summary>
        public Hashtable getHashIDDienBien(string pmabn, string pmaba)
        {
            Hashtable hsttXacNhan = new Hashtable();
            string sql = "";
            try
            {
                sql = "";
                sql += " SELECT qt.*, nv.holot || ' ' || nv.ten as hotenbs ";
                // The comma join combined with qt.manv = nv.manv acts as an inner join, so notes
                // whose manv has no staff row are never returned.
                sql += " FROM current.qtdieutri qt, current.dmnhanvien nv ";
                sql += " WHERE mabn = '" + sqlValue(pmabn) + "' ";
                sql += "     AND maba = '" + sqlValue(pmaba) + "' ";
                sql += "     AND qt.manv = nv.manv ";
                // PostgreSQL puts nulls first in descending order, so a note with a null ngaygio
                // would come before dated ones.
                sql += " ORDER BY ngaygio DESC ";
                sql += " LIMIT 1 ";

                hsttXacNhan = this.getOneRow(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return hsttXacNhan;
        }
        #endregion
        #endregion
    }
}
