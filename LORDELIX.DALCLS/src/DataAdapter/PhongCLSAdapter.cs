/*
 * Manages the per-room CLS configuration: rooms listed in current.dmphong_cls, their macls links
 * in current.cauhinh_phong_cls, and values read from current.dmphong and current.pscls_lcd. Reads
 * run directly on the shared connection taken from ClsConnection.conn. Remove, ClearDanhSach, Add
 * and the string-based Update each begin a Serializable transaction on that connection, commit
 * after every statement succeeds, and roll back and rethrow on NpgsqlException. Add and Update
 * copy sophong from current.dmphong instead of taking it from the caller. The IEntity-based
 * IAdapter members throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class PhongCLSAdapter : IAdapter
    {
        /// <summary>
        /// Taken from ClsConnection.conn. Npgsql's BeginTransaction requires an open connection
        /// with no other transaction in progress, so the write methods depend on that state.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Replaced by each query method, so a table returned earlier is not touched by later
        /// calls.
        /// </summary>
        private DataTable dt;

        public PhongCLSAdapter()
        {
            this.conn = ClsConnection.conn;
        }

        public void Delete(IEntity entity)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Xóa theo phòng
        /// </summary>
        /// <param name="maphong"></param>
        public void Remove(string maphong)
        {

            // Both deletes use the same maphong inside one transaction, so the room's dmphong_cls
            // row and all of its cauhinh_phong_cls links are removed together or not at all. A
            // maphong that matches nothing deletes zero rows without error.
            string sql_del1 = " DELETE FROM current.dmphong_cls WHERE maphong = :maphong; ";
            string sql_del2 = " DELETE FROM current.cauhinh_phong_cls WHERE maphong = :maphong; ";

            NpgsqlTransaction _tran = this.conn.BeginTransaction(IsolationLevel.Serializable);

            // Disposing an uncommitted transaction rolls it back. This covers failures other than
            // NpgsqlException, which the catch below does not handle.
            using (_tran)
            {
                try
                {
                    NpgsqlHelper.ExecuteNonQuery(_tran, CommandType.Text, sql_del1, new NpgsqlParameter("maphong", maphong));
                    NpgsqlHelper.ExecuteNonQuery(_tran, CommandType.Text, sql_del2, new NpgsqlParameter("maphong", maphong));

                    _tran.Commit();
                }
                catch (NpgsqlException pex)
                {
                    _tran.Rollback();
                    throw pex;
                }
            }
        }

        /// <summary>
        /// Lấy số thứ tự
        /// </summary>
        /// <param name="maphong"></param>
        public int GetSttXetNghiem(string maphong)
        {
            int returnvalue = 0;
            string sql = " SELECT COALESCE(sttxetnghiem,0) AS sttxetnghiem "
                        + " FROM current.dmphong "
                        + " WHERE maphong = :maphong ";
            try
            {
                object[,] param = {
                                {"maphong", maphong}
                            };
                // A missing room makes ExecuteScalar return null, the ?. passes null on, and "0" +
                // null is "0", so the result is 0 instead of a parse error. A stored value of 12
                // becomes "012", which parses to 12.
                returnvalue = int.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                     CreateParameters.ParamArray(param))?.ToString());
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return returnvalue;
        }
        public string GetTenPhong(string maphong)
        {
            string _sreturn = "";
            try
            {
                string sql = " SELECT tenphong "
                            + " FROM current.dmphong "
                            + " WHERE maphong = :maphong ";

                // An unknown maphong gives a null scalar, which the ?? turns into an empty string.
                // A NULL tenphong comes back as DBNull, and its ToString is also empty.
                _sreturn = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql,
                    new NpgsqlParameter("maphong", maphong))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return _sreturn;
        }
        public void ClearDanhSach(string mabn,string makb,string maphong)
        {
            // Deletes only the pscls_lcd rows that match all three keys. The total is then
            // recomputed inside the same transaction, so the stored total and the remaining rows
            // commit or roll back together.
            string _sql = " DELETE FROM current.pscls_lcd WHERE mabn = :mabn AND makb = :makb AND maphong = :maphong ";

            NpgsqlTransaction _tran = this.conn.BeginTransaction(IsolationLevel.Serializable);

            using (_tran)
            {
                try
                {
                    object[,] param = {
                                        {"mabn",mabn},
                                        {"makb",makb},
                                        {"maphong",maphong}
                                    };
                    NpgsqlHelper.ExecuteNonQuery(_tran, CommandType.Text, _sql, 
                        CreateParameters.ParamArray(param));


                    // Sums over every remaining row of the room, not only rows for this mabn. For
                    // example, remaining minutes 15, NULL and 20 give 35.
                    _sql = " SELECT SUM(COALESCE(sophut_thuchien,0)) AS sophut_tong "
                            + " FROM current.pscls_lcd "
                            + " WHERE maphong = :maphong ";

                    // The SELECT runs in the same transaction, so it already reflects the delete
                    // above. When no rows remain, SUM returns NULL, which becomes "", then "0",
                    // then 0.
                    var _ssophut_tong = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(_tran, CommandType.Text,
                        _sql, new NpgsqlParameter("maphong", maphong))?.ToString());

                    // If the room has no dmphong_cls row, this changes no rows and no error is
                    // raised.
                    _sql = " UPDATE current.dmphong_cls SET sophut_tong = :sophut_tong "
                            + " WHERE maphong = :maphong ";

                    object[,] param2 = {
                                        {"maphong",maphong},
                                        {"sophut_tong",_ssophut_tong}
                                    };
                    NpgsqlHelper.ExecuteNonQuery(_tran, CommandType.Text, _sql,
                        CreateParameters.ParamArray(param2));

                    _tran.Commit();
                }
                catch (NpgsqlException pex)
                {
                    _tran.Rollback();
                    throw pex;
                }
            }
        }


        /// <summary>
        /// Takes a comma-separated macls list. For example, "'A1', B2,,'C3'" splits into three
        /// items with the empty one dropped, each item is trimmed of spaces and single quotes, and
        /// the result is parameters macls0=A1, macls1=B2, macls2=C3 with the clause IN
        /// (:macls0,:macls1,:macls2).
        /// </summary>
        public DataTable GetPhongXN(string arrMacls)
        {
            dt = new DataTable();

            string[] items = (arrMacls ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<NpgsqlParameter> pars = new List<NpgsqlParameter>();
            List<string> names = new List<string>();
            foreach (string item in items)
            {
                // Numbering by the current parameter count keeps every placeholder name unique.
                string name = "macls" + pars.Count;
                pars.Add(new NpgsqlParameter(name, item.Trim().Trim('\'').Trim()));
                names.Add(":" + name);
            }
            // A null or empty list gives IN (NULL). This matches no row, so an empty table is
            // returned instead of the invalid IN ().
            string inList = names.Count > 0 ? string.Join(",", names) : "NULL";

            // macls is cast to text because every parameter is a string. The cls.kho filter in
            // WHERE drops links with no dmcls row despite the LEFT JOIN, and DISTINCT lists a room
            // once even when several requested macls point to it.
            string sql = " SELECT 	DISTINCT ch.maphong "
                        + "   FROM current.cauhinh_phong_cls ch "
                        + "           LEFT JOIN current.dmcls cls ON ch.macls = cls.macls "
                        + "   WHERE cls.kho = 'XN' AND ch.macls::text IN (" + inList + ") ";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, pars.ToArray());
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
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
            dt = new DataTable();

            // Returns every dmphong_cls row. The LEFT JOINs keep rows whose room or unit is
            // missing, with null names. khoa and tuychon are numeric flags: 1 becomes true and any
            // other value, including NULL, becomes false. A NULL stt becomes 0.
            string sql = " SELECT 	phcls.maphong,ph.tenphong,phcls.ngay,COALESCE(phcls.stt,0) AS stt,"
                           + "          dv.tendv, CASE WHEN COALESCE(phcls.khoa,0) = 1 THEN true ELSE false END AS khoa,phcls.sophong,"
                           + "          CASE WHEN COALESCE(phcls.tuychon,0) = 1 THEN true ELSE false END AS tuychon "
                           + " FROM    "
                           + "     current.dmphong_cls phcls "
                           + "          LEFT JOIN current.dmphong ph ON phcls.maphong = ph.maphong "
                           + "          LEFT JOIN current.dmdonvi dv ON ph.madv = dv.madv "
                           + " ORDER BY dv.madv,phcls.maphong ";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }
        public DataTable GetPhongCauHinh()
        {
            dt = new DataTable();

            // co_cls counts each room's links in cauhinh_phong_cls. A room with no links gets NULL
            // from the LEFT JOIN, COALESCE turns it into 0, and the result is false. A room with 3
            // links gives true.
            string sql = " SELECT 	phcls.maphong,ph.tenphong,dv.tendv, "
                          + "          CASE WHEN COALESCE(ch.co_cls,0) > 0 THEN true ELSE false END AS co_cls "
                          + " FROM    "
                          + "     current.dmphong_cls phcls "
                          + "          LEFT JOIN current.dmphong ph ON phcls.maphong = ph.maphong "
                          + "          LEFT JOIN current.dmdonvi dv ON ph.madv = dv.madv "
                          + "          LEFT JOIN "
                          + "          ( "
                          + "              SELECT maphong,COUNT(macls) AS co_cls "
                          + "              FROM current.cauhinh_phong_cls "
                          + "              GROUP BY maphong "
                          + "          ) ch ON phcls.maphong = ch.maphong "
                          + " ORDER BY dv.madv,phcls.maphong ";

            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }
        public DataTable GetDmPhong()
        {
            dt = new DataTable();

            // Lists rooms from dmphong, not from dmphong_cls, and keeps only rooms whose unit has
            // khoaduoc = 5. A room with no matching unit gets 0 from COALESCE and is excluded.
            string sql = " SELECT 	ph.maphong,ph.tenphong,dv.tendv "
                          + " FROM    "
                          + "     current.dmphong ph "
                          + "          LEFT JOIN current.dmdonvi dv ON ph.madv = dv.madv "
                          + " WHERE    COALESCE(dv.khoaduoc, 0) = 5 "
                          + " ORDER BY dv.madv,ph.maphong ";
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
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
        /// Stores the booleans as 1 or 0, the same encoding that GetData converts back to true and
        /// false.
        /// </summary>
        public void Add(string maphong,bool khoa,bool tuychon)
        {

            string _sql = " INSERT INTO current.dmphong_cls(maphong,khoa,sophong,tuychon) VALUES (:maphong,:khoa,:sophong,:tuychon); ";

            NpgsqlTransaction _tran = this.conn.BeginTransaction(IsolationLevel.Serializable);

            using (_tran)
            {
                try
                {
                    // sophong is read from the room's dmphong row inside the same transaction. An
                    // unknown maphong stores an empty string.
                    string sql = "SELECT sophong FROM current.dmphong WHERE maphong = :maphong";

                    string sophong = NpgsqlHelper.ExecuteScalar(_tran, CommandType.Text, sql,
                        new NpgsqlParameter("maphong", maphong))?.ToString() ?? "";

                    decimal dKhoa = 0;
                    if (khoa) dKhoa = 1;

                    decimal dTuyChon = 0;
                    if (tuychon) dTuyChon = 1;

                    object[,] param = {
                                        {"maphong",maphong},
                                        {"khoa",dKhoa},
                                        {"sophong",sophong},
                                        {"tuychon",dTuyChon}
                                    };
                    NpgsqlHelper.ExecuteNonQuery(_tran, CommandType.Text, _sql,
                        CreateParameters.ParamArray(param));

                    _tran.Commit();
                }
                catch (NpgsqlException pex)
                {
                    _tran.Rollback();
                    throw pex;
                }
            }
        }
        public void Update(IEntity entity)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Works like Add but rewrites an existing row, refreshing sophong from dmphong on every
        /// call. A maphong with no dmphong_cls row updates zero rows without error.
        /// </summary>
        public void Update(string maphong, bool khoa,bool tuychon)
        {

            string _sql = " UPDATE current.dmphong_cls SET khoa = :khoa, sophong = :sophong, tuychon = :tuychon WHERE maphong = :maphong ";

            NpgsqlTransaction _tran = this.conn.BeginTransaction(IsolationLevel.Serializable);

            using (_tran)
            {
                try
                {
                    // Read within the transaction so the copied sophong and the update commit
                    // together.
                    string sql = "SELECT sophong FROM current.dmphong WHERE maphong = :maphong";

                    string sophong = NpgsqlHelper.ExecuteScalar(_tran, CommandType.Text, sql,
                        new NpgsqlParameter("maphong", maphong))?.ToString() ?? "";

                    decimal dKhoa = 0;
                    if (khoa) dKhoa = 1;

                    decimal dTuyChon = 0;
                    if (tuychon) dTuyChon = 1;

                    object[,] param = {
                                        {"maphong",maphong},
                                        {"khoa",dKhoa},
                                        {"sophong",sophong},
                                        {"tuychon",dTuyChon}
                                    };
                    NpgsqlHelper.ExecuteNonQuery(_tran, CommandType.Text, _sql,
                        CreateParameters.ParamArray(param));

                    _tran.Commit();
                }
                catch (NpgsqlException pex)
                {
                    _tran.Rollback();
                    throw pex;
                }
            }
        }
    }
}
