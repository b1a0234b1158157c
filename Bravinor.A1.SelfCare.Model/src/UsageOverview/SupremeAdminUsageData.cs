/*
 * One service's usage row for the admin overview: binding expiry as a date and in days, binding
 * type, a days description, and total amount. TotalAmountFormated gives the amount as sl-SI N2
 * text followed by a newline.
 */
using System;
using System.Globalization;

namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    public class SupremeAdminUsageData
    {
        private static readonly CultureInfo DefaultCultureInfo = CultureInfo.GetCultureInfo("sl-SI");
        
        public string Service { get; set; }

        public DateTime? BindingExpirationDate { get; set; }

        public int BindingExpirationDays { get; set; }
        
        public string BindingType { get; set; }

        public double TotalAmount { get; set; }

        public string TotalAmountFormated => Number(TotalAmount);

        public string BindingDaysDescription { get; set; }

        private static string Number(double value)
        {
            return value.ToString("N2", DefaultCultureInfo) + "\n";
        }
    }
}
