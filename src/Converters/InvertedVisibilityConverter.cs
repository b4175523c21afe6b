/*
 * Converts bound values to the opposite visibility for WPF bindings: one bool, or a set of
 * Visibility values combined into one result. It also maps a single Visibility back to a bool.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

namespace MP3ListagoWPF.Converters
{
    public class InvertedVisibilityConverter : IValueConverter,  IMultiValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws when the bound value is null or is not a bool.
            bool state = (bool)value;

            return state ? Visibility.Collapsed : Visibility.Visible;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // All is true for an empty array, so no values gives Collapsed; a single Hidden or
            // Collapsed value among the inputs gives Visible.
            bool state = values.All(value => (Visibility)value == Visibility.Visible);
            if (state)
            {
                return Visibility.Collapsed;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden maps back to true, the same as Collapsed.
            if ((Visibility)value == Visibility.Visible)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
