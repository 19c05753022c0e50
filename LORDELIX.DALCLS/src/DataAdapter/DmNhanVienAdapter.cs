/*
 * Reads and writes rows of current.dmnhanvien and several related configuration tables in
 * PostgreSQL through NpgsqlHelper. It returns DataTables, single DataRows, strings or booleans.
 * Every statement runs on the connection taken from ClsConnection.conn at construction. Most
 * table-returning methods store their result in the shared dt field before returning it, and each
 * write method keeps its transaction in the shared trans field: it begins the transaction on that
 * connection, commits, rolls back on NpgsqlException and disposes it. The PTTT pair of upserts
 * checks whether a key exists inside the same transaction before choosing UPDATE or INSERT. The
 * lock checks compare the date from SystemAdapter with weekday flags or hour/minute windows stored
 * per employee.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;
using LibraryApp;

namespace LORDELIX.DALCLS.DataAdapter
{
    public class DmNhanVienAdapter : IAdapter
    {
        /// <summary>
        /// Connection used by every query and transaction here. It is copied once from
        /// ClsConnection.conn in the constructor, so a later change to that member does not reach
        /// an existing instance.
        /// </summary>
        private Npgsql.NpgsqlConnection conn;
		
		/// <summary>
		/// Set by each write method just before its statements run and disposed in that method's
		/// finally block, so after the method returns it refers to a disposed transaction.
		/// </summary>
		private Npgsql.NpgsqlTransaction trans;
		
		/// <summary>
		/// Scratch table that most query methods reassign and then return. The next call replaces
		/// the field with a new object rather than clearing the old one, so a table already handed
		/// to a caller keeps its rows.
		/// </summary>
		private DataTable dt;
		/// <summary>
		/// Used only by the three lock checks, which take the current date and time from its
		/// GetCurrentDateTime.
		/// </summary>
		private SystemAdapter objSystem = new SystemAdapter();
		
		/// <summary>
		/// Only captures the connection reference; nothing is opened here, so the connection must
		/// already be usable when a query method runs.
		/// </summary>
		public DmNhanVienAdapter()
		{
			this.conn = ClsConnection.conn;
		}

        /// <summary>
        /// Gate for the two methods that paste a column name into SQL text. The name must start
        /// with a letter or underscore and may go on with letters, digits, underscores and dots.
        /// For example "manv" and "nv.madv" pass, while "1abc", "manv = '1'" (spaces, quote) and
        /// null or empty are rejected.
        /// </summary>
        private static bool IsColumnName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_.]*$");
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

        /// <summary>
        /// Builds a per-unit summary with one row per nv.madv and unit name. Each column counts
        /// employees whose matd or loainv.loai equals the listed code. SUM over CASE ... ELSE NULL
        /// yields NULL, not 0, for a unit with no matching employee, so callers see DBNull in those
        /// cells. All five joins are inner joins, so an employee with no matching row in any of
        /// dmloainv, dmchucvu, dmtrinhdo, dmchuyenkhoa or dmdonvi is not counted at all.
        /// </summary>
        public DataTable GetDMNhanVien()
		{
            dt = new DataTable();
			
			try 
			{
				string sql = "";
                sql = " select nv.madv, dv.tendv, " +
                    "   sum(case when nv.matd='00' then 1 else null END) as cx, " +
            "   sum(case when nv.matd='01' then 1 else null END) as sdh, " +
            "   sum(case when nv.matd='02' then 1 else null END) as dh, " +
            "   sum(case when nv.matd='03' then 1 else null END) as cd, " +
            "   sum(case when nv.matd='04' then 1 else null END) as th, " +
            "   sum(case when nv.matd='05' then 1 else null END) as sh, " +
            "   sum(case when nv.matd='06' then 1 else null END) as hd, " +
            "   sum(case when loainv.loai='BS' then 1 else null END) as bs, " +
            "   sum(case when loainv.loai='YT' then 1 else null END) as dd, " +
            "   sum(case when loainv.loai='HS' then 1 else null END) as hs, " +
            "   sum(case when loainv.loai='0' then 1 else null END) as qld, " +
            "   sum(case when loainv.loai='0' then 1 else null END) as kt, " +
            "   sum(case when loainv.loai='IT' then 1 else null END) as it, " +
            "   sum(case when loainv.loai='DS' then 1 else null END) as ds, " +
            "   sum(case when loainv.loai='KT' then 1 else null END) as ktv, " +
            "   sum(case when loainv.loai='YS' then 1 else null END) as ys, " +
            "   sum(case when loainv.loai='10' then 1 else null END) as ysdy " +
            " from current.dmnhanvien nv " +
            "       inner join current.dmloainv loainv on nv.loai = loainv.loai " +
            "       inner join current.dmchucvu chv on chv.macv= nv.macv " +
            "       inner join current.dmtrinhdo tdo on tdo.matd=nv.matd " +
            "       inner join current.dmchuyenkhoa ckh on ckh.mack = nv.mack " +
            "       inner join current.dmdonvi dv on dv.madv=nv.madv " +
            "   group by nv.madv,dv.tendv " +
            "   order by nv.madv ";
                
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
			catch(Npgsql.NpgsqlException ex)
			{
				throw ex;
			}

			return dt;
		}
		
		/// <summary>
		/// Per-employee version for one unit. Each column is 1 when that employee's matd or loai
		/// equals the code and NULL otherwise, so summing a column over the result gives the count
		/// for that code. tennv is NULL when holot or ten is NULL, because PostgreSQL's || returns
		/// NULL if either operand is NULL. The same inner joins drop employees lacking any lookup
		/// row.
		/// </summary>
		public DataTable GetDMNhanVienTP(string madv)
		{
            dt = new DataTable();
			
			try 
			{
				string sql = "";
				
                sql = " Select nv.manv, nv.holot || ' ' || nv.ten as tennv, " +
                "   case when nv.matd='00' then 1 else null END as cx, " +
            "   case when nv.matd='02' then 1 else null END as dh, " +
            "   case when nv.matd='03' then 1 else null END as cd, " +
            "   case when nv.matd='04' then 1 else null END as th, " +
            "   case when nv.matd='01' then 1 else null END as sdh, " +
            "   case when loainv.loai='1' then 1 else null END as bs, " +
            "   case when loainv.loai='2' then 1 else null END as dd, " +
            "   case when loainv.loai='3' then 1 else null END as hs, " +
            "   case when loainv.loai='4' then 1 else null END as qld, " +
            "   case when loainv.loai='5' then 1 else null END as kt, " +
            "   case when loainv.loai='6' then 1 else null END as it, " +
            "   case when loainv.loai='7' then 1 else null END as ds, " +
            "   case when loainv.loai='8' then 1 else null END as ktv, " +
            "   case when loainv.loai='9' then 1 else null END as ys, " +
            "   case when loainv.loai='10' then 1 else null END as ysdy " +
            " from current.dmnhanvien nv " +
            "       inner join current.dmloainv loainv on nv.loai = loainv.loai " +
            "       inner join current.dmchucvu chv on chv.macv= nv.macv " +
            "       inner join current.dmtrinhdo tdo on tdo.matd=nv.matd " +
            "       inner join current.dmchuyenkhoa ckh on ckh.mack = nv.mack " +
            "       inner join current.dmdonvi dv on dv.madv=nv.madv " +
            " where nv.madv = :madv " +
            " order by nv.manv ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("madv", madv));
			}
			catch(Npgsql.NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
		}
		/// <summary>
		/// Lists accounts whose group has at least one true permission flag on the function
		/// 'DIAGNOSE', compared in upper case. psquyennhom is left-joined, but the WHERE clause
		/// turns an unmatched group into '' and filters it out, so only accounts holding such a
		/// right remain. hoten is NULL when the account has no dmnhanvien row.
		/// </summary>
		public DataTable GetTaiKhoanHA()
		{
            dt = new DataTable();
			
			string sql = " SELECT DISTINCT nd.taikhoan," +
            "       nv.holot || ' ' || nv.ten AS hoten " +
            " FROM current.psndnhom nd " +
            "           LEFT JOIN current.dmnhanvien nv ON nd.taikhoan = nv.taikhoan " +
            "           LEFT JOIN current.psquyennhom nh ON nd.manhom = nh.manhom AND " +
            "           (nh.xem = true OR nh.nhap = true OR nh.xuat = true OR nh.xoa = true OR nh.chinh = true OR nh.admin = true OR nh.fullcontrol = true) " +
                " WHERE UPPER(COALESCE(nh.chucnang, '')) = 'DIAGNOSE' " +
                 " ORDER BY nd.taikhoan ";
			
			try
			{
                DataTable dtCauHinh = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);

                // With no matching account the method returns the empty, column-less table created
                // above, not a table holding only the placeholder.
                if (dtCauHinh.Rows.Count > 0)
                {
                    // Clone copies the columns without rows. This lets the placeholder row, with
                    // an empty taikhoan and a label in hoten, be added first and the query rows
                    // merged in after it.
                    dt = dtCauHinh.Clone();
                    DataRow _dr = dt.NewRow();
                    _dr["taikhoan"] = "";
                    _dr["hoten"] = "---- Tất cả ----";
                    dt.Rows.Add(_dr);
                    // AcceptChanges marks the placeholder Unchanged before the merge, and the
                    // second call does the same for the merged rows, so the returned table reports
                    // no pending changes.
                    dt.AcceptChanges();
                    dt.Merge(dtCauHinh);
                    dt.AcceptChanges();
                }
            }
			catch(Npgsql.NpgsqlException ex)
			{
				throw ex;
			}

			return dt;
		}

		
		public void Update(IEntity entity)
		{
			throw new Exception("The method or operation is not implemented.");
			
		}

        /// <summary>
        /// Stores the server-computed MD5 digest of newpass for the row with this manv.
        /// CheckPassWord compares against MD5 of the supplied text, so both must keep using the
        /// same function. An unknown manv updates no row and raises no error. The statement runs in
        /// a serializable transaction held in the trans field.
        /// </summary>
        public void Update(string manv, string newpass)
        {
            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);
                string sql = " UPDATE " + ClsTableName.DmNhanVien + " SET matkhau = MD5(:newpass) " +
                            " WHERE manv = :manv ";

                object[,] arrFilter = {{"newpass",newpass},
                                         {"manv", manv}};
                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(arrFilter));

                trans.Commit();
            }
            catch (NpgsqlException ex)
            {
                // Only an NpgsqlException triggers the explicit rollback; the exception is then
                // rethrown to the caller, and the finally block still disposes the transaction.
                trans.Rollback();
                throw ex;
            }
            finally
            {
                trans.Dispose();
            }
        }
		/// <summary>
		/// Returns every column of every employee, ordered by manv.
		/// </summary>
		public DataTable GetData()
		{	
			dt = new DataTable();
			
			try
			{
				string sql = " SELECT * FROM " + ClsTableName.DmNhanVien +" ORDER BY manv ASC ";
				
				dt = NpgsqlHelper.ExecuteDataTable(conn,CommandType.Text,sql);
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
		
		}
		/// <summary>
		/// Active employees only. COALESCE makes a NULL trangthai compare as '', so it is excluded
		/// along with every value other than '1'.
		/// </summary>
		public DataTable GetNhanVienDangLamViec()
		{	
			dt = new DataTable();
			
			try
			{
				string sql = " SELECT manv,holot,ten FROM " + ClsTableName.DmNhanVien +" WHERE COALESCE(trangthai,'') = '1' " +
                    " ORDER BY manv ASC ";
				
				dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
		
		}

        /// <summary>
        /// Narrows the active list to rows whose numeric thuchien is 1; a NULL counts as 0 and is
        /// excluded.
        /// </summary>
        public DataTable GetNhanVienThucHien()
        {
            dt = new DataTable();

            try
            {
                string sql = " SELECT manv,holot,ten FROM " + ClsTableName.DmNhanVien + " WHERE COALESCE(trangthai,'') = '1' AND COALESCE(thuchien,0) = 1 " +
                    " ORDER BY manv ASC ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;

        }

        /// <summary>
        /// Same as the active list, but also requires the text column duockham to be '1'.
        /// </summary>
        public DataTable GetNhanVienDocKetQua()
        {
            dt = new DataTable();

            try
            {
                string sql = " SELECT manv,holot,ten FROM " + ClsTableName.DmNhanVien + " WHERE COALESCE(trangthai,'') = '1' AND COALESCE(duockham,'') = '1' " +
                    " ORDER BY manv ASC ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;

        }

        /// <summary>
        /// Returns employees with duockham '1' whose unit has khoaduoc 5 and loaidv 1. The unit
        /// table is left-joined, but the COALESCE(...,0) tests fail for a missing unit, so
        /// employees without a dmdonvi row never appear. trangthai is not checked here.
        /// </summary>
        public DataTable GetNhanVienMaMay()
        {
            dt = new DataTable();

            try
            {
               string sql = " SELECT nv.manv,nv.holot || ' ' || nv.ten AS hoten " +
                    " FROM " + ClsTableName.DmNhanVien + " nv " +
               "       LEFT JOIN current.dmdonvi dv ON nv.madv = dv.madv " +
                    " WHERE COALESCE(duockham,'') = '1' AND COALESCE(dv.khoaduoc,0) = 5 AND COALESCE(dv.loaidv,0) = 1" +
                    " ORDER BY nv.manv ASC ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;

        }
		
		/// <summary>
		/// Every employee except the 'admin' account, sorted by ten, then holot, then manv. Rows
		/// with a NULL taikhoan are also left out, because NULL != 'admin' is not true in SQL.
		/// </summary>
		public DataTable GetDataNotAdmin()
		{	
			dt = new DataTable();
			
			try
			{
				string sql = " SELECT manv,holot,ten FROM " + ClsTableName.DmNhanVien +
					" WHERE taikhoan != 'admin' " +
					" ORDER BY ten,holot,manv ASC ";
				
				dt = NpgsqlHelper.ExecuteDataTable(conn,CommandType.Text,sql);
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
		
		}
		
		/// <summary>
		/// Returns all employee columns where duockham equals the given value, which is passed as a
		/// query parameter rather than pasted into the text.
		/// </summary>
		public DataTable GetDataBy(object filter)
		{
			dt = new DataTable();
			
			try
			{
				string sql = " SELECT * FROM " + ClsTableName.DmNhanVien +" nhanvien " +
					" WHERE nhanvien.duockham = :duockham " + 
					
					" ORDER BY manv ASC ";
				dt = NpgsqlHelper.ExecuteDataTable(conn,CommandType.Text,sql,new NpgsqlParameter("duockham",filter));
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
			
			
		}
		
		
		/// <summary>
		/// Returns employees matching both duockham and madv, with an extra hoten column; no
		/// trangthai filter is applied.
		/// </summary>
		public DataTable GetNhanVien(string duockham,string madv)
		{
			dt = new DataTable();
			
			try
			{
				string sql = " SELECT *,holot || ' ' || ten AS hoten " +
					" FROM " + ClsTableName.DmNhanVien + " WHERE duockham = :duockham AND madv = :madv " +
					
					" ORDER BY manv ASC ";

                object[,] arrFilter = {{"duockham", duockham},
                                         {"madv", madv}};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrFilter));
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
			
		}
		/// <summary>
		/// Returns true only when a row with this manv has matkhau equal to the server-side MD5 of
		/// password. EXISTS always yields exactly one boolean row, so a wrong password or an
		/// unknown manv gives false rather than null. A match depends on Update(manv, newpass)
		/// having stored the digest with the same MD5 call.
		/// </summary>
		public bool CheckPassWord(string manv,string password)
		{
			bool result =false;
			
			try
			{
				string sql = " SELECT " +
					"   EXISTS( " +
					"SELECT * FROM " + ClsTableName.DmNhanVien + 
					" WHERE " +
					"   manv = :manv AND " +
					"   matkhau = MD5(:password) " +
					" ) ";

                object[,] arrFilter = {{"manv", manv},
                                         {"password", password}};
                result = Convert.ToBoolean(NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrFilter)));
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			
			return result;
			
			
		}
		/// <summary>
		/// Returns the first employee row whose nameColumn equals value, or null when none matches.
		/// The column name goes into the SQL text, so it must pass IsColumnName first. A rejected
		/// name returns null without querying, the same result as no match. There is no ORDER BY,
		/// so when several rows match, the database decides which one comes first.
		/// </summary>
		public DataRow GetDataBy(string nameColumn,string value)
		{
			dt = new DataTable();
			if (!IsColumnName(nameColumn))
			{
				return null;
			}
			try
			{
				string sql = " SELECT * FROM " + ClsTableName.DmNhanVien + 
					" WHERE " + nameColumn + " = :value "; 
				
				dt = NpgsqlHelper.ExecuteDataTable(conn,CommandType.Text,sql,new NpgsqlParameter("value",value));
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			if ( dt.Rows.Count > 0 )
			{
				return dt.Rows[0];
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// Get những nhân viên có cột a = giá trị nào đó(tìm theo mã)
        /// </summary>
        /// <param name="nameColumn">Tên trường</param>
        /// <param name="value">Giá trị</param>
        /// <returns></returns>
        public DataTable GetData(string nameColumn, string value)
        {
            // Returns all matching rows rather than one. Each row gets a display column tennv
            // built as '[' manv ']' followed by two spaces, holot, a space and ten. A name
            // rejected by IsColumnName yields this empty, column-less table, so callers cannot
            // assume the columns exist. tennv is NULL if any part is NULL.
            dt = new DataTable();
            if (!IsColumnName(nameColumn))
            {
                return dt;
            }
            try
            {
                string sql = " SELECT *,'[' || manv || ']  ' ||  holot || ' ' || ten as tennv FROM " + ClsTableName.DmNhanVien +
                    " WHERE " + nameColumn + " = :value ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("value", value));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;
        }
		
		/// <summary>
		/// Looks up one employee by manv and returns the first row, or null when there is none.
		/// </summary>
		public DataRow GetNhanVien(string manv)
		{
			dt = new DataTable();
			try
			{
				string sql = " SELECT * FROM " + ClsTableName.DmNhanVien + 
					" WHERE manv = :manv "; 
				
				dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("manv", manv));
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			if ( dt.Rows.Count > 0 )
			{
				return dt.Rows[0];
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Returns holot and ten joined by a space. ExecuteScalar gives null when no row matches
		/// and DBNull when the concatenation is NULL. The ?? turns null into "", and
		/// DBNull.ToString() is already "", so both cases return an empty string.
		/// </summary>
		public string GetHoTen(string manv)
		{
			string result =  "";
			try
			{
				string sql = " SELECT (holot || ' ' || ten) AS hoten FROM " + ClsTableName.DmNhanVien + 
					" WHERE manv = :manv "; 
				
				result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("manv", manv))?.ToString()??"";
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			
			return result;
			
			
		}
		/// <summary>
		/// Maps an account name to its manv, with the same empty-string result for no match. If
		/// several employees share the account, the value comes from whichever row the database
		/// returns first.
		/// </summary>
		public string GetMaNV(string taikhoan)
		{
			string result =  "";
			try
			{
				string sql = " SELECT manv FROM " + ClsTableName.DmNhanVien + 
					" WHERE taikhoan = :taikhoan "; 
				
				result = NpgsqlHelper.ExecuteScalar(conn,CommandType.Text,sql,new NpgsqlParameter("taikhoan",taikhoan))?.ToString()??"";
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			return result;
			
		}
        /// <summary>
        /// Lấy mã CCHN
        /// </summary>
        /// <param name="manv"></param>
        /// <returns></returns>
        public string GetMaCCHN(string manv)
        {
            // Reads macc_hanhnghe_cv2348 for the employee; a missing row or a NULL value gives "".
            string result = "";
            try
            {
                string sql = " SELECT macc_hanhnghe_cv2348 FROM " + ClsTableName.DmNhanVien +
                    " WHERE manv = :manv ";

                result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("manv", manv))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;

        }


        /// <summary>
        /// Reads holot alone, with the same empty-string rule as GetHoTen.
        /// </summary>
        public string GetHolot(string manv)
        {
            string result = "";
            try
            {
                string sql = " SELECT holot FROM " + ClsTableName.DmNhanVien +
                    " WHERE manv = :manv ";

                result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("manv", manv))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;


        }
        /// <summary>
        /// Reads ten alone, with the same empty-string rule as GetHoTen.
        /// </summary>
        public string GetTen(string manv)
        {
            string result = "";
            try
            {
                string sql = " SELECT ten FROM " + ClsTableName.DmNhanVien +
                    " WHERE manv = :manv ";

                result = NpgsqlHelper.ExecuteScalar(conn, CommandType.Text, sql, new NpgsqlParameter("manv", manv))?.ToString() ?? "";
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return result;


        }
		/// <summary>
		/// Reads the diengiai of the employee's loai from dmloainv. Because of the LEFT JOIN, an
		/// employee whose loai has no match returns "", just like an unknown manv.
		/// </summary>
		public string GetLoaiNhanVien(string manv)
		{
			string result =  "";
			try
			{
				string sql = " SELECT " +
					"   loai.diengiai " +
					" FROM " +
					"   current.dmnhanvien nv " +
					"   LEFT JOIN current.dmloainv loai ON nv.loai = loai.loai " +
					" WHERE " +
					"   nv.manv = :manv "; 
				
				result = NpgsqlHelper.ExecuteScalar(conn,CommandType.Text,sql,new NpgsqlParameter("manv",manv))?.ToString()??"";
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			return result;
		}
		
		/// <summary>
		/// Reads taikhoan on the instance connection outside any transaction. The overload that
		/// takes a transaction runs the same query inside the caller's transaction.
		/// </summary>
		public string GetTaiKhoan(string manv)
		{
			string result =  "";
			try
			{
				string sql = " SELECT taikhoan FROM " + ClsTableName.DmNhanVien + 
					" WHERE manv = :manv "; 
				
				result = NpgsqlHelper.ExecuteScalar(conn,CommandType.Text,sql,new NpgsqlParameter("manv",manv))?.ToString()??"";
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			
			return result;
			
		}

        #region PTTT

        /// <summary>
        /// Kiểm tra có tồn tại manv trong bảng cấu hình bác sĩ PTTT
        /// </summary>
        /// <param name="manv"></param>
        /// <returns></returns>
        public bool CheckMaNV_PTTT(string manv, NpgsqlTransaction trans)
        {
            // Runs on the transaction it is given, so when called from UpdateNhanVienPTTT it sees
            // rows inserted earlier in that same transaction.
            string sql = " SELECT EXISTS " +
                " ( " +
                "       SELECT * " +
                "       FROM current.cauhinh_pttt_bs_phuongnam " +
                "       WHERE manv_chidinh = :manv_chidinh " +
                " ) ";
            // EXISTS always returns one boolean row, so the scalar's text is "True" or "False",
            // the two forms bool.Parse accepts.
            return bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text,sql, new NpgsqlParameter("manv_chidinh", manv))?.ToString()??"");
        }

        /// <summary>
        /// Update nhân viên
        /// </summary>
        /// <param name="dt"></param>
        public void UpdateNhanVienPTTT(DataTable dt)
        {
            // Upserts one configuration row per input row, keyed by manv_chidinh, all in one
            // serializable transaction, so an NpgsqlException leaves none of them written. dt here
            // is the parameter, not the field. The input must have manv_chidinh and manv_phauthuat
            // columns, and a DBNull cell becomes "".
            string queryInsert = " INSERT INTO current.cauhinh_pttt_bs_phuongnam (manv_chidinh,manv_phauthuat) " +
                " VALUES (:manv_chidinh,:manv_phauthuat) ";

            string queryUpdate = " UPDATE " +
                " current.cauhinh_pttt_bs_phuongnam " +
                " SET manv_phauthuat = :manv_phauthuat " +
                " WHERE manv_chidinh = :manv_chidinh ";


            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                foreach(DataRow dr in dt.Rows)
                {
                    string manv_chidinh = dr["manv_chidinh"]?.ToString() ?? "";
                    string manv_phauthuat = dr["manv_phauthuat"]?.ToString() ?? "";

                    object[,] filters = { { "manv_chidinh", manv_chidinh }, 
                                          { "manv_phauthuat",manv_phauthuat}};
                    
                    // An existing key is updated even when manv_phauthuat is blank, which stores
                    // "". A new key is inserted only when manv_phauthuat is non-blank. Example:
                    // input rows (A, X) then (A, Y) with A not yet configured. The first row
                    // inserts, the check for the second sees that insert through the same
                    // transaction, and the second row updates A to Y.
                    if (CheckMaNV_PTTT(manv_chidinh, trans))
                    {
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, queryUpdate, CreateParameters.ParamArray(filters));
                    }
                    else
                    {
                        if (!manv_phauthuat.Trim().Equals(""))
                        {
                            NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, queryInsert, CreateParameters.ParamArray(filters));
                        }
                    }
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

        /// <summary>
        /// Lấy mã nhân viên chỉ định
        /// </summary>
        /// <returns></returns>
        public DataTable GetNhanVien()
        {
            // Lists every employee as manv_chidinh, with the configured manv_phauthuat and that
            // employee's name. Employees without a configuration row get NULL in both. A local
            // table is used, so the dt field is left as it was. A manv_chidinh with more than one
            // configuration row appears once per row.
            DataTable dtCls = new DataTable();

            try
            {
                string sql = " SELECT " +
                "   nv.manv AS manv_chidinh, " +
                "           nv.holot || ' ' || nv.ten AS tennv_chidinh, " +
                "           bs_pt.manv_phauthuat, " +
                "           bs_pt.tennv_phauthuat " +
                "  FROM " +
                "     current.dmnhanvien nv " +
                "           LEFT JOIN" +
                "           ( " +
                "               SELECT  ch.manv_chidinh,ch.manv_phauthuat,nv.holot || ' ' || nv.ten AS tennv_phauthuat " +
                "               FROM    current.cauhinh_pttt_bs_phuongnam ch " +
                "                       LEFT JOIN current.dmnhanvien nv ON ch.manv_phauthuat = nv.manv " +
                "           ) bs_pt ON nv.manv = bs_pt.manv_chidinh " +
                "  ORDER BY nv.manv ";

                dtCls = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtCls;
        }
        /// <summary>
        /// Lấy mã nhân viên phẫu thuật
        /// </summary>
        /// <returns></returns>
        public DataTable GetNhanVien2()
        {
            // Returns every employee, with columns aliased to manv_phauthuat and tennv_phauthuat,
            // the same names GetNhanVien() returns for the assigned employee.
            DataTable dtCls = new DataTable();

            try
            {
                string sql = " SELECT " +
                "   nv.manv AS manv_phauthuat, " +
                "           nv.holot || ' ' || nv.ten AS tennv_phauthuat " +
                "  FROM " +
                "     current.dmnhanvien nv " +
                "  ORDER BY nv.manv ";

                dtCls = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtCls;
        }
        /// <summary>
        /// Lấy kết quả chẩn đoán
        /// </summary>
        /// <returns></returns>
        public DataTable GetTT_PT()
        {
            // Lists dmcls items whose kho is 'TT' or 'PT', with type name and configured kqcdoan.
            // COALESCE turns a missing configuration into "", which UpdateCLS_PTTT treats as
            // nothing to insert.
            DataTable dtCls = new DataTable();

            try
            {
                string sql = " SELECT " +
                "   cls.macls,cls.tencls,loai.tenloai,COALESCE(ch.kqcdoan,'') AS kqcdoan " +
                "  FROM " +
                "     current.dmcls cls " +
                "           LEFT JOIN current.dmloaicls loai ON cls.maloai = loai.maloai " +
                "           LEFT JOIN current.cauhinh_pttt_cls_phuongnam ch ON cls.macls = ch.macls " +
                "  WHERE " +
                "    cls.kho IN ('TT','PT') " +
                "  ORDER BY cls.tencls ";

                dtCls = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dtCls;
        }

        /// <summary>
        /// Kiểm tra có tồn tại macls để update
        /// </summary>
        /// <param name="macls"></param>
        /// <returns></returns>
        public bool CheckCLS_PTTT(string macls, NpgsqlTransaction trans)
        {
            // Same existence test as CheckMaNV_PTTT, keyed by macls and run on the caller's
            // transaction.
            string sql = " SELECT EXISTS " +
                " ( " +
                "       SELECT * " +
                "       FROM current.cauhinh_pttt_cls_phuongnam " +
                "       WHERE macls = :macls " +
                " ) ";

            return bool.Parse(NpgsqlHelper.ExecuteScalar(trans, CommandType.Text, sql, new NpgsqlParameter("macls", macls))?.ToString()??"");
        }
        public void UpdateCLS_PTTT(DataTable dt)
        {
            // Same upsert pattern for kqcdoan keyed by macls. Existing keys are always updated, so
            // clearing kqcdoan stores "", while new keys with a blank kqcdoan are skipped.
            // Example: a GetTT_PT row left at "" and not yet configured causes no insert.
            string queryInsert = " INSERT INTO current.cauhinh_pttt_cls_phuongnam (macls,kqcdoan) " +
                " VALUES (:macls,:kqcdoan) ";

            string queryUpdate = " UPDATE " +
                " current.cauhinh_pttt_cls_phuongnam " +
                " SET kqcdoan = :kqcdoan " +
                " WHERE macls = :macls ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                foreach (DataRow dr in dt.Rows)
                {
                    string macls = dr["macls"]?.ToString() ?? "";
                    string kqcdoan = dr["kqcdoan"]?.ToString() ?? "";

                    object[,] filters = { { "macls", macls }, 
                                          { "kqcdoan",kqcdoan}};

                    if (CheckCLS_PTTT(macls, trans))
                    {
                        NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, queryUpdate, CreateParameters.ParamArray(filters));
                    }
                    else
                    {
                        if(!kqcdoan.Trim().Equals(""))
                        {
                            NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, queryInsert, CreateParameters.ParamArray(filters));
                        }
                    }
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

        #endregion PTTT

        public string GetTaiKhoan(string manv, NpgsqlTransaction transaction)
        {
            // Has no catch, so any exception passes straight to the caller, whose own transaction
            // handling decides whether to roll back.
            string result =  "";
            
            string sql = " SELECT taikhoan FROM " + ClsTableName.DmNhanVien + 
                " WHERE manv = :manv "; 
            
            result = NpgsqlHelper.ExecuteScalar(transaction,CommandType.Text,sql,new NpgsqlParameter("manv",manv))?.ToString()??"";

            return result;
            
        }

        public DataTable GetData(string duockham)
		{	
			// Returns active employees with the given duockham, plus unit name and hoten. The
			// extra condition nhanvien.madv = donvi.madv rejects rows where the left join found no
			// unit, so employees without a dmdonvi row are excluded.
			dt = new DataTable();
			
			try
			{
				string sql = " SELECT nhanvien.*,donvi.tendv,(nhanvien.holot || ' ' || nhanvien.ten) AS hoten " +
					" FROM " + ClsTableName.DmNhanVien + " nhanvien " +
					"       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON nhanvien.madv = donvi.madv " +
					
					" WHERE nhanvien.duockham = :duockham " +
                    " AND nhanvien.madv = donvi.madv " +
                    " AND nhanvien.trangthai = '1' " +
					
					" ORDER BY nhanvien.manv ASC ";

                object[,] arrFilter = {{"duockham",duockham}};

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrFilter));
			}
			catch(NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
		
		}

        /// <summary>
        /// Lấy danh sách bác sĩ trực, được phép chỉ định, thực hiện
        /// </summary>
        /// <returns></returns>
        public DataTable GetDanhSachTruc()
        {
            // Returns active employees with duockham '1' or thuchien 1, a non-empty
            // macc_hanhnghe_cv2348 and a matching unit. Both flags come back as booleans, and each
            // row has at least one of them true.
            dt = new DataTable();

            try
            {
                string sql = " SELECT " +
                "   nhanvien.manv,nhanvien.holot,nhanvien.ten,nhanvien.madv,donvi.tendv, " +
                "           nhanvien.macc_hanhnghe_cv2348,nhanvien.chuky, " +
                "           (nhanvien.holot || ' ' || nhanvien.ten) AS hoten, " +
                "           CASE WHEN COALESCE(nhanvien.duockham,'') = '1' THEN true ELSE false END AS duockham, " +
                "           CASE WHEN COALESCE(nhanvien.thuchien,0) = 1 then true ELSE false END AS thuchien " +
                "  FROM " + ClsTableName.DmNhanVien + " nhanvien " +
                "       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON nhanvien.madv = donvi.madv " +

                "  WHERE " +
                "    (COALESCE(nhanvien.duockham,'') = '1' OR COALESCE(nhanvien.thuchien,0) = 1) AND " +
                "           nhanvien.madv = donvi.madv AND " +
                "           nhanvien.trangthai = '1' AND " +
                "           COALESCE(nhanvien.macc_hanhnghe_cv2348,'') != '' " +

                "  ORDER BY nhanvien.manv ASC ";

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;

        }

        public DataTable GetThucHienXN(string madv)
        {
            // Returns active employees of one unit, with unit name and hoten. As in
            // GetData(duockham), the madv equality drops employees whose unit is missing.
            dt = new DataTable();

            try
            {
                string sql = " SELECT nhanvien.*,donvi.tendv,(nhanvien.holot || ' ' || nhanvien.ten) AS hoten " +
                    " FROM " + ClsTableName.DmNhanVien + " nhanvien " +
                    "       LEFT JOIN " + ClsTableName.DmDonVi + " donvi ON nhanvien.madv = donvi.madv " +

                    " WHERE nhanvien.madv = :madv " +
                    " AND nhanvien.madv = donvi.madv " +
                    " AND nhanvien.trangthai = '1' " +

                    " ORDER BY nhanvien.manv ASC ";

                object[,] arrFilter = { { "madv", madv } };

                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrFilter));
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            return dt;

        }

        #region Entity support n-tier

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

        #endregion

        /// <summary>
        /// Returns true when the current time falls inside at least one weekly window stored for
        /// manv on today's weekday, and puts those matching windows into message. It returns false
        /// when nothing matches. message is always assigned, and is "" when nothing matches.
        /// </summary>
        public bool CheckLock(string manv, ref string message)
        {
            bool result = true;
            string sql = " SELECT * " +
                " FROM current.cauhinhkhoathoigiankham_tuan " +
                " WHERE COALESCE(manv, '') = :manv AND thu = :thu " +
                " ORDER BY thu,tugio,tuphut,dengio,denphut ";
            try
            {
                DateTime date = objSystem.GetCurrentDateTime();
                // DayOfWeek runs from Sunday 0 to Saturday 6, while the stored thu numbers Monday
                // as 2 up to Saturday 7. One is therefore added, and Sunday becomes 8 instead of
                // 1. Example: Wednesday is 3 and is queried as thu 4; Sunday is 0 and is queried
                // as 8.
                int thu = (int)date.DayOfWeek;
                int _thu = thu + 1;
                if(thu == 0)
                    _thu = 8;
                string tenthu = "";

                // tenthu is the label placed before each matched window in message; every
                // DayOfWeek value has a case.
                switch(thu)
                {
                    case 1:
                        tenthu = "Thứ hai";
                        break;
                    case 2:
                        tenthu = "Thứ ba";
                        break;
                    case 3:
                        tenthu = "Thứ tư";
                        break;
                    case 4:
                        tenthu = "Thứ năm";
                        break;
                    case 5:
                        tenthu = "Thứ sáu";
                        break;
                    case 6:
                        tenthu = "Thứ bảy";
                        break;
                    case 0:
                        tenthu = "Chủ nhật";
                        break;

                }

                object[,] arrFilter = { { "manv", manv }, { "thu", _thu } };
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(arrFilter));

                int count = 0;
                string smes = "";
                foreach (DataRow dr in dt.Rows)
                {
                    // Prefixing "0" lets a NULL cell parse as 0, because DBNull.ToString() is "",
                    // and leaves any digits unchanged; e.g. "7" becomes "07" and then 7.
                    int tugio = int.Parse("0" + dr["tugio"]?.ToString());
                    int tuphut = int.Parse("0" + dr["tuphut"]?.ToString());
                    int dengio = int.Parse("0" + dr["dengio"]?.ToString());
                    int denphut = int.Parse("0" + dr["denphut"]?.ToString());

                    string stu = tugio.ToString("00") + tuphut.ToString("00");
                    string sden = dengio.ToString("00") + denphut.ToString("00");
                    string shientai = date.Hour.ToString("00")  + date.Minute.ToString("00");

                    // Each time is written as four digits HHmm and prefixed with "100", so all
                    // three numbers share the same offset and compare exactly as the times do.
                    // Example: window 08:00 to 11:30 and now 09:15 give 1000800 <= 1000915 <=
                    // 1001130, so the window matches. Both ends are inclusive, so 11:30 itself
                    // still matches.
                    decimal tu = decimal.Parse("100" + stu);
                    decimal den = decimal.Parse("100" + sden);
                    decimal hientai = decimal.Parse("100" + shientai);

                    if (hientai >= tu && hientai <= den)
                    {
                        count += 1;
                        string tugiophut = tugio.ToString("00") + ":" + tuphut.ToString("00");
                        string dengiophut = dengio.ToString("00") + ":" + denphut.ToString("00");
                        // Each match adds a line of the form label [HH:mm - HH:mm]; the final Trim
                        // removes the trailing newline and space.
                        smes += tenthu + " [" + tugiophut + " - " + dengiophut + "]\n ";
                    }
                }

                message = smes.Trim();

                // With no window for today, or none containing the current time, the result is
                // false; true remains only when something matched.
                if (dt.Rows.Count == 0 || count == 0)
                {
                    result = false;
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }
            
            return result;
        }

        /// <summary>
        /// Returns true when the employee's dmnhanvien flag for today's weekday is "1", and sets
        /// message to the weekday label. It returns false and leaves message unchanged when the
        /// flag is anything else or manv has no row.
        /// </summary>
        public bool CheckLock1(string manv, ref string message)
        {
            bool result = false;
            string sql = " SELECT * " +
                " FROM current.dmnhanvien " +
                " WHERE COALESCE(manv, '') = :manv ";
            try
            {
                DateTime date = objSystem.GetCurrentDateTime();
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("manv", manv));

                if (dt.Rows.Count > 0)
                {
                    int thu = (int)date.DayOfWeek;

                    // All seven flags are read from the first row; DBNull becomes "", which never
                    // equals "1".
                    string khoa_t2 = dt.Rows[0]["khoa_t2"]?.ToString() ?? "";
                    string khoa_t3 = dt.Rows[0]["khoa_t3"]?.ToString() ?? "";
                    string khoa_t4 = dt.Rows[0]["khoa_t4"]?.ToString() ?? "";
                    string khoa_t5 = dt.Rows[0]["khoa_t5"]?.ToString() ?? "";
                    string khoa_t6 = dt.Rows[0]["khoa_t6"]?.ToString() ?? "";
                    string khoa_t7 = dt.Rows[0]["khoa_t7"]?.ToString() ?? "";
                    string khoa_cn = dt.Rows[0]["khoa_cn"]?.ToString() ?? "";

                    switch(thu)
                    {
                        case 1:
                            if (khoa_t2.Trim().Equals("1"))
                            {
                                result = true;
                                message = "thứ hai";
                            }
                            break;
                        case 2:
                            if (khoa_t3.Trim().Equals("1"))
                            {
                                result = true;
                                message = "thứ ba";
                            }
                            break;
                        case 3:
                            if (khoa_t4.Trim().Equals("1"))
                            {
                                result = true;
                                message = "thứ tư";
                            }
                            break;
                        case 4:
                            if (khoa_t5.Trim().Equals("1"))
                            {
                                result = true;
                                message = "thứ năm";
                            }
                            break;
                        case 5:
                            if (khoa_t6.Trim().Equals("1"))
                            {
                                result = true;
                                message = "thứ sáu";
                            }
                            break;
                        case 6:
                            if (khoa_t7.Trim().Equals("1"))
                            {
                                result = true;
                                message = "thứ bảy";
                            }
                            break;
                        // default handles DayOfWeek 0, Sunday, and reads khoa_cn.
                        default:
                            if (khoa_cn.Trim().Equals("1"))
                            {
                                result = true;
                                message = "chủ nhật";
                            }
                            break;
                    }
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Has the opposite sense to CheckLock. It returns true when windows are stored for manv in
        /// cauhinhkhoathoigiankham but the current time lies in none of them, and then lists every
        /// window in message. With no windows at all, or when one window contains the current time,
        /// it returns false and leaves message unchanged.
        /// </summary>
        public bool CheckLock2(string manv, ref string message)
        {
            bool result = false;
            string sql = " SELECT * " +
                " FROM current.cauhinhkhoathoigiankham " +
                " WHERE COALESCE(manv, '') = :manv " +
                " ORDER BY tugio,tuphut,dengio,denphut ";
            try
            {
                DateTime date = objSystem.GetCurrentDateTime();
                dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, new NpgsqlParameter("manv", manv));
                
                int count = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    int tugio = int.Parse("0" + dr["tugio"]?.ToString());
                    int tuphut = int.Parse("0" + dr["tuphut"]?.ToString());
                    int dengio = int.Parse("0" + dr["dengio"]?.ToString());
                    int denphut = int.Parse("0" + dr["denphut"]?.ToString());

                    string stu = tugio.ToString("00") + tuphut.ToString("00");
                    string sden = dengio.ToString("00") + denphut.ToString("00");
                    string shientai = date.Hour.ToString("00")  + date.Minute.ToString("00");

                    decimal tu = decimal.Parse("100" + stu);
                    decimal den = decimal.Parse("100" + sden);
                    decimal hientai = decimal.Parse("100" + shientai);

                    // Same offset comparison as in CheckLock, with inclusive ends; e.g. windows
                    // 07:00 to 11:00 and 13:00 to 17:00 at 12:10 give no match.
                    if (hientai >= tu && hientai <= den)
                    {
                        count += 1;
                    }
                }
                if (dt.Rows.Count > 0 && count == 0)
                {
                    result = true;
                    string smes = "";
                    foreach (DataRow dr in dt.Rows)
                    {
                        int tugio = int.Parse("0" + dr["tugio"]?.ToString());
                        int tuphut = int.Parse("0" + dr["tuphut"]?.ToString());
                        int dengio = int.Parse("0" + dr["dengio"]?.ToString());
                        int denphut = int.Parse("0" + dr["denphut"]?.ToString());
                        string tugiophut = tugio.ToString("00") + ":" + tuphut.ToString("00");
                        string dengiophut = dengio.ToString("00") + ":" + denphut.ToString("00");
                        smes += "[" + tugiophut + " - " + dengiophut + "]; ";
                    }
                    
                    // Windows are joined as "[HH:mm - HH:mm]; " with a trailing space. Trim drops
                    // that space and Substring drops the final ';', giving e.g. "[07:00 - 11:00];
                    // [13:00 - 17:00]".
                    message = smes.Trim();
                    if (!message.Equals(""))
                    {
                        message = message.Substring(0, message.Length - 1);
                    }
                }
            }
            catch (NpgsqlException ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Lấy nhân viên được phép thực hiện và khám... và có cấu hình khóa
        /// </summary>
        /// <returns></returns>
        public DataTable GetNhanVienCamThucHien()
        {
            // Returns employees with duockham '1' or thuchien 1. cocauhinh is true when the
            // employee has at least one row in cauhinhkhoathoigiankham, the daily table CheckLock2
            // reads. trangthai is not filtered.
            dt = new DataTable();

            string sql = " SELECT " +
                " nv.manv,nv.holot || ' ' || nv.ten AS hoten,dv.tendv, " +
                    "   CASE WHEN COALESCE(ch.cocauhinh, 0) > 0 THEN true ELSE false END AS cocauhinh " +
                    " FROM " +
                    "   current.dmnhanvien nv " +
                    "   LEFT JOIN current.dmdonvi dv ON nv.madv = dv.madv " +
                    "   LEFT JOIN " +
                    "   ( " +
                    "       SELECT manv, COUNT(manv) AS cocauhinh " +
                    "       FROM current.cauhinhkhoathoigiankham " +
                    "       GROUP BY manv " +
                    "   ) ch ON nv.manv = ch.manv " +
                    " WHERE " +
                    "   COALESCE(nv.duockham, '') = '1' OR COALESCE(nv.thuchien,0) = 1 " +
                    " ORDER BY nv.manv ";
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

        public DataTable GetNhanVienKhoaTuan()
        {
            // Same list, but cocauhinh comes from the weekly table cauhinhkhoathoigiankham_tuan
            // that CheckLock reads.
            dt = new DataTable();

            string sql = " SELECT " +
                " nv.manv,nv.holot || ' ' || nv.ten AS hoten,dv.tendv, " +
                    "   CASE WHEN COALESCE(ch.cocauhinh, 0) > 0 THEN true ELSE false END AS cocauhinh " +
                    " FROM " +
                    "   current.dmnhanvien nv " +
                    "   LEFT JOIN current.dmdonvi dv ON nv.madv = dv.madv " +
                    "   LEFT JOIN " +
                    "   ( " +
                    "       SELECT manv, COUNT(manv) AS cocauhinh " +
                    "       FROM current.cauhinhkhoathoigiankham_tuan " +
                    "       GROUP BY manv " +
                    "   ) ch ON nv.manv = ch.manv " +
                    " WHERE " +
                    "   COALESCE(nv.duockham, '') = '1' OR COALESCE(nv.thuchien,0) = 1 " +
                    " ORDER BY nv.manv ";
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

        public DataTable GetNhanVienCamThucHien_KhoaNgay()
        {
            // Returns each khoa_ flag as a boolean column t2 to t7 and cn, and COALESCE(...,0)
            // makes a NULL flag read false. UpdateCauHinhKhoaNgay reads these same column names
            // back and stores 1 or 0, and CheckLock1 tests the stored value as "1".
            dt = new DataTable();

            string sql = " SELECT " +
                " nv.manv,nv.holot || ' ' || nv.ten AS hoten,dv.tendv, " +
                     "   CASE WHEN COALESCE(nv.khoa_t2, 0) = 1 THEN true ELSE false END AS t2, " +
                     "   CASE WHEN COALESCE(nv.khoa_t3, 0) = 1 THEN true ELSE false END AS t3, " +
                     "   CASE WHEN COALESCE(nv.khoa_t4, 0) = 1 THEN true ELSE false END AS t4, " +
                     "   CASE WHEN COALESCE(nv.khoa_t5, 0) = 1 THEN true ELSE false END AS t5, " +
                     "   CASE WHEN COALESCE(nv.khoa_t6, 0) = 1 THEN true ELSE false END AS t6, " +
                     "   CASE WHEN COALESCE(nv.khoa_t7, 0) = 1 THEN true ELSE false END AS t7, " +
                     "   CASE WHEN COALESCE(nv.khoa_cn, 0) = 1 THEN true ELSE false END AS cn " +
                     " FROM " +
                     "   current.dmnhanvien nv " +
                     "   LEFT JOIN current.dmdonvi dv ON nv.madv = dv.madv " +

                     " WHERE " +
                     "   COALESCE(nv.duockham, '') = '1' OR COALESCE(nv.thuchien,0) = 1 " +
                     " ORDER BY nv.manv ";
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

        /// <summary>
        /// Lấy cấu hình khóa
        /// </summary>
        /// <returns></returns>
        public DataTable GetNhanVienCauHinhKhoa()
        {
            // Lists daily windows with formatted times. to_char with '00' pads to two digits but
            // reserves a leading sign position, hence the TRIM; e.g. tugio 7 and tuphut 5 give stu
            // "0705" and tu "07:05". id concatenates manv and the four raw numbers without padding
            // or separators; e.g. manv "A" with 7, 5, 11, 30 gives "A751130".
            dt = new DataTable();

            string sql = " SELECT " +
                " manv,tugio,tuphut,dengio,denphut, " +
                    "   manv || tugio || tuphut || dengio || denphut AS id, " +
                    "   TRIM(to_char(tugio,'00')) || TRIM(to_char(tuphut,'00')) AS stu, " +
                    "   TRIM(to_char(dengio,'00')) || TRIM(to_char(denphut,'00')) AS sden, " +
                    "   TRIM(to_char(tugio,'00')) || ':' || TRIM(to_char(tuphut,'00')) AS tu, " +
                    "   TRIM(to_char(dengio,'00')) || ':' || TRIM(to_char(denphut,'00')) AS den " +
                    " FROM " +
                    "   current.cauhinhkhoathoigiankham " +
                    " ORDER BY manv,tugio,tuphut,dengio,denphut ";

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

        public DataTable GetNhanVienCauHinhKhoaTuan()
        {
            // Returns weekly windows with the same formatting plus sthu. sthu is a label for thu 2
            // to 7 and the Sunday label for any other value, which covers the 8 that CheckLock
            // queries for Sunday.
            dt = new DataTable();

            string sql = " SELECT " +
                " id,manv,thu,tugio,tuphut,dengio,denphut, " +
                     "   TRIM(to_char(tugio,'00')) || TRIM(to_char(tuphut,'00')) AS stu, " +
                     "   TRIM(to_char(dengio,'00')) || TRIM(to_char(denphut,'00')) AS sden, " +
                     "   TRIM(to_char(tugio,'00')) || ':' || TRIM(to_char(tuphut,'00')) AS tu, " +
                     "   TRIM(to_char(dengio,'00')) || ':' || TRIM(to_char(denphut,'00')) AS den, " +
                     "   CASE " +
                     "       WHEN thu = 2 THEN 'Thứ hai' " +
                     "       WHEN thu = 3 THEN 'Thứ ba' " +
                     "       WHEN thu = 4 THEN 'Thứ tư' " +
                     "       WHEN thu = 5 THEN 'Thứ năm' " +
                     "       WHEN thu = 6 THEN 'Thứ sáu' " +
                     "       WHEN thu = 7 THEN 'Thứ bảy' " +
                     "       ELSE 'Chủ nhật' " +
                     "   END AS sthu " +
                     " FROM " +
                     "   current.cauhinhkhoathoigiankham_tuan " +
                     " ORDER BY manv,thu,tugio,tuphut,dengio,denphut ";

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


        /// <summary>
        /// Thêm cấu hình
        /// </summary>
        public void InsertCauHinhKhoaKham(string manv, int tugio, int tuphut, int dengio, int denphut)
        {
            // Adds one daily window in its own transaction, storing the values as given.
            // BeginTransaction runs before the try, so a failure there reaches the caller without
            // the catch or finally block running.
            string sql = "";

            trans = conn.BeginTransaction();
            try
            {
                sql = " INSERT INTO current.cauhinhkhoathoigiankham(manv,tugio,tuphut,dengio,denphut) " +
                    " VALUES(:manv,:tugio,:tuphut,:dengio,:denphut) ";

                object[,] filter = { { "manv", manv }, { "tugio", tugio }, { "tuphut", tuphut },
                                      { "dengio", dengio }, { "denphut", denphut } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(filter));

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
        ///  Thêm cấu hình - khóa theo tuần
        /// </summary>
        /// <param name="manv"></param>
        /// <param name="thu"></param>
        /// <param name="tugio"></param>
        /// <param name="tuphut"></param>
        /// <param name="dengio"></param>
        /// <param name="denphut"></param>
        public decimal InsertCauHinhKhoaKhamTuan(string manv, decimal thu, int tugio, int tuphut, int dengio, int denphut)
        {
            // Inserts a weekly window, commits, then reads back its id by matching all six values
            // on the instance connection outside the transaction. If identical rows already exist,
            // the id returned is whichever one the database yields first. A missing row makes the
            // "0" prefix parse to 0.
            decimal id = 0;
            string sql = "";

            trans = conn.BeginTransaction();
            try
            {
                sql = " INSERT INTO current.cauhinhkhoathoigiankham_tuan(manv,thu,tugio,tuphut,dengio,denphut) " +
                    " VALUES(:manv,:thu,:tugio,:tuphut,:dengio,:denphut) ";

                object[,] filter = { { "manv", manv }, { "thu", thu }, { "tugio", tugio }, { "tuphut", tuphut },
                                      { "dengio", dengio }, { "denphut", denphut } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(filter));

                // The insert is committed before the id lookup, so the lookup on conn can see the
                // new row.
                trans.Commit();


                sql = " SELECT id FROM current.cauhinhkhoathoigiankham_tuan " +
                    " WHERE manv = :manv AND thu = :thu AND tugio = :tugio AND tuphut = :tuphut AND dengio = :dengio AND denphut = :denphut ";
                id = decimal.Parse("0" + NpgsqlHelper.ExecuteScalar( conn,CommandType.Text, sql, CreateParameters.ParamArray(filter))?.ToString());
                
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

            return id;
        }

        /// <summary>
        /// Cập nhật khóa theo tuần
        /// </summary>
        /// <param name="manv"></param>
        /// <param name="thu"></param>
        /// <param name="tugio"></param>
        /// <param name="tuphut"></param>
        /// <param name="dengio"></param>
        /// <param name="denphut"></param>
        public void UpdateCauHinhKhoaKhamTuan(decimal id, string manv, decimal thu, int tugio, int tuphut, int dengio, int denphut)
        {
            // Changes a weekly window identified by id, but only if that row also belongs to manv;
            // a mismatched pair updates nothing and raises no error.
            string sql = "";

            trans = conn.BeginTransaction();
            try
            {
                sql = " UPDATE current.cauhinhkhoathoigiankham_tuan  " +
                  " SET thu = :thu, tugio = :tugio, tuphut = :tuphut, dengio = :dengio, denphut = :denphut " +
                  " WHERE id = :id AND manv = :manv";

                object[,] filter = { { "id", id }, { "manv", manv }, { "thu", thu }, { "tugio", tugio }, { "tuphut", tuphut },
                                      { "dengio", dengio }, { "denphut", denphut } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(filter));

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

        public void UpdateCauHinhKhoaNgay(DataTable dtCauHinh)
        {
            
            // Writes the seven weekday flags for each row of dtCauHinh, whose columns match
            // GetNhanVienCamThucHien_KhoaNgay's result, all in one serializable transaction.
            string sql = " UPDATE current.dmnhanvien " +
            " SET khoa_t2 = :khoa_t2,khoa_t3 = :khoa_t3,khoa_t4 = :khoa_t4,khoa_t5 = :khoa_t5,khoa_t6 = :khoa_t6,khoa_t7 = :khoa_t7,khoa_cn = :khoa_cn " +
            " WHERE manv = :manv ";

            try
            {
                trans = conn.BeginTransaction(IsolationLevel.Serializable);

                foreach (DataRow dr in dtCauHinh.Rows)
                {
                    string manv = dr["manv"]?.ToString() ?? "";
                    // Each cell must read "True" or "False" in any case, the forms bool.Parse
                    // accepts. A DBNull cell becomes "" and makes bool.Parse throw FormatException
                    // before that row is written.
                    bool t2 = bool.Parse(dr["t2"]?.ToString()??"");
                    bool t3 = bool.Parse(dr["t3"]?.ToString() ?? "");
                    bool t4 = bool.Parse(dr["t4"]?.ToString() ?? "");
                    bool t5 = bool.Parse(dr["t5"]?.ToString() ?? "");
                    bool t6 = bool.Parse(dr["t6"]?.ToString() ?? "");
                    bool t7 = bool.Parse(dr["t7"]?.ToString() ?? "");
                    bool cn = bool.Parse(dr["cn"]?.ToString()??"");

                    int khoa_t2 = t2 ? 1 : 0;
                    int khoa_t3 = t3 ? 1 : 0;
                    int khoa_t4 = t4 ? 1 : 0;
                    int khoa_t5 = t5 ? 1 : 0;
                    int khoa_t6 = t6 ? 1 : 0;
                    int khoa_t7 = t7 ? 1 : 0;
                    int khoa_cn = cn ? 1 : 0;

                    object[,] filter = { { "manv", manv }, { "khoa_t2", khoa_t2 }, { "khoa_t3", khoa_t3 }, { "khoa_t4", khoa_t4 }, { "khoa_t5", khoa_t5 },
                                      { "khoa_t6", khoa_t6 }, { "khoa_t7", khoa_t7 }, { "khoa_cn", khoa_cn } };

                    NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(filter));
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

        /// <summary>
        /// Xóa cấu hình
        /// </summary>
        public void DeleteCauHinhKhoaKham(string manv, int tugio, int tuphut, int dengio, int denphut)
        {
            // Removes every daily window of manv whose four time values all match, so duplicate
            // copies of the same window are deleted together.
            string sql = "";

            trans = conn.BeginTransaction();
            try
            {
                sql = " DELETE FROM current.cauhinhkhoathoigiankham " +
                    " WHERE " +
                    "   manv = :manv AND " +
                    "   tugio = :tugio AND " +
                    "   tuphut = :tuphut AND " +
                    "   dengio = :dengio AND " +
                    "   denphut = :denphut ";

                object[,] filter = { { "manv", manv }, { "tugio", tugio }, { "tuphut", tuphut },
                                      { "dengio", dengio }, { "denphut", denphut } };

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(filter));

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
        /// Xóa cấu hình khóa tuần
        /// </summary>
        /// <param name="id"></param>
        public void DeleteCauHinhKhoaKhamTuan(decimal id)
        {
            // Deletes the weekly window with this id; an unknown id deletes nothing and raises no
            // error.
            string sql = "";

            trans = conn.BeginTransaction();
            try
            {
                sql = " DELETE FROM current.cauhinhkhoathoigiankham_tuan " +
                    " WHERE " +
                    "   id = :id ";

                NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, 
                    new NpgsqlParameter("id",id));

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


    }
}
