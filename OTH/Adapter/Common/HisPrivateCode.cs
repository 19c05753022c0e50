using OTH.Entity.Common;

namespace OTH.Adapter.Common
{
    public static class HisPrivateCode
    {
        /// <summary>Whether this hospital uses its own codes on the link (system parameter privatecode.his_lis = 1).</summary>
        public static bool MabvIsUsePrivateCodeBy(PrivateCodeKind kind)
        {
            return LibraryApp.ClsThamSo.GetThamSo("privatecode." + kind.ToString().ToLower()).Trim() == "1";
        }
    }
}
