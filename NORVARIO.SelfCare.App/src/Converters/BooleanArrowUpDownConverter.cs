using System;
using System.Globalization;
using Prism;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
	/// <summary>
	/// This converter converts a boolean to Icon_ArrowUp or Icon_ArrowDown style based on the value of the bool
	/// </summary>
	public class BooleanArrowUpDownConverter : IValueConverter
	{
		// From bool to Style
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Throws if the binding target is not a Style property, such as Style on a view.
			if (targetType != typeof(Style))
			{
				throw new ArgumentException("BooleanArrowUpDownConverter: Expected target to be of type Style", nameof(targetType));
			}

			// A null or non-bool value throws rather than falling back to a default style.
			if (!(value is bool boolValue))
			{
				throw new ArgumentException("BooleanArrowUpDownConverter: Expected value to be of type bool", nameof(value));
			}

			// false gives Icon_ArrowDown and true gives Icon_ArrowUp. Both keys must exist in the
			// application resources, or the lookup throws.
			return boolValue == false ? Prism.PrismApplicationBase.Current.Resources["Icon_ArrowDown"] : Prism.PrismApplicationBase.Current.Resources["Icon_ArrowUp"];
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
