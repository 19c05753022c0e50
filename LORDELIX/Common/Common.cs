using System;

namespace LORDELIX.Common
{
    /// <summary>The screens' shared helpers: dates as text, amounts in words, control states.</summary>
    public static partial class Common
    {
        /// <summary>
        /// The date as text: "NgayThangNam" gives "Ngày dd tháng MM năm yyyy", "HMDMY" gives "HH:mm dd/MM/yyyy",
        /// any other value is a .NET format ("yyyyMMdd", "dd/MM/yyyy" ...).
        /// </summary>
        public static string Ngay2String(DateTime ngay, string format)
        {
            switch (format)
            {
                case "NgayThangNam":
                    return "Ngày " + ngay.ToString("dd") + " tháng " + ngay.ToString("MM") + " năm " + ngay.ToString("yyyy");
                case "HMDMY":
                    return ngay.ToString("HH:mm dd/MM/yyyy");
                default:
                    return ngay.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
