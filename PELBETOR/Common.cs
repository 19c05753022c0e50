// PELBETOR.Common is the OTH.Common helpers under another name: the names here hand on to OTH.Common.
namespace PELBETOR.Common
{
    public class XMsgBox : OTH.Common.XMsgBox
    {
        protected XMsgBox() { }
    }

    public static class ClsExtensionMethods
    {
        public static string ToHTMLBold(this string value) => OTH.Common.ClsExtensionMethods.ToHTMLBold(value);

        public static string ToJsonNewtonSerialize(this object value) => OTH.Common.ClsExtensionMethods.ToJsonNewtonSerialize(value);

        public static string JSON_GetStringValueOrEmpty(this string json, string key) => OTH.Common.ClsExtensionMethods.JSON_GetStringValueOrEmpty(json, key);

        public static bool forceContains(this string value, string part) => OTH.Common.ClsExtensionMethods.forceContains(value, part);
    }
}
