/*
 * Converts a string to a bool for bindings: it is true only when the converter parameter is a
 * string array that contains the bound value, and false when no parameter is given. ConvertBack
 * always returns null.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    public class BillTypeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            string stringValue = (string)value;
            string[] parameters = (string[])parameter;
            if (parameters != null)
            {
                // Contains uses ordinary string equality, so the value must match an array entry
                // exactly, including case.
                return (parameters.Contains(stringValue) ? true : false);
            }
            else
            {
                return false;
            }
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
