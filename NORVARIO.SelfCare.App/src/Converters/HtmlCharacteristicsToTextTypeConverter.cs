/*
 * Binding converter that picks Html rendering when the bound list of characteristics has an entry
 * named after the parameter plus an "Html" suffix, and plain Text otherwise, including for a null
 * list; converting back always yields null.
 */
using Bravinor.A1.SelfCare.Model.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    public class HtmlCharacteristicsToTextTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var characteristics = (List<HtmlCharacteristics>)value;
            // Upper-casing both sides makes the name match case-insensitive: parameter
            // "Description" gives "DESCRIPTIONHTML", and a null parameter gives "HTML".
            var comparer = ((string)parameter + "Html").ToUpper();

            if (characteristics != null &&
                characteristics.Any(x => x.Name.ToUpper() == comparer))
            {
                return TextType.Html;
            }

            return TextType.Text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
