using System.Globalization;

namespace LORDELIX.Common
{
    public static partial class Common
    {
        /// <summary>An amount (as text; empty is 0) in Vietnamese words: the program's VND.Convert.</summary>
        public static string Number2Vietnam(string number)
        {
            double so;
            double.TryParse(number, NumberStyles.Any, CultureInfo.CurrentCulture, out so);
            return LORDELIX.PublicCLS.Classes.VND.Convert(so);
        }
    }
}
