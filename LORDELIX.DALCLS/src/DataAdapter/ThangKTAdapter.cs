using System;
using System.Data;
using Npgsql;
using System.Collections.Generic;

namespace LORDELIX.DALCLS.DataAdapter
{
    /// <summary>
    /// Thao tác bảng thangkt
    /// </summary>
    public class ThangKTAdapter: IAdapter
    {
        private NpgsqlConnection conn;			//Kết nối cơ sở dữ liệu
        private DataTable dt;					//Datatable chứa data

        /// <summary>
        /// Khởi tạo
        /// </summary>
        public ThangKTAdapter()
        {
            conn = LibraryApp.ClsConnection.conn;
        }

        #region IAdapter Members
        public void Insert(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Delete(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Update(IEntity entity)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public DataTable GetData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Lấy danh sách năm kế toán
        /// </summary>
        /// <returns></returns>
        public DataTable GetThangKT()
        {
            dt = new DataTable();
            try
            {
                string sql = " SELECT DISTINCT substr(namkt,3,2) AS id, namkt AS name " +
                             " FROM " + ClsTableName.ThangKT +
                             " ORDER BY id ";
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lấy theo thangkt
        /// </summary>
        /// <param name="pThangKT">thangkt cần tìm</param>
        public DataTable GetThangKT(string pThangKT)
        {
            dt = new DataTable();
            try
            {
                string sql = " SELECT * FROM " + ClsTableName.ThangKT +
                             " WHERE thang = :thang ";
                NpgsqlParameter[] parArr = { new NpgsqlParameter("thang", pThangKT) };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text,sql, parArr);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lấy tháng theo năm
        /// </summary>
        /// <param name="namkt">Năm kế toán</param>
        /// <returns></returns>
        public DataTable GetThangNam(string namkt)
        {
            dt = new DataTable();
            try
            {
                string sql = " SELECT * FROM " + ClsTableName.ThangKT +
                             " WHERE namkt=:namkt " +
                             " ORDER BY thang ";
                NpgsqlParameter[] parArr = { new NpgsqlParameter("namkt", namkt) };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, parArr);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// Lấy ngày bắt đầu kỳ kế toán
        /// </summary>
        /// <param name="thangkt">Tháng kế toán</param>
        /// <param name="namkt">Năm kế toán</param>
        /// <returns></returns>
        public DateTime GetTuNgay(string thangkt, string namkt)
        {
            DateTime ngay = LibraryApp.ClsOtherMethods.GetDateTimeSystem();
            try
            {
                string sql = " SELECT ngaybd " +
                             " FROM " + ClsTableName.ThangKT +
                             " WHERE thangkt = :thangkt AND namkt = :namkt ";
                object[,] arrParam = { { "thangkt", thangkt }, { "namkt", namkt } };
                string strRet = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam))?.ToString() ?? "";
                if (strRet.Trim().Equals(""))
                {
                    int nam = int.Parse(namkt);
                    int thang = int.Parse(thangkt);
                    ngay = new DateTime(nam, thang, 1);
                }
                else
                {
                    ngay = DateTime.Parse(strRet);
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return ngay;
        }

        /// <summary>
        /// Lấy ngày kết thúc kỳ kế toán
        /// </summary>
        /// <param name="thangkt">Tháng kế toán</param>
        /// <param name="namkt">Năm kế toán</param>
        /// <returns></returns>
        public DateTime GetDenNgay(string thangkt, string namkt)
        {
            DateTime ngay = LibraryApp.ClsOtherMethods.GetDateTimeSystem();
            try
            {
                string sql = " SELECT ngaykt " +
                             " FROM " + ClsTableName.ThangKT +
                             " WHERE thangkt = :thangkt AND namkt = :namkt ";
                object[,] arrParam = { { "thangkt", thangkt }, { "namkt", namkt } };
                string strRet = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam))?.ToString() ?? "";
                if (strRet.Equals(""))
                {
                    int nam = int.Parse(namkt);
                    int thang = int.Parse(thangkt);
                    ngay = new DateTime(nam, thang, DateTime.DaysInMonth(nam, thang));
                }
                else
                {
                    ngay = DateTime.Parse(strRet);
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return ngay;
        }

        /// <summary>
        /// Lấy theo tháng kế toán, năm kế toán
        /// </summary>
        /// <param name="thangkt">Tháng kế toán</param>
        /// <param name="namkt">Năm kế toán</param>
        /// <returns></returns>
        public DataTable GetThangKT(string thangkt, string namkt)
        {
            dt = new DataTable();
            try
            {
                string sql = " SELECT *" +
                             " FROM " + ClsTableName.ThangKT +
                             " WHERE thangkt = :thangkt AND namkt = :namkt ";
                object[,] arrParam = { { "thangkt", thangkt }, { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        
        /// <summary>
        /// Lấy dữ liệu theo tháng kế toán, năm kế toán
        /// </summary>
        /// <param name="thangkt">Tháng kế toán cần lấy</param>
        /// <param name="namkt">Năm kế toán cần lấy</param>
        public DataTable GetData(string thangkt, string namkt)
        {
            dt = new DataTable();
            string sql = " SELECT *" +
                         " FROM " + ClsTableName.ThangKT +
                         " WHERE thangkt = :thangkt AND namkt = :namkt";
            try
            {
                object[,] arrParam = { { "thangkt", thangkt }, { "namkt", namkt } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// Kiểm tra tháng kế toán, năm kế toán.(hàm này để kiểm tra khi load giao diện và sự kiện chọn tháng -năm
        /// </summary>
        /// <param name="thangkt">Tháng kế toán cần kiểm tra</param>
        /// <param name="namkt">Năm kế toán cần kiểm tra</param>
        /// <returns>True để phép chọn tháng, ngược lại False</returns>
        public bool Exists(string thangkt, string namkt)
        {
            bool result = false;
            try
            {
                string sql = " SELECT EXISTS " +
                             " (    " +
                             "     SELECT *    " +
                             "     FROM " + ClsTableName.ThangKT +
                             "     WHERE\tthangkt = :thangkt AND" +
                             "           namkt = :namkt" +
                             " ) ";
                object[,] arrParam = { { "thangkt", thangkt }, { "namkt", namkt } };
                result = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Tái sử dụng hàm này để kiểm tra phép lưu, sửa, xóa, in phiếu.(check trực tiếp trong SQL)
        /// </summary>
        /// <param name="ngaylv">Ngày cần kiểm tra</param>
        /// <param name="thangkt">Tháng kế toán cần kiểm tra thuộc kỳ nào</param>
        /// <param name="namkt">Năm kế toán cần kiểm tra thuộc kỳ nào</param>
        /// <returns>True nếu phép lưu, sửa, xóa, in trên ngaylv trong thangkt năm kt, ngược lại false</returns>
        public bool Exists(DateTime ngaylv, string thangkt, string namkt)
        {
            bool result = false;
            try
            {
                string sql = " SELECT EXISTS " +
                             " (    " +
                             "     SELECT *    " +
                             "     FROM " + ClsTableName.ThangKT +
                             "     WHERE	(ngaybd::date <= :ngaylv::date AND ngaykt >= :ngaylv::date) AND thangkt = :thangkt AND namkt = :namkt" +
                             " ) ";
                object[,] arrParam = { { "ngaylv", ngaylv }, { "thangkt", thangkt }, { "namkt", namkt } };
                result = bool.Parse(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam))?.ToString() ?? "");
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Trả về true nếu kỳ kế toán đã khóa, end-user sẽ ko có quyền thao tác
        /// </summary>
        /// <param name="thangkt">Tháng kế toán</param>
        /// <param name="namkt">Năm kế toán</param>
        /// <returns>True nếu kỳ kế toán đã khóa, ngược lại False</returns>
        public bool DaKhoa(string thangkt, string namkt) 
        {
            bool result = false;
            try
            {
                string sql = " SELECT dakhoa " +
                             " FROM " + ClsTableName.ThangKT +
                             " WHERE	thangkt = :thangkt AND" +
                             "           namkt = :namkt  ";
                object[,] arrParam = { { "thangkt", thangkt }, { "namkt", namkt } };
                object objRet = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrParam));
                try
                {
                    result = bool.Parse(objRet != null ? objRet.ToString() : "");
                }
                catch { }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;
        }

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

        public ICollection<IEntity> GetChildren(IEntity parent)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
