/*
 * Reads and writes rows of the PsMoTaBenhLy table in PostgreSQL through Npgsql, using the
 * connection held by LibraryApp.ClsConnection when the adapter is built. The entity-based Insert
 * and Update and the column-based Delete each open their own serializable transaction on that
 * connection, commit it, and on NpgsqlException roll back and rethrow. The DataTable-based Insert
 * and Update run inside a transaction the caller passes in and never commit it. Update with a
 * PsKhamHA either replaces rows (delete, then Insert) or updates them in place, depending on
 * whether Mabl changed. Query methods fill a DataTable from joins with catalog tables, and only
 * constraint and column names are spliced into SQL, after a regex check.
 */
#region
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using LORDELIX.DALCLS.Entity;
using LORDELIX.DALCLS.Utility;
using Npgsql;

#endregion

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Table adapter for PsMoTaBenhLy rows; every statement goes through NpgsqlHelper with the
    /// connection captured in the constructor.
    /// </summary>
    public class PsMotaBenhlyAdapter : IAdapter
    {
        /// <summary>
        /// Transaction of whichever self-contained Insert, Update or Delete is running; each call
        /// overwrites it, so calls on one instance must not overlap.
        /// </summary>
        private Npgsql.NpgsqlTransaction trans;
        private NpgsqlConnection conn;
        /// <summary>
        /// Result table reused by every query method; each call replaces it before returning it.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Scratch entity, reassigned by each write method before its parameters are built.
        /// </summary>
        private PsMotaBenhly psmotabenhly;

        public PsMotaBenhlyAdapter()
        {
            // The connection is read once here, so a later change to ClsConnection.conn does not
            // reach an existing adapter.
            conn = LibraryApp.ClsConnection.conn;
        }

        /// <summary>
        /// Accepts a plain SQL identifier: a letter or underscore, then letters, digits or
        /// underscores. "mabn" and "_x1" pass; "1abc", "ma bn", "a;b", null and "" fail.
        /// </summary>
        private static bool IsSafeIdentifier(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*$");
        }

        public void DropConstraint(string constraintName)
        {
            // A name that fails the check makes the call return quietly instead of throwing,
            // unlike Delete.
            if (!IsSafeIdentifier(constraintName))
                return;

            // RESTRICT makes PostgreSQL refuse the drop while other objects depend on the
            // constraint.
            string sql = " ALTER TABLE " + ClsTableName.PsMoTaBenhLy + " DROP CONSTRAINT " + constraintName + " RESTRICT; ";

            try
            {
                // Any exception from the statement is caught and discarded, so the call returns
                // normally whether or not the constraint was dropped.
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql);
            }
            catch { }
        }

        #region IAdapter Members


        /// <summary>
        /// Inserts one PsMotaBenhly in its own serializable transaction; the named placeholders
        /// must match the names produced by the entity's SetParameter.
        /// </summary>
        public void Insert(IEntity entity)
        {
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                psmotabenhly = (PsMotaBenhly)entity;
                string sql = " INSERT INTO " + ClsTableName.PsMoTaBenhLy + "(mabn, makb, maba, ngaykcb, "
                                                                     + " macls,  mamt, diengiai1, madg1, "
                                                                     + " diengiai2, madg2, stt, mabl, thangkt, namkt) "
                                                                     + " VALUES(:mabn, :makb, :maba, :ngaykcb, "
                                                                     + " :macls, :mamt, :diengiai1, :madg1,  "
                                                                     + " :diengiai2,:madg2, :stt, :mabl, :thangkt, :namkt)";
                // The entity supplies all fourteen column values, including thangkt and namkt,
                // unlike the batch overload, which takes those two from its arguments.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(psmotabenhly.SetParameter()));
                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Only NpgsqlException reaches this rollback; other exception types skip it and go
                // straight to Dispose.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                // Disposal runs on every path, so the shared trans field never holds a usable
                // transaction after the call.
                trans.Dispose();
            }

        }

        /// <summary>
        /// Inserts every row of a DataTable inside the caller's transaction without committing. The
        /// table needs columns mabn, makb, maba, ngaykcb, macls, mamt, diengiai1, madg1, diengiai2,
        /// madg2, stt and mabl, and a failing row stops the loop, leaving earlier inserts in the
        /// caller's transaction.
        /// </summary>
        public void Insert(object entity, string thangkt, string namkt, Npgsql.NpgsqlTransaction transaction)
        {
            string sql = " INSERT INTO " + ClsTableName.PsMoTaBenhLy + " (mabn, makb, maba, ngaykcb, "
                                                                     + " macls,  mamt, diengiai1, madg1, "
                                                                     + " diengiai2, madg2, stt, mabl, thangkt, namkt) "
                                                                     + " VALUES(:mabn, :makb, :maba, :ngaykcb, "
                                                                     + " :macls, :mamt, :diengiai1, :madg1,  "
                                                                     + " :diengiai2,:madg2, :stt, :mabl, :thangkt, :namkt)";
            DataTable dt = (DataTable)entity;
            foreach (DataRow item in dt.Rows)
            {
                psmotabenhly = new PsMotaBenhly();
                // A database NULL in a cell is DBNull.Value, whose ToString() is "", so empty text
                // is stored instead of NULL.
                psmotabenhly.Mabn = item["mabn"]?.ToString() ?? "";
                psmotabenhly.Makb = item["makb"]?.ToString() ?? "";
                psmotabenhly.Maba = item["maba"]?.ToString() ?? "";
                // Unlike the text columns, a NULL ngaykcb or stt cannot be converted and throws
                // InvalidCastException.
                psmotabenhly.Ngaykcb = Convert.ToDateTime(item["ngaykcb"]);
                psmotabenhly.Macls = item["macls"]?.ToString() ?? "";
                psmotabenhly.Mamt = item["mamt"]?.ToString() ?? "";
                psmotabenhly.Diengiai1 = item["diengiai1"]?.ToString() ?? "";
                psmotabenhly.Madg1 = item["madg1"]?.ToString() ?? "";
                psmotabenhly.Diengiai2 = item["diengiai2"]?.ToString() ?? "";
                psmotabenhly.Madg2 = item["madg2"]?.ToString() ?? "";
                psmotabenhly.Stt = Convert.ToInt32(item["stt"]);
                psmotabenhly.Mabl = item["mabl"]?.ToString() ?? "";

                // The period columns come from the arguments and override any thangkt or namkt
                // column in the table.
                psmotabenhly.Thangkt = thangkt;
                psmotabenhly.Namkt = namkt;

                NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(psmotabenhly.SetParameter()));
            }
        }

        /// <summary>
        /// Deletes every row whose column matches the value, ignoring case. For example, column
        /// "mabn" with value "BN01" removes rows holding "bn01" or "BN01".
        /// </summary>
        public void Delete(object paraColumn, object paraValue)
        {
            string column = paraColumn != null ? paraColumn.ToString() : "";
            // A null value becomes "", which matches only empty strings; LOWER(NULL) is NULL, so
            // rows with NULL in the column are never deleted.
            string value = paraValue != null ? paraValue.ToString() : "";

            // The column name is concatenated into the SQL, so it must pass the identifier check
            // first; the value itself is bound as a parameter.
            if (!IsSafeIdentifier(column))
                throw new ArgumentException("Invalid column name.", "paraColumn");

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string sql = "DELETE FROM " + ClsTableName.PsMoTaBenhLy + " WHERE LOWER("
                                + column + ") = LOWER(:value)";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, new NpgsqlParameter("value", value));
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

        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Rewrites the two descriptions, their ratings and stt for the one row matching all nine
        /// key columns, in its own serializable transaction; no match updates nothing and raises no
        /// error.
        /// </summary>
        public void Update(IEntity entity)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                psmotabenhly = (PsMotaBenhly)entity;
                string sql = " UPDATE   " + ClsTableName.PsMoTaBenhLy + " SET diengiai1 = :diengiai1, madg1 = :madg1,"
                                          + " diengiai2 = :diengiai2, madg2 = :madg2, stt = :stt "
                                          + " WHERE    mabn = :mabn AND makb = :makb AND "
                                          + "          maba = :maba AND ngaykcb = :ngaykcb AND "
                                          + "          macls = :macls AND mamt = :mamt AND "
                                          + "          mabl = :mabl AND "
                                          + "          thangkt = :thangkt AND "
                                          + "          namkt = :namkt ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(psmotabenhly.SetParameter()));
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
        /// Saves a DataTable of descriptions for an examination inside the caller's transaction. If
        /// the examination's Mabl differs from mablOld, the old rows are deleted and all rows are
        /// inserted again; otherwise each row is updated in place.
        /// </summary>
        public void Update(object entity, Npgsql.NpgsqlTransaction transaction, IEntity pskhamha, string mablOld)
        {
            PsKhamHA psKhamHA = (PsKhamHA)pskhamha;
            string sql = "";
            // The comparison ignores case, so "ab" against "AB" takes the in-place update branch;
            // a null Mabl or mablOld throws NullReferenceException.
            if (!psKhamHA.Mabl.ToUpper().Equals(mablOld.ToUpper()))
            {
                // mamt is not in this filter, so every description stored under the old mabl for
                // that examination is removed, not only those still in the table.
                sql = " DELETE FROM " + ClsTableName.PsMoTaBenhLy + " WHERE   mabn = :mabn AND"
                                   + "          makb = :makb AND"
                                   + "          macls = :macls AND"
                                   + "          mabl = :mabl AND"
                                   + "          ngaykcb = :ngaykcb ";
                object[,] paras ={
                                  { "mabn",psKhamHA.Mabn },
                                  { "makb",psKhamHA.Makb },
                                  { "macls",psKhamHA.Macls},
                                  { "mabl",mablOld },
                                  {"ngaykcb",psKhamHA.Ngaykcb}
                              };

                NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(paras));
                // The re-insert stamps each row with the examination's thangkt and namkt rather
                // than any values in the table.
                Insert(entity, psKhamHA.Thangkt, psKhamHA.Namkt, transaction);

            }
            else
            {
                DataTable dt = (DataTable)entity;
                foreach (DataRow item in dt.Rows)
                {
                    // The key here omits maba, thangkt and namkt; the period columns are
                    // overwritten from the examination instead of being used to find the row.
                    sql = " UPDATE   " + ClsTableName.PsMoTaBenhLy + " SET diengiai1 = :diengiai1, madg1 = :madg1,"
                                 + " diengiai2 = :diengiai2, madg2 = :madg2, stt = :stt, thangkt = :thangkt, namkt = :namkt "
                                 + " WHERE    mabn = :mabn AND makb = :makb AND "
                                 + "          ngaykcb = :ngaykcb AND "
                                 + "          macls = :macls AND mamt = :mamt AND "
                                 + "          mabl = :mabl ";
                    psmotabenhly = new PsMotaBenhly();
                    psmotabenhly.Mabn = item["mabn"]?.ToString() ?? "";
                    psmotabenhly.Makb = item["makb"]?.ToString() ?? "";
                    psmotabenhly.Ngaykcb = Convert.ToDateTime(item["ngaykcb"]);
                    psmotabenhly.Macls = item["macls"]?.ToString() ?? "";
                    psmotabenhly.Mamt = item["mamt"]?.ToString() ?? "";
                    psmotabenhly.Diengiai1 = item["diengiai1"]?.ToString() ?? "";
                    psmotabenhly.Madg1 = item["madg1"]?.ToString() ?? "";
                    psmotabenhly.Diengiai2 = item["diengiai2"]?.ToString() ?? "";
                    psmotabenhly.Madg2 = item["madg2"]?.ToString() ?? "";
                    psmotabenhly.Stt = Convert.ToInt32(item["stt"]);
                    psmotabenhly.Mabl = item["mabl"]?.ToString() ?? "";

                    // The in-place branch also takes its period from the examination, which keeps
                    // both branches writing the same thangkt and namkt.
                    psmotabenhly.Thangkt = psKhamHA.Thangkt;
                    psmotabenhly.Namkt = psKhamHA.Namkt;

                    NpgsqlHelper.ExecuteNonQuery(transaction, CommandType.Text, sql, CreateParameters.ParamArray(psmotabenhly.SetParameter()));
                }
            }

        }
        /// <summary>
        /// Lists descriptions for one working day and one device: a row's PsKhamHA ngaycd must fall
        /// on ngaylv's date, and its macls must be configured in CauHinhCLS for madv, maphong and
        /// tenmay.
        /// </summary>
        public DataTable GetMoTaHuyKetQua(DateTime ngaylv, string madv,
                                  string maphong, string tenmay)
        {
            // id joins makb, macls and ngaykcb formatted as day, month, two-digit year and 24-hour
            // time, with no separators; DISTINCT applies to the whole row, id included.
            string query = " SELECT DISTINCT (psmota.makb || psmota.macls || to_char(psmota.ngaykcb,'DDMMYYHH24MISS')) AS id,"
                         + "        psmota.*,mota.tenmt "
                         + " FROM " + ClsTableName.PsMoTaBenhLy
                         + " psmota"
                         + "       LEFT JOIN " + ClsTableName.DmMoTaBenhLy + " mota"
                         + "       ON psmota.mamt = mota.mamt"
                         + "       LEFT JOIN " + ClsTableName.PsKhamHA + " khamha"
                         + "       ON	psmota.mabn = khamha.mabn AND"
                         + "           psmota.makb = khamha.makb AND"
                         + "           psmota.macls = khamha.macls AND"
                         + "           psmota.ngaykcb = khamha.ngaykcb"
                         + " WHERE	khamha.ngaycd::date = :ngaylv::date AND"
                         + "       psmota.macls IN"
                         + "       ("
                         + "           SELECT macls"
                         + "           FROM " + ClsTableName.CauHinhCLS + "  WHERE 	madv = :madv AND"
                         + "                  maphong = :maphong AND"
                         + "                  tenmay = :tenmay"
                         + "       )"
                         + " ORDER BY psmota.mabn,psmota.makb,psmota.macls,psmota.stt";

            dt = new DataTable();
            try
            {
                object[,] paras ={
					                {"ngaylv",ngaylv},
                                    {"madv",madv},
                                    {"maphong",maphong},
                                    {"tenmay",tenmay}
                                 };
                dt = NpgsqlHelper.ExecuteDataTable(conn,
                                                    CommandType.Text,
                                                    query,
                                                    CreateParameters.ParamArray(paras));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }


        /// <summary>
        /// Same result shape as GetMoTaHuyKetQua, but the day is matched on ChiDinhCLS.ngayth
        /// instead of PsKhamHA.ngaycd.
        /// </summary>
        public DataTable GetMoTaHuyKetQua4(DateTime ngaylv, string madv,
									  string maphong, string tenmay)
		{
			string query = " SELECT DISTINCT (psmota.makb || psmota.macls || to_char(psmota.ngaykcb,'DDMMYYHH24MISS')) AS id,"
						 + "        psmota.*,mota.tenmt "
						 + " FROM " + ClsTableName.PsMoTaBenhLy
						 + " psmota"
						 + "       LEFT JOIN " + ClsTableName.DmMoTaBenhLy + " mota ON psmota.mamt = mota.mamt"
						 + "       LEFT JOIN " + ClsTableName.ChiDinhCLS + " ls"
						 + "       ON	psmota.mabn = ls.mabn AND"
						 + "           psmota.makb = ls.makb AND"
						 + "           psmota.macls = ls.macls AND"
						 + "           psmota.ngaykcb = ls.ngaykcb"
						 + " WHERE	ls.ngayth::date = :ngaylv::date AND"
						 + "       psmota.macls IN"
						 + "       ("
						 + "           SELECT macls"
						 + "           FROM " + ClsTableName.CauHinhCLS + "  WHERE 	madv = :madv AND"
						 + "                  maphong = :maphong AND"
						 + "                  tenmay = :tenmay"
						 + "       )"
						 + " ORDER BY psmota.mabn,psmota.makb,psmota.macls,psmota.stt";

			dt = new DataTable();
			try
			{
				object[,] paras ={
									{"ngaylv",ngaylv},
									{"madv",madv},
									{"maphong",maphong},
									{"tenmay",tenmay}
								 };
				dt = NpgsqlHelper.ExecuteDataTable(conn,
													CommandType.Text,
													query,
													CreateParameters.ParamArray(paras));
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
		}

		/// <summary>
		/// Returns every stored description with the names of both ratings. The LEFT JOINs leave
		/// tendg1 or tendg2 NULL when madg1 or madg2 has no catalog entry.
		/// </summary>
		public DataTable GetData()
        {
            dt = new DataTable();
            try
            {
                string sql = " SELECT c.*, a.tendg1, b.tendg2 "
                            + " FROM " + ClsTableName.PsMoTaBenhLy
                            + " c       LEFT JOIN "
                            + "           (               SELECT madg,tendg as tendg1               FROM " + ClsTableName.DmDanhGia
                            + "          ) a       ON c.madg1 = a.madg "
                            + "       LEFT JOIN "
                            + "           (               SELECT madg,tendg as tendg2               FROM " + ClsTableName.DmDanhGia
                            + "          ) b       ON c.madg2 = b.madg "
                            + " ORDER BY ngaykcb,mabn,makb,mabl,stt ASC ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;

            }
            return dt;

        }

        /// <summary>
        /// Returns the rows of one examination that carry no mabl; COALESCE lets a NULL mabl match
        /// the same way as an empty one.
        /// </summary>
        public DataTable GetSieuAmTim(string mabn, string makb, DateTime ngaychidinh, string macls)
        {
            dt = new DataTable();
            try
            {
                string sql = " SELECT	*"
                               + " FROM     " + ClsTableName.PsMoTaBenhLy
                               + " WHERE    mabn = :mabn AND "
                               + "          makb = :makb AND "
                               + "          macls = :macls AND "
                               + "          ngaykcb = :ngaykcb AND "
                               + "          COALESCE(mabl,'') = ''"
                               + " ORDER BY mabl,stt ASC ";
                object[,] paras ={
                                   {"mabn",mabn},
                                   {"makb",makb},
                                   {"macls",macls},
                                   {"ngaykcb",ngaychidinh}
                               };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(paras));
            }
            catch (NpgsqlException ex)
            {
                throw ex;

            }
            return dt;
        }

        /// <summary>
        /// Returns one examination's descriptions joined to the DmMoTaBenhLy catalog on both mabl
        /// and mamt. The comma join is an inner join, so stored rows without a catalog entry are
        /// left out.
        /// </summary>
        public DataTable GetData(string mabn, string makb, DateTime ngaychidinh, string macls)
        {
            dt = new DataTable();
            try
            {
                string sql = " SELECT	DISTINCT mota.mamt,psmota.diengiai1,psmota.madg1,psmota.diengiai2,psmota.madg2,"
                               + "          psmota.stt,psmota.mabl,danhgia1.tendg1,danhgia2.tendg2,mota.cap,"
                               + "          CASE"
                               + "              WHEN mota.cap = 1 THEN mota.tenmt"
                               + "              ELSE '   ' || mota.tenmt"
                               + "          END AS tenmt"
                               + " FROM     " + ClsTableName.PsMoTaBenhLy + " psmota"
                               + "          LEFT JOIN"
                               + "          ("
                               + "              SELECT madg,tendg as tendg1"
                               + "              FROM " + ClsTableName.DmDanhGia
                               + "         ) danhgia1"
                               + "          ON psmota.madg1 = danhgia1.madg"
                               + "          LEFT JOIN"
                               + "          ("
                               + "              SELECT madg,tendg as tendg2"
                               + "              FROM " + ClsTableName.DmDanhGia
                               + "         ) danhgia2"
                               + "          ON psmota.madg2 = danhgia2.madg ,"
                               + "          " + ClsTableName.DmMoTaBenhLy + " mota"
                               + " WHERE    psmota.mabn = :mabn AND "
                               + "          psmota.makb = :makb AND "
                               + "          psmota.macls = :macls AND "
                               + "          ngaykcb = :ngaykcb AND "
                               + "          psmota.mabl = mota.mabl AND "
                               + "          psmota.mamt = mota.mamt "
                               + " ORDER BY mabl,stt ASC ";
                object[,] paras ={
                                   {"mabn",mabn},
                                   {"makb",makb},
                                   {"macls",macls},
                                   {"ngaykcb",ngaychidinh}
                               };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(paras));
            }
            catch (NpgsqlException ex)
            {
                throw ex;

            }
            return dt;
        }

        #endregion

        /// <summary>
        /// Reports whether any stored description uses the catalog code mamt; this comparison is
        /// case-sensitive, unlike GetDataBy.
        /// </summary>
        public bool Exists(string mamt)
        {
            bool exists = false;
            string query = " SELECT EXISTS "
                         + " ( "
                         + "   SELECT * "
                         + "   FROM " + ClsTableName.PsMoTaBenhLy
                         + "   WHERE mamt = :mamt "
                         + " ) ";

            try
            {
                // EXISTS yields a boolean whose text "True" or "False" bool.Parse accepts; a null
                // scalar becomes "", and bool.Parse throws FormatException on it.
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, query, new NpgsqlParameter("mamt", mamt))?.ToString() ?? "");
                return exists;
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the DmMoTaBenhLy catalog, not the stored descriptions, matching mamt without
        /// regard to case; a null value is searched as "".
        /// </summary>
        public DataTable GetDataBy(object value)
        {
            string val = value != null ? value.ToString() : "";

            dt = new DataTable();

            try
            {
                string query = " SELECT * "
                             + " FROM " + ClsTableName.DmMoTaBenhLy
                             + " WHERE LOWER(mamt) = LOWER(:mamt) ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, query, new NpgsqlParameter("mamt", val));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        #region IAdapter Members


        public IEntity FindByPrimaryKey(object pk)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
