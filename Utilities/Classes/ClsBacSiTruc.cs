namespace Utilities.Classes
{
    /// <summary>The doctor on duty at this workstation (lichtruc_laboratory), set at sign-in.</summary>
    public static class ClsBacSiTruc
    {
        public static string Hoten = "";
        public static string Madv = "";
        public static string Manv = "";
        public static string Maphong = "";
    }
}
