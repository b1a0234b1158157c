/*
 * Binding converter returning true only when the bound PackagePlan equals the plan given as
 * parameter; converting back yields null.
 */
using System;
using System.Globalization;
using NORVARIO.SelfCare.App.Enums;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Converters
{
    public class PackagePlanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both casts unbox, so the parameter must be a PackagePlan value rather than a string,
            // and a null throws.
            var packagePlan = (PackagePlan)value;
            var parameterPlan = (PackagePlan)parameter;
            if (packagePlan == parameterPlan)
            {
                return true;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
