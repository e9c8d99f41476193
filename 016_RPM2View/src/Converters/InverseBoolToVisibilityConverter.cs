using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace RPM2_View.Converters
{
    /// <summary>
    /// Shows an element when the bound flag is false and collapses it when it is true.
    /// </summary>
    public class InverseBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is Visibility && (Visibility)value == Visibility.Visible);
        }
    }
}
