using System;
using System.Globalization;
using Prism;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    /// <summary>
    /// The background of a list row. A bool value says whether the item is selected; any other value counts as selected
    /// when it equals the converter parameter. Both colour keys must exist in the application
    /// resources.
    /// </summary>
    public class SelectedItemToListItemStyle : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isSelected = value is bool boolValue ? boolValue : value != null && Equals(value, parameter);
            return (Color)PrismApplicationBase.Current.Resources[isSelected ? "ListItemBackgroundSelectedColor" : "ListItemBackgroundColor"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: nothing is converted back.
            return null;
        }
    }
}
