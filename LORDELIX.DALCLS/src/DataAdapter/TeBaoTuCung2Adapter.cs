/*
 * Stores results for one ordered test in current.pstebaotucung2 and keeps the matching order row
 * in the ClsTableName.ChiDinhCLS table in step. Every row is addressed by the same four keys:
 * patient code, visit code, test code and order date-time. GetChiDinh reads an order together with
 * its registration's contract unit. Insert, Update and Delete each open a serializable transaction
 * on the shared connection, write the result row, then set or clear the order's done flag, sample
 * time, result date and performer in that same transaction. Update and Delete also write a journal
 * entry through NhatKyAdapter in the transaction, so the change and its log commit or roll back
 * together, and Insert calls Exists with the open transaction to skip an existing row.
 */
using LibraryApp;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// XN TB tu cung
    /// </summary>
    public class TeBaoTuCung2Adapter : IAdapter
    {
        /// <summary>
        /// Taken from ClsConnection.conn in the constructor; every query and transaction here runs
        /// on it, so it must already be open when a method is called.
        /// </summary>
        NpgsqlConnection conn;
        /// <summary>
        /// Holds the transaction opened by Insert, Update or Delete. It is handed to every
        /// statement and to the journal insert so they share one commit, and it is disposed in each
        /// method's finally block.
        /// </summary>
        NpgsqlTransaction trans;
        /// <summary>
        /// Filled and returned by GetChiDinh; a new table is assigned on every call, so a table
        /// returned earlier is not altered by a later call.
        /// </summary>
        DataTable dt;
        KetQuaBenhNhanAdapter objKetQuaBenhNhanAdapter;
        DmCLSAdapter objCLSAdapter;
        /// <summary>
        /// Writes the audit entries for Update and Delete; it is created without the hospital code,
        /// unlike the two adapters built in the constructor.
        /// </summary>
        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();
        DmNhanVienAdapter objNhanVienAdapter = new DmNhanVienAdapter();

        #region Constructor
        /// <summary>
        /// mabvbh is passed to the test-name and patient-name adapters used to build journal text.
        /// The connection reference is captured once here, so a later change to ClsConnection.conn
        /// is not seen by this instance.
        /// </summary>
        public TeBaoTuCung2Adapter(string mabvbh)
        {
            this.objCLSAdapter = new DmCLSAdapter(mabvbh);
            this.objKetQuaBenhNhanAdapter = new KetQuaBenhNhanAdapter(mabvbh);
            this.conn = ClsConnection.conn;
        }
        #endregion

        #region IAdapter Members
        public void Delete(IEntity entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the non-deleted order rows for the four keys, each with the registration's
        /// contract unit code and a thutruoc column of 1 or 0. Both joins are LEFT, so an order
        /// with no registration or unit still comes back. Example: a registration whose madvhd is
        /// null is compared as '' and matches no unit, because the unit code must be non-empty;
        /// donvihd.thutruoc is then null, COALESCE turns it into false, and thutruoc is 0.
        /// </summary>
        public DataTable GetChiDinh(string mabn, string makb, string macls, DateTime ngaykcb)
        {
            this.dt = new DataTable();
            try
            {
                /// Tham số
                /// :mabn - Mã bệnh nhân
                /// :makb - Mã khám bệnh
                /// :macls - Mã xét nghiệm TB tử cung
                /// :ngaykcb - Ngày chỉ định

                string strSql = @" SELECT 	ls.*,dk.madvhd,           CASE WHEN COALESCE(donvihd.thutruoc,false) = true THEN 1 ELSE 0 END thutruoc  FROM 	current.chidinhcls ls           LEFT JOIN current.psdangky dk ON ls.mabn = dk.mabn AND ls.makb = dk.makb           LEFT JOIN current.dmdonvihd donvihd ON COALESCE(dk.madvhd,'') = donvihd.madvhd AND COALESCE(donvihd.madvhd,'') != ''  WHERE 	ls.mabn = :mabn AND           ls.makb = :makb AND           ls.macls = :macls AND           ls.ngaykcb = :ngaykcb AND           COALESCE(ls.xoa,0) = 0 ";

                // Parameter names match the :name placeholders in the SQL. ngaykcb is bound as a
                // full DateTime, so it must equal the stored order time exactly, not just its day.
                object[,] prms = {
                                      {"mabn",mabn},
                                      {"makb",makb},
                                      {"macls",macls},
                                      {"ngaykcb",ngaykcb }
                                 };

                // The read runs outside any transaction; an NpgsqlException is rethrown to the
                // caller.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSql, CreateParameters.ParamArray(prms));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Removes the result row for the four keys, returns the order to its pending state and
        /// journals the cancellation, all in one serializable transaction. taikhoan and tenmay are
        /// used only for the journal, and module selects the journal's module code.
        /// </summary>
        public void Delete(string mabn, string makb, string macls, DateTime ngaykcb, string taikhoan, string tenmay, string module)
        {
            /// Tham số
            /// :mabn - Mã bệnh nhân
            /// :makb - Mã khám bệnh
            /// :macls - Mã xét nghiệm TB tử cung
            /// :ngaykcb - Ngày chỉ định

            string strSql = @" DELETE FROM current.pstebaotucung2  WHERE    mabn = :mabn AND           makb = :makb AND           macls = :macls AND           ngaykcb = :ngaykcb ";

            try
            {
                object[,] prms = {
                                      {"mabn",mabn},
                                      {"makb",makb},
                                      {"macls",macls},
                                      {"ngaykcb",ngaykcb }
                                 };
                // Serializable isolation makes the delete, the order reset and the journal insert
                // one unit. If a concurrent transaction on the same rows commits first, PostgreSQL
                // can fail this one with a serialization error, which arrives as an
                // NpgsqlException and is rolled back below.
                this.trans = this.conn.BeginTransaction(System.Data.IsolationLevel.Serializable);
                // Deleting zero rows is not an error here: the order is still reset and the
                // journal is still written.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, CreateParameters.ParamArray(prms));
                //Update "Dat"
                string strSql1 = @" UPDATE " + ClsTableName.ChiDinhCLS + " SET dath = 0, giolaymau = null, ngaykq = null, nguoi_thuc_hien = '', tinhtranglaymau = '' " +
                       " WHERE  mabn = :mabn AND         makb = :makb AND         macls = :macls AND         ngaykcb = :ngaykcb AND         COALESCE(xoa,0) = 0 ";

                // The same four key parameters feed the reset; COALESCE(xoa,0) = 0 limits it to orders
                // not flagged deleted, as the order lookup does. Setting dath back to 0 and clearing
                // sample time, result date and performer marks the order pending again.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql1, CreateParameters.ParamArray(prms));

                #region Thao tac log (3:done prescription.Prescription, 5:done laboratory.Laboratory, 10:done treatment.Treatment, 2:done register.Register)
                // The checks run in a fixed order and a later match overwrites an earlier one. A
                // module string containing both "treatment" and "laboratory" yields "5", and one
                // matching none stays "0". Contains is case-sensitive, so "register.Register"
                // matches through its lower-case part and yields "2".
                string module1 = "0";
                if (module.Contains("prescription"))
                    module1 = "3";
                if (module.Contains("treatment"))
                    module1 = "10";
                if (module.Contains("laboratory"))
                    module1 = "5";
                if (module.Contains("register"))
                    module1 = "2";
                string noidung = "Hủy kết quả [Xét nghiệm ung thư tế bào tử cung]";
                // Combines the visit code, the patient name from GetHoTen, the test code and its
                // name, and the order date and time, both formatted with the current culture's
                // short patterns.
                string mota = "MaKB:[" + makb + "] - " + objKetQuaBenhNhanAdapter.GetHoTen(mabn, 0) + "; CLS [" + macls + "] " + objCLSAdapter.GetTenCLS(macls) + "; Chỉ định ngày: " + ngaykcb.ToShortDateString() + " " + ngaykcb.ToShortTimeString();

                // Passing trans puts the journal row in the same transaction, so a log insert that
                // fails with an NpgsqlException rolls back the delete and the reset as well.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", noidung, "", "", "", "", module1, mota, trans);
                #endregion

                this.trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Only NpgsqlException triggers the explicit rollback, and the exception is
                // rethrown after it.
                this.trans.Rollback();
                throw ex;
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new NotImplementedException();
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new NotImplementedException();
        }

        public DataTable GetData()
        {
            throw new NotImplementedException();
        }

        public DataTable GetDataBy(object filter)
        {
            throw new NotImplementedException();
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new NotImplementedException();
        }

        public void Insert(IEntity entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reports whether a result row already exists for the four keys. It runs on the caller's
        /// transaction, so under Insert's serializable isolation the check and the following insert
        /// see the same snapshot.
        /// </summary>
        public bool Exists(string mabn, string makb, string macls, System.DateTime ngaykcb, NpgsqlTransaction transaction)
        {
            string strSql = @" SELECT EXISTS   (       SELECT *       FROM current.pstebaotucung2       WHERE   mabn = :mabn AND               makb = :makb AND               macls = :macls AND               ngaykcb = :ngaykcb   ) ";

            bool bCheck = false;

            object[,] prms = {
                                      {"mabn",mabn},
                                      {"makb",makb},
                                      {"macls",macls},
                                      {"ngaykcb",ngaykcb }
                                 };

            // SELECT EXISTS yields a single boolean, whose text "True" or "False" is parsed back
            // into a bool.
            bCheck = bool.Parse(NpgsqlHelper.ExecuteScalar(transaction, CommandType.Text, strSql, CreateParameters.ParamArray(prms))?.ToString() ?? "");

            return bCheck;
        }

        /// <summary>
        /// Creates the result row and marks the order done in one serializable transaction.
        /// ngaythuchien and ngaykq are not stored in the result table; they go only to the order's
        /// giolaymau and ngaykq columns. No journal entry is written here.
        /// </summary>
        public void Insert(string mabn, string makb, string maba, string macls, System.DateTime ngaykcb,
                       System.DateTime ngaythuchien, System.DateTime ngaykq, string manv_nguoithuchien,
                       int ketquamau, int ketqua,
                       string huongxutri, string manv_docketqua, string taikhoan)
        {
            /// Tham số
            /// :mabn - Mã bệnh nhân
            /// :makb - Mã khám bệnh
            /// :maba - Mã bệnh án
            /// :macls - Mã xét nghiệm TB tử cung
            /// :ngaykcb - Ngày chỉ định
            /// :manv_nguoithuchien - Mã nhân viên người thực hiện
            /// :ketquamau - Kết quả mẩu
            /// :ketqua - Kết quả
            /// :huongxutri - Hướng xử trí
            /// :manv_docketqua - Mã nhân viên đọc kết quả
            /// :taikhoan - Tài khoản người dùng

            string strSql = @" INSERT INTO current.pstebaotucung2(mabn,makb,maba,macls,ngaykcb,manv_nguoithuchien,ketquamau,ketqua,huongxutri,manv_docketqua,taikhoan)  VALUES (:mabn,:makb,:maba,:macls,:ngaykcb,:manv_nguoithuchien,:ketquamau,:ketqua,:huongxutri,:manv_docketqua,:taikhoan) ";

            try
            {
                object[,] prms = {
                                      {"mabn",mabn},
                                      {"makb",makb},
                                      {"maba",maba},
                                      {"macls",macls},
                                      {"ngaykcb",ngaykcb },
                                      {"manv_nguoithuchien",manv_nguoithuchien },
                                      {"ketquamau",ketquamau },
                                      {"ketqua",ketqua },
                                      {"huongxutri",huongxutri },
                                      {"manv_docketqua",manv_docketqua },
                                      {"taikhoan",taikhoan}
                                 };
                this.trans = this.conn.BeginTransaction(System.Data.IsolationLevel.Serializable);
                // The performer's staff code is looked up to get the value written to
                // nguoi_thuc_hien, while the staff code itself goes to tinhtranglaymau.
                var macchn = objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien);
                //Kiểm tra chỉ định đã tồn tại
                bool bCheck = Exists(mabn, makb, macls, ngaykcb, trans);
                // When a result already exists, neither statement runs and the empty transaction
                // is still committed, so a repeated Insert changes nothing and raises nothing.
                if (!bCheck)
                {
                    // Thêm mới
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, CreateParameters.ParamArray(prms));

                    //Update "Dat"
                    string strSql1 = @" UPDATE " + ClsTableName.ChiDinhCLS + " SET dath = 1, giolaymau = :ngaythuchien, ngaykq = :ngaykq, nguoi_thuc_hien = :nguoi_thuc_hien, tinhtranglaymau = :manv_nguoithuchien " +
                                    " WHERE  mabn = :mabn AND         makb = :makb AND         macls = :macls AND         ngaykcb = :ngaykcb AND         COALESCE(xoa,0) = 0 ";

                    // A separate parameter set is needed because this statement uses ngaythuchien,
                    // ngaykq and nguoi_thuc_hien, which the insert does not. COALESCE(xoa,0) = 0
                    // leaves orders flagged deleted untouched.
                    object[,] prms1 = {
                                      {"mabn",mabn},
                                      {"makb",makb},
                                      {"macls",macls},
                                      {"ngaykcb",ngaykcb },
                                      {"ngaythuchien",ngaythuchien },
                                      {"ngaykq",ngaykq },
                                      {"nguoi_thuc_hien",macchn },
                                      {"manv_nguoithuchien",manv_nguoithuchien }
                                     };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql1, CreateParameters.ParamArray(prms1));
                }
                this.trans.Commit(); //chot db
            }
            catch (NpgsqlException ex)
            {
                this.trans.Rollback();
                throw ex;
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        public void Update(IEntity entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Overwrites the stored result for the four keys, re-marks the order done with the given
        /// sample time, result date and performer, then journals the change, all in one
        /// serializable transaction. maba is not a parameter, so the stored value is kept. No
        /// existence check precedes the update: if no result row matches, the first statement
        /// changes nothing and the order is still set to done.
        /// </summary>
        public void Update(string mabn, string makb, string macls, System.DateTime ngaykcb,
                       System.DateTime ngaythuchien, System.DateTime ngaykq, string manv_nguoithuchien,
                       int ketquamau, int ketqua,
                       string huongxutri, string manv_docketqua, string taikhoan,
                       string tenmay, string module)
        {
            /// Tham số          
            /// :mabn - Mã bệnh nhân
            /// :makb - Mã khám bệnh
            /// :macls - Mã xét nghiệm TB tử cung
            /// :ngaykcb - Ngày chỉ định
            /// :manv_nguoithuchien - Mã nhân viên người thực hiện
            /// :ketquamau - Kết quả mẩu
            /// :ketqua - Kết quả
            /// :huongxutri - Hướng xử trí
            /// :manv_docketqua - Mã nhân viên đọc kết quả
            /// :taikhoan - Tài khoản người dùng
            /// :tenmay - tên máy

            string strSql = @" UPDATE 	current.pstebaotucung2  SET      manv_nguoithuchien = :manv_nguoithuchien,           ketquamau = :ketquamau,           ketqua = :ketqua,           huongxutri = :huongxutri,           manv_docketqua = :manv_docketqua,           taikhoan = :taikhoan  WHERE    mabn = :mabn AND           makb = :makb AND           macls = :macls AND           ngaykcb = :ngaykcb ";

            try
            {
                object[,] prms = {
                                      {"mabn",mabn},
                                      {"makb",makb},
                                      {"macls",macls},
                                      {"ngaykcb",ngaykcb },
                                      {"manv_nguoithuchien",manv_nguoithuchien },
                                      {"ketquamau",ketquamau },
                                      {"ketqua",ketqua },
                                      {"huongxutri",huongxutri },
                                      {"manv_docketqua",manv_docketqua },
                                      {"taikhoan",taikhoan}
                                 };
                this.trans = this.conn.BeginTransaction(System.Data.IsolationLevel.Serializable);

                // Looked up after the transaction starts; the value becomes nguoi_thuc_hien in the
                // order update below.
                var macchn = objNhanVienAdapter.GetMaCCHN(manv_nguoithuchien);

                // taikhoan on the result row is replaced with the account making this change.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql, CreateParameters.ParamArray(prms));

                //Update "Dat"
                string strSql1 = @" UPDATE " + ClsTableName.ChiDinhCLS + " SET dath = 1, giolaymau = :ngaythuchien, ngaykq = :ngaykq, nguoi_thuc_hien = :nguoi_thuc_hien, tinhtranglaymau = :manv_nguoithuchien " +
                       " WHERE  mabn = :mabn AND         makb = :makb AND         macls = :macls AND         ngaykcb = :ngaykcb AND         COALESCE(xoa,0) = 0 ";

                object[,] prms1 = {
                                      {"mabn",mabn},
                                      {"makb",makb},
                                      {"macls",macls},
                                      {"ngaykcb",ngaykcb },
                                      {"ngaythuchien",ngaythuchien },
                                      {"ngaykq",ngaykq },
                                      {"nguoi_thuc_hien",macchn },
                                      {"manv_nguoithuchien",manv_nguoithuchien }
                                 };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSql1, CreateParameters.ParamArray(prms1));

                #region Thao tac log (3:done prescription.Prescription, 5:done laboratory.Laboratory, 10:done treatment.Treatment, 2:done register.Register)
                // Uses the same mapping as Delete: later matches override earlier ones, and an
                // unmatched module stays "0".
                string module1 = "0";
                if (module.Contains("prescription"))
                    module1 = "3";
                if (module.Contains("treatment"))
                    module1 = "10";
                if (module.Contains("laboratory"))
                    module1 = "5";
                if (module.Contains("register"))
                    module1 = "2";
                string noidung = "Điều chỉnh kết quả [Xét nghiệm ung thư tế bào tử cung]";
                // Uses the same description format as the cancellation entry; only the content
                // text differs.
                string mota = "MaKB:[" + makb + "] - " + objKetQuaBenhNhanAdapter.GetHoTen(mabn, 0) + "; CLS [" + macls + "] " + objCLSAdapter.GetTenCLS(macls) + "; Chỉ định ngày: " + ngaykcb.ToShortDateString() + " " + ngaykcb.ToShortTimeString();

                // The journal row joins the transaction, so the result, the order and the log
                // commit or roll back together.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", noidung, "", "", "", "", module1, mota, trans);
                #endregion

                this.trans.Commit(); //chot db
            }
            catch (NpgsqlException ex)
            {
                this.trans.Rollback();
                throw ex;
            }
            finally
            {
                this.trans.Dispose();
            }
        }

        #endregion
    }
}
