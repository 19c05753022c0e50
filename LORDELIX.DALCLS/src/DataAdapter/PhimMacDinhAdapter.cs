/*
 * Maintains the per-macls default film rows in ClsTableName.PhimMacDinh. It covers schema upgrades
 * that add or widen columns, and insert, update and delete, some of which write an audit entry. It
 * also has reads that join the DmCLS and DmThuoc tables. Every method uses the one connection
 * taken from ClsConnection.conn at construction and reuses the instance fields trans, dt, dr and
 * phimmacdinh, so calls on one instance must not overlap. Writes run in their own Serializable
 * transaction, which is committed, or rolled back and rethrown on NpgsqlException.
 * AddColumnLanChup, CreateColumnLoai and UpdateDefaultLoai prepare the lanchup and loai columns
 * that the other queries read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Npgsql;
using LORDELIX.DALCLS.Entity;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class PhimMacDinhAdapter : IAdapter
    {
        NpgsqlTransaction trans;
        NpgsqlConnection conn;
        DataTable dt;
        NpgsqlDataReader dr;
        PhimMacDinh phimmacdinh;
        /// <summary>
        /// Read only by GetData(string), where its trimmed value decides whether CT and MRI rows
        /// are grouped together.
        /// </summary>
        string mabvbh = "";

        /// <summary>
        /// Used by the logged Delete and Update overloads to write an audit row inside the caller's
        /// own transaction.
        /// </summary>
        NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        public PhimMacDinhAdapter(string mabvbh)
        {
            // The connection reference is copied once here, so a later reassignment of
            // ClsConnection.conn is not seen by this instance.
            this.conn = ClsConnection.conn;
            this.mabvbh = mabvbh;
        }

        /// <summary>
        /// Add column lanchup numeric type
        /// </summary>
        public void AddColumnLanChup()
        {
            // If the column already exists, the ALTER throws and the empty catch ignores it, so
            // the backfill below still runs.
            string strSQL = " ALTER TABLE " + ClsTableName.PhimMacDinh + " ADD COLUMN lanchup NUMERIC(3,0) ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);
            }
            catch
            {
            }

            // COALESCE(lanchup,-1) = -1 matches NULL rows and any row already holding -1, and sets
            // them to 0. It runs directly on the connection, outside any transaction.
            strSQL = " UPDATE " + ClsTableName.PhimMacDinh + " SET lanchup = 0 " +
                    " WHERE COALESCE(lanchup,-1) = -1 ";

            try
            {
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Columns are bound by name from PhimMacDinh.SetParameter(), which must supply macls,
        /// maphim, soluong, lanchup and loai. Only NpgsqlException reaches the Rollback; other
        /// exceptions, such as an InvalidCastException when entity is not a PhimMacDinh, pass
        /// through finally, which still disposes the transaction.
        /// </summary>
        public void Insert(IEntity entity)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                phimmacdinh = (PhimMacDinh)entity;
                string strSQL = " INSERT INTO " + ClsTableName.PhimMacDinh + "(macls, maphim, soluong, lanchup, loai) " +
                                " VALUES(:macls, :maphim, :soluong, :lanchup, :loai)";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(phimmacdinh.SetParameter()));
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
        /// Inserting object to DB
        /// </summary>
        /// <param name="macls"></param>
        /// <param name="maphim"></param>
        /// <param name="soluong"></param>
        /// <param name="lanchup"></param>
        public void Insert(string macls, string maphim, decimal soluong, decimal lanchup, string loai)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                // Each row is a name/value pair that CreateParameters.ParamArray turns into a
                // named parameter, and each name must match a :placeholder in the SQL.
                object[,] objParams = new object[5, 2] {
                    {"macls", macls},
                    {"maphim", maphim},
                    {"soluong", soluong},
                    {"lanchup", lanchup},
                    {"loai", loai}
                };

                string strSQL = " INSERT INTO " + ClsTableName.PhimMacDinh + "(macls, maphim, soluong, lanchup, loai) " +
                                " VALUES(:macls, :maphim, :soluong, :lanchup, :loai)";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(objParams));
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
        /// Removes every row whose macls matches the entity's, with LOWER on both sides for a
        /// case-insensitive match, so all films set for that code go, not only phimmacdinh.Maphim.
        /// </summary>
        public void Delete(IEntity entity)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                phimmacdinh = (PhimMacDinh)entity;

                string strSQL = "DELETE FROM " + ClsTableName.PhimMacDinh +
                                " WHERE LOWER(macls) = LOWER(:macls)";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, new NpgsqlParameter("macls", phimmacdinh.Macls));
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
        /// Remove object from DB
        /// </summary>
        /// <param name="entity"></param>
        public void Delete(IEntity entity, string taikhoan, string tenmay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                phimmacdinh = (PhimMacDinh)entity;

                string strSQL = "DELETE FROM " + ClsTableName.PhimMacDinh +
                                " WHERE LOWER(macls) = LOWER(:macls)";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, new NpgsqlParameter("macls", phimmacdinh.Macls));

                string strDetail = "Mã CLS: " + phimmacdinh.Macls + "; Mã phim: " + phimmacdinh.Maphim;

                // The audit row uses the same transaction, so it commits or rolls back together
                // with the delete. Maphim appears only in the log text.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Xóa [Cấu hình phim X-Quang]", "", "", "", "", "6", strDetail, trans);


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
        /// Remove object from DB
        /// </summary>
        /// <param name="macls"></param>
        public void Delete(string macls, string maphim, string taikhoan, string tenmay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string strSQL = "DELETE FROM " + ClsTableName.PhimMacDinh +
                                " WHERE LOWER(macls) = LOWER(:macls)";

                // maphim does not narrow the delete and is only written to the audit detail. For
                // example, macls "A" and maphim "F1" give the detail "Mã CLS: A; Mã phim: F1".
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, new NpgsqlParameter("macls", macls));

                string strDetail = "Mã CLS: " + macls + "; Mã phim: " + maphim;

                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Xóa [Cấu hình phim X-Quang]", "", "", "", "", "6", strDetail, trans);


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
        /// Delete PhimMacDinh not exist in table DmThuoc
        /// </summary>
        public void DeleteNotExist()
        {
            // This removes any X-ray default (loai empty, 'XQ' or 'XQKTS') whose film code is not
            // in the catalog rows with khoql = 'XQ'. Rows of other types are left untouched.
            string strSQL = " DELETE FROM " + ClsTableName.PhimMacDinh +
                            " WHERE COALESCE(loai,'') IN ('','XQ','XQKTS') AND " +
                            "       maphim NOT IN " +
                            "        ( " +
                            "            SELECT mahh " +
                            "            FROM " + ClsTableName.DmThuoc +
                            "           WHERE khoql = 'XQ' " +
                            "        )";
            // Under SQL NOT IN rules, if the subquery returns a NULL mahh, the condition is
            // unknown for every row and nothing is deleted.
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL);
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
        /// Widens maphim to VARCHAR(20) in both PhimMacDinh and PsKhamHA, then drops the constraint
        /// phimmacdinh_maphim. The three statements share one try, so if the PsKhamHA ALTER fails,
        /// the constraint drop is never attempted and no error is reported.
        /// </summary>
        public void DoiDoRongMaPhim()
        {
            try
            {
                string strSQL = " ALTER TABLE " + ClsTableName.PhimMacDinh + " ALTER COLUMN maphim TYPE VARCHAR(20); ";
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);

                strSQL = " ALTER TABLE " + ClsTableName.PsKhamHA + " ALTER COLUMN maphim TYPE VARCHAR(20); ";
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);

                strSQL = " ALTER TABLE " + ClsTableName.PhimMacDinh + " DROP CONSTRAINT phimmacdinh_maphim RESTRICT;";
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strSQL);
            }
            catch
            { }
        }

        /// <summary>
        /// Matches macls exactly and case-sensitively, unlike Delete. It sets maphim, soluong and
        /// lanchup on every row with that code and leaves loai as it is.
        /// </summary>
        public void Update(IEntity entity)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                phimmacdinh = (PhimMacDinh)entity;

                string strSQL = " UPDATE " + ClsTableName.PhimMacDinh +
                    " SET maphim=:maphim, soluong=:soluong, lanchup = :lanchup " +
                    " WHERE macls = :macls ";


                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(phimmacdinh.SetParameter()));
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


        public void Update(IEntity entity, string taikhoan, string tenmay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                phimmacdinh = (PhimMacDinh)entity;

                string strSQL = " UPDATE " + ClsTableName.PhimMacDinh +
                    " SET maphim=:maphim, soluong=:soluong, lanchup = :lanchup " +
                    " WHERE macls = :macls ";


                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(phimmacdinh.SetParameter()));

                string strDetail = "Mã CLS: " + phimmacdinh.Macls + "; Mã phim: " + phimmacdinh.Maphim;

                // The log insert shares the transaction, so the update is not committed when the
                // log insert fails.
                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Cập nhật [Cấu hình phim X-Quang]", "", "", "", "", "6", strDetail, trans);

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
        /// Update object
        /// </summary>
        /// <param name="macls"></param>
        /// <param name="maphim"></param>
        /// <param name="soluong"></param>
        /// <param name="lanchup"></param>
        public void Update(string macls, string maphim, decimal soluong, decimal lanchup, string loai, string taikhoan, string tenmay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] objParams = new object[5, 2] {
                    {"macls", macls},
                    {"maphim", maphim},
                    {"soluong", soluong},
                    {"lanchup", lanchup},
                    {"loai", loai}
                };

                string strSQL = " UPDATE " + ClsTableName.PhimMacDinh +
                                    " SET maphim=:maphim, soluong=:soluong, lanchup = :lanchup " +
                                    " WHERE macls = :macls ";


                // Same UPDATE as the entity overloads, bound from explicit values, so it also
                // rewrites every row that has this macls.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL, CreateParameters.ParamArray(objParams));

                string strDetail = "Mã CLS: " + macls + "; Mã phim: " + maphim;

                objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Cập nhật [Cấu hình phim X-Quang]", "", "", "", "", "6", strDetail, trans);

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
        /// Update default PhimMacDinh.Loai
        /// </summary>
        public void UpdateDefaultLoai()
        {
            // Fills NULL or empty loai with 'XQ', so those rows then match the 'XQ' branch of
            // GetData(string); DeleteNotExist already treats '' the same as 'XQ'.
            string strSQL = " UPDATE " + ClsTableName.PhimMacDinh + " SET loai = 'XQ' " +
                            " WHERE COALESCE(loai,'') = '' ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL);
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
        /// Create column loai in table PhimMacDinh
        /// </summary>
        public void CreateColumnLoai()
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The check uses the literal schema 'current' and table 'phimmacdinh', so it finds
                // the column only under those lowercase names.
                string strSQL = " SELECT EXISTS " +
                                " (" +
                                "   SELECT * FROM information_schema.columns " +
                                "   WHERE	table_schema = 'current' AND " +
                                "           table_name   = 'phimmacdinh' AND " +
                                "           column_name = 'loai' " +
                                " ) ";


                // The scalar is a boolean whose ToString() gives "True" or "False" for bool.Parse.
                // A null result becomes bool.Parse(""), which throws a FormatException that the
                // NpgsqlException handler does not catch.
                bool exists = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, strSQL)?.ToString() ?? "");

                // The check and the ALTER run in one Serializable transaction, so the column is
                // added only when the check found it missing.
                if (!exists)
                {
                    strSQL = " ALTER TABLE " + ClsTableName.PhimMacDinh + " ADD COLUMN loai VARCHAR(10); ";
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strSQL);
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
        /// Gets all objects from database
        /// </summary>
        /// <returns></returns>
        public DataTable GetData()
        {
            // Returns rows of every loai. The LEFT JOINs keep each PhimMacDinh row; tencls or
            // tenphim is NULL when the code has no DmCLS row or the film has no DmThuoc row with
            // khoql = 'XQ'.
            dt = new DataTable();

            try
            {
                string strSQL =
                            " SELECT " +
                            "	phimmd.macls,cls.tencls,phimmd.maphim,thuoc.tenhh AS tenphim,phimmd.soluong,phimmd.lanchup " +
                            " FROM " +
                            "	" + ClsTableName.PhimMacDinh + " phimmd " +
                            "           LEFT JOIN " + ClsTableName.DmCLS + " cls " +
                            "           ON phimmd.macls = cls.macls " +
                            "           LEFT JOIN " + ClsTableName.DmThuoc + " thuoc " +
                            "           ON  phimmd.maphim = thuoc.mahh AND " +
                            "               thuoc.khoql = 'XQ' " +
                            " ORDER BY phimmd.macls ASC";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }

            return dt;
        }


        /// <summary>
        /// Gets all objects from database
        /// </summary>
        /// <returns></returns>
        public DataTable GetData(string loai)
        {
            // The default filter is an exact match on :loai. For example, "XQ" selects both 'XQ'
            // and 'XQKTS', and with mabvbh "92127" either "CT" or "MRI" selects both. Rows with
            // NULL loai never match, and a null loai throws at Equals.
            string strLoai = " phimmd.loai = :loai ";

            if (loai.Equals("XQ"))
            {
                strLoai = " phimmd.loai IN ('XQ','XQKTS') ";
            }
            else
            {
                if (mabvbh.Trim().Equals("92127"))
                {
                    if (loai.Equals("CT") || loai.Equals("MRI"))
                    {
                        strLoai = " phimmd.loai IN ('CT','MRI') ";
                    }
                }
            }

            dt = new DataTable();

            try
            {
                string strSQL =
                            " SELECT " +
                            "	phimmd.macls,cls.tencls,phimmd.maphim,thuoc.tenhh AS tenphim,phimmd.soluong,phimmd.lanchup " +
                            " FROM " +
                            "	" + ClsTableName.PhimMacDinh + " phimmd " +
                            "           LEFT JOIN " + ClsTableName.DmCLS + " cls " +
                            "           ON phimmd.macls = cls.macls " +
                            "           LEFT JOIN " + ClsTableName.DmThuoc + " thuoc " +
                            "           ON  phimmd.maphim = thuoc.mahh " +
                            " WHERE " + strLoai +
                            " ORDER BY phimmd.macls ASC";

                // The loai parameter is always sent, even when the chosen clause uses literals
                // instead of :loai. Unlike GetData(), the film join here is not limited to khoql =
                // 'XQ'.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, new NpgsqlParameter("loai", loai));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }

            return dt;
        }

        /// <summary>
        /// Gets specific object by key
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public DataTable GetDataBy(object value)
        {
            // A null key becomes "", which matches only rows whose macls is empty, and the match
            // is case-sensitive. The result is every PhimMacDinh column plus tenphim from the 'XQ'
            // catalog rows.
            string macls = value == null ? "" : value.ToString();

            dt = new DataTable();
            try
            {
                string strSQL = " SELECT   phimmacdinh.*,thuoc.tenhh AS tenphim" +
                                " FROM	    " + ClsTableName.PhimMacDinh + " phimmacdinh " +
                                "           LEFT JOIN " + ClsTableName.DmThuoc + " thuoc " +
                                "           ON 	phimmacdinh.maphim = thuoc.mahh AND " +
                                "              thuoc.khoql = 'XQ' " +
                                " WHERE    phimmacdinh.macls = :macls ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, new NpgsqlParameter("macls", macls));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }


        /// <summary>
        /// Gets specific object by key
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public DataTable GetDataBy(object value, string loai)
        {
            string macls = value == null ? "" : value.ToString();

            dt = new DataTable();
            try
            {
                string strSQL = " SELECT   phimmacdinh.*,thuoc.tenhh AS tenphim" +
                                " FROM	    " + ClsTableName.PhimMacDinh + " phimmacdinh " +
                                "           LEFT JOIN " + ClsTableName.DmThuoc + " thuoc " +
                                "           ON 	phimmacdinh.maphim = thuoc.mahh AND " +
                                "              thuoc.khoql = :loai " +
                                " WHERE    phimmacdinh.macls = :macls ";

                // Same as GetDataBy(object) but filtered by khoql = loai. A null loai is sent as
                // "", so tenphim is filled only for catalog rows whose khoql is ''.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSQL, new NpgsqlParameter("macls", macls), new NpgsqlParameter("loai", loai ?? ""));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }

        public decimal GetLanChup(string macls, string maphim)
        {
            string strSQL = " SELECT lanchup " +
                            " FROM " + ClsTableName.PhimMacDinh +
                            " WHERE    maphim = :maphim AND " +
                            "           macls = :macls ";

            decimal lanchup = 0;

            try
            {
                object[,] objParams = new object[2, 2] { 
                { "maphim", maphim }, 
                { "macls", macls }  
                };
                // Prefixing "0" turns a missing row, whose null scalar concatenates as "", into
                // "0", so the result is 0; a stored 3 becomes "03" and parses to 3.
                lanchup = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSQL, CreateParameters.ParamArray(objParams)));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }

            return lanchup;
        }

        /// <summary>
        /// Builds a quoted, parenthesised list for an SQL IN clause from the distinct macls values,
        /// leaving out the given code. For example, rows A, B and C with macls "B" give "'A','C',",
        /// which becomes "('A','C')".
        /// </summary>
        public string ArrayMaCLS(string macls)
        {
            string strArray = "";

            try
            {
                string strSQL = "";

                // A null macls throws at Trim. An empty code lists every non-empty macls instead
                // of excluding one.
                if (!macls.Trim().Equals(""))
                {
                    strSQL = " SELECT DISTINCT macls " +
                            " FROM " + ClsTableName.PhimMacDinh +
                            " WHERE   COALESCE(macls,'') <> '' AND " +
                            "          macls <> :macls ";

                    dr = NpgsqlHelper.ExecuteReader(conn, CommandType.Text, strSQL, new NpgsqlParameter("macls", macls));
                }
                else
                {
                    strSQL = " SELECT DISTINCT macls " +
                            " FROM " + ClsTableName.PhimMacDinh +
                            " WHERE macls <> '' ";

                    dr = NpgsqlHelper.ExecuteReader(conn, CommandType.Text, strSQL);
                }


                while (dr.Read())
                {
                    if (dr["macls"] != null)
                    {
                        strArray = strArray + "'" + dr["macls"].ToString().Trim() + "',";
                    }
                }

                dr.Dispose();
                dr.Close();

                if (strArray.Length > 0)
                {
                    // When the string is non-empty it always ends with the comma added after the
                    // last value, and that comma is removed here.
                    if (strArray.Substring(strArray.Length - 1, 1).Equals(","))
                    {
                        strArray = strArray.Substring(0, strArray.Length - 1);
                    }
                    strArray = "(" + strArray + ")";
                }
                else
                {
                    // With no rows the result is "('')", which still forms a valid IN list that
                    // matches only the empty code.
                    strArray = "('')";
                }

            }
            catch (NpgsqlException e)
            {
                throw e;
            }

            return strArray;
        }

        #region IAdapter Members

        /// <summary>
        /// These three members are explicit IAdapter implementations, reachable only through an
        /// IAdapter reference, and each throws a plain Exception.
        /// </summary>
        IEntity IAdapter.FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IEntity IAdapter.GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ICollection<IEntity> IAdapter.GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
