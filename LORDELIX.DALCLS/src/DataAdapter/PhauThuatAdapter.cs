/*
 * Stores and reads records of current.phauthuat, together with their staff rows in current.ekippt
 * and the linked order rows in current.chidinhcls, all over one connection taken from
 * ClsConnection. Write methods that own their work open a serializable transaction on that
 * connection, run their statements in a fixed order, commit, and roll back on NpgsqlException.
 * Overloads that receive a transaction leave commit and rollback to the caller. Insert links the
 * order row to the new id before it writes staff and record rows, Delete undoes that link and
 * writes a log entry, and Update replaces the whole staff list. The read methods return DataTables
 * for one record, for the overlapping records of one staff member, and for a report whose SQL
 * shape depends on two system settings and the site code.
 */
using System;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Keeps one site code (mabvbh) for its lifetime, passes it to every EkipAdapter it creates and
    /// uses it to pick SQL variants in the report. The instance fields trans and dt are reused by
    /// every method, so each call overwrites what the previous call left there.
    /// </summary>
    public class PhauThuatAdapter
    {

        /// <summary>
        /// Assigned once in the constructor from the static ClsConnection.conn, and every query and
        /// transaction in this class runs on it. The write methods call BeginTransaction on it
        /// directly, which Npgsql allows only on an open connection.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Each self-contained write method sets this just before its statements run and disposes
        /// it in its finally block. It holds nothing meaningful between calls.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Each read method assigns a new table here and returns that same table, so callers should
        /// keep the returned reference rather than read this field later.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Site code from the constructor. It is forwarded to EkipAdapter and compared against
        /// fixed codes in GetSoPhauThuat_ThuThuat to choose SQL fragments.
        /// </summary>
        string mabvbh = "";
        /// <summary>
        /// Writes the log entry in Delete, inside the same transaction as the deletions.
        /// </summary>
        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        /// <summary>
        /// Supplies the rp.so_tt_pt and phanloaipt.baocao settings read by GetSoPhauThuat_ThuThuat.
        /// </summary>
        SystemAdapter objSystem = new SystemAdapter();

        /// <summary>
        /// The field keeps the connection object that ClsConnection.conn referenced at construction
        /// time. If that static is later reassigned, this instance still uses the old object.
        /// </summary>
        public PhauThuatAdapter(string mabvbh)
        {
            this.conn = ClsConnection.conn;
            this.mabvbh = mabvbh;
        }

        /// <summary>
        /// Returns every row of current.dmcongviecphauthuat ordered by macongviec, with no filter.
        /// An empty table means the catalogue has no rows.
        /// </summary>
        public DataTable GetCongViecPhauThuatThuThuat()
        {
            dt = new DataTable();
            try
            {
                string query = " SELECT *" +
                               "  FROM current.dmcongviecphauthuat" +
                               "  ORDER BY macongviec ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query);
            }
            catch (NpgsqlException ex) { throw ex; }

            return dt;
        }

        /// <summary>
        /// Creates a full record keyed by id in one serializable transaction. First, the chidinhcls
        /// rows matching mabn, makb, macls, ngaykcb and xoa = 0 receive the id. Next, one ekippt
        /// row is added per row of dtEkip. Last, the phauthuat row is inserted with ngaylap taken
        /// from the server clock. ngaykcb only selects order rows and is not stored on the record.
        /// dtEkip must contain manv, macv, pt, gm and tien columns, because each is read by name.
        /// </summary>
        public void Insert(string mabn, string makb, string maba, string macls, DateTime ngaykcb, string mast,
            DateTime ngaygiobd, DateTime ngaygiokt, string ketluan, string maicdt, string kqcdoant, string maicds, string kqcdoans,
            string mappdt, string maloai, string luocdo, string danluu, string bac, DateTime ngayrutchi, DateTime ngaycatchi,
            string khac, string trinhtu, string manv1, string manv2, string taikhoan, string tenmay, string mahsba, string id,
            string matb, string matgtv, string tinhhinhpt, string maicd, string kqcdoan, string mappvc, string madv, string thangkt,
            string namkt, string path, DataTable dtEkip, string mamay)
        {
            string query = " INSERT INTO current.phauthuat (mabn,makb,maba,macls,mast,ngaygiobd,ngaygiokt,ketluan,maicdt,kqcdoant,maicds," +
                           " kqcdoans,mappdt,maloai,luocdo,danluu,bac,ngayrutchi,ngaycatchi,khac,trinhtu,manv1,manv2,taikhoan," +
                           " tenmay,mahsba,id,matb,matgtv,tinhhinhpt,maicd,kqcdoan,mappvc,madv,thangkt,namkt,path,ngaylap,mamay)" +
                           " VALUES (:mabn,:makb,:maba,:macls,:mast,:ngaygiobd,:ngaygiokt,:ketluan,:maicdt,:kqcdoant,:maicds," +
                           " :kqcdoans,:mappdt,:maloai,:luocdo,:danluu,:bac,:ngayrutchi,:ngaycatchi,:khac,:trinhtu,:manv1,:manv2,:taikhoan," +
                           " :tenmay,:mahsba,:id,:matb,:matgtv,:tinhhinhpt,:maicd,:kqcdoan,:mappvc,:madv,:thangkt,:namkt,:path,LOCALTIMESTAMP,:mamay) ";

            // Links the originating order rows to the new record by writing its id into them. If
            // no row matches, the statement changes nothing and the insert still goes ahead.
            string queryUpdate = " UPDATE current.chidinhcls" +
                                 " SET id = :id" +
                                 " WHERE" +
                                 " mabn = :mabn AND" +
                                 " makb = :makb AND" +
                                 " macls = :macls AND" +
                                 " xoa = 0 AND" +
                                 " ngaykcb = :ngaykcb";
            try
            {
                // Created per call with this instance's site code. Its Insert receives trans, so
                // staff rows commit or roll back together with the record.
                EkipAdapter objEkip = new EkipAdapter(mabvbh);

                // Parameters for the chidinhcls update only; the record insert binds the separate
                // pars array below.
                var parUpdates = new object[,]
                {
                    {"mabn",mabn},
                    {"makb",makb},
                    {"macls",macls},
                    {"ngaykcb",ngaykcb},
                    {"id",id}
                };

                // Prefixing "0" lets a null or empty tinhhinhpt parse as 0, because "0" + null
                // gives "0". The value "3" becomes "03", which parses to 3. The decimal, not the
                // raw string, is bound to tinhhinhpt.
                decimal tinh = decimal.Parse("0" + tinhhinhpt);

                // Each name matches a :name placeholder in query. ngaylap has no entry because the
                // SQL fills it with LOCALTIMESTAMP.
                var pars = new object[,]
                {
                    {"mabn",mabn},
                    {"makb",makb},
                    {"maba",maba},
                    {"macls",macls},
                    {"mast",mast},
                    {"ngaygiobd",ngaygiobd},
                    {"ngaygiokt",ngaygiokt},
                    {"ketluan",ketluan},
                    {"maicdt",maicdt},
                    {"kqcdoant",kqcdoant},
                    {"maicds",maicds},
                    {"kqcdoans",kqcdoans},
                    {"mappdt",mappdt},
                    {"maloai",maloai},
                    {"luocdo",luocdo},
                    {"danluu",danluu},
                    {"bac",bac},
                    {"ngayrutchi",ngayrutchi},
                    {"ngaycatchi",ngaycatchi},
                    {"khac",khac},
                    {"trinhtu",trinhtu},
                    {"manv1",manv1},
                    {"manv2",manv2},
                    {"taikhoan",taikhoan},
                    {"tenmay",tenmay},
                    {"mahsba",mahsba},
                    {"id",id},
                    {"matb",matb},
                    {"matgtv",matgtv},
                    {"tinhhinhpt",tinh},
                    {"maicd",maicd},
                    {"kqcdoan",kqcdoan},
                    {"mappvc",mappvc},
                    {"madv",madv},
                    {"thangkt",thangkt},
                    {"namkt",namkt},
                    {"path",path},
                    {"mamay",mamay}
                };

                // Under serializable isolation, PostgreSQL fails one of two conflicting concurrent
                // transactions with a serialization error. That error surfaces as an
                // NpgsqlException and reaches the rollback below.
                trans = (NpgsqlTransaction)conn.BeginTransaction(IsolationLevel.Serializable);

                // Runs before the staff rows and the record insert. Because all three statements
                // share trans, a failure at any later step also undoes this link.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, queryUpdate, CreateParameters.ParamArray(parUpdates));

                foreach (DataRow row in dtEkip.Rows)
                {
                    // DataRow cells hold DBNull rather than null, so the null test does not catch
                    // empty cells. DBNull.ToString() still yields an empty string for manv and
                    // macv.
                    string manvek = (row["manv"] == null ? "" : row["manv"].ToString());
                    string macv = (row["macv"] == null ? "" : row["macv"].ToString());
                    // A null or DBNull cell counts as false. Otherwise only the literal strings
                    // "True" or "False" (case-insensitive) are accepted.
                    bool buoi = bool.Parse((row["pt"] == null || row["pt"] == DBNull.Value ? "false" : row["pt"].ToString()));
                    bool gm = bool.Parse((row["gm"] == null || row["gm"] == DBNull.Value ? "false" : row["gm"].ToString()));
                    // Role code: pt true gives 1, otherwise gm true gives 2, otherwise 0. When
                    // both are true pt wins, so pt = True and gm = True yields 1.
                    decimal loai = buoi ? 1 : gm ? 2 : 0;
                    // 1 when the record has a non-blank maba and 0 when maba is blank. The same
                    // value is stored on every staff row of this record.
                    decimal ngoaivien = maba.Trim().Equals("") ? 0 : 1;
                    // A DBNull or null tien becomes "0" and parses to 0. The value 150000 becomes
                    // "0150000", which parses to 150000.
                    decimal tienek = decimal.Parse("0" + row["tien"]?.ToString());

                    // Every staff row carries the record's id, the period (thangkt, namkt), the
                    // patient keys and maloai. Delete, Update and the report joins later find
                    // these rows through that id.
                    objEkip.Insert(trans, manvek, macv, id, thangkt, namkt, mabn, makb, maba, maloai, loai, ngoaivien, tienek);
                }

                // The record row is written last, with the same id already written to chidinhcls
                // and ekippt above.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, query, CreateParameters.ParamArray(pars));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Undoes the order link and all staff rows together with the record. Exceptions
                // other than NpgsqlException skip this block and reach only the finally.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, releasing the transaction object held in the
                // trans field.
                trans.Dispose();
            }
        }

        /// <summary>
        /// Writes a minimal record inside a transaction owned by the caller, who must commit or
        /// roll back. No staff rows and no chidinhcls link are written. ngayth is stored as both
        /// start and end time, so the record's span has zero length.
        /// </summary>
        public void Insert(string mabn, string makb, string maba, string macls, DateTime ngayth, string maloai, string taikhoan,
            string tenmay, string id, string madv, string thangkt, string namkt, NpgsqlTransaction transaction)
        {
            string query = " INSERT INTO current.phauthuat (mabn,makb,maba,macls,ngaygiobd,ngaygiokt,maloai,taikhoan,tenmay" +
                           " ,id,madv,thangkt,namkt)" +
                           " VALUES (:mabn,:makb,:maba,:macls,:ngaygiobd,:ngaygiokt,:maloai,:taikhoan,:tenmay" +
                           " ,:id,:madv,:thangkt,:namkt) ";

            var pars = new object[,]
            {
                    {"mabn",mabn},
                    {"makb",makb},
                    {"maba",maba},
                    {"macls",macls},
                    {"ngaygiobd",ngayth},
                    {"ngaygiokt",ngayth},
                    {"maloai",maloai},
                    {"taikhoan",taikhoan},
                    {"tenmay",tenmay},
                    {"id",id},
                    {"madv",madv},
                    {"thangkt",thangkt},
                    {"namkt",namkt}
            };

            // Any exception propagates straight to the caller without rollback here; the caller's
            // transaction decides the outcome.
            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, query, CreateParameters.ParamArray(pars));
        }

        /// <summary>
        /// Writes the same minimal record as the overload above, but wraps it in its own
        /// serializable transaction and commits at once. It is the form to call when there is no
        /// transaction to join.
        /// </summary>
        public void Insert(string mabn, string makb, string maba, string macls, DateTime ngayth, string maloai, string taikhoan,
            string tenmay, string id, string madv, string thangkt, string namkt)
        {
            string query = " INSERT INTO current.phauthuat (mabn,makb,maba,macls,ngaygiobd,ngaygiokt,maloai,taikhoan,tenmay" +
                           " ,id,madv,thangkt,namkt)" +
                           " VALUES (:mabn,:makb,:maba,:macls,:ngaygiobd,:ngaygiokt,:maloai,:taikhoan,:tenmay" +
                           " ,:id,:madv,:thangkt,:namkt) ";

            var pars = new object[,]
            {
                    {"mabn",mabn},
                    {"makb",makb},
                    {"maba",maba},
                    {"macls",macls},
                    {"ngaygiobd",ngayth},
                    {"ngaygiokt",ngayth},
                    {"maloai",maloai},
                    {"taikhoan",taikhoan},
                    {"tenmay",tenmay},
                    {"id",id},
                    {"madv",madv},
                    {"thangkt",thangkt},
                    {"namkt",namkt}
            };

            try
            {
                // This transaction contains a single statement, so the commit covers just this one
                // row.
                trans = (NpgsqlTransaction)conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, query, CreateParameters.ParamArray(pars));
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
        /// Removes a record and its staff rows, clears the link on the order row and logs the
        /// action, all in one serializable transaction. The record is read first through GetData,
        /// so its keys, names and dates are still available after the rows are gone. tenmay is used
        /// only for the log entry, and the logged account comes from the stored record, not from
        /// the caller.
        /// </summary>
        public void Delete(string id, string tenmay)
        {
            string query = " DELETE FROM current.phauthuat" +
                           " WHERE id = :id ";

            // Sets dath back to 0 and clears id on the undeleted order rows linked to this record.
            // COALESCE lets a NULL id compare as an empty string.
            string queryUpdateChiDinh = " UPDATE current.chidinhcls" +
                                        " SET dath = 0, id = ''" +
                                        " WHERE" +
                                        " mabn = :mabn AND" +
                                        " makb = :makb AND" +
                                        " macls = :macls AND" +
                                        " ngaykcb = :ngaykcb AND" +
                                        " COALESCE(id,'') = :id AND" +
                                        " xoa = 0 ";
            try
            {
                trans = (NpgsqlTransaction)conn.BeginTransaction(IsolationLevel.Serializable);

                // GetData runs on conn directly rather than through trans, and only the first row
                // of its result is used.
                DataTable dtbn_da = GetData(id);
                string mabn = "", makb = "", maba = "", macls = "", tencls = "", taikhoan = "", hoten = "";
                DateTime ngaykcb = new DateTime(), ngaylap = new DateTime();
                // When no row comes back, every key stays empty and both dates stay
                // DateTime.MinValue. The deletes by id still run, and the order-row reset uses
                // those empty keys.
                if (dtbn_da.Rows.Count > 0)
                {
                    // The ?. and ?? operators guard only against null; DBNull cells become empty
                    // strings through DBNull.ToString().
                    mabn = dtbn_da.Rows[0]["mabn"]?.ToString() ?? "";
                    makb = dtbn_da.Rows[0]["makb"]?.ToString() ?? "";
                    maba = dtbn_da.Rows[0]["maba"]?.ToString() ?? "";
                    macls = dtbn_da.Rows[0]["macls"]?.ToString() ?? "";
                    tencls = dtbn_da.Rows[0]["tencls"]?.ToString() ?? "";
                    taikhoan = dtbn_da.Rows[0]["taikhoan"]?.ToString() ?? "";
                    hoten = dtbn_da.Rows[0]["hoten"]?.ToString() ?? "";
                    // A DBNull ngaykcb leaves the date at DateTime.MinValue.
                    ngaykcb = dtbn_da.Rows[0]["ngaykcb"] == DBNull.Value ? new DateTime() : DateTime.Parse(dtbn_da.Rows[0]["ngaykcb"]?.ToString() ?? "");
                    ngaylap = DateTime.Parse(dtbn_da.Rows[0]["ngaylap"]?.ToString() ?? "");
                }

                EkipAdapter objEkip = new EkipAdapter(mabvbh);
                // Staff rows are deleted before the record row, on the same transaction.
                objEkip.Delete(trans, id);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, query, new NpgsqlParameter("id", id));

                var parsChiDinh = new object[,]
                {
                        {"mabn",mabn},
                        {"makb",makb},
                        {"macls",macls},
                        {"ngaykcb",ngaykcb},
                        {"id",id}
                };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, queryUpdateChiDinh, CreateParameters.ParamArray(parsChiDinh));

                // The log heading uses maba when it is present and makb otherwise. With a blank
                // maba and makb KB1 it starts "MaKB:[KB1] - ", followed by the patient name.
                string hosoba = "MaKB:[" + makb + "] - " + hoten;
                if (!maba.Trim().Equals(""))
                {
                    hosoba = "MaBA:[" + maba + "] - " + hoten;
                }
                // The order's date and time are formatted with the current culture's short date
                // and time patterns, followed by the record's ngaylap date.
                string noidung = hosoba + "; MaCLS: " + macls + "; TenCLS: " + tencls + "; Chỉ định ngày: " + ngaykcb.ToShortDateString() + " " + ngaykcb.ToShortTimeString() + "; Ngày lập: " + ngaylap.ToShortDateString();
                // Written inside trans, so the log entry exists only if the deletion commits.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Hủy phiếu Phẫu thuật/Thủ thuật: id = [" + id + "]", "",
                    "", "", "", "12", noidung, trans);

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Rolls back the ekippt and phauthuat deletes, the order-row reset and the log
                // entry together.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Deletes only the phauthuat row for id, on the caller's transaction. The ekippt rows and
        /// the chidinhcls link are left as they are, and nothing is logged.
        /// </summary>
        public void DeleteTransaction(string id, NpgsqlTransaction transaction)
        {
            string query = " DELETE FROM current.phauthuat" +
                           " WHERE id = :id ";

            NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, query, new NpgsqlParameter("id", id));
        }

        /// <summary>
        /// Returns the record's taikhoan. It returns an empty string when no record has that id or
        /// the column is NULL, since DBNull.ToString() is empty.
        /// </summary>
        public string GetTaiKhoan(string id)
        {
            string kq = "";
            try
            {
                string query = " SELECT taikhoan" +
                               " FROM current.phauthuat" +
                               " WHERE " +
                               "	id = :id ";
                kq = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, query,
                        new NpgsqlParameter("id", id))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return kq;
        }

        /// <summary>
        /// Same lookup as GetTaiKhoan, for the path column. An empty string covers both a missing
        /// record and a NULL path.
        /// </summary>
        public string GetPath(string id)
        {
            string kq = "";
            try
            {
                string query = " SELECT path" +
                               " FROM current.phauthuat" +
                               " WHERE " +
                               "	id = :id ";
                kq = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, query,
                        new NpgsqlParameter("id", id))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return kq;
        }

        /// <summary>
        /// Rewrites an existing record in one serializable transaction. It deletes every ekippt row
        /// for id, inserts one row per row of dtEkip, then updates the phauthuat row. mabn, makb
        /// and maba are used only for the staff rows. The record's keys, macls, ketluan, taikhoan,
        /// manv1, manv2, maicd and kqcdoan are not in the SET list and keep their stored values.
        /// ngaylap is reset to server time on every update.
        /// </summary>
        public void Update(string mabn, string makb, string maba, string mast,
            DateTime ngaygiobd, DateTime ngaygiokt, string maicdt, string kqcdoant, string maicds, string kqcdoans,
            string maloai, string luocdo, string danluu, string bac, DateTime ngayrutchi, DateTime ngaycatchi,
            string khac, string trinhtu, string tenmay, string id,
            string matb, string matgtv, string tinhhinhpt, string mappvc, string madv, string thangkt,
            string namkt, string path, DataTable dtEkip, string mamay)
        {
            string query = " UPDATE current.phauthuat" +
                           " SET " +
                           " mast = :mast,ngaygiobd = :ngaygiobd,ngaygiokt = :ngaygiokt,maicdt = :maicdt,kqcdoant = :kqcdoant," +
                           "       maicds = :maicds,kqcdoans = :kqcdoans,maloai = :maloai,luocdo = :luocdo,danluu = :danluu," +
                           "       bac = :bac,ngayrutchi = :ngayrutchi,ngaycatchi = :ngaycatchi,khac = :khac,trinhtu = :trinhtu," +
                           "       tenmay = :tenmay,matb = :matb,matgtv = :matgtv,tinhhinhpt = :tinhhinhpt,madv=:madv,mappvc = :mappvc,path = :path," +
                           "       ngaylap = LOCALTIMESTAMP, mamay = :mamay" +
                           " WHERE id = :id ";

            // Clears the existing staff list so that dtEkip becomes the complete new list. An
            // empty dtEkip leaves the record with no staff rows.
            string queryEkip = " DELETE FROM current.ekippt" +
                               " WHERE id = :id ";
            try
            {
                EkipAdapter objEkip = new EkipAdapter(mabvbh);

                // Same "0" prefix rule as in Insert: blank becomes 0, and "2" becomes "02", which
                // is 2.
                decimal tinh = decimal.Parse("0" + tinhhinhpt);

                var pars = new object[,]
                {
                    {"mast",mast},
                    {"ngaygiobd",ngaygiobd},
                    {"ngaygiokt",ngaygiokt},
                    {"maicdt",maicdt},
                    {"kqcdoant",kqcdoant},
                    {"maicds",maicds},
                    {"kqcdoans",kqcdoans},
                    {"maloai",maloai},
                    {"luocdo",luocdo},
                    {"danluu",danluu},
                    {"bac",bac},
                    {"ngayrutchi",ngayrutchi},
                    {"ngaycatchi",ngaycatchi},
                    {"khac",khac},
                    {"trinhtu",trinhtu},
                    {"tenmay",tenmay},
                    {"matb",matb},
                    {"matgtv",matgtv},
                    {"tinhhinhpt",tinh},
                    {"madv",madv},
                    {"mappvc",mappvc},
                    {"path",path},
                    {"mamay",mamay},
                    {"id",id}
                };

                trans = (NpgsqlTransaction)conn.BeginTransaction(IsolationLevel.Serializable);

                // Runs before the inserts below, so the rows re-inserted from dtEkip replace the
                // old list instead of adding to it.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, queryEkip, new NpgsqlParameter("id", id));

                foreach (DataRow row in dtEkip.Rows)
                {
                    // A DBNull manv or macv becomes an empty string, as in Insert.
                    string manvek = (row["manv"] == null ? "" : row["manv"].ToString());
                    string macv = (row["macv"] == null ? "" : row["macv"].ToString());
                    // DBNull cells count as false. Any other unparsable value makes bool.Parse
                    // throw FormatException. That exception is not an NpgsqlException, so the
                    // catch block does not roll back. The finally block still disposes the
                    // transaction.
                    bool buoi = bool.Parse((row["pt"] == null || row["pt"] == DBNull.Value ? "false" : row["pt"].ToString()));
                    bool gm = bool.Parse((row["gm"] == null || row["gm"] == DBNull.Value ? "false" : row["gm"].ToString()));
                    // pt takes precedence over gm, as in Insert: pt only gives 1, gm only gives 2,
                    // neither gives 0.
                    decimal loai = buoi ? 1 : gm ? 2 : 0;
                    decimal ngoaivien = maba.Trim().Equals("") ? 0 : 1;
                    decimal tienek = decimal.Parse("0" + row["tien"]?.ToString());

                    objEkip.Insert(trans, manvek, macv, id, thangkt, namkt, mabn, makb, maba, maloai, loai, ngoaivien, tienek);
                }

                // The record row is updated last, after the staff list has been rebuilt on the
                // same transaction.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, query, CreateParameters.ParamArray(pars));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Restores the deleted staff rows and the record's previous column values.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Returns the record for id joined to its patient, registration, order row, unit,
        /// inpatient stay, type, catalogue entries and the staff member whose taikhoan matches
        /// case-insensitively. All joins are LEFT JOINs, so the record appears even when a lookup
        /// finds nothing. A join that matches several rows repeats the record, and Delete reads
        /// only the first row. An unknown id gives an empty table.
        /// </summary>
        public DataTable GetData(string id)
        {
            // soid is maba when it is non-blank, else makb. tuoi is the bare number when dvttuoi =
            // 1, gets one suffix when it is 2, and gets another for any other value, including
            // NULL. buong falls back to maphong when blank. ngayvv is dk.ngaydk when ls.noitru = 0
            // and nt.ngayvv otherwise, including when noitru is NULL.
            string query = " SELECT" +
                           "   pt.*," +
                           "   (CASE WHEN COALESCE(pt.maba,'')='' THEN pt.makb ELSE pt.maba END) AS soid," +
                           "   (bn.holot || ' ' || bn.ten) AS hoten," +
                           "   (CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END) AS gioitinh," +
                           "   (CASE" +
                           "       WHEN dk.dvttuoi = 1 THEN dk.tuoi || ''" +
                           "       WHEN dk.dvttuoi = 2 THEN dk.tuoi || ' tháng'" +
                           "       ELSE dk.tuoi || ' ngày'" +
                           "   END) AS tuoi,dv.tendv," +
                           "   (CASE WHEN COALESCE(ls.buong,'') = '' THEN ls.maphong ELSE ls.buong END) AS buong,ls.sogiuong," +
                           "   CASE WHEN ls.noitru = 0 THEN dk.ngaydk ELSE nt.ngayvv END AS ngayvv,   " +
                           "   loaipt.tenloai,cls.tencls,ppvc.diengiai AS tenppvc," +
                           "   (nv.holot || ' ' || nv.ten) AS hotennv,ls.ngaykcb" +
                           " FROM current.phauthuat pt" +
                           "	 LEFT JOIN current.dmbenhnhan bn ON pt.mabn = bn.mabn" +
                           "	 LEFT JOIN current.psdangky dk ON pt.mabn = dk.mabn AND pt.makb = dk.makb AND dk.xoa = 0" +
                           "	 LEFT JOIN current.chidinhcls ls ON pt.mabn = ls.mabn AND pt.makb = ls.makb AND pt.macls = ls.macls AND pt.id = ls.id AND ls.xoa = 0" +
                           "	 LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv" +
                           "	 LEFT JOIN current.bnnoitru nt ON pt.mabn = nt.mabn AND pt.makb = nt.makb AND pt.maba = nt.maba AND nt.xoa = 0" +
                           "	 LEFT JOIN current.dmloaipt loaipt ON pt.maloai = loaipt.maloai" +
                           "	 LEFT JOIN current.dmcls cls ON pt.macls = cls.macls" +
                           "	 LEFT JOIN current.dmppvc ppvc ON pt.mappvc = ppvc.mappvc" +
                           "	 LEFT JOIN current.dmnhanvien nv ON UPPER(pt.taikhoan) = UPPER(nv.taikhoan)" +
                           " WHERE pt.id = :id ";
            dt = new DataTable();
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query,
                    new NpgsqlParameter("id", id));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Builds and runs a report listing for one loaiso value. The rp.so_tt_pt setting picks the
        /// driving table: "0" starts from phauthuat rows, and any other value starts from
        /// chidinhcls rows, so orders without a record can appear. bcthang controls the filters: 0
        /// drops the date range, 2 drops the thangkt/namkt lists, and any other value applies both.
        /// A non-blank madv adds a unit filter.
        /// </summary>
        public DataTable GetSoPhauThuat_ThuThuat(string pThangKT, string pNamKT, DateTime pNgayBD, DateTime pNgayKT, string pLoaiSo,
            int bcthang, string madv)
        {
            try
            {
                string chitietdv = "";
                string chitietdv_ls = "";
                // Both fragments reference :madv, which is bound only when madv is non-blank, in
                // step with the parameter sets at the end.
                if (!madv.Trim().Equals(""))
                {
                    chitietdv = " AND pt.madv = :madv ";
                    chitietdv_ls = " AND ls.madv = :madv ";
                }
                
                // The arrays are bound to = ANY(...), so each list is one parameter rather than
                // text placed in the SQL. For example, "('01','02')" becomes {"01","02"}.
                string[] thangktList = ParseInList(pThangKT);
                string[] namktList = ParseInList(pNamKT);

                // The value is compared after Trim: "0" selects the phauthuat-driven query, and
                // any other value, including an empty one, selects the chidinhcls-driven query.
                string so_tt_pt = objSystem.GetSystem("rp.so_tt_pt", conn);
                // Limits every staff aggregate to ekip.loai CHINH or PHU, and is emptied for the
                // two site codes tested below. The GIUPVIEC subquery also requires loai =
                // 'GIUPVIEC', so while this limit applies its two columns always come out NULL.
                string sum_ekip = " ekip.loai IN ('CHINH','PHU') AND "; 
                if (mabvbh.Trim().Equals("92003") || mabvbh.Trim().Equals("92001"))
                {
                    sum_ekip = "";
                }
                // Both query shapes share four staff subqueries grouped by ekip.id. Each builds
                // "name; " pieces through current.sumtext, with phauthuat 1 going to bacsi_pt and
                // 2 to bacsi_gm. The outer SUBSTR(x, 0, length - 1) drops the last two characters,
                // because PostgreSQL counts position 0 as before the first character: "A; B; "
                // (length 6) gives SUBSTR(x, 0, 5) = "A; B". Rows whose phauthuat is NULL are left
                // out.
                string query = "";
                if (so_tt_pt.Trim().Equals("0"))
                {
                    // Filters on the record's start time. BETWEEN includes both ends. bcthang = 0
                    // removes this filter, and then no date parameters are bound.
                    string chitiet_ngaybd_kt = " AND (pt.ngaygiobd BETWEEN :ngaybd AND :ngaykt) ";
                    if (bcthang == 0)
                    {
                        chitiet_ngaybd_kt = "";
                    }
                    string phanloaipt_baocao = objSystem.GetSystem("phanloaipt.baocao", conn);
                    // Matches records by their type's loai. When phanloaipt.baocao is "1", a
                    // record whose type has no loai also qualifies if its catalogue entry's kho
                    // equals :loaiso.
                    string chitiet_so = "loaipt.loai = :loaiso AND ";
                    if (phanloaipt_baocao.Trim().Equals("1"))
                    {
                        chitiet_so = "(" +
                            " (loaipt.loai = :loaiso)" +
                            " OR " +
                            " (COALESCE(loaipt.loai,'') = '' AND cls.kho = :loaiso)" + 
                            ") AND ";
                    }
                    // tuoinam is filled only for gioitinh 1 and tuoinu only for gioitinh 0, with
                    // NULL counted as 0. A dvttuoi outside 1 to 3 leaves both NULL. mathe is built
                    // only when the relevant category has bhyt 1 or 2, using the inpatient card
                    // when maba is set and the registration card otherwise. kqcdoant and kqcdoans
                    // append the pt/ps variants after "; " when those are non-blank. soluong is
                    // fixed at 1 per record.
                    query = " SELECT " + 
                        " pt.id,pt.mabn,pt.makb,pt.maba,bn.holot || ' ' || bn.ten AS hoten," + 
                        "		CASE" + 
                        "			WHEN COALESCE(bn.gioitinh,0) = 1 AND COALESCE(dk.dvttuoi,0) = 1 THEN dk.tuoi || ''" + 
                        "			WHEN COALESCE(bn.gioitinh,0) = 1 AND COALESCE(dk.dvttuoi,0) = 2 THEN dk.tuoi || ' th'" + 
                        "			WHEN COALESCE(bn.gioitinh,0) = 1 AND COALESCE(dk.dvttuoi,0) = 3 THEN dk.tuoi || ' ng'" + 
                        "		END AS tuoinam," +
                        "		CASE" + 
                        "			WHEN COALESCE(bn.gioitinh,0) = 0 AND COALESCE(dk.dvttuoi,0) = 1 THEN dk.tuoi || ''" + 
                        "			WHEN COALESCE(bn.gioitinh,0) = 0 AND COALESCE(dk.dvttuoi,0) = 2 THEN dk.tuoi || ' th'" + 
                        "			WHEN COALESCE(bn.gioitinh,0) = 0 AND COALESCE(dk.dvttuoi,0) = 3 THEN dk.tuoi || ' ng'" + 
                        "		END AS tuoinu,bn.diachi," + 
                        "		CASE WHEN COALESCE(pt.maba,'') != '' THEN" + 
                        "			CASE WHEN dt2.bhyt IN (1,2) THEN nt.mathe || '-' || nt.mabvdk END" + 
                        "		ELSE" + 
                        "			CASE WHEN dt1.bhyt IN (1,2) THEN dk.mathe || '-' || dk.mabvdk END" + 
                        "		END AS mathe," + 
                        "		CASE WHEN COALESCE(nt.maba,'') != '' THEN nt.madt ELSE dk.madt END AS madt," + 
                        "		COALESCE(pt.kqcdoant,'') || CASE WHEN COALESCE(pt.kqcdoanpt,'') != '' THEN '; ' || COALESCE(pt.kqcdoanpt,'') ELSE '' END AS kqcdoant," + 
                        "		COALESCE(pt.kqcdoans,'') || CASE WHEN COALESCE(pt.kqcdoanps,'') != '' THEN '; ' || COALESCE(pt.kqcdoanps,'') ELSE '' END AS kqcdoans," + 
                        "		cls.tencls AS phuongphap_pt,vc.diengiai AS phuongphap_vc,1 AS soluong,pt.maloai," + 
                        "		COALESCE(pt.ghichu,'') AS ghichu," +                        
                        "		pt.ngaygiobd,loaipt.tenloai,ekip_pt.bacsi_pt,ekip_pt.bacsi_gm,pt.madv,dv.tendv,'' AS bacsi_chidinh,tinh.tentinh," + 
                        "		CASE" + 
                        "			WHEN COALESCE(pt.maba, '') = '' THEN 1" + 
                        "			WHEN SUBSTRING(COALESCE(pt.maba, ''), 1, 1) = 'N' THEN 2" + 
                        "			ELSE 3" + 
                        "		END AS ngoainoi," +
                        "		ekip_pt_chinh.bacsi_pt_chinh,ekip_pt_chinh.bacsi_gm_chinh," +
                        "		ekip_pt_phu.bacsi_pt_phu,ekip_pt_phu.bacsi_gm_phu," +
                        "		ekip_pt_giupviec.bacsi_pt_giupviec,ekip_pt_giupviec.bacsi_gm_giupviec," +
                        "		CASE WHEN dt3.bhyt IN (1,2) AND COALESCE(ls.bhyt,0) = 1 THEN false ELSE true END AS khong_bhyt" +
                        "	FROM" +
                        "			current.phauthuat pt" +
                        "		    LEFT JOIN current.dmbenhnhan bn ON pt.mabn = bn.mabn" +
                        "		    LEFT JOIN current.dmxa xa on bn.maxa = xa.maxa" +
                        "		    LEFT JOIN current.dmhuyen huyen on xa.mahuyen = huyen.mahuyen" +
                        "		    LEFT JOIN current.dmtinh tinh on huyen.matinh = tinh.matinh" +
                        "		    LEFT JOIN current.dmcls cls ON pt.macls = cls.macls" +
                        "		    LEFT JOIN current.dmppvc vc ON pt.mappvc = vc.mappvc" +
                        "	        LEFT JOIN current.dmloaipt loaipt ON pt.maloai = loaipt.maloai" +
                        "		    LEFT JOIN current.psdangky dk ON pt.mabn = dk.mabn AND pt.makb = dk.makb AND dk.xoa = 0" +
                        "		    LEFT JOIN current.dmdoituong dt1 ON dk.madt = dt1.madt" +
                        "		    LEFT JOIN current.bnnoitru nt ON pt.mabn = nt.mabn AND pt.makb = nt.makb AND pt.maba = nt.maba AND nt.xoa = 0" +
                        "		    LEFT JOIN current.dmdoituong dt2 ON nt.madt = dt2.madt" +
                        "		    LEFT JOIN current.dmdonvi dv ON pt.madv = dv.madv" +                       
                        "		    LEFT JOIN" +
                        "		    (" +
                        "			    SELECT	id,CASE WHEN length(bacsi_pt) > 0 THEN SUBSTR(bacsi_pt, 0, length(bacsi_pt) - 1) ELSE '' END AS bacsi_pt," +
                        "					    CASE WHEN length(bacsi_gm) > 0 THEN SUBSTR(bacsi_gm, 0, length(bacsi_gm) - 1) ELSE '' END AS bacsi_gm" +
                        "			    FROM" +
                        "			    (" +
                        "				    SELECT	ekip.id,current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 1 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_pt," +
                        "							    current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 2 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_gm" +
                        "				    FROM	current.ekippt ekip" +
                        "						    LEFT JOIN current.dmnhanvien nv ON ekip.manv = nv.manv" +
                        "				    WHERE   " + sum_ekip + " COALESCE(ekip.phauthuat,-1) != -1" +
                        "				    GROUP BY ekip.id" +
                        "			     ) kq" +
                        "		    ) ekip_pt ON pt.id = ekip_pt.id" +
                        "		    LEFT JOIN" +
                        "		    (" +
                        "			    SELECT	id,CASE WHEN length(bacsi_pt) > 0 THEN SUBSTR(bacsi_pt, 0, length(bacsi_pt) - 1) ELSE '' END AS bacsi_pt_chinh," +
                        "					    CASE WHEN length(bacsi_gm) > 0 THEN SUBSTR(bacsi_gm, 0, length(bacsi_gm) - 1) ELSE '' END AS bacsi_gm_chinh" +
                        "			    FROM" +
                        "			    (" +
                        "				    SELECT	ekip.id,current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 1 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_pt," +
                        "							    current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 2 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_gm" +
                        "				    FROM	current.ekippt ekip" +
                        "						    LEFT JOIN current.dmnhanvien nv ON ekip.manv = nv.manv" +
                        "				    WHERE   " + sum_ekip + " COALESCE(ekip.phauthuat,-1) != -1 AND ekip.loai = 'CHINH'" +
                        "				    GROUP BY ekip.id" +
                        "			     ) kq" +
                        "		    ) ekip_pt_chinh ON pt.id = ekip_pt_chinh.id" +

                        "		    LEFT JOIN" +
                        "		    (" +
                        "			    SELECT	id,CASE WHEN length(bacsi_pt) > 0 THEN SUBSTR(bacsi_pt, 0, length(bacsi_pt) - 1) ELSE '' END AS bacsi_pt_phu," +
                        "					    CASE WHEN length(bacsi_gm) > 0 THEN SUBSTR(bacsi_gm, 0, length(bacsi_gm) - 1) ELSE '' END AS bacsi_gm_phu" +
                        "			    FROM" +
                        "			    (" +
                        "				    SELECT	ekip.id,current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 1 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_pt," +
                        "							    current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 2 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_gm" +
                        "				    FROM	current.ekippt ekip" +
                        "						    LEFT JOIN current.dmnhanvien nv ON ekip.manv = nv.manv" +
                        "				    WHERE   " + sum_ekip + " COALESCE(ekip.phauthuat,-1) != -1 AND ekip.loai = 'PHU'" +
                        "				    GROUP BY ekip.id" +
                        "			     ) kq" +
                        "		    ) ekip_pt_phu ON pt.id = ekip_pt_phu.id" +
                        "		    LEFT JOIN" +
                        "		    (" +
                        "			    SELECT	id,CASE WHEN length(bacsi_pt) > 0 THEN SUBSTR(bacsi_pt, 0, length(bacsi_pt) - 1) ELSE '' END AS bacsi_pt_giupviec," +
                        "					    CASE WHEN length(bacsi_gm) > 0 THEN SUBSTR(bacsi_gm, 0, length(bacsi_gm) - 1) ELSE '' END AS bacsi_gm_giupviec" +
                        "			    FROM" +
                        "			    (" +
                        "				    SELECT	ekip.id,current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 1 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_pt," +
                        "							    current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 2 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_gm" +
                        "				    FROM	current.ekippt ekip" +
                        "						    LEFT JOIN current.dmnhanvien nv ON ekip.manv = nv.manv" +
                        "				    WHERE   " + sum_ekip + " COALESCE(ekip.phauthuat,-1) != -1 AND ekip.loai = 'GIUPVIEC'" +
                        "				    GROUP BY ekip.id" +
                        "			     ) kq" +
                        "		    ) ekip_pt_giupviec ON pt.id = ekip_pt_giupviec.id" +
                        "			LEFT JOIN current.chidinhcls ls ON pt.mabn = ls.mabn AND ls.makb = pt.makb AND ls.id = pt.id AND ls.macls = pt.macls AND COALESCE(ls.xoa,0) = 0" +
                        "			LEFT JOIN current.dmdoituong dt3 ON ls.madt = dt3.madt" +
                        "		WHERE " + 
                        "		 " + chitiet_so;

                    // Added only when bcthang is not 2. Each fragment ends in AND, so the fixed
                    // condition appended next completes the WHERE clause.
                    if (bcthang != 2)
                    {
                        query = query +
                        "			 pt.thangkt = ANY(:thangktlist) AND" +
                        "			 pt.namkt = ANY(:namktlist) AND";
                    }
                    // Requiring a non-blank ls.macls keeps only records whose linked, undeleted
                    // order row exists, which turns that LEFT JOIN into a requirement. Rows are
                    // ordered by start time.
                    query = query +
                         "			 COALESCE(ls.macls,'') != '' " + chitiet_ngaybd_kt + chitietdv + 
                        "	ORDER BY pt.ngaygiobd ";
                }
                else
                {
                    // Both sides are cast to date, so whole days count: with ngaykt at 15:00,
                    // orders placed at 23:00 that day are still included.
                    string chitiet_ngaybd_kt = " AND (ls.ngaykcb::date BETWEEN :ngaybd::date AND :ngaykt::date) ";
                    if (bcthang == 0)
                    {
                        chitiet_ngaybd_kt = "";
                    }
                    // Defaults used for other sites: bacsi_chidinh is an empty string and no extra
                    // joins are added.
                    string tmp_bacsi_chidinh = " '' AS bacsi_chidinh ";
                    string tmp_join = "";
                        // Keeps the stored kqcdoant and an empty bacsi_pt. The trailing comma is
                        // needed because the fragment sits in the middle of the select list.
                        string tmp_kqcdoant = " pt.kqcdoant AS kqcdoant,'' AS bacsi_pt, ";
                    // For these two site codes, ls.manv supplies the bacsi_chidinh name.
                    // cauhinh_pttt_bs_phuongnam maps that manv to a manv_phauthuat whose name
                    // fills bacsi_pt. cauhinh_pttt_cls_phuongnam replaces kqcdoant with its
                    // kqcdoan for the macls when that value is non-blank.
                    if (mabvbh.Equals("96148") || mabvbh.Trim().Equals("96152"))
                    {
                        tmp_bacsi_chidinh = " (nv_ls.holot || ' ' || nv_ls.ten) AS bacsi_chidinh ";
                        tmp_join = "           LEFT JOIN current.cauhinh_pttt_bs_phuongnam ch ON ls.manv = ch.manv_chidinh" +
                            "           LEFT JOIN current.dmnhanvien nv_pt ON ch.manv_phauthuat = nv_pt.manv" +
                            "           LEFT JOIN current.dmnhanvien nv_ls ON ls.manv = nv_ls.manv" +
                            "           LEFT JOIN current.cauhinh_pttt_cls_phuongnam ch_cls ON ls.macls = ch_cls.macls";
                        tmp_kqcdoant = "          CASE WHEN COALESCE(ch_cls.kqcdoan,'') != '' THEN COALESCE(ch_cls.kqcdoan,'') ELSE pt.kqcdoant END AS kqcdoant, " +
                        "           CASE WHEN COALESCE(ch.manv_phauthuat,'') = '' THEN '' ELSE (nv_pt.holot || ' ' || nv_pt.ten) END AS bacsi_pt, ";
                    }
                    // Starts from chidinhcls, so an order without a phauthuat row still appears,
                    // with most pt-based columns NULL. The staff subqueries then find nothing,
                    // because they join on pt.id. The type comes from the catalogue's maloaipt,
                    // and soluong from the order row. ngoainoi is 1 for a blank maba, 2 when maba
                    // begins with N and 3 otherwise. khong_bhyt is false only when the order's
                    // category has bhyt 1 or 2 and ls.bhyt is 1.
                    query = " SELECT 	ls.id,ls.mabn,ls.makb,ls.maba,bn.holot || ' ' || bn.ten AS hoten," +
                        "		    CASE" +
                        "			    WHEN COALESCE(bn.gioitinh,0) = 1 AND COALESCE(dk.dvttuoi,0) = 1 THEN dk.tuoi || ''" +
                        "			    WHEN COALESCE(bn.gioitinh,0) = 1 AND COALESCE(dk.dvttuoi,0) = 2 THEN dk.tuoi || ' th'" +
                        "			    WHEN COALESCE(bn.gioitinh,0) = 1 AND COALESCE(dk.dvttuoi,0) = 3 THEN dk.tuoi || ' ng'" +
                        "		    END AS tuoinam," +
                        "		    CASE" +
                        "			    WHEN COALESCE(bn.gioitinh,0) = 0 AND COALESCE(dk.dvttuoi,0) = 1 THEN dk.tuoi || ''" +
                        "			    WHEN COALESCE(bn.gioitinh,0) = 0 AND COALESCE(dk.dvttuoi,0) = 2 THEN dk.tuoi || ' th'" +
                        "			    WHEN COALESCE(bn.gioitinh,0) = 0 AND COALESCE(dk.dvttuoi,0) = 3 THEN dk.tuoi || ' ng'" +
                        "		    END AS tuoinu,bn.diachi," +
                        "		    CASE WHEN COALESCE(pt.maba,'') != '' THEN" +
                        "			    CASE WHEN dt2.bhyt IN (1,2) THEN nt.mathe || '-' || nt.mabvdk END" +
                        "		    ELSE" +
                        "			    CASE WHEN dt1.bhyt IN (1,2) THEN dk.mathe || '-' || dk.mabvdk END" +
                        "		    END AS mathe," +
                        "		    CASE WHEN COALESCE(nt.maba,'') != '' THEN nt.madt ELSE dk.madt END AS madt, " + tmp_kqcdoant +
                        "            pt.kqcdoans, cls.tencls AS phuongphap_pt, vc.diengiai AS phuongphap_vc,ls.soluong,pt.maloai," +
                        "		    COALESCE(pt.ghichu,'') AS ghichu," +
                        "		    pt.ngaygiobd,loaipt.tenloai," +
                        "		    CASE" +
                        "			    WHEN COALESCE(pt.maba, '') = '' THEN 1" +
                        "			    WHEN SUBSTRING(COALESCE(pt.maba, ''), 1, 1) = 'N' THEN 2" +
                        "			    ELSE 3" +
                        "		    END AS ngoainoi," +
                        "		    ekip_pt_chinh.bacsi_pt_chinh,ekip_pt_chinh.bacsi_gm_chinh," +
                        "		    ekip_pt_phu.bacsi_pt_phu,ekip_pt_phu.bacsi_gm_phu," +
                        "		    ekip_pt_giupviec.bacsi_pt_giupviec,ekip_pt_giupviec.bacsi_gm_giupviec," +
                        "		    CASE WHEN dt3.bhyt IN (1,2) AND COALESCE(ls.bhyt,0) = 1 THEN false ELSE true END AS khong_bhyt," +
                        "           ekip_pt.bacsi_gm,ls.madv,dv.tendv, " + tmp_bacsi_chidinh +
                        "	FROM   current.chidinhcls ls" +
                        "		    LEFT JOIN current.phauthuat pt ON ls.mabn = pt.mabn AND ls.makb = pt.makb AND ls.id = pt.id" +
                        "		    LEFT JOIN current.dmbenhnhan bn ON ls.mabn = bn.mabn" +
                        "		    LEFT JOIN current.dmcls cls ON ls.macls = cls.macls" +
                        "		    LEFT JOIN current.dmppvc vc ON pt.mappvc = vc.mappvc" +
                        "		    LEFT JOIN current.dmloaipt loaipt ON COALESCE(cls.maloaipt,'') = loaipt.maloai" +
                        "		    LEFT JOIN current.psdangky dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0" +
                        "		    LEFT JOIN current.dmdoituong dt1 ON dk.madt = dt1.madt" +
                        "		    LEFT JOIN current.bnnoitru nt ON pt.mabn = nt.mabn AND pt.makb = nt.makb AND pt.maba = nt.maba AND nt.xoa = 0" +
                        "		    LEFT JOIN current.dmdoituong dt2 ON nt.madt = dt2.madt " + tmp_join +
                        "           LEFT JOIN current.dmdonvi dv ON ls.madv = dv.madv" +
                        "		    LEFT JOIN current.dmdoituong dt3 ON ls.madt = dt3.madt" +
                        "		    LEFT JOIN" +
                        "		    (" +
                        "			    SELECT	id,CASE WHEN length(bacsi_pt) > 0 THEN SUBSTR(bacsi_pt, 0, length(bacsi_pt) - 1) ELSE '' END AS bacsi_pt," +
                        "					    CASE WHEN length(bacsi_gm) > 0 THEN SUBSTR(bacsi_gm, 0, length(bacsi_gm) - 1) ELSE '' END AS bacsi_gm" +
                        "			    FROM" +
                        "			    (" +
                        "				    SELECT	ekip.id,current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 1 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_pt," +
                        "							    current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 2 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_gm" +
                        "				    FROM	current.ekippt ekip" +
                        "						    LEFT JOIN current.dmnhanvien nv ON ekip.manv = nv.manv" +
                        "				    WHERE   " + sum_ekip + " COALESCE(ekip.phauthuat,-1) != -1" +
                        "				    GROUP BY ekip.id" +
                        "			     ) kq" +
                        "		    ) ekip_pt ON pt.id = ekip_pt.id" +
                        "		    LEFT JOIN" +
                        "		    (" +
                        "			    SELECT	id,CASE WHEN length(bacsi_pt) > 0 THEN SUBSTR(bacsi_pt, 0, length(bacsi_pt) - 1) ELSE '' END AS bacsi_pt_chinh," +
                        "					    CASE WHEN length(bacsi_gm) > 0 THEN SUBSTR(bacsi_gm, 0, length(bacsi_gm) - 1) ELSE '' END AS bacsi_gm_chinh" +
                        "			    FROM" +
                        "			    (" +
                        "				    SELECT	ekip.id,current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 1 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_pt," +
                        "							    current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 2 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_gm" +
                        "				    FROM	current.ekippt ekip" +
                        "						    LEFT JOIN current.dmnhanvien nv ON ekip.manv = nv.manv" +
                        "				    WHERE   " + sum_ekip + " COALESCE(ekip.phauthuat,-1) != -1 AND ekip.loai = 'CHINH'" +
                        "				    GROUP BY ekip.id" +
                        "			     ) kq" +
                        "		    ) ekip_pt_chinh ON pt.id = ekip_pt_chinh.id" +
                        "		    LEFT JOIN" +
                        "		    (" +
                        "			    SELECT	id,CASE WHEN length(bacsi_pt) > 0 THEN SUBSTR(bacsi_pt, 0, length(bacsi_pt) - 1) ELSE '' END AS bacsi_pt_phu," +
                        "					    CASE WHEN length(bacsi_gm) > 0 THEN SUBSTR(bacsi_gm, 0, length(bacsi_gm) - 1) ELSE '' END AS bacsi_gm_phu" +
                        "			    FROM" +
                        "			    (" +
                        "				    SELECT	ekip.id,current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 1 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_pt," +
                        "							    current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 2 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_gm" +
                        "				    FROM	current.ekippt ekip" +
                        "						    LEFT JOIN current.dmnhanvien nv ON ekip.manv = nv.manv" +
                        "				    WHERE   " + sum_ekip + " COALESCE(ekip.phauthuat,-1) != -1 AND ekip.loai = 'PHU'" +
                        "				    GROUP BY ekip.id" +
                        "			     ) kq" +
                        "		    ) ekip_pt_phu ON pt.id = ekip_pt_phu.id" +
                        "		    LEFT JOIN" +
                        "		    (" +
                        "			    SELECT	id,CASE WHEN length(bacsi_pt) > 0 THEN SUBSTR(bacsi_pt, 0, length(bacsi_pt) - 1) ELSE '' END AS bacsi_pt_giupviec," +
                        "					    CASE WHEN length(bacsi_gm) > 0 THEN SUBSTR(bacsi_gm, 0, length(bacsi_gm) - 1) ELSE '' END AS bacsi_gm_giupviec" +
                        "			    FROM" +
                        "			    (" +
                        "				    SELECT	ekip.id,current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 1 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_pt," +
                        "							    current.sumtext(CASE WHEN COALESCE(ekip.phauthuat,0) = 2 THEN nv.holot || ' ' || nv.ten || '; ' ELSE '' END) AS bacsi_gm" +
                        "				    FROM	current.ekippt ekip" +
                        "						    LEFT JOIN current.dmnhanvien nv ON ekip.manv = nv.manv" +
                        "				    WHERE   " + sum_ekip + " COALESCE(ekip.phauthuat,-1) != -1 AND ekip.loai = 'GIUPVIEC'" +
                        "				    GROUP BY ekip.id" +
                        "			     ) kq" +
                        "		    ) ekip_pt_giupviec ON pt.id = ekip_pt_giupviec.id" +
                        "	WHERE     cls.kho = :loaiso AND";

                    // Same period filter as the first shape, but applied to the order row's
                    // thangkt and namkt.
                    if (bcthang != 2)
                    {
                        query = query +
                        "           ls.thangkt = ANY(:thangktlist) AND" +
                        "           ls.namkt = ANY(:namktlist) AND";
                    }
                    // Order rows with a non-zero xoa are excluded. Rows are ordered by the
                    // record's start time and then the order time, and ascending order in
                    // PostgreSQL puts NULL start times last.
                    query = query + "            COALESCE(ls.xoa,0) = 0 " + chitiet_ngaybd_kt + chitietdv_ls + "	ORDER BY pt.ngaygiobd,ls.ngaykcb ";
                }

                // Binds only the parameters the built SQL can reference: ngaybd and ngaykt only
                // when bcthang is not 0, and madv only when it is non-blank. The month and year
                // arrays and loaiso are always bound, even when bcthang = 2 leaves the lists out
                // of the SQL. A null pLoaiSo is sent as an empty string.
                if (bcthang != 0)
                {
                    if (madv.Trim().Equals(""))
                    {
                        var pars = new object[,]
                        {
                            {"ngaybd",pNgayBD},
                            {"ngaykt",pNgayKT},
                            {"thangktlist",thangktList},
                            {"namktlist",namktList},
                            {"loaiso",pLoaiSo ?? ""}
                        };
                        dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, CreateParameters.ParamArray(pars));
                    }
                    else
                    {
                        var pars = new object[,]
                        {
                            {"ngaybd",pNgayBD},
                            {"ngaykt",pNgayKT},
                            {"madv",madv},
                            {"thangktlist",thangktList},
                            {"namktlist",namktList},
                            {"loaiso",pLoaiSo ?? ""}
                        };
                        dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, CreateParameters.ParamArray(pars));
                    }
                }
                else
                {
                    if (madv.Trim().Equals(""))
                    {
                        var pars = new object[,]
                        {
                             {"thangktlist",thangktList},
                             {"namktlist",namktList},
                             {"loaiso",pLoaiSo ?? ""}
                        };
                        dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, CreateParameters.ParamArray(pars));
                    }
                    else
                    {
                        var pars = new object[,]
                        {
                             {"madv",madv},
                             {"thangktlist",thangktList},
                             {"namktlist",namktList},
                             {"loaiso",pLoaiSo ?? ""}
                        };
                        dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, CreateParameters.ParamArray(pars));
                    }
                }
                
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }
        /// <summary>
        /// Turns text such as "('01', '02')" into {"01", "02"}: it trims the outer parentheses and
        /// spaces, splits on commas, and strips spaces and single quotes from each item. Null or
        /// empty input yields a one-element array holding "", which matches only an empty thangkt
        /// or namkt.
        /// </summary>
        private static string[] ParseInList(string list)
        {
            string inner = (list ?? "").Trim().TrimStart('(').TrimEnd(')');
            return Array.ConvertAll(inner.Split(','), s => s.Trim().Trim('\'').Trim());
        }

        /// <summary>
        /// Lists records on which staff member manv already appears and whose time span overlaps
        /// the range from ngaybd to ngaykt. With update true, the record with id is excluded, so an
        /// edited record does not overlap itself. Only records are returned whose catalogue entry
        /// lacks trungekkip_thuchien = 1, whose order row has bhyt = 1 and whose category has bhyt
        /// 1 or 2. Results are sorted by end time, then start time, newest first.
        /// </summary>
        public DataTable GetThoiGianEkipPT(string manv, string id, bool update, DateTime ngaybd, DateTime ngaykt)
        {
            dt = new DataTable();
            string query = "";
            string ek_update = "";
            if (update)
            {
                // Added only for updates. The id parameter is bound in that case and left out
                // otherwise.
                ek_update = " ekip.id != :id AND ";
            }
            try
            {
                // Two spans overlap when each starts no later than the other ends. An existing
                // 08:00 to 10:00 record matches a request for 09:30 to 11:00 (08:00 <= 11:00 and
                // 10:00 >= 09:30), and also one for 10:00 to 11:00, since touching ends count. The
                // conditions on pt, ls and dt columns drop rows whose LEFT JOINs found nothing.
                query = " SELECT " +
                    "	pt.*,cls.tencls,bn.holot || ' ' || bn.ten AS hoten" +
                    " FROM" +
                    "	current.ekippt ekip" +
                    "   LEFT JOIN current.phauthuat pt ON ekip.id = pt.id" +
                    "   LEFT JOIN current.dmcls cls ON pt.macls = cls.macls" +
                    "   LEFT JOIN current.dmbenhnhan bn ON pt.mabn = bn.mabn" +
                    "   LEFT JOIN current.chidinhcls ls ON pt.mabn = ls.mabn AND pt.makb = ls.makb AND pt.id = ls.id AND pt.macls = ls.macls AND COALESCE(ls.xoa,0) = 0" +
                    "   LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt" +
                    " WHERE " +
                    "   ekip.manv = :manv AND " + ek_update +
                    "	pt.ngaygiobd <= :ngaykt AND " +
                    "	pt.ngaygiokt >= :ngaybd AND " +
                    "	COALESCE(cls.trungekkip_thuchien,0) != 1 AND " +
                    "	COALESCE(ls.bhyt,0) = 1 AND " +
                    "	dt.bhyt IN (1, 2) " +
                    " ORDER BY (pt.ngaygiokt, pt.ngaygiobd) DESC ";
                if (update)
                {
                    var pars = new object[,]
                    {
                        {"id",id},
                        {"manv",manv},
                        {"ngaybd",ngaybd},
                        {"ngaykt",ngaykt}
                    };
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, CreateParameters.ParamArray(pars));
                }
                else
                {
                    var pars = new object[,]
                    {
                        {"manv",manv},
                        {"ngaybd",ngaybd},
                        {"ngaykt",ngaykt}
                    };
                    dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, CreateParameters.ParamArray(pars));
                }
                
            }
            catch (NpgsqlException ex) { throw ex; }
            return dt;
        }
    }
}
