/*
 * Reads and writes the results kept in current.pskhamha through Npgsql, together with the
 * indication, description, image, film-stock and team rows that share the mabn/makb/macls/ngaykcb
 * key. Query methods build SQL text, pass name/value arrays through CreateParameters.ParamArray
 * and return DataTables from NpgsqlHelper. Write methods open a serializable transaction on the
 * shared connection, keep it in the trans field and pass it to helper adapters, so their database
 * steps commit or roll back together. The two large Insert and Update overloads first run the
 * timing check, then build the description text, write the result, mark the indication done and
 * book stock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;
using System.IO;
using LibraryApp.CommonFunctions;
using LibraryApp;
using LibraryApp.Forms;
using LORDELIX.DALCLS.Entity;
using System.Collections;
namespace LORDELIX.DALCLS.DataAdapter {
    /// <summary>
    /// Represents the Npgsql implementation of the
    /// PsKhamHA adapter.
    /// </summary>
    public class PsKhamHAAdapter : IAdapter {
        /// <summary>
        /// Holds the transaction of the write method that is running. Each write method replaces it
        /// with a fresh BeginTransaction on conn and ends it with Commit or Rollback, and most of
        /// them also dispose it in a finally block. Helpers that take an NpgsqlTransaction
        /// parameter named trans hide this field, so inside them the name refers to the caller's
        /// transaction, not to whatever the field last held.
        /// </summary>
        private NpgsqlTransaction trans;
        /// <summary>
        /// Set once in the constructor from LibraryApp.ClsConnection.conn. Read-only queries pass
        /// it straight to NpgsqlHelper, and write methods call BeginTransaction on it, which Npgsql
        /// allows only on an open connection. The object is captured at construction, so replacing
        /// ClsConnection.conn later does not redirect an adapter that already exists.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Scratch table reused by most query methods. Each one assigns a new DataTable before
        /// running its query and returns the field's current value, so a table handed to a caller
        /// earlier is not changed by later calls; only the field is pointed elsewhere.
        /// GetDanhSachSuDungThuocVTYT declares its own local table and leaves this field alone.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Entity being saved. Insert and Update cast their IEntity argument into this field, then
        /// change its accounting month and year, Hinhmau, Taikhoan and Mota_text before calling
        /// SetParameter. The values bound to the statements are therefore the adjusted ones, not
        /// the ones the caller first set.
        /// </summary>
        private PsKhamHA pskhamha;
        /// <summary>
        /// Indication adapter built in the constructor with mabvbh. It answers the two insured
        /// checks used by both timing checks and supplies maba for the log text written when a
        /// result is cancelled. Each of these calls receives the caller's transaction.
        /// </summary>
        private ChiDinhCLSAdapter objChiDinhCLSAdapter;
        /// <summary>
        /// Writes the image-table row that goes with a result. The large Insert calls Exists first
        /// and adds a row only when none is found. The large Update calls Insert directly with the
        /// current period and machine name.
        /// </summary>
        private PsHinhAnhAdapter objPsHinhAnhAdapter = new PsHinhAnhAdapter();
        /// <summary>
        /// Books film stock for a result. InsertXQ runs when a result is first saved with a film
        /// code and a positive quantity. UpdateXQ runs when an edited result may change film or
        /// quantity. Both run inside the save transaction.
        /// </summary>
        private PsHDXNCLSAdapter objPsHDXNCLSAdapter = new PsHDXNCLSAdapter();
        /// <summary>
        /// Writes the log entry for a cancelled result. HuyKetQua passes its own transaction, so
        /// the entry is stored only if the deletions commit.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        /// <summary>
        /// Turns the hand-over account into a staff code with GetMaNV and that code into a
        /// certificate code with GetMaCCHN. In both large save paths the second value is written to
        /// nguoi_thuc_hien on the indication.
        /// </summary>
        private DmNhanVienAdapter objNhanVienAdapter = new DmNhanVienAdapter();
        /// <summary>
        /// Used only by HuyKetQua, and only when parameter ha.phuchoiphim is 1, to reverse the film
        /// entry booked for the cancelled result.
        /// </summary>
        private ChungTuAdapter objChungTuAdapter = new ChungTuAdapter();
        /// <summary>
        /// Starts empty and is replaced by the constructor argument. GetPhimCLS calls Trim on it,
        /// so a null argument makes that method throw NullReferenceException when loai is CT or
        /// MRI.
        /// </summary>
        private string mabvbh = "";
        /// <summary>
        /// Writes description rows. The large Insert calls its Insert with the recomputed period,
        /// and only when no description row exists yet for the key. The large Update calls its
        /// Update with the previous pathology code.
        /// </summary>
        private PsMotaBenhlyAdapter adMoTa = new PsMotaBenhlyAdapter();

        /// <summary>
        /// The connection is the shared application connection. Every method opens its transactions
        /// on it, so only one transaction from this adapter can be in flight at a time.
        /// </summary>
        public PsKhamHAAdapter(string mabvbh) {
            // The connection object is shared with the rest of the application, and Npgsql allows
            // one open transaction per connection. If other code leaves a transaction open on it,
            // the BeginTransaction calls in this class fail until that transaction ends.
            this.conn = LibraryApp.ClsConnection.conn;
            // The mabvbh value is passed on to the indication adapter and kept for the per-site
            // branches below, such as the film filter in GetPhimCLS.
            this.objChiDinhCLSAdapter = new ChiDinhCLSAdapter(mabvbh);
            // Stored after the indication adapter is built. Insert later passes this value to new
            // DmCLSAdapter, EkipAdapter and PhauThuatAdapter instances, so the helpers created
            // during a save see the same mabvbh as the indication adapter.
            this.mabvbh = mabvbh;
        }

        /// <summary>
        /// Danh sách Bệnh nhân trả kết quả siêu âm ở Khoa CLS
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetDanhSachTraKetQuaSieuAm(DateTime ngaylv) {
            dt = new DataTable();
            try {
                // The qrcode column joins the key parts as mabn_makb_macls_yyyyMMdd_HHmmss,
                // matching the keys used elsewhere in this class.
                string sql = @" SELECT 	ha.mabn || '_' || ha.makb || '_' || ha.macls || '_' || to_char(ha.ngaykcb,'YYYYMMDD') || '_' || to_char(ha.ngaykcb,'HH24MISS') AS qrcode,
                                        ha.mabn,ha.makb,ha.macls,ha.ngaykcb,ha.ngaycd,dk.ngaydk,
                                        bn.holot || ' ' || bn.ten AS hoten,cls.tencls,
                                        ha.ngaytraketqua,
                                        CASE WHEN to_char(ha.thoigiannhanphieu,'YYYY') IS NULL THEN NULL ELSE ha.thoigiannhanphieu END AS thoigiannhanphieu,
                                        nv_bacsi.holot || ' ' || nv_bacsi.ten AS bacsidocketqua,
                                        CASE WHEN COALESCE(ha.taikhoan_traketqua, '') != '' THEN 1 ELSE 0 END AS datraketqua,
                                        CASE WHEN COALESCE(ha.taikhoan_traketqua, '') != '' THEN tk_trakq.holot || ' ' || tk_trakq.ten ELSE '' END AS nhanvientraketqua
                               FROM     current.pskhamha ha
                                        LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                                        LEFT JOIN current.dmbenhnhan bn ON ha.mabn = bn.mabn
                                        LEFT JOIN current.dmnhanvien nv_bacsi ON ha.manv = nv_bacsi.manv
                                        LEFT JOIN current.dmnhanvien tk_trakq ON ha.taikhoan_traketqua = tk_trakq.taikhoan
                                        LEFT JOIN current.psdangky dk ON ha.mabn = dk.mabn AND ha.makb = dk.makb AND COALESCE(dk.xoa,0) = 0
                               WHERE    COALESCE(cls.maloai, '') = 'SA' AND
                                        COALESCE(ha.maba, '') = '' AND
                                        ha.ngaykcb::date = :ngaylv::date
                               ORDER BY ha.ngaycd ";

                // Only rows whose exam type code is SA and whose maba is empty or null are listed.
                // ngaykcb and ngaylv are both cast to date, so the time part of ngaylv is ignored:
                // 08:30 or 17:00 on the same day select the same rows.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                    new NpgsqlParameter("ngaylv", ngaylv));
            }
            catch (NpgsqlException ex) {
                // Only NpgsqlException is caught, and it is thrown again at once. Any other
                // exception type from the helper passes through untouched. The same pattern
                // repeats in the other query methods.
                throw ex;
            }

            // Rows come back ordered by ngaycd. When taikhoan_traketqua is non-empty, datraketqua
            // is 1 and nhanvientraketqua carries the staff name; otherwise datraketqua is 0 and
            // the name is empty. thoigiannhanphieu is returned as null only when to_char gives no
            // year, which happens only when the column itself is null.
            return dt;
        }

        /// <summary>
        /// Lịch sử trả kết quả Sa
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="ngaycd"></param>
        /// <returns></returns>
        public DataTable GetLichSu(string mabn, DateTime ngaycd) {
            dt = new DataTable();
            try {
                // Returns every result of the patient whose ngaycd falls on the given calendar
                // day, of any exam type. The indication join needs an undeleted row with the exact
                // key, so giolaymau is null when no such indication exists, and the result row
                // still appears.
                string sql = @" SELECT	ha.mabn,ha.makb,
                                        ha.macls,cls.tencls,
                                        ha.ngaykcb,ha.ngaycd,ls.giolaymau,
                                        ha.manv,nv.holot || ' ' || nv.ten AS nguoidoc,
                                        nv_th.manv AS manv_thuchien,nv_th.holot || ' ' || nv_th.ten AS nguoithuchien
                                FROM 	current.pskhamha ha
                                        LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.macls = ls.macls AND ha.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0
                                        LEFT JOIN current.dmnhanvien nv ON ha.manv = nv.manv
                                        LEFT JOIN current.dmnhanvien nv_th ON COALESCE(ha.taikhoan_traketqua,'') = nv_th.taikhoan
                                        LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                               WHERE    ha.mabn = :mabn AND
                                        ha.ngaycd::date = :ngaycd::date ";

                // The array is a list of name/value pairs. The names match the :mabn and :ngaycd
                // placeholders, and CreateParameters.ParamArray converts the array for
                // NpgsqlHelper. Every parameterised query in this class uses the same two-column
                // shape.
                object[,] paramArray = new object[,] { { "mabn", mabn },
                                                       { "ngaycd", ngaycd } };
                // nguoidoc comes from ha.manv, while nguoithuchien comes from the staff row whose
                // taikhoan equals taikhoan_traketqua. The two names are taken from different
                // fields and can differ for the same result. An empty hand-over account matches no
                // staff row unless some staff row has an empty taikhoan.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                   CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Kiểm tra đã tiếp nhận kết quả sa chưa
        /// Đã tiếp nhận thì không cho nhận nữa
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public DataTable CheckDaNhanKetQuaSieuAm(string mabn, string makb, string macls, DateTime ngaykcb) {
            dt = new DataTable();

            try {
                // Returns a row only when a hand-over account is already set. An empty table means
                // the result has not been handed over.
                string sql = @" SELECT	ha.taikhoan_traketqua,nv.holot || ' ' || nv.ten AS nguoitraketqua,to_char(ha.ngaytraketqua,'HH24:MI:SS DD/MM/YYYY') AS ngaytra
                                FROM 	current.pskhamha ha
                                        LEFT JOIN current.dmnhanvien nv ON ha.taikhoan_traketqua = nv.taikhoan
                                WHERE   COALESCE(ha.taikhoan_traketqua, '') != '' AND
                                        ha.mabn = :mabn AND
                                        ha.makb = :makb AND
                                        ha.macls = :macls AND
                                        ha.ngaykcb = :ngaykcb ";

                // ngaykcb is compared exactly, time included, so the caller must pass the stored
                // timestamp of the indication, not a date at midnight. A result that exists
                // without a hand-over account gives an empty table, the same as a key with no
                // result.
                object[,] paramArray = new object[,] { { "mabn", mabn },
                                                       { "makb", makb },
                                                       { "macls", macls },
                                                       { "ngaykcb", ngaykcb } };
                // ngaytra is already formatted as HH24:MI:SS DD/MM/YYYY for display. The raw
                // ngaytraketqua timestamp is not returned, so callers get only the text form.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                   CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Cập nhật xác nhận trả kết quả sa
        /// Khi đã lấy kết quả thì sẽ ko cho sửa nữa (kiểm tra hàm này)
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        public DateTime UpdateXacNhanTraKetQuaSieuAm(string mabn, string makb, string macls, DateTime ngaykcb, string taikhoan) {
            // No check is made for an existing hand-over account. CheckDaNhanKetQuaSieuAm is the
            // place that tells whether one was recorded.
            string sql = @" UPDATE   current.pskhamha SET taikhoan_traketqua = :taikhoan, ngaytraketqua = :ngaytraketqua
                            WHERE    mabn = :mabn AND
                                     makb = :makb AND
                                     macls = :macls AND
                                     ngaykcb = :ngaykcb ";

            // Serializable isolation lets the server timestamp and the update form one snapshot.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            // pngay starts as DateTime's default value and is replaced only after the server clock
            // is read. If that read throws, control leaves through the catch before the return, so
            // the default value is never handed back.
            DateTime pngay = new DateTime();
            
            try {
                // The hand-over time comes from the database clock (LOCALTIMESTAMP) rather than
                // the client, and that same value is returned to the caller.
                pngay = DateTime.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, "SELECT LOCALTIMESTAMP")?.ToString() ?? "");

                // The server time reaches this array after ToString and DateTime.Parse, which drop
                // fractional seconds, so ngaytraketqua is stored to the whole second. If no row
                // has the four-part key, the update changes nothing and raises no error, and the
                // time is still returned.
                object[,] paramArray = new object[,] { { "mabn", mabn },
                                                       { "makb", makb },
                                                       { "macls", macls },
                                                       { "ngaykcb", ngaykcb },
                                                       { "taikhoan", taikhoan },
                                                       { "ngaytraketqua", pngay } };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                   CreateParameters.ParamArray(paramArray));

                // Commit follows the update directly. On NpgsqlException the rollback undoes the
                // update, so the account and the time are stored together or not at all.
                trans.Commit();
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }

            // The returned value is the one written to ngaytraketqua, so the caller can show it
            // without reading the row again.
            return pngay;
        }

        /// <summary>
        /// Phương thức lấy danh sách thống kê thời gian thực hiện siêu âm
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <returns></returns>
        public DataTable GetDanhSachThongKeThoiGianSieuAm(DateTime tungay, DateTime denngay) {
            dt = new DataTable();
            // For each SA result in the range, clskhac is the largest ngaycd minus ngaykcb, cast
            // to TIME, among the same visit's other results whose exam stock is HA or CN and whose
            // type is not SA. tongthoigian is ngaytraketqua minus thoigiannhanphieu when both are
            // set, and cotong is 1 exactly in that case. Example: a slip received at 08:10 and a
            // result handed over at 08:40 give tongthoigian 00:30:00 and cotong 1.
            string sql = @" SELECT 	ha.mabn,ha.makb,
                                    bn.holot || ' ' || bn.ten AS hoten,
                                    ha.macls,cls.tencls,
                                    dk.ngaydk,ha.ngaykcb,
                                    CASE WHEN to_char(ha.thoigiannhanphieu,'YYYY') IS NULL THEN NULL ELSE ha.thoigiannhanphieu END AS thoigiannhanphieu,
                                    ha.ngaycd,ha.ngaytraketqua,
                                    khac.clskhac,
                                    CASE WHEN to_char(ha.thoigiannhanphieu,'YYYY') IS NOT NULL AND ha.ngaytraketqua IS NOT NULL THEN(ha.ngaytraketqua - ha.thoigiannhanphieu)::TIME ELSE NULL END AS tongthoigian,
                                    CASE WHEN to_char(ha.thoigiannhanphieu,'YYYY') IS NOT NULL AND ha.ngaytraketqua IS NOT NULL THEN 1 ELSE 0 END AS cotong
                            FROM     current.pskhamha ha
                                     LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                                     LEFT JOIN current.dmbenhnhan bn ON ha.mabn = bn.mabn
                                     LEFT JOIN current.psdangky dk ON ha.mabn = dk.mabn AND ha.makb = dk.makb AND COALESCE(dk.xoa, 0) = 0
                                     LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.macls = ls.macls AND ha.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa, 0) = 0
                                     LEFT JOIN 
                                     (
                                         SELECT mabn, makb, MAX(clskhac)AS clskhac
                                         FROM 
                                           (
                                             SELECT  ha.mabn, ha.makb, ha.ngaykcb, ha.ngaycd,
                                                     (ha.ngaycd - ha.ngaykcb)::TIME AS clskhac
                                             FROM    current.pskhamha ha
                                                     LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                                                     LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.macls = ls.macls AND ha.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa, 0) = 0
                                             WHERE   COALESCE(cls.maloai, '') != 'SA' AND
                                                     COALESCE(cls.kho, '') IN('HA', 'CN') AND
                                                     COALESCE(ls.noitru, 0) = 0 AND
                                                     SUBSTRING(ls.maba, 1, 1) != 'N' AND
                                                     ha.ngaykcb::date BETWEEN :tungay::date AND :denngay::date
                                         ) kq
                                         GROUP BY mabn, makb
                                     ) khac ON ha.mabn = khac.mabn AND ha.makb = khac.makb
                            WHERE    COALESCE(cls.maloai, '') = 'SA' AND
                                     COALESCE(ls.noitru, 0) = 0 AND
                                     SUBSTRING(ls.maba, 1, 1) != 'N' AND
                                     ha.ngaykcb::date BETWEEN :tungay::date AND :denngay::date
                            ORDER BY ha.ngaykcb ";

            try {
                // Both bounds are compared as dates on ha.ngaykcb, so every time on denngay is
                // included. The SUBSTRING test on ls.maba is not true when maba is null, so
                // results with no matching indication, or with a null maba, do not appear.
                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));

            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Reset lại thángkt theo ngày trả kết quả
        /// </summary>
        public void ResetThangKT() {
            // thangkt is rebuilt from ngaycd in the result, image and description tables. All
            // three updates run in one transaction so the tables stay consistent.
            string sqlKQ = @" UPDATE current.pskhamha SET thangkt = to_char(ngaycd,'MM') WHERE thangkt != to_char(ngaycd,'MM') ";
            // Each statement changes only rows whose thangkt differs from the month of ngaycd. A
            // row whose thangkt is null is left alone, because a != comparison with null is not
            // true. Example: a ngaycd in month 03 stored with thangkt '02' becomes '03'.
            string sqlHA = @" UPDATE current.pshinhanh SET thangkt = to_char(ngaycd,'MM') WHERE thangkt != to_char(ngaycd,'MM') ";
            // Description rows take the month from their parent result row, matched on the full
            // key including mabl.
            string sqlMT = @" UPDATE current.psmotabenhly mt SET thangkt = to_char(ha.ngaycd,'MM')
                              FROM current.pskhamha ha
                              WHERE ha.mabn = mt.mabn AND
                                    ha.makb = mt.makb AND
                                    ha.macls = mt.macls AND
                                    ha.mabl = mt.mabl AND
                                    ha.ngaykcb = mt.ngaykcb AND
                                    mt.thangkt != to_char(ha.ngaycd, 'MM') ";

            // The three statements run in order on one serializable transaction: results first,
            // then images, then descriptions. A database error in any of them rolls back all
            // three, so no table is left with a partly reset month.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            try {
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlKQ);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlHA);
                // The description statement reads ha.ngaycd after the first statement has run.
                // That statement changes only thangkt, so the month copied here is the same either
                // way.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlMT);

                trans.Commit();
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Lấy Rtf In Vietba
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataRTF() {
            dt = new DataTable();
            try {
                // Selects rows whose plaintext column still holds RTF markup at that position,
                // plus rows with a conclusion but no plaintext yet. These are the inputs for
                // UpdateRTF.
                string sql = @" SELECT mabn,makb,macls,ngaykcb,ketluan,ketluan_plaintext,0 AS stt
                                FROM " + ClsTableName.PsKhamHA + @" 
                                WHERE SUBSTRING(ketluan_plaintext,3,3) = 'rtf'
                                UNION ALL
                                SELECT mabn,makb,macls,ngaykcb,ketluan,ketluan_plaintext,0 AS stt
                                FROM " + ClsTableName.PsKhamHA + @" 
                                WHERE  	COALESCE(ketluan_plaintext,'') = '' AND
                                        COALESCE(ketluan,'') != '' ";

                // The two branches cannot return the same row. The first needs ketluan_plaintext
                // with 'rtf' at characters 3 to 5, and the second needs it empty. Example: a
                // plaintext value starting '{\rtf1' has 'rtf' at those positions, and an empty one
                // has nothing there.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Lists results whose ngaycd lies in the day range and whose mota_text is still empty or
        /// null, as candidates for UpdateMota_Text. chon is a constant true, so every row starts
        /// selected, and the text columns are COALESCEd to empty strings for display.
        /// </summary>
        public DataTable GetMotaText(DateTime tungay, DateTime denngay) {
            dt = new DataTable();
            string sql = @" SELECT	ha.mabn,ha.makb,ha.macls,
                                            (bn.holot || ' ' || bn.ten) AS hoten,
                                            COALESCE(ha.mota_text, '') AS mota_text,
                                            COALESCE(ha.ketluan_plaintext, '') AS ketluan_plaintext,
                                            ha.ngaykcb,ha.ngaycd,true AS chon,
                                            cls.tencls,loai.tenloai,cls.maloai,
                                            (nv.holot || ' ' || nv.ten) AS bacsithuchien,ha.ghichu
                                    FROM     current.pskhamha ha
                                            LEFT JOIN current.dmbenhnhan bn ON ha.mabn = bn.mabn
                                            LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                                            LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai
                                            LEFT JOIN current.dmnhanvien nv ON ha.manv = nv.manv
                                    WHERE    (ha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) AND
                                            COALESCE(ha.mota_text, '') = ''
                                    ORDER BY ha.ngaycd ";

            try {
                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay } };
                // Both bounds compare as dates, and rows come back in ngaycd order. Every join is
                // a left join, so results with no patient, exam or staff row still appear, with
                // null names.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));

            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Cập nhật Mota_text cho PsKhamHA(dùng cho những dl cũ)
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <param name="mota_text"></param>
        public void UpdateMota_Text(string mabn, string makb, string macls, DateTime ngaykcb, string mota_text) {
            try {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Only mota_text is written. All four key columns are matched, ngaykcb exactly, so
                // an unmatched key changes nothing and raises no error.
                string sql = @" UPDATE   current.pskhamha SET mota_text = :mota_text
                                WHERE    mabn = :mabn AND
                                         makb = :makb AND
                                         macls = :macls AND
                                         ngaykcb = :ngaykcb ";

                object[,] paramArray = new object[,] { { "mabn", mabn },
                                                       { "makb", makb },
                                                       { "macls", macls },
                                                       { "ngaykcb", ngaykcb },
                                                       { "mota_text", mota_text } };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                   CreateParameters.ParamArray(paramArray));

                // Commit runs only after the update returns. On NpgsqlException the rollback
                // discards it, and the finally block disposes the transaction on either path.
                trans.Commit();
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Phương thức chuyển đổi plaintext từ RTF, Luôn gọi trước khi Update
        /// </summary>
        public void UpdateRTF(DataTable dtRTF) {
            // The per-row statement is rebuilt on every pass because ngaykcb is placed into its
            // text as a formatted literal instead of being bound.
            string sql = "";
            // Conclusions that are not RTF are copied verbatim into the empty plaintext column
            // before the per-row updates.
            string sqlUpdate = @" UPDATE " + ClsTableName.PsKhamHA + @" SET ketluan_plaintext = ketluan
                                  WHERE SUBSTRING(ketluan,3,3) != 'rtf' AND
                                        COALESCE(ketluan_plaintext,'') = '' ";

            try {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The blanket copy runs in the same transaction as the per-row updates, so a
                // rollback undoes both. A null ketluan makes the SUBSTRING test not true, so rows
                // without a conclusion keep an empty plaintext.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlUpdate);

                // dtRTF is expected to hold the columns GetDataRTF returns, with ketluan_plaintext
                // already replaced by converted text. Each row writes that value back under its
                // own key. An empty table leaves only the blanket copy to run.
                foreach (DataRow dr in dtRTF.Rows) {
                    string mabn = dr["mabn"]?.ToString() ?? "";
                    string makb = dr["makb"]?.ToString() ?? "";
                    string macls = dr["macls"]?.ToString() ?? "";
                    string ketluan_plaintext = dr["ketluan_plaintext"]?.ToString() ?? "";
                    // DateTime.Parse reads the cell's text form in the current culture. A DBNull
                    // ngaykcb becomes an empty string, and Parse then throws FormatException.
                    DateTime ngaykcb = DateTime.Parse(dr["ngaykcb"]?.ToString() ?? "");

                    // ngaykcb is matched through its formatted text to the second, so sub-second
                    // differences between the table value and the DataTable value still match.
                    sql = @" UPDATE " + ClsTableName.PsKhamHA + @" SET ketluan_plaintext = :ketluan_plaintext
                              WHERE    mabn = :mabn AND
                                       makb = :makb AND
                                       macls = :macls AND
                                      to_char(ngaykcb,'dd/MM/yyyy HH24:mi:ss') = '" + ngaykcb.ToString("dd/MM/yyyy HH:mm:ss") + "'";
                    object[,] paramArray = new object[,] { { "mabn", mabn },
                                                           { "makb", makb },
                                                           { "macls", macls },
                                                           { "ketluan_plaintext", ketluan_plaintext } };
                    // A database error on any row rolls back every row together with the blanket
                    // copy, so the batch is applied as a whole.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                       CreateParameters.ParamArray(paramArray));
                }

                trans.Commit();
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Phương thức thực hiện alter Column to Text
        /// </summary>
        public void AlterColumn() {
            // Each ALTER changes one column to TEXT. It runs only when the matching catalog query
            // reports the column present with a type other than text, so calling this again after
            // success changes nothing.
            string sqlAlterKL = @" ALTER TABLE " + ClsTableName.PsKhamHA + @"  ALTER COLUMN ketluan TYPE TEXT ";
            string sqlAlterGhiChu = @" ALTER TABLE " + ClsTableName.PsKhamHA + @"  ALTER COLUMN ghichu TYPE TEXT ";
            string sqlAlterLoiDan = @" ALTER TABLE " + ClsTableName.PsKhamHA + @"  ALTER COLUMN loidan TYPE TEXT ";
            // COUNT(*) is 1 when ketluan exists in current.pskhamha with a udt_name other than
            // text, and 0 when it is already text or absent. The scalar is prefixed with '0'
            // before parsing, so '1' becomes '01' and parses as 1.
            string sqlKLText = @" SELECT COUNT(*)
                                  FROM INFORMATION_SCHEMA.COLUMNS
                                  WHERE 	table_schema = 'current' AND
                                         table_name = 'pskhamha' AND
                                         column_name = 'ketluan' AND
                                        udt_name != 'text' ";

            string sqlGhiChuText = @" SELECT COUNT(*)
                                      FROM INFORMATION_SCHEMA.COLUMNS
                                      WHERE 	table_schema = 'current' AND
                                             table_name = 'pskhamha' AND
                                             column_name = 'ghichu' AND
                                            udt_name != 'text' ";

            string sqlLoiDanText = @" SELECT COUNT(*)
                                      FROM INFORMATION_SCHEMA.COLUMNS
                                      WHERE 	table_schema = 'current' AND
                                             table_name = 'pskhamha' AND
                                             column_name = 'loidan' AND
                                            udt_name != 'text' ";

            try {
                // A failure in any single step is swallowed, so one column that cannot be altered
                // does not stop the others.
                int klIntExists = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlKLText));
                if (klIntExists > 0) {
                    NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlAlterKL);
                }
            }
            catch { }

            // The statements run directly on conn with no transaction, so an ALTER that succeeds
            // stays in place even if a later column fails.
            try {
                int ghiChuIntExists = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlGhiChuText));
                if (ghiChuIntExists > 0) {
                    NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlAlterGhiChu);
                }
            }
            catch { }

            try {
                int loiDanIntExists = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlLoiDanText));
                if (loiDanIntExists > 0) {
                    NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlAlterLoiDan);
                }
            }
            catch { }

        }

        /// <summary>
        /// Thêm cột Ketluan_plaintext
        /// </summary>
        public void AddColumnKetLuanPlaintext() {
            // Adds ketluan_plaintext as a nullable TEXT column. GetDataRTF, UpdateRTF and both
            // large save statements refer to it, so it must exist before they run.
            string sqlAddcol = @" ALTER TABLE " + ClsTableName.PsKhamHA + @" ADD COLUMN ketluan_plaintext TEXT ";

            string sqlExists = @" SELECT COUNT(*)
                                  FROM INFORMATION_SCHEMA.COLUMNS
                                  WHERE 	table_schema = 'current' AND
                                         table_name = 'pskhamha' AND
                                         column_name = 'ketluan_plaintext' ";
            try {
                // The column is added only when the catalog does not list it, so repeated calls do
                // not fail.
                int intExists = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlExists));
                if (intExists == 0) {
                    // Errors are swallowed, so a failed ADD gives no signal. CheckKetLuanPlaintext
                    // is how a caller learns whether the column is now present.
                    NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlAddcol);
                }
            }
            catch { }
        }

        /// <summary>
        /// Phương thức lấy Định mức máy siêu âm
        /// </summary>
        /// <param name="mamay"></param>
        /// <param name="ngaycd"></param>
        /// <returns></returns>
        public decimal GetDinhMucMayBHYT(string mamay, DateTime ngaycd) {
            decimal count = 0;
            // COUNT(ha.makb) counts result rows, so a patient with two exams on the machine that
            // day counts twice. The indication join itself requires bhyt = 1, so for an uninsured
            // indication dt.bhyt is null, COALESCE makes it 0, and the row is not counted.
            string sql = @" SELECT  COUNT(ha.makb) AS luot
                            FROM    current.pskhamha ha
                                    LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.macls = ls.macls AND ha.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0 AND COALESCE(ls.bhyt,0) = 1
                                    LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt
                            WHERE   COALESCE(ha.mamay,'') = :mamay AND 
                                    ha.ngaycd::date = :ngaycd::date AND
                                    COALESCE(dt.bhyt,0) IN (1,2) ";

            try {
                object[,] paramArray = new object[,] { { "mamay", mamay },
                                                       { "ngaycd", ngaycd } };
                // Counts results of the given machine on that day whose indication is insured and
                // whose patient category is insurance type 1 or 2. It returns 0 when there are
                // none.
                count = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray)));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            // Example: three matching results give the scalar 3, the text '03' and the decimal 3.
            // An empty scalar gives '0' and therefore 0.
            return count;
        }

        /// <summary>
        /// Lấy danh sách bệnh nhân đạt định mức máy siêu âm
        /// </summary>
        /// <param name="mamay"></param>
        /// <param name="ngaycd"></param>
        /// <returns></returns>
        public DataTable GetDanhSachDinhMucMayBHYT(string mamay, DateTime ngaycd) {
            dt = new DataTable();
            // mathe comes from bnnoitru when noitru is 1. Otherwise, a maba not starting with N
            // uses the registration card, and one starting with N uses it only when dk.bant is 1.
            // A null maba makes the SUBSTRING test not true, so it also reaches the bant branch.
            // Example: noitru 0, maba 'N1' and bant 0 give nt.mathe.
            string sql = @" SELECT  ha.mabn,ha.makb,
                                    bn.holot || ' ' || bn.ten AS hoten,
                                    CASE
                                        WHEN COALESCE(ls.noitru,0) = 1 THEN nt.mathe
                                        ELSE 
                                            CASE 
                                                WHEN SUBSTRING(ls.maba,1,1) != 'N' THEN dk.mathe
                                                ELSE 
                                                    CASE WHEN COALESCE(dk.bant,0) = 1 THEN dk.mathe ELSE nt.mathe END
                                            END
                                    END AS mathe,ha.ngaycd,ha.macls,cls.tencls,ha.ketluan_plaintext
                            FROM    current.pskhamha ha
                                    LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.macls = ls.macls AND ha.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0 AND COALESCE(ls.bhyt,0) = 1
                                    LEFT JOIN current.psdangky dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND COALESCE(dk.xoa,0) = 0
                                    LEFT JOIN current.bnnoitru nt ON ls.mabn = nt.mabn AND ls.maba = nt.maba AND COALESCE(nt.xoa,0) = 0
                                    LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt
                                    LEFT JOIN current.dmbenhnhan bn ON ha.mabn = bn.mabn
                                    LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                            WHERE   COALESCE(ha.mamay,'') = :mamay AND 
                                    ha.ngaycd::date = :ngaycd::date AND
                                    COALESCE(dt.bhyt,0) IN (1,2) 
                             ORDER BY ha.ngaycd,bn.ten,bn.holot ";

            try {
                object[,] paramArray = new object[,] { { "mamay", mamay },
                                                       { "ngaycd", ngaycd } };
                // The machine, day and bhyt filters are the same ones GetDinhMucMayBHYT counts
                // with. Rows are ordered by ngaycd, then ten, then holot.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        
        /// <summary>
        /// Reports whether a result row exists for the exact four-part key. It reads on conn
        /// outside any transaction, so another session can change the answer before a later write.
        /// </summary>
        public bool CheckTH(string mabn, string makb, string macls, DateTime ngaykcb) {
            bool isExists = false;

            try {
                string sql = @" SELECT EXISTS
                                (
                                    SELECT *
                                    FROM   " + ClsTableName.PsKhamHA + @"
                                    WHERE  mabn = :mabn AND
                                            makb = :makb AND
                                            macls = :macls AND
                                            ngaykcb = :ngaykcb
                                ) ";

                object[,] paramArray = new object[,] { { "mabn", mabn },
                                                       { "makb", makb },
                                                       { "macls", macls },
                                                       { "ngaykcb", ngaykcb } };
                // bool.Parse needs the "True" or "False" text returned for EXISTS. An empty scalar
                // throws FormatException.
                isExists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                   CreateParameters.ParamArray(paramArray))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return isExists;
        }

        /// <summary>
        /// Returns a one-line summary of the stored result's machine name, account and ngaycd
        /// (formatted HH24:mi:ss dd/MM/yyyy) for the exact key. Callers receive an empty string
        /// when no row exists.
        /// </summary>
        public string GetTenMayTH(string mabn, string makb, string macls, DateTime ngaykcb) {
            string sql = "";
            string result = "";

            // Serializable because this method may delete a result it has just read.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);

            try {
                // COALESCE keeps a null tenmay or taikhoan from nulling the text. A null ngaycd,
                // however, makes to_char null and the whole concatenation null. That arrives here
                // as an empty string and skips the indication check.
                sql = @" SELECT 'Tên máy: ' || COALESCE(tenmay,'') || '; Tài khoản: ' || COALESCE(taikhoan,'') || 
                                '; Ngày trả kết quả: ' || to_char(ngaycd, 'HH24:mi:ss dd/MM/yyyy')
                        FROM   " + ClsTableName.PsKhamHA + @"
                        WHERE  mabn = :mabn AND
                                makb = :makb AND
                                macls = :macls AND
                                ngaykcb = :ngaykcb ";

                object[,] paramArray = new object[,] { { "mabn", mabn },
                                                       { "makb", makb },
                                                       { "macls", macls },
                                                       { "ngaykcb", ngaykcb } };
                result = NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sql,
                   CreateParameters.ParamArray(paramArray))?.ToString() ?? "";

                // A result exists. Its indication is then checked, and a result whose indication
                // is not marked done (dath != 1) is deleted and reported as an empty string.
                if (!result.Trim().Equals("")) {
                    // para holds the same four values as paramArray. The indication query binds
                    // para and the delete below binds paramArray, so either array would serve
                    // both.
                    object[,] para = new object[,] { { "mabn", mabn },
                                                    { "makb", makb },
                                                    { "macls", macls },
                                                    { "ngaykcb", ngaykcb }};

                       string sqlchidinh = @" SELECT  dath FROM " + ClsTableName.ChiDinhCLS + @" WHERE   mabn = :mabn AND
                                                                                                        makb = :makb AND
                                                                                                        macls = :macls AND
                                                                                                        ngaykcb = :ngaykcb AND
                                                                                                        xoa = 0 ";

                    // A missing indication yields "0", so it also counts as not done and the
                    // result is deleted.
                    int layso = Convert.ToInt32("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlchidinh,
                    CreateParameters.ParamArray(para))?.ToString());
                    // Example: dath 1 gives '01', which converts to 1, so the summary is kept.
                    // dath 0 gives '00', and a null dath or no indication gives '0'; both convert
                    // to 0, so the row is deleted.
                    if (layso != 1) {
                        result = "";

                        sql = @" DELETE FROM " + ClsTableName.PsKhamHA + @" WHERE  mabn = :mabn AND
                                                                                    makb = :makb AND
                                                                                    macls = :macls AND
                                                                                    ngaykcb = :ngaykcb ";
                        
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                           CreateParameters.ParamArray(paramArray));

                    }
                }
                // Commit covers the read, the check and any delete together. A database error
                // rolls all of them back.
                trans.Commit();
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }

            return result;
        }
        
        /// <summary>
        /// Reports whether an undeleted indication with the exact key has dath equal to layso, so
        /// callers can test either state with one method. xoa = 0 is compared directly, so a row
        /// with a null xoa does not count here.
        /// </summary>
        public bool CheckLaySo(string mabn, string makb, string macls, DateTime ngaykcb,int layso) {
            bool isExists = false;

            try {
                string sql = @" SELECT EXISTS
                                (
                                    SELECT *
                                    FROM   " + ClsTableName.ChiDinhCLS + @"
                                    WHERE  mabn = :mabn AND
                                            makb = :makb AND
                                            macls = :macls AND
                                            ngaykcb = :ngaykcb AND
                                            dath = :layso AND
                                            xoa = 0
                                ) ";

                object[,] paramArray = new object[,] { { "mabn", mabn },
                                                       { "makb", makb },
                                                       { "macls", macls },
                                                       { "ngaykcb", ngaykcb },
                                                       { "layso",  layso }};
                // This is true only when an undeleted indication has exactly the given dath value.
                isExists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                   CreateParameters.ParamArray(paramArray))?.ToString() ?? "");
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return isExists;
        }
        
        /// <summary>
        /// Check Ketluan_Plaintext đã có column chưa
        /// </summary>
        /// <returns></returns>
        public bool CheckKetLuanPlaintext() {
            // Reads the catalog only. The schema and table names are fixed text here, while the
            // ALTER statements name the table through ClsTableName.PsKhamHA.
            string sqlExists = @" SELECT COUNT(*)
                                  FROM INFORMATION_SCHEMA.COLUMNS
                                  WHERE 	table_schema = 'current' AND
                                         table_name = 'pskhamha' AND
                                         column_name = 'ketluan_plaintext' ";

            bool result = false;
            try {
                int intExists = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlExists));
                if (intExists > 0) {
                    result = true;
                }
            }
            catch { }
            // Any error, including a lost connection, is swallowed and reported as false, the same
            // answer as for an absent column.
            return result;
        }

        /// <summary>
        /// Thêm cột LanChup
        /// </summary>
        public void AddColumnLanChup() {
            // NUMERIC(3,0) holds whole numbers up to 999. GetPhim, GetPhimCLS and GetPhimBenhNhan
            // read lanchup, and the first two sum it.
            string sqlAddcol = @" ALTER TABLE " + ClsTableName.PsKhamHA + @" ADD COLUMN lanchup NUMERIC(3,0) ";

            string sqlExists = @" SELECT COUNT(*)
                                  FROM INFORMATION_SCHEMA.COLUMNS
                                  WHERE 	table_schema = 'current' AND
                                         table_name = 'pskhamha' AND
                                         column_name = 'lanchup' ";
            try {
                // The '0' prefix turns the count into text such as '00' or '01' before int.Parse.
                // Zero means the column is absent, and only then is it added. Errors are
                // swallowed.
                int intExists = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlExists));
                if (intExists == 0) {
                    NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlAddcol);
                }
            }
            catch { }
        }

        /// <summary>
        /// AlterColumnMaPhim
        /// </summary>
        public void ALTERColumnMaPhim() {
            // Once the column exists, every call issues the ALTER, whatever the column's current
            // type. Failures, including a conversion the database rejects, are swallowed.
            string sql = @" ALTER TABLE " + ClsTableName.PsKhamHA + @"  ALTER COLUMN maphim TYPE VARCHAR(20) ";

            string sqlKLText = @" SELECT COUNT(*)
                                  FROM INFORMATION_SCHEMA.COLUMNS
                                  WHERE 	table_schema = 'current' AND
                                         table_name = 'pskhamha' AND
                                         column_name = 'maphim' ";
            try {
                int klIntExists = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlKLText));
                if (klIntExists > 0) {
                    NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
                }
            }
            catch { }
        }

        /// <summary>
        /// Phương thức thêm 1 cột mới cho bảng PsKhamHA
        /// </summary>
        /// <param name="colName">Tên cột</param>
        /// <param name="type">kiểu dữ liệu</param>
        /// <param name="len">Kích thước</param>
        public void AddColumn(string colName, string type, string len) {
            // Type and length are appended as "type(len)", so only length-taking types such as
            // VARCHAR or NUMERIC fit this form.
            string sqlAddcol = @" ALTER TABLE " + ClsTableName.PsKhamHA + @" ADD COLUMN " + colName + @" " + type + @"(" + len + @")";

            // colName is bound as a parameter for the catalog check but placed directly into the
            // ALTER text above, because identifiers cannot be sent as parameters.
            string sqlExists = @" SELECT COUNT(*)
                                  FROM INFORMATION_SCHEMA.COLUMNS
                                  WHERE 	table_schema = 'current' AND
                                         table_name = 'pskhamha' AND
                                         column_name = :colName ";
            // Unlike the fixed-column helpers above, database errors here are rethrown. Example:
            // ('mamay', 'VARCHAR', '20') issues ADD COLUMN mamay VARCHAR(20) only when the catalog
            // lists no mamay column.
            try {
                int intExists = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sqlExists,
                    new NpgsqlParameter("colName", colName)));
                if (intExists == 0) {
                    NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sqlAddcol);
                }
            }
            catch (NpgsqlException ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Phương thức alter cho All column
        /// </summary>
        /// <param name="colName">Tên cột</param>
        /// <param name="type">kiểu dữ liệu</param>
        /// <param name="len">Kích thước</param>
        public void AlterColumn(string colName, string type, string len) {
            // No catalog check is made, so the ALTER runs on every call. Example: ('maphim',
            // 'VARCHAR', '20') produces ALTER COLUMN maphim TYPE VARCHAR(20).
            string sql = @" ALTER TABLE " + ClsTableName.PsKhamHA + @" ALTER COLUMN " + colName + @" TYPE " + type + "(" + len + @")";
            try {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Phương thức cập nhật lại ngày KCB tương ứng
        /// </summary>
        public void UpdateNgayKCB() {
            // ngaykcb in the result, description and image tables is realigned to the done,
            // undeleted indication with the same mabn/makb/macls, for imaging and functional exams
            // only.
            string sqlKQ = @" UPDATE  " + ClsTableName.PsKhamHA + @" khamha SET ngaykcb = chidinh.ngaykcb
                              FROM    " + ClsTableName.ChiDinhCLS + @" chidinh
                                      LEFT JOIN " + ClsTableName.DmCLS + @" cls
                                      ON chidinh.macls = cls.macls
                              WHERE   cls.kho IN ('HA','CN') AND
                                      khamha.mabn = chidinh.mabn AND
                                      khamha.makb = chidinh.makb AND
                                      khamha.macls = chidinh.macls AND
                                      chidinh.xoa = 0 AND
                                      chidinh.dath = 1 ";

            // As in the result statement, rows are matched on mabn, makb and macls only, not on
            // their current ngaykcb. If one visit holds two done, undeleted indications of the
            // same exam, PostgreSQL applies only one joined row per target row, and which one is
            // not fixed. The WHERE test on cls.kho also drops rows with no catalog entry despite
            // the left join.
            string sqlHA = @" UPDATE  " + ClsTableName.PsHinhAnh + @" hinhanh SET ngaykcb = chidinh.ngaykcb
                              FROM    " + ClsTableName.ChiDinhCLS + @" chidinh
                                      LEFT JOIN " + ClsTableName.DmCLS + @" cls
                                      ON chidinh.macls = cls.macls
                              WHERE   cls.kho IN ('HA','CN') AND
                                      hinhanh.mabn = chidinh.mabn AND
                                      hinhanh.makb = chidinh.makb AND
                                      hinhanh.macls = chidinh.macls AND
                                      chidinh.xoa = 0 AND
                                      chidinh.dath = 1 ";

            string sqlMota = @" UPDATE  " + ClsTableName.PsMoTaBenhLy + @" mota SET ngaykcb = chidinh.ngaykcb
                              FROM    " + ClsTableName.ChiDinhCLS + @" chidinh
                                      LEFT JOIN " + ClsTableName.DmCLS + @" cls
                                      ON chidinh.macls = cls.macls
                              WHERE   cls.kho IN ('HA','CN') AND
                                      mota.mabn = chidinh.mabn AND
                                      mota.makb = chidinh.makb AND
                                      mota.macls = chidinh.macls AND
                                      chidinh.xoa = 0 AND
                                      chidinh.dath = 1 "; 
            
            
            try {
                // The result table is updated first, then descriptions, then images, all in one
                // transaction.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlKQ);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlMota);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlHA);

                trans.Commit();
            }
            catch
            {
                // Every exception, not only database errors, is rolled back and swallowed, so the
                // caller cannot tell whether the realignment happened.
                trans.Rollback();
            }
            finally {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Phương thức cập nhật Phát sinh lâm Sàng Hình ảnh
        /// </summary>
        /// <param name="entity"></param>
        public void Insert(IEntity entity) {

            try {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                pskhamha = (PsKhamHA)entity;

                // This short insert stamps ngaycd with the server's LOCALTIMESTAMP and sets dakhoa
                // to 0, ignoring any Ngaycd on the entity. The large Insert binds :ngaycd and sets
                // dakhoa to 1. No existence check is made before this insert.
                string sql = @" INSERT INTO " + ClsTableName.PsKhamHA + @"
                                  (mabn, makb, maba, macls, diung, divat, ketquacu, ketluan,
                                   loidan, ghichu, tenmay, taikhoan, manv, madv, maphong, ngaycd, dakhoa,
                                   mabl, ngaykcb, maphim, soluong, thangkt, namkt, mabt, lanchup)
                                  VALUES
                                  (:mabn, :makb, :maba, :macls, :diung, :divat, :ketquacu, :ketluan,
                                   :loidan, :ghichu, :tenmay, :taikhoan, :manv, :madv, :maphong, LOCALTIMESTAMP, 0,
                                   :mabl, :ngaykcb, :maphim, :soluong, :thangkt, :namkt, :mabt, :lanchup)
                                  ";

                // SetParameter supplies the name/value pairs, so it must include every placeholder
                // named in the VALUES list.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                     CreateParameters.ParamArray(pskhamha.SetParameter()));

                trans.Commit();
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Phương thức lấy kết quả mô tả bệnh lý của hình ảnh
        /// </summary>
        /// <param name="dtMota"></param>
        /// <param name="tmh">true: Siêu âm tim</param>
        public string GetMoTa(DataTable dtMota, bool tmh) {
            string result = "";
            // Each description row becomes one line, "name: value". With tmh the two value columns
            // print as left and right sides. A null dtMota returns an empty string.
            if (dtMota != null) {
                // A new MotaBenhlyAdapter is created on each call, and each row's name is looked
                // up with GetTenMT using that row's mamt.
                MotaBenhlyAdapter ad = new MotaBenhlyAdapter();
                DataTable dtful = ad.GetData();

                // Example: a row whose mamt names 'X' with diengiai1 '12' adds 'X: 12' and a
                // newline. With tmh true and diengiai2 '10' it adds 'X: + Bên trái: 12; + Bên
                // phải: 10'. An empty dtMota gives an empty string.
                foreach (DataRow row in dtMota.Rows) {
                    string mamt = row["mamt"]?.ToString() ?? "";
                    string tenmt = ad.GetTenMT(mamt);
                    if (tmh) {
                        result += tenmt + ": " + "+ Bên trái: " + row["diengiai1"]?.ToString() + "; + Bên phải: " + row["diengiai2"]?.ToString() + "\n";
                    }
                    else {
                        result += tenmt + ": " + row["diengiai1"]?.ToString() + "\n";
                    }
                }
            }
            // Every line ends in a newline, the last one included, so non-empty output ends with
            // '\n'.
            return result;
        }

        /// <summary>
        /// Phương thức lấy thời gian lớn nhất để kiểm tra ràng buộc thời gian nếu có cấu hình trong thamso
        /// </summary>
        /// <param name="manv">Bác sĩ</param>
        /// <param name="ngaycd">Ngày trả kết quả</param>
        /// <returns></returns>
        public DataTable GetThoiGianThucHienMax(string manv, DateTime ngaycd) {
            dt = new DataTable();
            try {
                // The insured filter is in SQL here. dt.bhyt IN (1,2) is not true for a null bhyt,
                // so results with no undeleted indication are left out. ORDER BY ngaycd DESC with
                // LIMIT 1 returns the doctor's latest such result that day, of any exam type.
                string sql = @" SELECT   ha.mabn,ha.makb,ha.macls,ha.ngaykcb,ha.ngaycd,
                                         cls.tencls,(bn.holot || ' ' || bn.ten) AS hoten,
                                         (nv.holot || ' ' || nv.ten) AS hoten_chidinh
                                FROM     current.pskhamha ha
                                         LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.ngaykcb = ls.ngaykcb AND ha.macls = ls.macls AND COALESCE(ls.xoa,0) = 0
                                         LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt
                                         LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                                         LEFT JOIN current.dmbenhnhan bn ON ha.mabn = bn.mabn
                                         LEFT JOIN current.dmnhanvien nv ON ha.manv = nv.manv
                                WHERE    ha.manv = :manv AND
                                         dt.bhyt IN (1,2) AND
                                         ha.ngaycd::date = :ngaycd::date
                                ORDER BY ha.ngaycd DESC
                                LIMIT 1 ";

                object[,] paramArray = new object[,] { { "manv", manv },
                                                       { "ngaycd", ngaycd} };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                   CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <param name="maloai">Loại CLS</param>
        public DataTable GetThoiGianThucHienMax(string manv, DateTime ngaycd, string maloai, NpgsqlTransaction trans) {
            dt = new DataTable();
            // Unlike the two-argument overload, this one runs on the caller's transaction and
            // limits rows to one exam type. It returns bhyt so the insured filter can be applied
            // on the client.
            string sql = @" SELECT   ha.mabn,ha.makb,ha.macls,ha.ngaykcb,ha.ngaycd,
                                     cls.tencls,(bn.holot || ' ' || bn.ten) AS hoten,
                                     (nv.holot || ' ' || nv.ten) AS hoten_chidinh,dt.bhyt
                            FROM     current.pskhamha ha
                                     LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.ngaykcb = ls.ngaykcb AND ha.macls = ls.macls AND COALESCE(ls.xoa,0) = 0
                                     LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt
                                     LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                                     LEFT JOIN current.dmbenhnhan bn ON ha.mabn = bn.mabn
                                     LEFT JOIN current.dmnhanvien nv ON ha.manv = nv.manv
                            WHERE    ha.manv = :manv AND
                                     cls.maloai = :maloai AND 
                                      ha.ngaycd::date = :ngaycd::date
                            ORDER BY ha.ngaycd DESC ";
            
            
            object[,] paramArray = new object[,] { { "manv", manv },
                                                   { "maloai", maloai },
                                                   { "ngaycd", ngaycd} };
            // Running on trans lets the query see rows the same save transaction has already
            // written.
            dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sql,
               CreateParameters.ParamArray(paramArray));

            // The insured filter is applied in memory. Rows with no matching indication carry a
            // null bhyt and are excluded.
            dt.DefaultView.RowFilter = "bhyt = 1 OR bhyt = 2";
            // With no Sort set, the view keeps the query order, so ToTable returns the filtered
            // rows newest first. Copy then gives an independent table.
            dt = dt.DefaultView.ToTable().Copy();

            // The result is the single newest insured row, or an empty table with the same
            // columns.
            DataTable dtResult = dt.Clone();
            if (dt.Rows.Count > 0) {
                DataRow dr = dt.Rows[0];
                dtResult.ImportRow(dr);
            }

            return dtResult;
        }

        /// <summary>
        /// Unlike the public overload, this one has no date or exam-type filter. It returns the
        /// newest insured result of the doctor across all days, excluding the row keyed by this
        /// doctor, macls and ngaykcb.
        /// </summary>
        private DataTable getThoiGianThucHienMax(string manv, string malcs, DateTime ngaykcb, NpgsqlTransaction trans) {
            dt = new DataTable();
            // Example: saving for doctor A, exam X at ngaykcb T excludes every row whose
            // manv_macls_ngaykcb text equals A_X_T to the second, so the previous result found
            // belongs to another exam or another ngaykcb. A row with a null macls or ngaykcb
            // builds a null key; NOT IN is then not true, and that row is dropped too.
            string sql = @" SELECT   ha.mabn,ha.makb,ha.macls,ha.ngaykcb,ha.ngaycd,
                                     cls.tencls,(bn.holot || ' ' || bn.ten) AS hoten,
                                     (nv.holot || ' ' || nv.ten) AS hoten_chidinh,dt.bhyt
                            FROM     current.pskhamha ha
                                     LEFT JOIN current.chidinhcls ls ON ha.mabn = ls.mabn AND ha.makb = ls.makb AND ha.ngaykcb = ls.ngaykcb AND ha.macls = ls.macls AND COALESCE(ls.xoa,0) = 0
                                     LEFT JOIN current.dmdoituong dt ON ls.madt = dt.madt
                                     LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                                     LEFT JOIN current.dmbenhnhan bn ON ha.mabn = bn.mabn
                                     LEFT JOIN current.dmnhanvien nv ON ha.manv = nv.manv
                            WHERE    ha.manv = :manv 
                                     AND ha.manv || '_' || ha.macls || '_' || TO_CHAR(ha.ngaykcb, 'YYYYMMDDHH24MISS') NOT IN (
                                         SELECT manv || '_' || macls || '_' || TO_CHAR(ngaykcb, 'YYYYMMDDHH24MISS') AS manv_macls_ngaykcb
                                         FROM current.pskhamha
                                         WHERE manv = :manv AND macls = :macls AND ngaykcb = :ngaykcb
                                     )
                            ORDER BY ha.ngaycd DESC ";


            // The parameter spelled malcs in the signature is bound under the name macls.
            object[,] paramArray = new object[,] { { "manv", manv },
                                                   { "macls", malcs },
                                                   { "ngaykcb", ngaykcb } };
            dt = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sql,
               CreateParameters.ParamArray(paramArray));

            // The insured filter runs on the client after the query. Rows whose indication is
            // missing have a null bhyt and drop out here.
            dt.DefaultView.RowFilter = "bhyt = 1 OR bhyt = 2";
            dt = dt.DefaultView.ToTable().Copy();

            // Clone copies only the schema. At most the first row, which is the newest because of
            // ORDER BY ngaycd DESC, is imported.
            DataTable dtResult = dt.Clone();
            if (dt.Rows.Count > 0) {
                DataRow dr = dt.Rows[0];
                dtResult.ImportRow(dr);
            }

            return dtResult;
        }

        /// <summary>
        /// Phương thức kiểm tra ràng buộc ngayTH y Lệnh phải lớn HƠN ngay trả kết quả trước đó
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <param name="manv"></param>
        /// <param name="ngaycd"></param>
        /// <param name="maloai"></param>
        /// <param name="trans"></param>
        /// <param name="dtThoiGian"></param>
        /// <returns></returns>
        public bool CheckThoiGianThucHienMax(string mabn, string makb, string macls, DateTime ngaykcb, string manv, DateTime ngaycd, string maloai, NpgsqlTransaction trans, ref DataTable dtThoiGian) {
            // Returns true when the interval rule is broken. dtThoiGian then holds the conflicting
            // earlier result so the caller can show it.
            bool isLoi = false;

            // The parameter holds "maloai:minutes" pairs separated by '|', for example
            // "SA:15|XQ:10". With maloai "SA" this yields 15 minutes. Quotes are stripped first so
            // a quoted parameter value still parses.
            string sophut_thuchien_toithieu = (ClsThamSo.GetThamSo("ha.sophut_thuchien_toithieu") ?? "").Replace("\"", "");
            string sophut_thuchien = sophut_thuchien_toithieu.Trim();
            // sophut stays 0 when the parameter is empty, does not contain maloai, or has no pair
            // whose code equals maloai exactly.
            var sophut = 0;
            // Contains is only a cheap pre-check. The loop below still requires an exact match on
            // the code before the colon, so "SA" does not pick up an "SA2:20" entry.
            if (sophut_thuchien.Contains(maloai)) {
                var arr = sophut_thuchien.Split('|');
                foreach (var item in arr) {
                    var itemArr = item.Split(':');
                    // Pairs that do not split into exactly two parts are ignored, so a stray '|'
                    // or a missing colon leaves sophut at 0.
                    if (itemArr.GetLength(0) == 2) {
                        // Items are not trimmed. Example: 'SA:15 | XQ:10' splits into 'SA:15 ' and
                        // ' XQ:10'. The first matches SA, and int.Parse accepts the trailing
                        // space, giving 15. ' XQ' never equals 'XQ'.
                        var maloaiItem = itemArr[0];
                        if (maloai.Equals(maloaiItem)) {
                            // The "0" prefix makes an empty minute part parse as 0 ("" -> "0") and
                            // leaves digits unchanged ("15" -> "015" = 15). A non-numeric part
                            // still throws FormatException.
                            sophut = int.Parse("0" + itemArr[1]);
                            // break keeps the first matching pair, so a repeated code later in the
                            // list is ignored.
                            break;
                        }
                    }
                }
            }

            if (sophut >= 0) {
                // The interval rule applies only to insured indications, and is skipped when the
                // indication also passes CheckBHYTKhongThanh.
                if (objChiDinhCLSAdapter.CheckBHYT(mabn, makb, macls, ngaykcb, trans)) {
                    if (!objChiDinhCLSAdapter.CheckBHYTKhongThanh(mabn, makb, macls, ngaykcb, trans)) {
                        // This returns the latest insured result of the same exam type by this
                        // doctor on the same calendar day, or an empty table.
                        dtThoiGian = this.GetThoiGianThucHienMax(manv, ngaycd, maloai, trans);

                        // When the doctor has no earlier insured result of this exam type that
                        // day, the table is empty and no conflict is reported.
                        if (dtThoiGian.Rows.Count > 0) {
                            // The cell is read through its text form, which drops fractional
                            // seconds before the minimum is added.
                            DateTime ngaycd_max = DateTime.Parse(dtThoiGian.Rows[0]["ngaycd"]?.ToString() ?? "");
                            // Example: a previous result at 08:00 with 15 minutes gives 08:15. A
                            // new result at 08:10 is flagged, and one at 08:15 or later is not.
                            DateTime ngaycd_max2 = ngaycd_max.AddMinutes(sophut);

                            string mabn2 = dtThoiGian.Rows[0]["mabn"]?.ToString() ?? "";
                            string makb2 = dtThoiGian.Rows[0]["makb"]?.ToString() ?? "";
                            string macls2 = dtThoiGian.Rows[0]["macls"]?.ToString() ?? "";
                            DateTime ngaykcb2 = DateTime.Parse(dtThoiGian.Rows[0]["ngaykcb"]?.ToString() ?? "");

                            // The comparison skips the record being saved itself, so re-saving an
                            // existing result is not blocked by its own earlier timestamp.
                            if ((!mabn.Equals(mabn2) || !makb.Equals(makb2) || !macls.Equals(macls2) || !ngaykcb.Equals(ngaykcb2)) && 
                                (ngaycd_max2 > ngaycd)) {
                                // Only the first row, the newest, is compared. Older results of
                                // the day are not examined.
                                isLoi = true;
                            }
                        }
                    }
                }
            }

            // dtThoiGian is reassigned only when the insured branch runs; otherwise the caller's
            // table comes back unchanged.
            return isLoi;
        }

        /// <summary>
        /// Phương thức kiểm tra ràng buộc ngayTH y Lệnh phải lớn HƠN ngay trả kết quả trước đó
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <param name="ngay_th_yl"></param>
        /// <param name="manv"></param>
        /// <param name="ngaycd"></param>
        /// <param name="maloai"></param>
        /// <param name="dtThoiGian"></param>
        /// <returns></returns>
        public string getThoiGianThucHienMax(string mabn, string makb, string macls, DateTime ngaykcb, DateTime ngay_th_yl, string manv, DateTime ngaycd, string maloai, ref DataTable dtThoiGian) {
            // This wraps the check in its own serializable transaction so that all reads see one
            // snapshot. On any exception the transaction is rolled back and the exception is
            // rethrown.
            string mess = "";

            // The transaction is stored in the shared field and ends with Commit or Rollback. This
            // method has no finally block to dispose it.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try {
                // The private helper receives the transaction explicitly, so every read inside it,
                // including the insured checks, shares this snapshot.
                mess = this.getMaxTGThucHien(mabn, makb, macls, ngaykcb, ngay_th_yl, manv, ngaycd, maloai, trans, ref dtThoiGian);
                trans.Commit();
            }
            catch (Exception ex) {
                // Unlike most methods here, any exception type triggers the rollback before it is
                // thrown again.
                trans.Rollback();
                throw ex;
            }

            return mess;
        }

        /// <summary>
        /// Phương thức lấy thời gian lớn nhất để kiểm tra ràng buộc thời gian nếu có cấu hình trong thamso
        /// </summary>
        /// <param name="manv">Bác sĩ</param>
        /// <param name="maloai">Loại CLS</param>
        /// <param name="ngay_th_yl">Ngày thực hiện y lệnh</param>
        /// <param name="dtThoiGian">Bảng trả dữ liệu nếu có lỗi thì bắt để show ra cho người dùng xem được cái gì bị lỗi</param>
        /// <returns></returns>
        private string getMaxTGThucHien(string mabn, string makb, string macls, DateTime ngaykcb, DateTime ngay_th_yl, string manv, DateTime ngaycd, string maloai, NpgsqlTransaction trans, ref DataTable dtThoiGian) {
            // Returns an empty string when the new times are acceptable, otherwise a message for
            // the user. With no configured minutes for maloai the check is skipped entirely.
            string mess = "";

            // The parameter is parsed exactly as in CheckThoiGianThucHienMax, so a change to its
            // format has to be made in both places.
            string sophut_thuchien_toithieu = (ClsThamSo.GetThamSo("ha.sophut_thuchien_toithieu") ?? "").Replace("\"", "");
            string sophut_thuchien = sophut_thuchien_toithieu.Trim();
            var sophut = 0;
            if (sophut_thuchien.Contains(maloai)) {
                var arr = sophut_thuchien.Split('|');
                foreach (var item in arr) {
                    var itemArr = item.Split(':');
                    if (itemArr.GetLength(0) == 2) {
                        var maloaiItem = itemArr[0];
                        if (maloai.Equals(maloaiItem)) {
                            sophut = int.Parse("0" + itemArr[1]);
                            break;
                        }
                    }
                }
            }

            if (sophut > 0) {
                if (objChiDinhCLSAdapter.CheckBHYT(mabn, makb, macls, ngaykcb, trans)) {
                    if (!objChiDinhCLSAdapter.CheckBHYTKhongThanh(mabn, makb, macls, ngaykcb, trans)) {
                        // The lookup already leaves out the record being saved, so unlike
                        // CheckThoiGianThucHienMax no key comparison is needed below. It also
                        // covers all days and exam types of the doctor.
                        dtThoiGian = this.getThoiGianThucHienMax(manv, macls, ngaykcb, trans);

                        if (dtThoiGian.Rows.Count > 0) {
                            // Both values parse the same cell's text, and ngaycd_max2 adds sophut.
                            // Example: a previous result at 08:00 with 15 minutes gives ngaycd_max
                            // 08:00 and ngaycd_max2 08:15.
                            DateTime ngaycd_max = DateTime.Parse(dtThoiGian.Rows[0]["ngaycd"]?.ToString() ?? "");
                            DateTime ngaycd_max2 = DateTime.Parse(dtThoiGian.Rows[0]["ngaycd"]?.ToString() ?? "").AddMinutes(sophut);
                            // The result time under test is ngaycd. ngay_th_yl is compared only
                            // against the raw previous time, without the minimum added.
                            DateTime ngay_th_yl2 = ngaycd;
                            // Example: a previous result at 08:00 and an order execution time of
                            // 08:00 or earlier produce the first message.
                            if (ngay_th_yl <= ngaycd_max) {
                                mess = "Ngày thực hiện y lệnh [ " + ngay_th_yl.ToString("dd/MM/yyyy HH:mm:ss") +
                                       " ]\n => Không thể nhỏ hơn ngày trả kết quả trước đó [" + ngaycd_max.ToString("dd/MM/yyyy HH:mm:ss") + "]";
                            }

                            // When both conditions hold, this later assignment replaces the first
                            // message, so only the interval message is shown.
                            if (ngaycd_max2 > ngay_th_yl2) {
                                // Example: a previous result at 08:00, 15 minutes and a new ngaycd
                                // of 08:10 give 08:15 > 08:10, so this message is set. A new
                                // ngaycd of 08:15 or later sets nothing here.
                                mess = "Ngày trả kết quả này [ " + ngay_th_yl2.ToString("dd/MM/yyyy HH:mm:ss") +
                                       " ]\n=> Phải lớn hơn ngày trả kết quả trước đó [" + ngaycd_max.ToString("dd/MM/yyyy HH:mm:ss") +
                                       "] (cộng thêm thời gian tối thiểu " + sophut.ToString() + " phút)";
                            }
                        }
                    }
                }
            }

            // An empty string means no conflict. The first message survives on its own only when
            // the interval test passes.
            return mess;
        }

        /// <summary>
        /// Thêm PsKhamHA, PsmotatBenhLy, Phauthuat Kho2
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="dtMoTa"></param>
        /// <param name="taikhoan"></param>
        /// <param name="tenmay"></param>
        /// <param name="madv"></param>
        /// <param name="sudungkho"></param>
        /// <param name="ngaylv"></param>
        /// <param name="dtEkip"></param>
        /// <param name="hinhmau"></param>
        /// <param name="manv_traketqua"></param>
        /// <param name="dtThoiGian"></param>
        /// <returns></returns>
        public int Insert(IEntity entity, DataTable dtMoTa, string taikhoan, string tenmay, string madv, bool sudungkho, DateTime ngaylv,
            DataTable dtEkip, byte[] hinhmau, string manv_traketqua, ref DataTable dtThoiGian) {
            // Return codes: 1 means saved; 2 means the interval rule blocked the save and nothing
            // was written; 0 is returned only if neither branch completes.
            var ketqua = 0;
            try {
                // The transaction begins inside the try. Every later read and write that accepts
                // it uses it, from the timing check to the procedure row.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                pskhamha = (PsKhamHA)entity;
                string sql = "";
                string sqlExists = "";
                 
                // The original accounting month and year are kept because the film stock entry
                // further down is booked against them, not against the recomputed values.
                string thangkt_old = pskhamha.Thangkt;
                // namkt_old pairs with thangkt_old. Both are read before GetThangNam overwrites
                // the entity's values a few lines below.
                string namkt_old = pskhamha.Namkt;

                // ngayht, sys_ngaylv and sys_thanglv are read through the system adapter on conn.
                // The DateTime.Parse throws FormatException if the ngaylv setting is absent or not
                // a date, before anything is written.
                SystemAdapter ad = new SystemAdapter();
                DateTime ngayht = ad.GetCurrentDateTime();
                DateTime sys_ngaylv = DateTime.Parse(ad.GetSystem("ngaylv", conn) ?? "");
                string sys_thanglv = ad.GetSystem("thanglv", conn);
                
                NgayLVAdapter ngayLVAdapter = new NgayLVAdapter();
                // GetThangNam is expected to return "MM/yyyy". Characters 0-1 are the month and
                // 3-6 the year, so any other format breaks these Substring calls.
                string getThangNam = ngayLVAdapter.GetThangNam(pskhamha.Ngaycd);
                pskhamha.Thangkt = getThangNam.Substring(0, 2);
                pskhamha.Namkt = getThangNam.Substring(3, 4);

                // Hinhmau takes the caller's image bytes whatever the entity held, and a null
                // array is passed to the insert as it is.
                pskhamha.Hinhmau = hinhmau;
                // Taikhoan is overwritten with the saving account, so the bound taikhoan value is
                // the caller's argument, not what the entity held.
                pskhamha.Taikhoan = taikhoan;

                DmCLSAdapter clsAdapter = new DmCLSAdapter(mabvbh);
                // maloai drives the timing check, the description branches and the slip-time
                // lookup below. It is read once from the exam catalog.
                string maloai = clsAdapter.GetMaloai(pskhamha.Macls);

                // The interval check runs inside the same transaction as the writes, so the
                // earlier result it reads cannot change before commit.
                if (this.CheckThoiGianThucHienMax(pskhamha.Mabn, pskhamha.Makb, pskhamha.Macls, pskhamha.Ngaykcb, manv_traketqua,
                    pskhamha.Ngaycd, maloai, trans, ref dtThoiGian)) {
                    // Code 2 is reported after the entity's period, Hinhmau and Taikhoan have
                    // already been changed, though nothing is written to the database.
                    ketqua = 2;
                }
                else {
                    if (dtMoTa != null) {
                        //Chọn 1 trong 2
                        string sudungmotabenhly = ClsThamSo.GetThamSo("ha.sudungmotabenhly");
                        // Value 1 builds plain 'name: value' lines for every exam type.
                        if (sudungmotabenhly.Trim().Equals("1")) {
                            pskhamha.Mota_text = this.GetMoTa(dtMoTa, false);
                        }
                        else if (sudungmotabenhly.Trim().Equals("2")) {
                            // Value 2 writes text only for maloai NS2, using the left/right
                            // layout. Other types keep the entity's existing Mota_text.
                            if (maloai.Trim().Equals("NS2")) {
                                pskhamha.Mota_text = this.GetMoTa(dtMoTa, true);
                            }
                        }
                        //Sử dụng cho siêu âm
                        else if (sudungmotabenhly.Trim().Equals("3")) {
                            if (!maloai.Trim().Equals("XQ") || !maloai.Trim().Equals("XQKTS")) {
                                pskhamha.Mota_text = this.GetMoTa(dtMoTa, false);
                            }
                        }

                        // For SA exams with a cardiac configuration (3, 4, 6, 10), the structured
                        // cardiac report replaces whatever text the parameter branch produced.
                        // This is why it runs last.
                        int loai = this.GetLoaiCauHinhSA(pskhamha.Macls);
                        if (maloai.Trim().Equals("SA")) {
                            switch (loai) {
                                case 3:
                                case 4:
                                case 6:
                                case 10:
                                    // getMoTaSieuAmTim adds a mamt2 column to dtMoTa, so the table
                                    // later passed to adMoTa.Insert carries that extra column.
                                    pskhamha.Mota_text = this.getMoTaSieuAmTim(dtMoTa, loai);
                                    break;
                            }
                        }
                    }

                    //insert bảng kham hình ảnh
                    sql = @" INSERT INTO " + ClsTableName.PsKhamHA + @"
                                  (mabn, makb, maba, macls, diung, divat, ketquacu, ketluan, ketluan_plaintext,
                                   loidan, ghichu, tenmay, taikhoan, manv, madv, maphong, ngaycd, dakhoa,
                                   mabl, ngaykcb, maphim, soluong, thangkt, namkt, mabt, lanchup, mamay,
                                   mota_text, hinhmau, thoigiannhanphieu, phienban, diadiemthuchien,
                                   taikhoan_traketqua, ngaytraketqua, hentraketqua, hinhthuctraketqua, traketquatructieptai)
                                VALUES
                                  (:mabn, :makb, :maba, :macls, :diung, :divat, :ketquacu, :ketluan, :ketluan_plaintext,
                                   :loidan, :ghichu, :tenmay, :taikhoan, :manv, :madv, :maphong, :ngaycd, 1,
                                   :mabl, :ngaykcb, :maphim, :soluong, :thangkt, :namkt, :mabt, :lanchup, :mamay,
                                   :mota_text, :hinhmau, :thoigiannhanphieu, :phienban, :diadiemthuchien, 
                                   :taikhoan_traketqua, :ngaytraketqua, :hentraketqua, :hinhthuctraketqua, :traketquatructieptai)
                                ";

                    // The existence check uses only the four key columns, so a stored row with a
                    // different maba or mabl still counts as existing and blocks the insert.
                    sqlExists = @" SELECT EXISTS
                                    (
                                        SELECT *
                                        FROM " + ClsTableName.PsKhamHA + @"
                                       WHERE	mabn = :mabn AND
                                                makb = :makb AND
                                                macls = :macls AND
                                                ngaykcb = :ngaykcb
                                    ) ";

                    // This four-value array serves both existence checks, for the result table and
                    // for the description table.
                    object[,] paramArray = new object[,] { { "mabn", pskhamha.Mabn },
                                                           { "makb", pskhamha.Makb },
                                                           { "macls", pskhamha.Macls },
                                                           { "ngaykcb", pskhamha.Ngaykcb } };

                    #region Thời gian nhận Phiếu SA
                    // The time the request slip was received is taken first from the latest queue
                    // registration for this patient, visit and room. If there is none, it falls
                    // back to the latest value already stored for other results of the same visit,
                    // day and room. If neither exists, the entity's own value is kept.
                    if (maloai.Trim().StartsWith("SA")) {
                        // The queue lookup filters only on mabn, makb and maphong, not on ngaykcb
                        // or macls, so it yields the latest registration time in that room for the
                        // whole visit.
                        string sqlThoiGianDangKy = @" SELECT	MAX(thoigian_dangky)
                                FROM    current.pscls_lcd
                                WHERE   mabn = :mabn AND
                                        makb = :makb AND
                                        maphong = :maphong ";

                        object[,] parameter = new object[,] { { "mabn", pskhamha.Mabn },
                                                               { "makb", pskhamha.Makb},
                                                               { "maphong", pskhamha.Maphong } };
                        // MAX returns one row holding null when nothing matches. ToString turns
                        // that into an empty string, which sends control to the fallback query.
                        string thoigiannhpsa = NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlThoiGianDangKy,
                            CreateParameters.ParamArray(parameter))?.ToString() ?? "";
                        if (!thoigiannhpsa.Trim().Equals("")) {
                            // DateTime.Parse reads the value's text in the current culture, so
                            // fractional seconds are lost on the way.
                            pskhamha.Thoigiannhanphieu = DateTime.Parse(thoigiannhpsa);
                        }
                        else {
                            // The fallback compares ngaykcb by date only, so any result of the
                            // same visit and room that day can supply the time.
                            string sqlThoiGianNhanPhieu = @" SELECT	MAX(thoigiannhanphieu)
                                    FROM    current.pskhamha
                                    WHERE   mabn = :mabn AND
                                            makb = :makb AND
                                            ngaykcb::date = :ngaykcb::date AND
                                            maphong = :maphong ";

                            object[,] parameter2 = new object[,] { { "mabn", pskhamha.Mabn },
                                                                  { "makb", pskhamha.Makb },
                                                                  { "ngaykcb", pskhamha.Ngaykcb},
                                                                  { "maphong", pskhamha.Maphong } };
                            string thoigian = NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlThoiGianNhanPhieu,
                              CreateParameters.ParamArray(parameter2))?.ToString() ?? "";

                            if (!thoigian.Trim().Equals("")) {
                                pskhamha.Thoigiannhanphieu = DateTime.Parse(thoigian);
                            }
                        }
                    }
                    #endregion

                    // The result row is inserted only if no row has this mabn/makb/macls/ngaykcb.
                    // An existing row is left as is, while the indication, image and stock steps
                    // below still run.
                    bool isExists = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlExists,
                    CreateParameters.ParamArray(paramArray))?.ToString() ?? "");

                    // An existing row is kept, so a second save with new conclusion text leaves
                    // the stored text unchanged, while ketqua still becomes 1 below.
                    if (!isExists) {
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                        CreateParameters.ParamArray(pskhamha.SetParameter()));
                    }

                    //insert bảng Mô Tả bệnh lý
                    if (dtMoTa != null) {
                        // sqlEx asks the description table the same existence question as the
                        // result check, with the same key array.
                        string sqlEx = @" SELECT EXISTS
                                                (
                                                     SELECT *
                                                     FROM " + ClsTableName.PsMoTaBenhLy + @"
                                                    WHERE   mabn = :mabn AND
                                                            makb = :makb AND
                                                            macls = :macls AND
                                                            ngaykcb = :ngaykcb
                                                ) ";

                        bool mtExists = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sqlEx,
                         CreateParameters.ParamArray(paramArray))?.ToString() ?? "");

                        // Description rows are written only when none exist yet for the key, so
                        // repeating the save does not duplicate them.
                        if (!mtExists) {
                            // Descriptions are stored with the month and year recomputed from
                            // ngaycd, not with the values the entity arrived with.
                            adMoTa.Insert(dtMoTa, pskhamha.Thangkt, pskhamha.Namkt, trans);
                        }
                    }

                    //Insert vào bảng PhauThuat
                    string thuthuat = "";
                    // This id has the form "CLS.yyyyMMdd.HHmmss" built from ngaycd. The same value
                    // links the indication, the team rows and the procedure row. Two results saved
                    // in the same second therefore share an id.
                    string id = "CLS." + pskhamha.Ngaycd.Year.ToString()
                                        + pskhamha.Ngaycd.Month.ToString("00")
                                        + pskhamha.Ngaycd.Day.ToString("00") + "." +
                                        pskhamha.Ngaycd.Hour.ToString("00")
                                        + pskhamha.Ngaycd.Minute.ToString("00")
                                        + pskhamha.Ngaycd.Second.ToString("00");
                    // The id column is set on the indication only when a team list with rows is
                    // supplied. An empty table counts as no team.
                    if (dtEkip != null) {
                        // Example: a ngaycd at 14:05:09 yields 'CLS.', the four-digit year,
                        // two-digit month and two-digit day, a dot, and then '140509'.
                        if (dtEkip.Rows.Count > 0) {
                            // The leading comma lets this fragment follow nguoi_thuc_hien in the
                            // SET list with no further edits.
                            thuthuat = ", id = :id ";
                        }
                    }

                    // The practitioner recorded as performer is the certificate code of the staff
                    // member behind the hand-over account, not the account name.
                    string pMaNV = objNhanVienAdapter.GetMaNV(pskhamha.Taikhoan_traketqua);
                    // The certificate code is found in two steps: account to staff code, then
                    // staff code to certificate code.
                    string pMaCCHN = objNhanVienAdapter.GetMaCCHN(pMaNV);

                    // dath becomes 1, giolaymau takes Ngayth_yl and ngaykq takes ngaycd. Only
                    // undeleted indications with the exact key are changed, and if none exists the
                    // update has no effect.
                    sql = @" UPDATE  " + ClsTableName.ChiDinhCLS + @" 
                                 SET dath = 1, giolaymau = :ngayth_yl, ngaykq = :ngaykq, nguoi_thuc_hien = :nguoi_thuc_hien " + thuthuat +
                           @" WHERE   mabn = :mabn AND
                                      makb = :makb AND
                                      macls = :macls AND
                                      ngaykcb = :ngaykcb AND
                                      COALESCE(xoa,0) = 0 ";

                    // Two parameter sets are needed because ":id" appears in the statement only
                    // when thuthuat is non-empty.
                    if (!thuthuat.Trim().Equals("")) {
                        object[,] paraArray = new object[,] { { "mabn", pskhamha.Mabn },
                                                              { "makb", pskhamha.Makb },
                                                              { "macls", pskhamha.Macls },
                                                              { "ngaykcb", pskhamha.Ngaykcb },
                                                              { "id", id },
                                                              { "ngaykq", pskhamha.Ngaycd},
                                                              { "nguoi_thuc_hien", pMaCCHN },
                                                              { "ngayth_yl", pskhamha.Ngayth_yl } };

                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                            CreateParameters.ParamArray(paraArray));
                    }
                    else {
                        object[,] paraArray = new object[,] { { "mabn", pskhamha.Mabn },
                                                              { "makb", pskhamha.Makb },
                                                              { "macls", pskhamha.Macls },
                                                              { "ngaykcb", pskhamha.Ngaykcb },
                                                              { "ngaykq", pskhamha.Ngaycd},
                                                              { "nguoi_thuc_hien", pMaCCHN },
                                                              { "ngayth_yl", pskhamha.Ngayth_yl } };

                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                            CreateParameters.ParamArray(paraArray));
                    }

                    //insert bảng psHinhanh
                    if (!objPsHinhAnhAdapter.Exists(trans, pskhamha.Mabn, pskhamha.Makb, pskhamha.Macls, pskhamha.Ngaykcb)) {
                        // The image row uses the recomputed period and the entity's Tenmay, which
                        // can differ from the tenmay argument passed to the stock entry below.
                        objPsHinhAnhAdapter.Insert(trans, pskhamha.Mabn, pskhamha.Makb,
                           pskhamha.Macls, pskhamha.Ngaycd, pskhamha.Thangkt, pskhamha.Namkt,
                           pskhamha.Tenmay);
                    }
                    
                    // When sudungkho is false, Maphim and Soluong are still stored on the result
                    // row, but no stock entry is made.
                    if (sudungkho) {
                        // Film stock is booked only when a film code and a positive quantity are
                        // given. A quantity of 0 books nothing.
                        if (pskhamha.Maphim.Trim().Length > 0 && pskhamha.Soluong > 0) {
                            // noitru is read with ngaykcb compared by date only, unlike the exact
                            // match used for the dath update. If several indications match, the
                            // first row returned supplies the value.
                            sql = @" SELECT noitru  FROM " + ClsTableName.ChiDinhCLS + @" 
                                             WHERE   mabn = :mabn AND
                                                     makb = :makb AND
                                                     macls = :macls AND
                                                     ngaykcb::date = :ngaykcb::date AND
                                                     xoa = 0 ";
                            object[,] param2 = new object[,] { { "mabn", pskhamha.Mabn },
                                                               { "makb", pskhamha.Makb },
                                                               { "macls", pskhamha.Macls },
                                                               { "ngaykcb", pskhamha.Ngaykcb } };

                            // A missing indication gives an empty scalar. "0" + "" parses to 0, so
                            // the entry is treated as outpatient.
                            decimal noitru = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sql,
                                              CreateParameters.ParamArray(param2))?.ToString());

                            // InsertXQ receives the period captured before recomputation, while
                            // the result row itself stores the recomputed month and year.
                            objPsHDXNCLSAdapter.InsertXQ(trans, pskhamha.Mabn, pskhamha.Makb, pskhamha.Macls, noitru,
                               pskhamha.Ngaycd, pskhamha.Maphim, pskhamha.Soluong, taikhoan, tenmay, thangkt_old, namkt_old);

                        }
                    }

                    if (dtEkip != null) {
                        // The catalog, team and procedure adapters are created on each save with
                        // mabvbh.
                        DmCLSAdapter clsAd = new DmCLSAdapter(mabvbh);

                        EkipAdapter ekAd = new EkipAdapter(mabvbh);

                        // A blank procedure category causes the team rows below to be skipped even
                        // when dtEkip has rows, although the id has already been written to the
                        // indication above.
                        string mloai_ptnv = clsAd.GetMaloaiPT_TT(pskhamha.Macls);

                        if (dtEkip.Rows.Count > 0) {
                            // Team and procedure rows are written only when the exam has a
                            // procedure category. Otherwise the team table is ignored.
                            if (!mloai_ptnv.Trim().Equals("")) {
                                foreach (DataRow dr in dtEkip.Rows) {
                                    // Each team row must carry manv and loai columns. A DBNull
                                    // cell becomes an empty string through ToString.
                                    string manv = dr["manv"]?.ToString() ?? "";
                                    string loai = dr["loai"]?.ToString() ?? "";

                                    // Every team row is passed an amount of 0 and a trailing 0.
                                    decimal sotien = 0;
                                    // Flag 1 when the result belongs to a medical record (maba
                                    // non-empty), 0 for a plain visit. Maba must not be null here.
                                    decimal noitru = (pskhamha.Maba.Trim().Equals("") ? 0 : 1);
                                    // Each team row shares the id, period, patient, visit and
                                    // maba. Only manv and loai change from row to row.
                                    ekAd.Insert(trans, manv, loai, id, pskhamha.Thangkt, pskhamha.Namkt, pskhamha.Mabn, pskhamha.Makb, pskhamha.Maba, mloai_ptnv, sotien, noitru, 0);
                                }

                                PhauThuatAdapter ptad = new PhauThuatAdapter(mabvbh);
                                // One procedure row is written after all team rows and carries the
                                // same id, madv and period.
                                ptad.Insert(pskhamha.Mabn, pskhamha.Makb, pskhamha.Maba, pskhamha.Macls, pskhamha.Ngaycd, mloai_ptnv,
                                    taikhoan, tenmay, id, madv, pskhamha.Thangkt, pskhamha.Namkt, trans);
                            }
                        }
                    }

                    // ketqua becomes 1 only after every step above has returned without an
                    // exception.
                    ketqua = 1;
                }

                // The commit also runs on the code 2 path. Nothing has been written on that path,
                // so it only ends the transaction.
                trans.Commit();
            }
            catch (NpgsqlException ex) {
                // A database error anywhere in the save rolls back every row written so far in
                // this transaction.
                trans.Rollback();
                throw ex;
            }

            finally {
                trans.Dispose();
            }

            return ketqua;
        }

        private string getMoTaSieuAmTim(DataTable dtMota, int loai) {
            // This adds the mamt2 column to the caller's table, so a table that already has mamt2
            // throws DuplicateNameException. The caller's table keeps the extra column afterwards.
            DataColumn dc = new DataColumn("mamt2", Type.GetType("System.Int32"));
            dtMota.Columns.Add(dc);

            //Sắp xếp lại Mota theo thứ tự
            foreach (DataRow dr in dtMota.Rows) {
                // The codes are copied to an integer column because sorting the text codes would
                // put "10" before "2". The "0" prefix turns an empty code into 0, so such rows
                // sort first.
                int mamt = int.Parse("0" + dr["mamt"]?.ToString());
                dr["mamt2"] = mamt;
            }
            // AcceptChanges is called so the sorted copy below holds unchanged rows.
            dtMota.AcceptChanges();

            // Only the view is sorted, so dtMota's own rows keep their order. The sorted copy is
            // built from the view.
            dtMota.DefaultView.Sort = "mamt2";

            // ToTable applies the view's sort, so dtMota2 holds the rows in numeric code order and
            // still carries mamt2, which sortMoTaSieuAmTim10 relies on.
            DataTable dtMota2 = dtMota.DefaultView.ToTable().Copy();

            string result = "";
            // Each configuration type has its own code-to-label table. Any other type, including
            // 5, returns an empty description.
            switch (loai) {
                case 3://sieu_am-tim-oszilokope(loai=3)
                    result = this.getMoTaSieuAmTim3(dtMota2);
                    break;
                case 4://sieu_am-tim-color(loai=4)
                case 6://sieu_am-tim-echo(loai=6)
                    result = this.getMoTaSieuAmTim4_6(dtMota2);
                    break;
                case 10://sieu_am-tim-4d(loai=10)
                    result = this.getMoTaSieuAmTim10(dtMota2);
                    break;
                case 5://sieu_am-tim-4d(loai=5) Không dùng
                    break;
            }

            // An unlisted loai, 5 included, leaves result empty, and the caller then stores an
            // empty Mota_text.
            return result;
        }

        /// <summary>
        /// Mô tả bệnh lý siêu âm tim oszilokope (TIM)(loai=3)
        /// </summary>
        /// <param name="dtMota"></param>
        /// <returns></returns>
        private string getMoTaSieuAmTim3(DataTable dtMota) {
            // Rows are expected in ascending code order. Section headings are embedded in the
            // labels of codes 14 and 33, and of 40, 47 and 51, so any other order scatters them.
            string result = "I/ TM\n";

            foreach (DataRow dtr in dtMota.Rows) {
                // The code is compared as text, so '01' or ' 1' does not match case '1' and falls
                // to the default branch.
                string mamt = dtr["mamt"]?.ToString() ?? "";

                string tenmt = "";
                string dvt = "";
                switch (mamt) {
                    // Codes 1 to 13 form the first section, whose heading is already in result.
                    // Their units are mm or %.
                    case "1":
                        //tab1
                        tenmt = "- IVSd";
                        dvt = "mm";
                        break;
                    case "2":
                        tenmt = "- LVDd";
                        dvt = "mm";
                        break;
                    case "3":
                        tenmt = "- PVWd";
                        dvt = "mm";
                        break;
                    case "4":
                        tenmt = "- IVSs";
                        dvt = "mm";
                        break;
                    case "5":
                        tenmt = "- LVDs";
                        dvt = "mm";
                        break;
                    case "6":
                        tenmt = "- PVWs";
                        dvt = "mm";
                        break;
                    case "7":
                        tenmt = "- EF";
                        dvt = "%";
                        break;
                    case "8":
                        tenmt = "- FS";
                        dvt = "%";
                        break;
                    case "9":
                        tenmt = "- RVDd";
                        dvt = "mm";
                        break;
                    case "10":
                        tenmt = "- A0";
                        dvt = "mm";
                        break;
                    case "11":
                        tenmt = "- LA";
                        dvt = "mm";
                        break;
                    case "12":
                        tenmt = "- AVD";
                        dvt = "mm";
                        break;
                    case "13":
                        tenmt = "- RA";
                        dvt = "mm";
                        break;
                    // Code 14 opens section II. Its label starts with the heading and a newline,
                    // so the heading prints directly before the Situs line.
                    case "14":
                        //tab2
                        tenmt = "II/ 2D\n- Situs";
                        dvt = "";
                        break;
                    case "15":
                        tenmt = "- SVC";
                        dvt = "";
                        break;
                    case "16":
                        tenmt = "- IVC";
                        dvt = "";
                        break;
                    case "17":
                        tenmt = "- PV";
                        dvt = "";
                        break;
                    case "18":
                        tenmt = "- TPA";
                        dvt = "";
                        break;
                    case "19":
                        tenmt = "- LPA";
                        dvt = "";
                        break;
                    case "20":
                        tenmt = "- RPA";
                        dvt = "";
                        break;
                    case "21":
                        tenmt = "- A0";
                        dvt = "";
                        break;
                    case "22":
                        tenmt = "- LA";
                        dvt = "";
                        break;
                    case "23":
                        tenmt = "- MVO (2D)";
                        dvt = "cm2";
                        break;
                    case "24":
                        tenmt = "- LV";
                        dvt = "";
                        break;
                    case "25":
                        tenmt = "- MV";
                        dvt = "";
                        break;
                    case "26":
                        tenmt = "- A0V";
                        dvt = "";
                        break;
                    case "27":
                        tenmt = "- IVS";
                        dvt = "";
                        break;
                    case "28":
                        tenmt = "- RA";
                        dvt = "";
                        break;
                    case "29":
                        tenmt = "- RV";
                        dvt = "";
                        break;
                    case "30":
                        tenmt = "- TV";
                        dvt = "";
                        break;
                    case "31":
                        tenmt = "- PAV";
                        dvt = "";
                        break;
                    case "32":
                        tenmt = "- CS";
                        dvt = "";
                        break;
                    // Code 33 opens section III and its first subsection together, in one label.
                    case "33":
                        //tab3
                        tenmt = "III/ DOPPLER\n1/ Mitral\n- Vp";
                        dvt = "m/s";
                        break;
                    case "34":
                        tenmt = "- Gp";
                        dvt = "mmHg";
                        break;
                    case "35":
                        tenmt = "- Ga";
                        dvt = "mmHg";
                        break;
                    case "36":
                        tenmt = "- E/A";
                        dvt = "";
                        break;
                    case "37":
                        tenmt = "- MVO(pht)";
                        dvt = "cm2";
                        break;
                    case "38":
                        tenmt = "- MR";
                        dvt = "";
                        break;
                    case "39":
                        tenmt = "- MS";
                        dvt = "";
                        break;
                    // Codes 40, 47 and 51 each open a numbered subsection of section III in the
                    // same way.
                    case "40":
                        tenmt = "2/ Aortic\n- Vp";
                        dvt = "m/s";
                        break;
                    case "41":
                        tenmt = "- Gp";
                        dvt = "mmHg";
                        break;
                    case "42":
                        tenmt = "- Ga";
                        dvt = "mmHg";
                        break;
                    case "43":
                        tenmt = "- AS";
                        dvt = "";
                        break;
                    case "44":
                        tenmt = "- AR";
                        dvt = "";
                        break;
                    case "45":
                        tenmt = "- PHT";
                        dvt = "mmHg";
                        break;
                    case "46":
                        tenmt = "- TDDE";
                        dvt = "mmHg";
                        break;
                    case "47":
                        tenmt = "3/ Tricupid\n- Va";
                        dvt = "m/s";
                        break;
                    case "48":
                        tenmt = "- Gp";
                        dvt = "mmHg";
                        break;
                    case "49":
                        tenmt = "- TR";
                        dvt = "mmHg";
                        break;
                    case "50":
                        tenmt = "- PAPs";
                        dvt = "mmHg";
                        break;
                    case "51":
                        tenmt = "4/ Pulmonary\n- Vp";
                        dvt = "m/s";
                        break;
                    case "52":
                        tenmt = "- Gp";
                        dvt = "mmHg";
                        break;
                    case "53":
                        tenmt = "- Ga";
                        dvt = "mmHg";
                        break;
                    case "54":
                        tenmt = "- PR";
                        dvt = "";
                        break;
                    // Code 55 is the last item of this layout, which the newline rule below
                    // depends on.
                    case "55":
                        tenmt = "- PAPa";
                        dvt = "mmHg";
                        break;
                    // Unknown codes still print a line, with an empty label and unit followed by
                    // their value.
                    default:
                        tenmt = "";
                        dvt = "";
                        break;
                }

                // Code 55 is the last item of this layout and gets no trailing newline. If it is
                // not the last row present, the next item is joined onto its line.
                if (mamt.Trim().Equals("55")) {
                    // Example: code 55 with value 30 appends '- PAPa: 30 mmHg' and no newline.
                    result = result + tenmt + ": " + dtr["diengiai1"]?.ToString() + " " + dvt;
                }
                else {
                    // Example: code 1 with value 9 appends '- IVSd: 9 mm' and a newline. An empty
                    // value still prints the label, a colon and the unit.
                    result = result + tenmt + ": " + dtr["diengiai1"]?.ToString() + " " + dvt + "\n";
                }
            }
            // A code that appears in two rows prints twice, once per row, in row order.
            return result;
        }

        /// <summary>
        /// Mô tả bệnh lý siêu âm tim color (IM),Echo (TM)
        /// </summary>
        /// <param name="dtMota"></param>
        /// <returns></returns>
        private string getMoTaSieuAmTim4_6(DataTable dtMota) {
            // The layout for types 4 and 6. Headings are embedded in the labels of codes 6, 14,
            // 15, 17, 21, 26, 35, 46 and 52, so ascending code order is required.
            string result = "I/ TM\n*. Tâm trương:\n";
            // Rows must already be in numeric code order; getMoTaSieuAmTim prepares that order
            // before calling this layout.
            foreach (DataRow dtr in dtMota.Rows) {
                string mamt = dtr["mamt"]?.ToString() ?? "";

                string tenmt = "";
                string dvt = "";
                // The code is matched as text, as in getMoTaSieuAmTim3.
                switch (mamt) {
                    case "1":
                        tenmt = "- Vách liên thất IVSd";
                        dvt = "mm";
                        break;
                    case "2":
                        tenmt = "- ĐK thất trái LVDd";
                        dvt = "mm";
                        break;
                    case "3":
                        tenmt = "- Thành sau thất trái PVWd";
                        dvt = "mm";
                        break;
                    case "4":
                        tenmt = "- Phân suất tống máu EF";
                        dvt = "%";
                        break;
                    case "5":
                        tenmt = "- Phân suất co rút FS";
                        dvt = "%";
                        break;
                    // Code 6 opens the second starred group of section I, so its label starts with
                    // that heading.
                    case "6":
                        tenmt = "*. Tâm thu:\n- Vách liên thất IVSs";
                        dvt = "mm";
                        break;
                    case "7":
                        tenmt = "- ĐK thất trái LVDs";
                        dvt = "mm";
                        break;
                    case "8":
                        tenmt = "- Thành sau PVWs";
                        dvt = "mm";
                        break;
                    case "9":
                        tenmt = "- Thất phải RV";
                        dvt = "mm";
                        break;
                    case "10":
                        tenmt = "- RA";
                        dvt = "mm";
                        break;
                    case "11":
                        tenmt = "- Nhĩ trái LA";
                        dvt = "mm";
                        break;
                    case "12":
                        tenmt = "- ĐK gốc van ĐMC";
                        dvt = "mm";
                        break;
                    case "13":
                        tenmt = "- Độ mở van ĐMC AVs";
                        dvt = "mm";
                        break;
                    // Code 14 opens section II, as in getMoTaSieuAmTim3.
                    case "14":
                        tenmt = "II/ 2D\n- Situs";
                        dvt = "";
                        break;
                    case "15":
                        tenmt = "*. Van 2 lá:\n- Vòng van";
                        dvt = "mm";
                        break;
                    case "16":
                        tenmt = "- Độ dài lá van trước";
                        dvt = "mm";
                        break;
                    // Code 17 adds two heading lines before its own item, so its label spans three
                    // lines.
                    case "17":
                        tenmt = "*. Mạch máu lớn:\n+ ĐKĐM chủ:\n   - Ngang van";
                        dvt = "mm";
                        break;
                    case "18":
                        tenmt = "   - ĐMC lên";
                        dvt = "mm";
                        break;
                    case "19":
                        tenmt = "   - ĐMC ngang";
                        dvt = "mm";
                        break;
                    case "20":
                        tenmt = "   - Eo ĐMC";
                        dvt = "mm";
                        break;
                    case "21":
                        tenmt = "+ ĐKĐM phổi:\n   - Vòng van";
                        dvt = "mm";
                        break;
                    case "22":
                        tenmt = "   - Thân";
                        dvt = "mm";
                        break;
                    case "23":
                        tenmt = "   - ĐMC (P)";
                        dvt = "mm";
                        break;
                    case "24":
                        tenmt = "   - ĐMC (T)";
                        dvt = "mm";
                        break;
                    case "25":
                        tenmt = "Màng ngoài tim";
                        dvt = "mm";
                        break;
                    // Code 26 opens section III with its first starred group.
                    case "26":
                        tenmt = "III/ DOPPLER\n*. Dòng qua van 2 lá:\n- Vận tốc tối đa";
                        dvt = "m/s";
                        break;
                    case "27":
                        tenmt = "- E/A";
                        dvt = "";
                        break;
                    case "28":
                        tenmt = "- Độ chênh áp tối đa";
                        dvt = "mmHg";
                        break;
                    case "29":
                        tenmt = "- Trung bình";
                        dvt = "mmHg";
                        break;
                    case "30":
                        tenmt = "- Hẹp van 2 lá";
                        dvt = "";
                        break;
                    case "31":
                        tenmt = "- Diện tích mở van";
                        dvt = "cm2";
                        break;
                    case "32":
                        tenmt = "- SM(PHT)";
                        dvt = "cm2";
                        break;
                    case "33":
                        tenmt = "- Hở van 2 lá";
                        dvt = "";
                        break;
                    case "34":
                        tenmt = "- Mức độ";
                        dvt = "";
                        break;
                    case "35":
                        tenmt = "*. Dòng qua van ĐMC:\n- Vận tốc tối đa";
                        dvt = "m/s";
                        break;
                    case "36":
                        tenmt = "- Độ chênh áp tối đa";
                        dvt = "mmHg";
                        break;
                    case "37":
                        tenmt = "- Trung bình";
                        dvt = "mmHg";
                        break;
                    case "38":
                        tenmt = "- Hẹp van ĐMC";
                        dvt = "";
                        break;
                    case "39":
                        tenmt = "- Diện tích mở van: S.Ao";
                        dvt = "cm2";
                        break;
                    case "40":
                        tenmt = "- Hở van ĐMC";
                        dvt = "";
                        break;
                    case "41":
                        tenmt = "- Mức độ";
                        dvt = "";
                        break;
                    case "42":
                        tenmt = "- Áp lực bán thời gian PHT";
                        dvt = "";
                        break;
                    case "43":
                        tenmt = "- ĐK dòng phụt ngược tại gốc";
                        dvt = "mm";
                        break;
                    case "44":
                        tenmt = "- Mức độ lan dòng phụt ngược";
                        dvt = "";
                        break;
                    case "45":
                        tenmt = "- Hiệu ứng Doppler cuối tâm trương EDTD";
                        dvt = "Cm/s";
                        break;
                    case "46":
                        tenmt = "*. Dòng qua van 3 lá:\n- Vận tốc tối đa dòng hở";
                        dvt = "m/s";
                        break;
                    case "47":
                        tenmt = "- Áp lực tâm thu ĐMP (PAPs)";
                        dvt = "mmHg";
                        break;
                    case "48":
                        tenmt = "- Hẹp van 3 lá";
                        dvt = "";
                        break;
                    case "49":
                        tenmt = "- Mức độ";
                        dvt = "";
                        break;
                    case "50":
                        tenmt = "- Hở van 3 lá";
                        dvt = "";
                        break;
                    case "51":
                        tenmt = "- Mức độ";
                        dvt = "";
                        break;
                    case "52":
                        tenmt = "*. Dòng qua van ĐMP\n- Vận tốc tối đa";
                        dvt = "m/s";
                        break;
                    case "53":
                        tenmt = "- Độ chênh áp tối đa";
                        dvt = "mmHg";
                        break;
                    case "54":
                        tenmt = "- Trung bình";
                        dvt = "mmHg";
                        break;
                    case "55":
                        tenmt = "- Hở van ĐMP";
                        dvt = "";
                        break;
                    case "56":
                        tenmt = "- Áp lực ĐMP trung bình (PAPmoy)";
                        dvt = "";
                        break;
                    case "57":
                        tenmt = "- Qp/Qs";
                        dvt = "";
                        break;
                    case "58":
                        tenmt = "- Áp lực ĐMP tâm trương (PAPdias)";
                        dvt = "";
                        break;
                    case "59":
                        tenmt = "- Dòng bất thường qua vách liên thất";
                        dvt = "";
                        break;
                    case "60":
                        tenmt = "- GdPVG/VD";
                        dvt = "";
                        break;
                    case "61":
                        tenmt = "- Dòng bất thường qua vách liên nhĩ";
                        dvt = "";
                        break;
                    default:
                        tenmt = "";
                        dvt = "";
                        break;
                }

                // Code 61 is the final item and has no trailing newline.
                if (mamt.Trim().Equals("61")) {
                    // Example: code 61 with value 'x' appends the label, then ': x ' and no
                    // newline. The space before the empty unit stays at the end.
                    result = result + tenmt + ": " + dtr["diengiai1"]?.ToString() + " " + dvt;
                }
                else {
                    result = result + tenmt + ": " + dtr["diengiai1"]?.ToString() + " " + dvt + "\n";
                }
            }
            return result;
        }

        /// <summary>
        /// Sắp xếp lại mô tả bệnh lý Sa Tim4D
        /// </summary>
        /// <param name="dtMota"></param>
        /// <returns></returns>
        private DataTable sortMoTaSieuAmTim10(DataTable dtMota) {
            // This works on a copy, so the caller's row order is unchanged. It expects the mamt2
            // column already added by getMoTaSieuAmTim.
            DataTable dtMota2 = dtMota.Copy();

            // Each row's mamt2 is rewritten from its text code. Only the copy changes.
            foreach (DataRow dtr in dtMota2.Rows) {
                string mamt = dtr["mamt"]?.ToString() ?? "";

                // Codes 62-68 were added later to the 4D layout and have to sit between existing
                // items. Example: 62-64 become 26-28, right after code 25, and old 26 moves to 29.
                // Unlisted codes keep their earlier numeric mamt2.
                switch (mamt) {
                    // Codes 1 to 25 keep the value getMoTaSieuAmTim already wrote, so these cases
                    // only restate it.
                    case "1":
                        dtr["mamt2"] = 1;
                        break;
                    case "2":
                        dtr["mamt2"] = 2;
                        break;
                    case "3":
                        dtr["mamt2"] = 3;
                        break;
                    case "4":
                        dtr["mamt2"] = 4;
                        break;
                    case "5":
                        dtr["mamt2"] = 5;
                        break;
                    case "6":
                        dtr["mamt2"] = 6;
                        break;
                    case "7":
                        dtr["mamt2"] = 7;
                        break;
                    case "8":
                        dtr["mamt2"] = 8;
                        break;
                    case "9":
                        dtr["mamt2"] = 9;
                        break;
                    case "10":
                        dtr["mamt2"] = 10;
                        break;
                    case "11":
                        dtr["mamt2"] = 11;
                        break;
                    case "12":
                        dtr["mamt2"] = 12;
                        break;
                    case "13":
                        dtr["mamt2"] = 13;
                        break;
                    case "14":
                        dtr["mamt2"] = 14;
                        break;
                    case "15":
                        dtr["mamt2"] = 15;
                        break;
                    case "16":
                        dtr["mamt2"] = 16;
                        break;
                    case "17":
                        dtr["mamt2"] = 17;
                        break;
                    case "18":
                        dtr["mamt2"] = 18;
                        break;
                    case "19":
                        dtr["mamt2"] = 19;
                        break;
                    case "20":
                        dtr["mamt2"] = 20;
                        break;
                    case "21":
                        dtr["mamt2"] = 21;
                        break;
                    case "22":
                        dtr["mamt2"] = 22;
                        break;
                    case "23":
                        dtr["mamt2"] = 23;
                        break;
                    case "24":
                        dtr["mamt2"] = 24;
                        break;
                    case "25":
                        dtr["mamt2"] = 25;
                        break;
                    case "62":
                        dtr["mamt2"] = 26;
                        break;
                    case "63":
                        dtr["mamt2"] = 27;
                        break;
                    case "64":
                        dtr["mamt2"] = 28;
                        break;
                    case "26":
                        dtr["mamt2"] = 29;
                        break;
                    case "27":
                        dtr["mamt2"] = 30;
                        break;
                    case "28":
                        dtr["mamt2"] = 31;
                        break;
                    case "29":
                        dtr["mamt2"] = 32;
                        break;
                    case "30":
                        dtr["mamt2"] = 33;
                        break;
                    case "31":
                        dtr["mamt2"] = 34;
                        break;
                    case "32":
                        dtr["mamt2"] = 35;
                        break;
                    case "33":
                        dtr["mamt2"] = 36;
                        break;
                    case "34":
                        dtr["mamt2"] = 37;
                        break;
                    // Codes 65 and 66 take 38 and 39, after code 34 at 37 and before code 35 at
                    // 40.
                    case "65":
                        dtr["mamt2"] = 38;
                        break;
                    case "66":
                        dtr["mamt2"] = 39;
                        break;
                    case "35":
                        dtr["mamt2"] = 40;
                        break;
                    case "36":
                        dtr["mamt2"] = 41;
                        break;
                    case "37":
                        dtr["mamt2"] = 42;
                        break;
                    case "38":
                        dtr["mamt2"] = 43;
                        break;
                    case "39":
                        dtr["mamt2"] = 44;
                        break;
                    case "40":
                        dtr["mamt2"] = 45;
                        break;
                    case "41":
                        dtr["mamt2"] = 46;
                        break;
                    // Code 67 takes 47, between code 41 at 46 and code 42 at 48.
                    case "67":
                        dtr["mamt2"] = 47;
                        break;
                    case "42":
                        dtr["mamt2"] = 48;
                        break;
                    case "43":
                        dtr["mamt2"] = 49;
                        break;
                    case "44":
                        dtr["mamt2"] = 50;
                        break;
                    case "45":
                        dtr["mamt2"] = 51;
                        break;
                    // Code 68 takes 52, between code 45 at 51 and code 46 at 53.
                    case "68":
                        dtr["mamt2"] = 52;
                        break;
                    case "46":
                        dtr["mamt2"] = 53;
                        break;
                    case "47":
                        dtr["mamt2"] = 54;
                        break;
                    case "48":
                        dtr["mamt2"] = 55;
                        break;
                    case "49":
                        dtr["mamt2"] = 56;
                        break;
                    case "50":
                        dtr["mamt2"] = 57;
                        break;
                    case "51":
                        dtr["mamt2"] = 58;
                        break;
                    case "52":
                        dtr["mamt2"] = 59;
                        break;
                    case "53":
                        dtr["mamt2"] = 60;
                        break;
                    case "54":
                        dtr["mamt2"] = 61;
                        break;
                    case "55":
                        dtr["mamt2"] = 62;
                        break;
                    case "56":
                        dtr["mamt2"] = 63;
                        break;
                    case "57":
                        dtr["mamt2"] = 64;
                        break;
                    case "58":
                        dtr["mamt2"] = 65;
                        break;
                    case "59":
                        dtr["mamt2"] = 66;
                        break;
                    case "60":
                        dtr["mamt2"] = 67;
                        break;
                    // Code 61 takes 68, the largest value assigned, so it stays last after
                    // sorting.
                    case "61":
                        dtr["mamt2"] = 68;
                        break;
                }
            }
            // AcceptChanges runs before the view is sorted, as in getMoTaSieuAmTim, so the copy
            // holds unchanged rows.
            dtMota2.AcceptChanges();

            dtMota2.DefaultView.Sort = "mamt2";

            // ToTable applies the sort, and Copy returns an independent table.
            dtMota2 = dtMota2.DefaultView.ToTable().Copy();

            return dtMota2;
        }

        /// <summary>
        /// Mô tả bệnh lý siêu âm 4d
        /// </summary>
        /// <param name="dtMota"></param>
        /// <returns></returns>
        private string getMoTaSieuAmTim10(DataTable dtMota) {
            //Sắp xếp lại mô tả 
            dtMota = this.sortMoTaSieuAmTim10(dtMota);

            // This layout is the layout of types 4 and 6 with a 3D section inserted after code 25.
            // The later Doppler section is numbered IV instead of III.
            string result = "I/ TM\n*. Tâm trương:\n";
            foreach (DataRow dtr in dtMota.Rows) {
                string mamt = dtr["mamt"]?.ToString() ?? "";

                string tenmt = "";
                string dvt = "";
                switch (mamt) {
                    case "1":
                        tenmt = "- Vách liên thất IVSd";
                        dvt = "mm";
                        break;
                    case "2":
                        tenmt = "- ĐK thất trái LVDd";
                        dvt = "mm";
                        break;
                    case "3":
                        tenmt = "- Thành sau thất trái PVWd";
                        dvt = "mm";
                        break;
                    case "4":
                        tenmt = "- Phân suất tống máu EF";
                        dvt = "%";
                        break;
                    case "5":
                        tenmt = "- Phân suất co rút FS";
                        dvt = "%";
                        break;
                    case "6":
                        tenmt = "*. Tâm thu:\n- Vách liên thất IVSs";
                        dvt = "mm";
                        break;
                    case "7":
                        tenmt = "- ĐK thất trái LVDs";
                        dvt = "mm";
                        break;
                    case "8":
                        tenmt = "- Thành sau PVWs";
                        dvt = "mm";
                        break;
                    case "9":
                        tenmt = "- Thất phải RV";
                        dvt = "mm";
                        break;
                    case "10":
                        tenmt = "- RA";
                        dvt = "mm";
                        break;
                    case "11":
                        tenmt = "- Nhĩ trái LA";
                        dvt = "mm";
                        break;
                    case "12":
                        tenmt = "- ĐK gốc van ĐMC";
                        dvt = "mm";
                        break;
                    case "13":
                        tenmt = "- Độ mở van ĐMC AVs";
                        dvt = "mm";
                        break;
                    case "14":
                        tenmt = "II/ 2D\n- Situs";
                        dvt = "";
                        break;
                    case "15":
                        tenmt = "*. Van 2 lá:\n- Vòng van";
                        dvt = "mm";
                        break;
                    case "16":
                        tenmt = "- Độ dài lá van trước";
                        dvt = "mm";
                        break;
                    case "17":
                        tenmt = "*. Mạch máu lớn:\n+ ĐKĐM chủ:\n   - Ngang van";
                        dvt = "mm";
                        break;
                    case "18":
                        tenmt = "   - ĐMC lên";
                        dvt = "mm";
                        break;
                    case "19":
                        tenmt = "   - ĐMC ngang";
                        dvt = "mm";
                        break;
                    case "20":
                        tenmt = "   - Eo ĐMC";
                        dvt = "mm";
                        break;
                    case "21":
                        tenmt = "+ ĐKĐM phổi:\n   - Vòng van";
                        dvt = "mm";
                        break;
                    case "22":
                        tenmt = "   - Thân";
                        dvt = "mm";
                        break;
                    case "23":
                        tenmt = "   - ĐMC (P)";
                        dvt = "mm";
                        break;
                    case "24":
                        tenmt = "   - ĐMC (T)";
                        dvt = "mm";
                        break;
                    case "25":
                        tenmt = "Màng ngoài tim";
                        dvt = "mm";
                        break;
                    // Code 62 opens the inserted section III, which is why sortMoTaSieuAmTim10
                    // places it right after code 25.
                    case "62":
                        tenmt = "III/ 3D\n- EF";
                        dvt = "";
                        break;
                    case "63":
                        tenmt = "- Sức căng cơ tim";
                        dvt = "";
                        break;
                    case "64":
                        tenmt = "- Giảm động căng";
                        dvt = "";
                        break;
                    // Code 26 is labelled IV here, not III as in getMoTaSieuAmTim4_6.
                    case "26":
                        tenmt = "IV/ DOPPLER\n*. Dòng qua van 2 lá:\n- Vận tốc tối đa";
                        dvt = "m/s";
                        break;
                    case "27":
                        tenmt = "- E/A";
                        dvt = "";
                        break;
                    case "28":
                        tenmt = "- Độ chênh áp tối đa";
                        dvt = "mmHg";
                        break;
                    case "29":
                        tenmt = "- Trung bình";
                        dvt = "mmHg";
                        break;
                    case "30":
                        tenmt = "- Hẹp van 2 lá";
                        dvt = "";
                        break;
                    case "31":
                        tenmt = "- Diện tích mở van";
                        dvt = "cm2";
                        break;
                    case "32":
                        tenmt = "- SM(PHT)";
                        dvt = "cm2";
                        break;
                    case "33":
                        tenmt = "- Hở van 2 lá";
                        dvt = "";
                        break;
                    case "34":
                        tenmt = "- Mức độ";
                        dvt = "";
                        break;
                    // Codes 65 and 66 extend the first Doppler group after code 34.
                    case "65":
                        tenmt = "- Type";
                        dvt = "";
                        break;
                    case "66":
                        tenmt = "- Thể tích dòng hở";
                        dvt = "";
                        break;
                    case "35":
                        tenmt = "*. Dòng qua van ĐMC:\n- Vận tốc tối đa";
                        dvt = "m/s";
                        break;
                    case "36":
                        tenmt = "- Độ chênh áp tối đa";
                        dvt = "mmHg";
                        break;
                    case "37":
                        tenmt = "- Trung bình";
                        dvt = "mmHg";
                        break;
                    case "38":
                        tenmt = "- Hẹp van ĐMC";
                        dvt = "";
                        break;
                    case "39":
                        tenmt = "- Diện tích mở van: S.Ao";
                        dvt = "cm2";
                        break;
                    case "40":
                        tenmt = "- Hở van ĐMC";
                        dvt = "";
                        break;
                    case "41":
                        tenmt = "- Mức độ";
                        dvt = "";
                        break;
                    // Code 67 sits between 41 and 42 in the sorted order and extends the second
                    // Doppler group.
                    case "67":
                        tenmt = "- Type";
                        dvt = "";
                        break;
                    case "42":
                        tenmt = "- Áp lực bán thời gian PHT";
                        dvt = "";
                        break;
                    case "43":
                        tenmt = "- ĐK dòng phụt ngược tại gốc";
                        dvt = "mm";
                        break;
                    case "44":
                        tenmt = "- Mức độ lan dòng phụt ngược";
                        dvt = "";
                        break;
                    case "45":
                        tenmt = "- Hiệu ứng Doppler cuối tâm trương EDTD";
                        dvt = "Cm/s";
                        break;
                    // Code 68 follows code 45 in the sorted order.
                    case "68":
                        tenmt = "- Thể tích dòng hở";
                        dvt = "";
                        break;
                    case "46":
                        tenmt = "*. Dòng qua van 3 lá:\n- Vận tốc tối đa dòng hở";
                        dvt = "m/s";
                        break;
                    case "47":
                        tenmt = "- Áp lực tâm thu ĐMP (PAPs)";
                        dvt = "mmHg";
                        break;
                    case "48":
                        tenmt = "- Hẹp van 3 lá";
                        dvt = "";
                        break;
                    case "49":
                        tenmt = "- Mức độ";
                        dvt = "";
                        break;
                    case "50":
                        tenmt = "- Hở van 3 lá";
                        dvt = "";
                        break;
                    case "51":
                        tenmt = "- Mức độ";
                        dvt = "";
                        break;
                    case "52":
                        tenmt = "*. Dòng qua van ĐMP\n- Vận tốc tối đa";
                        dvt = "m/s";
                        break;
                    case "53":
                        tenmt = "- Độ chênh áp tối đa";
                        dvt = "mmHg";
                        break;
                    case "54":
                        tenmt = "- Trung bình";
                        dvt = "mmHg";
                        break;
                    case "55":
                        tenmt = "- Hở van ĐMP";
                        dvt = "";
                        break;
                    case "56":
                        tenmt = "- Áp lực ĐMP trung bình (PAPmoy)";
                        dvt = "";
                        break;
                    case "57":
                        tenmt = "- Qp/Qs";
                        dvt = "";
                        break;
                    case "58":
                        tenmt = "- Áp lực ĐMP tâm trương (PAPdias)";
                        dvt = "";
                        break;
                    case "59":
                        tenmt = "- Dòng bất thường qua vách liên thất";
                        dvt = "";
                        break;
                    case "60":
                        tenmt = "- GdPVG/VD";
                        dvt = "";
                        break;
                    case "61":
                        tenmt = "- Dòng bất thường qua vách liên nhĩ";
                        dvt = "";
                        break;
                    default:
                        tenmt = "";
                        dvt = "";
                        break;
                }

                // Code 61 ends the layout here as well, even though 62-68 exist, because the
                // reorder places them before it.
                if (mamt.Trim().Equals("61")) {
                    result = result + tenmt + ": " + dtr["diengiai1"]?.ToString() + " " + dvt;
                }
                else {
                    result = result + tenmt + ": " + dtr["diengiai1"]?.ToString() + " " + dvt + "\n";
                }
            }
            // As in the other layouts, result holds the heading text even when dtMota has no rows.
            return result;
        }

        /// <summary>
        /// Phương thức xóa phát sinh lâm sàng HÌnh ẢNh
        /// </summary>
        /// <param name="paraColumn"></param>
        /// <param name="paraValue"></param>
        public void Delete(object paraColumn, object paraValue) {
            // The column name is concatenated into the statement text; only the value is bound.
            // Matching is case-insensitive on both sides.
            string pColumnDelete = paraColumn?.ToString() ?? ""; //Bộ lọc cột
            string pValueDelete = paraValue?.ToString() ?? ""; //Giá trị cột 

            try {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Example: ('mabn', 'AB12') deletes every result row whose mabn, lower-cased,
                // equals 'ab12'. An empty column name produces LOWER() and the statement fails.
                string sql = @" DELETE FROM " + ClsTableName.PsKhamHA + @" WHERE LOWER(" + pColumnDelete + ") = LOWER(:value)";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                    new NpgsqlParameter("value", pValueDelete));

                // Every matching row is removed by one statement. No description, image or
                // indication rows are touched.
                trans.Commit();
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Phương thức cập nhật phát sinh lâm sàng Hình ảnh
        /// </summary>
        /// <param name="entity"></param>
        public void Update(IEntity entity, DataTable dtMoTa) {

            try {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                pskhamha = (PsKhamHA)entity;
                // ngaykcb is in the SET list, not the WHERE, so every row of the visit with this
                // exam and maba gets the entity's ngaykcb. maba is matched through COALESCE, so an
                // entity with an empty Maba matches rows whose maba is null or empty. ngaycd is
                // stamped from the server clock.
                string sql = @" UPDATE   " + ClsTableName.PsKhamHA + @" SET
                                     diung = :diung, divat = :divat, ketquacu = :ketquacu, ketluan = :ketluan,
                                     loidan = :loidan, ghichu = :ghichu, tenmay = :tenmay, taikhoan = :taikhoan,
                                     manv = :manv, madv = :madv, maphong = maphong, ngaycd = LOCALTIMESTAMP,
                                     mabl = :mabl, ngaykcb = :ngaykcb, maphim = :maphim, soluong = :soluong,
                                     mabt = :mabt, lanchup = :lanchup, mamay = :mamay
                               WHERE    mabn = :mabn AND makb = :makb AND
                                        COALESCE(maba,'') = :maba AND macls = :macls ";

                // SetParameter must supply every placeholder named in the SET and WHERE lists.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                   CreateParameters.ParamArray(pskhamha.SetParameter()));

                trans.Commit();
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }
        }

        public string GetThangKT(DateTime ngaycd, NpgsqlTransaction trans) {
            string thang = "";

            return thang;
        }

        /// <summary>
        /// Phương thức update kết quả cận lâm sàng update(Kết hợp cả nhập mẫu & nhập kết quả thường)
        /// </summary>
        /// <param name="entity"></param>
        public int Update(IEntity entity, DataTable dtMoTa, string mablOld,
            bool sudungkhoxq, string maphimOld, decimal soluongOld,
            string maphimNew, decimal soluongNew, byte[] hinhmau,
            string tenmay, string manv_traketqua, string maloai, ref DataTable dtThoiGian, bool pChinhSua) {
            // Return codes: 1 means saved, 2 means the interval rule blocked the save, 0
            // otherwise.
            int ketqua = 0;
            try {
                // Everything that follows, including the timing check, shares this serializable
                // transaction.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The cast is stored in the field, and later steps read the entity through that
                // field.
                pskhamha = (PsKhamHA)entity;
                // The incoming period is captured before the system month replaces it, because
                // UpdateXQ receives it further down.
                string thangkt_old = pskhamha.Thangkt;
                string namkt_old = pskhamha.Namkt;

                //Kiem tra rang buoc
                if (this.CheckThoiGianThucHienMax(pskhamha.Mabn, pskhamha.Makb, pskhamha.Macls, pskhamha.Ngaykcb, manv_traketqua,
                    pskhamha.Ngaycd, maloai, trans, ref dtThoiGian)) {
                    // When pChinhSua is true, a broken interval rule does not block the save. The
                    // edit goes through and dtThoiGian still describes the conflict.
                    if(!pChinhSua)
                    ketqua = 2;
                }
                
                // ketqua is still 0 here when the check passed, or when it failed and pChinhSua
                // let the edit through.
                if (ketqua == 0) {
                    SystemAdapter ad = new SystemAdapter();
                    DateTime ngayht = ad.GetCurrentDateTime();
                    // A missing or malformed ngaylv setting makes DateTime.Parse throw
                    // FormatException before any write.
                    DateTime sys_ngaylv = DateTime.Parse(ad.GetSystem("ngaylv", conn) ?? "");
                    string sys_thanglv = ad.GetSystem("thanglv", conn);

                    // Unlike Insert, the accounting period here comes from the system working
                    // month "MM/yyyy" and not from ngaycd. thanglv must therefore be at least 7
                    // characters.
                    pskhamha.Thangkt = sys_thanglv.Substring(0, 2);
                    pskhamha.Namkt = sys_thanglv.Substring(3, 4);
                    pskhamha.Hinhmau = hinhmau;
                    // Tenmay is forced to VIETBA only when the trimmed argument equals that text
                    // exactly. Any other argument leaves the entity's Tenmay as it arrived.
                    if (tenmay.Trim().Equals("VIETBA")) {
                        pskhamha.Tenmay = "VIETBA";
                    }

                    //update bảng kham hình ảnh
                    if (dtMoTa != null) {
                        //Chọn 1 trong 2
                        string sudungmotabenhly = ClsThamSo.GetThamSo("ha.sudungmotabenhly");
                        // The description branches repeat those in Insert, so the same inputs
                        // produce the same Mota_text on both paths.
                        if (sudungmotabenhly.Trim().Equals("1")) {
                            pskhamha.Mota_text = this.GetMoTa(dtMoTa, false);
                        }
                        else if (sudungmotabenhly.Trim().Equals("2")) {
                            if (maloai.Trim().Equals("NS2")) {
                                pskhamha.Mota_text = this.GetMoTa(dtMoTa, true);
                            }
                        }
                        //Dùng cho siêu âm
                        else if (sudungmotabenhly.Trim().Equals("3")) {
                            if (!maloai.Trim().Equals("XQ") || !maloai.Trim().Equals("XQKTS")) {
                                pskhamha.Mota_text = this.GetMoTa(dtMoTa, false);
                            }
                        }

                        int loai = this.GetLoaiCauHinhSA(pskhamha.Macls);
                        if (maloai.Trim().Equals("SA")) {
                            switch (loai) {
                                case 3:
                                case 4:
                                case 6:
                                case 10:
                                    // As in Insert, this adds mamt2 to dtMoTa before adMoTa.Update
                                    // receives the table.
                                    pskhamha.Mota_text = this.getMoTaSieuAmTim(dtMoTa, loai);
                                    break;
                            }
                        }
                    }

                    // Unlike the short Update, this matches the exact four-part key, leaves
                    // ngaykcb as it is and takes ngaycd from the entity rather than the server
                    // clock. It also writes the period, the description text and the hand-over
                    // columns.
                    string sql = @" UPDATE   " + ClsTableName.PsKhamHA + @" SET
                                     diung = :diung, divat = :divat, ketquacu = :ketquacu, ketluan = :ketluan,ketluan_plaintext = :ketluan_plaintext,
                                     loidan = :loidan, ghichu = :ghichu, tenmay = :tenmay, taikhoan = :taikhoan,
                                     manv = :manv, madv = :madv, maphong = maphong, ngaycd = :ngaycd,
                                     mabl = :mabl, maphim = :maphim, soluong = :soluong, mabt = :mabt, lanchup = :lanchup, thangkt = :thangkt, namkt = :namkt, mamay = :mamay,
                                     mota_text = :mota_text, hinhmau = :hinhmau, phienban = :phienban,
                                     diadiemthuchien = :diadiemthuchien, taikhoan_traketqua = :taikhoan_traketqua, ngaytraketqua = :ngaytraketqua,
                                     hentraketqua = :hentraketqua, hinhthuctraketqua = :hinhthuctraketqua, traketquatructieptai = :traketquatructieptai
                               WHERE    mabn = :mabn AND makb = :makb AND
                                        macls = :macls AND ngaykcb = :ngaykcb ";

                    // If no row matches the key, nothing is updated and no error is raised, and
                    // the steps below still run.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                       CreateParameters.ParamArray(pskhamha.SetParameter()));
                    
                    //cập nhật bảng Mô Tả bệnh lý
                    if (dtMoTa != null) {
                        // mablOld is passed so the description adapter can locate rows stored
                        // under the previous pathology code.
                        adMoTa.Update(dtMoTa, trans, pskhamha, mablOld);
                    }

                    //insert bảng psHinhanh
                    objPsHinhAnhAdapter.Insert(trans, pskhamha.Mabn, pskhamha.Makb, pskhamha.Macls,
                       pskhamha.Ngaycd, pskhamha.Thangkt, pskhamha.Namkt, pskhamha.Tenmay);

                    // The image row above is inserted without an Exists check, unlike in Insert.
                    // When sudungkhoxq is false, the film fields still change on the result row
                    // but stock is left untouched.
                    if (sudungkhoxq) {
                        // The stock adjustment receives both the old and new film and quantity
                        // plus the old period, so the previous booking can be reversed before the
                        // new one is made.
                        objPsHDXNCLSAdapter.UpdateXQ(trans, pskhamha.Mabn, pskhamha.Makb,
                        pskhamha.Macls, maphimOld, soluongOld, maphimNew, soluongNew,
                        thangkt_old, namkt_old);
                    }

                    //Update chidinhcls là đã thực hiện (dath = 1)
                    string pMaNV = objNhanVienAdapter.GetMaNV(pskhamha.Taikhoan_traketqua);
                    string pMaCCHN = objNhanVienAdapter.GetMaCCHN(pMaNV);

                    // No id is set here, so an id that Insert wrote for a team stays on the
                    // indication.
                    sql = @" UPDATE  " + ClsTableName.ChiDinhCLS + @" 
                                     SET dath = 1, ngaykq = :ngaykq, giolaymau = :ngayth_yl, nguoi_thuc_hien = :nguoi_thuc_hien
                               WHERE   mabn = :mabn AND
                                       makb = :makb AND
                                       macls = :macls AND
                                       ngaykcb = :ngaykcb AND 
                                       COALESCE(xoa,0) = 0 ";

                    // ngayth_yl comes from the entity and ngaykq from its ngaycd, as in Insert.
                    object[,] paraArray = new object[,] { { "mabn", pskhamha.Mabn },
                                                          { "makb", pskhamha.Makb },
                                                          { "macls", pskhamha.Macls },
                                                          { "ngaykcb", pskhamha.Ngaykcb },
                                                          { "ngaykq", pskhamha.Ngaycd},
                                                          { "ngayth_yl", pskhamha.Ngayth_yl},
                                                          { "nguoi_thuc_hien", pMaCCHN }};

                    // This marks the indication done under the exact key, the same as in Insert.
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                        CreateParameters.ParamArray(paraArray));                    
                    
                    // The commit happens only on the success path. When ketqua is 2 the
                    // transaction is disposed uncommitted and nothing is kept.
                    trans.Commit();
                    // ketqua is set after Commit returns, so 1 means the changes are stored.
                    ketqua = 1;
                }
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }
            return ketqua;
        }

        /// <summary>
        /// Phương thức lấy Danh sách bệnh nhân làm Siêu Âm
        /// </summary>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public DataTable GetDanhSachSMS(DateTime ngaykcb, string thangkt, string namkt) {
            dt = new DataTable();

            // Results of the day are grouped per visit, exam and sms flag, with the latest ngaycd
            // per group. full_kq compares how many undeleted HA or CN indications that visit has
            // for the day and period with how many are done. Example: tong 3 and dath 3 give true;
            // dath 2 gives false; with no indication both are null and the CASE yields false.
            string sql = @" SELECT   ha.mabn,ha.makb,
                                    (bn.holot || ' ' || bn.ten) AS hoten,
                                    ha.macls,cls.tencls,
                                    ha.thangkt,ha.namkt,ha.manv,ha.ngaykcb,
                                    max(ha.ngaycd) AS ngaycd,
                                    COALESCE(ha.sms, 0) AS sms,
                                    CASE WHEN COALESCE(ha.sms, 0) = 1 THEN TRUE ELSE FALSE END AS guisms,
                                    FALSE AS chon,
                                    CASE WHEN chidinh.tong = chidinh.dath THEN true ELSE false END AS full_kq
                            FROM     current.pskhamha ha
                                    LEFT JOIN current.dmbenhnhan bn ON ha.mabn = bn.mabn
                                    LEFT JOIN current.dmcls cls ON ha.macls = cls.macls
                                    LEFT JOIN 
                                    (
                                        SELECT  ls.mabn, ls.makb, ls.ngaykcb,
                                                COUNT(ls.macls) AS tong,
                                                SUM(CASE WHEN COALESCE(ls.dath, 0) = 1 THEN 1 ELSE 0 END) AS dath
                                        FROM    current.chidinhcls ls
                                                LEFT JOIN CURRENT.dmcls cls ON ls.macls = cls.macls
                                        WHERE   cls.kho IN('HA', 'CN') AND
                                                COALESCE(ls.xoa, 0) = 0 AND
                                                ls.ngaykcb::date = :ngaykcb::date AND
                                                ls.thangkt = :thangkt AND
                                                ls.namkt = :namkt
                                        GROUP BY ls.mabn, ls.makb, ls.ngaykcb
                                    ) chidinh ON ha.mabn = chidinh.mabn AND ha.makb = chidinh.makb AND ha.ngaykcb = chidinh.ngaykcb
                            WHERE    ha.ngaykcb::date = :ngaykcb::date
                            GROUP BY ha.mabn,ha.makb,bn.holot,bn.ten,ha.macls,cls.tencls,ha.thangkt,ha.namkt,ha.manv,ha.ngaykcb,ha.sms,chidinh.tong,chidinh.dath ";

            try {
                // thangkt and namkt limit only the indication count. The result rows are filtered
                // by the date of ngaykcb alone.
                object[,] paramArray = new object[,] { { "ngaykcb", ngaykcb },
                                                       { "thangkt",  thangkt },
                                                       { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));

                // Only the default view is sorted. Code that reads dt.Rows directly sees the query
                // order.
                dt.DefaultView.Sort = "ngaykcb,ngaycd";
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy danh sách bệnh nhân hủy kết quả Siêu Âm
        /// </summary>
        /// <param name="ngaylv"></param>
        /// <returns></returns>
        public DataTable GetBenhNhanHuyKetQua(DateTime ngaylv, string madv, string maphong, string tenmay) {
            // The id is makb + macls + ngaykcb as ddMMyyHH24MISS, used by the screen to identify a
            // row.
            string sql = @" SELECT DISTINCT	khamha.mabn,khamha.makb,(khamha.makb || khamha.macls || to_char(khamha.ngaykcb,'DDMMYYHH24MISS')) AS id,
                                             (CASE WHEN COALESCE(dangky.maba,'') = '' THEN khamha.makb ELSE dangky.maba END) AS soid,
                                              benhnhan.holot,benhnhan.ten,dangky.tuoi,
                                              (CASE
                                                    WHEN dangky.dvttuoi = 1 THEN dangky.tuoi || ''
                                                    WHEN dangky.dvttuoi = 2 THEN dangky.tuoi || ' th'
                                                    ELSE dangky.tuoi || ' ng'
                                               END) AS stuoi,
                                              (CASE
                                                    WHEN dangky.dvttuoi = 1 THEN ''
                                                    WHEN dangky.dvttuoi = 2 THEN 'tháng'
                                                    ELSE 'ngày'
                                               END) AS dvtuoi,
                                              (CASE WHEN benhnhan.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END) AS gioitinh,
                                              benhnhan.diachi,khamha.macls,cls.tencls,
                                             (CASE
                                                 WHEN COALESCE(chidinh.manv,'') = '' THEN 'Tự đến'
                                                 ELSE (bschidinh.holot || ' ' || bschidinh.ten)
                                              END) AS bschidinh,chidinh.mathe,dangky.hotenqh,
                                              (bschandoan.holot || ' ' || bschandoan.ten) AS bschandoan,khamha.ngaykcb,khamha.ketluan,khamha.ngaycd,khamha.taikhoan,
                                              COALESCE(chidinh.noitru,0) AS noitru,
                                              COALESCE(chidinh.manv, '') AS manv_chidinh,
                                              COALESCE(dv.tendv,'') AS noigui,
                                              CASE WHEN COALESCE(chidinh.kqcdoanp,'') != '' THEN chidinh.kqcdoan || '; ' || chidinh.kqcdoanp ELSE chidinh.kqcdoan END AS kqcdoan,chidinh.maicd,
                                              (CASE WHEN chidinh.noitru = 0 THEN chidinh.maphong ELSE chidinh.buong END) AS maphong,ph.tenphong,
                                              cls.maloai,khamha.ghichu,COALESCE(chsa.loai,0) AS loai
                                      FROM 	" + ClsTableName.PsKhamHA + @" khamha
                                              LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan ON khamha.mabn = benhnhan.mabn
                                              LEFT JOIN " + ClsTableName.PsDangKy + @" dangky ON khamha.mabn = dangky.mabn AND khamha.makb = dangky.makb AND dangky.xoa = 0
                                              LEFT JOIN current.chidinhcls chidinh ON khamha.mabn = chidinh.mabn AND khamha.makb = chidinh.makb AND khamha.macls = chidinh.macls AND khamha.ngaykcb = chidinh.ngaykcb AND chidinh.xoa = 0
                                              LEFT JOIN current.dmnhanvien bschidinh ON chidinh.manv = bschidinh.manv
                                              LEFT JOIN " + ClsTableName.DmCLS + @" cls ON khamha.macls = cls.macls
                                              LEFT JOIN current.dmnhanvien bschandoan ON khamha.manv = bschandoan.manv
                                              LEFT JOIN " + ClsTableName.DmDonVi + @" dv ON chidinh.madv = dv.madv
                                              LEFT JOIN " + ClsTableName.DmPhong + @" ph ON chidinh.maphong = ph.maphong
                                              LEFT JOIN current.cauhinhsa chsa ON khamha.macls = chsa.macls
                                      WHERE	(khamha.ngaycd::date = :ngaylv::date OR khamha.ngaykcb::date = :ngaylv::date) AND
                                              khamha.macls IN
                                              (
                                                  SELECT macls
                                                  FROM " + ClsTableName.CauHinhCLS + @"
                                                 WHERE	madv = :madv AND
                                                         maphong = :maphong AND
                                                         tenmay = :tenmay
                                              ) AND chidinh.xoa = 0 AND chidinh.dath = 1
                                      ORDER BY benhnhan.ten,benhnhan.holot ";

            // A result matches when either ngaycd or ngaykcb falls on ngaylv and its exam is
            // configured for the given unit, room and machine. chidinh.xoa and chidinh.dath are
            // tested in the WHERE, so results with no done, undeleted indication drop out despite
            // the left join.
            dt = new DataTable();
            try {
                // Examples for computed columns: makb 'K1', macls 'C2' and ngaykcb at 09:05:07
                // give an id of 'K1C2', then the two-digit day, month and year, then '090507'.
                // dvttuoi 2 with tuoi 5 gives stuoi '5 th'.
                object[,] paramArray = new object[,] { { "ngaylv", ngaylv },
                                                       { "madv", madv },
                                                       { "maphong", maphong },
                                                       { "tenmay", tenmay } };

                // DISTINCT removes rows that repeat only because a join matched twice with
                // identical values.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// luu luc huy kq cls khac
        /// </summary>
        /// <param name="ngaylv"></param>
        /// <param name="madv"></param>
        /// <param name="maphong"></param>
        /// <param name="tenmay"></param>
        /// <returns></returns>
        public DataTable GetBenhNhanHuyKetQuaSangLoc(DateTime ngaylv, string madv, string maphong, string tenmay) {
            // Same columns as GetBenhNhanHuyKetQua, with empty ketluan, ghichu and loai, so both
            // lists can be shown in one grid.
            string sql = @" SELECT khamha.mabn,khamha.makb,(khamha.makb || khamha.macls || to_char(khamha.ngaykcb,'DDMMYYHH24MISS')) AS id,
                                  CASE
                                      WHEN COALESCE(chidinh.macon,'') != '' THEN COALESCE(chidinh.macon,'') ELSE
                                      CASE WHEN COALESCE(dangky.maba,'') = '' THEN khamha.makb ELSE dangky.maba END
                                  END AS soid,
                                  CASE
                                      WHEN COALESCE(chidinh.macon,'') = '' THEN benhnhan.holot ELSE
                                      substr(ttcon.hoten,1,length(ttcon.hoten)-length((string_to_array(ttcon.hoten, ' '))[array_length(string_to_array(ttcon.hoten, ' '), 1)])-1)
                                  END as holot,
                                  CASE
                                      WHEN COALESCE(chidinh.macon,'') = '' THEN benhnhan.ten ELSE
                                      (string_to_array(ttcon.hoten, ' '))[array_length(string_to_array(ttcon.hoten, ' '), 1)]
                                  END as ten,
                                  CASE WHEN COALESCE(chidinh.macon,'') = '' THEN dangky.tuoi ELSE ttcon.tuoi END as tuoi,
                                  CASE
                                      WHEN COALESCE(chidinh.macon,'') = '' AND dangky.dvttuoi=1 THEN dangky.tuoi || ''
                                      WHEN COALESCE(chidinh.macon,'') = '' AND dangky.dvttuoi=2 THEN dangky.tuoi || ' th'
                                      WHEN COALESCE(chidinh.macon,'') = '' AND dangky.dvttuoi=3 THEN dangky.tuoi || ' ng'
                                      WHEN COALESCE(chidinh.macon,'') != '' AND ttcon.dvtuoi=1 THEN ttcon.tuoi || ''
                                      WHEN COALESCE(chidinh.macon,'') != '' AND ttcon.dvtuoi=2 THEN ttcon.tuoi || ' th'
                                      WHEN COALESCE(chidinh.macon,'') != '' AND ttcon.dvtuoi=3 THEN ttcon.tuoi || ' ng'
                                  END as stuoi,
                                  CASE
                                      WHEN COALESCE(chidinh.macon,'') = '' AND dangky.dvttuoi=1 THEN 'tuổi'
                                      WHEN COALESCE(chidinh.macon,'') = '' AND dangky.dvttuoi=2 THEN 'tháng'
                                      WHEN COALESCE(chidinh.macon,'') = '' AND dangky.dvttuoi=3 THEN 'ngày'
                                      WHEN COALESCE(chidinh.macon,'') != '' AND ttcon.dvtuoi=1 THEN 'tuổi'
                                      WHEN COALESCE(chidinh.macon,'') != '' AND ttcon.dvtuoi=2 THEN 'tháng'
                                      WHEN COALESCE(chidinh.macon,'') != '' AND ttcon.dvtuoi=3 THEN 'ngày'
                                  END as dvtuoi,
                                  CASE
                                      WHEN COALESCE(chidinh.macon,'') = '' THEN
                                          CASE WHEN benhnhan.gioitinh=0 THEN 'Nữ' ELSE 'Nam' END
                                      ELSE
                                          CASE WHEN ttcon.gioitinh=0 THEN 'Nữ' ELSE 'Nam' END
                                  END as gioitinh,
                                  CASE WHEN COALESCE(chidinh.macon,'') = '' THEN benhnhan.diachi ELSE ttcon.diachi END AS diachi,
                                  khamha.macls,cls.tencls,
                                 (CASE
                                     WHEN COALESCE(chidinh.manv,'') = '' THEN 'Tự đến'
                                     ELSE (bschidinh.holot || ' ' || bschidinh.ten)
                                  END) AS bschidinh,chidinh.mathe,dangky.hotenqh,
                                  (bschandoan.holot || ' ' || bschandoan.ten) AS bschandoan,khamha.ngaykcb,''::TEXT AS ketluan,khamha.ngayth AS ngaycd,bschandoan.taikhoan,
                                  COALESCE(chidinh.noitru,0) AS noitru,
                                  COALESCE(chidinh.manv, '') AS manv_chidinh,
                                  COALESCE(dv.tendv,'') AS noigui,
                                  CASE WHEN COALESCE(chidinh.kqcdoanp,'') != '' THEN chidinh.kqcdoan || '; ' || chidinh.kqcdoanp ELSE chidinh.kqcdoan END AS kqcdoan,chidinh.maicd,
                                  (CASE WHEN chidinh.noitru = 0 THEN chidinh.maphong ELSE chidinh.buong END) AS maphong,ph.tenphong,
                                  cls.maloai,'' AS ghichu,0.0 AS loai
                          FROM 	" + ClsTableName.PsSangLoc + @" khamha
                                  LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan ON khamha.mabn = benhnhan.mabn
                                  LEFT JOIN " + ClsTableName.PsDangKy + @" dangky ON khamha.mabn = dangky.mabn AND khamha.makb = dangky.makb AND dangky.xoa = 0
                                  LEFT JOIN current.chidinhcls chidinh
                                      LEFT JOIN current.dmnhanvien bschidinh ON chidinh.manv = bschidinh.manv
                                  ON 	khamha.mabn = chidinh.mabn AND
                                      khamha.makb = chidinh.makb AND
                                      khamha.macls = chidinh.macls AND
                                      khamha.ngaykcb = chidinh.ngaykcb AND
                                      chidinh.xoa = 0
                                  LEFT JOIN " + ClsTableName.DmCLS + @" cls ON khamha.macls = cls.macls
                                  LEFT JOIN " + ClsTableName.DmNhanVien + @" bschandoan ON khamha.manv = bschandoan.manv
                                  LEFT JOIN " + ClsTableName.TTCon + @" ttcon ON chidinh.mabn = ttcon.mabnme AND chidinh.macon = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0
                                  LEFT JOIN " + ClsTableName.DmDonVi + @" dv ON chidinh.madv = dv.madv
                                  LEFT JOIN " + ClsTableName.DmPhong + @" ph ON chidinh.maphong = ph.maphong
                          WHERE	(khamha.ngayth::date = :ngaylv::date OR khamha.ngaykcb::date = :ngaylv::date) AND
                                  khamha.macls IN
                                  (
                                      SELECT macls
                                      FROM " + ClsTableName.CauHinhCLS + @"
                                     WHERE	madv = :madv AND
                                             maphong = :maphong AND
                                             tenmay = :tenmay
                                  ) AND chidinh.xoa = 0 AND chidinh.dath = 1
                          ORDER BY benhnhan.ten,ttcon.hoten,benhnhan.holot ";

            // Rows come from PsSangLoc, with ngayth standing in for ngaycd and the staff row's
            // taikhoan for the account. For a newborn indication, identity comes from ttcon, and
            // the full name is split at its last space: hoten 'A B C' gives holot 'A B' and ten
            // 'C'.
            dt = new DataTable();
            try {
                // The machine configuration filter and the test for a done, undeleted indication
                // are the same as in GetBenhNhanHuyKetQua.
                object[,] paramArray = new object[,] { { "ngaylv", ngaylv },
                                                       { "madv", madv },
                                                       { "maphong", maphong },
                                                       { "tenmay", tenmay } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy danh sách bệnh nhân hủy kết quả Khác
        /// </summary>
        /// <param name="ngaylv"></param>
        /// <returns></returns>
        public DataTable GetBenhNhanHuyKetQua4(DateTime ngaylv, string madv, string maphong, string tenmay) {
            // Lists the indications themselves, using the ngayth, ketluan, manv_th and taikhoan_th
            // stored on them, for exams configured for the unit, room and machine and performed on
            // ngaylv.
            string sql = @" SELECT DISTINCT	ls.mabn,ls.makb,(ls.makb || ls.macls || to_char(ls.ngaykcb,'DDMMYYHH24MISS')) AS id,
                                             (CASE WHEN COALESCE(dangky.maba,'') = '' THEN ls.makb ELSE dangky.maba END) AS soid,
                                              benhnhan.holot,benhnhan.ten,dangky.tuoi,
                                              (CASE
                                                    WHEN dangky.dvttuoi = 1 THEN dangky.tuoi || ''
                                                    WHEN dangky.dvttuoi = 2 THEN dangky.tuoi || ' th'
                                                    ELSE dangky.tuoi || ' ng'
                                               END) AS stuoi,
                                              (CASE
                                                    WHEN dangky.dvttuoi = 1 THEN ''
                                                    WHEN dangky.dvttuoi = 2 THEN 'tháng'
                                                    ELSE 'ngày'
                                               END) AS dvtuoi,
                                              (CASE WHEN benhnhan.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END) AS gioitinh,
                                              benhnhan.diachi,ls.macls,cls.tencls,
                                             (CASE
                                                 WHEN COALESCE(ls.manv,'') = '' THEN 'Tự đến'
                                                 ELSE (bschidinh.holot || ' ' || bschidinh.ten)
                                              END) AS bschidinh,
                                              (bschandoan.holot || ' ' || bschandoan.ten) AS bschandoan,ls.ngaykcb,ls.ketluan,ls.ngayth AS ngaycd,ls.taikhoan_th AS taikhoan
                                      FROM 	" + ClsTableName.ChiDinhCLS + @" ls
                                              LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan ON ls.mabn = benhnhan.mabn
                                              LEFT JOIN " + ClsTableName.PsDangKy + @" dangky ON ls.mabn = dangky.mabn AND ls.makb = dangky.makb AND dangky.xoa = 0
                                              LEFT JOIN current.dmnhanvien bschidinh ON ls.manv = bschidinh.manv
                                              LEFT JOIN " + ClsTableName.DmCLS + @" cls ON ls.macls = cls.macls
                                              LEFT JOIN current.dmnhanvien bschandoan ON ls.manv_th = bschandoan.manv
                                      WHERE	ls.ngayth::date = :ngaylv::date AND
                                              ls.macls IN
                                              (
                                                  SELECT macls
                                                  FROM " + ClsTableName.CauHinhCLS + @"
                                                 WHERE	madv = :madv AND
                                                         maphong = :maphong AND
                                                         tenmay = :tenmay
                                              ) AND ls.xoa = 0 AND ls.dath = 1
                                      ORDER BY benhnhan.ten,benhnhan.holot ";

            dt = new DataTable();
            try {
                object[,] paramArray = new object[,] { { "ngaylv", ngaylv },
                                                       { "madv", madv },
                                                       { "maphong", maphong },
                                                       { "tenmay", tenmay } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức hủy kết quả cĐHA
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="tencls"></param>
        /// <param name="ngaykcb"></param>
        /// <param name="taikhoan"></param>
        /// <param name="tenmay"></param>
        /// <param name="benhnhan"></param>
        public void HuyKetQua(string mabn, string makb, string macls, string tencls,
            string taikhoan, string tenmay, string benhnhan,
            DateTime ngaykcb, DateTime ngaycd, string pathImageServer, string thangkt, string namkt) {

            // Deletion order is descriptions, image files and rows, the result, and then the
            // indication reset. The indication is set back to not done only after its result is
            // gone.
            string sqlHA = @" DELETE   FROM " + ClsTableName.PsMoTaBenhLy + @"
                               WHERE    mabn = :mabn AND
                                        makb = :makb AND
                                        ngaykcb = :ngaykcb AND
                                        macls = :macls ";

            // The delete and select statements share one parameter array holding the same four key
            // values.
            string sqlKQ = @" DELETE   FROM " + ClsTableName.PsKhamHA + @"
                               WHERE    mabn = :mabn AND
                                        makb = :makb AND
                                        macls = :macls AND
                                        ngaykcb = :ngaykcb ";

            string sqlHinhAnh = @" SELECT * FROM " + ClsTableName.PsHinhAnh + @"
                                    WHERE    mabn = :mabn AND
                                             makb = :makb AND
                                             macls = :macls AND
                                             ngaykcb = :ngaykcb ";

            string sqldelHinhAnh = @" DELETE   FROM " + ClsTableName.PsHinhAnh + @"
                                       WHERE    mabn = :mabn AND
                                                makb = :makb AND
                                                macls = :macls AND
                                                ngaykcb = :ngaykcb ";

            // The indication is returned to the not-done state, and its result time, external ids
            // and performer are cleared so it can be executed again.
            string sqlLogDel = @" UPDATE " + ClsTableName.ChiDinhCLS + @" 
                                     SET dath = 0, ngaykq = null, idpacs = '', idcobas = '', idbundle = '', idbundlereport = '', nguoi_thuc_hien = ''
                                   WHERE    mabn = :mabn AND
                                            makb = :makb AND
                                            ngaykcb = :ngaykcb AND
                                            macls = :macls AND
                                            COALESCE(dath,0) = 1 AND
                                            COALESCE(xoa,0) = 0 ";

            try {
                // Everything from the description delete to the log entry runs in this
                // transaction. Only the file deletions fall outside it.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // ngaykcb is matched exactly in every statement, so the caller must pass the
                // stored timestamp.
                object[,] paramArray = new object[,] { { "mabn", mabn },
                                                       { "makb", makb },
                                                       { "ngaykcb", ngaykcb },
                                                       { "macls", macls } };
                //Xóa psmotabenhly
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlHA,
                   CreateParameters.ParamArray(paramArray));

                //Xóa pshinhanh
                DataTable dtHinhAnh = NpgsqlHelper.ExecuteDataTable(trans, CommandType.Text, sqlHinhAnh,
                   CreateParameters.ParamArray(paramArray));
                // Image files are removed from disk inside the transaction loop. A later rollback
                // restores the rows but not these files. Failures for individual files are
                // ignored.
                foreach (DataRow dr in dtHinhAnh.Rows) {
                    // Example: pathImageServer 'img' and hinhanh 'a.jpg' give 'img\a.jpg'. A null
                    // file name leaves the folder path with a trailing backslash, and File.Exists
                    // reports false for a directory, so nothing is deleted.
                    string path = pathImageServer + @"\" + dr["hinhanh"]?.ToString();

                    if (File.Exists(path)) {
                        try {
                            File.Delete(path);
                        }
                        catch { }
                    }
                }
                // Image rows are deleted after the file loop, so every listed file is tried first.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqldelHinhAnh,
                    CreateParameters.ParamArray(paramArray));

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlKQ,
                   CreateParameters.ParamArray(paramArray));

                // Only an indication currently marked done is reset, so a second cancel of the
                // same key finds nothing to reset.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlLogDel,
                CreateParameters.ParamArray(paramArray));


                // Film stock is restored only when parameter ha.phuchoiphim is "1".
                string path3 = ClsThamSo.GetThamSo("ha.phuchoiphim");

                if (path3.Trim().Equals("1")) {
                    // PhucHoiPhim receives ngaycd and the period passed by the caller, not values
                    // read from the deleted row.
                    objChungTuAdapter.PhucHoiPhim(mabn, makb, macls, ngaycd, thangkt, namkt, trans);
                }
                //Insert Log Huy
                string pstr = objChiDinhCLSAdapter.GetMaBA(mabn, makb, macls, ngaykcb, trans);
                string chucnang = "Hủy kết quả";
                // The log text records the key, the maba from the indication, the patient label,
                // the exam and both times in the machine's short date and time formats.
                string mota = "MaBN: " + mabn + "; MaKB: " + makb + "; MaBA: " + pstr + "; " + benhnhan + ": [" + macls + "] " + tencls +
                              "; Chỉ định ngày: " + ngaykcb.ToShortDateString() + " " + ngaykcb.ToShortTimeString() +
                              "; Ngày thực hiện: " + ngaycd.ToShortDateString() + " " + ngaycd.ToShortTimeString();
                // The cancellation is logged in the same transaction, so it is recorded only if
                // the deletion commits.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", chucnang, "", "", "", "", "6", mota, trans);

                // Commit covers descriptions, image rows, the result, the indication reset, any
                // film restoration and the log entry.
                trans.Commit();

            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }

        }

        /// <summary>
        /// Phương thức lấy Bác sĩ thực hiện
        /// </summary>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetBacSiThucHien(string thangkt, string namkt) {
            dt = new DataTable();
            // DISTINCT lists each staff member once for the period, ordered by staff code.
            string sql = @" SELECT 	DISTINCT khamha.manv,(nhanvien.holot || ' ' || nhanvien.ten) AS hoten
                            FROM 	" + ClsTableName.PsKhamHA + @" khamha
                                    LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien
                                    ON khamha.manv = nhanvien.manv
                            WHERE	thangkt = :thangkt AND namkt = :namkt
                            ORDER BY khamha.manv ";
            try {

                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));

            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy Bác sĩ thực hiện
        /// </summary>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetBacSiThucHien4(string thangkt, string namkt) {
            dt = new DataTable();
            // This variant reads the indication table: it uses manv_th and the _th period columns
            // and counts only done, undeleted rows.
            string sql = @" SELECT 	DISTINCT ls.manv_th AS manv,(nhanvien.holot || ' ' || nhanvien.ten) AS hoten
                            FROM 	" + ClsTableName.ChiDinhCLS + @" ls
                                    LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien ON ls.manv_th = nhanvien.manv
                            WHERE	ls.thangkt_th = :thangkt AND ls.namkt_th = :namkt AND ls.xoa = 0 AND ls.dath = 1
                            ORDER BY ls.manv_th ";
            try {

                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));

            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Lists the distinct units named on indications that have a result in the period. The join
        /// ignores ngaykcb, so a result links to every indication of the same patient, visit and
        /// exam, and ls.xoa = 0 in the WHERE drops results with no indication.
        /// </summary>
        public DataTable GetKhoaChiDinh(string thangkt, string namkt) {
            dt = new DataTable();
            string sql = @" SELECT 	DISTINCT ls.madv,dv.tendv
                            FROM 	" + ClsTableName.PsKhamHA + @" khamha
                                    LEFT JOIN " + ClsTableName.ChiDinhCLS + @" ls ON khamha.mabn = ls.mabn AND khamha.makb = ls.makb AND khamha.macls = ls.macls
                                    LEFT JOIN " + ClsTableName.DmDonVi + @" dv ON ls.madv = dv.madv
                            WHERE	khamha.thangkt = :thangkt AND khamha.namkt = :namkt AND 
                                    ls.xoa = 0
                            ORDER BY ls.madv ";
            try {
                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy Khoa Chỉ định
        /// </summary>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetKhoaChiDinh4(string thangkt, string namkt) {
            dt = new DataTable();
            // This variant reads the indication table and takes units from done, undeleted
            // indications in the _th period.
            string sql = @" SELECT 	DISTINCT ls.madv,dv.tendv
                            FROM 	" + ClsTableName.ChiDinhCLS + @" ls
                                    LEFT JOIN " + ClsTableName.DmDonVi + @" dv ON ls.madv = dv.madv
                            WHERE	ls.thangkt_th = :thangkt AND ls.namkt_th = :namkt AND
                                    ls.xoa = 0 AND ls.dath = 1
                            ORDER BY ls.madv ";
            try {
                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy Bệnh nhân Đã khóa
        /// </summary>
        /// <param name="tenmay"></param>
        /// <param name="madv"></param>
        /// <param name="maphong"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetCLSDaKhoa(string tenmay, string madv, string maphong,
            string thangkt, string namkt, DateTime ngaylv) {
            dt = new DataTable();
            // The patient table is joined with a comma and an equality in the WHERE, so results
            // without a patient row are dropped. ngaykcb and ngaycd come back as dates, and dakhoa
            // as a boolean that is true only for 1.
            string sql = @" SELECT 	khamha.mabn,khamha.makb,
                                     benhnhan.holot,benhnhan.ten,
                                     khamha.ngaykcb::date,khamha.ngaycd::date,
                                     khamha.macls,cls.tencls,
                                     (bacsi.holot || ' ' || bacsi.ten) AS tenbs,
                                     (CASE WHEN dakhoa=1 THEN true ELSE false END) AS dakhoa
                            FROM 	" + ClsTableName.PsKhamHA + @" khamha
                                     LEFT JOIN " + ClsTableName.DmCLS + @" cls
                                     ON khamha.macls = cls.macls
                                     LEFT JOIN " + ClsTableName.DmNhanVien + @" bacsi
                                     ON khamha.manv = bacsi.manv,
                                     " + ClsTableName.DmBenhNhan + @" benhnhan
                            WHERE 	khamha.mabn = benhnhan.mabn AND
                                     khamha.thangkt = :thangkt AND khamha.namkt = :namkt AND
                                     khamha.ngaykcb::date = :ngaylv::date AND
                                     khamha.macls IN
                                     (
                                         SELECT macls FROM " + ClsTableName.CauHinhCLS + @"
                                         WHERE 	tenmay = :tenmay AND
                                                 madv = :madv AND
                                                 maphong = :maphong
                                     )
                            ORDER BY khamha.ngaykcb ";

            object[,] paramArray = new object[,] { { "tenmay", tenmay },
                                                   { "madv", madv },
                                                   { "maphong", maphong },
                                                   { "thangkt", thangkt },
                                                   { "namkt", namkt },
                                                   { "ngaylv", ngaylv } };
            try {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Writes dakhoa for the key within the given period. GetCLSDaKhoa later shows 1 as true
        /// and any other value as false.
        /// </summary>
        public void SetDaKhoa(string mabn, string makb, string macls, string thangkt,
            string namkt, DateTime ngaykcb, decimal dakhoa) {
            // The lock flag is set for every result of this key within the accounting period whose
            // ngaykcb falls on the same calendar day.
            string sql = @" UPDATE " + ClsTableName.PsKhamHA + @" SET dakhoa = :dakhoa
                             WHERE    mabn = :mabn AND
                                      makb = :makb AND
                                      macls = :macls AND
                                      thangkt = :thangkt AND namkt = :namkt AND
                                      ngaykcb::date = :ngaykcb::date ";

            // BeginTransaction comes before the try, so a failure to begin reaches the caller
            // directly.
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            object[,] paramArray = new object[,] { { "mabn", mabn },
                                                   { "makb", makb },
                                                   { "macls", macls },
                                                   { "thangkt", thangkt },
                                                   { "namkt", namkt },
                                                   { "ngaykcb", ngaykcb },
                                                   { "dakhoa", dakhoa} };

            try {
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql,
                    CreateParameters.ParamArray(paramArray));

                trans.Commit();
            }
            catch (NpgsqlException ex) {
                trans.Rollback();
                throw ex;
            }
            finally {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Phương thức lấy Phim sử dụng trong thời gian
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="loai">"XQ"[mặc định], "CT","MRI"</param>
        /// <returns></returns>
        public DataTable GetPhim(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai) {
            dt = new DataTable();
            // The default film filter covers the plain X-ray types. "CT" and "MRI" switch to a
            // single type. The same loai value also selects the film catalog stock (khoql).
            string sKhoQL = " AND cls.maloai IN ('XQ','XQKTS') ";
            if (loai.Equals("CT")) {
                sKhoQL = " AND cls.maloai = 'CCT' ";
            }
            else if (loai.Equals("MRI")) {
                sKhoQL = " AND cls.maloai = 'MRI' ";
            }
            try {
                // Counts per film and doctor: tongcong is the number of result rows, soluong the
                // summed quantity and solanchup the summed lanchup. Example: two results with
                // soluong 2 and 3 give tongcong 2 and soluong 5. The catalog join also requires
                // khoql equal to loai, so a film outside that stock is still counted but has a
                // null tenphim.
                string sql = @" SELECT	maphim,tenphim,manv,tennv,
                                                COUNT(makb) AS tongcong,
                                                SUM(soluong) AS soluong,
                                                SUM(lanchup) AS solanchup
                                FROM 
                                (
                                    SELECT 	khamha.manv,(nhanvien.holot || ' ' || nhanvien.ten)  AS tennv,
                                                    khamha.maphim,thuoc.tenhh AS tenphim,khamha.makb,
                                                    khamha.soluong, khamha.lanchup
                                    FROM	" + ClsTableName.PsKhamHA + @" khamha
                                                    LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien ON khamha.manv = nhanvien.manv
                                                    LEFT JOIN " + ClsTableName.DmThuoc + @"  thuoc  ON khamha.maphim = thuoc.mahh AND thuoc.khoql = :loai
                                                    LEFT JOIN " + ClsTableName.DmCLS + @" cls ON khamha.macls = cls.macls
                                    WHERE	(khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) AND
                                                    khamha.thangkt = :thangkt AND
                                                    khamha.namkt = :namkt AND
                                                    COALESCE(khamha.maphim,'') != '' " + sKhoQL + @"
                                   ) ketqua
                                GROUP BY maphim,tenphim,manv,tennv ";

                object[,] param = new object[,] { { "tungay", tungay },
                                                  { "denngay", denngay },
                                                  { "thangkt", thangkt },
                                                  { "namkt", namkt },
                                                  { "loai", loai } };
                // loai is bound for the khoql join and has already chosen the exam-type fragment.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy Phim sử dụng trong thời gian
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="loai">"XQ"[mặc định], "CT"</param>
        /// <returns></returns>
        public DataTable GetPhim4(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai) {
            dt = new DataTable();
            // Only CT changes the exam filter here. MRI or any other value keeps the XQ and XQKTS
            // types.
            string sKhoQL = " AND cls.maloai IN ('XQ','XQKTS') ";
            if (loai.Equals("CT")) {
                sKhoQL = " AND cls.maloai = 'CCT' ";
            }
            try {
                // This variant reads soluong_phim, lanchup and maphim from the indication, and
                // takes dates from ngayth and the _th period columns.
                string sql = @" SELECT	maphim,tenphim,manv,tennv,
                                                COUNT(makb) AS tongcong,
                                                SUM(soluong) AS soluong,
                                                SUM(lanchup) AS solanchup
                                FROM 
                                (
                                    SELECT 	ls.manv_th AS manv,(nhanvien.holot || ' ' || nhanvien.ten)  AS tennv,
                                                    ls.maphim,thuoc.tenhh AS tenphim,ls.makb,
                                                    ls.soluong_phim AS soluong, ls.lanchup
                                    FROM	" + ClsTableName.ChiDinhCLS + @" ls
                                                    LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien ON ls.manv_th = nhanvien.manv
                                                    LEFT JOIN " + ClsTableName.DmThuoc + @"  thuoc  ON ls.maphim = thuoc.mahh AND thuoc.khoql = :loai
                                                    LEFT JOIN " + ClsTableName.DmCLS + @" cls ON ls.macls = cls.macls
                                    WHERE	(ls.ngayth::date BETWEEN :tungay::date AND :denngay::date) AND
                                                   ls.thangkt_th = :thangkt AND
                                                   ls.namkt_th = :namkt AND
                                                    COALESCE(ls.maphim,'') != '' " + sKhoQL + @"
                                   ) ketqua
                                GROUP BY maphim,tenphim,manv,tennv ";

                object[,] param = new object[,] { { "tungay", tungay },
                                                  { "denngay", denngay },
                                                  { "thangkt", thangkt },
                                                  { "namkt", namkt },
                                                  { "loai", loai } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy Phim-Bệnh nhân
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="loai">"XQ"[mặc định], "CT","MRI"</param>
        /// <returns></returns>
        public DataTable GetPhimBenhNhan(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai) {
            string sKhoQL = " AND cls.maloai IN ('XQ','XQKTS') ";
            if (loai.Equals("CT")) {
                sKhoQL = " AND cls.maloai = 'CCT' ";
            }
            else if (loai.Equals("MRI")) {
                sKhoQL = " AND cls.maloai = 'MRI' ";
            }

            // ma_lk is built from the registration when maba is empty: mabvkb, namkt, thangkt,
            // mabn and makb joined by underscores. With maba set and ravien non-zero it uses the
            // discharge year and month and ends in maba, or in ttcon.maba when maba contains a
            // dot; otherwise it is empty. tuoinu and tuoinam hold the birth year for gioitinh 0
            // and 1.
            string sql = @" SELECT 	khamha.maphim,thuoc.tenhh AS tenphim,
                                      khamha.mabn,(benhnhan.holot || ' ' || benhnhan.ten) AS hoten,
                                      (CASE WHEN benhnhan.gioitinh = 0 THEN EXTRACT(YEAR FROM benhnhan.ngaysinh) ELSE null END) AS tuoinu,
                                      (CASE WHEN benhnhan.gioitinh = 1 THEN EXTRACT(YEAR FROM benhnhan.ngaysinh) ELSE null END) AS tuoinam,
                                      thebhyt.mathe,khamha.soluong,khamha.ngaycd, khamha.lanchup,
                                      cls.tencls,khamha.ngaykcb,
                                      CASE WHEN COALESCE(ls.maba,'') = '' THEN
                                        dk.mabvkb || '_' || dk.namkt || '_' || dk.thangkt || '_' || dk.mabn || '_' || dk.makb
                                      ELSE
                                        CASE
                                            WHEN ls.maba NOT LIKE '%.%' AND COALESCE(nt.ravien,0) != 0 THEN nt.mabvkb || '_' || nt.namrv || '_' || nt.thangrv || '_' || nt.mabn || '_' || nt.makb || '_' || nt.maba
                                            WHEN ls.maba LIKE '%.%' AND COALESCE(nt.ravien,0) != 0 THEN nt.mabvkb || '_' || nt.namrv || '_' || nt.thangrv || '_' || nt.mabn || '_' || nt.makb || '_' || ttcon.maba
                                            ELSE ''
                                        END
                                      END AS ma_lk
                              FROM	" + ClsTableName.PsKhamHA + @" khamha
                                      LEFT JOIN " + ClsTableName.DmThuoc + @" thuoc ON 	khamha.maphim = thuoc.mahh AND thuoc.khoql = :loai
                                      LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan ON khamha.mabn = benhnhan.mabn
                                      LEFT JOIN " + ClsTableName.DmTheBHYT + @" thebhyt ON benhnhan.mabn = thebhyt.mabn
                                      LEFT JOIN " + ClsTableName.DmCLS + @" cls ON khamha.macls = cls.macls
                                      LEFT JOIN current.chidinhcls ls ON khamha.mabn = ls.mabn AND khamha.makb = ls.makb AND khamha.macls = ls.macls AND khamha.ngaykcb = ls.ngaykcb AND COALESCE(ls.xoa,0) = 0
                                      LEFT JOIN current.psdangky dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND COALESCE(dk.xoa,0) = 0
                                      LEFT JOIN current.bnnoitru nt ON ls.mabn = nt.mabn AND ls.makb = nt.makb AND ls.maba = nt.maba AND COALESCE(nt.xoa,0) = 0
                                      LEFT JOIN current.ttcon ttcon ON ls.mabn = ttcon.mabnme AND ls.makb = ttcon.makbme AND ls.maba = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0
                              WHERE	COALESCE(khamha.maphim,'') != '' AND
                                      khamha.thangkt = :thangkt AND
                                      khamha.namkt = :namkt AND
                                      (khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) " + sKhoQL + @"
                              ORDER BY benhnhan.ten ";

            dt = new DataTable();
            try {
                object[,] param = new object[,] { { "tungay", tungay },
                                                  { "denngay", denngay },
                                                  { "thangkt", thangkt },
                                                  { "namkt", namkt },
                                                  { "loai", loai } };
                // The card table is joined on mabn alone, so a patient with several card rows
                // appears once per card.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy Phim-Bệnh nhân
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="loai">"XQ"[mặc định], "CT"</param>
        /// <returns></returns>
        public DataTable GetPhimBenhNhan4(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai) {
            string sKhoQL = " AND cls.maloai IN ('XQ','XQKTS') ";
            if (loai.Equals("CT")) {
                sKhoQL = " AND cls.maloai = 'CCT' ";
            }
            // This variant lists soluong_phim and ngayth per indication and has no ma_lk column.
            string sql = @" SELECT 	ls.maphim,thuoc.tenhh AS tenphim,
                                      ls.mabn,(benhnhan.holot || ' ' || benhnhan.ten) AS hoten,
                                      (CASE WHEN benhnhan.gioitinh = 0 THEN EXTRACT(YEAR FROM benhnhan.ngaysinh) ELSE null END) AS tuoinu,
                                      (CASE WHEN benhnhan.gioitinh = 1 THEN EXTRACT(YEAR FROM benhnhan.ngaysinh) ELSE null END) AS tuoinam,
                                      thebhyt.mathe,ls.soluong_phim AS soluong,ls.ngayth AS ngaycd,ls.lanchup
                              FROM	" + ClsTableName.ChiDinhCLS + @" ls
                                      LEFT JOIN " + ClsTableName.DmThuoc + @" thuoc ON ls.maphim = thuoc.mahh AND thuoc.khoql = :loai
                                      LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan ON ls.mabn = benhnhan.mabn
                                      LEFT JOIN " + ClsTableName.DmTheBHYT + @" thebhyt ON ls.mabn = thebhyt.mabn
                                      LEFT JOIN " + ClsTableName.DmCLS + @" cls ON ls.macls = cls.macls
                              WHERE	COALESCE(ls.maphim,'') != '' AND
                                      ls.thangkt_th = :thangkt AND
                                      ls.namkt_th = :namkt AND
                                      (ls.ngayth::date BETWEEN :tungay::date AND :denngay::date) " + sKhoQL + @"
                              ORDER BY benhnhan.ten ";

            dt = new DataTable();
            try {
                object[,] param = new object[,] { { "tungay", tungay },
                                                  { "denngay", denngay },
                                                  { "thangkt", thangkt },
                                                  { "namkt", namkt },
                                                  { "loai", loai } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                    CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy thống kê Phim-CLS
        /// </summary>
        public DataTable GetPhimCLS(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai) {
            dt = new DataTable();
            // sKhoQL1 holds the catalog stock filter and sKhoQL the exam-type filter. Each ends in
            // AND so it can sit between other conditions.
            string sKhoQL1 = @"                  thuoc.khoql = :loai AND ";
            string sKhoQL = " cls.maloai IN ('XQ','XQKTS') AND ";
            if (loai.Equals("CT")) {
                sKhoQL = " cls.maloai IN ('CCT') AND ";
                // For this one mabvbh the film catalog filter accepts both CCT and MRI stock,
                // whichever of the two is requested.
                if (mabvbh.Trim().Equals("92127")) {
                    sKhoQL1 = @"                  thuoc.khoql IN ('CCT','MRI') AND ";
                }
            }
            else if (loai.Equals("MRI")) {
                sKhoQL = " cls.maloai IN ('MRI') AND ";
                if (mabvbh.Trim().Equals("92127")) {
                    sKhoQL1 = @"                  thuoc.khoql IN ('CCT','MRI') AND ";
                }
            }
            try {
                // Here the exam and catalog tables are inner-joined through the WHERE, so a result
                // whose film is not in the catalog under the chosen stock is left out entirely,
                // unlike in GetPhim.
                string sql = @" SELECT	manv,tennv,macls,tencls,maphim,tenphim,
                                                COUNT(makb) AS tongcong,
                                                SUM(soluong) AS soluong,
                                                SUM(lanchup) AS lanchup
                                FROM (
                                        SELECT 	khamha.manv,(nhanvien.holot || ' ' || nhanvien.ten)  AS tennv,
                                                        khamha.macls,cls.tencls,khamha.makb,khamha.soluong,
                                                        khamha.maphim,thuoc.tenhh AS tenphim,khamha.lanchup
                                        FROM	" + ClsTableName.PsKhamHA + @" khamha
                                                        LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien  ON khamha.manv = nhanvien.manv,
                                                        " + ClsTableName.DmCLS + @" cls,
                                                        " + ClsTableName.DmThuoc + @" thuoc
                                        WHERE	khamha.macls = cls.macls AND " + sKhoQL + @"
                                                        khamha.maphim = thuoc.mahh AND " + sKhoQL1 + @"
                                                        khamha.thangkt = :thangkt AND
                                                        khamha.namkt = :namkt AND
                                                        (khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date)
                                     ) ketqua
                                GROUP BY manv,tennv,macls,tencls,maphim,tenphim ";

                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay },
                                                       { "thangkt", thangkt },
                                                       { "namkt", namkt},
                                                       { "loai", loai }};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy thống kê Phim-CLS
        /// </summary>
        public DataTable GetPhimCLS4(DateTime tungay, DateTime denngay, string thangkt, string namkt, string loai) {
            dt = new DataTable();
            // Only CT narrows the exam types here, and the catalog filter is always khoql = loai,
            // with no mabvbh case.
            string sKhoQL = " cls.maloai IN ('XQ','XQKTS') AND ";
            if (loai.Equals("CT")) {
                sKhoQL = " cls.maloai IN ('CCT') AND ";
            }

            try {
                string sql = @" SELECT	manv,tennv,macls,tencls,maphim,tenphim,
                                                COUNT(makb) AS tongcong,
                                                SUM(soluong) AS soluong,
                                                SUM(lanchup) AS lanchup
                                FROM (
                                        SELECT 	ls.manv_th AS manv,(nhanvien.holot || ' ' || nhanvien.ten)  AS tennv,
                                                        ls.macls,cls.tencls,ls.makb,ls.soluong_phim AS soluong,
                                                        ls.maphim,thuoc.tenhh AS tenphim,ls.lanchup
                                        FROM	" + ClsTableName.ChiDinhCLS + @" ls
                                                        LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien ON ls.manv_th = nhanvien.manv,
                                                        " + ClsTableName.DmCLS + @" cls,
                                                        " + ClsTableName.DmThuoc + @" thuoc
                                        WHERE	ls.macls = cls.macls AND " + sKhoQL + @"
                                                        ls.maphim = thuoc.mahh AND
                                                        thuoc.khoql = :loai AND
                                                        ls.thangkt_th = :thangkt AND
                                                        ls.namkt_th = :namkt AND
                                                        (ls.ngayth::date BETWEEN :tungay::date AND :denngay::date)
                                     ) ketqua
                                GROUP BY manv,tennv,macls,tencls,maphim,tenphim ";

                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay },
                                                       { "thangkt", thangkt },
                                                       { "namkt", namkt},
                                                       { "loai", loai }};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy lượt chuẩn đoán bác sĩ
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="loai">loai = 0 (Cả Nội & Ngoại Trú) , loai = 1(Nội Trú) , loai = 2(Ngoại trú)</param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetLuotChanDoanBS(DateTime tungay, DateTime denngay, int loai,
            string thangkt, string namkt, string taikhoan, string madv) {
            string sql_donvi = "";
            // An empty madv or '00' means all units; any other value adds the unit filter.
            if (!madv.Equals("") && !madv.Equals("00")) {
                sql_donvi = @" AND chidinh.madv = :madv ";
            }
            dt = new DataTable();
            try {
                string sLoai = "";
                // loai is an int, so it is concatenated into the statement as a number. Values 0
                // and 1 filter on noitru; 2 adds no filter.
                if (loai != 2) {
                    sLoai = @" AND chidinh.noitru = " + loai;
                }

                string sql_taikhoan = "";
                if (!taikhoan.Trim().Equals("")) {
                    // The account filter is added only for a non-blank account, but :taikhoan is
                    // always bound.
                    sql_taikhoan = @" khamha.taikhoan = :taikhoan AND ";
                }

                // Each category is counted with SUM over 1 or null, so a category with no rows
                // yields null rather than 0. Example: rows with bhyt 0, 1 and 1 give thuphi 1,
                // bhyt 2 and treem null. kskhd counts the bhyt 4 rows whose registration has
                // madvhd, so it is a subset of ksk.
                string sql = @" SELECT 	manv,hoten,hotentk,maloai,tenloai,macls,tencls,
                                                COUNT(makb) AS tongcong,
                                                SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi,
                                                SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt,
                                                SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem,
                                                SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi,
                                                SUM(CASE WHEN bhyt = 4 THEN 1 ELSE null END) AS ksk,
                                                SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd,
                                                SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac
                                FROM 
                                    (
                                        SELECT 	khamha.makb,khamha.manv,
                                                        (nhanvien.holot || ' ' || nhanvien.ten) AS hoten,
                                                        '[' || khamha.taikhoan || '] ' || tk.holot || ' ' || tk.ten AS hotentk,
                                                        khamha.macls,cls.tencls,
                                                        doituong.bhyt,chidinh.noitru,cls.maloai,loaicls.tenloai,dk.madvhd
                                        FROM 	(
                                                    SELECT DISTINCT * FROM " + ClsTableName.PsKhamHA + @"
                                                 ) khamha
                                                        LEFT JOIN " + ClsTableName.ChiDinhCLS + @" chidinh
                                                        ON 	khamha.mabn = chidinh.mabn AND
                                                                khamha.makb = chidinh.makb AND
                                                                khamha.macls = chidinh.macls AND
                                                                khamha.ngaykcb = chidinh.ngaykcb
                                                        LEFT JOIN " + ClsTableName.DmDoiTuong + @" doituong ON chidinh.madt = doituong.madt
                                                        LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien ON khamha.manv = nhanvien.manv
                                                        LEFT JOIN " + ClsTableName.DmNhanVien + @" tk ON khamha.taikhoan = tk.taikhoan
                                                        LEFT JOIN " + ClsTableName.DmCLS + @" cls ON khamha.macls = cls.macls
                                                       LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                                                        LEFT JOIN " + ClsTableName.PsDangKy + @" dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0
                                        WHERE	(khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) AND
                                                        khamha.thangkt = :thangkt AND " + sql_taikhoan + @"
                                                       khamha.namkt = :namkt AND
                                                        chidinh.xoa = 0 AND
                                                        chidinh.dath = 1 " + sLoai + sql_donvi + @"
                                       ORDER BY loaicls.stt,cls.stt
                                    ) ketqua
                                GROUP BY manv,hoten,hotentk,maloai,tenloai,macls,tencls ";

                // madv is bound even when the unit fragment is absent.
                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay },
                                                       { "thangkt", thangkt },
                                                       { "namkt", namkt},
                                                       { "madv", madv },
                                                       { "taikhoan", taikhoan.Trim() }};
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        ///  Dealy thống kê /TK & BS lun
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="loai"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="madv"></param>
        /// <returns></returns>
        public DataTable GetLuotChanDoanBS_SangLoc(DateTime tungay, DateTime denngay, int loai,
            string thangkt, string namkt, string madv) {
            string sql_donvi = "";
            if (!madv.Equals("") && !madv.Equals("00")) {
                sql_donvi = @" AND chidinh.madv = :madv ";
            }
            dt = new DataTable();
            try {
                string sLoai = "";
                if (loai != 2) {
                    sLoai = @" AND chidinh.noitru = " + loai;
                }

                // Uses PsSangLoc with ngayth as ngaycd, and has no account filter and no hotentk
                // column. The counting is the same as in GetLuotChanDoanBS.
                string sql = @" SELECT 	manv,hoten,maloai,tenloai,macls,tencls,
                                                COUNT(makb) AS tongcong,
                                                SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi,
                                                SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt,
                                                SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem,
                                                SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi,
                                                SUM(CASE WHEN bhyt = 4 THEN 1 ELSE null END) AS ksk,
                                                SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd,
                                                SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac
                                FROM 
                                    (
                                        SELECT 	khamha.makb,khamha.manv,(nhanvien.holot || ' ' || nhanvien.ten) AS hoten,
                                                        khamha.macls,cls.tencls,
                                                        doituong.bhyt,chidinh.noitru,cls.maloai,loaicls.tenloai,dk.madvhd
                                        FROM 	(
                                                    SELECT mabn,makb,macls,ngaykcb,manv,ngayth AS ngaycd,ngayth,thangkt,namkt FROM " + ClsTableName.PsSangLoc + @"
                                                 ) khamha
                                                        LEFT JOIN " + ClsTableName.ChiDinhCLS + @" chidinh
                                                        ON 	khamha.mabn = chidinh.mabn AND
                                                                khamha.makb = chidinh.makb AND
                                                                khamha.macls = chidinh.macls AND
                                                                khamha.ngaykcb = chidinh.ngaykcb
                                                        LEFT JOIN " + ClsTableName.DmDoiTuong + @" doituong ON chidinh.madt = doituong.madt
                                                        LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien ON khamha.manv = nhanvien.manv
                                                        LEFT JOIN " + ClsTableName.DmCLS + @" cls ON khamha.macls = cls.macls
                                                       LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                                                        LEFT JOIN " + ClsTableName.PsDangKy + @" dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0
                                        WHERE	(khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) AND
                                                        khamha.thangkt = :thangkt AND
                                                       khamha.namkt = :namkt AND
                                                        chidinh.xoa = 0 AND
                                                        chidinh.dath = 1 " + sLoai + sql_donvi + @"
                                       ORDER BY loaicls.stt,cls.stt
                                    ) ketqua
                                GROUP BY manv,hoten,maloai,tenloai,macls,tencls ";

                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay },
                                                       { "thangkt", thangkt },
                                                       { "namkt", namkt},
                                                       { "madv", madv }};
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy lượt chuẩn đoán bác sĩ
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="loai">loai = 0 (Cả Nội & Ngoại Trú) , loai = 1(Nội Trú) , loai = 2(Ngoại trú)</param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetLuotChanDoanBS4(DateTime tungay, DateTime denngay, int loai,
            string thangkt, string namkt) {
            dt = new DataTable();
            try {
                string sLoai = "";
                if (loai != 2) {
                    sLoai = @" AND ls.noitru = " + loai;
                }

                // This variant groups by manv_th and filters on ngayth and the _th period columns
                // of the indication table.
                string sql = @" SELECT 	manv,hoten,maloai,tenloai,macls,tencls,
                                                COUNT(makb) AS tongcong,
                                                SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi,
                                                SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt,
                                                SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem,
                                                SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi,
                                                SUM(CASE WHEN bhyt = 4 THEN 1 ELSE null END) AS ksk,
                                                SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd,
                                                SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac
                                FROM 
                                    (
                                        SELECT 	ls.makb,ls.manv_th AS manv,(nv.holot || ' ' || nv.ten) AS hoten,
                                                        ls.macls,cls.tencls,
                                                        dt.bhyt,ls.noitru,cls.maloai,loaicls.tenloai,dk.madvhd
                                        FROM 	" + ClsTableName.ChiDinhCLS + @" ls
                                                        LEFT JOIN " + ClsTableName.DmDoiTuong + @" dt ON ls.madt = dt.madt
                                                        LEFT JOIN " + ClsTableName.DmNhanVien + @" nv ON COALESCE(ls.manv_th,'') = nv.manv
                                                        LEFT JOIN " + ClsTableName.DmCLS + @" cls ON ls.macls = cls.macls
                                                       LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                                                        LEFT JOIN " + ClsTableName.PsDangKy + @" dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0
                                        WHERE	(ls.ngayth::date BETWEEN :tungay::date AND :denngay::date) AND
                                                        ls.thangkt_th = :thangkt AND
                                                        ls.namkt_th = :namkt AND
                                                        ls.xoa = 0 AND
                                                        ls.dath = 1 " + sLoai + @"
                                       ORDER BY loaicls.stt,cls.stt
                                    ) ketqua
                                GROUP BY manv,hoten,maloai,tenloai,macls,tencls ";

                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay },
                                                       { "thangkt", thangkt },
                                                       { "namkt", namkt}};
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy lượt Cận lâm sàng
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="loai">loai = 0 (Cả Nội & Ngoại Trú) , loai = 1(Nội Trú) , loai = 2(Ngoại trú)</param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetLuotChanDoanCLS(DateTime tungay, DateTime denngay, int loai,
            string thangkt, string namkt, string taikhoan, string madv) {
            string sql_donvi = "";
            if (!madv.Equals("") && !madv.Equals("00")) {
                sql_donvi = @" AND chidinh.madv = :madv ";
            }
            dt = new DataTable();
            try {
                string sLoai = "";
                if (loai != 2) {
                    sLoai = @" AND chidinh.noitru = " + loai;
                }

                string sql_taikhoan = "";
                if (!taikhoan.Trim().Equals("")) {
                    sql_taikhoan = @" khamha.taikhoan = :taikhoan AND ";
                }

                // Groups per exam with no doctor columns. Unlike GetLuotChanDoanBS, it does not
                // require dath 1.
                string sql = @" SELECT 	macls,tencls,maloai,tenloai,
                                                COUNT(makb) AS tongcong,
                                                SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi,
                                                SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt,
                                                SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem,
                                                SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi,
                                                SUM(CASE WHEN bhyt = 4 THEN 1 ELSE null END) AS ksk,
                                                SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd,
                                                SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac
                                FROM 
                                    (
                                        SELECT 	khamha.makb,khamha.macls,cls.tencls,
                                                        doituong.bhyt,cls.maloai,loaicls.tenloai,dk.madvhd
                                        FROM 	(
                                                    SELECT DISTINCT *
                                                    FROM " + ClsTableName.PsKhamHA + @"
                                                 ) khamha
                                                        LEFT JOIN " + ClsTableName.ChiDinhCLS + @" chidinh
                                                        ON 	khamha.mabn = chidinh.mabn AND
                                                                khamha.makb = chidinh.makb AND
                                                                khamha.macls = chidinh.macls AND
                                                                khamha.ngaykcb = chidinh.ngaykcb
                                                        LEFT JOIN " + ClsTableName.DmDoiTuong + @" doituong ON chidinh.madt = doituong.madt
                                                        LEFT JOIN " + ClsTableName.DmCLS + @" cls ON khamha.macls = cls.macls
                                                        LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                                                        LEFT JOIN " + ClsTableName.PsDangKy + @" dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0
                                        WHERE	(khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) AND
                                                        khamha.thangkt = :thangkt AND " + sql_taikhoan + @"
                                                        khamha.namkt = :namkt AND
                                                        chidinh.xoa = 0 " + sLoai + sql_donvi + @"
                                    ) ketqua
                                GROUP BY macls,tencls,maloai,tenloai ";

                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay },
                                                       { "thangkt", thangkt },
                                                       { "namkt", namkt},
                                                       { "madv", madv },
                                                       { "taikhoan", taikhoan.Trim() }};
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Get DataSetThuoc
        /// </summary>
        public DataSet GetDanhSachSuDungThuocVTYT(DateTime tungay, DateTime denngay, string thangkt, string namkt) {
            // The DataSet holds a summary table and a detail table linked by the id column. The
            // relation is added after both tables are filled.
            DataSet ds = new DataSet();

            // The id is mabn + makb + macls + ngaykcb, and it links each summary row to its supply
            // lines.
            string sql = @" SELECT khamha.mabn || khamha.makb || khamha.macls || to_char(khamha.ngaykcb,'ddMMyyyyHH24miss') AS id,
                           khamha.mabn,khamha.makb,
                           bn.holot || ' ' || bn.ten AS hoten,
                                  khamha.macls,
                                  cls.tencls,
                                  cls.maloai,
                                  loaicls.tenloai,
                                  khamha.ngaykcb,
                                  khamha.ngaycd,
                                  nv.holot || ' ' || nv.ten AS bsthuchien
                           FROM(SELECT DISTINCT *
                                   FROM   CURRENT.pskhamha
                                   ) khamha
                                  LEFT JOIN CURRENT.dmcls cls ON khamha.macls = cls.macls
                                  LEFT JOIN CURRENT.dmloaicls loaicls ON cls.maloai = loaicls.maloai
                                  LEFT JOIN current.dmbenhnhan bn ON khamha.mabn = bn.mabn
                                  LEFT JOIN current.dmnhanvien nv ON khamha.manv = nv.manv
                           WHERE  (khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) AND
                                  khamha.thangkt = :thangkt AND
                                  khamha.namkt = :namkt AND
                                  khamha.macls IN
                                  (
                                      SELECT macls
                                   FROM current.cauhinhcls_thuoc
                                  ) 
                   ORDER BY khamha.ngaykcb,khamha.ngaycd,khamha.makb,khamha.macls ";

            object[,] paramArray = new object[,] { {"tungay", tungay},
                                                   { "denngay", denngay },
                                                   { "thangkt", thangkt },
                                                   { "namkt", namkt} };

            // This local dt hides the field, and no NpgsqlException handler wraps these calls, so
            // errors reach the caller directly.
            DataTable dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                CreateParameters.ParamArray(paramArray));

            dt.TableName = "DanhSach";

            ds.Tables.Add(dt);

            // Detail rows come from the exam's configured supplies in cauhinhcls_thuoc with a
            // quantity above 0. Example: an exam configured with two supplies yields two detail
            // rows sharing the result's id.
            string sqlctiet = @" SELECT khamha.mabn || khamha.makb || khamha.macls || to_char(khamha.ngaykcb,'ddMMyyyyHH24miss') AS id,
                        khamha.mabn,khamha.makb,khamha.macls,
                        ch.mahh,th.tenhh,th.dvt,ch.soluong
                        FROM(SELECT DISTINCT *
                                FROM   CURRENT.pskhamha
                                ) khamha
                               LEFT JOIN current.cauhinhcls_thuoc ch ON khamha.macls = ch.macls
                               LEFT JOIN current.dmthuoc th ON ch.mahh = th.mahh
                        WHERE  (khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) AND
                                       khamha.thangkt = :thangkt AND
                                       khamha.namkt = :namkt AND
                                       COALESCE(ch.soluong, 0) > 0 ORDER BY khamha.ngaykcb,khamha.ngaycd,khamha.makb,khamha.macls,ch.mahh ";

            DataTable dtChiTiet = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sqlctiet,
                CreateParameters.ParamArray(paramArray));

            dtChiTiet.TableName = "ChiTiet";

            ds.Tables.Add(dtChiTiet);

            // AcceptChanges marks every row unchanged before the relation is added.
            ds.AcceptChanges();
            // The relation is created without a constraint, so detail rows without a summary row,
            // or a summary row without details, are allowed.
            DataRelation ktnt = new DataRelation("DanhSachChiTiet", ds.Tables[0].Columns["id"], ds.Tables[1].Columns["id"], false);
            // The relation is named DanhSachChiTiet and links DanhSach.id to ChiTiet.id.
            ds.Relations.Add(ktnt);

            return ds;
        }

        /// <summary>
        /// Phương thức lấy lượt chuẩn đoán bác sĩ
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="loai">loai = 0 (Cả Nội & Ngoại Trú) , loai = 1(Nội Trú) , loai = 2(Ngoại trú)</param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetLuotChanDoanCLS_SangLoc(DateTime tungay, DateTime denngay, int loai,
            string thangkt, string namkt, string madv) {
            string sql_donvi = "";
            if (!madv.Equals("") && !madv.Equals("00")) {
                sql_donvi = @" AND chidinh.madv = :madv ";
            }
            dt = new DataTable();
            try {
                string sLoai = "";
                if (loai != 2) {
                    sLoai = @" AND chidinh.noitru = " + loai;
                }

                // This is the PsSangLoc variant of GetLuotChanDoanCLS, and unlike that method it
                // requires dath 1.
                string sql = @" SELECT 	macls,tencls,maloai,tenloai,
                                                COUNT(makb) AS tongcong,
                                                SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi,
                                                SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt,
                                                SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem,
                                                SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi,
                                                SUM(CASE WHEN bhyt = 4 THEN 1 ELSE null END) AS ksk,
                                                SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd,
                                                SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac
                                FROM 
                                    (
                                        SELECT 	khamha.makb,khamha.macls,cls.tencls,
                                                        doituong.bhyt,cls.maloai,loaicls.tenloai,dk.madvhd
                                        FROM 	(
                                                     SELECT mabn,makb,macls,ngaykcb,manv,ngayth AS ngaycd,ngayth,thangkt,namkt
                                                      FROM " + ClsTableName.PsSangLoc + @"
                                                 ) khamha
                                                        LEFT JOIN " + ClsTableName.ChiDinhCLS + @" chidinh
                                                        ON 	khamha.mabn = chidinh.mabn AND
                                                                khamha.makb = chidinh.makb AND
                                                                khamha.macls = chidinh.macls AND
                                                                khamha.ngaykcb = chidinh.ngaykcb
                                                        LEFT JOIN " + ClsTableName.DmDoiTuong + @" doituong ON chidinh.madt = doituong.madt
                                                        LEFT JOIN " + ClsTableName.DmCLS + @" cls ON khamha.macls = cls.macls
                                                        LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                                                        LEFT JOIN " + ClsTableName.PsDangKy + @" dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0
                                        WHERE	(khamha.ngaycd::date BETWEEN :tungay::date AND :denngay::date) AND
                                                        khamha.thangkt = :thangkt AND
                                                        khamha.namkt = :namkt AND
                                                        chidinh.xoa = 0 AND
                                                        chidinh.dath = 1 " + sLoai + sql_donvi + @"
                                    ) ketqua
                                GROUP BY macls,tencls,maloai,tenloai ";

                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay },
                                                       { "thangkt", thangkt },
                                                       { "namkt", namkt},
                                                       { "madv", madv }};
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy lượt chuẩn đoán bác sĩ
        /// </summary>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <param name="loai">loai = 0 (Cả Nội & Ngoại Trú) , loai = 1(Nội Trú) , loai = 2(Ngoại trú)</param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetLuotChanDoanCLS4(DateTime tungay, DateTime denngay, int loai,
            string thangkt, string namkt) {
            dt = new DataTable();
            try {
                string sLoai = "";
                if (loai != 2) {
                    sLoai = @" AND ls.noitru = " + loai;
                }

                // This variant counts done, undeleted indications by ngayth and the _th period
                // columns.
                string sql = @" SELECT 	macls,tencls,maloai,tenloai,
                                                COUNT(makb) AS tongcong,
                                                SUM(CASE WHEN bhyt = 0 THEN 1 ELSE null END) AS thuphi,
                                                SUM(CASE WHEN bhyt = 1 THEN 1 ELSE null END) AS bhyt,
                                                SUM(CASE WHEN bhyt = 2 THEN 1 ELSE null END) AS treem,
                                                SUM(CASE WHEN bhyt = 3 THEN 1 ELSE null END) AS mienphi,
                                                SUM(CASE WHEN bhyt = 4 THEN 1 ELSE null END) AS ksk,
                                                SUM(CASE WHEN bhyt = 4 AND COALESCE(madvhd,'') != '' THEN 1 ELSE null END) AS kskhd,
                                                SUM(CASE WHEN bhyt > 4 THEN 1 ELSE null END) AS khac
                                FROM 
                                    (
                                        SELECT 	ls.makb,ls.macls,cls.tencls,dt.bhyt,cls.maloai,loaicls.tenloai,dk.madvhd
                                        FROM 	" + ClsTableName.ChiDinhCLS + @" ls
                                                        LEFT JOIN " + ClsTableName.DmDoiTuong + @" dt ON ls.madt = dt.madt
                                                        LEFT JOIN " + ClsTableName.DmCLS + @" cls ON ls.macls = cls.macls
                                                        LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                                                        LEFT JOIN " + ClsTableName.PsDangKy + @" dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0
                                        WHERE	(ls.ngayth::date BETWEEN :tungay::date AND :denngay::date) AND
                                                        ls.thangkt_th = :thangkt AND
                                                        ls.namkt_th = :namkt AND
                                                        ls.xoa = 0 AND
                                                        ls.dath = 1 " + sLoai + @"
                                    ) ketqua
                                GROUP BY macls,tencls,maloai,tenloai ";

                object[,] paramArray = new object[,] { { "tungay", tungay },
                                                       { "denngay", denngay },
                                                       { "thangkt", thangkt },
                                                       { "namkt", namkt}};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy Lượt bắt thường
        /// </summary>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <returns></returns>
        public DataTable GetLuotBatThuong(string thangkt, string namkt, DateTime tungay, DateTime denngay) {
            // Only results with an abnormality code are counted. Exams outside imaging and
            // functional stock still appear, with null type columns.
            string sql = @" SELECT 	khamha.mabt,batthuong.diengiai,cls.maloai,loaicls.tenloai,
                                    COUNT(khamha.makb) AS tongcong,
                                    SUM(CASE WHEN doituong.bhyt = 0 THEN 1 ELSE null END) AS thuphi,
                                    SUM(CASE WHEN doituong.bhyt = 1 THEN 1 ELSE null END) AS bhyt,
                                    SUM(CASE WHEN doituong.bhyt = 2 THEN 1 ELSE null END) AS treem,
                                    SUM(CASE WHEN doituong.bhyt = 3 THEN 1 ELSE null END) AS mienphi,
                                    SUM(CASE WHEN doituong.bhyt = 4 THEN 1 ELSE null END) AS ksk,
                                    SUM(CASE WHEN doituong.bhyt = 4 AND COALESCE(dk.madvhd,'') != '' THEN 1 ELSE null END) AS kskhd,
                                    SUM(CASE WHEN doituong.bhyt > 4 THEN 1 ELSE null END) AS khac,
                                    SUM(CASE WHEN chidinh.noitru = 0 THEN 1 ELSE null END) AS ngoaitru,
                                    SUM(CASE WHEN chidinh.noitru = 1 THEN 1 ELSE null END) AS noitru
                            FROM 	" + ClsTableName.PsKhamHA + @" khamha
                                    LEFT JOIN " + ClsTableName.DmBatThuong + @" batthuong ON khamha.mabt = batthuong.mabt
                                    LEFT JOIN " + ClsTableName.DmCLS + @" cls ON khamha.macls = cls.macls AND cls.kho IN ('HA','CN')
                                   LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                                    LEFT JOIN " + ClsTableName.ChiDinhCLS + @" chidinh
                                    ON	khamha.mabn = chidinh.mabn AND
                                            khamha.makb = chidinh.makb AND
                                            khamha.ngaykcb = chidinh.ngaykcb AND
                                            khamha.macls = chidinh.macls AND
                                            chidinh.xoa = 0
                                    LEFT JOIN " + ClsTableName.DmDoiTuong + @" doituong ON chidinh.madt = doituong.madt
                                    LEFT JOIN " + ClsTableName.PsDangKy + @" dk ON chidinh.mabn = dk.mabn AND chidinh.makb = dk.makb AND dk.xoa = 0
                            WHERE 	khamha.thangkt = :thangkt AND
                                    khamha.namkt = :namkt AND
                                    COALESCE(khamha.mabt,'') != '' AND
                                    (khamha.ngaykcb::date BETWEEN :tungay::date AND :denngay::date)
                            GROUP BY khamha.mabt,batthuong.diengiai,cls.maloai,loaicls.tenloai ";
            dt = new DataTable();
            try {
                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt },
                                                       { "tungay", tungay },
                                                       { "denngay",  denngay} };
                // ngoaitru and noitru count rows with noitru 0 and 1. A result with no indication
                // adds to tongcong but to neither column. Example: two results with noitru 0 and
                // one with 1 give ngoaitru 2 and noitru 1.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                           CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy Lượt bắt thường
        /// </summary>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <returns></returns>
        public DataTable GetLuotBatThuong4(string thangkt, string namkt, DateTime tungay, DateTime denngay) {
            // This variant reads mabt from the indication and filters on ngayth and the _th period
            // columns.
            string sql = @" SELECT 	ls.mabt,batthuong.diengiai,cls.maloai,loaicls.tenloai,
                                    COUNT(ls.makb) AS tongcong,
                                    SUM(CASE WHEN doituong.bhyt = 0 THEN 1 ELSE null END) AS thuphi,
                                    SUM(CASE WHEN doituong.bhyt = 1 THEN 1 ELSE null END) AS bhyt,
                                    SUM(CASE WHEN doituong.bhyt = 2 THEN 1 ELSE null END) AS treem,
                                    SUM(CASE WHEN doituong.bhyt = 3 THEN 1 ELSE null END) AS mienphi,
                                    SUM(CASE WHEN doituong.bhyt = 4 THEN 1 ELSE null END) AS ksk,
                                    SUM(CASE WHEN doituong.bhyt = 4 AND COALESCE(dk.madvhd,'') != '' THEN 1 ELSE null END) AS kskhd,
                                    SUM(CASE WHEN doituong.bhyt > 4 THEN 1 ELSE null END) AS khac,
                                    SUM(CASE WHEN ls.noitru = 0 THEN 1 ELSE null END) AS ngoaitru,
                                    SUM(CASE WHEN ls.noitru = 1 THEN 1 ELSE null END) AS noitru
                            FROM 	" + ClsTableName.ChiDinhCLS + @" ls
                                    LEFT JOIN " + ClsTableName.DmBatThuong + @" batthuong ON ls.mabt = batthuong.mabt
                                    LEFT JOIN " + ClsTableName.DmCLS + @" cls ON ls.macls = cls.macls AND cls.kho IN ('HA','CN')
                                    LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                                    LEFT JOIN " + ClsTableName.DmDoiTuong + @" doituong ON ls.madt = doituong.madt
                                    LEFT JOIN " + ClsTableName.PsDangKy + @" dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0
                            WHERE 	ls.thangkt_th = :thangkt AND
                                    ls.namkt_th = :namkt AND
                                    COALESCE(ls.mabt,'') != '' AND
                                    (ls.ngayth::date BETWEEN :tungay::date AND :denngay::date)
                            GROUP BY ls.mabt,batthuong.diengiai,cls.maloai,loaicls.tenloai ";
            dt = new DataTable();
            try {
                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt },
                                                       { "tungay", tungay },
                                                       { "denngay",  denngay} };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                           CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức Danh sách Bệnh Nhân bất thường
        /// </summary>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <returns></returns>
        public DataTable GetDanhSachBatThuong(string thangkt, string namkt,
            DateTime tungay, DateTime denngay) {
            // The exam and type tables are written as a nested join, so each type is resolved
            // through its exam before the exam is attached to the result. The date range applies
            // to ngaykcb.
            string sql = @" SELECT 	khamha.mabn,khamha.makb,khamha.mabt,batthuong.diengiai,
                                    (benhnhan.holot || ' ' || benhnhan.ten) AS hoten,
                                    benhnhan.diachi, benhnhan.ngaysinh,
                                    (CASE WHEN benhnhan.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END) AS gioitinh,
                                    loaicls.maloai,loaicls.tenloai
                            FROM 	" + ClsTableName.PsKhamHA + @" khamha
                                    LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan
                                    ON khamha.mabn = benhnhan.mabn
                                    LEFT JOIN " + ClsTableName.DmBatThuong + @" batthuong
                                    ON khamha.mabt = batthuong.mabt
                                    LEFT JOIN " + ClsTableName.DmCLS + @" cls
                                        LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls
                                        ON cls.maloai = loaicls.maloai
                                    ON	khamha.macls = cls.macls
                            WHERE 	khamha.thangkt = :thangkt AND
                                    khamha.namkt = :namkt AND 
                                    COALESCE(khamha.mabt,'') != '' AND
                                   (khamha.ngaykcb::date BETWEEN :tungay::date AND :denngay::date) ";
            dt = new DataTable();
            try {
                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt },
                                                       { "tungay", tungay },
                                                       { "denngay",  denngay} };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                           CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức Danh sách Bệnh Nhân bất thường
        /// </summary>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <param name="tungay"></param>
        /// <param name="denngay"></param>
        /// <returns></returns>
        public DataTable GetDanhSachBatThuong4(string thangkt, string namkt,
            DateTime tungay, DateTime denngay) {
            // This variant takes mabt from the indication and filters on ngayth.
            string sql = @" SELECT 	ls.mabn,ls.makb,ls.mabt,batthuong.diengiai,
                                    (benhnhan.holot || ' ' || benhnhan.ten) AS hoten,
                                    benhnhan.diachi, benhnhan.ngaysinh,
                                    (CASE WHEN benhnhan.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END) AS gioitinh,
                                    loaicls.maloai,loaicls.tenloai
                            FROM 	" + ClsTableName.ChiDinhCLS + @" ls
                                    LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan ON ls.mabn = benhnhan.mabn
                                    LEFT JOIN " + ClsTableName.DmBatThuong + @" batthuong ON ls.mabt = batthuong.mabt
                                    LEFT JOIN " + ClsTableName.DmCLS + @" cls ON	ls.macls = cls.macls
                                    LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                            WHERE 	ls.thangkt_th = :thangkt AND
                                    ls.namkt_th = :namkt AND 
                                    COALESCE(ls.mabt,'') != '' AND
                                   (ls.ngayth::date BETWEEN :tungay::date AND :denngay::date) ";
            dt = new DataTable();
            try {
                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt },
                                                       { "tungay", tungay },
                                                       { "denngay",  denngay} };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                           CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức Danh sách Bệnh Nhân bất thường
        /// </summary>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetDanhSachBatThuong(string thangkt, string namkt) {
            // The same list with no date range: every result of the period that has an abnormality
            // code.
            string sql = @" SELECT 	khamha.mabn,khamha.makb,khamha.mabt,batthuong.diengiai,
                                    (benhnhan.holot || ' ' || benhnhan.ten) AS hoten,
                                    benhnhan.diachi, benhnhan.ngaysinh,
                                    (CASE WHEN benhnhan.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END) AS gioitinh,
                                    loaicls.maloai,loaicls.tenloai
                            FROM 	" + ClsTableName.PsKhamHA + @" khamha
                                    LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan
                                    ON khamha.mabn = benhnhan.mabn
                                    LEFT JOIN " + ClsTableName.DmBatThuong + @" batthuong
                                    ON khamha.mabt = batthuong.mabt
                                    LEFT JOIN " + ClsTableName.DmCLS + @" cls
                                        LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls
                                        ON cls.maloai = loaicls.maloai
                                    ON	khamha.macls = cls.macls
                            WHERE 	khamha.thangkt = :thangkt AND
                                    khamha.namkt = :namkt AND 
                                    COALESCE(khamha.mabt,'') != ''";
            dt = new DataTable();
            try {
                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                           CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức Danh sách Bệnh Nhân bất thường
        /// </summary>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public DataTable GetDanhSachBatThuong4(string thangkt, string namkt) {
            // The indication-based variant, with no date range.
            string sql = @" SELECT 	ls.mabn,ls.makb,ls.mabt,batthuong.diengiai,
                                    (benhnhan.holot || ' ' || benhnhan.ten) AS hoten,
                                    benhnhan.diachi, benhnhan.ngaysinh,
                                    (CASE WHEN benhnhan.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END) AS gioitinh,
                                    loaicls.maloai,loaicls.tenloai
                            FROM 	" + ClsTableName.ChiDinhCLS + @" ls
                                    LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan ON ls.mabn = benhnhan.mabn
                                    LEFT JOIN " + ClsTableName.DmBatThuong + @" batthuong ON ls.mabt = batthuong.mabt
                                    LEFT JOIN " + ClsTableName.DmCLS + @" cls ON	ls.macls = cls.macls
                                    LEFT JOIN " + ClsTableName.DmLoaiCLS + @" loaicls ON cls.maloai = loaicls.maloai
                            WHERE 	ls.thangkt_th = :thangkt AND
                                    ls.namkt_th = :namkt AND 
                                    COALESCE(ls.mabt,'') != ''";
            dt = new DataTable();
            try {
                object[,] paramArray = new object[,] { { "thangkt", thangkt },
                                                       { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                           CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy dữ liệu Bệnh nhân từ Bên Chỉ định
        /// Dùng cho 1 bệnh nhân
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="ngaychidinh"></param>
        /// <param name="macls"></param>
        /// <returns></returns>
        public DataTable GetBenhNhan(string mabn, string makb, DateTime ngaychidinh, string macls) {
            dt = new DataTable();

            try {
                // For a newborn indication (macon set), name, sex, age, weight and height come
                // from the newborn record instead of the mother's registration.
                string sql = @" SELECT	khamha.*,
                                        (CASE WHEN COALESCE(chidinh.macon,'') != '' THEN COALESCE(ttcon.hoten,'') ELSE (benhnhan.holot || ' ' || benhnhan.ten) END) AS hoten,
                                        (CASE
                                            WHEN COALESCE(chidinh.macon,'') != '' THEN CASE WHEN ttcon.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END
                                            ELSE CASE WHEN benhnhan.gioitinh = 0 THEN 'Nữ' ELSE 'Nam' END END
                                       ) AS gioitinh,
                                        (CASE WHEN COALESCE(chidinh.macon,'') != '' THEN ttcon.tuoi ELSE dangky.tuoi END) AS tuoi,
                                        CASE
                                            WHEN COALESCE(benhnhan.noict,'') = '' THEN (CASE WHEN COALESCE(chidinh.macon,'') != '' THEN ttcon.diachi ELSE benhnhan.diachi END)
                                            ELSE benhnhan.noict
                                        END AS diachi,
                                        (nhanvien.holot || ' ' || nhanvien.ten) AS tenbschandoan,
                                        benhly.tenbl,
                                        (CASE WHEN COALESCE(chidinh.macon,'') != '' THEN ttcon.cannang ELSE dangky.cannang END) AS cannang,
                                        (CASE WHEN COALESCE(chidinh.macon,'') != '' THEN ttcon.chieucao ELSE dangky.chieucao END) AS chieucao,
                                        (CASE
                                            WHEN COALESCE(chidinh.macon,'') != '' THEN
                                                (CASE
                                                    WHEN ttcon.dvtuoi = 1 THEN ''
                                                    WHEN ttcon.dvtuoi = 2 THEN 'tháng'
                                                    WHEN ttcon.dvtuoi = 3 THEN 'ngày'
                                                END)
                                            ELSE
                                                (CASE
                                                    WHEN dangky.dvttuoi = 1 THEN ''
                                                    WHEN dangky.dvttuoi = 2 THEN 'tháng'
                                                    WHEN dangky.dvttuoi = 3 THEN 'ngày'
                                                END)
                                        END) AS dvtuoi,
                                        CASE
                                            WHEN COALESCE(chidinh.macon,'') = '' THEN CASE WHEN COALESCE(dangky.dvttuoi,0) IN (2,3) THEN to_char(benhnhan.ngaysinh,'DD/MM/YYYY') ELSE '' END
                                            ELSE CASE WHEN COALESCE(ttcon.dvtuoi,0) = 3 THEN to_char(ttcon.ngaysinh,'DD/MM/YYYY') ELSE '' END
                                        END AS sngaysinh,benhnhan.dienthoai,
                                        chidinh.giolaymau AS ngayth_yl
                                FROM	" + ClsTableName.PsKhamHA + @" khamha
                                        LEFT JOIN " + ClsTableName.DmNhanVien + @" nhanvien ON khamha.manv = nhanvien.manv
                                        LEFT JOIN " + ClsTableName.DmBenhLy + @" benhly ON khamha.mabl = benhly.mabl
                                        LEFT JOIN " + ClsTableName.DmBenhNhan + @" benhnhan ON	khamha.mabn = benhnhan.mabn
                                        LEFT JOIN " + ClsTableName.PsDangKy + @" dangky ON khamha.mabn = dangky.mabn AND khamha.makb = dangky.makb AND dangky.xoa = 0
                                        LEFT JOIN " + ClsTableName.ChiDinhCLS + @" chidinh ON khamha.mabn = chidinh.mabn AND khamha.makb = chidinh.makb AND khamha.ngaykcb = chidinh.ngaykcb AND khamha.macls = chidinh.macls AND chidinh.xoa = 0
                                        LEFT JOIN " + ClsTableName.TTCon + @" ttcon ON chidinh.mabn = ttcon.mabnme AND chidinh.macon = ttcon.maba AND COALESCE(ttcon.xoa,0) = 0
                                WHERE	khamha.mabn = :mabn AND
                                        khamha.makb = :makb AND
                                        khamha.macls = :macls AND
                                        khamha.ngaykcb = :ngaykcb ";

                // The parameter named ngaychidinh is bound to :ngaykcb and matched exactly, time
                // included.
                object[,] paramArray = new object[,] { { "mabn", mabn },
                                                       { "makb", makb },
                                                       { "macls", macls },
                                                       { "ngaykcb", ngaychidinh } };

                // diachi prefers benhnhan.noict when it is set, for mother and newborn rows alike.
                // sngaysinh is filled only when the registration's age unit is 2 or 3, or when a
                // newborn's age unit is 3. ngayth_yl is the indication's giolaymau, the column the
                // save paths fill from Ngayth_yl.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Phương thức lấy chữ ký Bác sĩ
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public byte[] GetChuKy(object value) {
            // A null value becomes an empty manv, which matches a staff row only if one has an
            // empty code.
            string vmanv = value?.ToString() ?? "";//nhân viên kết quả

            try {
                string sql = @" SELECT chuky FROM " + ClsTableName.DmNhanVien + @" WHERE	manv = :manv ";

                // Returns null when there is no signature, when the cast fails, or on any database
                // error.
                return (Byte[])(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                                new NpgsqlParameter("manv", vmanv)));


            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Chưa dùng đến
        /// </summary>
        /// <param name="entity"></param>
        public void Delete(IEntity entity) {
            // Throws on every call. Removal goes through Delete(object, object).
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(IEntity entity) {
            // Throws on every call. Updates go through the overloads that take a description
            // table.
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetData() {
            // Throws on every call. The listing methods above serve reads.
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetDataBy(object filter) {
            // Throws on every call. The typed GetDataBy overload takes the key parts.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Phương thức lấy ngày chỉ định cũ(Dùng hiển thị ngày chỉ định cũ để cho biết)
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="ngaykcb"></param>
        /// <param name="macls"></param>
        /// <returns></returns>
        public DataTable GetNgayCD(string mabn, string makb, DateTime ngaykcb, string macls) {
            dt = new DataTable();
            // Returns every stored column of the result, plus the diagnosing staff name in bscd.
            string sql = @" SELECT   khamha.*,
                                     (nv.holot || ' ' || nv.ten) AS bscd
                             FROM " + ClsTableName.PsKhamHA + @" khamha
                                     LEFT JOIN " + ClsTableName.DmNhanVien + @" nv ON khamha.manv = nv.manv
                             WHERE    khamha.mabn = :mabn AND
                                      khamha.makb = :makb AND
                                      khamha.macls = :macls AND
                                      khamha.ngaykcb = :ngaykcb ";

            object[,] paramArray = new object[,] { { "mabn", mabn },
                                                   { "makb", makb },
                                                   { "macls", macls },
                                                   { "ngaykcb", ngaykcb } };
            try {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức lấy theo mabn,makb,macls
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <returns></returns>
        public DataTable GetDataBy(string mabn, string makb, string macls) {
            dt = new DataTable();
            // The statement holds only SELECT, so this query returns no data columns.
            string sql = @" SELECT ";

            object[,] paramArray = new object[,] { { "mabn", mabn },
                                                   { "makb", makb },
                                                   { "macls", macls } };
            try {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                            CreateParameters.ParamArray(paramArray));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Phương thức kiểm tra xem DmCLS thuộc loại nào cấu hình tim hay Cấu hình khác
        /// </summary>
        /// <param name="macls"></param>
        /// <returns>0: không tồn tại, 2: Tim 4d, 3: Tim Oscilokope, 4: Tim color, 5: Tim 3d, 6: TM Echo</returns>
        public int GetLoaiCauHinhSA(string macls) {
            // Returns 0 when the exam has no ultrasound configuration row, because an empty scalar
            // parses as "0".
            string sql = @" SELECT LOAI  FROM current.cauhinhsa WHERE MACLS = :macls ";
            int loai = 0;
            try {
                // Example: LOAI 6 gives '06' and parses to 6. If several rows share the macls, the
                // first one returned is used.
                loai = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                    new NpgsqlParameter("macls", macls))?.ToString());
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return loai;
        }

        /// <summary>
        /// Lấy cấu hình CLS Sa
        /// </summary>
        /// <param name="loai">3: Tim Oscilokope(TIM), 4: Tim color(IM), 5: Tim 3D, 6: TM Echo, 10: Tim 4D</param>
        public DataTable GetCauHinhSATim(int loai) {
            // Returns every configuration row of one layout type, ordered by mamt.
            string sql = @" SELECT *  FROM " + ClsTableName.CauHinhSATim + @" WHERE LOAI = :loai ORDER BY mamt ";

            dt = new DataTable();
            try {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql,
                     new NpgsqlParameter("loai", loai));
            }
            catch (NpgsqlException ex) {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Chưa dùng đến
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public IEntity FindByPrimaryKey(object pk) {
            // Throws on every call.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Chưa dùng đến
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public IEntity GetParentEntity(IEntity child) {
            // Throws on every call.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Chưa dùng đến
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public ICollection<IEntity> GetChildren(IEntity parent) {
            // Throws on every call.
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
