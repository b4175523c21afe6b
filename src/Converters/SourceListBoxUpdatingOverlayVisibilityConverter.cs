namespace MP3ListagoWPF.Converters
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// This class provides a converter to convert the source list updating overlay visibility.
    /// </summary>
    public class SourceListBoxUpdatingOverlayVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// This method converts the value using the parameter.
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <param name="targetType">The type of the target</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The language info</param>
        /// <returns>Visible if true, Hidden if false, and null for anything else</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a Boolean is converted. Null or any other type returns null.
            if (value != null)
            {
                if (value is Boolean)
                {
                    if ((Boolean)value == true)
                    {
                        return Visibility.Visible;
                    }
                    else
                    {
                        // Hidden, not Collapsed, so the overlay keeps its layout space while
                        // invisible.
                        return Visibility.Hidden;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// This method converts the value back. Converting back is not supported.
        /// </summary>
        /// <param name="value">The value to convert back</param>
        /// <param name="targetType">The type of the target</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The language info</param>
        /// <returns>Nothing, always throws</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Meant for one-way bindings only; any attempt to write back throws.
            throw new NotSupportedException();
        }
    }
}
