/*
 * Multi-binding converter that returns whether an object's runtime type matches a Type, using the
 * TypeMatchCriteria given as converter parameter. The first value is the object and the second is
 * the Type to compare against.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;

namespace MP3ListagoWPF.Converters
{
    public class MultiTypeMatchConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than exactly two bound values throws, rather than returning false.
            if(values.Length != 2)
                throw new TargetParameterCountException("Expected 2 values to be passed");

            // Check to see if either value (or both) is null.
            if(values[0] == null || values[1] == null)
                return false;

            // Cast the TypeMatchCriteria from the converter parameter.  If no parameter is passed, an exception will be raised.
            var typeMatchCriteria = (TypeMatchCriteria)parameter;

            switch(typeMatchCriteria)
            {
                case TypeMatchCriteria.Exact:
                    // Equals compares the runtime type with the second value itself, so it is true
                    // only for that exact type and not for a base type.
                    return values[0].GetType().Equals(values[1]);

                // Example: object is a MemoryStream and Type is Stream: AssignableFrom gives
                // false, AssignableTo gives true, and AssignableEitherWay gives true.
                case TypeMatchCriteria.AssignableFrom:
                    return values[0].GetType().IsAssignableFrom((Type)values[1]);

                case TypeMatchCriteria.AssignableTo:
                    return ((Type)values[1]).IsAssignableFrom(values[0].GetType());

                case TypeMatchCriteria.AssignableEitherWay:
                    return values[0].GetType().IsAssignableFrom((Type)values[1]) || ((Type)values[1]).IsAssignableFrom(values[0].GetType());

                default:
                    throw new ArgumentException("Must pass TypeMatchCriteria as parameter.");
            }
        }

        /// <summary>
        /// One-way only; bindings that push back to the source throw.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
