/*
 * Reads and writes rows of the chemical-usage table named by ClsTableName.MauXN, where each row
 * ties a CLS code, an item code and an optional machine code to a sample count somau. Every write
 * opens a Serializable transaction on the shared ClsConnection.conn. It commits on success, and on
 * an NpgsqlException it rolls back and rethrows; the transaction is disposed in finally. Rows are
 * matched on macls, mahh and COALESCE(mamay,''), so a stored NULL machine code and an empty one
 * are treated alike. The delete and machine-update paths also write an audit entry through
 * NhatKyAdapter inside the same transaction. The two read queries join conversion, CLS, category
 * and item tables to compute totals per row or per CLS.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LORDELIX.DALCLS.Entity;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class MauXNAdapter : IAdapter
    {
        /// <summary>
        /// Holds the transaction of the write now running; every write method overwrites it with a
        /// new one before using it.
        /// </summary>
        private Npgsql.NpgsqlTransaction trans;
        private Npgsql.NpgsqlConnection conn;
        /// <summary>
        /// Reused result holder; GetData and GetDinhNghiaHoaChat each assign a fresh table to it
        /// before filling it.
        /// </summary>
        private DataTable dt;
        private MauXN mauxn;
        /// <summary>
        /// Audit writer; its Insert is given the current transaction so the log row commits or
        /// rolls back with the change it records.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        /// <summary>
        /// Khởi tạo class, lấy chuỗi kết nối
        /// </summary>
        public MauXNAdapter()
        {
            // Every adapter built this way shares the one connection held by ClsConnection.
            conn = ClsConnection.conn;
        }

        #region IAdapter Members
        /// <summary>
        /// Thêm mới mẫu xét nghiệm dạng entity
        /// </summary>
        /// <param name="entity">entity</param>
        public void Insert(IEntity entity)
        {
            try
            {
                // Serializable isolation makes PostgreSQL reject, rather than interleave, a
                // concurrent write that would conflict with this one.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                mauxn = (MauXN)entity;
                string strInsert = " INSERT INTO " + ClsTableName.MauXN +
                                    "(macls,mahh,somau,mamay)" +
                                    " VALUES(:macls,:mahh,:somau,:mamay)";
                // The parameter values come from the entity's SetParameter, so the entity must
                // supply macls, mahh, somau and mamay for the named placeholders.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strInsert, CreateParameters.ParamArray(mauxn.SetParameter()));

                trans.Commit();
            }
            catch (Npgsql.NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally { trans.Dispose(); }
        }
        
        /// <summary>
        /// Checks whether a row already exists for this CLS, item and machine. It runs inside the
        /// caller's transaction, so it sees the caller's uncommitted changes and shares its
        /// Serializable snapshot.
        /// </summary>
        private bool checkExists(string macls, string mahh, string mamay, Npgsql.NpgsqlTransaction transaction)
        {
            bool exists = false;
            string sql = " SELECT EXISTS " +
                         "    ( " +
                         "        SELECT * " +
                         "        FROM current.mauxn " +
                         "        WHERE   macls = :macls AND " +
                         "                mahh = :mahh AND " +
                         "                COALESCE(mamay, '') = :mamay" +
                         "    ) ";
            object[,] objParam = new object[,] { { "macls", macls }, { "mahh", mahh }, { "mamay", mamay } };
            // SELECT EXISTS yields a boolean whose ToString is "True" or "False", which bool.Parse
            // accepts. A null scalar becomes an empty string, which bool.Parse rejects with a
            // FormatException.
            exists = bool.Parse(NpgsqlHelper.ExecuteScalar(transaction, CommandType.Text, sql, CreateParameters.ParamArray(objParam))?.ToString() ?? "");
            
            return exists; 
        }
        /// <summary>
        /// Thêm mới mẫu xét nghiệm
        /// </summary>
        /// <param name="macls"></param>
        /// <param name="mahh"></param>
        /// <param name="somau"></param>
        /// <returns></returns>
        public string Insert(string macls, string mahh, decimal somau, string mamay)
        {
            string strErrors = "";
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] objParams = new object[,] { { "macls", macls }, { "mahh", mahh }, { "mamay", mamay }, { "somau", somau } };
                // The existence check and the insert run in one Serializable transaction, so a
                // concurrent insert of the same key between them makes one of the transactions
                // fail instead of both inserting.
                if (checkExists(macls, mahh, mamay, trans))
                {
                    strErrors = "Định mức hóa chất này đã tồn tại!\n\nVui lòng kiểm tra lại.";
                }
                else
                {
                    string strInsert = " INSERT INTO " + ClsTableName.MauXN +
                                        "(macls,mahh,somau,mamay)" +
                                        " VALUES(:macls,:mahh,:somau,:mamay)";
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strInsert, CreateParameters.ParamArray(objParams));
                }

                // The commit also runs when the duplicate branch was taken; the transaction then
                // holds only the read.
                trans.Commit();
            }
            catch (Npgsql.NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally { trans.Dispose(); }

            return strErrors;
        }

        /// <summary>
        /// Xóa mẫu xét nghiệm dạng entity
        /// </summary>
        /// <param name="entity">entity</param>
        public void Delete(IEntity entity)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                mauxn = (MauXN)entity;
                string strDelete = " DELETE FROM " + ClsTableName.MauXN +
                                   " WHERE    macls = :macls AND " +
                                   "          mahh = :mahh AND " +
                                   "          COALESCE(mamay,'') = :mamay ";
                // The entity's parameters must include mamay for the COALESCE match. An empty
                // mamay deletes the row whose machine code is NULL or empty.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strDelete, CreateParameters.ParamArray(mauxn.SetParameter()));

                trans.Commit();
            }
            catch (Npgsql.NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Xóa mẫu xét nghiệm
        /// </summary>
        /// <param name="macls"></param>
        /// <param name="mahh"></param>
        public void Delete(string macls, string mahh, decimal soluong, string mamay, string taikhoan, string tenmay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] objParams = new object[,] { { "macls", macls }, { "mahh", mahh }, { "mamay", mamay } };
                string strDelete = " DELETE FROM " + ClsTableName.MauXN +
                                   " WHERE    macls = :macls AND " +
                                   "          mahh = :mahh AND " +
                                   "          COALESCE(mamay,'') = :mamay ";
                // Zero matched rows is not an error, so the audit entry below is written even when
                // nothing was deleted.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strDelete, CreateParameters.ParamArray(objParams));

                //Lưu NHẬT KÝ
                {
                    string noidung = "Mã CLS: " + macls + "; Mã HH: " + mahh + "; Mã máy: " + mamay + "; Số lượng: " + soluong.ToString();
                    // Passing trans makes the audit insert part of this transaction; a failure
                    // there rolls back the delete as well.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Xóa cấu hình định mức hóa chất", "", "", "", "", "5", noidung, trans);
                }

                trans.Commit();
            }
            catch (Npgsql.NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Sửa mẫu xét nghiệm dạng entity
        /// </summary>
        /// <param name="entity">entity</param>
        public void Update(IEntity entity)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                mauxn = (MauXN)entity;
                string strUpdate = " UPDATE " + ClsTableName.MauXN +
                                   " SET somau = :somau " +
                                   " WHERE macls = :macls AND " +
                                   "       mahh = :mahh AND " +
                                   "       COALESCE(mamay,'') = :mamay ";
                // Only somau changes; the key columns in the WHERE clause come from the same
                // entity parameters.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strUpdate, CreateParameters.ParamArray(mauxn.SetParameter()));

                trans.Commit();
            }
            catch (Npgsql.NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Cập nhật mẫu xét nghiệm
        /// </summary>
        /// <param name="macls"></param>
        /// <param name="mahh"></param>
        /// <param name="somau"></param>
        public void Update(string macls, string mahh, decimal somau, string mamay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] objParams = new object[,] { { "macls", macls }, { "mahh", mahh }, { "mamay", mamay }, { "somau", somau } };
                string strUpdate = " UPDATE " + ClsTableName.MauXN +
                                   " SET somau = :somau " +
                                   " WHERE macls = :macls AND " +
                                   "       mahh = :mahh AND " +
                                   "       COALESCE(mamay,'') = :mamay ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strUpdate, CreateParameters.ParamArray(objParams));

                trans.Commit();
            }
            catch (Npgsql.NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Cập nhật mẫu xét nghiệm
        /// </summary>
        /// <param name="macls"></param>
        /// <param name="mahh"></param>
        /// <param name="mamay"></param>
        public string UpdateMaMay(string macls, string mahh, string mamay, string taikhoan, string tenmay)
        {
            string strFail = "";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Checks the target code, not the current one. For example, with rows (X, Y, NULL)
                // and (X, Y, M1), a call with mamay M1 is refused, while M2 updates the NULL row
                // to M2.
                if (checkExists(macls, mahh, mamay, trans))
                {
                    strFail = "Mã máy này đã được cấu hình định mức hóa chất!\n\nVui lòng kiểm tra lại.";
                }
                else
                {
                    string strUpdate = " UPDATE " + ClsTableName.MauXN +
                                       " SET mamay = :mamay " +
                                       " WHERE macls = :macls AND " +
                                       "       mahh = :mahh AND " +
                                       "       COALESCE(mamay,'') = '' ";
                    object[,] objParams = new object[,] { { "macls", macls }, { "mahh", mahh }, { "mamay", mamay } };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strUpdate, CreateParameters.ParamArray(objParams));

                    //Lưu NHẬT KÝ
                    {
                        string noidung = "Mã CLS: " + macls + "; Mã HH: " + mahh + "; Mã máy: " + mamay;
                        objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Cập nhật mã máy cấu hình định mức hóa chất", "", "", "", "", "5", noidung, trans);
                    }
                }

                // Commits the read-only check too when the warning branch was taken.
                trans.Commit();
            }
            catch (Npgsql.NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally { trans.Dispose(); }
            
            return strFail;
        }

        /// <summary>
        /// Lấy định mức hóa chất theo cls
        /// </summary>
        /// <returns></returns>
        public DataTable GetData()
        {
            dt = new DataTable();

            try
            {
                string strSelect = " SELECT " +
                                   "   a.mahh,a.macls,a.somau::INT,b.tencls,c.tenhh, " +
                                   "   (d.mausd*a.somau)::NUMERIC(10,4) as tongmau, " +
                                   "   d.dvt, ((d.mausd*a.somau)::NUMERIC(10,4) || ' ' || d.dvt) as tongmauc, " +
                                   "   d.dungluong::int,d.mausd,(d.dungluong/(d.mausd*a.somau))::int AS sobn, " +
                                   "   b.maloai,UPPER(e.tenloai) AS tenloai, " +
                                   "   a.mamay,mm.tenmay " +
                                   " FROM " + ClsTableName.MauXN + " a " +
                                   "   LEFT JOIN current.dmmamay mm ON COALESCE(a.mamay,'') = mm.mamay " +
                                   "   LEFT JOIN " + ClsTableName.QuiDoiMau + " d ON a.mahh = d.mahh, " +
                                   ClsTableName.DmCLS + " b " +
                                   "   LEFT JOIN " + ClsTableName.DmLoaiCLS + " e ON b.maloai = e.maloai, " +
                                   ClsTableName.DmThuoc + " c " +
                                   " WHERE    a.macls = b.macls AND " +
                                   "          a.mahh = c.mahh " +
                                   " ORDER BY a.macls, a.mahh ASC ";
                // Runs on the connection without a transaction; a statement failure surfaces as
                // the NpgsqlException rethrown below.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSelect);
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns one row per category and CLS. Each per-item column is fed, one value per item,
        /// into the aggregate sumtext from the schema prefix ClsTableName.Current.
        /// </summary>
        public DataTable GetDinhNghiaHoaChat()
        {
            dt = new DataTable();

            try
            {
                string strSelect = " SELECT " +
                                   "	maloai,UPPER(tenloai) AS tenloai,macls,tencls, " +
                                   "            "+ClsTableName.Current+"sumtext('+' || tenhh || E'\n') AS hoachat, " +
                                   "            "+ClsTableName.Current+"sumtext(dungluong || E'\n') AS dungluong, " +
                                   "            "+ClsTableName.Current+"sumtext(mausd || E'\n') AS mausd, " +
                                   "            "+ClsTableName.Current+"sumtext(somau || E'\n') AS somau, " +
                                   "            "+ClsTableName.Current+"sumtext(tongmau || E'\n') AS tongmau, " +
                                   "            "+ClsTableName.Current+"sumtext(dvt || E'\n') AS dvt, " +
                                   "            "+ClsTableName.Current+"sumtext(sobn || E'\n') AS sobn " +
                                   "  FROM " +
                                   "	 ( " +
                                   "	  SELECT  dinhmuc.mahh,dinhmuc.macls,dinhmuc.somau::INT,cls.tencls,thuoc.tenhh, " +
                                   "                    (quidoi.mausd*dinhmuc.somau)::NUMERIC(10,2) as tongmau, " +
                                   "                    quidoi.dvt, ((quidoi.mausd*dinhmuc.somau)::NUMERIC(10,2) || ' ' || quidoi.dvt) as tongmauc, " +
                                   "                    quidoi.dungluong::int,quidoi.mausd::NUMERIC(10,2),(quidoi.dungluong/(quidoi.mausd*dinhmuc.somau))::int AS sobn, " +
                                   "                    cls.maloai,loaicls.tenloai " +
                                   "             FROM	" + ClsTableName.MauXN + " dinhmuc " +
                                   "                    LEFT JOIN " + ClsTableName.QuiDoiMau + " quidoi " +
                                   "                    ON dinhmuc.mahh = quidoi.mahh, " +
                                   "                    " + ClsTableName.DmCLS + " cls " +
                                   "                    LEFT JOIN " + ClsTableName.DmLoaiCLS + " loaicls " +
                                   "                    ON cls.maloai = loaicls.maloai, " +
                                   "                    " + ClsTableName.DmThuoc + " thuoc " +
                                   "             WHERE   dinhmuc.macls = cls.macls AND " +
                                   "                     dinhmuc.mahh = thuoc.mahh " +
                                   "             ORDER BY dinhmuc.macls, dinhmuc.mahh ASC " +
                                   "         ) curTemp " +
                                   "  GROUP BY maloai,tenloai,macls,tencls ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSelect);
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// This adapter does not support this member; every call throws.
        /// </summary>
        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }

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
    }
}
