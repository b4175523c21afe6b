/*
 * Chains a list of value converters, filled from XAML content, into one converter. Convert runs
 * them first to last and ConvertBack runs them last to first, feeding each result into the next.
 * Every step gets the same parameter and culture. Any exception stops the chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace MP3ListagoWPF.Converters
{
   /// <summary>
   /// Converters nested as XAML child elements are added to this list.
   /// </summary>
   [ContentProperty("Converters")]
   public class MultiValueConverter : IValueConverter
   {
       public MultiValueConverter()
       {
           Converters = new List<IValueConverter>();
       }

       /// <summary>
       /// Makes designer serialization write the list's items rather than the list itself.
       /// </summary>
       [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
       public List<IValueConverter> Converters { get; private set; }

       public object Convert(Object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
       {
           object result = value;
           foreach (var converter in this.Converters)
           {
               try
               {
                   // The target type is the intermediate value's runtime type, not the binding's
                   // targetType, and null when the value is null.
                   result = converter.Convert(result, result != null ? result.GetType() : null, parameter, culture);
               }
               catch
               {
                   // One throwing converter makes the whole chain yield null.
                   return null;
               }
           }
           return result;
       }

       public object ConvertBack(Object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
       {
           object result = value;
           // The order is reversed on a copy, so with A, B, C the steps run C, B, A.
           IEnumerable<IValueConverter> reverseConverters = this.Converters.ToArray().Reverse();
           foreach (var converter in reverseConverters)
           {
               try
               {
                   result = converter.ConvertBack(result, result != null ? result.GetType() : null, parameter, culture);
               }
               catch
               {
                   // Binding.DoNothing leaves the source property unchanged when a step fails.
                   return Binding.DoNothing;
               }
           }
           return result;
       }
   }
}
