namespace Utilities.Classes
{
    /// <summary>The hospital's names for screens and prints (current.system tensyt, tenbv, diachi, dienthoai; filled at sign-in).</summary>
    public static class ClsSystemInfo
    {
        public static string TenSYT = "";
        public static string TenBV = "";
        public static string DiaChi = "";
        public static string DienThoai = "";

        /// <summary>Whether this installation is licensed; nothing sets it.</summary>
        public static bool BLicense;
    }
}
