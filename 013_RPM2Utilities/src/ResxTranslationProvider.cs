/*
 * Looks up localized strings from a ResourceManager. It also acts as a WPF value converter that
 * moves numbers between dot-decimal text and the current culture's format. Convert reads the
 * value's text with the invariant culture and returns it formatted for the current culture.
 * ConvertBack reads with the current culture and writes with English formatting. Under a
 * comma-decimal culture, Convert turns "1.5" into "1,5", and ConvertBack turns "1,5" back into
 * "1.5". Values that fail to parse come back unchanged.
 */
using System.Collections.Generic;
using System.Collections;
using System.Resources;
using System.Globalization;
using System;
using System.Windows.Data;

namespace RPM2_Utilities
{
    public class ResxTranslationProvider : IValueConverter, IFormatProvider
    {
        private readonly ResourceManager _resourceManager;

        public ResxTranslationProvider(ResourceManager manager)
        {
            _resourceManager = manager;
        }
        public ResxTranslationProvider()
        {
            _resourceManager = Properties.Resources.ResourceManager;
        }

        public string Translate(string key)
        {
            // ResourceManager.GetString returns null for a missing key.
            return _resourceManager.GetString(key);
        }

        public IEnumerable<CultureInfo> Languages
        {
            get { yield return CultureInfo.CurrentCulture; }
        }

        public object ConvertvaluetolocalCulture(object value)
        {
            // Converts only when the currency decimal separator is not a dot. Convert does not
            // read the culture passed to it.
            if (value == null || CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator == ".")
                return value;
             
            return Convert(value, null, null, new CultureInfo("en"));
            
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return value;
            string newval;
            try
            {
                newval = System.Convert.ToDouble(value.ToString(), CultureInfo.InvariantCulture).ToString();
            }
            catch
            {
                return value;
            }

            return newval;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return value;
            string newval;
            try
            {
                newval = System.Convert.ToDouble(value).ToString(CultureInfo.GetCultureInfo("en"));
            }
            catch
            {
                return value;
            }

            return newval;
        }

        public object GetFormat(Type formatType)
        {
            return null;
        }
    }
}
