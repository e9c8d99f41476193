using System;
using System.Globalization;
using System.Windows.Data;

namespace RPM2_View.Converters
{
    /// <summary>
    /// The channel frequency and CTCSS fields (ConverterParameter "frequency" or "ctcss"). The
    /// channel view models already hold these values as display text, so they pass through both
    /// ways unchanged.
    /// </summary>
    public class FrequencyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
