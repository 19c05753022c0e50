using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace OTH.Common
{
    public static class ClsList
    {
        /// <summary>
        /// One T per row: each public property takes the column of the same name (case ignored), converted to
        /// the property's type; NULL and missing columns leave the property as it is.
        /// </summary>
        public static List<T> ToListEntity<T>(DataTable table) where T : new()
        {
            var list = new List<T>();
            if (table == null) return list;
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (DataRow row in table.Rows)
            {
                var item = new T();
                foreach (var p in props)
                {
                    if (!p.CanWrite || !table.Columns.Contains(p.Name)) continue;
                    object v = row[p.Name];
                    if (v == null || v == DBNull.Value) continue;
                    p.SetValue(item, ConvertTo(v, p.PropertyType), null);
                }
                list.Add(item);
            }
            return list;
        }

        static object ConvertTo(object v, Type t)
        {
            Type target = Nullable.GetUnderlyingType(t) ?? t;
            if (target.IsInstanceOfType(v)) return v;
            if (target == typeof(string)) return v.ToString();
            if (target == typeof(bool))
            {
                if (v is string s) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
                return Convert.ToDecimal(v) != 0;
            }
            if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt32(v));
            return Convert.ChangeType(v, target);
        }
    }
}
