/*
 * Lets model code write translation, culture conversion and radio-type checks as calls on the
 * value itself, such as key.Translate() or radioId.IsXLType(); the receiver is passed on as the
 * only argument and the callee's result is returned.
 */
using System;
using RPM2_Utilities;

namespace RPM2_Model
{
    /// <summary>
    /// Extension forms the models call; each hands on to the static or translator method that holds the logic.
    /// </summary>
    public static class ModelExtensions
    {
        /// <summary>
        /// The null-conditional ToString turns a null translation result into a null string instead
        /// of a NullReferenceException.
        /// </summary>
        public static string Translate(this string key) => Translator.Translate.Translate(key)?.ToString();
        public static string ConvertvaluetolocalCulture(this string value) => Translator.Translate.ConvertvaluetolocalCulture(value)?.ToString();
        public static string ConvertvaluetolocalCulture(this uint value) => Translator.Translate.ConvertvaluetolocalCulture(value)?.ToString();
        /// <summary>
        /// The int radio id is passed on unconverted, so any int, not only a known radio id,
        /// reaches the check.
        /// </summary>
        public static bool IsXLPortable(this int radioId) => CommonFunctionalities.IsXLPortable(radioId);
        public static bool IsXLType(this int radioId) => CommonFunctionalities.IsXLType(radioId);
        public static bool IsXGPortableType(this int radioId) => CommonFunctionalities.IsXGPortableType(radioId);
        public static bool IsXGMobileType(this int radioId) => CommonFunctionalities.IsXGMobileType(radioId);
        public static bool IsUnityMobile(this int radioId) => CommonFunctionalities.IsUnityMobile(radioId);
        public static bool IsInSupportedLanguage(this string value) => CommonFunctionalities.IsInSupportedLanguage(value);
        public static string GetDescriptionFromEnumValue(this Enum value) => CommonFunctionalities.GetDescriptionFromEnumValue(value);
    }
}
