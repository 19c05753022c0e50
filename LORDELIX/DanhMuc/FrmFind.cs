using System.Data;
using Npgsql;

namespace LORDELIX.DanhMuc
{
    /// <summary>
    /// The catalogue's pick list over a query: the dialog DanhMucB.FrmFind is, handing back the picked row's values in r
    /// (in the order of the query's columns), null when it was closed without a pick.
    /// </summary>
    public class FrmFind : DanhMucB.FrmFind
    {
        public object[] r;

        public FrmFind(Janus.Windows.Common.VisualStyle visualStyle, string sql, string title, string[] headers, NpgsqlConnection conn)
            : base(visualStyle, sql, title, headers, conn)
        {
            FormClosed += (s, e) => r = resultRow == null ? null : ((DataRowView)resultRow.DataRow).Row.ItemArray;
        }
    }
}

namespace LORDELIX.DanhMuc.HISADO
{
    // 003 imports this namespace and uses nothing from it; a namespace reaches another assembly only with a type in it.
    internal static class NamespaceMark { }
}
