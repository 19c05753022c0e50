using Npgsql;

namespace LibraryApp
{
    /// <summary>
    /// Parameters from a {name, value} table (the same helper 008 and 003 keep in their own namespaces).
    /// A null value is sent as NULL by NpgsqlHelper.
    /// </summary>
    public static class CreateParameters
    {
        public static NpgsqlParameter[] ParamArray(object[,] p)
        {
            var ps = new NpgsqlParameter[p.GetLength(0)];
            for (int i = 0; i < ps.Length; i++)
                ps[i] = new NpgsqlParameter(p[i, 0]?.ToString() ?? "", p[i, 1]);
            return ps;
        }
    }
}
