/*
 * Binding converter that yields true when the bound RegistrationSectionType equals the section
 * given as parameter; converting back yields null.
 */
using System;
using System.Globalization;
using NORVARIO.SelfCare.App.Domain.User;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    public class RegistrationSectionTypeToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var registrationSectionTypeValue = (RegistrationSectionType)value;
            var registrationSectionTypeParam = (RegistrationSectionType)parameter;

            // Equals compares the underlying values, so aliases sharing a value, such as
            // MobileNumber and Form, count as equal.
            return registrationSectionTypeParam.Equals(registrationSectionTypeValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
