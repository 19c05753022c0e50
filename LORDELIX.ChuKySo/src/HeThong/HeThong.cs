using Npgsql;

namespace HeThong.PosgDAO
{
    /// <summary>The shared helper under the name the signing part uses.</summary>
    public class NpgsqlHelper : LibraryApp.NpgsqlHelper { }
}

namespace HeThong.Core
{
    /// <summary>The parameter builder under the name the signing part uses; the body is the data layer's.</summary>
    public static class CreateParameters
    {
        public static NpgsqlParameter[] ParamArray(object[,] p)
        {
            return LORDELIX.DALCLS.DataAdapter.CreateParameters.ParamArray(p);
        }
    }
}
