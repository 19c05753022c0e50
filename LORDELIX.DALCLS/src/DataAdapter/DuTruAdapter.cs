/*
 * Stores and reads records in the tables named by ClsTableName.DuTru (header) and
 * ClsTableName.DuTruCT (detail lines), together with a few lookups. Each write method opens a
 * Serializable transaction on the connection captured from ClsConnection.conn, keeps it in the
 * trans field, commits after every statement succeeds, and on NpgsqlException rolls back and
 * rethrows. Removing a record never deletes rows: the header and detail rows get xoa = 1 and a
 * ngayxoa timestamp, and the listing and date-check queries keep only rows with xoa = 0.
 * GetMaxSoHD builds the next sohd text, CheckSoHD and CheckNgayLap test for existing records, and
 * UpdateDaIn and GetDaIn set and read the duyet flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LORDELIX.DALCLS.Entity;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class DuTruAdapter : IAdapter
    {
        private NpgsqlConnection conn;
        private NpgsqlTransaction trans;
        private DataTable dt;

        /// <summary>
        /// Replaced by the entity passed to Update(IEntity); no other method reads it.
        /// </summary>
        private DuTru dutru = new DuTru();

        public DuTruAdapter()
        {
            conn = ClsConnection.conn;
        }

        #region IAdapter Members

        public void Insert(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Writes one header row, then one detail row for each row of dtDuTruCT, all in one
        /// transaction. Every detail row copies the header's madv, sohd, ngaylap, loaidt, khocp,
        /// period and account/machine values; ghichu goes only into the header.
        /// </summary>
        public void Insert(DataTable dtDuTruCT, string madv, string sohd, DateTime ngaylap, string loaidt, string khocp,
                           string thangkt, string namkt, string taikhoan, string tenmay, string ghichu)
        {
            string sql = " INSERT INTO " + ClsTableName.DuTru +
                             " (madv,sohd,ngaylap,loaidt,khocp,thangkt,namkt,taikhoan,tenmay,ghichu) " +
                         " VALUES (:madv,:sohd,:ngaylap,:loaidt,:khocp,:thangkt,:namkt,:taikhoan,:tenmay,:ghichu) ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] param = { { "madv", madv }, { "sohd", sohd }, { "ngaylap", ngaylap },
                                      { "loaidt", loaidt }, { "khocp", khocp },
                                      { "thangkt", thangkt }, { "namkt", namkt },
                                      { "taikhoan", taikhoan }, { "tenmay", tenmay },
                                      { "ghichu", ghichu } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));

                string psql = " INSERT INTO " + ClsTableName.DuTruCT +
                                   " (madv,sohd,ngaylap,loaidt,khocp,mahh,soluong,thangkt,namkt,taikhoan,tenmay) " +
                               " VALUES (:madv,:sohd,:ngaylap,:loaidt,:khocp,:mahh,:soluong,:thangkt,:namkt,:taikhoan,:tenmay) ";

                foreach (DataRow item in dtDuTruCT.Rows)
                {
                    // A DBNull mahh becomes "", and an empty or DBNull soluong becomes "0" and
                    // parses to 0; a value such as "5" becomes "05", which is 5.
                    string mahh = item["mahh"] + "";
                    Decimal soluong = Decimal.Parse("0" + item["soluong"] + "");

                    object[,] param2 = { { "madv", madv }, { "sohd", sohd }, { "ngaylap", ngaylap },
                                      { "loaidt", loaidt }, { "khocp", khocp }, { "mahh", mahh },
                                      { "soluong", soluong }, { "thangkt", thangkt }, { "namkt", namkt },
                                      { "taikhoan", taikhoan }, { "tenmay", tenmay } };

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, psql, CreateParameters.ParamArray(param2));
                }

                // Reached only after the header and all detail inserts succeed. Only
                // NpgsqlException triggers the explicit Rollback; any other exception, such as a
                // soluong parse failure, goes straight to the finally block's Dispose.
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

        public void Update(IEntity entity)
        {
            // Marks the header and detail rows of one record as deleted, matched on sohd together
            // with thangkt and namkt, so rows with the same sohd in another period are left
            // untouched.
            string sql = " UPDATE " + ClsTableName.DuTru + " SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                         " WHERE sohd = :sohd AND thangkt = :thangkt AND namkt = :namkt ";

            string sql2 = " UPDATE " + ClsTableName.DuTruCT + " SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                         " WHERE sohd = :sohd AND thangkt = :thangkt AND namkt = :namkt ";

            // The cast throws InvalidCastException if the entity is not a DuTru; this happens
            // before any transaction is opened.
            dutru = (DuTru)entity;

            try
            {
                object[,] param = { { "sohd", dutru.Sohd }, { "thangkt", dutru.Thangkt }, { "namkt", dutru.Namkt } };

                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Both updates share one transaction, so header and detail rows are either all
                // flagged or none are.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param));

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

        public void Update(string sohd, string thangkt, string namkt)
        {
            // Same soft delete as Update(IEntity), but the key values are passed in directly
            // instead of being read from an entity.
            string sql = " UPDATE " + ClsTableName.DuTru + " SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                         " WHERE sohd = :sohd AND thangkt = :thangkt AND namkt = :namkt ";

            string sql2 = " UPDATE " + ClsTableName.DuTruCT + " SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                         " WHERE sohd = :sohd AND thangkt = :thangkt AND namkt = :namkt ";

            try
            {
                object[,] param = { { "sohd", sohd }, { "thangkt", thangkt }, { "namkt", namkt } };

                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql2, CreateParameters.ParamArray(param));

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

        public void UpdateDaIn(string sohd)
        {
            // Sets duyet = 1 on every header row with this sohd; GetDaIn reads the same column
            // back.
            string sql = " UPDATE " + ClsTableName.DuTru +
                         " SET duyet = 1 " +
                         " WHERE sohd = :sohd ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, new NpgsqlParameter("sohd", sohd));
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

        public bool CheckNgayLap(string madv, DateTime ngaylv, string loaidt)
        {
            // Compares dates only. The loaidt argument must appear somewhere inside sohd, while
            // the loaidt column must equal the literal 'dtkp'. Deleted records (xoa other than 0)
            // are ignored.
            string sql = " SELECT EXISTS " +
                        "  ( " +
                        "    SELECT * " +
                        "    FROM " + ClsTableName.DuTru +
                        "   WHERE  ngaylap::date = :ngaylv::date AND " +
                        "           madv = :madv AND " +
                        "           sohd like '%' || :loaidt || '%' AND " +
                         "          loaidt = 'dtkp' AND " +
                        "           xoa = 0 " +
                        "  )";
            bool exists = false;

            try
            {
                // A null loaidt becomes "" here, and the pattern '%' || '' || '%' then matches any
                // sohd.
                object[,] param = { { "madv", madv }, { "ngaylv", ngaylv }, { "loaidt", loaidt + "" } };
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return exists;
        }

        public bool CheckSoHD(string sohd)
        {
            // Unlike CheckNgayLap, soft-deleted records are counted too, so a sohd used by a
            // deleted record still reports as taken.
            string sql = " SELECT EXISTS " +
                        "  ( " +
                        "    SELECT * " +
                        "    FROM " + ClsTableName.DuTru +
                        "   WHERE  sohd = :sohd " +
                        "  )";
            bool exists = false;

            try
            {
                object[,] param = { { "sohd", sohd } };
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return exists;
        }

        public DataTable GetTongHopXuat(string makho, DateTime tungay, DateTime denngay, 
                                        string thangkt, string namkt)
        {
            // Adds up hdxn.soluong for each product over the date range and period, filtered to
            // loaixn 'X' and loaicls 'XQ'. Because the WHERE clause tests kho.makho, products with
            // no matching kho row drop out even though the joins are LEFT JOINs.
            string sql = " SELECT \t" +
                        "hdxn.mahh,thuoc.tenhh,thuoc.dvt,SUM(hdxn.soluong) AS soluong " +
                        " FROM \t" + ClsTableName.PsHDXNCLS + " hdxn " +
                        "          LEFT JOIN " + ClsTableName.DmThuoc + " thuoc " +
                        "              LEFT JOIN " + ClsTableName.DmKho + " kho " +
                        "              ON thuoc.mahh = kho.mahh " +
                        "          ON hdxn.mahh = thuoc.mahh " +
                        " WHERE \thdxn.thangkt = :thangkt AND " +
                        "           hdxn.namkt = :namkt AND " +
                        "           hdxn.loaixn = 'X' AND " +
                        "           hdxn.loaicls = 'XQ' AND " +
                        "           (hdxn.ngaylap::date BETWEEN :tungay::date AND :denngay::date) AND " +
                        "           kho.makho = :makho " +
                        " GROUP BY hdxn.mahh,thuoc.tenhh,thuoc.dvt";

            dt = new DataTable();

            try
            {
                object[,] param = { { "tungay", tungay }, { "denngay", denngay }, 
                                     { "thangkt", thangkt }, { "namkt", namkt }, { "makho", makho }
                                  };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        public decimal GetDaIn(string sohd)
        {
            string sql = " SELECT duyet " +
                         " FROM " + ClsTableName.DuTru +
                         " WHERE  sohd = :sohd ";
            decimal result = 0;

            try
            {
                // Prefixing "0" turns a missing or NULL duyet into 0; after UpdateDaIn the stored
                // 1 reads as "01", which is 1.
                result = Decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("sohd", sohd)));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        #endregion


        /// <summary>
        /// Replaces a record's lines. Only ngaylap and ghichu change on the header; then every
        /// existing detail row for this sohd is flagged deleted and the rows of dtDuTruCT are
        /// inserted again, all inside one transaction.
        /// </summary>
        public void Update(DataTable dtDuTruCT, string madv, string sohd, DateTime ngaylap, string loaidt, string khocp,
                                                string thangkt, string namkt, string taikhoan, string tenmay, string ghichu)
        {
            string sql = " UPDATE " + ClsTableName.DuTru +
                         " SET ngaylap = :ngaylap, ghichu = :ghichu " +
                         " WHERE sohd = :sohd ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                object[,] param = { { "ngaylap", ngaylap }, { "ghichu", ghichu }, { "sohd", sohd } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));

                // Matches on sohd alone, so detail rows with this sohd are flagged deleted in
                // every period, not just the thangkt/namkt passed in.
                string psql = " UPDATE " + ClsTableName.DuTruCT +
                              " SET xoa = 1, ngayxoa = LOCALTIMESTAMP " +
                              " WHERE sohd = :sohd ";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, psql, new NpgsqlParameter("sohd", sohd));

                string psql2 = " INSERT INTO " + ClsTableName.DuTruCT +
                                   " (madv,sohd,ngaylap,loaidt,khocp,mahh,soluong,thangkt,namkt,taikhoan,tenmay) " +
                               " VALUES (:madv,:sohd,:ngaylap,:loaidt,:khocp,:mahh,:soluong,:thangkt,:namkt,:taikhoan,:tenmay) ";

                foreach (DataRow item in dtDuTruCT.Rows)
                {
                    string mahh = item["mahh"] + "";
                    // Same conversion as in Insert: an empty soluong becomes 0 through the "0"
                    // prefix.
                    Decimal soluong = Decimal.Parse("0" + item["soluong"] + "");

                    object[,] param2 = { { "madv", madv }, { "sohd", sohd }, { "ngaylap", ngaylap },
                                          { "loaidt", loaidt }, { "khocp", khocp }, { "mahh", mahh },
                                          { "soluong", soluong }, { "thangkt", thangkt }, { "namkt", namkt },
                                          { "taikhoan", taikhoan }, { "tenmay", tenmay } };

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, psql2, CreateParameters.ParamArray(param2));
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

        public string GetMaxSoHD(string tenmay, string thangkt, string loaidt)
        {
            // Assumes sohd has the form tenmay.loaidt + 5 digits + /thangkt. For "PC1.XN00007/03",
            // '.' is at position 4, so substr(sohd, 7, 5) gives "00007", and the prefix before '.'
            // is compared with tenmay. Matching requires loaidt to be two characters, because the
            // query compares a two-character substring after the '.'.
            string sql = " SELECT " +
                         "\tmax(substr(sohd,position('.' in sohd) + 3,5)) " +
                         " FROM " +
                         "\t" + ClsTableName.DuTru +
                         " WHERE " +
                         "\t(CASE WHEN position('.' in sohd) > 1 THEN substr(sohd,1,position('.' in sohd) - 1) END) = :tenmay AND " +
                         "           substr(sohd,position('/' in sohd) + 1,char_length(sohd)-position('.' in sohd)) = :thangkt AND " +
                         "           substr(sohd,position('.' in sohd) + 1,2) = :loaidt";

            // This value is overwritten by the query result; when no row matches, max() yields
            // NULL, which becomes "", then "0", and the counter starts at 1.
            string result = "00001";

            try
            {
                object[,] param = { { "tenmay", tenmay }, { "thangkt", thangkt }, { "loaidt", loaidt + "" } };

                result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(param)) + "";

                // For "00007": "000007" parses to 7, is incremented to 8, then padded back to
                // "00008". Because every counter has five digits, the text max() in SQL agrees
                // with the numeric order.
                decimal soluong = Decimal.Parse("0" + result);
                soluong = soluong + 1;
                result = soluong + "";

                // With tenmay "PC1", loaidt "XN" and thangkt "03", the result is "PC1.XN00008/03";
                // a first record would be "PC1.XN00001/03".
                result = tenmay + "." + loaidt + result.PadLeft(5, '0') + "/" + thangkt;
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }


        public decimal GetTrangThai(string sohd)
        {
            // A missing record or a NULL trangthai returns 0 because of the "0" prefix.
            string sql = " SELECT trangthai FROM " + ClsTableName.DuTru +
                         " WHERE sohd = :sohd ";
            decimal result = 0;

            try
            {
                result = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("sohd", sohd)));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        public string GetTenDV(string madv)
        {
            string result = "";
            // Duplicates DonViAdapter.GetTenDV: an unknown madv gives "".
            string sql = " SELECT tendv FROM " + ClsTableName.DmDonVi +
                         " WHERE madv = :madv ";
            try
            {
                result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("madv", madv)) + "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }
        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetDataBy(object filter, string loaidt, string thangkt, string namkt)
        {
            // Lists the non-deleted records of one unit for a period, with the description of
            // their khocp. Because of the COALESCE, a NULL khocp can join only a row whose khocp
            // is ''.
            string sql = " SELECT   dutru.*,kho.diengiai " +
                         " FROM     " + ClsTableName.DuTru + " dutru " +
                         "           LEFT JOIN " + ClsTableName.DmKhoCP + " kho ON COALESCE(dutru.khocp,'') = kho.khocp " +
                         " WHERE    dutru.madv = :madv AND dutru.xoa = 0 AND " +
                         "           dutru.sohd like '%' || :loaidt || '%' AND " +
                         "           dutru.thangkt = :thangkt AND " +
                         "           dutru.namkt = :namkt " +
                         " ORDER BY dutru.ngaylap,dutru.sohd ";
            dt = new DataTable();

            try
            {
                // The filter object is bound as the madv value; a null loaidt becomes "", which
                // matches every sohd.
                object[,] param = { { "madv", filter }, { "loaidt", loaidt + "" }, { "thangkt", thangkt }, { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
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


        public DataTable GetDataBy(object filter)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
