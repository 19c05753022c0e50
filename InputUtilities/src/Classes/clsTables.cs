/*
 * Holds table names as public static strings, each built by prefixing one shared schema string to
 * a bare table name.
 */
namespace InputUtilities.EMR.Classes
{
    public class clsTables
    {
        #region Khai báo
        /// <summary>
        /// The initializers below run once, in the order they are written. This field must stay
        /// first, and assigning it later leaves the composed names unchanged.
        /// </summary>
        public static string schema = "current.";
        /// <summary>
        /// The trailing dot in schema supplies the separator, giving "current.system".
        /// </summary>
        public static string system = schema + "system";
        public static string bnnoitru = schema + "bnnoitru";
        public static string ttcon = schema + "ttcon";
        public static string psdangky = schema + "psdangky";
        public static string pshdxn = schema + "pshdxn";
        public static string chidinhcls = schema + "chidinhcls";
        public static string qtdieutri = schema + "qtdieutri";
        public static string dmhsba = schema + "dmhsba";
        public static string dmbenhnhan = schema + "dmbenhnhan";
        public static string dmdoituong = schema + "dmdoituong";
        public static string dmdonvi = schema + "dmdonvi";
        public static string dmnhanvien = schema + "dmnhanvien";
        public static string dmbenhvien = schema + "dmbenhvien";
        public static string dmxutri = schema + "dmxutri";
        public static string dmthuoc = schema + "dmthuoc";
        public static string dmcls = schema + "dmcls";
        public static string chamsoc = schema + "chamsoc";
        /// <summary>
        /// Any new table name added here should reuse schema the same way.
        /// </summary>
        public static string cnsong = schema + "cnsong";
        #endregion
    }
}
