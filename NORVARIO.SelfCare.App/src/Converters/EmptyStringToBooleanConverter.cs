using System;
using System.Globalization;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    /// <summary>
    /// true for a text with content, false for null or empty, e.g. to show a label only when it
    /// has something to say.
    /// </summary>
    public class EmptyStringToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrEmpty(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: nothing is converted back.
            return null;
        }
    }
}
