using System;
using System.Data;
using Npgsql;
using System.Windows.Forms;

namespace LORDELIX.ChuKySo.Adapters
{
    /// <summary>
    /// Reads and writes rows of current.dmcts and reads current.dmnhanvien through the connection
    /// passed in. Each read method replaces the shared dt field with a new table and returns it.
    /// </summary>
    class CTSAdapter
    {
        /// <summary>
        /// Supplied by the caller and used by every query; nothing shown here opens or closes it.
        /// </summary>
        NpgsqlConnection conn;
        /// <summary>
        /// Reassigned on every read, so it only ever holds the latest result, while tables returned
        /// earlier stay with their callers.
        /// </summary>
        DataTable dt;
        public CTSAdapter(NpgsqlConnection conn)
        {
            this.conn = conn;
        }

        public DataTable getCTS()
        {
            dt = new DataTable();
            try
            {
                // The LEFT JOIN keeps every dmcts row even when no employee matches. In that case
                // hoten is null, because PostgreSQL's || yields null if either side is null. A
                // match with holot "Tran Van" and ten "Binh" gives "Tran Van Binh".
                string cmdString = " SELECT cts.*, (nv.holot || ' ' ||  nv.ten) as hoten " +
                          " FROM current.dmcts AS cts LEFT JOIN current.dmnhanvien AS nv ON nv.manv =  cts.manv " +
                          " ORDER BY hoten ";
                dt = HeThong.PosgDAO.NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdString);
            }
            catch (NpgsqlException e)
            {
                // A database error is passed on to the caller; no result table is returned in that
                // case.
                throw e;
            }
            return dt;
        }

        public DataTable GetNhanVien()
        {
            dt = new DataTable();
            try
            {
                // Gives one row per employee with the same full-name concatenation, sorted by
                // employee code rather than by name.
                string cmdString = " SELECT manv,  (holot || ' ' ||  ten) as hoten FROM current.dmnhanvien ORDER BY manv ASC ";
                dt = HeThong.PosgDAO.NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdString);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }


        public DataTable GetNhanVienCTS()
        {
            dt = new DataTable();
            try
            {
                // Gives only the manv column, one value per dmcts row, with no join and no
                // ordering.
                string cmdString = " SELECT manv FROM current.dmcts ";
                dt = HeThong.PosgDAO.NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, cmdString);
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            return dt;
        }

        public decimal Insert(string manv, string username, string password, string serial, string pin, DateTime ngaybd, DateTime ngaykt, int loai, int xml)
        {
            decimal ret = 0;
            try
            {
                // The dates travel as text and are parsed back by TO_DATE. The C# pattern
                // dd/MM/yyyy must stay in step with 'DD/MM/YYYY', or day and month would be read
                // wrongly.
                string cmdString = "INSERT INTO current.dmcts(manv, taikhoan, matkhau, serial, pin, ngaybd, ngaykt, loai, xml ) " +
                    " VALUES (:manv, :taikhoan, :matkhau, :serial, :pin, TO_DATE(:ngaybd, 'DD/MM/YYYY'), TO_DATE(:ngaykt, 'DD/MM/YYYY'), :loai, :xml) " ;
                // Each pair holds a placeholder name without its colon and the value bound to it.
                object[,] parameters = new object[,]
                {
                        { "manv", manv },
                        { "taikhoan", username },
                        { "matkhau", password },
                        { "serial", serial },
                        { "ngaybd", ngaybd.ToString("dd/MM/yyyy")},
                        { "ngaykt", ngaykt.ToString("dd/MM/yyyy")},
                        { "pin", pin },
                        { "loai", loai},
                        { "xml", xml}

                };
                HeThong.PosgDAO.NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmdString, HeThong.Core.CreateParameters.ParamArray(parameters));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
            // ret is never changed, so every call that completes returns 0.
            return ret;
        }

        public void Update(string manv, string username, string password, string serial, string pin, DateTime ngaybd, DateTime ngaykt, int loai, int xml)
        {
            try
            {
                // Every column except manv is overwritten for the row that manv selects. If no row
                // matches, PostgreSQL updates nothing and raises no error.
                string cmdString = " UPDATE current.dmcts SET taikhoan = :taikhoan, matkhau = :matkhau, serial = :serial, pin = :pin, ngaybd = TO_DATE(:ngaybd, 'DD/MM/YYYY'), ngaykt = TO_DATE(:ngaykt, 'DD/MM/YYYY'), loai = :loai, xml = :xml " +
                          " WHERE manv = :manv ";
                object[,] parameters = new object[,]
                {
                        { "manv", manv },
                        { "taikhoan", username },
                        { "matkhau", password },
                        { "serial", serial },
                        { "ngaybd", ngaybd.ToString("dd/MM/yyyy") },
                        { "ngaykt", ngaykt.ToString("dd/MM/yyyy") },
                        { "pin", pin },
                        { "loai", loai},
                        { "xml", xml }
                };
                HeThong.PosgDAO.NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, cmdString, HeThong.Core.CreateParameters.ParamArray(parameters));
            }
            catch (NpgsqlException e)
            {
                throw e;
            }
        }
    }
}
