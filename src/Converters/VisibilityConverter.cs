/*
 * Maps booleans and sets of Visibility values to a single Visibility. As a single-value converter,
 * true gives Visible and false gives Collapsed, or Hidden when the parameter is
 * InvisibleMode.Hidden. As a multi-value converter, it combines the inputs with an All or Any rule
 * chosen by a MultiInvisibleMode parameter, with All as the default.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace MP3ListagoWPF.Converters
{
    public class VisibilityConverter : IValueConverter, IMultiValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var invisibility = (bool)value;

            if(invisibility)
                return Visibility.Visible;

            // A missing parameter or one of another type falls back to Collapsed.
            var invisibleMode = (parameter != null) && (parameter is InvisibleMode) ? (InvisibleMode)parameter : InvisibleMode.Collapsed;

            return (invisibleMode == InvisibleMode.Hidden) ? Visibility.Hidden : Visibility.Collapsed;
        }

        #endregion

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var multiInvisibleMode = MultiInvisibleMode.All;
            if(parameter != null && parameter is MultiInvisibleMode)
                multiInvisibleMode = (MultiInvisibleMode)parameter;

            bool visible;
            switch(multiInvisibleMode)
            {
                case MultiInvisibleMode.Any:
                    // An unset value never counts as visible. For example, {Visible, Hidden} with
                    // Any gives Visible.
                    visible = values.Any(value => value != DependencyProperty.UnsetValue && (Visibility)value == Visibility.Visible);
                    break;

                default:
                    // All over an empty array is true, so no inputs give Visible. Any over no
                    // inputs gives false and then Hidden.
                    visible = values.All(value => value != DependencyProperty.UnsetValue && (Visibility)value == Visibility.Visible);
                    break;
            }
            if(visible)
                return Visibility.Visible;

            // Collapsed wins over Hidden: {Hidden, Collapsed} gives Collapsed, {Visible, Hidden}
            // under All gives Hidden, and an unset input also forces Collapsed.
            var collapsed = values.Any(value => value == DependencyProperty.UnsetValue || (Visibility)value == Visibility.Collapsed);
            return collapsed ? Visibility.Collapsed : Visibility.Hidden;
        }

        #endregion

        #region IValueConverter Members

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both Hidden and Collapsed map back to false.
            var val = (Visibility)value;
            return val == Visibility.Visible;
        }

        #endregion

        #region IMultiValueConverter Members

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
