/*
 * Holds the schema-qualified table names that the query builders concatenate into SQL text.
 */
namespace LORDELIX.CLS.Classes
{
    public class clsTables
    {
        public clsTables() { }
        /// <summary>
        /// The other names are computed once, when the type is initialised. Reassigning these
        /// public non-readonly fields later does not update names already built from them.
        /// </summary>
        public static string schema = "current.";
        public static string system = schema + "system";
        public static string bnnoitru = schema + "bnnoitru";
        public static string dmbenhnhan = schema + "dmbenhnhan";
        /// <summary>
        /// dmhsba resolves to the same qualified name as dmcls.
        /// </summary>
        public static string dmhsba = schema + "dmcls";
        public static string psdangky = schema + "psdangky";
        public static string dmdoituong = schema + "dmdoituong";
        public static string dmdonvi = schema + "dmdonvi";
        public static string dmnhanvien = schema + "dmnhanvien";
        public static string dmcls = schema + "dmcls";
        public static string dmloaicls = schema + "dmloaicls";
        public static string mahoack917 = schema + "mahoack917";
        public static string chidinhcls = schema + "chidinhcls";

    }
}
