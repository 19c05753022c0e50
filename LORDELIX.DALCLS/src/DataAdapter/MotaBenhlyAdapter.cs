/*
 * Reads and writes the dmmotabenhly catalogue over the shared connection taken from ClsConnection
 * when the object is built. Each write method opens a Serializable transaction, keeps it in the
 * trans field, runs its statements, and commits. On an NpgsqlException it rolls back and rethrows,
 * and it always disposes the transaction in finally. UpdateXoa, Delete and Update also write an
 * audit entry through NhatKyAdapter with the same transaction, so the change and its log row
 * commit or fail together. Readers run directly on conn and, except Exists, return only rows whose
 * xoa is null or 0. GetMaxBy and GetMaxSTT derive the next code and next stt for new rows, and
 * Order swaps stt between two siblings.
 */
using System;
using System.Data;
using LORDELIX.DALCLS.Entity;
using LibraryApp;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Adapter for the pathology description catalogue (dmmotabenhly). xoa marks soft-deleted rows,
    /// and stt orders rows within each mabl.
    /// </summary>
    public class MotaBenhlyAdapter
    {
        /// <summary>
        /// Every write method overwrites this single field at its start, so one instance must not
        /// run two writes at once, or the second would replace the first one's transaction.
        /// </summary>
        private Npgsql.NpgsqlTransaction trans;
        /// <summary>
        /// Shared connection reference. This class never opens or closes it, and BeginTransaction
        /// needs it to be open already.
        /// </summary>
        private NpgsqlConnection conn;
        /// <summary>
        /// Each reader reassigns this field, and the table returned to the caller is the same
        /// object held here until the next read.
        /// </summary>
        private DataTable dt;
        /// <summary>
        /// Audit writer. Callers pass their own trans to it, so the log row belongs to the same
        /// unit of work as the change.
        /// </summary>
        private NhatKyAdapter objNhatKyAdapter = new NhatKyAdapter();

        public MotaBenhlyAdapter()
        {
            // Copies the reference once. If ClsConnection.conn is later replaced, this instance
            // keeps using the connection it saw here.
            conn = ClsConnection.conn;
        }

        /// <summary>
        /// Writes all ten editable columns. xoa is not in the column list, so the new row gets the
        /// table default for xoa.
        /// </summary>
        public void Insert(string mamt, string tenmt, string diengiai1, string madg1, string diengiai2,
                           string madg2, decimal stt, string mabl, decimal gioitinh, decimal cap)
        {
            try
            {
                // Serializable isolation makes concurrent transactions that touch the same rows
                // fail rather than interleave. The caller then receives that NpgsqlException.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Each pair is a parameter name and its value. The names must match the :name
                // placeholders in strInsert exactly.
                object[,] objParams = new object[,] { { "mamt", mamt }, { "tenmt", tenmt }, { "diengiai1", diengiai1 }
                                      , { "madg1", madg1 }, { "diengiai2", diengiai2 }, { "madg2", madg2 }, { "stt", stt }
                                      , { "mabl", mabl }, { "gioitinh", gioitinh }, { "cap", cap } };

                string strInsert = " INSERT INTO current.dmmotabenhly " +
                                   " (mamt, tenmt, diengiai1, madg1, diengiai2, madg2, stt, mabl, gioitinh, cap) " +
                                   " VALUES " +
                                   " (:mamt, :tenmt, :diengiai1, :madg1, :diengiai2, :madg2, :stt, :mabl, :gioitinh, :cap)";
                // This statement runs on conn rather than trans, so it is outside the transaction
                // that gets committed or rolled back.
                NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strInsert, CreateParameters.ParamArray(objParams));
                trans.Commit();
            }
            catch (Npgsql.NpgsqlException ex)
            {
                // Only NpgsqlException is caught here. Other exception types skip the explicit
                // rollback, but the finally block still disposes the transaction.
                trans.Rollback();
                // Rethrows after the rollback, so the caller sees the database error.
                throw ex;
            }
            finally { trans.Dispose(); }
        }

        /// <summary>
        /// Inserts only when mamt is not already present. When it is present, the call does nothing
        /// and reports nothing.
        /// </summary>
        public void Insert(string mamt, string tenmt, string diengiai1)
        {
            try
            {
                // The transaction wraps the existence check, which runs on trans, so the check and
                // the commit form one unit.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // Matches mamt exactly, with case sensitivity, unlike Delete, GetTenMT and
                // GetDataBy, which compare in lower case.
                string strSelect = " SELECT EXISTS " +
                                   "  ( " +
                                   "       SELECT * " +
                                   "       FROM current.dmmotabenhly " +
                                   "       WHERE mamt = :mamt " +
                                   "  ) ";
                // The existence check counts soft-deleted rows too, so a deleted code cannot be
                // inserted again here.
                bool isExist = bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, strSelect, new NpgsqlParameter("mamt", mamt))?.ToString() ?? "");

                string strInsert = " INSERT INTO current.dmmotabenhly " +
                                   " (mamt, tenmt, diengiai1) " +
                                   " VALUES " +
                                   " (:mamt, :tenmt, :diengiai1)";

                // Only three columns are supplied. stt, mabl, gioitinh, cap and the other columns
                // take their table defaults.
                object[,] objParams = new object[,] { { "mamt", mamt }, { "tenmt", tenmt }, { "diengiai1", diengiai1 }};
                
                // When the code already exists, nothing is written and the transaction still
                // commits with no change.
                if(!isExist)
                    NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, strInsert, CreateParameters.ParamArray(objParams));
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
        /// Soft delete: sets xoa on the row and leaves it in place. The readers treat only a null
        /// or 0 xoa as live.
        /// </summary>
        public void UpdateXoa(string mabl, string mamt, decimal xoa, string taikhoan, string tenmay)
        {
            try
            {
                // Same transaction pattern as Insert. Here both the update and the audit row run
                // on trans.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The filter is mamt alone, so mabl is used only in the audit text.
                string strUpdate = " UPDATE current.dmmotabenhly" +
                                   " SET xoa=:xoa " +
                                   " WHERE mamt = :mamt ";
                // xoa comes from the caller. For example, 1 hides the row from the readers, and 0
                // makes it visible again, because they test COALESCE(xoa,0) = 0.
                object[,] objParams = new object[,] { { "mamt", mamt }, { "xoa", xoa }};
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strUpdate, CreateParameters.ParamArray(objParams));

                //Lưu NHẬT KÝ
                {
                    // Example: mabl "BL1" and mamt "MT01" give "Mã BL: BL1; Mã mô tả: MT01".
                    string noidung = "Mã BL: " + mabl + "; Mã mô tả: " + mamt;
                    // Category "6" and the fixed action text identify the entry. Passing trans
                    // means a failure here also undoes the xoa update.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Xóa Mô tả bệnh lý", "", "", "", "", "6", noidung, trans);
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
        /// Hard delete. Its case-insensitive match removes every row whose mamt differs only in
        /// letter case.
        /// </summary>
        public void Delete(string mabl, string mamt, string taikhoan, string tenmay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // LOWER on both sides means "mt01" removes rows stored as "MT01", "Mt01" and so
                // on.
                string strDelete = "DELETE FROM current.dmmotabenhly WHERE LOWER(mamt) = LOWER(:mamt)";
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strDelete, new NpgsqlParameter("mamt", mamt));

                //Lưu NHẬT KÝ
                {
                    string noidung = "Mã BL: " + mabl + "; Mã mô tả: " + mamt;
                    // Uses the same action text as UpdateXoa, so the log entry by itself does not
                    // distinguish a hard delete from a soft one.
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Xóa Mô tả bệnh lý", "", "", "", "", "6", noidung, trans);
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
        /// Rewrites every editable column except mabl and xoa for the row matching mamt exactly.
        /// mabl is taken only for the audit text.
        /// </summary>
        public void Update(string mamt, string tenmt, string diengiai1, string madg1, string diengiai2,
                           string madg2, decimal stt, string mabl, decimal gioitinh, decimal cap,string taikhoan, string tenmay)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // mabl is not in the SET list, so a description never moves to another parent
                // here.
                string strUpdate = " UPDATE current.dmmotabenhly " + 
                                   " SET tenmt = :tenmt, diengiai1 = :diengiai1, " + 
                                   "      madg1 = :madg1, diengiai2 = :diengiai2, " + 
                                   "      madg2 = :madg2, stt = :stt, gioitinh = :gioitinh, " + 
                                   "      cap = :cap " +
                                   " WHERE mamt = :mamt ";
                // mabl is left out here because strUpdate has no :mabl placeholder.
                object[,] objParams = new object[,] { { "mamt", mamt }, { "tenmt", tenmt }, { "diengiai1", diengiai1 }
                                     , { "madg1", madg1 }, { "diengiai2", diengiai2 }, { "madg2", madg2 }, { "stt", stt }
                                     , { "gioitinh", gioitinh }, { "cap", cap } };
                // Runs inside trans, so if the audit insert below fails, this update rolls back
                // too.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strUpdate, CreateParameters.ParamArray(objParams));

                //Lưu NHẬT KÝ
                {
                    string noidung = "Mã BL: " + mabl + "; Mã mô tả: " + mamt;
                    objNhatKyAdapter.Insert(taikhoan, tenmay, "", "Cập nhật Mô tả bệnh lý", "", "", "", "", "6", noidung, trans);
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

        public DataTable GetData()
        {
            // A fresh table is assigned first, so the field never keeps rows from an earlier call,
            // even if the query throws.
            dt = new DataTable();
            try
            {
                // Returns live rows ordered by mabl, then stt. gioitinh 0, 1 and 2 map to Nữ, Nam
                // and Cả 2; any other value gives a null gioitinhc.
                string strSelect = " SELECT " +
                                   "   motabenhly.*, a.tendg1, b.tendg2, " +
                                   "   CASE " + 
                                   "       WHEN motabenhly.gioitinh=0 THEN 'Nữ' " +
                                   "       WHEN motabenhly.gioitinh=1 THEN 'Nam' " +
                                   "       WHEN motabenhly.gioitinh=2 THEN 'Cả 2' " +
                                   "   END as gioitinhc " +
                                   " FROM current.dmmotabenhly motabenhly " +
                                   "   LEFT JOIN " +
                                   "       (	SELECT mamt,tendg as tendg1 " +
                                   "           FROM current.dmdanhgia danhgia1, current.dmmotabenhly mota1 " +
                                   "           WHERE mota1.madg1 = danhgia1.madg " +
                                   "       ) a " +
                                   "   ON motabenhly.mamt = a.mamt " +
                                   "   LEFT JOIN " +
                                   "       (	SELECT mamt,tendg as tendg2 " +
                                   "           FROM current.dmdanhgia danhgia2, current.dmmotabenhly mota2 " +
                                   "           WHERE mota2.madg2 = danhgia2.madg " +
                                   "       ) b " +
                                   "   ON motabenhly.mamt = b.mamt " +
                                   " WHERE COALESCE(motabenhly.xoa,0) = 0 " + 
                                   " ORDER BY mabl,stt ASC ";
                // Runs outside any transaction. Subqueries a and b resolve madg1 and madg2 to
                // their tendg names, and the LEFT JOINs keep rows whose codes have no match, with
                // null names.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSelect);
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// value is the gender code. Rows for that gender and rows marked 2 (both) are returned.
        /// </summary>
        public DataTable GetData(object value)
        {
            // A null value becomes an empty string before it is bound.
            string filter = value?.ToString() ?? "";
            dt = new DataTable();
            try
            {
                // tenmt is indented by three spaces for rows whose cap is not 1. For example, cap
                // 2 and "Viêm" give "   Viêm". Value "0" returns rows with gioitinh 0 or 2.
                string strSelect = " SELECT " +
                                   "   c.mamt, " +
                                   "   CASE " +
                                   "       WHEN c.cap = 1 THEN c.tenmt " +
                                   "       ELSE '   ' || c.tenmt " +
                                   "   END AS tenmt, " +
                                   "   c.diengiai1, c.madg1, c.diengiai2, c.madg2, " +
                                   "   c.stt, c.mabl, c.gioitinh, c.cap, " +
                                   "   a.tendg1, b.tendg2, " +
                                   "   CASE " + 
                                   "       WHEN c.gioitinh=0 THEN 'Nữ' " +
                                   "       WHEN c.gioitinh=1 THEN 'Nam' " +
                                   "       WHEN c.gioitinh=2 THEN 'Cả 2' " +
                                   "   END as gioitinhc " +
                                   " FROM current.dmmotabenhly c " +
                                   "   LEFT JOIN " +
                                   "       (	SELECT madg,tendg as tendg1 " +
                                   "           FROM current.dmdanhgia " +
                                   "       ) a " +
                                   "   ON c.madg1 = a.madg " +
                                   "   LEFT JOIN " +
                                   "       (	SELECT madg,tendg as tendg2 " +
                                   "           FROM current.dmdanhgia " +
                                   "       ) b " +
                                   "   ON c.madg2 = b.madg " +
                                   " WHERE (c.gioitinh = :gioitinh::numeric OR c.gioitinh = 2) AND COALESCE(c.xoa,0) = 0 " + 
                                   " ORDER BY mabl,stt ASC ";
                // An empty filter fails the ::numeric cast in the database.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSelect, new NpgsqlParameter("gioitinh", filter));
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Returns "" when no live row matches.
        /// </summary>
        public string GetTenMT(string mamt)
        {
            // Starts empty, so a missing row and a null tenmt both return "".
            string tenmt = "";
            try
            {
                string strSelect = " SELECT tenmt " +
                                   " FROM current.dmmotabenhly " +
                                   " WHERE LOWER(mamt) = LOWER(:mamt) AND COALESCE(xoa,0) = 0 ";
                // ExecuteScalar takes the first column of the first row. If several live rows
                // match case-insensitively, which one comes back depends on database order.
                tenmt = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSelect, new NpgsqlParameter("mamt", mamt))?.ToString() ?? "";
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return tenmt;
        }

        public DataTable GetDataBy(object value)
        {
            // A null value becomes an empty string before it is bound as :mamt.
            string filter = value?.ToString() ?? "";
            dt = new DataTable();
            try
            {
                string strSelect = " SELECT * " +
                                   " FROM current.dmmotabenhly " + 
                                   " WHERE LOWER(mamt) = LOWER(:mamt) AND COALESCE(xoa,0) = 0 ";
                // Returns the full row set for the code, possibly several rows when codes differ
                // only by letter case.
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, strSelect, new NpgsqlParameter("mamt", filter));
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return dt;
        }

        /// <summary>
        /// Case-sensitive, and counts soft-deleted rows, unlike GetTenMT and GetDataBy.
        /// </summary>
        public bool Exists(string mamt)
        {
            string strSelect = " SELECT EXISTS " +
                               "  ( " +
                               "       SELECT * " +
                               "       FROM current.dmmotabenhly " +
                               "       WHERE mamt = :mamt " +
                               "  ) ";
            // Stays false only if the call throws. In every other case it holds the parsed query
            // result.
            bool exists = false;
            try
            {
                // Npgsql returns the SQL boolean as a bool, whose text is "True" or "False", so
                // bool.Parse reads it back.
                exists = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSelect, new NpgsqlParameter("mamt", mamt))?.ToString() ?? "");
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return exists;
        }

        /// <summary>
        /// Returns the next code after value, taken from the numeric suffix of the largest matching
        /// mamt and padded to 2 digits. Example: value "A" with max "A07" gives "08"; with no match
        /// it gives "01".
        /// </summary>
        public string GetMaxBy(object value)
        {
            // The prefix to search under. A null value becomes empty, so the whole mamt must be
            // digits to match.
            string filter = value?.ToString() ?? "";
            decimal ismax = 0;
            string strAuto = "";
            // Start position of the numeric part in SQL's 1-based substr. For example, prefix "AB"
            // gives 3.
            int substrlen = filter.Length + 1;

            // The prefix length and substrlen are written into the SQL text as numbers, while the
            // prefix itself is bound as :value.
            try
            {
                // Only codes whose remainder after the prefix is all digits are considered, and
                // the largest is chosen by the numeric value of that remainder.
                string strSelect = " SELECT mamt " +
                                   " FROM current.dmmotabenhly " +
                                   " WHERE substr(mamt,1," + filter.Length + ")=:value " +
                                   "   AND substr(mamt," + substrlen + ") ~ '^[0-9]+$' " +
                                   " ORDER BY substr(mamt," + substrlen + ")::numeric DESC LIMIT 1 ";
                // Ordering by the numeric value ranks "A10" above "A9", which plain text ordering
                // would not do.
                string vmax = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSelect, new NpgsqlParameter("value", filter))?.ToString() ?? "";
                if (vmax.Trim().Length > 0)
                {
                    try
                    {
                        // Cuts the prefix off the trimmed code. The leading "0" keeps the parse
                        // valid for an empty remainder. For example, "A007" gives 7.
                        ismax = decimal.Parse("0" + vmax.Trim().Substring(filter.Length, vmax.Trim().Length - filter.Length));
                    }
                    catch { }
                    ismax += 1;
                }
                else
                {
                    // No code with this prefix and a numeric suffix exists yet, so numbering
                    // starts at 1.
                    ismax = 1;
                }
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            // Only values below 10 are padded. For example, 9 gives "09" and 10 gives "10", so the
            // suffix never shrinks below two digits.
            if (ismax < 10)
            {
                strAuto = ismax.ToString();
                strAuto = strAuto.PadLeft(2, '0');
            }
            else
                strAuto = ismax.ToString();

            return strAuto;
        }

        /// <summary>
        /// Returns the next stt for parent mabl: 1 when it has no rows, otherwise max + 1. Deleted
        /// rows still count.
        /// </summary>
        public decimal GetMaxSTT(object value)
        {
            // This string is not used by the query, which binds the original value object.
            string filter = value?.ToString() ?? "";
            decimal iMax = 0;

            try
            {
                // For example, existing stt values 1, 2 and 5 for the mabl give 6. A mabl with no
                // rows gives 1.
                string strSelect = " SELECT " +
                                   " CASE WHEN max(stt) ISNULL THEN 1 ELSE max(stt)+1 END " +
                                   " FROM current.dmmotabenhly " +
                                   " WHERE mabl = :mabl ";
                // The cast expects the scalar to be a decimal, which holds when stt is a numeric
                // column.
                iMax = (decimal)NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, strSelect, new NpgsqlParameter("mabl", value));
            }
            catch (Npgsql.NpgsqlException ex)
            {
                throw ex;
            }

            return iMax;
        }

        /// <summary>
        /// Swaps the order of two siblings: value1 takes stt2 and value2 takes stt1. Both updates
        /// share one transaction so the swap is applied whole or not at all.
        /// </summary>
        public void Order(object parent, object value1, decimal stt1, object value2, decimal stt2)
        {
            // Null arguments become empty strings, which match no row unless a row has an empty
            // mabl or mamt.
            string strParent = parent?.ToString() ?? "";
            string strValue1 = value1?.ToString() ?? "";
            string strValue2 = value2?.ToString() ?? "";

            try
            {
                // Both updates run on this one transaction.
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                // The mabl filter limits each update to the given parent, so a matching mamt under
                // another parent is left alone.
                string strUpdate = " UPDATE current.dmmotabenhly SET stt = :stt " +
                                   " WHERE mabl = :mabl AND " +
                                   "       mamt = :mamt ";

                // The stt values come from the caller and are not read back. For example, M1 at 3
                // and M2 at 4 end as M1 at 4 and M2 at 3.
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strUpdate, CreateParameters.ParamArray(new object[,] { { "mamt", strValue1 }, { "stt", stt2 }, { "mabl", strParent } }));
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, strUpdate, CreateParameters.ParamArray(new object[,] { { "mamt", strValue2 }, { "stt", stt1 }, { "mabl", strParent } }));

                trans.Commit();
            }
            catch (Npgsql.NpgsqlException ex)
            {
                trans.Rollback();
                throw ex;
            }
            finally { trans.Dispose(); }
        }
    }
}
