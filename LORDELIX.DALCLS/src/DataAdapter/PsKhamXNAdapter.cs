/*
 * Data access for lab-test result records in a PostgreSQL database through Npgsql. It checks
 * whether orders and results exist, saves, updates, locks and cancels result headers and their
 * detail rows, and builds single lookup rows and count reports. Every statement is a parameterised
 * SQL string run through NpgsqlHelper on the connection captured by the constructor, with table
 * names from ClsTableName and a few written as current.<table>. Write methods open a transaction
 * on that connection, run their statements and any log entry or helper-adapter call inside it,
 * then commit, or roll back and rethrow on NpgsqlException. Text lists such as month lists and
 * test-code lists go through SplitInList and are bound as text arrays for ANY(...).
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using NpgsqlTypes;
using LORDELIX.DALCLS.Entity;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Implements IAdapter. Besides the interface members it exposes the result-specific checks,
    /// writes and reports below, which callers use directly. The trans, pskhamxn and dt fields are
    /// overwritten by each method that uses them, so their values only describe the most recent
    /// call on the instance.
    /// </summary>
    public class PsKhamXNAdapter : IAdapter
    {
        /// <summary>
        /// Transaction of the running write method. Insert, HuyKetQua, Alter, the three-argument
        /// Update and ResetThangKT each assign a new one here and dispose it in their finally
        /// block, so the value is only meaningful during that call. UpdateDaKhoa uses its own local
        /// transaction and leaves this field alone.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Read from ClsConnection.conn once in the constructor. Every query and every
        /// BeginTransaction in the class runs on it, and nothing here opens or closes it, so it
        /// must already be open when any method is called.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Holds the entity cast from the argument of Insert or Update. Those methods overwrite its
        /// Ngaykcb, Bschidinh, Manv, Ngayxn and Manv_nguoithuchien row by row, so the caller's
        /// object ends up with the values of the last processed row.
        /// </summary>
        PsKhamXN pskhamxn;
        /// <summary>
        /// Built in the constructor with the same mabvbh. The CheckTH and CheckLayMau overloads ask
        /// it for the type filter configured for a machine name.
        /// </summary>
        KetQuaBenhNhanAdapter objDmBenhNhanAdapter;
        /// <summary>
        /// Receives one order time's slice of the service table, plus the open transaction, from
        /// Insert and from the three-argument Update, so its writes are issued within the same
        /// transaction as the header rows.
        /// </summary>
        PsMotaXNAdapter objPsMotaXNAdapter = new PsMotaXNAdapter();
        /// <summary>
        /// Called only by the five-argument Insert, with one order time's filtered service rows,
        /// the bMaMay flag and the open transaction.
        /// </summary>
        PsMauXNAdapter objPsMauXNAdapter = new PsMauXNAdapter();
        /// <summary>
        /// Called by the five-argument Insert, only when the kqxetnghiem table exists in the
        /// current schema, to delete rows for each distinct order time within the open transaction.
        /// </summary>
        KqXetNghiemAdapter objKqXetNghiemAdapter = new KqXetNghiemAdapter();
        /// <summary>
        /// Supplies the "tuden" system value that GetChiTietXetNghiem places in its SQL as a label.
        /// </summary>
        SystemAdapter objSystemAdapter = new SystemAdapter();
        /// <summary>
        /// Compared in GetXetNghiem against one fixed value to choose how the trieuchung column is
        /// built, and passed on to KetQuaBenhNhanAdapter.
        /// </summary>
        string mabvbh = "";

        /// <summary>
        /// Captures the shared connection and the mabvbh value. No query runs here, so construction
        /// does not touch the database.
        /// </summary>
        public PsKhamXNAdapter(string mabvbh)
        {
            this.conn = LibraryApp.ClsConnection.conn;
            this.mabvbh = mabvbh;
            objDmBenhNhanAdapter = new KetQuaBenhNhanAdapter(mabvbh);
        }

        /// <summary>
        /// Parses a SQL-style list into plain strings for binding as text[]. Worked example: "('A',
        /// 'B''C', D)" loses its outer parentheses, yields "A", then "B'C" from the doubled quote,
        /// then "D", giving three items. Null or empty input gives an empty array. Commas inside
        /// quotes stay in the item. An unclosed quote keeps every following comma as part of the
        /// last item.
        /// </summary>
        private static string[] SplitInList(string list)
        {
            List<string> items = new List<string>();
            string s = (list ?? "").Trim();
            // Strips the parentheses only when both ends have them. "(A,B" keeps its '(' as an
            // ordinary character, giving "(A" and "B".
            if (s.StartsWith("(") && s.EndsWith(")"))
                s = s.Substring(1, s.Length - 2);
            System.Text.StringBuilder cur = new System.Text.StringBuilder();
            // inQuote tracks whether the scan is inside a quoted item. quoted remembers that the
            // current item used quotes, so an empty quoted item can still be kept.
            bool inQuote = false, quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\'')
                {
                    // Inside quotes, two quotes in a row stand for one literal quote. The index
                    // skips the second quote so that it does not close the item.
                    if (inQuote && i + 1 < s.Length && s[i + 1] == '\'') { cur.Append('\''); i++; }
                    else { inQuote = !inQuote; quoted = true; }
                }
                else if (c == ',' && !inQuote)
                {
                    // An item is kept when it has text or was quoted. So "A,,B" gives {"A","B"},
                    // because the empty gap is dropped, while "'',B" gives {"","B"}.
                    if (cur.Length > 0 || quoted) items.Add(cur.ToString());
                    cur.Length = 0;
                    quoted = false;
                }
                else if (inQuote || !char.IsWhiteSpace(c))
                    cur.Append(c);
            }
            // Flushes the last item, because the list has no trailing comma to trigger the add
            // inside the loop.
            if (cur.Length > 0 || quoted) items.Add(cur.ToString());
            return items.ToArray();
        }

        /// <summary>
        /// Shared result table. GetDaKhoa, GetBacSiThucHien, GetNhanVienTraKetQua, GetDaKham,
        /// GetTienSu and the report methods replace it on every call. The GetXetNghiem overloads
        /// declare a local with the same name, which hides this field.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// Writes the log entry in HuyKetQua and UpdateDaKhoa. Each call is handed the method's
        /// open transaction.
        /// </summary>
        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        /// <summary>
        /// Returns true when at least one PsMoTaXN detail row exists for the patient, visit and
        /// exact order time whose catalog entry passes the type filter configured for tenmay.
        /// </summary>
        public bool CheckTH(string mabn, string makb, DateTime ngaykcb, string tenmay)
        {
            bool exists = false;
            try
            {
                // A blank configuration falls back to the default filter: kho 'XN' minus four
                // listed type codes. Any other value is spliced verbatim inside IN (...), so it
                // must already be a comma-separated list of quoted type codes.
                string loaicls = objDmBenhNhanAdapter.GetCauHinhLoaiXN(tenmay);
                if (loaicls.Trim().Equals(""))
                    loaicls = " AND cls.kho = 'XN' AND cls.maloai NOT IN ('ST','TC','DOM','CV19') ";
                else
                    loaicls = " AND cls.maloai IN (" + loaicls + ") ";

                // The catalog is LEFT JOINed, but the WHERE conditions on cls columns are never
                // true for a NULL catalog row. Detail rows whose macls has no catalog entry are
                // therefore never counted.
                string sql = " SELECT EXISTS    " +
                     "(        " +
                     "        SELECT mota.*        " +
                     "        FROM   " + ClsTableName.PsMoTaXN + " mota " +
                     "               LEFT JOIN " + ClsTableName.DmCLS + " cls ON mota.macls = cls.macls        " +
                     "        WHERE  mota.mabn = :mabn AND        " +
                     "               mota.makb = :makb AND       " +
                     "               mota.ngaykcb = :ngaykcb " + loaicls +
                     "   ) ";
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb}
					};
                // EXISTS always yields one boolean row. Appending "" turns it into "True" or
                // "False", which bool.Parse accepts.
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        /// <summary>
        /// Same check as the four-argument overload, narrowed to the test codes in arrMaCLS. For
        /// example "('X1','X2')" is bound as {"X1","X2"}. An empty or null list binds an empty
        /// array, ANY then matches nothing, and the result is false.
        /// </summary>
        public bool CheckTH(string mabn, string makb, DateTime ngaykcb, string tenmay,string arrMaCLS)
        {
            bool exists = false;
            try
            {
                string loaicls = objDmBenhNhanAdapter.GetCauHinhLoaiXN(tenmay);
                if (loaicls.Trim().Equals(""))
                    loaicls = " AND cls.kho = 'XN' AND cls.maloai NOT IN ('ST','TC','DOM','CV19') ";
                else
                    loaicls = " AND cls.maloai IN (" + loaicls + ") ";

                string sql = " SELECT EXISTS    " +
                     "(        " +
                     "        SELECT mota.*        " +
                     "        FROM   " + ClsTableName.PsMoTaXN + " mota " +
                     "               LEFT JOIN " + ClsTableName.DmCLS + " cls ON mota.macls = cls.macls        " +
                     "        WHERE  mota.mabn = :mabn AND        " +
                     "               mota.makb = :makb AND       " +
                     "               mota.macls = ANY(:arrmacls::text[]) AND " +
                     "               mota.ngaykcb = :ngaykcb " + loaicls +
                     "   ) ";
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"arrmacls", SplitInList(arrMaCLS)}
					};
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        /// <summary>
        /// Checks orders in ChiDinhCLS rather than results. It returns true when a non-deleted
        /// order of the configured types has dath equal to laymau. SetDaKham writes dath = 1 and
        /// HuyKetQua writes it back to 0, so laymau 0 finds orders still waiting and laymau 1 finds
        /// orders already marked.
        /// </summary>
        public bool CheckLayMau(string mabn, string makb, DateTime ngaykcb, int laymau, string tenmay)
        {
            bool exists = false;
            try
            {
                string loaicls = objDmBenhNhanAdapter.GetCauHinhLoaiXN(tenmay);
                if (loaicls.Trim().Equals(""))
                    loaicls = " AND cls.kho = 'XN' AND cls.maloai NOT IN ('ST','TC','DOM','CV19') ";
                else
                    loaicls = " AND cls.maloai IN (" + loaicls + ") ";

                string sql = " SELECT EXISTS    " +
                     "(        " +
                     "        SELECT ls.*        " +
                     "        FROM   " + ClsTableName.ChiDinhCLS + " ls " +
                     "               LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls        " +
                     "        WHERE  ls.mabn = :mabn AND        " +
                     "               ls.makb = :makb AND       " +
                     "               ls.ngaykcb = :ngaykcb AND " +
                     "               ls.dath = :laymau AND " +
                     "               ls.xoa = 0 " + loaicls +
                     "   ) ";
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"laymau", laymau}
					};
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        /// <summary>
        /// Same as the five-argument CheckLayMau, with two more conditions: the catalog's thuchien
        /// flag must be 1, where NULL counts as 0, and the order's macls must be in arrMaCLS. An
        /// empty list gives false.
        /// </summary>
        public bool CheckLayMau(string mabn, string makb, DateTime ngaykcb, int laymau, string tenmay, string arrMaCLS)
        {
            bool exists = false;
            try
            {
                string loaicls = objDmBenhNhanAdapter.GetCauHinhLoaiXN(tenmay);
                if (loaicls.Trim().Equals(""))
                    loaicls = " AND cls.kho = 'XN' AND cls.maloai NOT IN ('ST','TC','DOM','CV19') ";
                else
                    loaicls = " AND cls.maloai IN (" + loaicls + ") ";

                string sql = " SELECT EXISTS    " +
                     "(        " +
                     "        SELECT ls.*        " +
                     "        FROM   " + ClsTableName.ChiDinhCLS + " ls " +
                     "               LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls        " +
                     "        WHERE  ls.mabn = :mabn AND        " +
                     "               ls.makb = :makb AND       " +
                     "               ls.ngaykcb = :ngaykcb AND " +
                     "               COALESCE(cls.thuchien,0) = 1 AND " +
                     "               ls.macls = ANY(:arrmacls::text[]) AND " +
                     "               ls.dath = :laymau AND " +
                     "               ls.xoa = 0 " + loaicls +
                     "   ) ";
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"laymau", laymau},
                        {"arrmacls", SplitInList(arrMaCLS)}
					};
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        #region IAdapter Members

        /// <summary>
        /// Inserts one header row using the entity's SetParameter values. The placeholder names
        /// must match the names SetParameter produces. ngayxn comes from the server's
        /// LOCALTIMESTAMP and dakhoa starts at 0, so the row begins unlocked. The finally block
        /// always disposes the transaction, whether it was committed or rolled back.
        /// </summary>
        public void Insert(IEntity entity)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                pskhamxn = (PsKhamXN)entity;
                string sql = " INSERT INTO " + ClsTableName.PsKhamXN + "  " +
                    "(mabn, makb, maba, tenmay, taikhoan, manv, madv, maphong, ngayxn, dakhoa, ngaykcb, thangkt, namkt, bschidinh, manv_nguoithuchien)  " +
                    "VALUES   " +
                    "(:mabn, :makb, :maba, :tenmay, :taikhoan, :manv, :madv, :maphong, LOCALTIMESTAMP, 0, :ngaykcb, :thangkt, :namkt, :bschidinh, :manv_nguoithuchien) ";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(pskhamxn.SetParameter()));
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
        }

        /// <summary>
        /// Cancels the results listed in dt, which needs a macls column, and writes one log entry,
        /// all in one serializable transaction. For each row it deletes the detail rows, resets the
        /// order and clears PsViSinh. With loai 0 it deletes PsMoTaXN rows for that exact ngayxn.
        /// Otherwise it deletes PsDOM rows for the test. With loai 0 it then drops the header when
        /// the performer has no detail rows left. An empty dt deletes nothing but still runs the
        /// header check and writes the log.
        /// </summary>
        public void HuyKetQua(string mabn, string makb, string maba, string manv, string taikhoan, string tenmay,string benhnhan,
            DateTime ngaykcb, DateTime ngayxn, DataTable dt, int loai)
        {
            // Removes one test's detail rows for one result time. Results of the same test saved
            // at a different ngayxn are kept.
            string sql = " DELETE   FROM " + ClsTableName.PsMoTaXN + " " +
                "WHERE    mabn = :mabn AND " +
                "          makb = :makb AND" +
                "          ngaykcb = :ngaykcb AND " +
                "          ngayxn = :ngayxn AND " +
                "          macls = :macls ";

            // Header delete. It runs only after the check further down finds no detail rows left
            // for this performer and result time.
            string sql2 = " DELETE   FROM " + ClsTableName.PsKhamXN + " " +
                "WHERE    mabn = :mabn AND" +
                "          makb = :makb AND" +
                "          manv = :manv AND " +
                "          ngaykcb = :ngaykcb AND " +
                "          ngayxn = :ngayxn ";

            // Turns the order back to not-done and clears the performer, result time and divat.
            // After this, CheckLayMau with laymau 0 sees the order again.
            string sql3 = " UPDATE " + ClsTableName.ChiDinhCLS + " SET dath = 0, nguoi_thuc_hien = '',ngaykq = null, divat = ''  " +
                "WHERE    mabn = :mabn AND" +
                "          makb = :makb AND" +
                "          ngaykcb = :ngaykcb AND " +
                "          macls = :macls AND " +
                "          xoa = 0 ";

            // Deletes PsDOM rows by test and order time only. Any result time for that test on
            // this order is removed.
            string sql4 = " DELETE   FROM " + ClsTableName.PsDOM + " " +
                "WHERE    mabn = :mabn AND " +
                "          makb = :makb AND " +
                "          macls = :macls AND" +
                "          ngaykcb = :ngaykcb ";

            // Has no macls condition, so it clears every PsViSinh row of the visit and order time.
            // It runs once per row in dt, and the repeats delete nothing more.
            string sql5 = " DELETE   FROM " + ClsTableName.PsViSinh + " " +
                "WHERE    mabn = :mabn AND " +
                "          makb = :makb AND " +
                "          ngaykcb = :ngaykcb ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string result = "";
                foreach (DataRow dr in dt.Rows)
                {
                    string macls = dr["macls"]+"";
                    // Collects the cancelled codes for the log text. Rows X and Y give "X, Y, ",
                    // and the trailing separator is trimmed after the loop.
                    result = result + dr["macls"] + ", ";

                    object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"ngayxn", ngayxn},
                        {"macls", macls}
					};

                    object[,] param2 = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"macls", macls}
					};

                    object[,] param3 = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"macls", macls}
					};

                    object[,] param4 = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb}
					};

                    // The value of loai picks the table. GetDaKham(ngaylv) tags rows from PsMoTaXN
                    // with loai 0 and rows from PsDOM with loai 1, and that tag is the value this
                    // parameter expects.
                    if (loai == 0)
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                    else
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql4, CreateParameters.ParamArray(param2));
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql3, CreateParameters.ParamArray(param3));
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql5, CreateParameters.ParamArray(param4));
                }
                // Removes the final ", ". For example "X, Y, " becomes "X, Y". An empty dt leaves
                // result as "".
                if (result.Length > 0)
                    result = result.Substring(0, result.Length - 2);

                if (loai == 0)
                {
                    // Runs inside the transaction, so the rows deleted above are already invisible
                    // to it. A partial cancel leaves other tests at the same ngayxn for this
                    // performer, and the header then stays.
                    string sqlchk = " SELECT EXISTS (" +
                        "      SELECT * FROM " + ClsTableName.PsMoTaXN + 
                        "      WHERE   mabn = :mabn AND " +
                        "               makb = :makb AND " +
                        "               ngaykcb = :ngaykcb AND " +
                        "               ngayxn = :ngayxn AND " +
                        "               nvthuchien = :manv " +
                        "  )";

                    object[,] paramchk = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"ngayxn", ngayxn},
                        {"manv", manv}
					};

                    bool exists = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlchk, 
                        CreateParameters.ParamArray(paramchk)) + "");
                    if (!exists)
                    {
                        object[,] param2 = new object[,]
                                       {
                           {"mabn", mabn},
                           {"makb", makb},
                           {"ngaykcb", ngaykcb},
                           {"ngayxn", ngayxn},
                           {"manv", manv}
                                       };
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param2));
                    }
                }

                // The MaBA segment is added only when maba is not blank after trimming. Otherwise
                // the text carries MaBN and MaKB alone.
                string noidung = "MaBN: "+mabn+"; MaKB: ["+makb+"]; ";
                if (!maba.Trim().Equals(""))
                    noidung = "MaBN: " + mabn + "; MaKB: [" + makb + "]; MaBA: [" + maba + "]; ";

                // The order time is written as day/month/year with a 24-hour clock and seconds,
                // matching the text built in UpdateDaKhoa.
                string noidungnk = noidung + benhnhan + "; Hủy các XN: "+ result + "; Ngày chỉ định: " + ngaykcb.ToString("dd/MM/yyyy HH:mm:ss");

                // The log row is passed the same transaction, so it is issued alongside the
                // deletions before the commit. The fixed action text and the "5" argument are
                // passed as they are.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "",
                    "Hủy kết quả xét nghiệm", "", "", "",
                    "", "5", noidungnk, trans);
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
        }

        /// <summary>
        /// Adds one column to the PsKhamXN table. For example ("col1", "VARCHAR", 20) builds "ALTER
        /// TABLE &lt;PsKhamXN&gt; ADD COLUMN col1 VARCHAR(20);". The type must accept a single
        /// width argument. If the column already exists, PostgreSQL raises an error, and the
        /// transaction is rolled back and the error rethrown.
        /// </summary>
        public void Alter(string columnName, string type, int width)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string sql = " ALTER TABLE " + ClsTableName.PsKhamXN + " ADD COLUMN " +
                    columnName + " " + type + "(" + width + ");";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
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
        }

        /// <summary>
        /// Returns true when any PsMoTaXN detail row exists for the patient, visit and exact order
        /// time, whatever the test type or ordering doctor.
        /// </summary>
        public bool CheckKetQua(string mabn, string makb, DateTime ngaykcb, string bschidinh)
        {
            bool exists = false;
            if (bschidinh.Trim().Equals("--"))
            {
                bschidinh = "";
            }
            try
            {
                string sql = " SELECT EXISTS  (  " +
                  "SELECT *  " +
                  "FROM 	" + ClsTableName.PsMoTaXN + " " +
                  "WHERE	   mabn = :mabn AND " +
                  "          makb = :makb AND " +
                  "          ngaykcb = :ngaykcb " +
                  "  ) ";

                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb}
					};

                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        /// <summary>
        /// Lists result headers whose order time falls on any day from tungay to denngay inclusive.
        /// Both ends are cast to date, so the time of day of the arguments is ignored. khoa is true
        /// only when dakhoa is 1, with NULL treated as 0. The two doctor names come from manv and
        /// from bschidinh, where a NULL bschidinh is compared as ''.
        /// </summary>
        public DataTable GetDaKhoa(DateTime tungay, DateTime denngay)
        {
            dt = new DataTable();
            try
            {
                string sql = " SELECT 	xn.mabn,xn.makb,bn.holot,bn.ten,xn.ngaykcb, " +
    "           bsxn.holot || ' ' || bsxn.ten AS bsxn, " +
    "           bscd.holot || ' ' || bscd.ten AS bsdt, " +
    "           CASE WHEN COALESCE(xn.dakhoa,0) = 1 THEN true ELSE false END AS khoa,xn.dakhoa,xn.manv,xn.bschidinh " +
    "  FROM 	current.pskhamxn xn " +
    "           LEFT JOIN current.dmbenhnhan bn ON xn.mabn = bn.mabn " +
    "           LEFT JOIN current.dmnhanvien bsxn ON xn.manv = bsxn.manv " +
    "           LEFT JOIN current.dmnhanvien bscd ON COALESCE(xn.bschidinh,'') = bscd.manv " +
    "  WHERE	ngaykcb::date BETWEEN :tungay::date AND :denngay::date ";

                object[,] param = new object[,]
					{
						{"tungay", tungay},
						{"denngay", denngay}
					};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                // Sets the sort on the DefaultView only. Callers that bind to the view see rows
                // ordered by ngaykcb, while dt.Rows keeps the order the query returned.
                dt.DefaultView.Sort = "ngaykcb";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Sets dakhoa on the headers matching all five key values and logs the change, in one
        /// local transaction at default isolation. The shared trans field is not touched. manv and
        /// bschidinh are compared with plain equality, so headers holding NULL in either column are
        /// never matched. An empty string only matches a stored empty string.
        /// </summary>
        public void UpdateDaKhoa(string mabn, string makb, string manv, string bschidinh,
            DateTime ngaykcb, int dakhoa, string taikhoan, string tenmay, string benhnhan)
        {
            string sql = " UPDATE current.pskhamxn SET dakhoa = :dakhoa " +
                "WHERE    mabn = :mabn AND " +
                "          makb = :makb AND  " +
                "          ngaykcb = :ngaykcb AND  " +
                "          manv = :manv AND " +
                "          bschidinh = :bschidinh ";
            NpgsqlTransaction transUpd = conn.BeginTransaction();
            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"manv", manv},
                        {"bschidinh", bschidinh},
						{"dakhoa", dakhoa}
					};
                NpgsqlHelper.ExecuteNonQuery(transUpd, CommandType.Text, sql, CreateParameters.ParamArray(param));

                // The log text carries makb in brackets, the patient text and the order time in
                // the same format HuyKetQua uses.
                String noidungnk = "[" + makb + "] " + benhnhan + "; Ngày chỉ định: " + ngaykcb.ToString("dd/MM/yyyy HH:mm:ss");
                
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", 
                    "Mở khóa xét nghiệm", "", "", "", 
                    "", "5", noidungnk, transUpd);
                
                transUpd.Commit();
            }
            catch (NpgsqlException ex)
            {
                transUpd.Rollback();
                throw ex;
            }
            finally
            {
                transUpd.Dispose();
            }
        }

        /// <summary>
        /// Returns true when any header for the patient, visit and exact order time has dakhoa = 1,
        /// whoever performed or ordered it. A NULL dakhoa counts as unlocked.
        /// </summary>
        public bool CheckKhoa(string mabn, string makb, DateTime ngaykcb)
        {
            bool exists = false;
            try
            {
                string sql = " SELECT EXISTS  (  " +
                  "SELECT *  " +
                  "FROM 	" + ClsTableName.PsKhamXN + " " +
                  "WHERE	mabn = :mabn AND " +
                  "          makb = :makb AND " +
                  "          ngaykcb = :ngaykcb AND " +
                  "          dakhoa = 1 " +
                  "  ) ";

                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb}
					};

                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        /// <summary>
        /// Narrower lock check, limited to one performer manv and one ordering doctor bschidinh.
        /// Like UpdateDaKhoa it uses plain equality, so headers with NULL in those columns never
        /// match.
        /// </summary>
        public bool CheckKhoa(string mabn, string makb, string manv, string bschidinh, DateTime ngaykcb)
        {
            bool exists = false;
            try
            {
                string sql = " SELECT EXISTS  (  " +
                  "SELECT *  " +
                  "FROM 	" + ClsTableName.PsKhamXN + " " +
                  "WHERE	mabn = :mabn AND " +
                  "          makb = :makb AND " +
                  "          ngaykcb = :ngaykcb AND " +
                  "          manv = :manv AND " +
                  "          bschidinh = :bschidinh AND " +
                  "          dakhoa = 1 " +
                  "  ) ";

                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"manv", manv},
                        {"bschidinh", bschidinh}
					};

                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        /// <summary>
        /// Returns the database server's local time without time zone, so callers get one clock
        /// across client machines. This method has no try block, so any error from the query
        /// reaches the caller directly.
        /// </summary>
        public DateTime GetCurrentDateTimeServer()
        {
            DateTime res = new DateTime();
            string sql = " SELECT LOCALTIMESTAMP ";
            res = Convert.ToDateTime(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql));
            return res;
        }

        /// <summary>
        /// Adds the bschidinh column to PsKhamXN and back-fills it from PsMoTaXN. Each statement
        /// has its own try block, so an error from ALTER TABLE, for example when the column already
        /// exists, does not stop the UPDATE, and no error from either statement reaches the caller.
        /// Both run outside any transaction.
        /// </summary>
        public void UpdateStruct()
        {
            string sql = " ALTER TABLE " + ClsTableName.PsKhamXN + " ADD COLUMN bschidinh VARCHAR(20) ";
            // Matches each header to PsMoTaXN rows by patient, visit, month, year and order day.
            // When several distinct manv values match one header, PostgreSQL applies one of them,
            // and the ORDER BY inside the subquery does not decide which.
            string sql2 = " UPDATE " + ClsTableName.PsKhamXN + " AS khamxn SET bschidinh = chidinhnew.manv " +
                " FROM (" +
                "          SELECT DISTINCT thangkt,namkt,mabn,makb,manv,ngaykcb::date AS ngaykcb" +
                "          FROM 	" + ClsTableName.PsMoTaXN + " motaxn" +
                "          ORDER BY thangkt,namkt,mabn,makb,manv ASC" +
                "       ) AS chidinhnew" +
                " WHERE   khamxn.mabn = chidinhnew.mabn AND " +
                "          khamxn.makb = chidinhnew.makb AND " +
                "          khamxn.ngaykcb::date = chidinhnew.ngaykcb::date AND " +
                "          khamxn.thangkt = chidinhnew.thangkt AND " +
                "          khamxn.namkt = chidinhnew.namkt ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
            }
            catch
            {
            }
            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves a locked result set in one serializable transaction. It inserts one header per
        /// distinct ordering doctor and order time in dtDichVu. For each order time it then passes
        /// that time's service rows to the sample and detail adapters. Next it clears kqxetnghiem
        /// rows when that table exists, and finally deletes PsCoBas data for soid. dtDichVu needs
        /// manv and ngaykcb columns, plus whatever the helper adapters read. Its DefaultView keeps
        /// the last row filter after the method returns.
        /// </summary>
        public void Insert(IEntity entity, DataTable dtDichVu, string madt, string soid, bool bMaMay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                pskhamxn = (PsKhamXN)entity;

                SystemAdapter objSysAdapter = new SystemAdapter();
                DateTime currentTime = objSysAdapter.GetCurrentDateTime();
                DateTime ngaylv = DateTime.Parse(objSysAdapter.GetSystem("ngaylv", conn) + "");
                string thanglv = objSysAdapter.GetSystem("thanglv", conn);

                // A Bschidinh of "--" is stored as an empty string. The same normalisation appears
                // in CheckKetQua, GetXetNghiem and GetNhanVienTraKetQua.
                if (pskhamxn.Bschidinh.Trim().Equals("--"))
                    pskhamxn.Bschidinh = "";

                // Unlike the single-argument Insert, this stores the entity's own Ngayxn and sets
                // dakhoa to 1, so a header saved here is locked at once.
                string sql = " INSERT INTO " + ClsTableName.PsKhamXN + "  " +
                "(mabn, makb, maba, tenmay, taikhoan, manv, madv, maphong, ngayxn, dakhoa, ngaykcb, thangkt, namkt, bschidinh, manv_nguoithuchien)  " +
                "VALUES " +
                "(:mabn,:makb,:maba,:tenmay,:taikhoan,:manv,:madv,:maphong,:ngayxn,1,:ngaykcb,:thangkt,:namkt,:bschidinh, :manv_nguoithuchien) ";

                // Clears any filter the caller left on the view, so the distinct list below covers
                // every service row.
                dtDichVu.DefaultView.RowFilter = "";
                // The distinct (manv, ngaykcb) pairs decide how many headers are written. Two
                // doctors ordering at the same time give two headers. One doctor ordering at two
                // times also gives two headers.
                DataTable dtTemp = dtDichVu.DefaultView.ToTable(true, new string[] { "manv", "ngaykcb" });                
                foreach (DataRow dr in dtTemp.Rows)
                {
                    pskhamxn.Ngaykcb = DateTime.Parse(dr["ngaykcb"] + "");
                    pskhamxn.Bschidinh = dr["manv"]+"";
                    // Only Ngaykcb and Bschidinh change between iterations. Every other
                    // placeholder takes the entity's values unchanged.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                       CreateParameters.ParamArray(pskhamxn.SetParameter()));
                }

                foreach (DataRow dr in dtTemp.Rows)
                {
                    pskhamxn.Ngaykcb = DateTime.Parse(dr["ngaykcb"] + "");
                    // Filters the caller's view with a DataView date literal. The format must keep
                    // month first, because DataView parses #...# literals in that order. Each call
                    // to ToTable() then copies just that order time's rows for the helper adapter.
                    dtDichVu.DefaultView.RowFilter = String.Format("ngaykcb = #{0:MM/dd/yyyy HH:mm:ss}#", pskhamxn.Ngaykcb);               
                    objPsMauXNAdapter.Insert(pskhamxn.Mabn, pskhamxn.Makb, pskhamxn.Ngaykcb,
                        pskhamxn.Ngayxn, pskhamxn.Thangkt, pskhamxn.Namkt, dtDichVu.DefaultView.ToTable(), bMaMay, trans);
                    objPsMotaXNAdapter.Insert(dtDichVu.DefaultView.ToTable(), madt, pskhamxn.Manv,
                        pskhamxn.Ngayxn, pskhamxn.Taikhoan, pskhamxn.Manv_nguoithuchien, pskhamxn.Thangkt, pskhamxn.Namkt, trans);

                }

                // Counts the current schema's kqxetnghiem tables through the plain connection. The
                // result is prefixed with "0" before parsing, so a count of 1 reads as "01", which
                // parses to 1.
                int cntTableKqxn = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text,
                    "SELECT COUNT(*) from INFORMATION_SCHEMA.tables " +
                    "WHERE table_schema = 'current' AND table_name = 'kqxetnghiem';")+"");
                if (cntTableKqxn > 0)
                {
                    foreach (DataRow dr in dtTemp.Rows)
                    {
                        pskhamxn.Ngaykcb = DateTime.Parse(dr["ngaykcb"] + "");
                        // Runs once per distinct pair with the whole unfiltered dtDichVu, inside
                        // the transaction.
                        objKqXetNghiemAdapter.Delete(trans, pskhamxn.Makb, DateTime.Parse(dr["ngaykcb"] + ""), dtDichVu);
                    }
                }

                PsCoBasAdapter objCobasAdapter = new PsCoBasAdapter();
                // After the loops, pskhamxn.Ngaykcb still holds the order time of the last row of
                // dtTemp. That single value is the one used here.
                objCobasAdapter.Delete(pskhamxn.Mabn, pskhamxn.Makb, soid, pskhamxn.Ngaykcb, trans);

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
        }

        /// <summary>
        /// Rewrites thangkt in both the header and detail tables wherever it differs from the
        /// two-digit month of ngayxn. For example, a March ngayxn gives "03". namkt is not changed.
        /// Both updates run in one serializable transaction, so either both tables are rewritten or
        /// neither is.
        /// </summary>
        public void ResetThangKT()
        {
            string sql = " UPDATE current.pskhamxn SET thangkt = to_char(ngayxn,'MM') WHERE thangkt != to_char(ngayxn,'MM') ";
            string sql2 = " UPDATE current.psmotaxn SET thangkt = to_char(ngayxn,'MM') WHERE thangkt != to_char(ngayxn,'MM') ";
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2);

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
        }

        /// <summary>
        /// Marks matching XN orders as done (dath = 1) on the caller's transaction. It neither
        /// commits nor rolls back, so the caller owns the outcome. A NULL ordering doctor is
        /// compared as '', so passing "" selects self-referred orders. Types TC and ST are left
        /// untouched, as are orders under other madt values.
        /// </summary>
        public void SetDaKham(string mabn, string makb, string bschidinh, string manv, DateTime ngaykcb, string madt, NpgsqlTransaction transaction)
        {
            string sql = " UPDATE  " + ClsTableName.ChiDinhCLS + " chidinh SET dath = 1 " +
                " FROM " + ClsTableName.DmCLS + " cls " +
                " WHERE   chidinh.mabn = :mabn AND " +
                "          chidinh.makb = :makb AND " +
                "          COALESCE(chidinh.manv,'') = :bschidinh AND " +
                "          chidinh.ngaykcb = :ngaykcb AND " +
                "          chidinh.macls = cls.macls AND " +
                "          cls.kho = 'XN' AND cls.maloai NOT IN ('TC','ST') AND " +
                "          chidinh.madt = :madt ";
            object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"bschidinh", bschidinh},
                        {"manv", manv},
                        {"ngaykcb", ngaykcb},
                        {"madt",madt}
					};
            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(param));
        }

        /// <summary>
        /// Lists each distinct performer with a full name for one accounting month and year. A
        /// performer missing from DmNhanVien appears with a NULL name, because of the LEFT JOIN.
        /// </summary>
        public DataTable GetBacSiThucHien(string thangkt, string namkt)
        {
            dt = new DataTable();
            string sql = " SELECT 	DISTINCT khamxn.manv,(nhanvien.holot || ' ' || nhanvien.ten) AS hoten" +
                "  FROM 	" + ClsTableName.PsKhamXN + " khamxn " +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien " +
                "           ON khamxn.manv = nhanvien.manv" +
                "  WHERE	thangkt = :thangkt AND namkt = :namkt ";
            try
            {
                object[,] param = new object[,]
					{
						{"thangkt", thangkt},
						{"namkt", namkt}
					};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Rewrites result headers and their detail rows from dtDichVu in one serializable
        /// transaction and relocks them with dakhoa = 1. The table needs manv_kq, ngaykq, ngaykcb,
        /// manv and manv_nguoithuchien columns, plus whatever PsMotaXNAdapter.Update reads.
        /// </summary>
        public void Update(IEntity entity, DataTable dtDichVu, DateTime ngaylv)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                pskhamxn = (PsKhamXN)entity;

                SystemAdapter objSysAdapter = new SystemAdapter();
                DateTime currentTime = objSysAdapter.GetCurrentDateTime();
                DateTime ngaylvtemp = DateTime.Parse(objSysAdapter.GetSystem("ngaylv", conn) + "");

                string sql = " UPDATE " + ClsTableName.PsKhamXN + "\r\n" +
                             " SET \r\n" +
                             "    tenmay = :tenmay, \r\n" +
                             "    taikhoan = :taikhoan, \r\n" +
                             "    ngayxn = :ngayxn, \r\n" +
                             "    thangkt = :thangkt, \r\n" +
                             "    namkt = :namkt, \r\n" +
                             "    dakhoa = 1, \r\n" +
                             "    manv_nguoithuchien = :manv_nguoithuchien\r\n" +
                             " WHERE mabn = :mabn AND \r\n" +
                             " makb = :makb AND\r\n" +
                             " ngaykcb = :ngaykcb ";

                // Works on a copy, so the distinct projection does not disturb the caller's view.
                // The second loop below, though, filters dtDichVu's own DefaultView.
                DataTable dtTemp = dtDichVu.Copy();
                dtTemp.DefaultView.RowFilter = "";
                // Each distinct combination of result staff, result time, order time, ordering
                // doctor and performer becomes one header update.
                dtTemp = dtTemp.DefaultView.ToTable(true, new string[] { "manv_kq", "ngaykq", "ngaykcb", "manv", "manv_nguoithuchien" });
                foreach (DataRow dr in dtTemp.Rows)
                {
                    pskhamxn.Manv = dr["manv_kq"]+"";
                    pskhamxn.Ngayxn = DateTime.Parse(dr["ngaykq"]+"");
                    pskhamxn.Ngaykcb = DateTime.Parse(dr["ngaykcb"] + "");
                    pskhamxn.Bschidinh = dr["manv"]+"";
                    pskhamxn.Manv_nguoithuchien = dr["manv_nguoithuchien"]+"";
                    // The WHERE clause keys only on patient, visit and order time. When several
                    // combinations share one ngaykcb, each later iteration overwrites the values
                    // written by the earlier ones.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(pskhamxn.SetParameter()));
                }

                dtTemp = dtDichVu.Copy();
                dtTemp.DefaultView.RowFilter = "";
                // Groups the detail updates by result time and performer. ngaykcb is in the
                // projection but not in the filter below, so two order times with the same result
                // time and performer repeat the same detail update.
                dtTemp = dtTemp.DefaultView.ToTable(true, new string[] { "ngaykcb", "ngaykq", "manv_nguoithuchien" });
                foreach (DataRow dr in dtTemp.Rows)
                {
                    pskhamxn.Ngayxn = DateTime.Parse(dr["ngaykq"] + "");
                    pskhamxn.Manv_nguoithuchien = dr["manv_nguoithuchien"]+"";
                    // The date literal is written month first for DataView, and the performer code
                    // goes inside single quotes in the filter expression. The filter stays on the
                    // caller's view after the method returns.
                    dtDichVu.DefaultView.RowFilter = String.Format("ngaykq = #{0:MM/dd/yyyy HH:mm:ss}# AND manv_nguoithuchien = '{1}'", pskhamxn.Ngayxn, pskhamxn.Manv_nguoithuchien);
                    objPsMotaXNAdapter.Update(dtDichVu.DefaultView.ToTable(), pskhamxn.Ngayxn,
                        pskhamxn.Manv_nguoithuchien, pskhamxn.Thangkt, pskhamxn.Namkt, trans);
                }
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
        }

        public System.Data.DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns the result time for one order. It takes the first header row, and when no header
        /// exists it reads PsMoTaXN instead. With several headers the first row returned by the
        /// query is used, since there is no ORDER BY.
        /// </summary>
        public DateTime GetNgayXN(string mabn, string makb, DateTime ngaykcb)
        {
            DateTime ngayxn = new DateTime();
            string sql = " SELECT ngayxn FROM " + ClsTableName.PsKhamXN + " " +
                "WHERE    mabn = :mabn AND " +
                "          makb = :makb AND " +
                "          ngaykcb = :ngaykcb ";

            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb}
					};
                
                DataTable dtNgayxn = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,sql,
                    CreateParameters.ParamArray(param));
                // The value goes through string form before Convert.ToDateTime, so a NULL ngayxn
                // becomes "", which Convert.ToDateTime cannot parse.
                if (dtNgayxn.Rows.Count > 0)
                    ngayxn = Convert.ToDateTime(dtNgayxn.Rows[0]["ngayxn"] + "");
                else
                {
                    sql = " SELECT DISTINCT ngayxn FROM " + ClsTableName.PsMoTaXN + " " +
                    "WHERE    mabn = :mabn AND " +
                    "          makb = :makb AND " +
                    "          ngaykcb = :ngaykcb ";
                    // If the scalar comes back as null, Convert.ToDateTime returns
                    // DateTime.MinValue, which is also the initial value.
                    ngayxn = Convert.ToDateTime(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                        CreateParameters.ParamArray(param)));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return ngayxn;
        }

        /// <summary>
        /// Reads the nhietdo, hb and fio2 values recorded with XN orders whose catalog khimau flag
        /// is 1. The loai value chooses the source. Case 1 uses the khambenh visit row of an order
        /// with a maba and bant 1. Case 2 uses the qtdieutri entry linked by iddienbien. Any other
        /// value uses the khambenh row of an order with no maba. Only the first returned row is
        /// used.
        /// </summary>
        private System.Collections.Hashtable getThongTinChiDinhKhiMau(string mabn, string makb, string maba, DateTime ngaykcb, int loai)
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            System.Data.DataTable dtKhiMau = new System.Data.DataTable();
            string sql = "";

            object[,] param = new object[,]
			{
				{"mabn", mabn},
				{"makb", makb},
				{"ngaykcb", ngaykcb}
			};

            object[,] param2 = new object[,]
			{
				{"mabn", mabn},
				{"makb", makb},
				{"maba", maba},
				{"ngaykcb", ngaykcb}
			};

            switch (loai)
            {
                // Joins khambenh on service and room. The join also requires a non-empty kb.maba
                // and bant 1 on the order, so orders without these get NULL values.
                case 1:
                    {
                        sql = " SELECT	DISTINCT kb.nhietdo,kb.hb,kb.fio2 " +
                    "  FROM    current.chidinhcls ls " +
                    "          LEFT JOIN current.khambenh kb ON ls.mabn = kb.mabn AND ls.makb = kb.makb AND ls.madv = kb.madv AND ls.maphong = kb.maphong AND COALESCE(kb.maba, '') != '' AND COALESCE(ls.bant, 0) = 1 " +
                    "          LEFT JOIN current.dmcls cls ON ls.macls = cls.macls " +
                    "  WHERE   ls.mabn = :mabn AND " +
                    "          ls.makb = :makb AND " +
                    "          ls.maba = :maba AND " +
                    "          ls.ngaykcb = :ngaykcb AND " +
                    "          COALESCE(ls.xoa, 0) = 0 AND " +
                    "          COALESCE(cls.kho, '') = 'XN' AND " +
                    "          COALESCE(cls.khimau, 0) = 1 ";
                        // Cases 1 and 2 bind the four-value parameter set that includes maba. The
                        // default case binds the set without it, because its SQL has no :maba.
                        dtKhiMau = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param2));
                        break;
                    }
                case 2:
                    {
                        sql = " SELECT	DISTINCT qt.nhietdo,qt.hb,qt.fio2 " +
                    "  FROM    current.chidinhcls ls " +
                    "          LEFT JOIN current.qtdieutri qt ON ls.mabn = qt.mabn AND ls.makb = qt.makb AND ls.maba = qt.maba AND ls.iddienbien = qt.iddienbien " +
                    "          LEFT JOIN current.dmcls cls ON ls.macls = cls.macls " +
                    "  WHERE   ls.mabn = :mabn AND " +
                    "          ls.makb = :makb AND " +
                    "          ls.maba = :maba AND " +
                    "          ls.ngaykcb = :ngaykcb AND " +
                    "          COALESCE(ls.xoa, 0) = 0 AND " +
                    "          COALESCE(cls.kho, '') = 'XN' AND " +
                    "          COALESCE(cls.khimau, 0) = 1 ";
                        dtKhiMau = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param2));
                        break;
                    }
                // Requires both the order and the khambenh row to have an empty maba, so this case
                // fits visits with no maba.
                default :
                    {
                        sql = " SELECT	DISTINCT kb.nhietdo,kb.hb,kb.fio2 " +
                    "  FROM    current.chidinhcls ls " +
                    "          LEFT JOIN current.khambenh kb ON ls.mabn = kb.mabn AND ls.makb = kb.makb AND ls.madv = kb.madv AND ls.maphong = kb.maphong AND COALESCE(kb.maba, '') = '' " +
                    "          LEFT JOIN current.dmcls cls ON ls.macls = cls.macls " +
                    "  WHERE   ls.mabn = :mabn AND " +
                    "          ls.makb = :makb AND " +
                    "          ls.ngaykcb = :ngaykcb AND " +
                    "          COALESCE(ls.maba, '') = '' AND " +
                    "          COALESCE(ls.xoa, 0) = 0 AND " +
                    "          COALESCE(cls.kho, '') = 'XN' AND " +
                    "          COALESCE(cls.khimau, 0) = 1 ";
                        dtKhiMau = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                        break;
                    }
            }

            // The returned table always holds exactly the three keys nhietdo, hb and fio2, with
            // empty strings when no row was found. Callers can therefore index it without checking
            // for keys.
            ht.Clear();
            if (dtKhiMau.Rows.Count > 0)
            {
                // The value is prefixed with "0" before parsing. 37.5 reads as "037.5", which
                // parses to 37.5 and prints as "37.5". A NULL reads as "0", and 0 formatted with
                // "#.#" prints as an empty string.
                decimal nhietdo = decimal.Parse("0" + dtKhiMau.Rows[0]["nhietdo"]);
                ht.Add("nhietdo",nhietdo.ToString("#.#"));
                ht.Add("hb", dtKhiMau.Rows[0]["hb"] + "");
                ht.Add("fio2", dtKhiMau.Rows[0]["fio2"] + "");
            }
            else
            {
                ht.Add("nhietdo", "");
                ht.Add("hb", "");
                ht.Add("fio2", "");
            }

            return ht;
        }

        /// <summary>
        /// Chooses the source case for getThongTinChiDinhKhiMau from maba and bant. Blank maba uses
        /// the default case. A maba whose first letter is not N or n uses case 2. A maba starting
        /// with N uses case 1 when bant is 1 and case 2 otherwise. For example, "N123" with bant 0
        /// uses case 2.
        /// </summary>
        public System.Collections.Hashtable GetThongTinChiDinhKhiMau(string mabn, string makb, string maba, int bant, DateTime ngaykcb)
        {
            
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            try
            {
                if (maba.Trim().Equals(""))
                {
                    ht = getThongTinChiDinhKhiMau(mabn, makb, maba, ngaykcb, 0);
                }
                else
                {
                    // Substring(0, 1) needs a maba of at least one character. The blank check
                    // above already routes trimmed-empty values away. ToUpper lets a lowercase n
                    // count the same as N.
                    if (!maba.Substring(0, 1).ToUpper().Equals("N"))
                    {
                        ht = getThongTinChiDinhKhiMau(mabn, makb, maba, ngaykcb, 2);
                    }
                    else
                    {
                        if (bant == 1)
                            ht = getThongTinChiDinhKhiMau(mabn, makb, maba, ngaykcb, 1);
                        else
                            ht = getThongTinChiDinhKhiMau(mabn, makb, maba, ngaykcb, 2);
                    }
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return ht;
        }

        /// <summary>
        /// Builds the display row for one order time, from the header table joined to patient,
        /// registration, inpatient and order data. When no header matches, it falls back to an
        /// equivalent query over PsMoTaXN. Of the returned rows it gives back the one with the
        /// latest ngayxn, or null when there are none. When a child record (macon) is present, its
        /// name, age, sex, address and card fields replace the patient's.
        /// </summary>
        public DataRow GetXetNghiem(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt,string bschidinh)
        {
            DataTable dt = new DataTable();
            if (bschidinh.Trim().Equals("--"))
            {
                bschidinh = "";
            }

            // Configured number of minutes used to derive the sample time. An empty setting means
            // 10. The value is spliced into the SQL as a number, so it must be numeric text.
            string giolaymau = ClsThamSo.GetThamSo("xn.giolaymau");
            if (giolaymau.Trim().Equals(""))
                giolaymau = "10";

            // Configured number of minutes subtracted from the derived sample time to give the
            // receive time. An empty setting means 10. Like giolaymau, it is spliced into the SQL
            // as numeric text.
            string gionhanmau = ClsThamSo.GetThamSo("xn.gionhanmau");
            if (gionhanmau.Trim().Equals(""))
                gionhanmau = "10";

            // By default trieuchung is the khambenh lydo text. For the one mabvbh value checked
            // below, an order whose registration maba starts with N and has bant 0 takes the
            // qtdieutri dienbien text instead, and the extra join to qtdieutri is added to supply
            // it.
            string columnTrieuChung = " COALESCE(hb.lydo,'') AS trieuchung ";
            string joinTrieuChung = "";
            if (mabvbh.Trim().Equals("74206"))
            {
                columnTrieuChung = " CASE WHEN SUBSTRING(COALESCE(dk.maba,''),1,1) = 'N' AND COALESCE(dk.bant,0) = 0 THEN COALESCE(qt.dienbien,'') ELSE COALESCE(hb.lydo,'') END AS trieuchung ";
                joinTrieuChung = " LEFT JOIN current.qtdieutri qt ON chidinh.mabn = qt.mabn AND chidinh.maba = qt.maba AND COALESCE(chidinh.iddienbien,'') = qt.iddienbien ";
            }

            // giolaymau: a recorded sample time is kept when it is at most the configured minutes
            // before ngayxn. The gap is whole minutes by integer division. Otherwise, or when none
            // was recorded, it becomes ngayxn minus those minutes. With 10, ngayxn 09:30 and
            // recorded 09:19:30, the gap 630/60 = 10 is not over 10, so 09:19:30 stays. A
            // recording at 09:00 gives 09:20. gionhanmau is that time minus its own minutes, but
            // never earlier than the order time: 09:20 minus 10 is 09:10, and an order at 09:15
            // yields 09:15.
            string sql = " SELECT	khamxn.mabn,khamxn.makb, " +
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN khamxn.maba ELSE thongtinchidinh.macon END AS maba, " +
                " khamxn.tenmay,khamxn.taikhoan,khamxn.manv,khamxn.madv, " +
                " khamxn.ngaykcb,khamxn.thangkt,khamxn.namkt,khamxn.bschidinh, "+
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN (benhnhan.holot || ' ' || benhnhan.ten) ELSE (thongtinchidinh.holot || ' ' || thongtinchidinh.ten) END AS hoten, " +
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN dangky.tuoi ELSE thongtinchidinh.tuoi END AS tuoi, " +
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN (CASE WHEN COALESCE(benhnhan.noict,'') = '' THEN benhnhan.diachi ELSE benhnhan.noict END) ELSE thongtinchidinh.diachi END AS diachi, " +
                " (" +
                "     CASE WHEN thongtinchidinh.noitru=0 THEN " +
                "         CASE WHEN SUBSTRING(thongtinchidinh.maba,1,1) = 'N' THEN " +//--Ngoại Trú
                "             CASE WHEN dangky.bant = 0 THEN " +//Cận Lâm Sàng
                "                 CASE WHEN COALESCE(nt.mathe,'') != '' THEN COALESCE(nt.mathe,'') || '-' || nt.mabvdk ELSE COALESCE(thongtinchidinh.mathe,'') END " +
                "             ELSE " +//Ngoại trú khi mổ
                "                 CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                "             END " +
                "         ELSE" +//Nội Trú" +
                "             CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                "         END " +
                "     ELSE" +
                "         CASE WHEN COALESCE(thongtinchidinh.macon,'') != '' THEN COALESCE(thongtinchidinh.mathe2,'') || '-' || thongtinchidinh.mabvdk " +
                "         ELSE COALESCE(nt.mathe,'') || '-' || nt.mabvdk END " +
                "     END " +
                " ) AS sobhyt, " +
                " (CASE " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi = 1 THEN '' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi = 2 THEN 'tháng' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi = 3 THEN 'ngày' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi = 1 THEN '' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi = 2 THEN 'tháng' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi = 3 THEN 'ngày' " +
                " END) AS dvtuoi, " +
                " CASE " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND COALESCE(benhnhan.gioitinh,0)=0 THEN 'Nữ' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND COALESCE(benhnhan.gioitinh,0)=1 THEN 'Nam' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND COALESCE(thongtinchidinh.gioitinh,0)=0 THEN 'Nữ' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND COALESCE(thongtinchidinh.gioitinh,0)=1 THEN 'Nam' " +
                " END AS gioitinh, " +
                " thongtinchidinh.tendv AS noigui, " +
                " (CASE WHEN thongtinchidinh.noitru = 0 THEN thongtinchidinh.maphong ELSE thongtinchidinh.buong END) AS buong, " +
                " thongtinchidinh.sogiuong AS giuong, " +
                " (CASE " +
                "     WHEN thongtinchidinh.tinhtrang = 0 THEN 'Cấp cứu' " +
                "     ELSE 'Thường' " +
                " END) AS tinhtrang,thongtinchidinh.tinhtrang AS ntinhtrang,thongtinchidinh.tenbschidinh,thongtinchidinh.ngaykcb AS ngaychidinh, " +
                " (bacsixn.holot || ' ' || bacsixn.ten) AS tenbsxn,thongtinchidinh.kqcdoan,thongtinchidinh.sngaysinh, " +
                " MAX(khamxn.ngayxn) AS ngayxn, " +
                " CASE " +
                " WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM khamxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN khamxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                " ELSE thongtinchidinh.giolaymau " +
                " END AS giolaymau, " +
                " CASE WHEN " +
                " ((CASE " +
                " WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM khamxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN khamxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                " ELSE thongtinchidinh.giolaymau " +
                " END) - (" + gionhanmau + " * interval '1 minute')) >= thongtinchidinh.ngaykcb THEN " +
                "     (CASE " +
                "         WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM khamxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN khamxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                "         ELSE thongtinchidinh.giolaymau " +
                "     END) - (" + gionhanmau + " * interval '1 minute') " +
                " ELSE thongtinchidinh.ngaykcb END AS gionhanmau,thongtinchidinh.trieuchung, " +
                " thongtinchidinh.tinhtranglaymau,thongtinchidinh.tinhtrangmau,thongtinchidinh.ngaygiolaymau, " +
                " CASE WHEN thongtinchidinh.giolaymau IS NULL THEN khamxn.ngaykcb ELSE thongtinchidinh.giolaymau END AS giolaymau2,thongtinchidinh.manvlaymau,thongtinchidinh.bant  FROM 	" + ClsTableName.PsKhamXN + " khamxn " +
                "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON khamxn.mabn = benhnhan.mabn " +
                "           LEFT JOIN " + ClsTableName.PsDangKy + " dangky ON khamxn.mabn = dangky.mabn AND khamxn.makb = dangky.makb AND dangky.xoa = 0 " +
                "           LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON khamxn.mabn = nt.mabn AND khamxn.makb = nt.makb AND nt.xoa = 0 " +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsixn ON khamxn.manv = bacsixn.manv " +
                "           LEFT JOIN " +
                "           ( " +
                "               SELECT 	DISTINCT " +
                "                       chidinh.mabn,chidinh.makb,chidinh.maba,chidinh.ngaykcb,chidinh.noitru,donvi.madv,donvi.tendv, " +
                "                       chidinh.maphong,chidinh.buong,chidinh.sogiuong,chidinh.tinhtrang, " +
                "                       (bacsichidinh.holot || ' ' || bacsichidinh.ten) AS tenbschidinh, " +
                "                       CASE WHEN strpos(ttcon.hoten,' ') = 0 THEN '' ELSE substr(ttcon.hoten, 1, length(ttcon.hoten)- length(regexp_replace(ttcon.hoten, '.*' || ' ','')) - 1) END AS holot, " +
                "                       CASE WHEN strpos(ttcon.hoten,' ') = 0 THEN ttcon.hoten ELSE substr(ttcon.hoten, length(ttcon.hoten)- length(regexp_replace(ttcon.hoten, '.*' || ' ',''))+1) END AS ten, " +
                "                       CASE WHEN COALESCE(chidinh.kqcdoanp,'') != '' THEN chidinh.kqcdoan || '; ' || chidinh.kqcdoanp ELSE chidinh.kqcdoan END AS kqcdoan, " +
                "                       bacsichidinh.manv, " +
                "                       chidinh.mathe,ttcon.mathe AS mathe2, " +
                "                       ttcon.mabvdk,chidinh.macon, " +
                "                       ttcon.tuoi,ttcon.dvtuoi,ttcon.gioitinh,ttcon.diachi, " +
                "                       COALESCE(chidinh.tinhtranglaymau,'') AS tinhtranglaymau, " +
                "                       COALESCE(chidinh.tinhtrangmau,'') AS tinhtrangmau, " +
                "                       COALESCE(chidinh.ketluan,'') AS manvlaymau, " +
                "                       chidinh.ngaygiolaymau, " +
                "                       CASE " +
                "                           WHEN COALESCE(chidinh.macon,'') = '' THEN CASE WHEN COALESCE(dk.dvttuoi,0) = 3 THEN to_char(bn.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                "                           ELSE CASE WHEN COALESCE(ttcon.dvtuoi,0) = 3 THEN to_char(ttcon.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                "                       END AS sngaysinh,chidinh.giolaymau,chidinh.bant," + columnTrieuChung +
                "              FROM	" + ClsTableName.ChiDinhCLS + " chidinh " +
                "                       LEFT JOIN "+
                "                       ( "+
                "                           SELECT mabn,makb,madv,maphong,lydo "+
                "                           FROM current.khambenh "+
                "                           WHERE   mabn = :mabn AND "+
                "                                   makb = :makb "+
                "                       ) hb ON chidinh.mabn = hb.mabn AND chidinh.makb = hb.makb AND chidinh.madv = hb.madv AND chidinh.maphong = hb.maphong " + joinTrieuChung +
                "                      LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND COALESCE(dk.xoa,0) = 0 " +
                "                       LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON chidinh.mabn = bn.mabn " +
                "                       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv " +
                "                       LEFT JOIN " + ClsTableName.TTCon + " ttcon ON chidinh.mabn = ttcon.mabnme AND chidinh.macon = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0     " +
                "                       LEFT JOIN " + ClsTableName.DmNhanVien + " bacsichidinh ON chidinh.manv = bacsichidinh.manv, " +
                "                       " + ClsTableName.DmCLS + " cls " +
                "               WHERE	chidinh.mabn = :mabn AND " +
                "                       chidinh.makb = :makb AND " +
                "                       chidinh.xoa = 0 AND " +
                "                       chidinh.ngaykcb = :ngaykcb AND " +
                "                       chidinh.macls = cls.macls AND " +
                "                       cls.kho = 'XN' AND " +
                "                       chidinh.dath = 1 " +
                "           ) thongtinchidinh " +
                "           ON 	khamxn.mabn = thongtinchidinh.mabn AND " +
                "               khamxn.makb = thongtinchidinh.makb AND " +
                "               khamxn.ngaykcb = thongtinchidinh.ngaykcb " +
                "  WHERE  khamxn.mabn = :mabn AND " +
                "         khamxn.makb = :makb AND " +
                "         khamxn.ngaykcb = :ngaykcb " +
                "  GROUP BY khamxn.mabn,khamxn.makb,thongtinchidinh.maba,khamxn.maba,khamxn.tenmay,khamxn.taikhoan,khamxn.manv,khamxn.madv,dangky.bant," +
                "           khamxn.ngaykcb,khamxn.thangkt,khamxn.namkt,khamxn.bschidinh,benhnhan.holot,benhnhan.ten,dangky.tuoi,           " +
                "           benhnhan.noict,benhnhan.diachi,thongtinchidinh.noitru,dangky.mathe,thongtinchidinh.mathe2,nt.mathe,dangky.mabvdk,nt.mabvdk, " +
                "           dangky.dvttuoi,benhnhan.gioitinh,thongtinchidinh.tendv,thongtinchidinh.trieuchung, " +
                "           thongtinchidinh.noitru,thongtinchidinh.maphong,thongtinchidinh.buong, " +
                "           thongtinchidinh.sogiuong,thongtinchidinh.tinhtrang,thongtinchidinh.tenbschidinh,thongtinchidinh.ngaykcb, " +
                "           bacsixn.holot,bacsixn.ten,thongtinchidinh.kqcdoan,thongtinchidinh.sngaysinh,thongtinchidinh.mathe,thongtinchidinh.macon,thongtinchidinh.mabvdk, " +
                "           thongtinchidinh.holot,thongtinchidinh.ten,thongtinchidinh.tuoi,thongtinchidinh.dvtuoi,thongtinchidinh.gioitinh,thongtinchidinh.diachi,thongtinchidinh.giolaymau,khamxn.ngayxn, " +
                "           thongtinchidinh.tinhtranglaymau,thongtinchidinh.tinhtrangmau,thongtinchidinh.ngaygiolaymau,thongtinchidinh.manvlaymau,thongtinchidinh.bant ";
            try
            {
                // thangkt and namkt are bound here, but the SQL text of this overload does not
                // reference them, so they do not filter the result.
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
						{"thangkt", thangkt},
                        {"namkt", namkt}
					};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                // No header row matched. The same columns are rebuilt from the PsMoTaXN detail
                // rows, with nvthuchien serving as manv, the detail manv as bschidinh, and an
                // empty taikhoan.
                if (dt.Rows.Count == 0)
                {

                    sql = " SELECT DISTINCT	motaxn.mabn,motaxn.makb, " +
                        " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN motaxn.maba ELSE thongtinchidinh.macon END AS maba, " +
                        " motaxn.nvthuchien AS manv,'' AS taikhoan, " +
                        " motaxn.ngaykcb,motaxn.thangkt,motaxn.namkt,motaxn.manv AS bschidinh, " +
                        " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN (benhnhan.holot || ' ' || benhnhan.ten) ELSE (thongtinchidinh.holot || ' ' || thongtinchidinh.ten) END AS hoten, " +
                        " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN dangky.tuoi ELSE thongtinchidinh.tuoi END AS tuoi, " +
                        " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN (CASE WHEN COALESCE(benhnhan.noict,'') = '' THEN benhnhan.diachi ELSE benhnhan.noict END) ELSE thongtinchidinh.diachi END AS diachi, " +
                        " (" +
                        "     CASE WHEN thongtinchidinh.noitru=0 THEN " +
                        "         CASE WHEN SUBSTRING(thongtinchidinh.maba,1,1) = 'N' THEN " +//--Ngoại Trú
                        "             CASE WHEN dangky.bant = 0 THEN " +//Cận Lâm Sàng
                        "                 CASE WHEN COALESCE(nt.mathe,'') != '' THEN COALESCE(nt.mathe,'') || '-' || nt.mabvdk ELSE COALESCE(thongtinchidinh.mathe,'') END " +
                        "             ELSE " +//Ngoại trú khi mổ
                        "                 CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                        "             END " +
                        "         ELSE" +//Nội Trú" +
                        "             CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                        "         END " +
                        "     ELSE" +
                        "         CASE WHEN COALESCE(thongtinchidinh.macon,'') != '' THEN COALESCE(thongtinchidinh.mathe2,'') || '-' || thongtinchidinh.mabvdk " +
                        "         ELSE COALESCE(nt.mathe,'') || '-' || nt.mabvdk END " +
                        "     END " +
                        " ) AS sobhyt, " +
                        " (CASE " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi = 1 THEN '' " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi = 2 THEN 'tháng' " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi = 3 THEN 'ngày' " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi = 1 THEN '' " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi = 2 THEN 'tháng' " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi = 3 THEN 'ngày' " +
                        " END) AS dvtuoi, " +
                        " CASE " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND COALESCE(benhnhan.gioitinh,0)=0 THEN 'Nữ' " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND COALESCE(benhnhan.gioitinh,0)=1 THEN 'Nam' " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND COALESCE(thongtinchidinh.gioitinh,0)=0 THEN 'Nữ' " +
                        "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND COALESCE(thongtinchidinh.gioitinh,0)=1 THEN 'Nam' " +
                        " END AS gioitinh, " +
                        " thongtinchidinh.tendv AS noigui, " +
                        " (CASE WHEN thongtinchidinh.noitru = 0 THEN thongtinchidinh.maphong ELSE thongtinchidinh.buong END) AS buong, " +
                        " thongtinchidinh.sogiuong AS giuong, " +
                        " (CASE " +
                        "     WHEN thongtinchidinh.tinhtrang = 0 THEN 'Cấp cứu' " +
                        "     ELSE 'Thường' " +
                        " END) AS tinhtrang,thongtinchidinh.tinhtrang AS ntinhtrang,thongtinchidinh.tenbschidinh,thongtinchidinh.ngaykcb AS ngaychidinh,  " +
                        " (bacsixn.holot || ' ' || bacsixn.ten) AS tenbsxn,thongtinchidinh.kqcdoan,thongtinchidinh.sngaysinh, " +
                        " motaxn.ngayxn, " +
                        " CASE " +
                        " WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM motaxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN motaxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                        " ELSE thongtinchidinh.giolaymau " +
                        " END AS giolaymau, " +
                        " CASE WHEN " +
                        " ((CASE " +
                        " WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM motaxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN motaxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                        " ELSE thongtinchidinh.giolaymau " +
                        " END) - (" + gionhanmau + " * interval '1 minute')) >= thongtinchidinh.ngaykcb THEN " +
                        "     (CASE " +
                        "         WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM motaxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN motaxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                        "         ELSE thongtinchidinh.giolaymau " +
                        "     END) - (" + gionhanmau + " * interval '1 minute') " +
                        " ELSE thongtinchidinh.ngaykcb END AS gionhanmau,thongtinchidinh.trieuchung, " +
                        " thongtinchidinh.tinhtranglaymau,thongtinchidinh.tinhtrangmau,thongtinchidinh.ngaygiolaymau, " +
                        " CASE WHEN thongtinchidinh.giolaymau IS NULL THEN motaxn.ngaykcb ELSE thongtinchidinh.giolaymau END AS giolaymau2,thongtinchidinh.manvlaymau,thongtinchidinh.bant  FROM 	" + ClsTableName.PsMoTaXN + " motaxn " +
                        "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON motaxn.mabn = benhnhan.mabn " +
                        "           LEFT JOIN " + ClsTableName.PsDangKy + " dangky ON motaxn.mabn = dangky.mabn AND motaxn.makb = dangky.makb AND dangky.xoa = 0 " +
                        "           LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON motaxn.mabn = nt.mabn AND motaxn.makb = nt.makb AND nt.xoa = 0 " +
                        "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsixn ON motaxn.manv = bacsixn.manv " +
                        "           LEFT JOIN " +
                        "           ( " +
                        "               SELECT 	DISTINCT " +
                        "                       chidinh.mabn,chidinh.makb,chidinh.maba,chidinh.ngaykcb,chidinh.noitru,donvi.madv,donvi.tendv, " +
                        "                       chidinh.maphong,chidinh.buong,chidinh.sogiuong,chidinh.tinhtrang, " +
                        "                       (bacsichidinh.holot || ' ' || bacsichidinh.ten) AS tenbschidinh, " +
                        "                       CASE WHEN strpos(ttcon.hoten,' ') = 0 THEN '' ELSE substr(ttcon.hoten, 1, length(ttcon.hoten)- length(regexp_replace(ttcon.hoten, '.*' || ' ','')) - 1) END AS holot, " +
                        "                       CASE WHEN strpos(ttcon.hoten,' ') = 0 THEN ttcon.hoten ELSE substr(ttcon.hoten, length(ttcon.hoten)- length(regexp_replace(ttcon.hoten, '.*' || ' ',''))+1) END AS ten, " +
                        "                       CASE WHEN COALESCE(chidinh.kqcdoanp,'') != '' THEN chidinh.kqcdoan || '; ' || chidinh.kqcdoanp ELSE chidinh.kqcdoan END AS kqcdoan, " +
                        "                       bacsichidinh.manv, " +
                        "                       chidinh.mathe,ttcon.mathe AS mathe2, " +
                        "                       ttcon.mabvdk,chidinh.macon, " +
                        "                       ttcon.tuoi,ttcon.dvtuoi,ttcon.gioitinh,ttcon.diachi, " +
                        "                       COALESCE(chidinh.tinhtranglaymau,'') AS tinhtranglaymau, " +
                        "                       COALESCE(chidinh.tinhtrangmau,'') AS tinhtrangmau, " +
                        "                       COALESCE(chidinh.ketluan,'') AS manvlaymau, " +
                        "                       chidinh.ngaygiolaymau, " +
                        "                       CASE " +
                        "                           WHEN COALESCE(chidinh.macon,'') = '' THEN CASE WHEN COALESCE(dk.dvttuoi,0) = 3 THEN to_char(bn.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                        "                           ELSE CASE WHEN COALESCE(ttcon.dvtuoi,0) = 3 THEN to_char(ttcon.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                        "                       END AS sngaysinh,chidinh.giolaymau,chidinh.bant," + columnTrieuChung +
                        "              FROM	" + ClsTableName.ChiDinhCLS + " chidinh " +
                        "                       LEFT JOIN " +
                        "                       ( " +
                        "                           SELECT mabn,makb,madv,maphong,lydo " +
                        "                           FROM current.khambenh " +
                        "                           WHERE   mabn = :mabn AND " +
                        "                                   makb = :makb " +
                        "                       ) hb ON chidinh.mabn = hb.mabn AND chidinh.makb = hb.makb AND chidinh.madv = hb.madv AND chidinh.maphong = hb.maphong " + joinTrieuChung +
                        "                      LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND COALESCE(dk.xoa,0) = 0 " +
                        "                       LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON chidinh.mabn = bn.mabn " +
                        "                       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv " +
                        "                       LEFT JOIN " + ClsTableName.TTCon + " ttcon ON chidinh.mabn = ttcon.mabnme AND chidinh.macon = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0    " +
                        "                       LEFT JOIN " + ClsTableName.DmNhanVien + " bacsichidinh ON chidinh.manv = bacsichidinh.manv, " +
                        "                       " + ClsTableName.DmCLS + " cls " +
                        "               WHERE	chidinh.mabn = :mabn AND " +
                        "                       chidinh.makb = :makb AND " +
                        "                       chidinh.xoa = 0 AND " +
                        "                       chidinh.ngaykcb = :ngaykcb AND " +
                        "                       chidinh.macls = cls.macls AND " +
                        "                       cls.kho = 'XN' AND " +
                        "                       chidinh.dath = 1 " +
                        "           ) thongtinchidinh " +
                        "           ON 	motaxn.mabn = thongtinchidinh.mabn AND " +
                        "               motaxn.makb = thongtinchidinh.makb AND " +
                        "               motaxn.ngaykcb = thongtinchidinh.ngaykcb " +
                        "  WHERE  motaxn.mabn = :mabn AND " +
                        "         motaxn.makb = :makb AND " +
                        "         motaxn.ngaykcb = :ngaykcb ";

                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            if (dt.Rows.Count > 0)
            {
                // Sorting by ngayxn descending picks the latest result time. In the header query
                // ngayxn is also in GROUP BY, so each group carries a single ngayxn and MAX does
                // not merge groups.
                DataRow[] dr = dt.Select("", "ngayxn DESC");
                return dr[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a provisional display row straight from the orders of one order time that already
        /// have a sample time. ngayxn is the server's current time, and the sample and receive
        /// times are taken as recorded, without the configured-minute adjustment. It returns null
        /// when no such order exists.
        /// </summary>
        public System.Data.DataRow GetXetNghiem_KetQuaTam(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt)
        {
            DataTable dt = new DataTable();
            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
						{"thangkt", thangkt},
                        {"namkt", namkt}
					};

                // Every row has ngaychidinh equal to the ngaykcb argument. The descending sort
                // below therefore cannot separate rows, and the first row in query order is
                // returned. tinhtrang 0 maps to one label, and any other value, NULL included,
                // maps to the second.
                string sql = " SELECT	" +
                    " (CASE " +
                    "     WHEN ls.tinhtrang = 0 THEN 'Cấp cứu' " +
                    "     ELSE 'Thường' " +
                    " END) AS tinhtrang,ls.*, " +
                    " (benhnhan.holot || ' ' || benhnhan.ten) AS hoten, " +
                    " CASE WHEN COALESCE(benhnhan.noict,'') = '' THEN benhnhan.diachi ELSE benhnhan.noict END AS diachi, " +
                    " benhnhan.diachi,dangky.tuoi, " +
                    " (" +
                    "     CASE WHEN ls.noitru=0 THEN " +
                    "         CASE WHEN SUBSTRING(ls.maba,1,1) = 'N' THEN " +//--Ngoại Trú
                    "             CASE WHEN dangky.bant = 0 THEN " +//Cận Lâm Sàng
                    "                 CASE WHEN COALESCE(nt.mathe,'') != '' THEN COALESCE(nt.mathe,'') || '-' || nt.mabvdk ELSE COALESCE(ls.mathe,'') END " +
                    "             ELSE " +//Ngoại trú khi mổ
                    "                 CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE ls.mathe END " +
                    "             END " +
                    "         ELSE" +//Nội Trú" +
                    "             CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE ls.mathe END " +
                    "         END " +
                    "     ELSE COALESCE(nt.mathe,'') || '-' || nt.mabvdk END " +
                    " ) AS sobhyt, " +
                    " (CASE " +
                    "  WHEN dangky.dvttuoi = 1 THEN '' " +
                    "  WHEN dangky.dvttuoi = 2 THEN 'tháng' " +
                    "  WHEN dangky.dvttuoi = 3 THEN 'ngày' " +
                    " END) AS dvtuoi, " +
                    " (CASE " +
                    "  WHEN benhnhan.gioitinh = 1 THEN 'Nam' " +
                    "  ELSE 'Nữ' " +
                    " END) AS gioitinh, " +
                    " dv.tendv AS noigui, " +
                    " ls.maphong AS buong, ls.sogiuong AS giuong, " +
                    " ls.tinhtrang AS ntinhtrang,bacsicd.holot || ' ' || bacsicd.ten AS tenbschidinh,ls.ngaykcb AS ngaychidinh, " +
                    " '' AS tenbsxn,ls.kqcdoan,ls.manv AS mabschidinh, " +
                    " ls.giolaymau AS giolaymau, " +
                    " ls.ngaykcb AS gionhanmau, " +
                    " ls.tinhtranglaymau,ls.tinhtrangmau,ls.ngaygiolaymau, "+
                    " ls.giolaymau AS giolaymau2,COALESCE(ls.ketluan,'') AS manvlaymau,to_char(benhnhan.ngaysinh,'DD/MM/YYYY') AS sngaysinh, " +
                    " LOCALTIMESTAMP AS ngayxn " +
                    "  FROM 	" + ClsTableName.ChiDinhCLS + " ls " +
                    "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON ls.mabn = benhnhan.mabn " +
                    "           LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ls.madv = dv.madv " +
                    "           LEFT JOIN " + ClsTableName.PsDangKy + " dangky ON ls.mabn = dangky.mabn AND ls.makb = dangky.makb AND dangky.xoa = 0 " +
                    "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsicd ON ls.manv = bacsicd.manv " +
                    "           LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND nt.xoa = 0 " +
                    "  WHERE  ls.mabn = :mabn AND " +
                    "         ls.makb = :makb AND " +
                    "         ls.ngaykcb = :ngaykcb AND ls.giolaymau IS NOT null ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            if (dt.Rows.Count > 0)
            {
                DataRow[] dr = dt.Select("", "ngaychidinh DESC");
                return dr[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Display row for one test code of one order time, from the header table. The order
        /// subquery is limited to that macls. The latest ngayxn wins, and null is returned when
        /// nothing matches. This overload has no PsMoTaXN fallback and no sample-time adjustment.
        /// </summary>
        public DataRow GetXetNghiem(string mabn, string makb, DateTime ngaykcb, string macls)
        {
            DataTable dt = new DataTable();
            // hotennvlaymau is the DmNhanVien name whose taikhoan matches the header's taikhoan,
            // and it is empty when the header's taikhoan is blank. For child records, the name is
            // split at the last space. "A B C" gives holot "A B" and ten "C". A name without a
            // space gives an empty holot and the whole name as ten.
            string sql = " SELECT	khamxn.mabn,khamxn.makb, " +
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN khamxn.maba ELSE thongtinchidinh.macon END AS maba, " +
                " khamxn.tenmay,khamxn.taikhoan,khamxn.manv,khamxn.madv, " +
                " khamxn.ngaykcb,khamxn.thangkt,khamxn.namkt,khamxn.bschidinh, " +
                " case when coalesce(khamxn.taikhoan,'') != '' then nvlaymau.holot || ' ' || nvlaymau.ten else '' end as hotennvlaymau, "+
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN (benhnhan.holot || ' ' || benhnhan.ten) ELSE (thongtinchidinh.holot || ' ' || thongtinchidinh.ten) END AS hoten, " +
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN dangky.tuoi ELSE thongtinchidinh.tuoi END AS tuoi, " +
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') = '' THEN (CASE WHEN COALESCE(benhnhan.noict,'') = '' THEN benhnhan.diachi ELSE benhnhan.noict END) ELSE thongtinchidinh.diachi END AS diachi, " +
                " (" +
                "     CASE WHEN thongtinchidinh.noitru=0 THEN " +
                "         CASE WHEN SUBSTRING(thongtinchidinh.maba,1,1) = 'N' THEN " +//--Ngoại Trú
                "             CASE WHEN dangky.bant = 0 THEN " +//Cận Lâm Sàng
                "                 CASE WHEN COALESCE(nt.mathe,'') != '' THEN COALESCE(nt.mathe,'') || '-' || nt.mabvdk ELSE COALESCE(thongtinchidinh.mathe,'') END " +
                "             ELSE " +//Ngoại trú khi mổ
                "                 CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                "             END " +
                "         ELSE" +//Nội Trú" +
                "             CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                "         END " +
                "     ELSE" +
                "         CASE WHEN COALESCE(thongtinchidinh.macon,'') != '' THEN COALESCE(thongtinchidinh.mathe2,'') || '-' || thongtinchidinh.mabvdk " +
                "         ELSE COALESCE(nt.mathe,'') || '-' || nt.mabvdk END " +
                "     END " +
                " ) AS sobhyt, " +
                " (CASE " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi = 1 THEN '' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi = 2 THEN 'tháng' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi = 3 THEN 'ngày' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi = 1 THEN '' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi = 2 THEN 'tháng' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi = 3 THEN 'ngày' " +
                " END) AS dvtuoi, " +
                " CASE " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND COALESCE(benhnhan.gioitinh,0)=0 THEN 'Nữ' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') = '' AND COALESCE(benhnhan.gioitinh,0)=1 THEN 'Nam' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND COALESCE(thongtinchidinh.gioitinh,0)=0 THEN 'Nữ' " +
                "  WHEN COALESCE(thongtinchidinh.macon,'') != '' AND COALESCE(thongtinchidinh.gioitinh,0)=1 THEN 'Nam' " +
                " END AS gioitinh, " +
                " thongtinchidinh.tendv AS noigui, " +
                " (CASE WHEN thongtinchidinh.noitru = 0 THEN thongtinchidinh.maphong ELSE thongtinchidinh.buong END) AS buong, " +
                " thongtinchidinh.sogiuong AS giuong, " +
                " (CASE " +
                "     WHEN thongtinchidinh.tinhtrang = 0 THEN 'Cấp cứu' " +
                "     ELSE 'Thường' " +
                " END) AS tinhtrang,thongtinchidinh.tinhtrang AS ntinhtrang,thongtinchidinh.tenbschidinh,thongtinchidinh.ngaykcb AS ngaychidinh,  " +
                " (bacsixn.holot || ' ' || bacsixn.ten) AS tenbsxn,thongtinchidinh.kqcdoan,thongtinchidinh.sngaysinh, " +
                " MAX(khamxn.ngayxn) AS ngayxn, " +
                " thongtinchidinh.tinhtranglaymau,thongtinchidinh.tinhtrangmau,thongtinchidinh.ngaygiolaymau  FROM 	" + ClsTableName.PsKhamXN + " khamxn " +
                "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON khamxn.mabn = benhnhan.mabn " +
                "           LEFT JOIN " + ClsTableName.PsDangKy + " dangky ON khamxn.mabn = dangky.mabn AND khamxn.makb = dangky.makb AND dangky.xoa = 0 " +
                "           LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON khamxn.mabn = nt.mabn AND khamxn.makb = nt.makb AND nt.xoa = 0 " +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsixn ON khamxn.manv = bacsixn.manv " +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " nvlaymau ON nvlaymau.taikhoan = khamxn.taikhoan " +               
                "           LEFT JOIN " +
                "           ( " +
                "               SELECT 	DISTINCT " +
                "                       chidinh.mabn,chidinh.makb,chidinh.maba,chidinh.ngaykcb,chidinh.noitru,donvi.madv,donvi.tendv, " +
                "                       chidinh.maphong,chidinh.buong,chidinh.sogiuong,chidinh.tinhtrang, " +
                "                       (bacsichidinh.holot || ' ' || bacsichidinh.ten) AS tenbschidinh, " +
                "                       CASE WHEN strpos(ttcon.hoten,' ') = 0 THEN '' ELSE substr(ttcon.hoten, 1, length(ttcon.hoten)- length(regexp_replace(ttcon.hoten, '.*' || ' ','')) - 1) END AS holot, " +
                "                       CASE WHEN strpos(ttcon.hoten,' ') = 0 THEN ttcon.hoten ELSE substr(ttcon.hoten, length(ttcon.hoten)- length(regexp_replace(ttcon.hoten, '.*' || ' ',''))+1) END AS ten, " +
                "                       CASE WHEN COALESCE(chidinh.kqcdoanp,'') != '' THEN chidinh.kqcdoan || '; ' || chidinh.kqcdoanp ELSE chidinh.kqcdoan END AS kqcdoan, " +
                "                       bacsichidinh.manv, " +
                "                       chidinh.mathe,ttcon.mathe AS mathe2, " +
                "                       ttcon.mabvdk,chidinh.macon, " +
                "                       ttcon.tuoi,ttcon.dvtuoi,ttcon.gioitinh,ttcon.diachi, " +
                "                       COALESCE(chidinh.tinhtranglaymau,'') AS tinhtranglaymau, " +
                "                       COALESCE(chidinh.tinhtrangmau,'') AS tinhtrangmau, " +
                "                       chidinh.ngaygiolaymau, " +
                "                       CASE " +
                "                           WHEN COALESCE(chidinh.macon,'') = '' THEN CASE WHEN COALESCE(dk.dvttuoi,0) = 3 THEN to_char(bn.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                "                           ELSE CASE WHEN COALESCE(ttcon.dvtuoi,0) = 3 THEN to_char(ttcon.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                "                       END AS sngaysinh,chidinh.giolaymau " +
                "              FROM	" + ClsTableName.ChiDinhCLS + " chidinh " +
                "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND COALESCE(dk.xoa,0) = 0 " +
                "                       LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON chidinh.mabn = bn.mabn " +
                "                       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv " +
                "                       LEFT JOIN " + ClsTableName.TTCon + " ttcon ON chidinh.mabn = ttcon.mabnme AND chidinh.macon = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0    " +
                "                       LEFT JOIN " + ClsTableName.DmNhanVien + " bacsichidinh ON chidinh.manv = bacsichidinh.manv, " +
                "                       " + ClsTableName.DmCLS + " cls " +
                "               WHERE	chidinh.mabn = :mabn AND " +
                "                       chidinh.makb = :makb AND " +
                "                       chidinh.xoa = 0 AND " +
                "                       chidinh.ngaykcb = :ngaykcb AND " +
                "                       chidinh.macls = cls.macls AND " +
                "                       cls.kho = 'XN' AND " +
                "                       chidinh.macls = :macls AND " +
                "                       chidinh.dath = 1 " +
                "           ) thongtinchidinh " +
                "           ON 	khamxn.mabn = thongtinchidinh.mabn AND " +
                "               khamxn.makb = thongtinchidinh.makb AND " +
                "               khamxn.ngaykcb = thongtinchidinh.ngaykcb " +
                "  WHERE  khamxn.mabn = :mabn AND " +
                "         khamxn.makb = :makb AND " +
                "         khamxn.ngaykcb = :ngaykcb " +
                "  GROUP BY khamxn.mabn,khamxn.makb,thongtinchidinh.maba,khamxn.maba,khamxn.tenmay,khamxn.taikhoan,khamxn.manv,khamxn.madv,dangky.bant, " +
                "           khamxn.ngaykcb,khamxn.thangkt,khamxn.namkt,khamxn.bschidinh,benhnhan.holot,benhnhan.ten,dangky.tuoi,           " +
                "           benhnhan.noict,benhnhan.diachi,thongtinchidinh.noitru,dangky.mathe,thongtinchidinh.mathe2,nt.mathe,dangky.mabvdk,nt.mabvdk, " +
                "           dangky.dvttuoi,benhnhan.gioitinh,thongtinchidinh.tendv, " +
                "           thongtinchidinh.noitru,thongtinchidinh.maphong,thongtinchidinh.buong, " +
                "           thongtinchidinh.sogiuong,thongtinchidinh.tinhtrang,thongtinchidinh.tenbschidinh,thongtinchidinh.ngaykcb, " +
                "           bacsixn.holot,bacsixn.ten,thongtinchidinh.kqcdoan,thongtinchidinh.sngaysinh,thongtinchidinh.mathe,thongtinchidinh.macon,thongtinchidinh.mabvdk, " +
                "           thongtinchidinh.holot,thongtinchidinh.ten,thongtinchidinh.tuoi,thongtinchidinh.dvtuoi,thongtinchidinh.gioitinh,thongtinchidinh.diachi,thongtinchidinh.giolaymau,khamxn.ngayxn, " +
                "           thongtinchidinh.tinhtranglaymau,thongtinchidinh.tinhtrangmau,thongtinchidinh.ngaygiolaymau,nvlaymau.holot, nvlaymau.ten ";
            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"macls", macls}
					};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            if (dt.Rows.Count > 0)
            {
                DataRow[] dr = dt.Select("", "ngayxn DESC");
                return dr[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Display row for one exact result: header rows of the order time whose performer is
        /// nvthuchien and whose ngayxn equals the given instant. When none match, it reads the
        /// matching PsMoTaXN rows instead. It returns the first row in query order, or null.
        /// trieuchung is always empty here.
        /// </summary>
        public DataRow GetXetNghiem(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt, string bschidinh,string nvthuchien,
            DateTime ngayxn)
        {
            DataTable dt = new DataTable();
            if (bschidinh.Trim().Equals("--"))
            {
                bschidinh = "";
            }

            string giolaymau = ClsThamSo.GetThamSo("xn.giolaymau");
            if (giolaymau.Trim().Equals(""))
                giolaymau = "10";

            string gionhanmau = ClsThamSo.GetThamSo("xn.gionhanmau");
            if (gionhanmau.Trim().Equals(""))
                gionhanmau = "10";

            // hoten for child records comes from ttcon.hoten unsplit. In this query gioitinh has
            // no COALESCE, so a NULL sex gives a NULL label, while the fallback query below maps
            // NULL to the second label through its ELSE.
            string sql = " SELECT	khamxn.*, " +
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') != '' THEN thongtinchidinh.hoten ELSE (benhnhan.holot || ' ' || benhnhan.ten) END AS hoten, " +
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') != '' THEN thongtinchidinh.tuoi ELSE dangky.tuoi END AS tuoi, " +
                " CASE WHEN COALESCE(thongtinchidinh.macon,'') != '' THEN thongtinchidinh.diachi ELSE CASE WHEN COALESCE(benhnhan.noict,'') = '' THEN benhnhan.diachi ELSE benhnhan.noict END END AS diachi, " +
                " (" +
                "     CASE WHEN thongtinchidinh.noitru=0 THEN " +
                "         CASE WHEN SUBSTRING(thongtinchidinh.maba,1,1) = 'N' THEN " +//--Ngoại Trú
                "             CASE WHEN dangky.bant = 0 THEN " +//Cận Lâm Sàng
                "                 CASE WHEN COALESCE(nt.mathe,'') != '' THEN COALESCE(nt.mathe,'') || '-' || nt.mabvdk ELSE COALESCE(thongtinchidinh.mathe,'') END " +
                "             ELSE " +//Ngoại trú khi mổ
                "                 CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                "             END " +
                "         ELSE" +//Nội Trú" +
                "             CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                "         END " +
                "     ELSE" +
                "         CASE WHEN COALESCE(thongtinchidinh.macon,'') != '' THEN COALESCE(thongtinchidinh.mathe2,'') || '-' || thongtinchidinh.mabvdk " +
                "         ELSE COALESCE(nt.mathe,'') || '-' || nt.mabvdk END " +
                "     END " +
                " ) AS sobhyt, " +
                " CASE " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi=1 THEN '' " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi=2 THEN 'tháng' " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') = '' AND dangky.dvttuoi=3 THEN 'ngày' " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi=1 THEN '' " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi=2 THEN 'tháng' " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.dvtuoi=3 THEN 'ngày' " +
                " END as dvtuoi, " +
                " CASE " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') = '' AND benhnhan.gioitinh=0 THEN 'Nữ' " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') = '' AND benhnhan.gioitinh=1 THEN 'Nam' " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.gioitinh=0 THEN 'Nữ' " +
                "   WHEN COALESCE(thongtinchidinh.macon,'') != '' AND thongtinchidinh.gioitinh=1 THEN 'Nam' " +
                " END AS gioitinh, " +
                " thongtinchidinh.tendv AS noigui, " +
                " (CASE WHEN thongtinchidinh.noitru = 0 THEN thongtinchidinh.maphong ELSE thongtinchidinh.buong END) AS buong, " +
                " thongtinchidinh.sogiuong AS giuong, " +
                " (CASE " +
                "     WHEN thongtinchidinh.tinhtrang = 0 THEN 'Cấp cứu' " +
                "     ELSE 'Thường' " +
                " END) AS tinhtrang,thongtinchidinh.tinhtrang AS ntinhtrang,thongtinchidinh.tenbschidinh,thongtinchidinh.ngaykcb AS ngaychidinh,  " +
                " (bacsixn.holot || ' ' || bacsixn.ten) AS tenbsxn,thongtinchidinh.kqcdoan,thongtinchidinh.sngaysinh, " +
                " CASE " +
                " WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM khamxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN khamxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                " ELSE thongtinchidinh.giolaymau " +
                " END AS giolaymau, " +
                " CASE WHEN " +
                " ((CASE " +
                " WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM khamxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN khamxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                " ELSE thongtinchidinh.giolaymau " +
                " END) - (" + gionhanmau + " * interval '1 minute')) >= thongtinchidinh.ngaykcb THEN " +
                "     (CASE " +
                "         WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM khamxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN khamxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                "         ELSE thongtinchidinh.giolaymau " +
                "     END) - (" + gionhanmau + " * interval '1 minute') " +
                " ELSE thongtinchidinh.ngaykcb END AS gionhanmau,'' AS trieuchung, " +
                " thongtinchidinh.tinhtranglaymau,thongtinchidinh.tinhtrangmau,thongtinchidinh.ngaygiolaymau, " +
                " CASE WHEN thongtinchidinh.giolaymau IS NULL THEN khamxn.ngaykcb ELSE thongtinchidinh.giolaymau END AS giolaymau2,thongtinchidinh.manvlaymau,thongtinchidinh.bant  FROM 	" + ClsTableName.PsKhamXN + " khamxn " +
                "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON	khamxn.mabn = benhnhan.mabn " +
                "           LEFT JOIN " + ClsTableName.PsDangKy + " dangky ON khamxn.mabn = dangky.mabn AND khamxn.makb = dangky.makb AND dangky.xoa = 0 " +
                "           LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON khamxn.mabn = nt.mabn AND khamxn.makb = nt.makb AND nt.xoa = 0 " +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsixn ON khamxn.manv = bacsixn.manv " +
                "           LEFT JOIN " +
                "           ( " +
                "               SELECT 	DISTINCT " +
                "                       chidinh.mabn,chidinh.makb,chidinh.maba,chidinh.ngaykcb,chidinh.noitru,donvi.madv,donvi.tendv, " +
                "                       chidinh.maphong,chidinh.buong,chidinh.sogiuong,chidinh.tinhtrang, " +
                "                       (bacsichidinh.holot || ' ' || bacsichidinh.ten) AS tenbschidinh, " +
                "                       CASE WHEN COALESCE(chidinh.kqcdoanp,'') != '' THEN chidinh.kqcdoan || '; ' || chidinh.kqcdoanp ELSE chidinh.kqcdoan END AS kqcdoan, " +
                "                       bacsichidinh.manv,chidinh.mathe,ttcon.mabvdk,chidinh.macon, " +
                "                       ttcon.hoten,ttcon.tuoi,ttcon.dvtuoi,ttcon.gioitinh,ttcon.diachi,ttcon.mathe AS mathe2, " +
                "                       COALESCE(chidinh.tinhtranglaymau,'') AS tinhtranglaymau, " +
                "                       COALESCE(chidinh.tinhtrangmau,'') AS tinhtrangmau, " +
                "                       COALESCE(chidinh.ketluan,'') AS manvlaymau, " +
                "                       chidinh.ngaygiolaymau, " +
                "                       CASE " +
                "                           WHEN COALESCE(chidinh.macon,'') = '' THEN CASE WHEN COALESCE(dk.dvttuoi,0) = 3 THEN to_char(bn.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                "                           ELSE CASE WHEN COALESCE(ttcon.dvtuoi,0) = 3 THEN to_char(ttcon.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                "                       END AS sngaysinh,chidinh.giolaymau,chidinh.bant " +
                "              FROM	" + ClsTableName.ChiDinhCLS + " chidinh " +
                "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND COALESCE(dk.xoa,0) = 0 " +
                "                       LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON chidinh.mabn = bn.mabn " +
                "                       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv " +
                "                       LEFT JOIN " + ClsTableName.TTCon + " ttcon ON chidinh.mabn = ttcon.mabnme AND chidinh.macon = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0   " +
                "                       LEFT JOIN " + ClsTableName.DmNhanVien + " bacsichidinh ON chidinh.manv = bacsichidinh.manv, " +
                "                       " + ClsTableName.DmCLS + " cls " +
                "               WHERE	chidinh.mabn = :mabn AND " +
                "                       chidinh.makb = :makb AND " +
                "                       COALESCE(chidinh.xoa,0) = 0 AND " +
                "                       chidinh.ngaykcb = :ngaykcb AND " +
                "                       chidinh.macls = cls.macls AND " +
                "                       cls.kho = 'XN' AND " +
                "                       chidinh.dath = 1 " +
                "           ) thongtinchidinh " +
                "           ON 	khamxn.mabn = thongtinchidinh.mabn AND " +
                "               khamxn.makb = thongtinchidinh.makb AND " +
                "               khamxn.ngaykcb = thongtinchidinh.ngaykcb " +
                "  WHERE  khamxn.mabn = :mabn AND " +
                "         khamxn.makb = :makb AND " +
                "         khamxn.ngaykcb = :ngaykcb AND " +
                "         khamxn.manv = :manv AND " +
                "         khamxn.ngayxn = :ngayxn ";

            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
						{"thangkt", thangkt},
                        {"namkt", namkt},
                        {"ngayxn",ngayxn},
                        {"manv", nvthuchien}
					};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                // The fallback keys on motaxn.nvthuchien and motaxn.ngayxn, using the same
                // performer and instant bound as :manv and :ngayxn. Its doctor join uses
                // nvthuchien, matching the manv alias it returns.
                if (dt.Rows.Count == 0)
                {
                    sql = " SELECT DISTINCT	motaxn.mabn,motaxn.makb,motaxn.taikhoan,motaxn.nvthuchien AS manv,motaxn.ngayxn,motaxn.ngaykcb,motaxn.thangkt,motaxn.namkt,motaxn.manv AS bschidinh, " +
                        " (benhnhan.holot || ' ' || benhnhan.ten) AS hoten, " +
                        " benhnhan.diachi,dangky.tuoi, " +
                        " (" +
                        "     CASE WHEN thongtinchidinh.noitru=0 THEN " +
                        "         CASE WHEN SUBSTRING(thongtinchidinh.maba,1,1) = 'N' THEN " +//--Ngoại Trú
                        "             CASE WHEN dangky.bant = 0 THEN " +//Cận Lâm Sàng
                        "                 CASE WHEN COALESCE(nt.mathe,'') != '' THEN COALESCE(nt.mathe,'') || '-' || nt.mabvdk ELSE COALESCE(thongtinchidinh.mathe,'') END " +
                        "             ELSE " +//Ngoại trú khi mổ
                        "                 CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                        "             END " +
                        "         ELSE" +//Nội Trú" +
                        "             CASE WHEN COALESCE(dangky.mathe,'') != '' THEN COALESCE(dangky.mathe,'') || '-' || dangky.mabvdk ELSE thongtinchidinh.mathe END " +
                        "         END " +
                        "     ELSE" +
                        "         CASE WHEN COALESCE(thongtinchidinh.macon,'') != '' THEN COALESCE(thongtinchidinh.mathe2,'') || '-' || thongtinchidinh.mabvdk " +
                        "         ELSE COALESCE(nt.mathe,'') || '-' || nt.mabvdk END " +
                        "     END " +
                        " ) AS sobhyt, " +
                        " (CASE " +
                        "  WHEN dangky.dvttuoi = 1 THEN '' " +
                        "  WHEN dangky.dvttuoi = 2 THEN 'tháng' " +
                        "  WHEN dangky.dvttuoi = 3 THEN 'ngày' " +
                        " END) AS dvtuoi, " +
                        " (CASE " +
                        "  WHEN benhnhan.gioitinh = 1 THEN 'Nam' " +
                        "  ELSE 'Nữ' " +
                        " END) AS gioitinh, " +
                        " thongtinchidinh.tendv AS noigui, " +
                        " thongtinchidinh.maphong AS buong, thongtinchidinh.sogiuong AS giuong, " +
                        " (CASE " +
                        "     WHEN thongtinchidinh.tinhtrang = 0 THEN 'Cấp cứu' " +
                        "     ELSE 'Thường' " +
                        " END) AS tinhtrang,thongtinchidinh.tinhtrang AS ntinhtrang,thongtinchidinh.tenbschidinh,thongtinchidinh.ngaykcb AS ngaychidinh, " +
                        " (bacsixn.holot || ' ' || bacsixn.ten) AS tenbsxn,thongtinchidinh.kqcdoan,thongtinchidinh.manv AS mabschidinh,thongtinchidinh.sngaysinh, " +
                        " CASE " +
                        " WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM motaxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN motaxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                        " ELSE thongtinchidinh.giolaymau " +
                        " END AS giolaymau, " +
                        " CASE WHEN " +
                        " ((CASE " +
                        " WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM motaxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN motaxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                        " ELSE thongtinchidinh.giolaymau " +
                        " END) - (" + gionhanmau + " * interval '1 minute')) >= thongtinchidinh.ngaykcb THEN " +
                        "     (CASE " +
                        "         WHEN thongtinchidinh.giolaymau IS NULL OR (EXTRACT(EPOCH FROM motaxn.ngayxn - thongtinchidinh.giolaymau)::int / 60) > " + giolaymau + " THEN motaxn.ngayxn - (" + giolaymau + " * interval '1 minute') " +
                        "         ELSE thongtinchidinh.giolaymau " +
                        "     END) - (" + gionhanmau + " * interval '1 minute') " +
                        " ELSE thongtinchidinh.ngaykcb END AS gionhanmau,'' AS trieuchung, " +
                        " thongtinchidinh.tinhtranglaymau,thongtinchidinh.tinhtrangmau,thongtinchidinh.ngaygiolaymau, "+
                        " CASE WHEN thongtinchidinh.giolaymau IS NULL THEN thongtinchidinh.ngaykcb ELSE thongtinchidinh.giolaymau END AS giolaymau2,thongtinchidinh.manvlaymau,thongtinchidinh.bant  FROM 	" + ClsTableName.PsMoTaXN + " motaxn " +
                        "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON	motaxn.mabn = benhnhan.mabn " +
                        "           LEFT JOIN " + ClsTableName.PsDangKy + " dangky ON motaxn.mabn = dangky.mabn AND motaxn.makb = dangky.makb AND dangky.xoa = 0 " +
                        "           LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON motaxn.mabn = nt.mabn AND motaxn.makb = nt.makb AND nt.xoa = 0 " +
                        "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsixn ON motaxn.nvthuchien = bacsixn.manv " +
                        "           LEFT JOIN " +
                        "           ( " +
                        "               SELECT 	DISTINCT " +
                        "                       chidinh.mabn,chidinh.makb,chidinh.maba,chidinh.ngaykcb, donvi.madv,donvi.tendv,chidinh.noitru, " +
                        "                       chidinh.maphong,chidinh.sogiuong,chidinh.tinhtrang, " +
                        "                       (bacsichidinh.holot || ' ' || bacsichidinh.ten) AS tenbschidinh, " +
                        "                       CASE WHEN COALESCE(chidinh.kqcdoanp,'') != '' THEN chidinh.kqcdoan || '; ' || chidinh.kqcdoanp ELSE chidinh.kqcdoan END AS kqcdoan, " +
                        "                       bacsichidinh.manv,chidinh.mathe,ttcon.mabvdk,chidinh.macon,ttcon.mathe AS mathe2, " +
                        "                       COALESCE(chidinh.tinhtranglaymau,'') AS tinhtranglaymau, " +
                        "                       COALESCE(chidinh.tinhtrangmau,'') AS tinhtrangmau, " +
                        "                       COALESCE(chidinh.ketluan,'') AS manvlaymau, " +
                        "                       chidinh.ngaygiolaymau, " +
                        "                       CASE " +
                        "                           WHEN COALESCE(chidinh.macon,'') = '' THEN CASE WHEN COALESCE(dk.dvttuoi,0) = 3 THEN to_char(bn.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                        "                           ELSE CASE WHEN COALESCE(ttcon.dvtuoi,0) = 3 THEN to_char(ttcon.ngaysinh,'DD/MM/YYYY') ELSE '' END " +
                        "                       END AS sngaysinh,chidinh.giolaymau,chidinh.bant " +
                        "              FROM	" + ClsTableName.ChiDinhCLS + " chidinh " +
                        "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND COALESCE(dk.xoa,0) = 0 " +
                        "                       LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON chidinh.mabn = bn.mabn " +
                        "                       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv " +
                        "                       LEFT JOIN " + ClsTableName.TTCon + " ttcon ON chidinh.mabn = ttcon.mabnme AND chidinh.macon = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0   " +
                        "                       LEFT JOIN " + ClsTableName.DmNhanVien + " bacsichidinh ON chidinh.manv = bacsichidinh.manv, " +
                        "                       " + ClsTableName.DmCLS + " cls " +
                        "               WHERE	chidinh.mabn = :mabn AND " +
                        "                       chidinh.makb = :makb AND " +
                        "                       chidinh.xoa = 0 AND " +
                        "                       chidinh.ngaykcb = :ngaykcb AND " +
                        "                       chidinh.macls = cls.macls AND " +
                        "                       cls.kho = 'XN' AND " +
                        "                       chidinh.dath = 1 " +
                        "           ) thongtinchidinh " +
                        "           ON 	motaxn.mabn = thongtinchidinh.mabn AND " +
                        "               motaxn.makb = thongtinchidinh.makb AND " +
                        "               motaxn.ngaykcb = thongtinchidinh.ngaykcb " +
                        "  WHERE  motaxn.mabn = :mabn AND " +
                        "         motaxn.makb = :makb AND " +
                        "         motaxn.ngaykcb = :ngaykcb AND " +
                        "         motaxn.nvthuchien = :manv AND " +
                        "         motaxn.ngayxn = :ngayxn ";

                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the full name of the performer on the header for this order time and ordering
        /// doctor, or "" when none is found. A NULL argument and a NULL stored bschidinh both
        /// compare as ''. The join to DmNhanVien is an inner join, so headers whose manv has no
        /// employee row give "".
        /// </summary>
        public string GetBacSiXN(string mabn, string makb, DateTime ngaykcb, string manv)
        {
            string tenbsxn = "";
            string sql = " SELECT	(bacsixn.holot || ' ' || bacsixn.ten) AS tenbsxn" +
                "  FROM 	" + ClsTableName.PsKhamXN + " khamxn," +
                "           " + ClsTableName.DmNhanVien + " bacsixn " +
                "  WHERE  khamxn.manv = bacsixn.manv AND " +
                "         khamxn.mabn = :mabn AND" +
                "         khamxn.makb = :makb AND" +
                "         khamxn.ngaykcb = :ngaykcb AND " +
                "         COALESCE(khamxn.bschidinh,'') = COALESCE(:manv,'') ";
            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"manv", manv}
					};

                tenbsxn = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return tenbsxn;
        }

        /// <summary>
        /// Lists, for each matching header, the performer's name and the code and name of
        /// manv_nguoithuchien. A manv of "--" is treated as "", which matches headers with an empty
        /// or NULL bschidinh. A NULL manv_nguoithuchien is returned as ''.
        /// </summary>
        public DataTable GetNhanVienTraKetQua(string mabn, string makb, DateTime ngaykcb, string manv)
        {
            if (manv.Equals("--"))
                manv = "";
            dt = new DataTable();
            string sql = " SELECT	(bacsixn.holot || ' ' || bacsixn.ten) AS tenbsxn, " +
                "           COALESCE(xn.manv_nguoithuchien,'') AS manv_nguoithuchien,  " +
                "           (nguoithuchien.holot || ' ' || nguoithuchien.ten) AS hoten_nguoithuchien" +
                "  FROM 	" + ClsTableName.PsKhamXN + " xn" +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " bacsixn ON xn.manv = bacsixn.manv " +
                "           LEFT JOIN " + ClsTableName.DmNhanVien + " nguoithuchien ON COALESCE(xn.manv_nguoithuchien,'') = nguoithuchien.manv  " +
                "  WHERE  xn.mabn = :mabn AND" +
                "         xn.makb = :makb AND" +
                "         xn.ngaykcb = :ngaykcb AND " +
                "         COALESCE(xn.bschidinh,'') = COALESCE(:manv,'') ";
            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"manv", manv}
					};
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists orders of one working day that are done (dath = 1), with patient, age and doctors.
        /// The day is compared on ngaykcb's date part. thangkt and namkt filter the orders, and
        /// also the header join, so orders without a header of that month still appear, with NULL
        /// bsxetnghiem and taikhoan.
        /// </summary>
        public DataTable GetDaKham(DateTime ngaylv, string thangkt, string namkt)
        {
            // ma concatenates makb, the ordering doctor code (NULL becomes '') and ngaykcb as a
            // 12-digit DDMMYYHH24MISS string. soid is makb for noitru 0 and maba otherwise. The
            // nested LEFT JOIN attaches DmNhanVien to the header first, then the pair to the
            // order.
            string sql = " SELECT 	DISTINCT " +
                        "           (chidinh.makb || COALESCE(chidinh.manv,'') || to_char(chidinh.ngaykcb,'DDMMYYHH24MISS')) AS ma, " +
                        "           CASE WHEN chidinh.noitru = 0 THEN chidinh.makb ELSE chidinh.maba END AS soid, " +
                        "           chidinh.mabn,chidinh.makb,chidinh.maba,chidinh.ngaykcb, " +
                        "           chidinh.manv,benhnhan.holot,benhnhan.ten, " +
                        "           (nhanvien.holot || ' ' || nhanvien.ten) AS bsxetnghiem, " +
                        "           CASE " +
                        "               WHEN dangky.dvttuoi = 1 THEN dangky.tuoi || '' " +
                        "               WHEN dangky.dvttuoi = 2 THEN dangky.tuoi || ' th' " +
                        "               WHEN dangky.dvttuoi = 3 THEN dangky.tuoi || ' ng' " +
                        "           END AS stuoi,dangky.tuoi,dangky.dvttuoi, " +
                        "           CASE WHEN COALESCE(chidinh.manv,'') = '' THEN 'Tự đến' ELSE (bschidinh.holot || ' ' || bschidinh.ten) END AS bschidinh, " +
                        "           nhanvien.taikhoan " +
                        "  FROM 	" + ClsTableName.ChiDinhCLS + " chidinh " +
                        "           LEFT JOIN " + ClsTableName.DmCLS + " cls " +
                        "           ON chidinh.macls = cls.macls " +
                        "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan " +
                        "           ON chidinh.mabn = benhnhan.mabn " +
                        "           LEFT JOIN " + ClsTableName.PsDangKy + " dangky " +
                        "           ON 	chidinh.mabn = dangky.mabn AND " +
                        "               chidinh.makb = dangky.makb AND " +
                        "               dangky.xoa = 0 " +
                        "           LEFT JOIN " + ClsTableName.PsKhamXN + " khamxn " +
                        "               LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien " +
                        "               ON khamxn.manv = nhanvien.manv " +
                        "           ON	chidinh.mabn = khamxn.mabn AND " +
                        "               chidinh.makb = khamxn.makb AND " +
                        "               COALESCE(chidinh.manv,'') = COALESCE(khamxn.bschidinh,'') AND " +
                        "               chidinh.ngaykcb = khamxn.ngaykcb AND " +
                        "               khamxn.thangkt = :thangkt AND " +
                        "               khamxn.namkt = :namkt " +
                        "           LEFT JOIN " + ClsTableName.DmNhanVien + " bschidinh " +
                        "           ON chidinh.manv = bschidinh.manv " +
                        "  WHERE	cls.kho = 'XN' AND " +
                        "           chidinh.thangkt = :thangkt AND " +
                        "           chidinh.namkt = :namkt AND " +
                        "           chidinh.xoa = 0 AND " +
                        "           chidinh.ngaykcb::date = :ngaylv::date AND " +
                        "           chidinh.dath = 1 " +
                        "  ORDER BY benhnhan.ten ";

            dt = new DataTable();
            try
            {
                object[,] param = new object[,]
					{
						{"ngaylv", ngaylv},
						{"thangkt", thangkt},
						{"namkt", namkt}
					};
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists results touching one day from two sources joined with UNION ALL. PsMoTaXN rows for
        /// non-DOM XN orders are tagged loai 0, and PsDOM rows for DOM orders are tagged loai 1,
        /// the value HuyKetQua expects. A row qualifies when its result time or order time falls on
        /// that day. Orders with no result row are dropped, because the date conditions are not
        /// true on NULL.
        /// </summary>
        public System.Data.DataTable GetDaKham(DateTime ngaylv)
        {
            // Here ma uses the result performer and the result time, not the order time, so two
            // saves of the same order at different times produce different keys. DISTINCT applies
            // within each branch, and UNION ALL keeps rows repeated across branches.
            string sql = " SELECT 	DISTINCT " +
                        "           (ls.makb || COALESCE(motaxn.nvthuchien,'') || to_char(motaxn.ngayxn,'DDMMYYHH24MISS')) AS ma, " +
                        "           CASE WHEN ls.noitru = 0 THEN ls.makb ELSE ls.maba END AS soid, " +
                        "           ls.mabn,ls.makb,ls.maba,ls.ngaykcb,motaxn.ngayxn,  " +
                        "           motaxn.nvthuchien AS manv,bn.holot,bn.ten, " +
                        "           (nv.holot || ' ' || nv.ten) AS bsxetnghiem, " +
                        "           CASE " +
                        "               WHEN dk.dvttuoi = 1 THEN dk.tuoi || '' " +
                        "               WHEN dk.dvttuoi = 2 THEN dk.tuoi || ' th' " +
                        "               WHEN dk.dvttuoi = 3 THEN dk.tuoi || ' ng' " +
                        "           END AS stuoi,dk.tuoi,dk.dvttuoi, " +
                        "           CASE WHEN COALESCE(ls.manv,'') = '' THEN 'Tự đến' ELSE (bschidinh.holot || ' ' || bschidinh.ten) END AS bschidinh, " +
                        "           nv.taikhoan, 0 AS loai " +
                        "  FROM 	" + ClsTableName.ChiDinhCLS + " ls " +
                        "           LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls " +
                        "           LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON ls.mabn = bn.mabn " +
                        "           LEFT JOIN " + ClsTableName.PsDangKy + " dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0 " +
                        "           LEFT JOIN " + ClsTableName.PsMoTaXN + " motaxn " +
                        "           ON	ls.mabn = motaxn.mabn AND " +
                        "               ls.makb = motaxn.makb AND " +
                        "               ls.ngaykcb = motaxn.ngaykcb AND " +
                        "               ls.macls = motaxn.macls " +
                        "           LEFT JOIN " + ClsTableName.DmNhanVien + " nv ON motaxn.nvthuchien = nv.manv " +
                        "           LEFT JOIN " + ClsTableName.DmNhanVien + " bschidinh ON ls.manv = bschidinh.manv " +
                        "  WHERE	cls.kho = 'XN' AND cls.maloai NOT IN ('DOM') AND " +
                        "           ls.xoa = 0 AND " +
                        "           (motaxn.ngayxn::date = :ngaylv::date OR motaxn.ngaykcb::date = :ngaylv::date) AND " +
                        "           ls.dath = 1 " +
                        "  UNION ALL " +
                        "  SELECT 	DISTINCT " +
                        "           (ls.makb || COALESCE(dom.manv_th,'') || to_char(dom.ngayth,'DDMMYYHH24MISS')) AS ma, " +
                        "           CASE WHEN ls.noitru = 0 THEN ls.makb ELSE ls.maba END AS soid, " +
                        "           ls.mabn,ls.makb,ls.maba,ls.ngaykcb,dom.ngayth AS ngayxn,  " +
                        "           dom.manv_th AS manv,bn.holot,bn.ten, " +
                        "           (nv.holot || ' ' || nv.ten) AS bsxetnghiem, " +
                        "           CASE " +
                        "               WHEN dk.dvttuoi = 1 THEN dk.tuoi || '' " +
                        "               WHEN dk.dvttuoi = 2 THEN dk.tuoi || ' th' " +
                        "               WHEN dk.dvttuoi = 3 THEN dk.tuoi || ' ng' " +
                        "           END AS stuoi,dk.tuoi,dk.dvttuoi, " +
                        "           CASE WHEN COALESCE(ls.manv,'') = '' THEN 'Tự đến' ELSE (bschidinh.holot || ' ' || bschidinh.ten) END AS bschidinh, " +
                        "           nv.taikhoan, 1 AS loai " +
                        "  FROM 	" + ClsTableName.ChiDinhCLS + " ls " +
                        "           LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls " +
                        "           LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON ls.mabn = bn.mabn " +
                        "           LEFT JOIN " + ClsTableName.PsDangKy + " dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0 " +
                        "           LEFT JOIN " + ClsTableName.PsDOM + " dom " +
                        "           ON	ls.mabn = dom.mabn AND " +
                        "               ls.makb = dom.makb AND " +
                        "               ls.ngaykcb = dom.ngaykcb AND " +
                        "               ls.macls = dom.macls " +
                        "           LEFT JOIN " + ClsTableName.DmNhanVien + " nv ON dom.manv_th = nv.manv " +
                        "           LEFT JOIN " + ClsTableName.DmNhanVien + " bschidinh ON ls.manv = bschidinh.manv " +
                        "  WHERE	cls.maloai = 'DOM' AND " +
                        "           ls.xoa = 0 AND " +
                        "           (dom.ngayth::date = :ngaylv::date OR dom.ngaykcb::date = :ngaylv::date) AND " +
                        "           ls.dath = 1 ";

            dt = new DataTable();
            try
            {
                object[,] param = new object[,]
					{
						{"ngaylv", ngaylv}
					};
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Reads the chuky bytes for one employee code. A null value is looked up as "". Any
        /// exception ends in null, so callers cannot tell a missing signature from a failed query.
        /// </summary>
        public byte[] GetChuKy(object value)
        {
            string manv = value != null ? value.ToString() : null;
            if (manv == null)
            {
                manv = "";
            }
            try
            {
                string sql = " SELECT chuky FROM " + ClsTableName.DmNhanVien + " " +
                    "WHERE    manv = :manv ";

                // When no employee matches and the helper returns null, the cast gives null. If
                // the helper returns DBNull.Value for a NULL column, the cast throws and the catch
                // returns null.
                return (byte[])NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("manv",
                    manv));

            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region IAdapter Members

        public System.Data.DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Per-test count report from PsMoTaXN joined to orders. For each test it gives visit
        /// counts and sample sums, split by the payer's bhyt value. Values 0 to 3 each get their
        /// own column. 4 is split by whether the registration has a madvhd. Anything above 4 goes
        /// to khac. NULLIF turns zero totals into NULL, so empty cells stay blank.
        /// </summary>
        public DataTable GetLuotXetNghiemCT(DateTime tungay, DateTime denngay,
            string thangkt, string namkt, int loai, string madv, int khonggia, int bcthang)
        {
            string sql9 = "";
            string sql0 = "";
            // loai 2 means all. Any other value is spliced as noitru = loai, so 0 and 1 select one
            // side each.
            if (loai != 2)
                sql0 = " AND chidinh.noitru = " + loai;
            // Both "" and "00" mean every department. Otherwise :madv is added. The madv parameter
            // is always bound, even when the SQL does not use it.
            if (!madv.Equals("") && !madv.Equals("00"))
                sql9 = " AND chidinh.madv = :madv ";
            string sqlgia = "";
            // When khonggia is 1, only tests with a positive sum in at least one of the three
            // price sets are counted. These sums have no COALESCE, so a NULL price makes that
            // set's condition not true.
            if (khonggia == 1)
            {
                sqlgia = " (" +
"       (cls.giabh + cls.giadan + cls.giadv > 0) OR " +
"       (cls.giabh03 + cls.giadan03 + cls.giadv03 > 0) OR " +
"       (cls.giabh07 + cls.giadan07 + cls.giadv07 > 0) " +
"  ) AND ";
            }
            string sqlthang = "                  motaxn.thangkt = ANY(:thangktlist::text[]) AND " +
            "                   motaxn.namkt = ANY(:namktlist::text[]) AND " +
            "                   (motaxn.ngayxn BETWEEN :tungay AND :denngay) AND ";
            // bcthang picks the period rule. 0 uses only the month and year lists. 2 uses only the
            // ngayxn range. Any other value, such as 1, requires both. With the lists, SplitInList
            // turns "('01','02')" into {"01","02"}, so a report can cover several months.
            if (bcthang == 0)
            {
                sqlthang = "                  motaxn.thangkt = ANY(:thangktlist::text[]) AND " +
                    "                   motaxn.namkt = ANY(:namktlist::text[]) AND ";
            }
            else if (bcthang == 2)
            {
                sqlthang = "                  (motaxn.ngayxn BETWEEN :tungay AND :denngay) AND ";
            }
            dt = new DataTable();
            // Rows are first reduced to distinct test, visit, order time, result time and payer
            // combinations. COUNT(makb) therefore counts each saved result of a visit once. mau is
            // summed per combination, so a sample weight counts once per result time.
            string sql = " SELECT  maloai,tenloai,macha,macls,tencls,stt,sttxn, " +
        "         NULLIF(tongluot,0) AS tongluot, " +
        "         NULLIF(tongmau,0) AS tongmau,  " +
        "         NULLIF(thuphi,0) AS thuphi,  " +
        "         NULLIF(bhyt,0) AS bhyt,  " +
        "         NULLIF(treem,0) AS treem,  " +
        "         NULLIF(mienphi,0) AS mienphi,  " +
        "         NULLIF(ksk,0) AS ksk,  " +
        "         NULLIF(ksk_hd,0) AS ksk_hd,  " +
        "         NULLIF(khac,0) AS khac,  " +
        "         NULLIF(thuphi_mau,0) AS thuphi_mau,  " +
        "         NULLIF(bhyt_mau,0) AS bhyt_mau,  " +
        "         NULLIF(treem_mau,0) AS treem_mau,  " +
        "         NULLIF(mienphi_mau,0) AS mienphi_mau,  " +
        "         NULLIF(ksk_mau,0) AS ksk_mau,  " +
        "         NULLIF(ksk_mau_hd,0) AS ksk_mau_hd,  " +
        "         NULLIF(khac_mau,0) AS khac_mau  " +
        "  FROM  " +
        "  ( " +
        "  	SELECT 	maloai,tenloai,macls,macha,tencls,stt,sttxn, " +
        "  		    COUNT(makb) AS tongluot, " +
        "  		    SUM(mau) AS tongmau, " +
        "  		    SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi, " +
        "  		    SUM(CASE WHEN bhyt = 0 THEN mau ELSE null END) AS thuphi_mau, " +
        "  		    SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt, " +
        "  		    SUM(CASE WHEN bhyt = 1 THEN mau ELSE null END) AS bhyt_mau, " +
        "  		    SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem, " +
        "  		    SUM(CASE WHEN bhyt = 2 THEN mau ELSE null END) AS treem_mau, " +
        "  		    SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi, " +
        "  		    SUM(CASE WHEN bhyt = 3 THEN mau ELSE null END) AS mienphi_mau, " +
        "  		    SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk, " +
        "  		    SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS ksk_hd, " +
        "  		    SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN mau ELSE null END) AS ksk_mau, " +
        "  		    SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN mau ELSE null END) AS ksk_mau_hd, " +
        "  		    SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac, " +
        "  		    SUM(CASE WHEN bhyt > 4 THEN mau ELSE null END) AS khac_mau " +
        "  	FROM   " +
        "          ( " +
        "                     SELECT 	DISTINCT loaicls.maloai,loaicls.tenloai,motaxn.macls,cls.macha,cls.tencls,  " +
        "                   cls.stt,cls.sttxn, " +
        "                  motaxn.makb,motaxn.ngaykcb,motaxn.ngayxn,doituong.bhyt,cls.mau,COALESCE(dk.madvhd, '') AS madvhd  " +
        "           	FROM 	" + ClsTableName.PsMoTaXN + " motaxn " +
        "                    LEFT JOIN " + ClsTableName.DmCLS + " cls " +
        "                       LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
        "                       ON cls.maloai = loaicls.maloai " +
        "                    ON motaxn.macls = cls.macls, " +
        "                    " + ClsTableName.ChiDinhCLS + " chidinh " +
        "                    LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt " +
        "                    LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0  " +
        "            WHERE	motaxn.mabn = chidinh.mabn AND  " +
        "                   motaxn.makb = chidinh.makb AND  " +
        "                   motaxn.macls = chidinh.macls AND  " +
        "                   motaxn.ngaykcb = chidinh.ngaykcb AND " + sqlthang +
        "                  chidinh.xoa = 0 AND " + sqlgia +
        "                  chidinh.dath = 1 " + sql0 + sql9 + "      " +
        "      ) xetnghiem " +
        "     GROUP BY maloai,tenloai,macls,macha,tencls,stt,sttxn " +
        "  ) ketqua " +
        "  ORDER BY maloai,stt,sttxn ";
            object[,] param0 = new object[,]
					{
						{"tungay", tungay},
						{"denngay", denngay},
                        {"madv",madv},
                        {"thangktlist", SplitInList(thangkt)},
                        {"namktlist", SplitInList(namkt)}
					};

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param0));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lists each result of one test in the period: patient, order and result times, ordering
        /// and performing staff, and the result text, ordered by result time. The period, loai and
        /// madv rules are the same as in GetLuotXetNghiemCT. The conditions on chidinh in the WHERE
        /// clause mean results without a matching order are not listed.
        /// </summary>
        public DataTable GetChiTietXetNghiem(DateTime tungay, DateTime denngay, string thangkt,
            string namkt, string macls, int loai, string madv, int bcthang)
        {
            dt = new DataTable();
            string sql0 = "";
            string sql9 = "";
            if (loai != 2)
                sql0 = " AND chidinh.noitru = " + loai;
            if (!madv.Equals("") && !madv.Equals("00"))
                sql9 = " AND chidinh.madv = :madv ";
            // The system value is embedded as a SQL literal. Doubling each single quote keeps it
            // inside the literal, so "a'b" is written as 'a''b'. It then labels results with no
            // ordering doctor as "(value)".
            string denngay1 = objSystemAdapter.GetSystem("tuden",conn) + "";
            denngay1 = denngay1.Replace("'","''");
            string sqlthang = "                  motaxn.thangkt = ANY(:thangktlist::text[]) AND " +
            "                   motaxn.namkt = ANY(:namktlist::text[]) AND " +
            "                   (motaxn.ngayxn BETWEEN :tungay AND :denngay) AND ";
            if (bcthang == 0)
            {
                sqlthang = "                  motaxn.thangkt = ANY(:thangktlist::text[]) AND " +
                    "                   motaxn.namkt = ANY(:namktlist::text[]) AND ";
            }
            else if (bcthang == 2)
            {
                sqlthang = "                  (motaxn.ngayxn BETWEEN :tungay AND :denngay) AND ";
            }
            string sql = " SELECT 	motaxn.mabn,(bn.holot || ' ' || bn.ten) AS hoten, " +
"           motaxn.ngaykcb,motaxn.ngayxn,  " +
"           CASE WHEN COALESCE(motaxn.manv,'') = '' THEN '(" + denngay1 + ")' ELSE (nvcd.holot || ' ' || nvcd.ten) END  AS nvchidinh,  " +
"           (nvth.holot || ' ' || nvth.ten) AS nvthuchien,motaxn.ketqua,COALESCE(motaxn.taikhoan,'') AS taikhoan " +
"  FROM 	" + ClsTableName.PsMoTaXN + " motaxn " +
"           LEFT JOIN " + ClsTableName.DmCLS + " cls ON motaxn.macls = cls.macls " +
"           LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON motaxn.mabn = bn.mabn " +
"           LEFT JOIN " + ClsTableName.DmNhanVien + " nvcd ON motaxn.manv = nvcd.manv " +
"           LEFT JOIN " + ClsTableName.DmNhanVien + " nvth ON motaxn.nvthuchien = nvth.manv " +
"           LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh " +
"           ON 	motaxn.mabn = chidinh.mabn AND " +
"               motaxn.makb = chidinh.makb AND " +
"               motaxn.ngaykcb = chidinh.ngaykcb AND " +
"               motaxn.macls = chidinh.macls " +
"  WHERE	chidinh.xoa = 0 AND " +
"           chidinh.dath = 1 AND " + sqlthang +
"          motaxn.macls = :macls " + sql0 + sql9 +
" ORDER BY motaxn.ngayxn ";

            object[,] param = new object[,]
			{
				{"tungay", tungay},
				{"denngay", denngay},
                {"thangkt", thangkt},
                {"namkt", namkt},
                {"macls", macls},
                {"madv",madv},
                {"thangktlist", SplitInList(thangkt)},
                {"namktlist", SplitInList(namkt)}
			};

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Per-performer report for one month and year, restricted to result dates inside the
        /// range. tong counts distinct visit and result-date pairs per performer. phandau splits
        /// those by payer group, and phansau by test type, with GU and KH sharing the kh column.
        /// The pieces are joined on manv, so a performer missing from a sub-count gets NULL there.
        /// </summary>
        public DataTable GetLuotBacSiXetNghiem(DateTime tungay, DateTime denngay, string thangkt, string namkt, int loai)
        {
            string sql2 = "";
            if (loai != 2)
                sql2 = " AND chidinh.noitru = " + loai;
            dt = new DataTable();
            // The condition chidinhcls.makb = chidinhcls.makb is only false for a NULL makb, so it
            // drops those rows. COALESCE with a single argument returns madvhd unchanged, and the
            // later COALESCE(madvhd,'') turns NULL into ''. loai is spliced as in the other
            // reports.
            string sql = " SELECT	tong.manv,tong.bacsixn,tong.tongcong, " +
        "           phandau.thuphi,phandau.bhyt,phandau.treem,phandau.mienphi,phandau.ksk,phandau.ksk_hd,phandau.khac, " +
        "           phansau.hh,phansau.sh,phansau.nt,phansau.ht,phansau.md,phansau.vs1,phansau.kh " +
        "  FROM " +
        "  ( " +
        "       SELECT 	manv,bacsixn,COUNT(makb) AS tongcong " +
        "       FROM	( " +
        "                   SELECT 	DISTINCT motaxn.nvthuchien AS manv,motaxn.makb,motaxn.ngayxn::date, " +
        "                           (nhanvien.holot || ' ' || nhanvien.ten) AS bacsixn " +
        "                   FROM 	" + ClsTableName.PsMoTaXN + " motaxn  " +
        "                           LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON motaxn.nvthuchien = nhanvien.manv " +
        "                           LEFT JOIN " + ClsTableName.DmCLS + " cls ON motaxn.macls = cls.macls " +
        "                           LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh " +
        "                           ON 	motaxn.mabn = chidinh.mabn AND " +
        "                               motaxn.makb = chidinh.makb AND " +
        "                               motaxn.ngaykcb = chidinh.ngaykcb AND " +
        "                               motaxn.macls = chidinh.macls " +
        "                   WHERE	chidinh.xoa = 0 AND chidinh.dath = 1 AND " +
        "                           motaxn.thangkt = :thangkt AND " +
        "                           motaxn.namkt = :namkt AND " +
        "                           (motaxn.ngayxn::date BETWEEN :tungay::date AND :denngay::date) " + sql2 + " " +
        "              ) ketqua " +
        "       GROUP BY manv,bacsixn " +
        "  ) tong " +
        "  LEFT JOIN " +
        "  ( " +
        "       SELECT	nhanvien.manv, " +
        "               SUM(CASE WHEN chidinhcls.bhyt = 0 THEN 1 ELSE NULL END) AS thuphi, " +
        "               SUM(CASE WHEN chidinhcls.bhyt = 1 THEN 1 ELSE NULL END) AS bhyt, " +
        "               SUM(CASE WHEN chidinhcls.bhyt = 2 THEN 1 ELSE NULL END) AS treem, " +
        "               SUM(CASE WHEN chidinhcls.bhyt = 3 THEN 1 ELSE NULL END) AS mienphi, " +
        "               SUM(CASE WHEN chidinhcls.bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE NULL END) AS ksk, " +
        "               SUM(CASE WHEN chidinhcls.bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE NULL END) AS ksk_hd, " +
        "               SUM(CASE WHEN chidinhcls.bhyt > 4 THEN 1 ELSE NULL END) AS khac " +
        "       FROM	( " +
        "                   SELECT	DISTINCT chidinh.makb,doituong.bhyt,motaxn.nvthuchien AS manv,motaxn.ngayxn::date," +
        "                       COALESCE(dk.madvhd) AS madvhd " +
        "                   FROM 	" + ClsTableName.ChiDinhCLS + " chidinh " +
        "                           LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt " +
        "                           LEFT JOIN " + ClsTableName.PsMoTaXN + " motaxn " +
        "                           ON 	chidinh.mabn = motaxn.mabn AND " +
        "                               chidinh.makb = motaxn.makb AND " +
        "                               chidinh.ngaykcb = motaxn.ngaykcb AND " +
        "                               chidinh.macls = motaxn.macls " +
        "                           LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls " +
        "                           LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0 " +
        "                   WHERE 	cls.kho = 'XN' AND " +
        "                           chidinh.dath = 1 AND " +
        "                           chidinh.xoa = 0 AND " +
        "                           motaxn.thangkt = :thangkt AND " +
        "                           motaxn.namkt = :namkt AND " +
        "                           (motaxn.ngayxn::date BETWEEN :tungay::date AND :denngay::date) " + sql2 + " " +
        "              ) chidinhcls " +
        "               LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien " +
        "               ON chidinhcls.manv = nhanvien.manv " +
        "       WHERE 	chidinhcls.makb = chidinhcls.makb " +
        "       GROUP BY nhanvien.manv " +
        "  ) phandau " +
        "  ON tong.manv = phandau.manv " +
        "  LEFT JOIN " +
        "  ( " +
        "       SELECT	nhanvien.manv, " +
        "               SUM(CASE WHEN chidinhcls.maloai = 'HH' THEN 1 ELSE NULL END) AS hh, " +
        "               SUM(CASE WHEN chidinhcls.maloai = 'SH' THEN 1 ELSE NULL END) AS sh, " +
        "               SUM(CASE WHEN chidinhcls.maloai = 'NT' THEN 1 ELSE NULL END) AS nt, " +
        "               SUM(CASE WHEN chidinhcls.maloai = 'HT' THEN 1 ELSE NULL END) AS ht, " +
        "               SUM(CASE WHEN chidinhcls.maloai = 'MD' THEN 1 ELSE NULL END) AS md, " +
        "               SUM(CASE WHEN chidinhcls.maloai = 'VS1' THEN 1 ELSE NULL END) AS vs1, " +
        "               SUM(CASE WHEN chidinhcls.maloai = 'GU' OR chidinhcls.maloai = 'KH' THEN 1 ELSE NULL END) AS kh " +
        "       FROM	( " +
        "                   SELECT	DISTINCT chidinh.makb,motaxn.nvthuchien AS manv,cls.maloai,motaxn.ngayxn::date " +
        "                   FROM 	" + ClsTableName.ChiDinhCLS + " chidinh " +
        "                           LEFT JOIN " + ClsTableName.PsMoTaXN + " motaxn " +
        "                           ON 	chidinh.mabn = motaxn.mabn AND " +
        "                               chidinh.makb = motaxn.makb AND " +
        "                               chidinh.ngaykcb = motaxn.ngaykcb AND " +
        "                               chidinh.macls = motaxn.macls " +
        "                           LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls " +
        "                           LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai " +
        "                   WHERE 	chidinh.macls = cls.macls AND " +
        "                           cls.kho = 'XN' AND " +
        "                           chidinh.dath = 1 AND " +
        "                           chidinh.xoa = 0 AND " +
        "                           motaxn.thangkt = :thangkt AND " +
        "                           motaxn.namkt = :namkt AND " +
        "                           (motaxn.ngayxn::date BETWEEN :tungay::date AND :denngay::date) " + sql2 + " " +
        "              ) chidinhcls " +
        "               LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien " +
        "               ON chidinhcls.manv = nhanvien.manv " +
        "       WHERE 	chidinhcls.makb = chidinhcls.makb " +
        "       GROUP BY nhanvien.manv " +
        "  ) phansau " +
        "  ON tong.manv = phansau.manv ";
            object[,] param = new object[,]
			{
				{"tungay", tungay},
				{"denngay", denngay},
                {"thangkt", thangkt},
                {"namkt", namkt}
			};

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Per-department report for one month and year and a result-date range, leaving out test
        /// types TC, ST and DOM. Orders and results must also agree on the ordering doctor, with
        /// NULL compared as ''. tong counts distinct visit and result-date pairs per department.
        /// phandau splits by payer group and phansau by test type, joined on madv.
        /// </summary>
        public DataTable GetLuotXetNghiemTheoKhoa(DateTime tungay, DateTime denngay,
            string thangkt, string namkt, int loai)
        {
            string sql2 = "";
            if (loai != 2)
                sql2 = " AND chidinh.noitru = " + loai;
            dt = new DataTable();
            // phandau and phansau make rows distinct on mabn and makb, while tong uses only makb.
            // A visit code shared by two patients therefore counts once in tong and twice in the
            // splits.
            string sql = " SELECT	tong.madv,tong.tendv,tong.tongcong,  " +
        "           phandau.thuphi,phandau.bhyt,phandau.treem,  " +
        "           phandau.mienphi,phandau.ksk,phandau.ksk_hd,phandau.khac, " +
        "           phansau.hh,phansau.sh,phansau.nt,phansau.ht,phansau.md,phansau.vs1,phansau.kh " +
        "  FROM " +
        "  ( " +
        "       SELECT	madv,tendv, " +
        "               COUNT(makb) AS tongcong " +
        "       FROM  " +
        "           ( " +
        "               SELECT 	DISTINCT chidinh.madv,donvi.tendv,chidinh.makb,motaxn.ngayxn::date " +
        "               FROM 	" + ClsTableName.ChiDinhCLS + " chidinh " +
        "                       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv " +
        "                       LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls " +
        "                       LEFT JOIN " + ClsTableName.PsMoTaXN + " motaxn " +
        "                       ON 	chidinh.mabn = motaxn.mabn AND " +
        "                           chidinh.makb = motaxn.makb AND " +
        "                           chidinh.ngaykcb = motaxn.ngaykcb AND " +
        "                           chidinh.macls = motaxn.macls AND " +
        "                           COALESCE(chidinh.manv,'') = COALESCE(motaxn.manv,'') " +
        "               WHERE   cls.kho = 'XN' AND cls.maloai NOT IN ('TC','ST','DOM') AND " +
        "                       chidinh.xoa = 0 AND " +
        "                       chidinh.dath = 1 AND " +
        "                       motaxn.thangkt = :thangkt AND " +
        "                       motaxn.namkt = :namkt AND " +
        "                       (motaxn.ngayxn::date BETWEEN :tungay::date AND :denngay::date) " + sql2 + " " +
        "          ) ketqua " +
        "       GROUP BY madv,tendv " +
        "  ) tong " +
        "  LEFT JOIN " +
        "  ( " +
        "        SELECT	madv, " +
        "                SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi, " +
        "                SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt, " +
        "                SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem, " +
        "                SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi, " +
        "                SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk, " +
        "                SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS ksk_hd, " +
        "                SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac " +
        "        FROM  " +
        "           ( " +
        "                SELECT  DISTINCT chidinh.madv,chidinh.mabn,chidinh.makb,doituong.bhyt,motaxn.ngayxn::date,COALESCE(dk.madvhd,'') AS madvhd " +
        "                FROM 	 " + ClsTableName.ChiDinhCLS + " chidinh " +
        "                        LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt " +
        "                        LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls " +
        "                        LEFT JOIN " + ClsTableName.PsMoTaXN + " motaxn " +
        "                        ON 	chidinh.mabn = motaxn.mabn AND " +
        "                            chidinh.makb = motaxn.makb AND " +
        "                            chidinh.ngaykcb = motaxn.ngaykcb AND " +
        "                            chidinh.macls = motaxn.macls AND " +
        "                            COALESCE(chidinh.manv,'') = COALESCE(motaxn.manv,'') " +
        "                        LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0 " +
        "                WHERE	 cls.kho = 'XN' AND cls.maloai NOT IN ('TC','ST','DOM') AND " +
        "                        chidinh.xoa = 0 AND " +
        "                        chidinh.dath = 1 AND " +
        "                        motaxn.thangkt = :thangkt AND " +
        "                        motaxn.namkt = :namkt AND " +
        "                        (motaxn.ngayxn::date BETWEEN :tungay::date AND :denngay::date) " + sql2 + "  " +
        "           ) ketqua " +
        "        GROUP BY madv " +
        "  ) phandau " +
        "  ON tong.madv = phandau.madv " +
        "  LEFT JOIN " +
        "  ( " +
        "        SELECT	madv, " +
        "                SUM(CASE WHEN maloai = 'HH' THEN 1 ELSE null END) AS hh, " +
        "                SUM(CASE WHEN maloai = 'SH' THEN 1 ELSE null END) AS sh, " +
        "                SUM(CASE WHEN maloai = 'NT' THEN 1 ELSE null END) AS nt, " +
        "                SUM(CASE WHEN maloai = 'HT' THEN 1 ELSE null END) AS ht, " +
        "                SUM(CASE WHEN maloai = 'MD' THEN 1 ELSE null END) AS md, " +
        "                SUM(CASE WHEN maloai = 'VS1' THEN 1 ELSE null END) AS vs1, " +
        "                SUM(CASE WHEN maloai = 'GU' OR maloai = 'KH' THEN 1 ELSE null END) AS kh " +
        "        FROM  " +
        "           ( " +
        "                SELECT  DISTINCT chidinh.madv,chidinh.mabn,chidinh.makb,chidinh.maba,cls.maloai,motaxn.ngayxn::date " +
        "                FROM 	 " + ClsTableName.ChiDinhCLS + " chidinh " +
        "                        LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls " +
        "                        LEFT JOIN " + ClsTableName.PsMoTaXN + " motaxn " +
        "                        ON 	chidinh.mabn = motaxn.mabn AND " +
        "                            chidinh.makb = motaxn.makb AND " +
        "                            chidinh.ngaykcb = motaxn.ngaykcb AND " +
        "                            chidinh.macls = motaxn.macls AND " +
        "                            COALESCE(chidinh.manv,'') = COALESCE(motaxn.manv,'') " +
        "                WHERE	 cls.kho = 'XN' AND cls.maloai NOT IN ('TC','ST','DOM') AND " +
        "                        chidinh.xoa = 0 AND " +
        "                        chidinh.dath = 1 AND " +
        "                        motaxn.thangkt = :thangkt AND " +
        "                        motaxn.namkt = :namkt AND " +
        "                        (motaxn.ngayxn::date BETWEEN :tungay::date AND :denngay::date) " + sql2 + " " +
        "           ) ketqua " +
        "        GROUP BY madv " +
        "  ) phansau " +
        "   ON tong.madv = phansau.madv ";
            object[,] param = new object[,]
			{
				{"tungay", tungay},
				{"denngay", denngay},
                {"thangkt", thangkt},
                {"namkt", namkt}
			};

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Per-type summary: visit counts, sample sums and payer splits for every test type. Only
        /// priced tests count. The tt37 flag picks the price set: flag 0 uses the base prices and
        /// flag 1 accepts either the 03 or the 07 set, with NULL prices treated as 0. The period,
        /// loai and madv rules are the same as in GetLuotXetNghiemCT, and rows are ordered by the
        /// type's stt.
        /// </summary>
        public DataTable GetLuotXetNghiemTH(DateTime tungay, DateTime denngay,
            string thangkt, string namkt, int loai, string madv, int bcthang)
        {
            string sql9 = "";
            string sql0 = "";
            string sql11 = "";
            if (loai != 2)
            {
                sql0 = " AND chidinh.noitru = " + loai;
                sql11 = " AND khamxn.noitru = " + loai;
            }
            if (!madv.Equals("") && !madv.Equals("00"))
                sql9 = " AND chidinh.madv = :madv ";
            string sqlthang = "                  motaxn.thangkt = ANY(:thangktlist::text[]) AND " +
            "                   motaxn.namkt = ANY(:namktlist::text[]) AND " +
            "                   (motaxn.ngayxn BETWEEN :tungay AND :denngay) AND ";
            if (bcthang == 0)
            {
                sqlthang = "                  motaxn.thangkt = ANY(:thangktlist::text[]) AND " +
                    "                   motaxn.namkt = ANY(:namktlist::text[]) AND ";
            }
            else if (bcthang == 2)
            {
                sqlthang = "                  (motaxn.ngayxn BETWEEN :tungay AND :denngay) AND ";
            }
            dt = new DataTable();
            // tong counts distinct type, visit and order time triples, while the payer split
            // counts distinct type, visit, payer and order time. A visit with two payers for one
            // type therefore counts once in tongluot but twice across the split columns. The mau
            // part also keys on test code, so each test's sample weight is added once per visit
            // and order time.
            string sql = " SELECT  tong.maloai,tong.tenloai,tong.tongluot,mau.tongmau, " +
        "          phansau.thuphi,phansau.bhyt,phansau.treem,phansau.mienphi,phansau.ksk,phansau.ksk_hd,phansau.khac, " +
        "          mau.thuphi_mau,mau.bhyt_mau,mau.treem_mau,mau.mienphi_mau,mau.ksk_mau,mau.ksk_mau_hd,mau.khac_mau " +
        "  FROM " +
        "  ( " +
        "       SELECT  maloai,tenloai,stt,count(makb) AS tongluot " +
        "       FROM  " +
        "           ( " +
        "               SELECT  DISTINCT loaicls.maloai,loaicls.tenloai,motaxn.makb,motaxn.ngaykcb,loaicls.stt " +
        "               FROM	 " + ClsTableName.PsMoTaXN + " motaxn " +
        "                       LEFT JOIN " + ClsTableName.DmCLS + " cls ON motaxn.macls = cls.macls " +
        "                       LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai " +
        "                       LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh " +
        "                       ON 	motaxn.mabn = chidinh.mabn AND " +
        "                           motaxn.makb = chidinh.makb AND " +
        "                           motaxn.ngaykcb = chidinh.ngaykcb AND " +
        "                           COALESCE(motaxn.manv,'') = COALESCE(chidinh.manv,'') AND " +
        "                           motaxn.macls = chidinh.macls " +
        "               WHERE	chidinh.xoa = 0 AND " + sqlthang +
        "                      (" +
        "                           (COALESCE(cls.giabh,0) + COALESCE(cls.giadan,0) + COALESCE(cls.giadv,0) > 0 AND COALESCE(cls.tt37,0) = 0) OR " +
        "                           (COALESCE(cls.giabh03,0) + COALESCE(cls.giadan03,0) + COALESCE(cls.giadv03,0) > 0 AND COALESCE(cls.tt37,0) = 1) OR " +
        "                           (COALESCE(cls.giabh07,0) + COALESCE(cls.giadan07,0) + COALESCE(cls.giadv07,0) > 0 AND COALESCE(cls.tt37,0) = 1) " +
        "                       ) AND " +
        "                       chidinh.dath = 1 " + sql0 + sql9 + "          " +
        "          ) ketqua " +
        "       GROUP BY maloai,tenloai,stt " +
        "  ) tong " +
        "   LEFT JOIN " +
        "  ( " +
        "       SELECT  maloai,SUM(mau) AS tongmau, " +
        "                   SUM(CASE WHEN bhyt = 0 THEN mau ELSE null END) AS thuphi_mau, " +
        "                   SUM(CASE WHEN bhyt = 1 THEN mau ELSE null END) AS bhyt_mau, " +
        "                   SUM(CASE WHEN bhyt = 2 THEN mau ELSE null END) AS treem_mau, " +
        "                   SUM(CASE WHEN bhyt = 3 THEN mau ELSE null END) AS mienphi_mau, " +
        "                   SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN mau ELSE null END) AS ksk_mau, " +
        "                   SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN mau ELSE null END) AS ksk_mau_hd, " +
        "                   SUM(CASE WHEN bhyt > 4 THEN mau ELSE null END) AS khac_mau " +
        "       FROM  " +
        "           ( " +
        "               SELECT  DISTINCT cls.maloai,motaxn.macls,motaxn.makb,motaxn.ngaykcb,cls.mau,doituong.bhyt,COALESCE(dk.madvhd, '') AS madvhd " +
        "               FROM	" + ClsTableName.PsMoTaXN + " motaxn " +
        "                       LEFT JOIN " + ClsTableName.DmCLS + " cls ON motaxn.macls = cls.macls " +
        "                       LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls ON cls.maloai = loaicls.maloai " +
        "                       LEFT JOIN " + ClsTableName.ChiDinhCLS + " chidinh " +
        "                           LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt " +
        "                       ON 	motaxn.mabn = chidinh.mabn AND motaxn.makb = chidinh.makb AND motaxn.ngaykcb = chidinh.ngaykcb AND COALESCE(motaxn.manv,'') = COALESCE(chidinh.manv,'') AND motaxn.macls = chidinh.macls " +
        "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0 " +
        "               WHERE	chidinh.xoa = 0 AND " + sqlthang +
        "                      (" +
        "                           (COALESCE(cls.giabh,0) + COALESCE(cls.giadan,0) + COALESCE(cls.giadv,0) > 0 AND COALESCE(cls.tt37,0) = 0) OR " +
        "                           (COALESCE(cls.giabh03,0) + COALESCE(cls.giadan03,0) + COALESCE(cls.giadv03,0) > 0 AND COALESCE(cls.tt37,0) = 1) OR " +
        "                           (COALESCE(cls.giabh07,0) + COALESCE(cls.giadan07,0) + COALESCE(cls.giadv07,0) > 0 AND COALESCE(cls.tt37,0) = 1) " +
        "                       ) AND " +
        "                       chidinh.dath = 1 " + sql0 + sql9 + "  " +
        "          ) ketqua " +
        "       GROUP BY maloai " +
        "  ) mau " +
        "  ON tong.maloai = mau.maloai " +
        "  LEFT JOIN " +
        "  ( " +
        "       SELECT  maloai, " +
        "               SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi, " +
        "               SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt, " +
        "               SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem, " +
        "               SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi, " +
        "               SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') = '' THEN 1 ELSE null END) AS ksk, " +
        "               SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS ksk_hd, " +
        "               SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac " +
        "       FROM  " +
        "           ( " +
        "               SELECT  DISTINCT cls.maloai,motaxn.makb,doituong.bhyt,motaxn.ngaykcb,COALESCE(dk.madvhd, '') AS madvhd " +
        "               FROM	" + ClsTableName.PsMoTaXN + " motaxn " +
        "                       LEFT JOIN " + ClsTableName.DmCLS + " cls " +
        "                       ON motaxn.macls = cls.macls," +
        "                       " + ClsTableName.ChiDinhCLS + " chidinh " +
        "                       LEFT JOIN " + ClsTableName.DmDoiTuong + " doituong ON chidinh.madt = doituong.madt " +
        "                       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0 " +
        "               WHERE	motaxn.mabn = chidinh.mabn AND " +
        "                       motaxn.makb = chidinh.makb AND " +
        "                       motaxn.macls = chidinh.macls AND " +
        "                       motaxn.ngaykcb = chidinh.ngaykcb AND " + sqlthang +
        "                      chidinh.xoa = 0 AND " +
        "                       chidinh.dath = 1 AND " +
        "                       (" +
        "                           (COALESCE(cls.giabh,0) + COALESCE(cls.giadan,0) + COALESCE(cls.giadv,0) > 0 AND COALESCE(cls.tt37,0) = 0) OR " +
        "                           (COALESCE(cls.giabh03,0) + COALESCE(cls.giadan03,0) + COALESCE(cls.giadv03,0) > 0 AND COALESCE(cls.tt37,0) = 1) OR " +
        "                           (COALESCE(cls.giabh07,0) + COALESCE(cls.giadan07,0) + COALESCE(cls.giadv07,0) > 0 AND COALESCE(cls.tt37,0) = 1) " +
        "                       ) " + sql0 + sql9 + "  " +
        "          ) ketqua " +
        "       GROUP BY maloai " +
        "  ) phansau " +
        "  ON tong.maloai = phansau.maloai " +
        "  ORDER BY tong.stt ";
            object[,] param = new object[,]
			{
				{"tungay", tungay},
				{"denngay", denngay},
                {"thangkt", thangkt},
                {"namkt", namkt},
                {"madv",madv},
                {"thangktlist", SplitInList(thangkt)},
                {"namktlist", SplitInList(namkt)}
			};

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        #endregion

        #region IAdapter Members

        /// <summary>
        /// Returns true when a header exists for this patient, visit, performer and exact order
        /// time. Convert.ToBoolean reads the boolean that EXISTS returns.
        /// </summary>
        public bool Exists(string mabn, string makb, string manv, DateTime ngaykcb)
        {
            bool exists = false;
            string sql = " SELECT EXISTS" +
                "(" +
                "SELECT *" +
                "FROM " + ClsTableName.PsKhamXN +
                "  WHERE  mabn = :mabn AND" +
                "          makb = :makb AND" +
                "          manv = :manv AND" +
                "          ngaykcb = :ngaykcb" +
                "   ) ";
            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"manv", manv},
                        {"ngaykcb",ngaykcb}
					};

                exists = Convert.ToBoolean(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        /// <summary>
        /// Returns true when the patient has any header under a different visit code. For example,
        /// a patient with headers only under visit K1 gives false for "K1" and true for "K2".
        /// </summary>
        public bool Exists(string mabn, string makb)
        {
            bool exists = false;
            string sql = " SELECT EXISTS" +
                "(" +
                "SELECT *" +
                "FROM " + ClsTableName.PsKhamXN +
                "  WHERE  mabn = :mabn AND" +
                "          makb <> :makb" +
                "   ) ";
            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb}
					};

                exists = Convert.ToBoolean(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        /// <summary>
        /// The result depends only on whether a matching header row exists. The value stored in
        /// dakhoa is not compared. CheckKhoa is the method that tests dakhoa = 1.
        /// </summary>
        public bool DaKhoa(string mabn, string makb, string manv, DateTime ngaykcb)
        {
            bool exists = false;
            string sql = " SELECT EXISTS" +
                "(" +
                "SELECT dakhoa " +
                "FROM " + ClsTableName.PsKhamXN +
                "  WHERE  mabn = :mabn AND" +
                "          makb = :makb AND" +
                "          manv = :manv AND" +
                "          ngaykcb = :ngaykcb" +
                "   ) ";
            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"manv", manv},
                        {"ngaykcb",ngaykcb}
					};

                exists = Convert.ToBoolean(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        #endregion

        #region IAdapter Members


        /// <summary>
        /// Returns true when any header exists for the patient, visit, exact order time, month and
        /// year.
        /// </summary>
        public bool DaKham(string mabn, string makb, DateTime ngaykcb, string thangkt, string namkt)
        {
            bool exists = false;
            try
            {
                string sql = " SELECT COUNT(*) " +
                    "FROM " + ClsTableName.PsKhamXN + " " +
                    "WHERE    mabn = :mabn AND " +
                    "          makb = :makb AND " +
                    "          ngaykcb = :ngaykcb AND " +
                    "          thangkt = :thangkt AND " +
                    "          namkt = :namkt ";
                object[,] param = new object[,]
					{
						{"mabn", mabn},
						{"makb", makb},
						{"ngaykcb", ngaykcb},
                        {"thangkt", thangkt},
                        {"namkt", namkt}
					};

                // The count is prefixed with "0" before conversion, so 3 reads as "03", which
                // gives 3. A null scalar reads as "0", which gives false.
                decimal i = Convert.ToDecimal("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)));
                if (i > 0)
                    exists = true;
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return exists;
        }

        #endregion

        #region IAdapter Members

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public System.Collections.Generic.ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IAdapter Members

        /// <summary>
        /// Result history for one patient. Each header is paired with done, non-deleted XN orders
        /// of the same visit and order time whose ordering doctor equals the header's bschidinh.
        /// Headers or orders with a NULL doctor never pair, because plain equality is not true on
        /// NULL. Rows come back ordered by order time.
        /// </summary>
        public DataTable GetTienSu(string mabn)
        {
            dt = new DataTable();
            // id combines makb with the order time as day, month, four-digit year, hour, minute
            // and second, so one visit with several order times gives one id per time. ngayxn is
            // returned already formatted as text.
            string sql = " SELECT 	DISTINCT " +
        "           (khamxn.makb || to_char(khamxn.ngaykcb,'DDMMYYYYHH24MIss')) AS id, " +
        "          benhnhan.mabn,benhnhan.holot,benhnhan.ten,benhnhan.ngaysinh, " +
        "           (CASE WHEN benhnhan.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END) AS gioitinh, " +
        "           khamxn.makb,chidinh.maba,khamxn.ngaykcb,khamxn.manv, " +
        "           chidinh.manv AS manv_chidinh,  " +
        "           to_char(khamxn.ngayxn,'DD/MM/YYYY HH24:MI:ss') AS ngayxn, " +
        "           chidinh.kqcdoan,donvi.tendv,khamxn.thangkt,khamxn.namkt, " +
        "           (nhanvien.holot || ' ' || nhanvien.ten) AS bsdieutri, " +
        "           (canboth.holot || ' ' || canboth.ten) AS nguoith " +
        "  FROM 	" + ClsTableName.PsKhamXN + " khamxn " +
        "           LEFT JOIN " + ClsTableName.DmBenhNhan + " benhnhan ON khamxn.mabn = benhnhan.mabn " +
        "           LEFT JOIN " + ClsTableName.DmNhanVien + " canboth ON khamxn.manv = canboth.manv, " +
        "           " + ClsTableName.ChiDinhCLS + " chidinh " +
        "               LEFT JOIN " + ClsTableName.DmCLS + " cls ON chidinh.macls = cls.macls " +
        "               LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON chidinh.madv = donvi.madv " +
        "               LEFT JOIN " + ClsTableName.DmNhanVien + " nhanvien ON chidinh.manv = nhanvien.manv " +
        "  WHERE 	khamxn.mabn = :mabn AND " +
        "           khamxn.mabn = chidinh.mabn AND " +
        "           khamxn.makb = chidinh.makb AND " +
        "           khamxn.ngaykcb  = chidinh.ngaykcb AND " +
        "           khamxn.bschidinh = chidinh.manv AND " +
        "           chidinh.xoa = 0 AND " +
        "           chidinh.dath = 1 AND " +
        "           cls.kho = 'XN'  " +
        " ORDER BY khamxn.ngaykcb";

            try
            {
                object[,] param = new object[,]
					{
						{"mabn", mabn}
					};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        #endregion
    }
}
