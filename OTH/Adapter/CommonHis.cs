namespace OTH.Entity
{
    /// <summary>The HIS user signed in on this workstation.</summary>
    public class ELoginHis
    {
        /// <summary>The working account (dmnhanvien.taikhoan).</summary>
        public string taikhoanlv { get; set; }
    }
}

namespace OTH.Adapter
{
    /// <summary>State of the HIS session shared by the modules.</summary>
    public static class CommonHis
    {
        /// <summary>Set by the module that signs the user in; null while nobody is signed in.</summary>
        public static OTH.Entity.ELoginHis LoginHis { get; set; }
    }
}
