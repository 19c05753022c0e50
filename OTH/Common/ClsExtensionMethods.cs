/*
 * Extension helpers that treat a missing database value (DBNull) like null, turn loose values into
 * text, dates and numbers, and search Vietnamese text without case or diacritics. IsNull is the
 * base check: IsNotNull and toVString use it directly, and toDateTime builds on it too. The JSON
 * helpers never throw on bad text. SetComponentStorage turns any object into a one-row table and
 * makes it a report's data source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OTH.Common
{
    public static class ClsExtensionMethods
    {
        public static bool IsNull(this object value)
        {
            // DataRow cells hold DBNull.Value rather than null for SQL NULL, so both count as
            // empty here.
            return value == null || value == DBNull.Value;
        }

        public static bool IsNotNull(this object value)
        {
            return !value.IsNull();
        }

        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotEmpty(this string value)
        {
            return !value.IsEmpty();
        }

        /// <summary>ToString that gives "" for null and DBNull.</summary>
        public static string toVString(this object value)
        {
            return value.IsNull() ? "" : value.ToString();
        }

        public static DateTime toDateTime(this object value)
        {
            // NULL gives DateTime.MinValue instead of an exception; other values go through
            // Convert.ToDateTime, which still throws on text it cannot parse.
            return value.IsNull() ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        public static string toStringVNDateTime(this DateTime value)
        {
            // Day first with a 24-hour clock; the "/" marks take the current culture's date
            // separator.
            return value.ToString("dd/MM/yyyy HH:mm");
        }

        /// <summary>The number in the text, or 0 when it is not one.</summary>
        public static decimal toDecimalForce0(this string value)
        {
            decimal d;
            // Invariant culture with NumberStyles.Any: "1,234.5" gives 1234.5, because the comma
            // is a group separator. Null, "" and "abc" all give 0.
            return decimal.TryParse((value ?? "").Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        /// <summary>Contains, ignoring case and Vietnamese diacritics.</summary>
        public static bool forceContains(this string value, string part)
        {
            if (value == null || part == null) return false;
            return Plain(value).Contains(Plain(part));
        }

        static string Plain(string text)
        {
            // Đ/đ are replaced by hand because they do not decompose into a letter plus a
            // combining mark; after FormD, "Đường" becomes "Duong" plus marks, and the marks are
            // dropped below.
            string s = text.Replace('Đ', 'D').Replace('đ', 'd').Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder();
            foreach (char c in s)
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) sb.Append(c);
            // Both sides pass through this same step, so "duong" is found in "ĐƯỜNG".
            return sb.ToString().Normalize(NormalizationForm.FormC).ToLowerInvariant();
        }

        public static string[] split(this string value, string separator)
        {
            // Null gives one empty element, and empty entries are kept: "a;;b" split on ";" gives
            // three parts.
            return (value ?? "").Split(new[] { separator }, StringSplitOptions.None);
        }

        public static bool startsWith(this string value, string prefix)
        {
            return value != null && value.StartsWith(prefix, StringComparison.Ordinal);
        }

        public static string ToHTMLBold(this string value)
        {
            return "<b>" + value + "</b>";
        }

        public static string ToHTMLBoldItalic(this string value)
        {
            return "<b><i>" + value + "</i></b>";
        }

        public static string ToJsonNewtonSerialize(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>The value of a top-level key of a JSON object as text (key case ignored); "" when absent or not JSON.</summary>
        public static string JSON_GetStringValueOrEmpty(this string json, string key)
        {
            try
            {
                // Text that is valid JSON but not an object, such as an array or a number, leaves
                // obj null. Empty or malformed text throws a reader exception, which is caught
                // below.
                var obj = JToken.Parse(json ?? "") as JObject;
                var token = obj == null ? null : obj.GetValue(key, StringComparison.OrdinalIgnoreCase);
                // A string value comes back without quotes; a nested object or array comes back as
                // its JSON text.
                return token == null || token.Type == JTokenType.Null ? "" : token.ToString();
            }
            catch (JsonException)
            {
                return "";
            }
        }

        public static string toJoin(this IEnumerable<string> values, string separator)
        {
            return values == null ? "" : string.Join(separator, values);
        }

        public static bool IsNullOrNotAny<T>(this IEnumerable<T> values)
        {
            return values == null || !values.Any();
        }

        public static bool IsRowCountGreater0(this DataTable table)
        {
            return table != null && table.Rows.Count > 0;
        }

        public static bool ContainsColumn(this DataTable table, string column)
        {
            return table != null && table.Columns.Contains(column);
        }

        /// <summary>
        /// Hands an object to the report as its data: one row whose columns are the object's public properties
        /// (fields of the design bind to them by name). Null is ignored.
        /// </summary>
        public static void SetComponentStorage(this DevExpress.XtraReports.UI.XtraReport report, object value)
        {
            if (report == null || value == null) return;
            var table = new DataTable(value.GetType().Name);
            // Indexers and write-only properties are skipped because they cannot give a single
            // value for the row.
            var props = value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            foreach (var p in props)
                table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            DataRow row = table.NewRow();
            foreach (var p in props)
                row[p.Name] = p.GetValue(value, null) ?? DBNull.Value;
            table.Rows.Add(row);
            // This replaces any data source the report already had. The table is named after the
            // object's type.
            report.DataSource = table;
        }
    }
}
