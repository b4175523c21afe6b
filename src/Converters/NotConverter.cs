/*
 * Negates a boolean for WPF bindings in both directions, since inverting twice restores the value,
 * so ConvertBack simply reuses Convert.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MP3ListagoWPF.Converters {
    public class NotConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Null counts as false, so it yields true.
            if (value == null) return true;
            bool valueBool = (bool)value;
            
            return !valueBool;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
