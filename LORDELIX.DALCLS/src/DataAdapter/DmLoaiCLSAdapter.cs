/*
 * Reads and maintains the DmLoaiCLS table of CLS types and the DmKhoCLS table, all through the
 * shared connection from ClsConnection. Read methods either return DataTables or return one text
 * value as a string, with "" when the query yields null. Write methods each open their own
 * serializable transaction in the shared trans field, commit on success and dispose it in finally.
 * CreateMRI, CreateST and CreateDC count the existing row before inserting, so calling them again
 * adds no duplicate. CreateDC also uses the mabvbh passed to the constructor to decide whether the
 * DC row should exist. Column names that callers supply are checked by IsColumnName before being
 * placed in SQL text.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class DmLoaiCLSAdapter : IAdapter
    {
        NpgsqlConnection conn;
        DataTable dt;
        LORDELIX.DALCLS.Entity.DmLoaiCLS loaicls;
        /// <summary>
        /// Shared by every write method. Each one begins a new transaction here and disposes it
        /// before returning, so calls must not overlap on one instance.
        /// </summary>
        NpgsqlTransaction trans;
        /// <summary>
        /// Set by the constructor. Only CreateDC reads it, comparing it with two fixed codes.
        /// </summary>
        string mabvbh = "";

        #region Constructors
        public DmLoaiCLSAdapter( string mabvbh)
        {
            conn = ClsConnection.conn;
            this.mabvbh = mabvbh;
        }
        #endregion

        #region Public methods

        public DataTable GetData()
        {
            dt = new DataTable();
            try
            {
                string cmdText = " SELECT * FROM " + ClsTableName.DmLoaiCLS + " ORDER BY stt ASC ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }

        public DataTable GetKhoCLS()
        {
            dt = new DataTable();
            try
            {
                string cmdText = " SELECT * FROM " + ClsTableName.DmKhoCLS + " ORDER BY kho ASC ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }

        /// <summary>
        /// Returns the CLS types that appear in the CauHinhCLS configuration for this madv, maphong
        /// and tenmay combination. DISTINCT and IN mean each type is listed once even if it is
        /// configured several times.
        /// </summary>
        public DataTable GetDataIn(string madv, string maphong, string tenmay)
        {
            dt = new DataTable();
            try
            {
                string cmdText = " SELECT " +
                                 "   * " +
                                 " FROM " +
                                 "   " + ClsTableName.DmLoaiCLS + " WHERE maloai IN " +
                                 "   ( " +
                                 "      SELECT DISTINCT maloai FROM " + ClsTableName.CauHinhCLS +
                                 "      WHERE " +
                                 "       madv = :madv AND" +
                                 "       maphong = :maphong AND" +
                                 "       tenmay = :tenmay " +
                                 "   ) ORDER BY stt ASC ";


                dt = NpgsqlHelper.ExecuteDataTable(
                                        conn,
                                        CommandType.Text,
                                        cmdText,
                                        CreateParameters.ParamArray(
                                            new object[,] {
                                        {"madv",madv},
                                        {"maphong",maphong},
                                        {"tenmay",tenmay}
                                       }
                                   )
                                );
            }
            catch (NpgsqlException e)
            {
                throw e;
            }

            return dt;
        }

        /// <summary>
        /// filter must be a string, because the cast fails for other types. The comparison ignores
        /// case, so "xq" and "XQ" find the same maloai.
        /// </summary>
        public DataTable GetDataBy(object filter)
        {
            string strFilter = (string)filter;
            dt = new DataTable();
            try
            {
                string cmdText = " SELECT " +
                                 " *" +
                                 " FROM " + ClsTableName.DmLoaiCLS +
                                 " WHERE LOWER(maloai) = LOWER(:maloai)" +
                                 " ORDER BY stt ASC";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText, 
                                   new NpgsqlParameter("maloai",strFilter));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }

        /// <summary>
        /// Adds the MRI type only when no row with maloai 'MRI' exists. Running the count and the
        /// insert in one serializable transaction makes repeated calls leave exactly one row.
        /// </summary>
        public void CreateMRI()
        {
            string cmdCheck = " SELECT COUNT(*) FROM " + ClsTableName.DmLoaiCLS + " WHERE maloai = 'MRI'";

            string cmdText = " INSERT INTO " + ClsTableName.DmLoaiCLS + " (maloai,tenloai,kho,stt,phieuyc) "
                             + " VALUES ('MRI','Cộng hưởng từ (MRI)','HA',8,0) ";
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // COUNT(*) comes back as a number, and the "0" prefix only adds a leading zero: a
                // count of 1 becomes "01" and parses as 1.
                int result = int.Parse("0"+NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, cmdCheck));
                if (result == 0)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, cmdText);
                }

                trans.Commit();
            }
            catch (NpgsqlException e)
            {
                trans.Rollback();
                throw e;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// When no DC row exists, one is inserted only for mabvbh "79035" or "92004". When a DC row
        /// does exist and mabvbh is neither code, the row is deleted. In the other two cases
        /// nothing changes.
        /// </summary>
        public void CreateDC()
        {
            string cmdCheck = " SELECT COUNT(*) FROM " + ClsTableName.DmLoaiCLS + " WHERE maloai = 'DC'";

            string cmdText = " INSERT INTO " + ClsTableName.DmLoaiCLS +
                             " (maloai,tenloai,kho,stt,phieuyc,ma_nhom_cv2348) "
                             + " VALUES ('DC','Điện cơ','CN',10,0,'3') ";
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                int result = int.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, cmdCheck));
                if (result == 0)
                {
                    if (mabvbh.Equals("79035") || mabvbh.Equals("92004"))
                    {
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, cmdText);
                    }
                }
                else
                {
                    if (!(mabvbh.Equals("79035") || mabvbh.Equals("92004")))
                    {
                        string dcmd = " DELETE FROM " + ClsTableName.DmLoaiCLS + " WHERE maloai = 'DC' ";
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, dcmd);
                    }
                }

                trans.Commit();
            }
            catch
            {
                trans.Rollback();
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as CreateMRI for the 'ST' type: it inserts only when the count is 0,
        /// otherwise it only commits.
        /// </summary>
        public void CreateST()
        {
            string cmdCheck = " SELECT COUNT(*) FROM " + ClsTableName.DmLoaiCLS + " WHERE maloai = 'ST'";

            string cmdText = " INSERT INTO " + ClsTableName.DmLoaiCLS + " (maloai,tenloai,kho,stt,phieuyc) "
                             + " VALUES ('ST','Sinh thiết','XN',9,0) ";
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                int result = int.Parse("0" + NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, cmdCheck));
                if (result == 0)
                {
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, cmdText);
                }

                trans.Commit();
            }
            catch (NpgsqlException e)
            {
                trans.Rollback();
                throw e;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Returns tenloai for a maloai compared without regard to case, or "" when the scalar is
        /// null. If several rows match ignoring case, ORDER BY stt decides which row comes first.
        /// </summary>
        public string GetTenLoaiCLS(object filter)
        {
            string strFilter = (string)filter;
            string strResult = "";
            try
            {
                string cmdText = " SELECT tenloai " +
                                 " FROM " + ClsTableName.DmLoaiCLS +
                                 " WHERE LOWER(maloai) = LOWER(:maloai)" +
                                 " ORDER BY stt ASC";

                object value = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, cmdText,
                                   new NpgsqlParameter("maloai", strFilter));
                strResult = value == null ? "" : value.ToString();
            }
            catch (NpgsqlException e)
            {
                throw e;
            }

            return strResult;
        }

        /// <summary>
        /// Same lookup as GetTenLoaiCLS, but it reads loaimaubandau.
        /// </summary>
        public string GetLoaiMauBanDau(string maloai)
        {
            string sResult = "";
            try
            {
                string cmdText = " SELECT loaimaubandau " +
                                 " FROM " + ClsTableName.DmLoaiCLS +
                                 " WHERE LOWER(maloai) = LOWER(:maloai)" +
                                 " ORDER BY stt ASC";

                object value = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, cmdText,
                                    new NpgsqlParameter("maloai", maloai));
                sResult = value == null ? "" : value.ToString();
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return sResult;
        }

        /// <summary>
        /// Reads any one column by a match on another column. Example: column "tenloai", dieukien
        /// "maloai", value "XQ" gives SELECT tenloai ... WHERE LOWER(maloai) = LOWER(:maloai), with
        /// "XQ" bound to :maloai. If either name is not a plain identifier, it returns "" without
        /// querying.
        /// </summary>
        public string GetValueColumn(string column, string dieukien, string value)
        {
            string sResult = "";
            if (!IsColumnName(column) || !IsColumnName(dieukien))
            {
                return sResult;
            }
            try
            {
                // dieukien serves as both the column name and the parameter name, so both must
                // pass IsColumnName.
                string cmdText = " SELECT " + column +
                                 " FROM " + ClsTableName.DmLoaiCLS +
                                 " WHERE LOWER(" + dieukien + ") = LOWER(:" + dieukien + ")" +
                                 " ORDER BY stt ASC";

                object result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, cmdText,
                                    new NpgsqlParameter(dieukien, value));
                sResult = result == null ? "" : result.ToString();
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return sResult;
        }


        /// <summary>
        /// When column is not a plain identifier, this returns an empty DataTable with no columns.
        /// The types 'TC', 'ST' and 'DOM' are always left out of the result.
        /// </summary>
        public DataTable GetDataBy(string column, object filter)
        {
            string strFilter = (string)filter;
            dt = new DataTable();
            if (!IsColumnName(column))
            {
                return dt;
            }
            try
            {
                string cmdText = " SELECT " +
                                 " *" +
                                 " FROM " + ClsTableName.DmLoaiCLS +
                                 " WHERE LOWER(" + column + ") = LOWER(:value)" +
                                 " AND maloai NOT IN ('TC','ST','DOM') " +
                                 " ORDER BY stt ASC ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText, 
                                   new NpgsqlParameter("value", strFilter));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }
        /// <summary>
        /// Updates each row's result-form fields (tenphieuketqua, mauso, phienban, ngayhieuluc,
        /// loaimaubandau), matched by maloai. Every row of dt must have all six columns. The table
        /// name is written out as current.dmloaicls rather than taken from ClsTableName.
        /// </summary>
        public void UpdateTenPhieuKetQua(DataTable dt)
        {
            string cmdText = " UPDATE current.dmloaicls " +
                             " SET tenphieuketqua = :tenphieuketqua,mauso=:mauso,phienban=:phienban,ngayhieuluc=:ngayhieuluc," +
                             "     loaimaubandau = :loaimaubandau " +
                             " WHERE maloai = :maloai ";
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                foreach (DataRow row in dt.Rows)
                {
                    // Each value is passed as text, and DBNull cells become "" through ToString(),
                    // so ngayhieuluc reaches the database as a string.
                    object[,] param =   { 
                                        {  "maloai", row["maloai"] == null ? "": row["maloai"].ToString() }, 
                                        {  "tenphieuketqua",  row["tenphieuketqua"] == null ? "": row["tenphieuketqua"].ToString() }, 
                                        {  "mauso",  row["mauso"] == null ? "": row["mauso"].ToString() }, 
                                        {  "phienban",  row["phienban"] == null ? "": row["phienban"].ToString() }, 
                                        {  "ngayhieuluc",  row["ngayhieuluc"] == null ? "": row["ngayhieuluc"].ToString() }, 
                                        {  "loaimaubandau",  row["loaimaubandau"] == null ? "": row["loaimaubandau"].ToString() },
                                        }; 
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, cmdText, CreateParameters.ParamArray(param));
                    
                }

                // The commit comes after the loop, so all row updates apply together or, on an
                // Npgsql error, none of them do.
                trans.Commit();

            }
            catch (NpgsqlException e)
            {
                trans.Rollback();
                throw e;
            }
            finally
            {
                trans.Dispose();
            }

        }
        /// <summary>
        /// The WHERE on loai.kho comes after the LEFT JOINs, so any CLS item without a matching
        /// type row has a NULL kho and is left out. Only items whose type belongs to kho 'HA' or
        /// 'CN' come back.
        /// </summary>
        public DataTable GetDataKhoHA_CN()
        {
            dt = new DataTable();
            try
            {
                string cmdText = " SELECT cls.macls,cls.tencls,cls.maloai,loai.tenloai,kho.diengiai " +
                                 " FROM " + ClsTableName.DmCLS + " cls" +
                                 "       LEFT JOIN " + ClsTableName.DmLoaiCLS + " loai ON cls.maloai = loai.maloai" +
                                 "       LEFT JOIN " + ClsTableName.DmKhoCLS + " kho ON loai.kho = kho.kho" +
                                 " WHERE loai.kho IN ('HA','CN') " +
                                 " ORDER BY loai.stt ASC ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdText);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }
        #endregion

        #region IAdapter Members

        /// <summary>
        /// entity must be a DmLoaiCLS. Its SetParameter output is bound to :maloai, :tenloai, :kho,
        /// :stt and :phieuyc.
        /// </summary>
        public void Insert(IEntity entity)
        {
            string strQuery = " INSERT INTO " + ClsTableName.DmLoaiCLS + " (maloai,tenloai,kho,stt,phieuyc) "
                              + " VALUES (:maloai,:tenloai,:kho,:stt,:phieuyc) ";
            loaicls = (LORDELIX.DALCLS.Entity.DmLoaiCLS)entity;
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strQuery, CreateParameters.ParamArray(loaicls.SetParameter()));
                trans.Commit();
            }
            catch (NpgsqlException e)
            {
                trans.Rollback();
                throw e;
            }
            finally
            {
                trans.Dispose();
            }
        }

        public void Delete(IEntity entity)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public void Update(IEntity entity)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Moves the DT and DN types, and every CLS item of those types, to kho 'CN'. Both updates
        /// share one transaction so the type table and the item table do not disagree. Running it
        /// again changes nothing new.
        /// </summary>
        public void UpdateKho_DT_DN()
        {
            string cmdTextDM = " UPDATE " + ClsTableName.DmLoaiCLS + " SET kho = 'CN' WHERE maloai IN ('DT','DN') ";

            string cmdTextCLS = " UPDATE " + ClsTableName.DmCLS + " SET kho = 'CN' WHERE maloai IN ('DT','DN') ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTextDM);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTextCLS);

                trans.Commit();
            }
            catch (NpgsqlException e)
            {
                trans.Rollback();
                throw e;
            }
            finally
            {
                trans.Dispose();
            }
        }

        /// <summary>
        /// Renames the CN type only while its name, lowercased, still equals the old text. After
        /// the first run the condition no longer matches, so later calls change nothing.
        /// </summary>
        public void Update_DienGiai_Loai_CN()
        {
            string cmdTextDM = " UPDATE " + ClsTableName.DmLoaiCLS + " SET tenloai = 'Chức năng hô hấp' WHERE maloai = 'CN' AND lower(tenloai) = 'thăm dò chức năng' ";
         
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, cmdTextDM);
               
                trans.Commit();
            }
            catch (NpgsqlException e)
            {
                trans.Rollback();
                throw e;
            }
            finally
            {
                trans.Dispose();
            }
        }

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        #endregion

        /// <summary>
        /// Accepts only a letter or underscore followed by letters, digits or underscores.
        /// "tenloai" and "_x1" pass, while "ten loai", "1abc", "" and null fail.
        /// </summary>
        private static bool IsColumnName(string name)
        {
            return name != null && Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_]*$");
        }
    }
}
