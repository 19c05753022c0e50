using System;
using System.Collections.Generic;
using System.Data;
using Janus.Windows.Ribbon;
using LibraryApp;
using Npgsql;

namespace Role
{
    /// <summary>
    /// Applies rights to a ribbon. A right is a row of current.psquyennhom (manhom, chucnang, xem,
    /// nhap, xuat, xoa, chinh, admin, fullcontrol) for a group the account is in (current.psndnhom);
    /// chucnang is a command's Key, or the module's name for rights on the whole module.
    /// </summary>
    public class ClsBRole
    {
        /// <summary>
        /// The Keys of the tabs the rights screen leaves out (each followed by ';'), as the main form
        /// passes them to FrmPhanQuyenND: no right can be given on their commands.
        /// </summary>
        public const string ExcludedTabs = "rtTroGiup;";

        /// <summary>
        /// Enables (true) or disables (false) every tab of the ribbon and every command on them; the tabs
        /// the rights screen leaves out stay enabled, so the commands the caller enables again on them
        /// can be reached.
        /// </summary>
        public void Lock2Ribbon(Ribbon ribbon, bool enabled)
        {
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                tab.Enabled = enabled || ExcludedTabs.Contains(tab.Key + ";");
                foreach (RibbonGroup group in tab.Groups)
                    foreach (CommandBase command in group.Commands)
                        command.Enabled = enabled;
            }
        }

        /// <summary>
        /// Enables the tabs, and each command on them that the employee's groups hold a right on (any
        /// of xem ... fullcontrol), or every command when they hold fullcontrol on the module; the
        /// commands of the tabs the rights screen leaves out are enabled for every account.
        /// </summary>
        public void Quyen2Ribbon(Ribbon ribbon, string manv, string module)
        {
            Dictionary<string, bool> quyen = GetQuyen(manv);
            bool fullControl = quyen.ContainsKey(module.ToUpper()) && quyen[module.ToUpper()];
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                tab.Enabled = true;
                bool excluded = ExcludedTabs.Contains(tab.Key + ";");
                foreach (RibbonGroup group in tab.Groups)
                    foreach (CommandBase command in group.Commands)
                        command.Enabled = excluded || fullControl || quyen.ContainsKey((command.Key ?? "").ToUpper());
            }
        }

        /// <summary>The functions (upper case) the employee's groups hold any right on, each with whether fullcontrol is among them.</summary>
        public Dictionary<string, bool> GetQuyen(string manv)
        {
            string sql = " SELECT UPPER(qn.chucnang) AS chucnang, bool_or(COALESCE(qn.fullcontrol,false)) AS fullcontrol " +
                         " FROM current.dmnhanvien nv " +
                         "      JOIN current.psndnhom nd ON nd.taikhoan = nv.taikhoan " +
                         "      JOIN current.psquyennhom qn ON qn.manhom = nd.manhom " +
                         " WHERE nv.manv = @manv AND (qn.xem OR qn.nhap OR qn.xuat OR qn.xoa OR qn.chinh OR qn.admin OR qn.fullcontrol) " +
                         " GROUP BY UPPER(qn.chucnang) ";
            var quyen = new Dictionary<string, bool>();
            foreach (DataRow dr in NpgsqlHelper.ExecuteDataTable(ClsConnection.conn, CommandType.Text, sql, new NpgsqlParameter("@manv", manv)).Rows)
                quyen[dr["chucnang"].ToString()] = Convert.ToBoolean(dr["fullcontrol"]);
            return quyen;
        }
    }
}
