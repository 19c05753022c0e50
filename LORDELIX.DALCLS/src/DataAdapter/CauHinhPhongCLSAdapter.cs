/*
 * Manages the cauhinh_phong_cls table, which pairs a room code (maphong) with a test code (macls)
 * and a sophut value, and queries dmcls for test lists. Reads run directly on the connection held
 * in ClsConnection.conn and return DataTables or a scalar; each write opens its own serializable
 * transaction, commits it, and on an NpgsqlException rolls back and rethrows. Insert and Update
 * both treat sophut as a per-test value, so after either one every room's row for that macls
 * carries the same sophut. The entity-based members, FindByPrimaryKey and GetDataBy throw
 * NotSupportedException.
 */
namespace LORDELIX.DALCLS.DataAdapter
{
    using LibraryApp;
    using Npgsql;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public class CauHinhPhongCLSAdapter : IAdapter
    {
        private NpgsqlConnection conn;
        /// <summary>
        /// Reassigned by every method that returns a DataTable; it holds only the latest result,
        /// and nothing reads it between calls.
        /// </summary>
        private DataTable dt;

        public CauHinhPhongCLSAdapter()
        {
            this.conn = ClsConnection.conn;
        }

        public void Delete(IEntity entity)
        {
            throw new NotSupportedException();
        }

        public IEntity FindByPrimaryKey(object pk)
        {
            throw new NotSupportedException();
        }

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new NotSupportedException();
        }

        public DataTable GetData()
        {
            dt = new DataTable();
            // The LEFT JOIN keeps mappings whose macls has no dmcls row; their tencls is NULL, and
            // under PostgreSQL's default ascending order they sort after the matched rows.
            const string sql = @" SELECT	ch.maphong,
                                                 ch.macls,
                                                 cls.tencls,
                                                 COALESCE(ch.sophut,0) AS sophut
                                  FROM     current.cauhinh_phong_cls ch
                                           LEFT JOIN current.dmcls cls ON ch.macls = cls.macls
                                  ORDER BY cls.stt,cls.sttxn ";
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            return dt;
        }

        public DataTable GetDataBy(object filter)
        {
            throw new NotSupportedException();
        }

        public IEntity GetParentEntity(IEntity child)
        {
            throw new NotSupportedException();
        }

        public void Insert(IEntity entity)
        {
            throw new NotSupportedException();
        }

        public void Insert(string maphong, string macls, decimal sophut)
        {
            const string sql = @" INSERT INTO current.cauhinh_phong_cls(maphong,macls,sophut)
                                  VALUES(:maphong,:macls,:sophut);  ";
            // The transaction is begun before the try, so a failure to begin it propagates without
            // any rollback attempt.
            NpgsqlTransaction trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                object[,] prs = new object[,] { { "maphong", maphong }, { "macls", macls }, { "sophut", sophut } };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(prs));

                // Copies the new sophut onto every other room's row for the same macls, e.g.
                // inserting (P2, X1, 15) while (P1, X1) holds 10 leaves both at 15. The same
                // parameter array is reused, with maphong now excluding the inserted row.
                const string sqlUpdate = @" UPDATE current.cauhinh_phong_cls SET sophut = :sophut
                                            WHERE macls = :macls AND maphong != :maphong  ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sqlUpdate, CreateParameters.ParamArray(prs));
                trans.Commit();
            }
            catch (NpgsqlException exp)
            {
                trans.Rollback();
                throw exp;
            }
            finally
            {
                trans.Dispose();
            }
        }

        public void Update(IEntity entity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removes only this one room and test pair; other rooms' rows for the macls keep their
        /// sophut.
        /// </summary>
        public void Delete(string maphong, string macls)
        {
            const string sql = @" DELETE FROM current.cauhinh_phong_cls
                                  WHERE maphong = :maphong AND macls = :macls;  ";
            NpgsqlTransaction trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                object[,] prs = new object[,] { { "maphong", maphong }, { "macls", macls } };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(prs));
                trans.Commit();
            }
            catch (NpgsqlException exp)
            {
                trans.Rollback();
                throw exp;
            }
            finally
            {
                trans.Dispose();
            }
        }

        public string CheckExist(string maphong, string macls)
        {
            string result = "";
            try
            {
                // Builds a label such as "[P01] Name"; if the room has no dmphong row, tenphong is
                // NULL and the || chain yields NULL, so the method returns an empty string, the
                // same as when no mapping exists.
                string sql = @" SELECT '[' || ch.maphong || '] ' || ph.tenphong 
                                      FROM current.cauhinh_phong_cls ch
                                      LEFT JOIN current.dmphong ph ON ch.maphong = ph.maphong
                                      WHERE ch.macls = :macls AND ch.maphong = :maphong ";
                object[,] prs = new object[,] { { "maphong", maphong }, { "macls", macls } };
                result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(prs))?.ToString() ?? "";
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            return result;
        }

        public void Update(string maphong, string macls, decimal sophut)
        {
            // Matches on macls alone, so the new sophut is written to that test's row in every
            // room, keeping the value shared across rooms as Insert does.
            string sql = @" UPDATE current.cauhinh_phong_cls SET sophut = :sophut
                              WHERE macls = :macls;  ";
            NpgsqlTransaction trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                object[,] prs = new object[,] { { "macls", macls }, { "sophut", sophut } };
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(prs));
                trans.Commit();
            }
            catch (NpgsqlException exp)
            {
                trans.Rollback();
                throw exp;
            }
            finally
            {
                trans.Dispose();
            }
        }


        public DataTable GetExcelMauPhongCLS()
        {
            dt = new DataTable();
            // Lists tests in kho HA, CN or XN with sudung 1 and an empty macha, each with the
            // largest sophut any room holds for it (0 when none) and an empty maphong column.
            const string sql = @" SELECT	cls.macls,
                                         cls.tencls,
                                         cls.kho,
                                         COALESCE(ch.sophut,0) AS sophut,
                                         '' AS maphong
                                  FROM current.dmcls cls
                                       LEFT JOIN 
                                       (
                                           SELECT macls, max(sophut)AS sophut
                                           FROM current.cauhinh_phong_cls
                                           GROUP BY macls
                                       ) ch ON cls.macls = ch.macls
                                  WHERE cls.kho IN ('HA', 'CN', 'XN') AND 
                                        COALESCE(cls.sudung, 0) = 1 AND 
                                        COALESCE(cls.macha, '') = ''
                                  ORDER BY cls.kho,cls.maloai,cls.stt ";
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            return dt;
        }

        public DataTable GetDmCLS()
        {
            dt = new DataTable();
            // Uses the same kho, sudung and macha filters as GetExcelMauPhongCLS, adds tt37 = 1,
            // and returns only code and name.
            const string sql = @" SELECT  macls,tencls
                          FROM    current.dmcls
                          WHERE   COALESCE(tt37, 0) = 1 AND 
                                  COALESCE(sudung, 0) = 1 AND 
                                  COALESCE(kho, '') IN('HA', 'CN', 'XN') AND 
                                  COALESCE(macha, '') = ''
                          ORDER BY kho,maloai,stt ";
            try
            {
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            return dt;
        }

        public DataTable GetCLSTheoPhongThucHien(string maphong)
        {
            dt = new DataTable();
            // Returns the tests configured for the room in cauhinhcls that have no
            // cauhinh_phong_cls row for that room yet, each preset with chon true and sophut 0;
            // DISTINCT drops duplicate rows.
            const string sql = @" SELECT DISTINCT cls.kho,cls.maloai,cls.stt,
                                                      ch.maphong,ch.macls,cls.tencls,loai.tenloai,
                                                      true AS chon,0 AS sophut
                          FROM    current.cauhinhcls ch
                                  LEFT JOIN current.dmcls cls ON ch.macls = cls.macls
                                  LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai
                          WHERE ch.maphong = :maphong AND 
                                ch.macls NOT IN
                                (
                                    SELECT macls
                                    FROM current.cauhinh_phong_cls
                                    WHERE maphong = :maphong 
                                 )
                          ORDER BY cls.kho,cls.maloai,cls.stt ";
            try
            {
                object[,] prs = new object[,] { {"maphong", maphong} };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(prs));
            }
            catch (NpgsqlException exp)
            {
                throw exp;
            }
            return dt;
        }
    }
}
