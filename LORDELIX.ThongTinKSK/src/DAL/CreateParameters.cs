/*
 * Turns an n-by-2 object array of name/value pairs into Npgsql parameters, one per row in order; a
 * null name becomes empty.
 */
using System;
using Npgsql;

namespace LORDELIX.ThongTinKSK.DAL
{
	public sealed class CreateParameters
	{
		public static NpgsqlParameter[] ParamArray(Object[,] p)
		{
			NpgsqlParameter param;
			NpgsqlParameter[] sqlParams = new NpgsqlParameter[p.GetLength(0)];
			for (var i = 0; i < p.GetLength(0); i++)
			{
				param = new NpgsqlParameter();
				param.ParameterName = p[i, 0]?.ToString() ?? "";
				param.Value = p[i, 1];
				sqlParams[i] = param;
			}

			return sqlParams;
		}
	}
}
