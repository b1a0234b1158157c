/*
 * Binding converter that highlights the menu entry named by the parameter: when the bound
 * MenuItemEnum equals it, the grey background colour from application resources is returned,
 * otherwise Transparent; converting back yields null.
 */
using System;
using System.Globalization;
using NORVARIO.SelfCare.App.Enums;
using Prism;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    public class MenuItemToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both value and parameter are unboxed to MenuItemEnum, so a null or other-typed
            // argument throws on the cast.
            var menuItemEnum = (MenuItemEnum)value;
            var comingFrom = (MenuItemEnum)parameter;
            if (comingFrom == menuItemEnum)
            {
                return (Color)PrismApplicationBase.Current.Resources["StackLayoutBackgroundGrey"];
            }

            return Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
