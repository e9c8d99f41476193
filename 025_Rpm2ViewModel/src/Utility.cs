using System;

namespace RPM2_ViewModel
{
    /// <summary>
    /// Number conversions of the option screens, with System.Convert's rules (null gives 0, text that is not a number throws).
    /// </summary>
    internal static class Utility
    {
        public static double ConvertToDouble(string value) => Convert.ToDouble(value);
        public static int ConvertToInt32(string value, IFormatProvider provider) => Convert.ToInt32(value, provider);
    }
}
