/*
 * Loads every row of current.dmttdv, sorted by tenttdv ascending, into a new DataTable over the
 * constructor's connection; database errors propagate to the caller.
 */
using System;
using System.Data;

using Npgsql;

#nullable disable

namespace LORDELIX.ThongTinKSK.DAL
{
	internal class TTDVAdapter
	{
		private NpgsqlConnection conn;
		private DataTable dt;

		public TTDVAdapter(NpgsqlConnection conn)
		{
			this.conn = conn;
		}

		public DataTable GetData()
		{
			dt = new DataTable();
			try
			{
				String sql = " SELECT * FROM current.dmttdv ORDER BY tenttdv ASC ";

				dt = NpgsqlHelper.ExecuteDataTable(conn, CommandType.Text, sql);
			}
			catch (NpgsqlException ex)
			{
				throw ex;
			}
			return dt;
		}
	}
}
