using System;
using System.Globalization;
using Prism;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    /// <summary>
    /// An enabled element keeps a transparent background; a disabled one gets the colour given as
    /// the converter parameter.
    /// </summary>
    public class StateToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isEnabled = value is bool boolValue && boolValue;
            if (!isEnabled && parameter is Color disabledColor)
            {
                return disabledColor;
            }

            return Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: nothing is converted back.
            return null;
        }
    }
}
