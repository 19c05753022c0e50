/*
 * Reads, fills, updates and submits health-check records in current.dmthongtinksk, all over the
 * one NpgsqlConnection handed to the constructor, which must already be open for the transactions
 * to start. Insert copies qualifying registrations in with trangthai 0. GetThongTinKSK lists rows
 * whose trangthai is not 1 and GetThongTinKSKDaGui lists rows where it is 1, so UpdateTrangThai
 * moves a row from the first list to the second and UpdateGuiLai moves it back. DeleteGKSK removes
 * records whose registration is gone from current.psdangky. SendData and CTS post JSON to
 * caller-supplied URLs with RestSharp and return text from the reply.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

using Npgsql;
using RestSharp;
using Newtonsoft.Json;
using LORDELIX.ThongTinKSK.CLASSES;

#nullable disable

namespace LORDELIX.ThongTinKSK.DAL
{
	internal class ThongTinKSKAdapter
	{
		private NpgsqlConnection conn;
		/// <summary>
		/// Holds the transaction of the write in progress; every writing method overwrites it, so
		/// one adapter must not run two writes at the same time.
		/// </summary>
		private NpgsqlTransaction trans;
		/// <summary>
		/// Result holder reused by the read methods; each one replaces it with a fresh table before
		/// querying, so it reflects only the latest call.
		/// </summary>
		private DataTable dt;

		/// <summary>
		/// Keeps the caller's connection; the adapter never opens or closes it.
		/// </summary>
		public ThongTinKSKAdapter(NpgsqlConnection conn)
		{
			this.conn = conn;
		}

		/// <summary>
		/// Finds dmthongtinksk rows whose makb has no matching current.psdangky row and deletes
		/// them all with one DELETE inside a transaction; when none are orphaned, nothing is
		/// written and no transaction is opened.
		/// </summary>
		public void DeleteGKSK()
		{
			dt = new DataTable();
			try
			{
				String sql = " SELECT makb " +
							 " FROM current.dmthongtinksk d " +
							 " WHERE NOT EXISTS( " +
							 "     SELECT 1 " +
							 "     FROM current.psdangky p " +
							 "     WHERE p.makb = d.makb " +
							 " )";

				dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
				String makb = "";
				if (dt.Rows.Count > 0)
				{
					trans = conn.BeginTransaction();
					// Builds the IN list by quoting each makb and doubling embedded single quotes,
					// so makb values A1 and x'y become 'A1','x''y'.
					makb = String.Join(",", dt.AsEnumerable().Select(row => $"'{row["makb"]?.ToString().Replace("'", "''")}'"));
					sql = " DELETE FROM current.dmthongtinksk " +
						  " WHERE makb IN (" + makb + ")";


					NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql);

					trans.Commit();
				}
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Copies every registration that has a patient, a commune in dmxa4750, a khambenh row and
		/// an object type with bhyt = 4, together with the hospital named by the system setting
		/// mabvbh; makb values already present are skipped, so rerunning over the same days adds
		/// nothing twice.
		/// </summary>
		public decimal Insert(DateTime ngaykham, DateTime denngay)
		{
			decimal id = 0;

			String sngaykham = ngaykham.ToString("dd/MM/yyyy");
			try
			{
				// The filter reads ngaydk's day, month and year: month and year must equal
				// ngaykham's, and the day must lie between ngaykham's day and denngay's day, so
				// ngaykham on day 5 and denngay on day 20 select days 5 to 20 of ngaykham's month.
				// An issuing place longer than 30 characters is stored as null.
				String sql = "INSERT INTO current.dmthongtinksk(makb, ngaykham, hoten, gioitinh, ngaysinh, " +
							 " diachithuongtru, maxa_thuongtru, mahuyen_thuongtru, matinh_thuongtru, socmnd_passport, " +
							 " ngaythangnamcap, noicap, idbenhvien, benhvien, trangthai) " +
							 " SELECT ps.makb, ps.ngaydk, (bn.holot || ' ' || " +
							 " bn.ten) as hoten, bn.gioitinh, bn.ngaysinh, bn.diachi, xa.maxa, xa.mahuyen,  " +
							 " xa.matinh, bn.cmnd, bn.ngaycap, " +
							 " CASE WHEN length(bn.noicap) <= 30 THEN bn.noicap ELSE null END as noicap, st.giatri, bv.tenbv, 0 " +
							 " FROM CURRENT.psdangky ps " +
							 " JOIN CURRENT.dmbenhnhan bn ON bn.mabn = ps.mabn " +
							 " JOIN current.dmxa4750 xa ON xa.id = bn.maxa " +
							 " JOIN current.system st ON st.tents = 'mabvbh' " +
							 " JOIN current.dmdoituong dt ON ps.madt = dt.madt AND dt.bhyt = 4 " +
							 " JOIN current.dmbenhvien bv ON bv.mabv = st.giatri " +
							 " JOIN current.khambenh kb ON kb.makb = ps.makb " +
							 " WHERE NOT EXISTS (SELECT 1 FROM current.dmthongtinksk WHERE makb = ps.makb) " +
							 " AND date_part('day', ps.ngaydk) >= " + ngaykham.ToString("dd") +
							 " AND date_part('month', ps.ngaydk) = " + ngaykham.ToString("MM") +
							 " AND date_part('year', ps.ngaydk) = " + ngaykham.ToString("yyyy") +
							 " AND date_part('day', ps.ngaydk) <= " + denngay.ToString("dd") +
							 ";";
				Object[,] param = {
										{"ngaykham", sngaykham}
										};

				NpgsqlHelper.ExecuteNonQuery(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}

			// Nothing assigns id after its initialisation, so a successful call returns 0.
			return id;
		}

		/// <summary>
		/// Base64 of the text's UTF-8 bytes, so non-ASCII characters round-trip through
		/// Base64Decode.
		/// </summary>
		public string Base64Encode(string plainText)
		{
			var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
			return Convert.ToBase64String(plainTextBytes);
		}

		/// <summary>
		/// Decodes Base64 to bytes and reads them as UTF-8; input that is not valid Base64 throws
		/// FormatException.
		/// </summary>
		public string Base64Decode(string base64EncodedData)
		{
			var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
			return Encoding.UTF8.GetString(base64EncodedBytes);
		}

		/// <summary>
		/// Lists records in the same day window as Insert, applied to sk.ngaykham, that are not
		/// marked sent, ordered by makb; formatted copies of the stored values come first, then
		/// every raw column through sk.*.
		/// </summary>
		public DataTable GetThongTinKSK(DateTime ngaykham, DateTime denngay)
		{
			dt = new DataTable();

			String sngaykham = ngaykham.ToString("dd/MM/yyyy");
			try
			{
				// Fallbacks: so becomes empty when null, ngay_ket_luan becomes today's date,
				// noicap becomes a fixed authority name when null or empty, and nongdocon,
				// dvinongdocon, ketluan and matuy become '0'. nu gets 'X' when gioitinh is 0 or
				// null, nam when it is 1. The test trangthai != 1 also drops rows whose trangthai
				// is NULL, since that comparison yields NULL.
				String sql = " SELECT CASE WHEN COALESCE(sk.so,'') = '' THEN '' ELSE sk.so END AS so, TO_CHAR(COALESCE(sk.ngayketluan, CURRENT_DATE), 'DD/MM/YYYY') AS ngay_ket_luan, " +
							 " cast(to_char(sk.ngaykhamlai, 'ddMMyyyy') as varchar) as ngay_kham_lai, sk.ngaysinh as ngay_sinh, sk.ngaythangnamcap as ngaythangnam_cap, " +
							 " cast(to_char(sk.ngaysinh, 'ddMMyyyy') as varchar) ngaysinh,cast(to_char(sk.ngaythangnamcap, 'ddMMyyyy') as varchar) ngaythangnamcap,  " +
							 " false as checkbox, sk.gioitinh, sk.signdata,CASE WHEN COALESCE(sk.noicap,'Cục CSQLHC về TTXH') = '' THEN 'Cục CSQLHC về TTXH' ELSE sk.noicap END AS noicap, " +
							 " cast(to_char(sk.ngaysinh, 'dd/MM/yyyy') as varchar) ns, cast(to_char(sk.ngayketluan, 'dd/MM/yyyy') as varchar) nkl, cast(to_char(sk.ngaykhamlai, 'dd/MM/yyyy') as varchar) nkl, cast(to_char(sk.ngaythangnamcap, 'dd/MM/yyyy') as varchar) ntnc, CASE WHEN COALESCE(sk.gioitinh,0) = 0 THEN 'X' || '' ELSE '' END AS nu,  " +
							 " CASE WHEN COALESCE(sk.gioitinh,0) = 1 THEN 'X' || '' ELSE '' END AS nam, " +
							 " cast(to_char(sk.ngaykham, 'dd/MM/yyyy') as varchar) as ngaykham, COALESCE(sk.nongdocon,'0') as nongdocon, COALESCE(sk.dvinongdocon,'0') as dvinongdocon, COALESCE(sk.ketluan,'0') as ketluan,COALESCE(sk.matuy,'0') as matuy, sk.* " +
							 " FROM \t" +
							 "current.dmthongtinksk sk " +
							 " WHERE \t" +
							 " date_part('day', sk.ngaykham) >= " + ngaykham.ToString("dd") +
							 " and date_part('month',sk.ngaykham) = " + ngaykham.ToString("MM") +
							 " AND date_part('year',sk.ngaykham) = " + ngaykham.ToString("yyyy") +
							 " AND date_part('day', sk.ngaykham) <= " + denngay.ToString("dd") +
							 " AND sk.trangthai != 1" +
							 " ORDER BY sk.makb ";
				Object[,] param = { { "ngaykham", sngaykham } };

				dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
		}
		/// <summary>
		/// Same day window and ordering as GetThongTinKSK but for rows with trangthai = 1; here
		/// ngay_ket_luan and ngay_kham_lai stay raw dates with no fallback to today, and the
		/// formatted ngaykham has no alias.
		/// </summary>
		public DataTable GetThongTinKSKDaGui(DateTime ngaykham, DateTime denngay)
		{
			dt = new DataTable();
			String sngaykham = ngaykham.ToString("dd/MM/yyyy");
			try
			{
				string sql = " SELECT CASE WHEN COALESCE(sk.so,'') = '' THEN '' ELSE sk.so END AS so, sk.ngayketluan as ngay_ket_luan, " +
							 " sk.ngaykhamlai as ngay_kham_lai, sk.ngaysinh as ngay_sinh, sk.ngaythangnamcap as ngaythangnam_cap,  " +
							 " cast(to_char(sk.ngaysinh, 'ddMMyyyy') as varchar) ngaysinh,cast(to_char(sk.ngaythangnamcap, 'ddMMyyyy') as varchar) ngaythangnamcap,  " +
							 " false as checkbox, sk.gioitinh, sk.signdata,CASE WHEN COALESCE(sk.noicap,'Cục CSQLHC về TTXH') = '' THEN 'Cục CSQLHC về TTXH' ELSE sk.noicap END AS noicap, " +
							 " cast(to_char(sk.ngaysinh, 'dd/MM/yyyy') as varchar) ns, cast(to_char(sk.ngayketluan, 'dd/MM/yyyy') as varchar) nkl, cast(to_char(sk.ngaykhamlai, 'dd/MM/yyyy') as varchar) nkl, cast(to_char(sk.ngaythangnamcap, 'dd/MM/yyyy') as varchar) ntnc, CASE WHEN COALESCE(sk.gioitinh,0) = 0 THEN 'X' || '' ELSE '' END AS nu,  " +
							 " CASE WHEN COALESCE(sk.gioitinh,0) = 1 THEN 'X' || '' ELSE '' END AS nam, " +
							 " cast(to_char(sk.ngaykham, 'dd/MM/yyyy') as varchar) , COALESCE(sk.nongdocon,'0') as nongdocon, COALESCE(sk.dvinongdocon,'0') as dvinongdocon, COALESCE(sk.ketluan,'0') as ketluan,COALESCE(sk.matuy,'0') as matuy, sk.* " +
							 " FROM \t" +
							 "current.dmthongtinksk sk " +
							 " WHERE \t" +
							 " date_part('day', sk.ngaykham) >= " + ngaykham.ToString("dd") +
							 " and date_part('month',sk.ngaykham) = " + ngaykham.ToString("MM") +
							 " AND date_part('year',sk.ngaykham) = " + ngaykham.ToString("yyyy") +
							 " AND date_part('day', sk.ngaykham) <= " + denngay.ToString("dd") +
							 " AND sk.trangthai = 1" +
							 " ORDER BY sk.makb ";
				Object[,] param = { { "ngaykham", sngaykham } };

				dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}

			return dt;
		}
		/// <summary>
		/// Returns trangthai of the record with this makb as text; a NULL value comes back empty
		/// because DBNull converts to empty text.
		/// </summary>
		public string GetTrangThai(string makb)
		{
			dt = new DataTable();
			try
			{
				String sql = " SELECT trangthai " +
							 " FROM current.dmthongtinksk " +
							 " WHERE makb = :makb";

				Object[,] param = {
										{"makb", makb}
									};
				dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}

			// With no matching row Rows[0] throws IndexOutOfRangeException; with several, only the
			// first returned is read.
			return dt.Rows[0]["trangthai"]?.ToString() ?? "";
		}

		/// <summary>
		/// Returns the greatest so ending with ngaylv, or empty text when no row matches.
		/// </summary>
		public string GetSo(string ngaylv)
		{
			dt = new DataTable();
			try
			{
				String sql = " SELECT COALESCE(so,'0') as so " +
							 " FROM current.dmthongtinksk " +
							 " WHERE so LIKE @ngaylv ORDER BY so DESC LIMIT 1;";

				// The leading % makes LIKE a suffix match; ordering is textual, so '9' plus the
				// suffix ranks above '10' plus the suffix, and only values of equal width compare
				// like numbers.
				Object[,] param = {
										{"ngaylv", "%"+ngaylv}
									};
				dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql, CreateParameters.ParamArray(param));
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}
			if (dt != null && dt.Rows.Count > 0)
			{
				return dt.Rows[0]["so"]?.ToString() ?? "";
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Overwrites every editable column of the record found by makb in one serializable
		/// transaction, with makb assigned to itself; each placeholder must have an entry in param
		/// whose name matches it without the colon.
		/// </summary>
		public void UpdateSua(String so, String makb, String hangbanglai, DateTime ngayketluan, String nongdocon, String dvinongdocon, String matuy, String bacsyketluan, String ketluan, DateTime ngaykhamlai, String lydo, String tinhtrangbenh, String state, DateTime ngaykham, String hoten, decimal gioitinh, DateTime ngaysinh, string diachithuongtru, string maxa_thuongtru, string mahuyen_thuongtru, string matinh_thuongtru, string socmnd_passport, DateTime ngaythangnamcap, string noicap, String idbenhvien, String benhvien
			                                                       )
		{
			try
			{
				// Under Serializable, PostgreSQL aborts the write with a serialization error if a
				// concurrent transaction conflicts, and that surfaces here as NpgsqlException.
				trans = conn.BeginTransaction(IsolationLevel.Serializable);
				String sql = " UPDATE current.dmthongtinksk SET so = :so, hangbanglai = :hangbanglai," +
							 "ngayketluan = :ngayketluan, " +
							 " nongdocon = :nongdocon, dvinongdocon = :dvinongdocon, matuy = :matuy, bacsyketluan = :bacsyketluan, " +
							 " ketluan = :ketluan, ngaykhamlai = :ngaykhamlai, lydo = :lydo, tinhtrangbenh = :tinhtrangbenh, " +
							 " state = :state, makb = :makb, ngaykham = :ngaykham, hoten = :hoten, gioitinh = :gioitinh, ngaysinh = :ngaysinh, diachithuongtru = :diachithuongtru, maxa_thuongtru = :maxa_thuongtru, mahuyen_thuongtru = :mahuyen_thuongtru, " +
							 " matinh_thuongtru = :matinh_thuongtru, socmnd_passport = :socmnd_passport, ngaythangnamcap = :ngaythangnamcap, noicap = :noicap, idbenhvien = :idbenhvien, benhvien = :benhvien " +
							 " WHERE makb = :makb ";

				Object[,] param = {
										{"so", so},
										{"hangbanglai", hangbanglai},
										{"ngayketluan", ngayketluan},
										{"nongdocon", nongdocon},
										{"dvinongdocon", dvinongdocon},
										{"matuy", matuy},
										{"bacsyketluan", bacsyketluan},
										{"ketluan", ketluan},
										{"ketluan", ketluan},
										{"ngaykhamlai", ngaykhamlai},
										{"lydo", lydo},
										{"tinhtrangbenh", tinhtrangbenh},
										{"state", state},
										{"makb", makb},
										{"ngaykham", ngaykham},
										{"hoten", hoten},
										{"gioitinh", gioitinh},
										{"ngaysinh", ngaysinh},
										{"diachithuongtru", diachithuongtru},
										{"maxa_thuongtru", maxa_thuongtru},
										{"mahuyen_thuongtru", mahuyen_thuongtru},
										{"matinh_thuongtru", matinh_thuongtru},
										{"socmnd_passport", socmnd_passport},
										{"ngaythangnamcap", ngaythangnamcap},
										{"noicap", noicap},
										{"idbenhvien", idbenhvien},
										{"benhvien", benhvien},
									};
				NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));

				trans.Commit();
			}
			catch (NpgsqlException ex)
			{
				// Only NpgsqlException triggers this explicit rollback before rethrowing; any
				// other exception leaves the uncommitted transaction to the Dispose in finally,
				// which rolls it back.
				trans.Rollback();
				throw ex;
			}
			finally
			{
				trans.Dispose();
			}
		}
		/// <summary>
		/// The row is chosen by makb only. ngaykham must be dd/MM/yyyy, otherwise the parse throws
		/// before any transaction starts.
		/// </summary>
		public bool UpdateSignData(string makb, string ngaykham, string base64)
		{
			try
			{
				var dt = DateTime.ParseExact(ngaykham, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

				string dtstring = dt.ToString("dd/MM/yyyy");
				// signdata receives the base64 text as given, with no decoding or validation.
				trans = conn.BeginTransaction(IsolationLevel.Serializable);
				String sql = " UPDATE current.dmthongtinksk SET signdata = :signdata WHERE makb = :makb ";

				Object[,] param = {
										{"makb", makb},
										{"ngaykham", dtstring},
										{"signdata", base64},
									};
				NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));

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
			// Success returns true; every failure leaves by exception, so false is never returned.
			return true;
		}
		/// <summary>
		/// Posts JSON with manv and filebase64 to url and returns the database64 field of the JSON
		/// reply; db is placed verbatim between quotes, so it must already be Base64 text.
		/// </summary>
		public string CTS(string manv, string db, string url)
		{
			var client = new RestClient(url);
			client.Timeout = -1;
			var request = new RestRequest(Method.POST);
			request.AddHeader("Content-Type", "application/json");
			var jsonbody = "{\"manv\":\"" + manv + "\",\"filebase64\":\"" + db + "\"}";
			request.AddParameter("application/json", jsonbody, ParameterType.RequestBody);
			IRestResponse response = client.Execute(request);
			var objData = JsonConvert.DeserializeObject<ResponseData>(response.Content);
			return objData.database64;
		}
		/// <summary>
		/// Sends one record to the API at url, with the account in Username and Password headers,
		/// and returns the reply's MSG_TEXT on HTTP 200. After the request, failures come back as
		/// error text instead of exceptions, so callers must inspect the returned string.
		/// </summary>
		public string SendData(string taikhoan, string matkhau, string url, string so, string hoten, string gioitinh, string ngaysinh, string diachi, string matinh, string mahuyen, string maxa, string cmnd, string ngaycap, string noicap, string mabv, string tenbv, string nongdocon, string dvinongdocon, string matuy, string ngayketluan, string bacsyketluan, string ketluan, string hangbanglai, string ngaykhamlai, string lydo, string tinhtrangbenh, string state, string signdata)
		{
			// ngaysinh, ngaycap, ngayketluan and ngaykhamlai must be dd/MM/yyyy; a bad one throws
			// FormatException before anything is sent.
			DateTime dtngaysinh = DateTime.ParseExact(ngaysinh, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

			DateTime dtngaycap = DateTime.ParseExact(ngaycap, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

			DateTime dtngayketluan = DateTime.ParseExact(ngayketluan, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

			DateTime dtngaykhamlai = DateTime.ParseExact(ngaykhamlai, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

			string dtngaysinhstring = dtngaysinh.ToString("dd/MM/yyyy");
			string dtngaycapstring = dtngaycap.ToString("dd/MM/yyyy");
			string dtngayketluanstring = dtngayketluan.ToString("dd/MM/yyyy");
			string dtngaykhamlaistring = dtngaykhamlai.ToString("dd/MM/yyyy");
			var client = new RestClient(url);
			client.Timeout = -1;
			var request = new RestRequest(Method.POST);
			request.AddHeader("Username", taikhoan);
			request.AddHeader("Password", matkhau);
			request.AddHeader("Content-Type", "application/json");
			// Values are concatenated verbatim between quotes; the four dates go out as dd/MM/yyyy
			// and gioitinh is sent as text under GIOITINHVAL.
			var Body = @"{""SO"":""" + so + @""",""HOTEN"":""" + hoten + @""",""GIOITINHVAL"":""" + gioitinh + @""",""NGAYSINH"":""" + dtngaysinhstring + @""",""DIACHITHUONGTRU"":""" + diachi + @""",""MATINH_THUONGTRU"":""" + matinh + @""",""MAHUYEN_THUONGTRU"":""" + mahuyen + @""" ,""MAXA_THUONGTRU"":""" + maxa + @""",""SOCMND_PASSPORT"":""" + cmnd + @""", ""NGAYTHANGNAMCAPCMND"":""" + dtngaycapstring + @""",""NOICAP"":""" + noicap + @""",""IDBENHVIEN"":""" + mabv + @""",""BENHVIEN"":""" + tenbv + @""",""NONGDOCON"":""" + nongdocon + @""",""DVINONGDOCON"":""" + dvinongdocon + @""",""MATUY"":""" + matuy + @""",""NGAYKETLUAN"":""" + dtngayketluanstring + @""",""BACSYKETLUAN"":""" + bacsyketluan + @""",""KETLUAN"":""" + ketluan + @""",""HANGBANGLAI"":""" + hangbanglai + @""",""NGAYKHAMLAI"":""" + dtngaykhamlaistring + @""",""LYDO"":""" + lydo + @""",""TINHTRANGBENH"":""" + tinhtrangbenh + @""",""STATE"":""" + state + @""",""SIGNDATA"":""" + signdata + @""" }";
			request.AddParameter("application/json", Body, ParameterType.RequestBody);
			IRestResponse response = client.Execute(request);
			// A failed connection also lands in the non-OK branch, since RestSharp reports it
			// through the status code instead of throwing.
			if (response.StatusCode == System.Net.HttpStatusCode.OK)
			{
				try
				{
					ResponseData responseData = JsonConvert.DeserializeObject<ResponseData>(response.Content);
					return responseData.MSG_TEXT;

				}
				catch (Exception ex)
				{
					return "Lỗi khi xử lý phản hồi: " + ex.Message;
				}
			}
			else
			{
				return "Lỗi kết nối với API. Mã lỗi: " + response.StatusCode.ToString();
			}
		}
		/// <summary>
		/// Hex MD5 of the text's UTF-8 bytes: 16 digest bytes become 32 lowercase hex characters,
		/// each byte padded to two digits, so 0x0A gives 0a.
		/// </summary>
		public string GetMD5(string txt)
		{
			string sMD5Hash = "";
			byte[] b = Encoding.UTF8.GetBytes(txt);
			MD5CryptoServiceProvider CSP =
				new MD5CryptoServiceProvider();
			b = CSP.ComputeHash(b);
			foreach (byte bTemp in b)
			{
				sMD5Hash += bTemp.ToString("x2");
			}
			return sMD5Hash;
		}
		//Cập nhật trạng thái sau khi đẩy thành công
		public Boolean UpdateTrangThai(string makb, string ngaykham)
		{
			try
			{
				trans = conn.BeginTransaction(IsolationLevel.Serializable);
				// Matches by makb and by ngaykham rendered as zero-padded dd/MM/yyyy text; an
				// argument in any other form matches no row, nothing changes, and true is still
				// returned.
				String sql = " UPDATE current.dmthongtinksk SET trangthai = 1 WHERE makb = :makb AND cast(to_char(ngaykham, 'dd/MM/yyyy') as varchar) = :ngaykham ";

				Object[,] param = { { "makb", makb }, { "ngaykham", ngaykham } };
				NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));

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
			return true;
		}
		/// <summary>
		/// Resets trangthai to 0 with the same makb and dd/MM/yyyy text match as UpdateTrangThai,
		/// putting the record back into GetThongTinKSK's list.
		/// </summary>
		public Boolean UpdateGuiLai(string makb, string ngaykham)
		{
			try
			{
				trans = conn.BeginTransaction(IsolationLevel.Serializable);
				String sql = " UPDATE current.dmthongtinksk SET trangthai = 0 WHERE makb = :makb AND cast(to_char(ngaykham, 'dd/MM/yyyy') as varchar) = :ngaykham ";

				Object[,] param = { { "makb", makb }, { "ngaykham", ngaykham } };
				NpgsqlHelper.ExecuteNonQuery(trans, CommandType.Text, sql, CreateParameters.ParamArray(param));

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
			return true;
		}
	}
}
