using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace RPM2_Utilities
{
    /// <summary>
    /// Number text rules needed where no BusinessRules object is at hand; same rule as
    /// BusinessRules.ConvertToDoubleWithDot.
    /// </summary>
    public static class NumberRule
    {
        /// <summary>
        /// The number written with a dot and exactly the given number of decimals, e.g. "2" with 1
        /// gives "2.0". Empty text, a lone dot, two dots or any other character is returned as it is.
        /// </summary>
        public static string ConvertToDoubleWithDot(string str, int decimals, bool isNegativeAllowed = false)
        {
            if (string.IsNullOrEmpty(str) || str == "." || str.Count(c => c == '.') > 1
                || !Regex.IsMatch(str, isNegativeAllowed ? @"^[-+]?[0-9]*[.]?[0-9]+$" : @"^[0-9.]*$"))
                return str;
            return double.Parse(str, CultureInfo.InvariantCulture).ToString("F" + decimals, CultureInfo.InvariantCulture);
        }
    }
}
