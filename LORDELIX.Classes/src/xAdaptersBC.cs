/*
 * Reads and updates hospital records in PostgreSQL through Npgsql over the `Conn` connection,
 * which the constructor takes from an `Adapters` instance. Read methods build SQL text, pass
 * string arguments through `SqlText` so they can sit inside quoted literals, and hand the text to
 * the inherited helpers `getTable`, `getOneValue` or `getOneRow`. The two write methods,
 * `ResetPassword` and `TraVeDieuTri`, begin a transaction on that shared connection, run
 * parameterized commands under it, and commit, or roll back and rethrow on any exception;
 * `BeginTransaction` needs `Conn` to be open. The two drug detail queries first read a setting
 * through `getThamSo`, which decides how the drug name column is composed.
 */
using System;
using System.Collections;
using System.Data;
using Npgsql;

namespace LORDELIX.Classes
{
    public partial class xAdaptersBC : Functions
    {
        #region Khởi tạo + Mở – Đóng - Huy
        /// <summary>
        /// Backing field for `Instance`; null until the getter is first read.
        /// </summary>
        private static xAdaptersBC instance;
        public static xAdaptersBC Instance
        {
            // Creates the object on first read and then returns the same one, so every caller
            // using `Instance` shares one `Conn`. The constructor is public, so objects made with
            // `new` get their own `Adapters` and connection.
            get { if (instance == null) instance = new xAdaptersBC(); return xAdaptersBC.instance; }
            private set { xAdaptersBC.instance = value; }
        }

        /// <summary>
        /// Source of the connection: its `Conn` becomes this object's `Conn` in the constructor.
        /// </summary>
        Adapters dhadapters = new Adapters();

        private NpgsqlTransaction trans;
        int isole = 3;
        //Constructor
        public xAdaptersBC()
        {
            // `Conn` is not declared in this file, so it is inherited; every query and transaction
            // in the class runs on the connection exposed by `dhadapters.Conn`.
            Conn = dhadapters.Conn;
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can be placed inside '...' in SQL text, and turns
        /// null into an empty string. For example, a'b becomes a''b, which the server reads back as
        /// a'b.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region ReBuilt
        public object getDateSYS()
        {
            // `LOCALTIMESTAMP` is the database server's current date and time without time zone,
            // so the result comes from the server clock, not the client's.
            string sSQLQuery = "SELECT LOCALTIMESTAMP";
            return getOneValue(sSQLQuery);
        }
        /// <summary>
        /// Runs two updates as one unit: it resets one account and clears `trangthai` in
        /// `dmmaytinh`. Either both take effect or, on any exception, neither does.
        /// </summary>
        public void ResetPassword(string admin, string madv)
        {
            string m_sSQLQuery = "";
            string m_sSQLQuery1 = "";
            NpgsqlTransaction transaction = Conn.BeginTransaction();
            try
            {
                m_sSQLQuery = "";
                // Sets the password column to the server-computed `md5('')`, sets `trangthai` to 1
                // and moves the account to unit `madv`.
                m_sSQLQuery += " UPDATE current.dmnhanvien set matkhau = md5(''), trangthai = 1, madv = :madv ";
                // Both sides are lowercased, so the match ignores case, and every row whose
                // `taikhoan` matches this way is updated.
                m_sSQLQuery += " WHERE lower(taikhoan) = lower(:admin) ";
                m_sSQLQuery += " ";
                NpgsqlCommand cmd = new NpgsqlCommand(m_sSQLQuery, Conn);
                // The `:admin` and `:madv` placeholders are filled from these parameters, so the
                // arguments are sent as values and not spliced into the SQL text.
                cmd.Parameters.AddWithValue(":admin", admin);
                cmd.Parameters.AddWithValue(":madv", madv);
                cmd.Transaction = transaction;
                cmd.ExecuteNonQuery();

                m_sSQLQuery1 = "";
                // This update ignores both arguments. It sets `trangthai = 0` on every `dmmaytinh`
                // row whose `madv` appears anywhere in `bnnoitru`.
                m_sSQLQuery1 += " update current.dmmaytinh set trangthai = 0 where madv IN (select distinct madv from current.bnnoitru) ";
                NpgsqlCommand cmd1 = new NpgsqlCommand(m_sSQLQuery1, Conn);
                cmd1.Transaction = transaction;
                cmd1.ExecuteNonQuery();

                // Commit is reached only after both `ExecuteNonQuery` calls succeed.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Undoes the first update if the second one failed, then passes the exception on
                // to the caller.
                transaction.Rollback();
                throw ex;
            }
        }


        /// <summary>
        /// Lấy giới tính
        /// </summary>
        /// <returns></returns>
        public DataTable getGioiTinh()
        {
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";

            m_sSQLQuery = "";
            // Returns the `gioitinh` column renamed to `ten`, so callers get the same id/ten pair
            // as from `getDVTTuoi`.
            m_sSQLQuery += " SELECT id, gioitinh as ten ";
            m_sSQLQuery += " FROM " + xTables.dmgioitinh;
            m_sSQLQuery += " ORDER BY id";
            dt = getTable(m_sSQLQuery);

            return dt;
        }

        /// <summary>
        /// Lấy thông tin Đơn vị thứ tuổi
        /// </summary>
        /// <returns></returns>
        public DataTable getDVTTuoi()
        {
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";

            m_sSQLQuery = "";
            // Builds a fixed four-row list (ids 0 to 3) without reading any table. The `ORDER BY`
            // at the end sorts the whole union by id.
            m_sSQLQuery += "  SELECT  0 as id, 'Khác' as ten ";
            m_sSQLQuery += "  UNION  ";
            m_sSQLQuery += "  SELECT  1 as id, 'Tuổi' as ten ";
            m_sSQLQuery += "  UNION ";
            m_sSQLQuery += "  SELECT  2 as id, 'Tháng' as ten ";
            m_sSQLQuery += "  UNION ";
            m_sSQLQuery += "  SELECT  3 as id, 'Ngày' as ten ";
            m_sSQLQuery += "  ORDER BY id";
            dt = getTable(m_sSQLQuery);

            return dt;
        }

        /// <summary>
        /// Lấy thông tin kết quả
        /// </summary>
        /// <returns></returns>
        public DataTable getKetQua()
        {
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";

            m_sSQLQuery = "";
            // `COALESCE` turns a NULL `cong` into 0, so callers always get a number in that
            // column.
            m_sSQLQuery += " SELECT makq, tenkq, COALESCE(cong,0) cong ";
            m_sSQLQuery += " FROM current.dmketqua ";
            m_sSQLQuery += " ORDER BY makq ";
            dt = getTable(m_sSQLQuery);

            return dt;
        }

        /// <summary>
        /// Lấy thông tin xử trí
        /// </summary>
        /// <returns></returns>
        public DataTable getXuTri()
        {
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";

            m_sSQLQuery = "";
            m_sSQLQuery += " SELECT maxt, tenxt, COALESCE(cong,0) cong ";
            m_sSQLQuery += " FROM current.dmxutri ";
            // Keeps only rows whose `ketthuc` is 1; a NULL `ketthuc` counts as 0 and is left out.
            m_sSQLQuery += " WHERE COALESCE(ketthuc,0) = 1 ";
            m_sSQLQuery += " ORDER BY maxt ";
            dt = getTable(m_sSQLQuery);

            return dt;
        }

        /// <summary>
        /// Lấy danh sách bệnh nhân đang điều trị
        /// </summary>
        /// <param name="pmakhoa"></param>
        /// <param name="pthangrv"></param>
        /// <param name="pnamrv"></param>
        /// <returns></returns>
        public DataTable getDSBenhNhan(string pmakhoa, string pthangrv, string pnamrv)
        {
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";
            try
            {
                // An empty `pmakhoa` selects all units, ordered by unit then record. Any other
                // value filters on `madv`. A null `pmakhoa` throws a `NullReferenceException`
                // here, before any query is built.
                if (pmakhoa.Equals(""))//lấy toàn bộ danh sách bệnh nhân đang điều trị
                {
                    m_sSQLQuery = "";
                    // `mabacon` is always an empty string. The LEFT JOINs keep an inpatient row
                    // even when its patient, record type or unit row is missing; those columns
                    // then come back NULL.
                    m_sSQLQuery += " SELECT nt.mabn, nt.maba, nt.makb, '' as mabacon, bn.holot, bn.ten, bn.ngaysinh, nt.madt, nt.mahsba, hs.tenhsba, nt.ravien, nt.madv, dv.tendv as khoa, nt.thangkt, nt.namkt ";
                    m_sSQLQuery += " FROM " + xTables.bnnoitru + " as nt ";
                    m_sSQLQuery += " LEFT JOIN  " + xTables.dmbenhnhan + " bn ON nt.mabn = bn.mabn ";
                    m_sSQLQuery += " LEFT JOIN  " + xTables.dmhsba + " hs ON nt.mahsba = hs.mahsba ";
                    m_sSQLQuery += " LEFT JOIN  " + xTables.dmdonvi + " dv ON nt.madv = dv.madv ";
                    // Filters on `namvien = 1` and a nonzero `ravien`, with NULL read as 0. Month
                    // and year are compared as exact strings after NULL becomes '', so passing ""
                    // matches rows that have no discharge month or year.
                    m_sSQLQuery += " WHERE  COALESCE(nt.namvien,0) = 1 ";
                    m_sSQLQuery += "   AND  COALESCE(nt.ravien,0) <> 0 ";
                    m_sSQLQuery += "   AND  COALESCE(nt.thangrv,'') = '" + SqlText(pthangrv) + "'";
                    m_sSQLQuery += "   AND  COALESCE(nt.namrv,'') = '" + SqlText(pnamrv) + "'";
                    m_sSQLQuery += " ORDER BY nt.madv, nt.maba ";
                }
                else//lấy danh sách bệnh nhân đang điều trị theo từng khoa
                {
                    m_sSQLQuery = "";
                    m_sSQLQuery += " SELECT nt.mabn, nt.maba, nt.makb, '' as mabacon, bn.holot, bn.ten, bn.ngaysinh, nt.madt, nt.mahsba, hs.tenhsba, nt.ravien, nt.madv, dv.tendv as khoa, nt.thangkt, nt.namkt ";
                    m_sSQLQuery += " FROM " + xTables.bnnoitru + " as nt ";
                    m_sSQLQuery += " LEFT JOIN  " + xTables.dmbenhnhan + " bn ON nt.mabn = bn.mabn ";
                    m_sSQLQuery += " LEFT JOIN  " + xTables.dmhsba + " hs ON nt.mahsba = hs.mahsba ";
                    m_sSQLQuery += " LEFT JOIN  " + xTables.dmdonvi + " dv ON nt.madv = dv.madv ";
                    m_sSQLQuery += " WHERE  COALESCE(nt.namvien,0) = 1 ";
                    m_sSQLQuery += "   AND  COALESCE(nt.ravien,0) <> 0 ";
                    // Same query as the branch above plus a unit filter. Since all rows share one
                    // unit, the sort uses only `maba`.
                    m_sSQLQuery += "   AND  COALESCE(nt.madv,'') = '" + SqlText(pmakhoa) + "'";
                    m_sSQLQuery += "   AND  COALESCE(nt.thangrv,'') = '" + SqlText(pthangrv) + "'";
                    m_sSQLQuery += "   AND  COALESCE(nt.namrv,'') = '" + SqlText(pnamrv) + "'";
                    m_sSQLQuery += " ORDER BY nt.maba ";
                }


                dt = getTable(m_sSQLQuery);
            }
            catch (Exception ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Kiểm tra bệnh nhân đã nhận phiếu hay chưa
        /// </summary>
        /// <param name="pmabn"></param>
        /// <param name="pmaba"></param>
        /// <returns></returns>
        public int GetNhanPhieu(string pmabn, string pmaba)
        {
            int nhanphieu = 0;
            string m_sSQLQuery = "";
            try
            {
                m_sSQLQuery = "";
                // Reads the `nhanphieu` flag of one patient and record, with NULL read as 0.
                m_sSQLQuery += " SELECT COALESCE(nhanphieu,0) as nhanphieu ";
                m_sSQLQuery += "   FROM " + xTables.bnnoitru;
                m_sSQLQuery += "   WHERE mabn ='" + SqlText(pmabn) + "' ";
                m_sSQLQuery += "       AND maba ='" + SqlText(pmaba) + "' ";

                // `Convert.ToInt16` narrows the value, so it must fit -32768..32767 or an
                // `OverflowException` is thrown.
                nhanphieu = Convert.ToInt16(getOneValue(m_sSQLQuery));
            }
            catch (Exception ex) { throw ex; }
            return nhanphieu;
        }

        /// <summary>
        /// Kiểm tra đã đóng tiền tạm ứng chưa
        /// </summary>
        /// <param name="pMaBN"></param>
        /// <param name="pMaBA"></param>
        /// <returns></returns>
        public int BNDaDongTienVP(string pMaBN, string pMaBA)
        {
            int result = 0;
            string m_sSQLQuery = "";
            try
            {
                m_sSQLQuery = "";
                // Returns the `noitru` value of a matching `thuchi` row, not a count. Note that
                // the `pMaBA` argument is compared with the `makb` column.
                m_sSQLQuery += " SELECT COALESCE(noitru,0) as noitru ";
                m_sSQLQuery += "   FROM " + xTables.thuchi;
                m_sSQLQuery += "   WHERE mabn ='" + SqlText(pMaBN) + "' ";
                m_sSQLQuery += "       AND makb ='" + SqlText(pMaBA) + "' ";
                // Only rows with `loai` 'pt' or 'ttu' that are not marked deleted (`xoa` NULL or
                // 0) are considered.
                m_sSQLQuery += "       AND COALESCE(loai,'') IN ('pt','ttu') ";
                m_sSQLQuery += "       AND COALESCE(xoa,0) = 0 ";
                result = Convert.ToInt16(getOneValue(m_sSQLQuery));
            }
            catch (Exception ex) { throw ex; }

            return result;
        }

        /// <summary>
        /// Trả về điều trị
        /// </summary>
        /// <param name="pmabn"></param>
        /// <param name="pmaba"></param>
        /// <param name="photen"></param>
        /// <param name="pusername"></param>
        /// <param name="ptenmay"></param>
        /// <param name="pngaytrave"></param>
        /// <param name="pmodule"></param>
        public void TraVeDieuTri(string pmabn, string pmaba, string photen, string pusername, string ptenmay, string pngaytrave, string pmodule)
        {
            // Puts a discharged patient back on the treatment list. It updates `bnnoitru` and
            // `psdangky` and calls `GhiNhatKy`, all under one transaction. The transaction starts
            // before the `try`, so a failure in `BeginTransaction` itself has nothing to roll
            // back.
            string m_sSQLQuery1;
            string m_sSQLQuery2;
            NpgsqlTransaction transaction = Conn.BeginTransaction();
            //Trả về điều trị
            m_sSQLQuery1 = "update " + xTables.bnnoitru + " set " +
                                     " ravien = 0, " +
                                     " makq = '', " +
                                     " thangrv = '', " +
                                     " namrv = '', " +
                                     " ngayrv = :ngayrv, " +
                                     " travedieutri = 1, " +
                                     " ngaytrave = :ngaytrave " +
                            " where mabn = :mabn and maba = :maba";
            //Trả về đăng ký
            m_sSQLQuery2 = "update " + xTables.psdangky + " set " +
                                    " ngayrv = :ngayrv, " +
                                    " ravien = :ravien " +
                         " where maba = :maba and mabn = :mabn";
            try
            {
                //Cập nhật thông tin bệnh nhân nội trú
                NpgsqlCommand command = new NpgsqlCommand(m_sSQLQuery1, Conn);
                command.Parameters.AddWithValue(":mabn", pmabn);
                command.Parameters.AddWithValue(":maba", pmaba);
                // `DBNull.Value` makes the column SQL NULL, not an empty string.
                command.Parameters.AddWithValue(":ngayrv", DBNull.Value);
                command.Parameters.AddWithValue(":ngaytrave", pngaytrave);
                command.Transaction = transaction;
                command.ExecuteNonQuery();

                //Cập nhật thông tin bệnh nhân đăng ký
                NpgsqlCommand command2 = new NpgsqlCommand(m_sSQLQuery2, Conn);
                command2.Parameters.AddWithValue(":mabn", pmabn);
                command2.Parameters.AddWithValue(":maba", pmaba);
                command2.Parameters.AddWithValue(":ngayrv", DBNull.Value);
                // Marks the registration row as not discharged as well, so the two tables agree.
                command2.Parameters.AddWithValue(":ravien", 0);
                command2.Transaction = transaction;
                command2.ExecuteNonQuery();

                // The log entry gets the client time from `DateTime.Now` and is passed the same
                // transaction, so it runs before the commit. If it throws, both updates are rolled
                // back.
                GhiNhatKy(pusername, DateTime.Now, ptenmay,"Trả về danh sách đang điều trị", "Trả về điều trị: Mã BN: " + pmabn + ", Mã BA: " + pmaba, pmodule, transaction);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw ex;
            }
        }

        #region Hàm dùng trong mổ


        /// <summary>
        /// Lấy dữ liệu lịch mổ trong khoảng thời gian
        /// </summary>
        /// <param name="pTungay"></param>
        /// <param name="pDenngay"></param>
        /// <param name="pMaDV"></param>
        /// <param name="pThangKT"></param>
        /// <param name="pNamKT"></param>
        /// <returns></returns>
        public DataTable getLichMo(double pTungay, double pDenngay, string pMaDV, string pThangKT, string pNamKT)
        {
            // `pTungay` and `pDenngay` are eight-digit yyyyMMdd numbers. Each surgery's start date
            // is turned into the same shape, and both bounds are inclusive: a range from yyyyMM01
            // to yyyyMM31 covers a whole month.
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";
            try
            {
                m_sSQLQuery = "";
                m_sSQLQuery += " SELECT pt.mabn, pt.maba, bn.holot || ' ' || bn.ten as hoten, ";
                // Age goes to `tuoinu` when `gioitinh` is 0 or NULL and to `tuoinam` when it is 1;
                // any other value leaves both columns empty.
                m_sSQLQuery += "       CASE WHEN COALESCE(bn.gioitinh,0) = 0 THEN dk.tuoi::text ELSE '' END tuoinu, ";
                m_sSQLQuery += "       CASE WHEN COALESCE(bn.gioitinh,0) = 1 THEN dk.tuoi::text ELSE '' END tuoinam, ";
                m_sSQLQuery += "       pt.maicdt, pt.kqcdoant,pt.vitri, pt.id, pt.mappvc, vc.diengiai as ppvocam, ";
                m_sSQLQuery += "       pt.ngaygiobd, pt.ngaygiokt, pt.madv, pt.thangkt, pt.namkt, ekip.bsphauthuat, ekip.bsgayme ";
                m_sSQLQuery += " FROM current.phauthuat pt ";
                m_sSQLQuery += "	LEFT JOIN current.dmbenhnhan bn ON pt.mabn = bn.mabn ";
                m_sSQLQuery += "    LEFT JOIN current.psdangky dk ON pt.mabn = dk.mabn AND pt.maba = dk.maba ";
                m_sSQLQuery += "    LEFT JOIN current.dmppvc vc ON pt.mappvc = vc.mappvc ";
                m_sSQLQuery += "    LEFT JOIN ( ";
                // The outer level of the team subquery regroups by `id`, merging the surgeon row
                // and the anaesthetist row into one row per surgery.
                m_sSQLQuery += "    			 SELECT id, current.sumtext(bsphauthuat) as bsphauthuat, current.sumtext(bsgayme) as bsgayme  ";
                m_sSQLQuery += " 				 FROM( ";
                // The inner level groups by surgery and `ek.phauthuat`. Names of members with
                // `phauthuat` 1 are aggregated into `bsphauthuat` and those with 2 into `bsgayme`;
                // the other column is '' on each row.
                m_sSQLQuery += "                      SELECT pt.id, CASE WHEN ek.phauthuat = 1 THEN current.sumtext(nv.holot || ' ' || nv.ten)  ELSE '' END as bsphauthuat, ";
                m_sSQLQuery += "                          CASE WHEN ek.phauthuat = 2 THEN current.sumtext(nv.holot || ' ' || nv.ten)  ELSE '' END as bsgayme  ";
                m_sSQLQuery += "                      FROM current.phauthuat pt  ";
                m_sSQLQuery += "                          LEFT JOIN current.ekippt ek ON pt.id = ek.id  ";
                m_sSQLQuery += "                          LEFT JOIN current.dmnhanvien nv ON ek.manv = nv.manv  ";
                m_sSQLQuery += "                      WHERE pt.madv = '" + SqlText(pMaDV) + "' ";
                m_sSQLQuery += "                            AND pt.thangkt = '" + SqlText(pThangKT) + "' ";
                m_sSQLQuery += "                            AND pt.namkt = '" + SqlText(pNamKT) + "' ";
                m_sSQLQuery += "                            AND pt.id <> '' ";
                // Only team rows whose `loai` upper-cases to CHINH count. Surgeries with no such
                // row still appear through the outer LEFT JOIN, with NULL team names.
                m_sSQLQuery += "                            AND UPPER(ek.loai) = 'CHINH' ";
                // The subquery repeats the outer date, unit and period filters, so it aggregates
                // teams only for surgeries the outer query can return.
                m_sSQLQuery += "                            AND cast(to_char(pt.ngaygiobd, 'yyyyMMdd') as numeric) >= " + pTungay;
                m_sSQLQuery += "                            AND cast(to_char(pt.ngaygiobd, 'yyyyMMdd') as numeric) <= " + pDenngay;
                m_sSQLQuery += "                      GROUP BY pt.id,  ek.phauthuat ";
                m_sSQLQuery += "                     ) as tam ";
                m_sSQLQuery += "                 GROUP BY id ";
                m_sSQLQuery += "                 ORDER BY id  ";
                m_sSQLQuery += "              )  ekip ON pt.id = ekip.id ";
                // Rows with an empty `maba` are excluded; a NULL `maba` also fails `!=` in SQL, so
                // those rows drop out too.
                m_sSQLQuery += " WHERE pt.maba != '' ";
                m_sSQLQuery += "	AND cast(to_char(pt.ngaygiobd, 'yyyyMMdd') as numeric) >= " + pTungay;
                m_sSQLQuery += "    AND cast(to_char(pt.ngaygiobd, 'yyyyMMdd') as numeric) <= " + pDenngay;
                m_sSQLQuery += "    AND pt.madv = '" + SqlText(pMaDV) + "' ";
                m_sSQLQuery += "    AND pt.thangkt = '" + SqlText(pThangKT) + "' ";
                m_sSQLQuery += "    AND pt.namkt = '" + SqlText(pNamKT) + "' ";
                // Rows are ordered by surgery start time.
                m_sSQLQuery += " ORDER BY pt.ngaygiobd ";

                dt = getTable(m_sSQLQuery);
            }
            catch (Exception ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Lấy thông tin thành viên
        /// </summary>
        /// <param name="pMaNV"></param>
        /// <returns></returns>
        public Hashtable getThanhVien(string pMaNV)
        {
            string m_sSQLQuery = "";
            try
            {
                m_sSQLQuery = "";
                // Looks up one staff member by `manv` with a combined full name and the title
                // name. The LEFT JOIN keeps the staff row even if the title is missing.
                m_sSQLQuery += " SELECT nv.manv, nv.holot || ' ' || nv.ten as hoten, nv.macv, cv.tencv ";
                m_sSQLQuery += " FROM " + xTables.dmnhanvien + " nv ";
                m_sSQLQuery += "      LEFT JOIN " + xTables.dmchucvu + " cv ON nv.macv = cv.macv ";
                m_sSQLQuery += " WHERE nv.manv = '" + SqlText(pMaNV) + "'";
                m_sSQLQuery += " ORDER BY nv.manv ";
            }
            catch (Exception ex) { throw ex; }
            // The query runs outside the `try`; the row comes back as the `Hashtable` produced by
            // `getOneRow`.
            return getOneRow(m_sSQLQuery);
        }

        #endregion

        #region Hàm xuất ngoại trú

        /// <summary>
        /// Lấy danh mục theo từng chức năng
        /// </summary>
        /// <param name="pSQL"></param>
        /// <returns></returns>
        public DataTable getDanhMuc(string pSQL)
        {
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";
            try
            {
                m_sSQLQuery = "";
                // `pSQL` is run exactly as passed, so the caller provides the whole statement
                // text.
                m_sSQLQuery += pSQL;
                dt = getTable(m_sSQLQuery);
            }
            catch (Exception ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Lấy giá trị theo tham số truyền vào
        /// </summary>
        /// <param name="pthamso"></param>
        /// <returns></returns>
        public object getThamSo(string pthamso)
        {
            object result = new object();
            string m_sSQLQuery = "";
            try
            {
                m_sSQLQuery = "";
                // Reads the `giatri` setting whose `tents` equals `pthamso`. `getChiTietTHThuoc`
                // uses this to read "duoc.tenthuoc".
                m_sSQLQuery += " SELECT st.giatri";
                m_sSQLQuery += " FROM " + xTables.system + " as st ";
                m_sSQLQuery += " WHERE  COALESCE(st.tents,'') = '" + SqlText(pthamso) + "'";
                // The placeholder object created above is always replaced by what `getOneValue`
                // returns.
                result = getOneValue(m_sSQLQuery);
            }
            catch (Exception ex) { throw ex; }
            return result;
        }

        /// <summary>
        /// Lấy tên lớp giới hạn
        /// </summary>
        /// <param name="pColumnGet"></param>
        /// <param name="pCurrent"></param>
        /// <param name="pTable"></param>
        /// <param name="pColumnCompare"></param>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public object getTen(string pColumnGet, string pCurrent, string pTable, string pColumnCompare, string pValue)
        {
            object result = new object();
            string m_sSQLQuery = "";
            try
            {
                m_sSQLQuery = "";
                // Column, schema, table and compare-column names go into the text as written; only
                // `pValue` is quoted and passed through `SqlText`. For example,
                // ("ten","current","dmdonvi","madv","01") builds SELECT ten FROM current.dmdonvi
                // WHERE madv = '01'.
                m_sSQLQuery += " SELECT " + pColumnGet;
                m_sSQLQuery += " FROM " + pCurrent + "." + pTable;
                m_sSQLQuery += " WHERE  " + pColumnCompare + " = '" + SqlText(pValue) + "'";
                result = getOneValue(m_sSQLQuery);
            }
            catch (Exception ex) { throw ex; }
            return result;
        }
        /// <summary>
        /// Lấy tên lớp giới hạn
        /// </summary>
        /// <param name="SQL"></param>
        /// <returns></returns>
        public object getTen(string SQL)
        {
            object result = new object();
            try
            {
                result = getOneValue(SQL);
            }
            catch (Exception ex) { throw ex; }
            return result;
        }

        /// <summary>
        /// Lấy danh sách tổng hợp thuốc
        /// </summary>
        /// <param name="pMaDV"></param>
        /// <param name="pLoaiXN"></param>
        /// <param name="pThangKT"></param>
        /// <param name="pNamKT"></param>
        /// <param name="pNoiTru"></param>
        /// <returns></returns>
        public DataTable getDanhSachTHThuoc(string pMaDV, string pLoaiXN, string pThangKT, string pNamKT, int pNoiTru)
        {
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";
            try
            {
                m_sSQLQuery = "";
                // `ID` joins `soctnb` with the yyyyMMdd form of `ngayth_khoa`, so one voucher
                // number on different days gives different IDs.
                m_sSQLQuery += " SELECT a.soctnb, a.ngayth_khoa, a.soctnb || to_char(a.ngayth_khoa, 'yyyyMMdd') as ID, ";
                // `sohd` values are aggregated with a comma appended to each. Fields that are not
                // grouped are taken with `max`.
                m_sSQLQuery += "   COALESCE(a.dain,0) as dain, current.sumtext(a.sohd || ',') as sohd, a.madv,";
                m_sSQLQuery += "   max(a.solanin) as solanin, max(a.toaxv) as toaxv, max(a.userin) as userin, ";
                m_sSQLQuery += "   max(a.ngayin) as ngayin ";
                m_sSQLQuery += " FROM current.chungtu a ";
                // `pLoaiXN` is inserted as written right after IN, so it must already be a
                // parenthesized list such as ('a','b').
                m_sSQLQuery += " WHERE loaixn in " + pLoaiXN + " ";
                m_sSQLQuery += "   AND a.thangkt = '" + SqlText(pThangKT) + "' ";
                m_sSQLQuery += "   AND a.namkt = '" + SqlText(pNamKT) + "' ";
                m_sSQLQuery += "   AND a.madv = '" + SqlText(pMaDV) + "' ";
                m_sSQLQuery += "   AND coalesce(a.xoa,0) = 0 ";
                // Only vouchers that are not deleted, have a nonempty `soctnb` and a non-null
                // `ngayth_khoa` are listed. `pNoiTru` selects inpatient or outpatient by the
                // `noitru` value.
                m_sSQLQuery += "   AND coalesce(a.soctnb,'') != '' ";
                m_sSQLQuery += "   AND a.ngayth_khoa is not null ";
                m_sSQLQuery += "   AND COALESCE(a.noitru,0) = " + pNoiTru;
                // One row per voucher, day, print flag and unit, sorted by day ascending and then
                // voucher number descending.
                m_sSQLQuery += "   GROUP BY a.soctnb, ngayth_khoa, dain, a.madv ";
                m_sSQLQuery += "   ORDER BY ngayth_khoa, a.soctnb DESC ";

                dt = getTable(m_sSQLQuery);
            }
            catch (Exception ex) { throw ex; }
            return dt;
        }

        /// <summary>
        /// Lấy chi tiết tổng hợp thuốc
        /// </summary>
        /// <param name="pMaDV"></param>
        /// <param name="pLoaiXN"></param>
        /// <param name="pSoCTNB"></param>
        /// <param name="pThangKT"></param>
        /// <param name="pNamKT"></param>
        /// <param name="pNgayTH"></param>
        /// <param name="pNoiTru"></param>
        /// <returns></returns>
        public DataTable getChiTietTHThuoc(string pMaDV, string pLoaiXN, string pSoCTNB, string pThangKT, string pNamKT, double pNgayTH, int pNoiTru)
        {
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";

            string tenhh = "";
            string selecttenhh = "";
            // The "0" prefix turns a null or empty setting into "0" and 0, and "3" into "03" and
            // 3. A non-numeric setting makes `Convert.ToInt16` throw a `FormatException`.
            int tenthuoc = Convert.ToInt16("0" + getThamSo("duoc.tenthuoc"));
            // Chooses how the drug name is displayed. `tenhh` is the select expression and
            // `selecttenhh` lists the `b` columns it uses, which are added to the outer GROUP BY.
            switch (tenthuoc)
            {
                // Only case 0 keeps `tenhh` and `hamluong` as separate columns; every other case
                // joins parts into one `tenhh`.
                case 0:
                    tenhh = " coalesce(b.tenhh,'') as tenhh, b.hamluong ";
                    selecttenhh = " b.tenhh, b.hamluong ";
                    break;
                case 1:
                case 3:
                    tenhh = " coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') as tenhh ";
                    selecttenhh = " b.tenhh, b.hamluong ";
                    break;
                case 2:
                    tenhh = " coalesce(b.tenhc,'') || ' (' || coalesce(b.tenhh,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc ";
                    break;
                case 4:
                    tenhh = " coalesce(b.tenhc,'') || ' ' || coalesce(b.hamluong,'') || ' (' || coalesce(b.tenhh,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 5:
                    tenhh = " coalesce(b.tenhc,'') || ' (' || coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 6:
                    tenhh = " coalesce(b.tenhh,'') || ' (' || coalesce(b.tenhc,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc ";
                    break;
                case 7:
                    tenhh = " coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') || ' (' || coalesce(b.tenhc,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 8:
                    tenhh = " coalesce(b.tenhh,'') || ' (' || coalesce(b.tenhc,'') || ' ' || coalesce(b.hamluong,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 9:
                    tenhh = " '(' || coalesce(b.tenhc,'') ||  coalesce(b.tenhh,'') || ') ' || coalesce(b.hamluong,'')  as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                // Values outside 0 to 9 use the same format as cases 1 and 3.
                default:
                    tenhh = " coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') as tenhh ";
                    selecttenhh = " b.tenhh, b.hamluong ";
                    break;
            }

            try
            {

                m_sSQLQuery = "";
                // `diengiai` is prefixed with the store code in brackets, for example [K1]
                // followed by the description.
                m_sSQLQuery += " SELECT COALESCE(b.maloai,'') as maloai,b.kho,'['||b.kho||'] ' || e.diengiai as diengiai, ";
                m_sSQLQuery += "   giavat as dongia, handung, e.diengiai as tenloaikho, a.soctnb, ";
                m_sSQLQuery += "   a.mahh," + tenhh + ", b.hamluong ,b.dvt,a.giavat, '' as tennhom, ";
                m_sSQLQuery += "   sum(a.soluong) as soluong, sum(a.theodon) as theodon, sum(a.thanhtien) as thanhtien, ";
                m_sSQLQuery += "   b.ghichu,'' as ghichu2 ";
                // The inner query sums quantities per voucher, drug, VAT price and expiry. The
                // outer query joins drug details and sums again, in case joined columns merge
                // rows.
                m_sSQLQuery += " FROM ( ";
                m_sSQLQuery += "       SELECT a.soctnb,a.mahh,a.giavat, a.handung, sum(a.soluong) as soluong,sum(a.theodon) as theodon, ";
                m_sSQLQuery += "               sum(a.thanhtien) as thanhtien ";
                m_sSQLQuery += "       FROM  current.pshdxn  a ";
                m_sSQLQuery += "       WHERE a.loaixn in " + pLoaiXN + " and COALESCE(a.xoa,0) = 0 ";
                m_sSQLQuery += "           AND a.thangkt    = '" + SqlText(pThangKT) + "' ";
                m_sSQLQuery += "           AND a.namkt = '" + SqlText(pNamKT) + "' ";
                m_sSQLQuery += "           AND a.madv = '" + SqlText(pMaDV) + "' ";
                // Excludes rows whose `toatutruc` is set and keeps only those on voucher
                // `pSoCTNB`.
                m_sSQLQuery += "           AND COALESCE(a.toatutruc,0) = 0 ";
                m_sSQLQuery += "           AND a.soctnb     = '" + SqlText(pSoCTNB) + "' ";
                // `pNgayTH` is a yyyyMMdd number matched exactly, so only one day's lines are
                // included.
                m_sSQLQuery += "           AND cast(to_char(a.ngayth_khoa,'yyyyMMdd') as numeric) = " + pNgayTH + " ";
                // A line counts if it is printed (`dain = 1`) or if its `ttchinhtoa` is 5.
                m_sSQLQuery += "           AND (COALESCE(a.dain,0) = 1 OR COALESCE(a.ttchinhtoa,0) = 5) ";
                m_sSQLQuery += "           AND COALESCE(a.noitru,0) = " + pNoiTru;
                m_sSQLQuery += "       GROUP BY a.soctnb,a.mahh,a.giavat, a.handung ";
                m_sSQLQuery += "       ) a ";
                m_sSQLQuery += "       LEFT JOIN current.dmthuoc b on a.mahh   = b.mahh ";
                m_sSQLQuery += "       LEFT JOIN current.dmloaikhoql e on b.kho    = e.kho ";
                m_sSQLQuery += "       LEFT JOIN current.dmnhomsp    g on b.manhom = g.manhom ";
                // Every non-aggregated `b` column named in `tenhh` must be in GROUP BY, which is
                // why `selecttenhh` changes with the chosen case.
                m_sSQLQuery += " GROUP BY b.maloai,b.kho,e.diengiai,a.soctnb,a.mahh," + selecttenhh + ", b.hamluong, b.dvt,a.giavat, a.handung, b.ghichu ";
                // Sorts by the plain drug name, whatever display format the setting chose.
                m_sSQLQuery += " ORDER BY b.tenhh  ";

                dt = getTable(m_sSQLQuery);
            }
            catch (Exception ex) { throw ex; }
            return dt;
        }
        /// <summary>
        /// Chi tiết tổng hợp thuốc theo buồng
        /// </summary>
        /// <param name="pMaDV"></param>
        /// <param name="pLoaiXN"></param>
        /// <param name="pSoCTNB"></param>
        /// <param name="pThangKT"></param>
        /// <param name="pNamKT"></param>
        /// <param name="pNgayTH"></param>
        /// <param name="pNoiTru"></param>
        /// <returns></returns>
        public DataTable getChiTietTHThuoc_Buong(string pMaDV, string pLoaiXN, string pSoCTNB, string pThangKT, string pNamKT, double pNgayTH, int pNoiTru)
        {
            // Same as `getChiTietTHThuoc` but split by room: each drug gives one row per
            // `maphong`, with the room name from `dmphong`.
            DataTable dt = new DataTable();
            string m_sSQLQuery = "";

            string tenhh = "";
            string selecttenhh = "";
            // Same name-format setting and choices as in `getChiTietTHThuoc`; the two switches
            // must stay in step so both reports show names the same way.
            int tenthuoc = Convert.ToInt16("0" + getThamSo("duoc.tenthuoc"));
            switch (tenthuoc)
            {
                case 0:
                    tenhh = " coalesce(b.tenhh,'') as tenhh, b.hamluong ";
                    selecttenhh = " b.tenhh, b.hamluong ";
                    break;
                case 1:
                case 3:
                    tenhh = " coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') as tenhh ";
                    selecttenhh = " b.tenhh, b.hamluong ";
                    break;
                case 2:
                    tenhh = " coalesce(b.tenhc,'') || ' (' || coalesce(b.tenhh,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc ";
                    break;
                case 4:
                    tenhh = " coalesce(b.tenhc,'') || ' ' || coalesce(b.hamluong,'') || ' (' || coalesce(b.tenhh,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 5:
                    tenhh = " coalesce(b.tenhc,'') || ' (' || coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 6:
                    tenhh = " coalesce(b.tenhh,'') || ' (' || coalesce(b.tenhc,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc ";
                    break;
                case 7:
                    tenhh = " coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') || ' (' || coalesce(b.tenhc,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 8:
                    tenhh = " coalesce(b.tenhh,'') || ' (' || coalesce(b.tenhc,'') || ' ' || coalesce(b.hamluong,'') || ') ' as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                case 9:
                    tenhh = " '(' || coalesce(b.tenhc,'') ||  coalesce(b.tenhh,'') || ') ' || coalesce(b.hamluong,'')  as tenhh ";
                    selecttenhh = " b.tenhh, b.tenhc, b.hamluong ";
                    break;
                default:
                    tenhh = " coalesce(b.tenhh,'') || ' ' || coalesce(b.hamluong,'') as tenhh ";
                    selecttenhh = " b.tenhh, b.hamluong ";
                    break;
            }

            try
            {

                m_sSQLQuery = "";
                m_sSQLQuery += " SELECT COALESCE(b.maloai,'') as maloai,b.kho,'['||b.kho||'] ' || e.diengiai as diengiai, ";
                // Unlike `getChiTietTHThuoc`, `tenloaikho` here carries the bracketed store code
                // prefix as well.
                m_sSQLQuery += "   giavat as dongia, handung, '['||b.kho||'] ' || e.diengiai as tenloaikho,a.soctnb, ";
                m_sSQLQuery += "   a.mahh," + tenhh + ", b.hamluong ,b.dvt,a.giavat, '' as tennhom, a.maphong, a.tenphong,";
                m_sSQLQuery += "   sum(a.soluong) as soluong, sum(a.theodon) as theodon, sum(a.thanhtien) as thanhtien, ";
                m_sSQLQuery += "   b.ghichu,'' as ghichu2 ";
                m_sSQLQuery += " FROM ( ";
                m_sSQLQuery += "       SELECT a.soctnb,a.mahh,a.giavat, a.handung,a.maphong,ph.tenphong, sum(a.soluong) as soluong,sum(a.theodon) as theodon, ";
                m_sSQLQuery += "               sum(a.thanhtien) as thanhtien ";
                m_sSQLQuery += "       FROM  current.pshdxn  a ";
                // LEFT JOIN keeps lines whose room is missing from `dmphong`; their `tenphong` is
                // NULL.
                m_sSQLQuery += "             LEFT JOIN current.dmphong ph ON a.maphong = ph.maphong ";
                m_sSQLQuery += "       WHERE a.loaixn in " + pLoaiXN + " and COALESCE(a.xoa,0) = 0 ";
                m_sSQLQuery += "           AND a.thangkt    = '" + SqlText(pThangKT) + "' ";
                m_sSQLQuery += "           AND a.namkt = '" + SqlText(pNamKT) + "' ";
                m_sSQLQuery += "           AND a.madv = '" + SqlText(pMaDV) + "' ";
                m_sSQLQuery += "           AND COALESCE(a.toatutruc,0) = 0 ";
                m_sSQLQuery += "           AND a.soctnb     = '" + SqlText(pSoCTNB) + "' ";
                m_sSQLQuery += "           AND cast(to_char(a.ngayth_khoa,'yyyyMMdd') as numeric) = " + pNgayTH + " ";
                m_sSQLQuery += "           AND (COALESCE(a.dain,0) = 1 OR COALESCE(a.ttchinhtoa,0) = 5) ";
                m_sSQLQuery += "           AND COALESCE(a.noitru,0) = " + pNoiTru;
                // Room columns are part of the inner grouping, so a drug's totals are kept
                // separate per room before the outer join.
                m_sSQLQuery += "       GROUP BY a.soctnb,a.mahh,a.giavat, a.handung ,a.maphong,ph.tenphong";
                m_sSQLQuery += "       ) a ";
                m_sSQLQuery += "       LEFT JOIN current.dmthuoc b on a.mahh   = b.mahh ";
                m_sSQLQuery += "       LEFT JOIN current.dmloaikhoql e on b.kho    = e.kho ";
                m_sSQLQuery += "       LEFT JOIN current.dmnhomsp    g on b.manhom = g.manhom ";
                // Room columns are grouped in the outer query too, so per-room rows are not merged
                // again.
                m_sSQLQuery += " GROUP BY b.maloai,b.kho,e.diengiai,a.soctnb,a.mahh," + selecttenhh + ", b.hamluong, b.dvt,a.giavat, a.handung, b.ghichu, ";
                m_sSQLQuery += "          a.maphong, a.tenphong ";
                m_sSQLQuery += " ORDER BY b.tenhh  ";

                dt = getTable(m_sSQLQuery);
            }
            catch (Exception ex) { throw ex; }
            return dt;
        }
        #endregion




        #endregion
    }
}
