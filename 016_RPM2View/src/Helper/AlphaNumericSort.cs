/*
 * Turns a string into a sort key by zero-padding each digit run to ten characters, so "a2" sorts
 * before "a10"; null gives empty.
 */
using System;
using System.Text.RegularExpressions;

namespace RPM2_View.Helper
{
    class AlphaNumericSort
    {
        public static string Compare(string Value)
        {
            string processed = string.Empty;
            if (!string.IsNullOrEmpty(Value))
            {
                processed = Regex.Replace(Value, "[0-9]+", match => match.Value.PadLeft(10, '0'));
            }
            return processed;
        }

    }

}
