/*
 * Binding converter that unwraps the tapped item from a list's ItemTappedEventArgs, so a command
 * receives the item itself; converting back is not supported and throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    public class ItemTappedEventArgsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var args = value as ItemTappedEventArgs;
            // Any other value, including null, is rejected with ArgumentException before args is
            // dereferenced.
            if (!(value is ItemTappedEventArgs))
            {
                throw new ArgumentException("Expected value to be of type ItemTappedEventArgs", nameof(value));
            }

            return args.Item;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
