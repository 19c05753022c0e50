namespace License
{
    /// <summary>
    /// The installation's licence and the hospital names printed on forms (current.system tensyt, tenbv, dienthoai).
    /// No licence key exists here and nothing verifies one, so the installation counts as unlicensed.
    /// </summary>
    public static class LicSupport
    {
        /// <summary>True while no licence has been verified: prints then carry the unlicensed mark.</summary>
        public static readonly bool bNOTCHECK_LICENSED = true;

        public static string TenSYT
        {
            get { return LibraryApp.ClsThamSo.GetThamSo("tensyt"); }
        }

        public static string TenBV
        {
            get { return LibraryApp.ClsThamSo.GetThamSo("tenbv"); }
        }

        public static string DienThoai
        {
            get { return LibraryApp.ClsThamSo.GetThamSo("dienthoai"); }
        }
    }
}
