using System;
using OTH.Common;

namespace OTH.SQLPg
{
    public static class GenerateCommon
    {
        /// <summary>An SQL condition comparing a timestamp field with a moment, e.g. "pt.ngaygiobd &lt; '2024-05-03 09:30:00'::timestamp".</summary>
        public static string CreateSQLCompareOnFieldTimeStamp(DateTime value, string field, v_Compare compare)
        {
            string op = compare == v_Compare.Length_less ? "<" : ">=";
            return field + " " + op + " '" + value.ToString("yyyy-MM-dd HH:mm:ss") + "'::timestamp";
        }
    }
}

// Namespaces the parts import and use nothing from; a namespace reaches another assembly only through a type.
namespace OTH.SQL
{
    internal static class NamespaceMarker { }
}

namespace OTH.XtraForms.LicenseManager
{
    internal static class NamespaceMarker { }
}
