/*
 * Turns a two-column object array into Npgsql parameters, one per row and in row order. Column 0
 * gives the name, with null becoming an empty string, and column 1 gives the value.
 */
using Npgsql;
using System.Data.Common;

namespace LORDELIX.DALCLS.DataAdapter
{
    public sealed class CreateParameters
    {
        public static NpgsqlParameter[] ParamArray(object[,] p)
        {
            NpgsqlParameter param;
            NpgsqlParameter[] par = new NpgsqlParameter[p.GetLength(0)];
            for (int i = 0; i < p.GetLength(0); i++)
            {
                param = new NpgsqlParameter();
                param.ParameterName = p[i, 0]?.ToString() ?? "";
                param.Value = p[i, 1];
                par[i] = param;
            }
            return par;
        }
    }
}
