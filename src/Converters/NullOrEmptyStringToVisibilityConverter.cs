/*
 * Maps strings to visibility. A single binding is Visible only for a non-empty string, and a
 * multi-binding only when every value is a non-empty string. Anything else, including non-string
 * values, gives Collapsed, and neither form converts back.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace MP3ListagoWPF.Converters
{
    public class NullOrEmptyStringToVisibilityConverter : IValueConverter, IMultiValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value as string) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // All returns true for an empty array, so a multi-binding with no values gives
            // Visible.
            return values.All(value => !string.IsNullOrEmpty(value as string)) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
