using System.Net.Sockets;

namespace Utilities.Classes
{
    /// <summary>This workstation's configuration (current.cauhinhmay), copied at start and after "Cấu hình máy".</summary>
    public static class ClsCauHinhMay
    {
        public static string Module = "";
        public static string Madv = "";
        public static string Tendv = "";
        public static string Maphong = "";
        public static string Tenphong = "";
        public static string Tenmay = "";
        public static string Tenmayw = "";
        public static string Mamay = "";

        /// <summary>The link to the cobasIT server (xn.layketqua = 2), null until it is opened.</summary>
        public static Socket ClientSocket;
    }
}
