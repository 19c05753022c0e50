/*
 * Stores and reads PostgreSQL data for the DmChanDoanGiaiPhau catalog table and for PsSinhThiet
 * rows, which are addressed by the four-part key mabn, makb, macls and ngaykcb. When a PsSinhThiet
 * row is created, given a result or has its result cancelled, the ChiDinhCLS row with the same key
 * is updated to match. Every query goes through NpgsqlHelper on the one connection taken in the
 * constructor. Most write methods open a serializable transaction in the shared trans field,
 * commit it, roll it back on NpgsqlException and dispose it in finally. UpdateSinhThiet and
 * HuyKetQua hand that same transaction to other adapters, so their inserts commit or roll back
 * together with the updates. CreateTable, AlterColumn, AddColumnKetQua and AddColumnYeuCau create
 * the table, relax the columns and add the columns that later writes rely on, so they must have
 * run first.
 */
using System;
using System.Collections.Generic;
using LORDELIX.DALCLS.Entity;
using Npgsql;
using System.Data;
using HosReg.FunctionLibrary;
using HosReg.FunctionLibrary.ClsAlert;
using HosReg.FunctionLibrary.ClsDateTime;
using HosReg.FunctionLibrary.StringConstant;
using HosReg.FunctionLibrary.ClsMessage;


namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Implements IAdapter, but GetDataBy, FindByPrimaryKey, GetParentEntity, GetChildren and
    /// Update(IEntity) only throw. The typed overloads below are the working entry points.
    /// </summary>
    public class ChanDoanGiaiPhauAdapter : IAdapter
    {
        
        // connection & transaction
        private NpgsqlConnection conn;
        /// <summary>
        /// Holds the transaction of whichever write method is running. Each write method replaces
        /// it with a new one, so one instance can run only one transaction at a time. The adapters
        /// it is handed to inside UpdateSinhThiet and HuyKetQua work in this same transaction.
        /// </summary>
        private NpgsqlTransaction trans;

        /// <summary>
        /// Result table shared by GetSinhThiet, GetData and GetThongTin. Each call assigns a new
        /// table here, so a table returned earlier is left as it was, but the field only refers to
        /// the latest one.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Holds the last entity passed to Insert(IEntity) or Delete(IEntity) and keeps it after
        /// the call returns. The first such call overwrites the initial empty instance.
        /// </summary>
        private LORDELIX.DALCLS.Entity.ChanDoanGiaiPhau chandoan = new LORDELIX.DALCLS.Entity.ChanDoanGiaiPhau();

        /// <summary>
        /// Passed on to DmCLSAdapter, EkipAdapter, ChiDinhCLSAdapter and PhauThuatAdapter when
        /// UpdateSinhThiet writes ekip rows.
        /// </summary>
        private string mabvbh = "";

        /// <summary>
        /// Writes the log entry for HuyKetQua inside HuyKetQua's own transaction.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        /// <summary>
        /// Used by UpdateSinhThiet to turn the performing staff code into the value stored in
        /// ChiDinhCLS.nguoi_thuc_hien.
        /// </summary>
        private DmNhanVienAdapter objNhanVienAdapter = new DmNhanVienAdapter();

        public ChanDoanGiaiPhauAdapter(string mabvbh)
        {
            // Every query and transaction in the class uses this connection. BeginTransaction
            // requires an open connection, so it must be open before any write method runs.
            conn = LibraryApp.ClsConnection.conn;
            this.mabvbh = mabvbh;
        }

        /// <summary>
        /// Kiểm tra xem table chẩn đoán giải phẫu đã tồn tại hay chưa?
        /// </summary>
        /// <returns></returns>
        public bool CheckTable()
        {
            // Returns true when information_schema lists a table named dmchandoangiaiphau in
            // schema current, and false otherwise. No transaction is opened for this read.
            bool blnExisted = false;

            // The table and schema names are literal strings matched exactly. The query counts
            // matches rather than testing existence, so the result is zero or more.
            string qry = " SELECT COUNT(table_name)" +
                         " FROM information_schema.tables" +
                         " WHERE table_name = 'dmchandoangiaiphau' and table_schema = 'current';";

            try
            {
                // Prepending "0" lets a null scalar become "0", which parses as 0. A count of 1
                // becomes "01", which still parses as 1.
                Int32 count = Int32.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, qry));

                if (count > 0)
                {
                    blnExisted = true;
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return blnExisted;
        }

        /// <summary>
        /// Tạo table chẩn đoán giải phẫu
        /// </summary>
        public void CreateTable()
        {
            // Repeats the CheckTable query, but inside the transaction opened below, so the check
            // and the CREATE TABLE see the same state.
            string qry = " SELECT COUNT(table_name)" +
                         " FROM information_schema.tables" +
                         " WHERE table_name = 'dmchandoangiaiphau' and table_schema = 'current';";

            try
            {
                // Serializable isolation keeps the check and the create in one unit, so a second
                // call finds the table and does nothing.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Uses the same "0" prefix as CheckTable, so a null scalar counts as zero.
                Int32 count = Int32.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, qry));

                if (count == 0)
                {
                    // macd is the primary key. A later Insert or Update with a macd that already
                    // exists fails with a unique-key error, which those methods roll back and
                    // rethrow.
                    qry = " CREATE TABLE " + ClsTableName.DmChanDoanGiaiPhau +
                              " (" +
                              "     macd VARCHAR(50) NOT NULL," +
                              "     tencd VARCHAR(500) NOT NULL," +
                              "     nhanxet VARCHAR(500)," +
                              "     PRIMARY KEY(macd) " +
                              " ) ";

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry);
                }

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Undoes the check and the create together before the exception reaches the
                // caller.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Lấy thông tin sinh thiết
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public DataTable GetSinhThiet(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // All joins are LEFT JOINs, so a PsSinhThiet row with no match still returns, with
            // NULLs in the joined columns. A key that matches several joined rows yields one row
            // per combination. mathe comes from PsDangKy through dt1 when ls.noitru is 0, and from
            // BnNoiTru through dt2 otherwise. A missing ChiDinhCLS row leaves noitru NULL, which
            // falls to the BnNoiTru branch. The value is mathe || '-' || mabvdk only when that
            // row's bhyt is 1 or 2, else ''. For example, mathe 'A' with mabvdk 'B' gives 'A-B'.
            // With ||, a NULL holot or ten makes the whole doctor name NULL.
            string qry = " SELECT   st.*,ls.tinhtrang," +
                         "           CASE" +
                         "               WHEN ls.noitru = 0 THEN" +
                         "                   CASE WHEN dt1.bhyt IN (1,2) THEN (dk.mathe || '-' || dk.mabvdk) ELSE '' END" +
                         "               ELSE" +
                         "                   CASE WHEN dt2.bhyt IN (1,2) THEN (nt.mathe || '-' || nt.mabvdk) ELSE '' END" +
                         "           END AS mathe," +
                         "           (bschidinh.holot || ' ' || bschidinh.ten) AS tenbs_chidinh," +
                         "           (nvkq.holot || ' ' || nvkq.ten) AS tenbs_xn,COALESCE(mm.tenmay) AS tenmay," +
                         "           ls.giolaymau" +
                         "  FROM " + ClsTableName.PsSinhThiet + " st" +
                         "           LEFT JOIN " + ClsTableName.DmNhanVien + " nvkq ON st.manvtraketqua = nvkq.manv" +
                         "           LEFT JOIN " + ClsTableName.ChiDinhCLS + " ls ON st.mabn = ls.mabn AND st.makb = ls.makb AND st.macls = ls.macls AND st.ngaykcb = ls.ngaykcb AND ls.xoa = 0" +
                         "           LEFT JOIN " + ClsTableName.DmNhanVien + " bschidinh ON ls.manv = bschidinh.manv" +
                         "           LEFT JOIN " + ClsTableName.PsDangKy + " dk ON st.mabn = dk.mabn AND st.makb = dk.makb AND dk.xoa = 0" +
                         "           LEFT JOIN " + ClsTableName.DmDoiTuong + " dt1 ON dk.madt = dt1.madt" +
                         "           LEFT JOIN " + ClsTableName.BnNoiTru + " nt ON st.mabn = nt.mabn AND st.makb = nt.makb AND nt.xoa = 0" +
                         "           LEFT JOIN " + ClsTableName.DmDoiTuong + " dt2 ON nt.madt = dt2.madt" +
                         "           LEFT JOIN current.dmmamay mm ON st.mamay = mm.mamay" +
                         "  WHERE" + 
                         "    st.mabn = :mabn AND" +
                         "    st.makb = :makb AND" +
                         "    st.macls = :macls AND" +
                         "    st.ngaykcb = :ngaykcb";

            object[,] parameter = {
                                      {"mabn",mabn},
                                      {"makb",makb},
                                      {"macls",macls},
                                      {"ngaykcb",ngaykcb}
                                  };

            dt = new DataTable();

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, qry, CreateParameters.ParamArray(parameter));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Lấy thông tin nhân viên thực hiện
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public string GetNhanVienThucHien(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // Returns manvtraketqua of the row for the key. If no row matches, the result is an
            // empty string. If several rows match, only the first value comes back.
            string manv = "";

            string qry = " SELECT manvtraketqua" +
                         " FROM " + ClsTableName.PsSinhThiet +
                         " WHERE" +
                         "  mabn = :mabn AND" +
                         "  makb = :makb AND" +
                         "  macls = :macls AND" +
                         "  ngaykcb = :ngaykcb";

            try
            {
                object[,] parameter = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                };

                // The ?. and ?? operators turn a null scalar into an empty string instead of
                // throwing NullReferenceException.
                manv = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, qry, CreateParameters.ParamArray(parameter))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return manv;
        }

        /// <summary>
        /// Kiểm tra có chẩn đoán giải phẫu
        /// </summary>
        /// <param name="macd"></param>
        /// <returns></returns>
        public bool Exists(string macd)
        {
            // EXISTS returns a PostgreSQL boolean, whose string form "True" or "False" is read
            // back by Boolean.Parse.
            string qry = " SELECT EXISTS" +
                         "  (" +
                         "      SELECT *" +
                         "      FROM " + ClsTableName.DmChanDoanGiaiPhau +
                         "      WHERE macd = :macd" +
                         "  )";

            bool exists = false;

            try
            {
                // A null scalar reaches Boolean.Parse as an empty string, which Boolean.Parse
                // rejects with a FormatException rather than an NpgsqlException.
                exists = Boolean.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, qry, new NpgsqlParameter("macd", macd))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return exists;
        }

        /// <summary>
        /// Kiểm tra số lưu trữ
        /// </summary>
        /// <param name="soluutru"></param>
        /// <returns></returns>
        public bool ExistsSoLuuTru(string soluutru)
        {
            // True when any PsSinhThiet row already carries this soluutru, whatever its key.
            // HuyKetQua writes '' into soluutru, so passing an empty string matches rows whose
            // result was cancelled.
            string qry = " SELECT EXISTS" +
                         "  (" +
                         "      SELECT *" +
                         "      FROM " + ClsTableName.PsSinhThiet +
                         "      WHERE soluutru = :soluutru" +
                         "  )";

            bool exists = false;

            try
            {
                exists = Boolean.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, qry, new NpgsqlParameter("soluutru", soluutru))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return exists;
        }

        /// <summary>
        /// Kiểm tra có chỉ định sinh thiết
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public bool ExistsSinhThiet(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // Same check as the overload that takes a transaction, but run directly on the
            // connection outside any transaction.
            string qry = " SELECT EXISTS" +
                         "  (" +
                         "      SELECT *" +
                         "      FROM " + ClsTableName.PsSinhThiet +
                         "      WHERE" + 
                         "               mabn = :mabn AND" +
                         "               makb = :makb AND" +
                         "               macls = :macls AND" +
                         "               ngaykcb = :ngaykcb" +
                         "  )";

            bool exists = false;

            try
            {
                object[,] parameter = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                };

                exists = Boolean.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, qry, CreateParameters.ParamArray(parameter))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return exists;
        }

        /// <summary>
        /// Kiểm tra có kết quả sinh thiết chưa
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public bool ExistsSinhThiet_KetQua(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            // A row counts as having a result only when manvtraketqua is neither NULL nor empty.
            // UpdateSinhThiet writes the given staff code there and HuyKetQua writes '', so the
            // answer follows those two calls.
            string qry = " SELECT EXISTS" +
                         "  (" +
                         "      SELECT *" +
                         "      FROM " + ClsTableName.PsSinhThiet +
                         "      WHERE" + 
                         "               mabn = :mabn AND" +
                         "               makb = :makb AND" +
                         "               macls = :macls AND" +
                         "               ngaykcb = :ngaykcb AND" +
                         "               COALESCE(manvtraketqua,'') != ''" +
                         "  )";

            bool exists = false;

            try
            {
                object[,] parameter = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                };

                exists = Boolean.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, qry, CreateParameters.ParamArray(parameter))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return exists;
        }

        /// <summary>
        /// Sửa kiểu dữ liệu của cột
        /// </summary>
        public void AlterColumn()
        {
            // Drops NOT NULL from ngaydoc and manvtraketqua. HuyKetQua writes NULL into ngaydoc,
            // which a NOT NULL column would reject.
            string qry1 = " ALTER TABLE " + ClsTableName.PsSinhThiet + 
                          "    ALTER COLUMN ngaydoc DROP NOT NULL";

            string qry2 = " ALTER TABLE " + ClsTableName.PsSinhThiet +
                          "    ALTER COLUMN manvtraketqua DROP NOT NULL";

            try
            {
                // Each ALTER runs on its own, outside a transaction, and any exception is
                // swallowed. A failure of the first therefore does not stop the second, and the
                // caller gets no signal either way.
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, qry1);
            }
            catch { }

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, qry2);
            }
            catch { }
        }

        /// <summary>
        /// Cập nhật kết quả sinh thiết
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <param name="manvphabenhpham"></param>
        /// <param name="ngaypha"></param>
        /// <param name="somanh"></param>
        /// <param name="phuongphapnhuom"></param>
        /// <param name="ngaytieuban"></param>
        /// <param name="manvtieuban"></param>
        /// <param name="nhanxetdaithe"></param>
        /// <param name="nhanxetvithe"></param>
        /// <param name="chandoangiaiphaubenh"></param>
        /// <param name="manvtraketqua"></param>
        /// <param name="soluutru"></param>
        /// <param name="thangkt"></param>
        /// <param name="namkt"></param>
        /// <returns></returns>
        public bool UpdateSinhThiet(string mabn, string makb, string macls, DateTime ngaykcb,
                                    string manvphabenhpham, DateTime ngaypha, bool nullNgayPha, 
                                    decimal somanh,
                                    string phuongphapnhuom,
                                    DateTime ngaytieuban,bool nullNgayTieuBan, string manvtieuban,
                                    string nhanxetdaithe,
                                    string nhanxetvithe,
                                    string chandoangiaiphaubenh,
                                    string manvtraketqua,
                                    string soluutru,
                                    string thangkt,
                                    string namkt,
                                    string ketqua,
                                    string yeucau, string tenmay, string madv, string taikhoan,
                                    System.Data.DataTable dtEkip, 
                                    string mamay, string manv_nguoithuchien, DateTime ngayth_yl, DateTime ngaydoc)
        {
            // Returns true only after the commit. Every failure leaves through an exception, so
            // false is never returned. dtEkip must be non-null, because its row count is read
            // before any ekip work.
            bool executed = false;

            // When nullNgayPha or nullNgayTieuBan is true, the SQL literal null replaces the
            // placeholder, so the column is cleared. The ngaypha or ngaytieuban value is still
            // added to the parameter list but goes unused.
            string daPha = ":ngaypha";
            string daTieuBan = ":ngaytieuban";

            if (nullNgayPha)
                daPha = "null";
            if (nullNgayTieuBan)
                daTieuBan = "null";

            // Writes every result column of the PsSinhThiet row for the key. These include ketqua
            // and yeucau, which exist only after AddColumnKetQua and AddColumnYeuCau have run.
            // ngaydoc always receives the given value, never NULL.
            string qry = " UPDATE " + ClsTableName.PsSinhThiet + " SET" +

                         "      manvphabenhpham = :manvphabenhpham," +
                         "      ngaypha = " + daPha + "," +
                         "      somanh = :somanh," +
                         "      phuongphapnhuom = :phuongphapnhuom," +
                         "      ngaytieuban = " + daTieuBan + "," +
                         "      manvtieuban = :manvtieuban," +
                         "      nhanxetdaithe = :nhanxetdaithe," +
                         "      nhanxetvithe = :nhanxetvithe," +
                         "      chandoangiaiphaubenh = :chandoangiaiphaubenh," +

                         "      ngaydoc = :ngaydoc," +

                         "      manvtraketqua = :manvtraketqua," +
                         "      soluutru = :soluutru," +
                         "      thangkt = :thangkt," +
                         "      namkt = :namkt," +
                         "      ketqua = :ketqua," +
                         "      yeucau = :yeucau," +
                         "      madv = :madv," +

                         "      mamay = :mamay," +
                         "      manv_nguoithuchien = :manv_nguoithuchien" +

                         "  WHERE " +

                         "      mabn = :mabn AND" +
                         "      makb = :makb AND" +
                         "      macls = :macls AND" +
                         "      ngaykcb = :ngaykcb";
            try
            {
                // One serializable transaction covers the ChiDinhCLS update, the PsSinhThiet
                // update and the image, ekip and PhauThuatAdapter inserts. An NpgsqlException in
                // any of them rolls all of them back.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                #region update kq chi tiết & update kq chỉ định
                string strIDEkip = "";
                // Builds "CLS." plus the year, two-digit month and day, then ".", then two-digit
                // hour, minute and second of ngaydoc. For example, month 3, day 5 at 09:07:02
                // gives "CLS." + year + "0305.090702". Calls whose ngaydoc falls in the same
                // second get the same id.
                string strId = "CLS." + ngaydoc.Year.ToString() + ngaydoc.Month.ToString("00") + ngaydoc.Day.ToString("00") + "." + ngaydoc.Hour.ToString("00") + ngaydoc.Minute.ToString("00") + ngaydoc.Second.ToString("00");
                if (dtEkip.Rows.Count > 0)
                {
                    // The id column of ChiDinhCLS is set only when there is an ekip. Otherwise the
                    // SET clause leaves id as it was.
                    strIDEkip = ", id = :id ";
                }

                // Called without the transaction. Its result is written to nguoi_thuc_hien below.
                string strMaCCHN = objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien);

                // Sets dath to 1, copies ngayth_yl into giolaymau and ngaydoc into ngaykq, and
                // clears divat, the column ReSetDaTH matches on. Only rows with xoa = 0 are
                // touched.
                string qry_update = " UPDATE " + ClsTableName.ChiDinhCLS + " SET dath = 1, giolaymau = :ngayth_yl, ngaykq = :ngaykq, nguoi_thuc_hien = :nguoi_thuc_hien, divat = '' " + strIDEkip + 
                                    " WHERE" +
                                    "    mabn = :mabn AND" +
                                    "    makb = :makb AND" +
                                    "    macls = :macls AND" +
                                    "    ngaykcb = :ngaykcb AND" +
                                    "    xoa = 0";

                // The two branches differ only in the id parameter. It must be supplied exactly
                // when strIDEkip has added the :id placeholder.
                if (dtEkip.Rows.Count > 0)
                {
                    object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},

                                    {"ngaykq",ngaydoc}, {"nguoi_thuc_hien", strMaCCHN}, {"ngayth_yl", ngayth_yl}, {"id", strId}
                                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry_update, CreateParameters.ParamArray(param));
                }
                else
                {
                    object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},

                                    {"ngaykq",ngaydoc}, {"nguoi_thuc_hien", strMaCCHN}, {"ngayth_yl", ngayth_yl}
                                    };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry_update, CreateParameters.ParamArray(param));
                }
                #endregion

                #region update kq
                // thangkt and namkt stored in PsSinhThiet come from ngaydoc: a two-digit month
                // such as "03" and the full year. The thangkt and namkt arguments are used only by
                // the image, ekip and PhauThuatAdapter inserts below.
                object[,] parameter = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},

                                    {"manvphabenhpham",manvphabenhpham},
                                    {"ngaypha",ngaypha},
                                    {"somanh",somanh},
                                    {"phuongphapnhuom",phuongphapnhuom},
                                    {"ngaytieuban",ngaytieuban},
                                    {"manvtieuban",manvtieuban},
                                    {"soluutru",soluutru},
                                    {"nhanxetdaithe",nhanxetdaithe},
                                    {"nhanxetvithe",nhanxetvithe},
                                    {"chandoangiaiphaubenh",chandoangiaiphaubenh},
                                    {"ngaydoc",ngaydoc},

                                    {"manvtraketqua",manvtraketqua},
                                    {"thangkt",ngaydoc.ToString("MM")},
                                    {"namkt",ngaydoc.Year.ToString()},

                                    {"ketqua",ketqua},
                                    {"yeucau", yeucau},
                                    {"madv", madv},

                                    {"mamay", mamay},
                                    {"manv_nguoithuchien", manv_nguoithuchien}
                                };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, CreateParameters.ParamArray(parameter));
                #endregion

                #region Thêm hình ảnh
                PsHinhAnhAdapter objPsHinhAnhAdapter = new PsHinhAnhAdapter();
                // Image rows are inserted on every call, with or without an ekip, using ngaydoc,
                // the given thangkt and namkt, and tenmay.
                objPsHinhAnhAdapter.Insert(trans, mabn, makb, macls, ngaydoc, thangkt, namkt, tenmay);
                #endregion

                #region Them Ekip
                // Ekip rows and the PhauThuatAdapter record are written only when dtEkip has rows
                // and DmCLSAdapter returns a non-blank type for macls. If there are rows but the
                // type is blank, ChiDinhCLS still gets strId as its id, but nothing else is
                // inserted with it.
                if (dtEkip.Rows.Count > 0)
                {
                    DmCLSAdapter objDmCLS = new DmCLSAdapter(mabvbh);
                    EkipAdapter objEkip = new EkipAdapter(mabvbh);
                    ChiDinhCLSAdapter objChiDinhCLS = new ChiDinhCLSAdapter(mabvbh);

                    string strLoaiPT = objDmCLS.GetMaloaiPT_TT(macls);
                    if (!strLoaiPT.Trim().Equals(""))
                    {
                        // maba is read from ChiDinhCLS once and shared by every ekip row and the
                        // PhauThuatAdapter record.
                        string strMaba = objChiDinhCLS.GetThongTinColumn(mabn, makb, macls, ngaykcb, "maba");
                        
                        foreach (DataRow dr in dtEkip.Rows)
                        {
                            // dtEkip must have manv and loai columns. A DBNull cell turns into an
                            // empty string through ToString, so a missing value is passed on as
                            // ''.
                            string manv = dr["manv"]?.ToString() ?? "";
                            string loaict = dr["loai"]?.ToString() ?? "";
                            // luongpt is always zero here.
                            decimal luongpt = 0;

                            // noitru is read again for every row, with the same key each time.
                            string noitru_ = objChiDinhCLS.GetThongTinColumn(mabn, makb, macls, ngaykcb, "noitru");
                            // The text "0" becomes 0, and any other text, an empty string
                            // included, becomes 1.
                            decimal noitru = decimal.Parse(noitru_.Equals("0") ? "0" : "1");

                            // Each ekip row is linked to the shared strId and inserted in the open
                            // transaction, with decimal.Zero as the last argument.
                            objEkip.Insert(trans, manv, loaict, strId, thangkt, namkt, mabn, makb, strMaba, strLoaiPT, luongpt, noitru, decimal.Zero);
                        }

                        #region Phiếu phẫu thuật
                        PhauThuatAdapter objPT = new PhauThuatAdapter(mabvbh);
                        // Exactly one PhauThuatAdapter record is written per call, after all ekip
                        // rows, carrying the same strId, taikhoan and tenmay.
                        objPT.Insert(mabn, makb, strMaba, macls, ngaydoc, strLoaiPT, taikhoan, tenmay, strId, madv, thangkt, namkt, trans);
                        #endregion
                    }
                }
                #endregion

                trans.Commit();
                // Set only once Commit has returned without throwing.
                executed = true;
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

            return executed;
        }

        /// <summary>
        /// Hủy kết quả
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="hoten"></param>
        /// <param name="soluutru"></param>
        /// <param name="macls"></param>
        /// <param name="tencls"></param>
        /// <param name="ngaykcb"></param>
        /// <param name="ngaydoc"></param>
        /// <param name="taikhoan"></param>
        /// <param name="tenmay"></param>
        /// <returns></returns>
        public bool HuyKetQua(string mabn, string makb, string hoten, string soluutru,
                              string macls, string tencls,
                              DateTime ngaykcb, DateTime ngaydoc, string taikhoan, string tenmay)
        {
            // Clears the result of the PsSinhThiet row, returns its ChiDinhCLS row to dath = 0 and
            // logs the cancellation, all in one transaction. Returns true or throws.
            bool executed = false;

            // somanh becomes 0; ngaypha, ngaytieuban and ngaydoc become NULL; the listed text
            // columns become ''. Writing NULL into ngaydoc needs AlterColumn to have dropped its
            // NOT NULL.
            string qry = " UPDATE " + ClsTableName.PsSinhThiet + " SET" +

                         "      manvphabenhpham = ''," +
                         "      ngaypha = null," +
                         "      somanh = 0," +
                         "      phuongphapnhuom = ''," +
                         "      ngaytieuban = null," +
                         "      manvtieuban = ''," +
                         "      nhanxetdaithe = ''," +
                         "      nhanxetvithe = ''," +
                         "      chandoangiaiphaubenh = ''," +

                         "      ngaydoc = null," +

                         "      manvtraketqua = ''," +
                         "      soluutru = ''," +
                         "      thangkt = ''," +
                         "      namkt = ''," +
                         "      api = ''" +

                         "  WHERE " +

                         "      mabn = :mabn AND" +
                         "      makb = :makb AND" +
                         "      macls = :macls AND" +
                         "      ngaykcb = :ngaykcb";

            // ngaykq becomes NULL, while divat and nguoi_thuc_hien become ''. giolaymau and id,
            // which UpdateSinhThiet set, keep their values. Rows with xoa other than 0 are left
            // alone.
            string qry2 = " UPDATE " + ClsTableName.ChiDinhCLS + " SET dath = 0,ngaykq = null, divat = '', nguoi_thuc_hien = ''" +
                         " WHERE" +
                         "    mabn = :mabn AND" +
                         "    makb = :makb AND" +
                         "    macls = :macls AND" +
                         "    ngaykcb = :ngaykcb AND" +
                         "    xoa = 0";
            try
            {
                // Both updates share this parameter set because they filter on the same four-part
                // key.
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                };

                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, CreateParameters.ParamArray(param));

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry2, CreateParameters.ParamArray(param));

                // user log
                string thaotac = "Hủy kết quả sinh thiết: Số lưu trữ [" + soluutru + "]";

                // hoten and tencls appear only in this log text. Dates and times use the current
                // culture's short formats.
                string noidung = "MaKB:[" + makb + "] - " + hoten + "; CLS [" + macls + "] " + tencls +
                                 "; Chỉ định ngày: " + ngaykcb.ToShortDateString() + " " + ngaykcb.ToShortTimeString() +
                                 "; Ngày đọc: " + ngaydoc.ToShortDateString() + " " + ngaydoc.ToShortTimeString();

                // "5" and the empty strings are passed as given. The log row sits in the same
                // transaction, so a rollback removes it along with the two updates.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", thaotac, "", "", "", "", "5", noidung, trans);

                trans.Commit();
                executed = true;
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

            return executed;
        }

        /// <summary>
        /// Thêm chẩn đoán giải phẫu
        /// </summary>
        /// <param name="entity"></param>
        public void Insert(IEntity entity)
        {
            string qry = " INSERT INTO " + ClsTableName.DmChanDoanGiaiPhau + " (macd,tencd,nhanxet)" +
                         "  VALUES (:macd,:tencd,:nhanxet)";

            // The cast throws InvalidCastException for any other entity type before a transaction
            // is opened. The cast entity stays in the chandoan field afterwards.
            chandoan = (LORDELIX.DALCLS.Entity.ChanDoanGiaiPhau)entity;

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The entity's SetParameter output has to supply macd, tencd and nhanxet to fill
                // the three placeholders.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, CreateParameters.ParamArray(chandoan.SetParameter()));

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
        /// Thêm chẩn đoán giải phẫu
        /// </summary>
        /// <param name="macd"></param>
        /// <param name="tencd"></param>
        /// <param name="nhanxet"></param>
        public void Insert(string macd, string tencd, string nhanxet)
        {
            // Same insert as the entity overload, taking the three values directly. A duplicate
            // macd breaks the primary key and is rolled back and rethrown.
            string qry = " INSERT INTO " + ClsTableName.DmChanDoanGiaiPhau + " (macd,tencd,nhanxet)" +
                         "  VALUES (:macd,:tencd,:nhanxet)";

            try
            {
                object[,] parameter = {
                                    {"macd",macd},
                                    {"tencd",tencd},
                                    {"nhanxet",nhanxet}
                                };

                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, CreateParameters.ParamArray(parameter));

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
        /// Kiểm tra có chỉ định sinh thiết
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public bool ExistsSinhThiet(string mabn, string makb, string macls, DateTime ngaykcb, NpgsqlTransaction transaction)
        {
            // Runs on the caller's transaction and neither commits nor catches, so the caller owns
            // rollback. Insert relies on this to check and insert within one serializable
            // transaction.
            string qry = " SELECT EXISTS" +
                         "  (" +
                         "      SELECT *" +
                         "      FROM " + ClsTableName.PsSinhThiet +
                         "      WHERE" +
                         "               mabn = :mabn AND" +
                         "               makb = :makb AND" +
                         "               macls = :macls AND" +
                         "               ngaykcb = :ngaykcb" +
                         "  )";

            bool exists = false;

            object[,] parameter = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb}
                                };

            exists = Boolean.Parse(NpgsqlHelper.ExecuteScalar(transaction, CommandType.Text, qry, CreateParameters.ParamArray(parameter))?.ToString() ?? "");

            return exists;
        }

        /// <summary>
        /// Thêm sinh thiết
        /// </summary>
        public void Insert(string mabn, string makb, string maba, decimal noitru, string macls, DateTime ngaykcb,
                           string duoclaytu, string dungdichcodinh, DateTime ngaycodinh, bool codinh, string tomtat, string quatrinhdieutri, string nhanxetdaithelaysinhthiet, string ketqualantruoc, string chandoanlamsang, string manvchidinh)
        {
            // With codinh false, the literal null replaces :ngaycodinh, so ngaycodinh is stored as
            // NULL whatever the argument holds.
            string strSetCoDinh = ",null";
            if (codinh)
                strSetCoDinh = ",:ngaycodinh";

            string qry = " INSERT INTO " + ClsTableName.PsSinhThiet + " (mabn,makb,maba,noitru,macls,ngaykcb,duoclaytu,dungdichcodinh,ngaycodinh,tomtat,quatrinhdieutri,nhanxetdaithelaysinhthiet,ketqualantruoc,chandoanlamsang,manvchidinh)" +
                         "  VALUES (:mabn,:makb,:maba,:noitru,:macls,:ngaykcb,:duoclaytu,:dungdichcodinh" + strSetCoDinh + ",:tomtat,:quatrinhdieutri,:nhanxetdaithelaysinhthiet,:ketqualantruoc,:chandoanlamsang,:manvchidinh)";

            // Sets dath = 4 on the ChiDinhCLS row with the same key and xoa = 0. This runs only
            // when a new PsSinhThiet row has just been inserted.
            string qry2 = " UPDATE " + ClsTableName.ChiDinhCLS + " SET dath = 4" +
                         " WHERE mabn = :mabn AND" +
                         "       makb = :makb AND" +
                         "       ngaykcb = :ngaykcb AND" +
                         "       macls = :macls AND" +
                         "       xoa = 0";

            try
            {
                object[,] parameter = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"maba",maba},
                                    {"noitru",noitru},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                    {"duoclaytu",duoclaytu},
                                    {"dungdichcodinh",dungdichcodinh},
                                    {"ngaycodinh",ngaycodinh},
                                    {"tomtat",tomtat},
                                    {"quatrinhdieutri",quatrinhdieutri},
                                    {"nhanxetdaithelaysinhthiet",nhanxetdaithelaysinhthiet},
                                    {"ketqualantruoc",ketqualantruoc},
                                    {"chandoanlamsang",chandoanlamsang},
                                    {"manvchidinh",manvchidinh}
                                };

                // Second parameter list for qry2, which needs only the four key values.
                object[,] param = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"ngaykcb",ngaykcb},
                                    {"macls",macls}
                                };

                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // If a row already exists for the key, nothing is written and the empty
                // transaction commits. A repeated call therefore neither fails nor changes dath.
                bool exists = this.ExistsSinhThiet(mabn, makb, macls, ngaykcb, trans);
                if (!exists)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, CreateParameters.ParamArray(parameter));
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry2, CreateParameters.ParamArray(param));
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

        /// <summary>
        /// Cập nhật sinh thiết
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <param name="maba"></param>
        /// <param name="noitru"></param>
        /// <param name="duoclaytu"></param>
        /// <param name="dungdichcodinh"></param>
        /// <param name="ngaycodinh"></param>
        /// <param name="tomtat"></param>
        /// <param name="quatrinhdieutri"></param>
        /// <param name="nhanxetdaithelaysinhthiet"></param>
        /// <param name="chandoanlamsang"></param>
        public void Update(string mabn, string makb, string maba, decimal noitru, string macls, DateTime ngaykcb,
                           string duoclaytu, string dungdichcodinh, DateTime ngaycodinh, bool codinh, string tomtat, string quatrinhdieutri, string nhanxetdaithelaysinhthiet, string ketqualantruoc, string chandoanlamsang)
        {
            // Unlike Insert, codinh false leaves ngaycodinh out of SET, so the stored date is kept
            // rather than cleared.
            string strSetCoDinh = "";
            if (codinh)
                strSetCoDinh = "ngaycodinh = :ngaycodinh,";

            // Changes only PsSinhThiet. ChiDinhCLS and manvchidinh are untouched. A key with no
            // row updates nothing and still commits.
            string qry = " UPDATE " + ClsTableName.PsSinhThiet + " SET " +
                         "  maba = :maba,noitru = :noitru,duoclaytu = :duoclaytu,"+
                         "       dungdichcodinh = :dungdichcodinh," + strSetCoDinh + 
                         "      tomtat = :tomtat,quatrinhdieutri = :quatrinhdieutri," +
                         "       nhanxetdaithelaysinhthiet = :nhanxetdaithelaysinhthiet," +
                         "       ketqualantruoc = :ketqualantruoc,chandoanlamsang = :chandoanlamsang" +
                         "  WHERE" +
                         "    mabn = :mabn AND" +
                         "    makb = :makb AND" +
                         "    macls = :macls AND" +
                         "    ngaykcb = :ngaykcb";

            try
            {
                object[,] parameter = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"maba",maba},
                                    {"noitru",noitru},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                    {"duoclaytu",duoclaytu},
                                    {"dungdichcodinh",dungdichcodinh},
                                    {"ngaycodinh",ngaycodinh},
                                    {"tomtat",tomtat},
                                    {"quatrinhdieutri",quatrinhdieutri},
                                    {"nhanxetdaithelaysinhthiet",nhanxetdaithelaysinhthiet},
                                    {"ketqualantruoc",ketqualantruoc},
                                    {"chandoanlamsang",chandoanlamsang}
                                };

                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, CreateParameters.ParamArray(parameter));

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
        /// Xóa chẩn đoán giải phẫu
        /// </summary>
        /// <param name="entity"></param>
        public void Delete(IEntity entity)
        {
            string qry = " DELETE FROM " + ClsTableName.DmChanDoanGiaiPhau +
                         " WHERE macd = :macd";

            // Only Macd is read from the entity. A cast to another type throws before the
            // transaction opens.
            chandoan = (LORDELIX.DALCLS.Entity.ChanDoanGiaiPhau)entity;

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // A macd with no matching row deletes nothing and the transaction still commits.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, new NpgsqlParameter("macd", chandoan.Macd));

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
        /// Xóa chẩn đoán giải phẫu
        /// </summary>
        /// <param name="macd"></param>
        public void Delete2(string macd)
        {
            // Same delete as Delete(IEntity), taking macd directly.
            string qry = " DELETE FROM " + ClsTableName.DmChanDoanGiaiPhau +
                         " WHERE macd = :macd";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, new NpgsqlParameter("macd", macd));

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
        /// Interface
        /// </summary>
        /// <param name="entity"></param>
        public void Update(IEntity entity)
        {
            // Always throws. The four-string Update overload is the working catalog update.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Cap nhat chẩn đoán giải phẫu
        /// </summary>
        /// <param name="macd"></param>
        /// <param name="tencd"></param>
        /// <param name="nhanxet"></param>
        /// <param name="macdOld"></param>
        public void Update(string macd, string tencd, string nhanxet, string macdOld)
        {
            // Can rename the key: the row found by macdOld receives the new macd. Passing the same
            // value for both keeps the key. A new macd already used by another row fails on the
            // primary key and is rolled back.
            string qry = " UPDATE " + ClsTableName.DmChanDoanGiaiPhau +
                         "  SET macd = :macd, tencd = :tencd, nhanxet = :nhanxet" +
                         "  WHERE macd = :macdOld";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] parameter = {
                                    {"macd",macd},
                                    {"tencd",tencd},
                                    {"nhanxet",nhanxet},
                                    {"macdOld",macdOld}
                                };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, CreateParameters.ParamArray(parameter));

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
        /// Lấy danh sách chẩn đoán giải phẫu
        /// </summary>
        /// <returns></returns>
        public DataTable GetData()
        {
            dt = new DataTable();

            // Returns every catalog column, sorted by macd.
            string qry = " SELECT *" +
                         "  FROM " + ClsTableName.DmChanDoanGiaiPhau +
                         "  ORDER BY macd";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, qry);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Lay thong tin kq in
        /// </summary>
        /// <param name="mabn"></param>
        /// <param name="makb"></param>
        /// <param name="macls"></param>
        /// <param name="ngaykcb"></param>
        /// <returns></returns>
        public DataTable GetThongTin(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            SystemAdapter objSystemAdapter = new SystemAdapter();
            // Reads the system setting "tuden" on the shared connection. Its value becomes the
            // fallback doctor name for the query below.
            string strKySoHoaDon = objSystemAdapter.GetSystem("tuden", conn);
            // Removes every "[" character, so "[X" becomes "X".
            strKySoHoaDon = strKySoHoaDon.Replace("[", "");

            dt = new DataTable();

            // bacsi is the fallback value when ls.manv is NULL or empty, and the staff's holot and
            // ten otherwise. dvtuoi is 'tháng' for dvttuoi 2, 'ngày' for 3 and '' for anything
            // else. gioitinh 1 gives 'Nam', and any other value, NULL included, gives 'Nữ'. buong
            // is maphong when it is non-empty, else ls.buong.
            string qry = " SELECT   ls.mabn,ls.makb,ls.macls,ls.ngaykcb,COALESCE(ls.maba) AS maba," +
                         "           bn.holot,bn.ten,dk.tuoi,cls.tencls," +
                         "           (CASE" +
                         "               WHEN dvttuoi = 2 THEN 'tháng'" +
                         "               WHEN dvttuoi = 3 THEN 'ngày'" +
                         "               ELSE ''" +
                         "           END) AS dvtuoi,cls.tencls,ls.kqcdoan," +
                         "           CASE WHEN COALESCE(ls.manv,'') = '' THEN :bacsi_macdinh ELSE (nv.holot || ' ' || nv.ten) END AS bacsi," +
                         "           CASE WHEN bn.gioitinh = 1 THEN 'Nam' ELSE 'Nữ' END AS gioitinh,ls.tinhtrang," +
                         "           (CASE WHEN COALESCE(ls.maphong,'') != '' THEN ls.maphong ELSE ls.buong END) AS buong," +
                         "           ls.sogiuong AS giuong,bn.diachi,dv.tendv AS khoa" +
                         "  FROM " + ClsTableName.ChiDinhCLS + " ls" +
                         "       LEFT JOIN " + ClsTableName.PsDangKy + " dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb AND dk.xoa = 0" +
                         "       LEFT JOIN " + ClsTableName.DmBenhNhan + " bn ON ls.mabn = bn.mabn" +
                         "       LEFT JOIN " + ClsTableName.DmCLS + " cls ON ls.macls = cls.macls" +
                         "       LEFT JOIN " + ClsTableName.DmNhanVien + " nv ON ls.manv = nv.manv" +
                         "       LEFT JOIN " + ClsTableName.DmDonVi + " dv ON ls.madv = dv.madv" +
                         "  WHERE" +
                         "    ls.mabn = :mabn AND" +
                         "    ls.makb = :makb AND" +
                         "    ls.macls = :macls AND" +
                         "    ls.ngaykcb = :ngaykcb";

            try
            {
                object[,] parameter = {
                                    {"mabn",mabn},
                                    {"makb",makb},
                                    {"macls",macls},
                                    {"ngaykcb",ngaykcb},
                                    {"bacsi_macdinh",strKySoHoaDon}
                                };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, qry, CreateParameters.ParamArray(parameter));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        #region IAdapter Members

        /// <summary>
        /// Interface
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataBy(object filter)
        {
            // Always throws, like the other interface members in this region.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface
        /// </summary>
        /// <param name="child"></param>
        /// <returns></returns>
        public IEntity GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Interface
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Thêm cột kết quả
        /// </summary>
        public void AddColumnKetQua()
        {
            #region "SQL"
            // Adds ketqua only when information_schema does not list it for pssinhthiet in schema
            // current, so repeated calls are harmless. UpdateSinhThiet writes this column.
            string qry = " ALTER TABLE " + ClsTableName.PsSinhThiet +
                         " ADD COLUMN ketqua VARCHAR(500); ";

            string qryCheck = " SELECT COUNT(column_name) " +
                              " FROM information_schema.columns " +
                              " WHERE " +
                              "   column_name = 'ketqua' AND" +
                              "   table_name = 'pssinhthiet' AND" +
                              "   table_schema = 'current' ";
            #endregion

            try
            {
                // The column check and the ALTER share one serializable transaction.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The "0" prefix turns a null scalar into a count of zero.
                Int32 count_ = Int32.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, qryCheck));
                if (count_ == 0)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry);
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

        /// <summary>
        /// Thêm cột yêu cầu
        /// </summary>
        public void AddColumnYeuCau()
        {
            #region "SQL"
            // Same pattern as AddColumnKetQua, for the yeucau column that UpdateSinhThiet also
            // writes.
            string qry = " ALTER TABLE " + ClsTableName.PsSinhThiet +
                         " ADD COLUMN yeucau VARCHAR(500); ";

            string qryCheck = " SELECT COUNT(column_name) " +
                              " FROM information_schema.columns " +
                              " WHERE " +
                              "   column_name = 'yeucau' AND" +
                              "   table_name = 'pssinhthiet' AND" +
                              "   table_schema = 'current' ";
            #endregion

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                Int32 count_ = Int32.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, qryCheck));
                if (count_ == 0)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry);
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

        public void ReSetDaTH(string tenmay)
        {
            // Resets every ChiDinhCLS row with xoa = 0, dath = 3 and divat equal to tenmay back to
            // dath = 0, and clears divat. COALESCE makes an empty tenmay also match rows whose
            // divat is NULL.
            string qry = " UPDATE " + ClsTableName.ChiDinhCLS + " SET dath = 0, divat = ''" + 
                         " WHERE	COALESCE(divat,'') = :tenmay AND" +
                         "          xoa = 0 AND" +
                         "          dath = 3";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Every matching row is reset in one statement inside the transaction. A tenmay
                // that matches nothing changes no rows and still commits.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, qry, 
                    new Npgsql.NpgsqlParameter("tenmay", tenmay));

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

        #endregion
    }
}
