using Npgsql;

namespace LibraryApp
{
    /// <summary>
    /// Parameters from name/value pairs, as LORDELIX.DALCLS.DataAdapter.CreateParameters builds them; that body
    /// sits in a part above this library, so it cannot be pointed at from here.
    /// </summary>
    public static class CreateParameters
    {
        /// <summary>Each row i of p becomes one parameter named p[i,0] with the value p[i,1].</summary>
        public static NpgsqlParameter[] ParamArray(object[,] p)
        {
            var par = new NpgsqlParameter[p.GetLength(0)];
            for (int i = 0; i < par.Length; i++)
                par[i] = new NpgsqlParameter(p[i, 0]?.ToString() ?? "", p[i, 1]);
            return par;
        }
    }
}
