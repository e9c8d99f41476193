/*
 * Converts a bound string to Visible when it has text, and to Collapsed when it is null, empty or
 * not a string. It returns itself as a markup extension, so XAML can use it inline without a
 * resource.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace RPM2_View.CustomControl
{
    /// <summary>
    /// Shows an element only when the bound string has content
    /// </summary>
    public class StringNullOrEmptyToVisibilityConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value as string) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way binding is supported; converting back yields null.
            return null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
