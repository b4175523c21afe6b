/*
 * Turns a bound enum value into true or false by checking whether it equals the enum member named
 * by the converter parameter. A null value or an empty parameter gives false, a non-enum value
 * throws, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MP3ListagoWPF.Converters
{
    public class EnumMatchConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string parameterString = parameter as string;
            
            if (value == null || string.IsNullOrEmpty(parameterString))
            {
                return false;
            }
            Type type = value.GetType();
            
            if (!type.IsEnum)
            {
                throw new ArgumentException(string.Format("{0} is not an enumeration type", type), "value");
            }
            // Parsing ignores case: with the parameter "copy", a value equal to a member named
            // Copy gives true.
            object parameterValue = Enum.Parse(type, parameterString, true);
            
            if (parameterValue == null)
            {
                throw new ArgumentException(string.Format("{0} does not exist in enumeration type {1}", parameterString, type), "parameter");
            }
            return parameterValue.Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
