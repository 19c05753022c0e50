using System;
using System.Data;
using Npgsql;

namespace LibraryApp
{
    /// <summary>
    /// This workstation's configuration for a module: the row of current.cauhinhmay whose tenmayw is
    /// this computer's name. Every value is "" when the workstation is not configured yet.
    /// </summary>
    public class CauHinhMay
    {
        public string Module { get; private set; }
        public string Madv { get; private set; }
        public string Tendv { get; private set; }
        public string Maphong { get; private set; }
        public string Tenphong { get; private set; }
        public string Tenmay { get; private set; }
        public string Tenmayw { get; private set; }

        public CauHinhMay(FrmCauHinhMay.HopitalModule module)
        {
            Module = module.ToString();
            Tenmayw = Environment.MachineName;
            Madv = Tendv = Maphong = Tenphong = Tenmay = "";
            DataRow dr = GetRow(Tenmayw, Module);
            if (dr != null)
            {
                Madv = dr["madv"].ToString();
                Tendv = dr["tendv"].ToString();
                Maphong = dr["maphong"].ToString();
                Tenphong = dr["tenphong"].ToString();
                Tenmay = dr["tenmay"].ToString();
            }
        }

        /// <summary>The configuration row of a workstation for a module, with its room's name; null when there is none.</summary>
        internal static DataRow GetRow(string tenmayw, string module)
        {
            string sql = " SELECT c.madv, c.tendv, c.maphong, COALESCE(p.tenphong,'') AS tenphong, c.tenmay " +
                         " FROM current.cauhinhmay c " +
                         "      LEFT JOIN current.dmphong p ON p.maphong = c.maphong AND p.madv = c.madv " +
                         " WHERE UPPER(c.tenmayw) = UPPER(@tenmayw) AND UPPER(c.module) = UPPER(@module) LIMIT 1 ";
            DataTable dt = NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text, sql,
                new NpgsqlParameter("@tenmayw", tenmayw), new NpgsqlParameter("@module", module));
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }
    }
}
