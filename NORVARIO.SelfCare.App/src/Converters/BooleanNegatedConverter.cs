using System;
using System.Globalization;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    /// <summary>
    /// true becomes false and false becomes true, both ways. A value that is not a bool gives
    /// false.
    /// </summary>
    public class BooleanNegatedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool boolValue && !boolValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool boolValue && !boolValue;
        }
    }
}
