/*
 * Reads items from current.dmthuoc, sometimes joined with the store, store-type and stock tables,
 * and writes their cophim column. Every method uses the connection taken at construction and
 * passes its parameters through NpgsqlHelper, either as NpgsqlParameter arrays or as name/value
 * pairs via CreateParameters.ParamArray. Each read method replaces dtThuoc with a new table and
 * returns it. GetCauHinhCoPhim and UpdateCoPhim form a read-then-save pair over the same columns.
 * The four-argument GetData first asks KhoCPAdapter for the parent store codes and only queries
 * when that list is non-empty.
 */
using System;
using System.Data;
using Npgsql;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Thao tác bảng thuoc
    /// </summary>
    public class ThuocAdapter
    {
        /// <summary>
        /// Captured once in the constructor and shared by every method, including the transaction
        /// in UpdateCoPhim.
        /// </summary>
        private NpgsqlConnection conn;			//Kết nối cơ sở dữ liệu
        /// <summary>
        /// Each read method overwrites this, so it holds the table from the most recent call.
        /// </summary>
        private DataTable dtThuoc;					//Datatable chứa data
        /// <summary>
        /// Set only inside UpdateCoPhim and disposed in its finally block.
        /// </summary>
        private NpgsqlTransaction trans;				//Transaction dùng cho thêm xóa sửa

        public ThuocAdapter()
        {
            conn = LibraryApp.ClsConnection.conn;
        }

        public DataTable GetCauHinhCoPhim()
        {
            // Rows come only from items with khoql XQ, MRI or CT whose xoa is null or 0. A null
            // cophim is returned as '' so the grid always has a string. Codes 12 to 15 get a label
            // in diengiai; with no ELSE, any other code leaves diengiai null.
            dtThuoc = new DataTable();
            try
            {
                string sql = " SELECT " +
                             "	mahh,tenhh,dvt,COALESCE(cophim,'') AS cophim," +
                             "  	CASE " +
                             "      WHEN COALESCE(cophim,'') = '12' THEN 'Phim 13/18'" +
                             "      WHEN COALESCE(cophim,'') = '13' THEN 'Phim 18/24'" +
                             "      WHEN COALESCE(cophim,'') = '14' THEN 'Phim 24/30'" +
                             "      WHEN COALESCE(cophim,'') = '15' THEN 'Phim 30/40'" +
                             "  	END AS diengiai" +
                             " FROM " +
                             "	current.dmthuoc " +
                             " WHERE " +
                             "	COALESCE(khoql,'') IN ('XQ','MRI', 'CT') AND" +
                             "      COALESCE(xoa,0) = 0" +
                             " ORDER BY mahh ";
                dtThuoc = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtThuoc;
        }

        public void UpdateCoPhim(DataTable dt)
        {
            // Expects the table to have mahh and cophim columns. This is the shape
            // GetCauHinhCoPhim returns. The connection must already be open, because
            // BeginTransaction is called on it directly.
            string sql = " UPDATE current.dmthuoc" +
                         " SET cophim = :cophim" +
                         " WHERE mahh = :mahh ";

            //Thực thi transaction
            trans = conn.BeginTransaction(IsolationLevel.Serializable);
            try
            {
                // Every row is written, changed or not, so the cost grows with the whole table.
                foreach (DataRow dr in dt.Rows)
                {
                    // A DBNull cell's ToString gives "", so an empty cophim cell is saved as an
                    // empty string, not as NULL.
                    object[,] arrPar_ins = { { "mahh", dr["mahh"]?.ToString() ?? "" }, { "cophim", dr["cophim"]?.ToString() ?? "" } };
                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrPar_ins));
                }
                // Commit runs only after all rows succeed, so the rows are saved together or, on
                // an NpgsqlException, rolled back together.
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

        public DataTable GetData()
        {
            dtThuoc = new DataTable();
            try
            {
                // These are inner joins. An item appears only if its kho exists in dmloaikhoql and
                // it has a dmkho row. An item with several dmkho rows appears once per row.
                string sql = " SELECT " +
                             "	thuoc.mahh,thuoc.tenhh,loaikho.kho,thuoc.dvt" +
                             " FROM " +
                             "	current.dmthuoc thuoc," +
                             "      current.dmloaikhoql loaikho," +
                             "      current.dmkho khoduoc" +
                             " WHERE " +
                             "	thuoc.kho = loaikho.kho AND" +
                             "      thuoc.mahh = khoduoc.mahh" +
                             " ORDER BY thuoc.mahh ASC ";
                dtThuoc = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtThuoc;
        }

        /// <summary>
        /// Lấy kho ql của thuốc, vật tư
        /// </summary>
        /// <param name="mahh">Mã thuốc, vật tư cần lấy</param>
        /// <returns></returns>
        public string GetKhoQL(string mahh)
        {
            // Returns "" both when no row matches mahh and when the scalar comes back null.
            string strKhoQL = "";

            try
            {
                string sql = " SELECT " +
                             "	khoql " +
                             " FROM " +
                             "	current.dmthuoc" +
                             " WHERE " +
                             "	mahh = :mahh ";
                NpgsqlParameter[] arrParam = { new NpgsqlParameter("mahh", mahh) };
                strKhoQL = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, arrParam)?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return strKhoQL;
        }

        /// <summary>
        /// Hàm này để lấy danh sách tất cả thuốc vật tư cả leaf & super leaf lên view update
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataCLSThuoc()
        {
            dtThuoc = new DataTable();
            try
            {
                // Although dmkho is LEFT JOINed, the WHERE test on dmkho.makho drops items with no
                // dmkho row for that store. The join therefore acts as an inner join. Results are
                // grouped by kho, then ordered by name.
                string sql = " SELECT " +
                             "   th.mahh,th.tenhh,th.tenhc,th.dvt,kho.diengiai" +
                             " FROM " +
                             "     current.dmthuoc th " +
                             "          LEFT JOIN current.dmloaikhoql kho ON th.kho = kho.kho" +
                             "          LEFT JOIN current.dmkho dmkho ON th.mahh = dmkho.mahh" +
                             " WHERE " +
                             "    COALESCE(th.xoa,0) = 0 AND th.kho IN ('01','03') AND dmkho.makho = '14'" +
                             " ORDER BY th.kho,th.tenhh ";
                dtThuoc = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtThuoc;
        }

        /// <summary>
        /// Lấy danh sách thuốc để hiển thị lên form kiểm kê
        /// </summary>
        /// <param name="thangkt">Tháng kế toán để lấy số tồn cuối</param>
        /// <param name="namkt">Năm kế toán để lấy số tồn cuối</param>
        /// <param name="makho">Mã kho cần lấy thuốc</param>
        public DataTable GetData(string thangkt, string namkt, string makho,string filter)
        {
            dtThuoc = new DataTable();
            try
            {
                // The store code is mapped to its khoaduoc id, then to a comma-separated list of
                // parent store codes. If that list is blank, no query runs and an empty table is
                // returned.
                KhoCPAdapter khocp = new KhoCPAdapter();
                int khoaduoc = khocp.GetKhoaDuoc(makho);
                string arrKhoCha = khocp.GetArrayKhoCPCha(khoaduoc);
                if (!arrKhoCha.Trim().Equals(""))
                {
                    // filter is spliced in as raw SQL before AND. It must be a non-empty boolean
                    // expression over the aliases kho and thuoc. arrKhoCha is spliced into IN(...)
                    // the same way, so it must be a valid SQL value list.
                    string sql = " SELECT " +
                                 "	kho.mahh,thuoc.tenhh,thuoc.dvt," +
                                 "      CASE WHEN COALESCE(SUM(tonkho.toncuoi),0)=0 THEN null ELSE SUM(tonkho.toncuoi) END AS soluong" +
                                 " FROM " +
                                 "	current.dmkho kho" +
                                 "     LEFT JOIN current.dmthuoc thuoc ON kho.mahh = thuoc.mahh" +
                                 "     LEFT JOIN current.pstonkho tonkho " +
                                 "     ON	kho.mahh = tonkho.mahh AND" +
                                 "          tonkho.khocp = :makho AND" +
                                 "          tonkho.thangkt = :thangkt AND" +
                                 "          tonkho.namkt = :namkt " +
                                 " WHERE" +
                                 "	" + filter + " AND COALESCE(thuoc.xoa,0) = 0 AND" +
                                 "      kho.makho IN (" + arrKhoCha + ")";
                    sql += " GROUP BY kho.mahh,thuoc.tenhh,thuoc.dvt" +
                           " ORDER BY thuoc.tenhh ";
                    // Null arguments are sent as "", which matches only empty column values.
                    object[,] arrParam = { { "makho", makho ?? "" }, { "thangkt", thangkt ?? "" }, { "namkt", namkt ?? "" } };
                    dtThuoc = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam));
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtThuoc;
        }

        /// <summary>
        /// Lấy danh sách thuốc để hiển thị lên form kiểm kê
        /// </summary>
        public DataTable GetData(string khochan, string filter)
        {
            // Lists the items of one store with a fixed quantity of 0. filter must be a non-empty
            // predicate, because it is followed directly by AND. Unlike the four-argument
            // overload, this query does not exclude items by xoa.
            string sql = " SELECT " +
                              "	kho.mahh,thuoc.tenhh,thuoc.dvt, 0 AS soluong" +
                              " FROM " +
                              "	current.dmkho kho" +
                              "     LEFT JOIN current.dmthuoc thuoc ON kho.mahh = thuoc.mahh" +
                              " WHERE" +
                              "	" + filter + " AND" +
                              "     kho.makho = :khochan" +
                              " ORDER BY kho.mahh ";
            dtThuoc = new DataTable();
            try
            {
                object[,] arrParam = { { "khochan", khochan ?? "" } };
                dtThuoc = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtThuoc;
        }
        /// <summary>
        /// Lấy danh sách thuốc để hiển thị lên form kiểm kê
        /// </summary>
        public DataTable GetData(string khochan)
        {
            // Same listing as the filter overload, but it also returns thuoc.kho. It applies no
            // filter and no xoa test, so every dmkho row of the store is returned.
            string sql = " SELECT " +
                              "	kho.mahh,thuoc.tenhh,thuoc.dvt, 0 AS soluong,thuoc.kho" +
                              " FROM " +
                              "	current.dmkho kho" +
                              "     LEFT JOIN current.dmthuoc thuoc ON kho.mahh = thuoc.mahh" +
                              " WHERE" +
                              "	kho.makho = :khochan" +
                              " ORDER BY kho.mahh ";
            dtThuoc = new DataTable();
            try
            {
                object[,] arrParam = { { "khochan", khochan ?? "" } };
                dtThuoc = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtThuoc;
        }

        /// <summary>
        /// Lấy danh sách thuốc chính xạ theo tháng, năm kế toán
        /// </summary>
        /// <param name="thangkt">Tháng kế toán</param>
        /// <param name="namkt">Năm kế toán</param>
        /// <param name="loaiphim">Loại phim cần lấy, var: mri,ct,xq</param>
        /// <returns></returns>
        public DataTable GetPhim(string thangkt, string namkt, string loaiphim)
        {
            // The subquery totals toncuoi per mahh from pstonkhoxq for the period. Items with no
            // stock rows get 0 through COALESCE.
            string sql = " SELECT " +
                         "	thuoc.mahh AS maphim,thuoc.tenhh AS tenphim,COALESCE(tonkho.soluong,0) AS soluong" +
                         " FROM " +
                         "	current.dmthuoc thuoc" +
                         "      LEFT JOIN " +
                         "      ( " +
                         "          SELECT mahh AS maphim,sum(toncuoi) AS soluong " +
                         "          FROM current.pstonkhoxq " +
                         "          WHERE\tthangkt = :thangkt AND" +
                         "                  namkt = :namkt " +
                         "          GROUP BY mahh " +
                         "      ) tonkho" +
                         "      ON	thuoc.mahh = tonkho.maphim " +
                         " WHERE " +
                         "	thuoc.khoql = :loaiphim AND COALESCE(thuoc.xoa,0) = 0 ";
            // Upper-casing lets callers pass mri, ct or xq to match stored values like MRI. This
            // runs before the try, so a null loaiphim throws here.
            string strLoaiPhim = loaiphim.ToUpper();
            dtThuoc = new DataTable();
            try
            {
                object[,] arrParam = { { "thangkt", thangkt }, { "namkt", namkt }, { "loaiphim", strLoaiPhim } };
                dtThuoc = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtThuoc;
        }

        /// <summary>
        /// Lấy cơ số phim của 1 loại phim
        /// </summary>
        /// <param name="mahh">Mã hàng hóa của loaị phim cần lấy</param>
        /// <returns>Return cơ số phim đã fix</returns>
        public string GetCoPhim(string mahh)
        {
            // The same code-to-label mapping as GetCauHinhCoPhim, but with ELSE ''. An unknown
            // code, and a mahh with no row, both return "".
            string strCoPhim = "";
            try
            {
                string sql = " SELECT " +
                             "    CASE " +
                             "         WHEN COALESCE(cophim, '') = '12' THEN 'Phim 13/18'" +
                             "         WHEN COALESCE(cophim,'') = '13' THEN 'Phim 18/24'" +
                             "         WHEN COALESCE(cophim,'') = '14' THEN 'Phim 24/30'" +
                             "         WHEN COALESCE(cophim,'') = '15' THEN 'Phim 30/40'" +
                             "         ELSE ''" +
                             "     END AS loaiphim " +
                             " FROM current.dmthuoc" +
                             " WHERE mahh = :mahh ";
                object[,] arrParam = { { "mahh", mahh } };
                strCoPhim = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return strCoPhim;
        }
    }
}
