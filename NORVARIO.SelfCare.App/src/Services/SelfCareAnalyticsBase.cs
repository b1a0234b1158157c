using System.Collections.Generic;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// Abstract base class for analytics service wrappers.
    /// </summary>
    public abstract class SelfCareAnalyticsBase: ISelfCareAnalytics
    {
        /// <summary>
        /// Sets the currently active screen in analytics
        /// </summary>
        /// <param name="screenName">Name of the active screen</param>
        /// <returns>Task to handle this asynchronously</returns>
        public abstract Task SetActiveScreenAsync(string screenName);

        /// <summary>
        /// Logs an event with just the name.
        /// </summary>
        /// <param name="eventName">Name.</param>
        public abstract void LogEvent(string eventName);
        
        /// <summary>
        /// Logs an event with additional parameter in form of key value
        /// </summary>
        /// <param name="eventName">Name.</param>
        /// <param name="paramName">Parameter name.</param>
        /// <param name="paramValue">Parameter value.</param>
        public abstract void LogEvent(string eventName, string paramName, string paramValue = "");

        /// <summary>
        /// Logs an event with additional data parameters.
        /// </summary>
        /// <param name="eventName">Name.</param>
        /// <param name="parameters">Parameters.</param>
        public abstract void LogEvent(string eventName, Dictionary<string, string> parameters);

        /// <summary>
        /// Event names used in our analytics
        /// </summary>
        public static class Event
        {
            /// <summary>
            /// These are const, so their values are compiled into every caller. A changed value is
            /// reported only after the callers are rebuilt.
            /// </summary>
            public const string ApplicationStart = "moja1_app_start";

            // Onboarding and logins
            public const string PageView = "screen_view";
            public const string Login = "login";
            public const string SignUp = "sign_up";
            public const string OpenMainMenu = "open_main_menu";

            // Monthly bill payment
            public const string BillPay = "add_to_cart";
            /// <summary>
            /// BillBeginCheckout and PackageOptionCheckout share "begin_checkout", just as BillPay
            /// and PackageOptionAdd share "add_to_cart". Only the Custom names or the parameters
            /// tell these flows apart.
            /// </summary>
            public const string BillBeginCheckout = "begin_checkout";
            public const string BillBeginCheckoutCustom = "monthy_bill_begin_checkout";
            public const string BillPaymentInfo = "add_payment_info";
            /// <summary>
            /// BillPayment, PackageChange, PackageOptionComplete, TopUpPolni and TopUpElectronic
            /// all send "ecommerce_purchase". Each has a Custom partner with a flow-specific name,
            /// so a purchase can be attributed to a bill, a package, an option or a top-up.
            /// </summary>
            public const string BillPayment = "ecommerce_purchase";
            public const string BillPaymentCustom = "monthly_bill_purchase";

            // Package changes
            public const string PackageView = "view_package";
            public const string PackageActivate = "package_present_offer";
            public const string PackageChange = "ecommerce_purchase";
            public const string PackageChangeCustom = "package_ecommerce_purchase";

            // Package option activation
            public const string PackageOptionAdd = "add_to_cart";
            public const string PackageOptionCheckout = "begin_checkout";
            public const string PackageOptionEnable = "package_option_enable";
            public const string PackageOptionDisable = "package_option_disable";
            public const string PackageOptionCheckoutCustom = "package_option_begin_checkout";
            public const string PackageOptionComplete = "ecommerce_purchase";
            public const string PackageOptionCompleteCustom = "package_option_ecommerce_purchase";
            
            // Top Up Polni
            public const string TopUpPolni = "ecommerce_purchase";
            public const string TopUpPolniCustom = "polni_ecommerce_purchase";
            
            // Top Up Electronic
            public const string TopUpElectronic = "ecommerce_purchase";
            public const string TopUpElectronicCustom = "elektronsko_polnjenje_ecommerce_purchase";
            
            // User Settings
            public const string UserSettingsChanged = "user_settings_changed";
            public const string UserSettingsBillingChanged = "billing_type";
            public const string UserSettingsSepaChanged = "sepa_order";
            public const string UserSettingsBillingPeriodChanged = "billing_period";
        }

        /// <summary>
        /// Parameter names used in our analytics
        /// </summary>
        public static class Param
        {
            // Application start
            public const string StartDate = "moja1_start_date";

            // Onboarding and logins
            public const string PageName = "page_name";
            public const string SignUpMethod = "sign_up_method";
            public const string OnboardingType = "onboarding_type";

            // Monthly bill payment and package activation
            public const string ContentType = "content_type";
            public const string ItemId = "item_id";
            public const string ItemName = "item_name";
            public const string ItemCategory = "item_category";
            /// <summary>
            /// Every LogEvent overload takes string values, so Price and Value must be formatted as
            /// text before logging. That formatting is what reaches analytics.
            /// </summary>
            public const string Price = "price";
            public const string Currency = "currency";
            public const string Value = "value";
            
            public const string Type = "type";
            public const string Option = "option";
            public const string ActionType = "action_type";

            // Billing date
            public const string DayOfMonth = "day_of_month";

            // Rating params
            public const string Rating = "rating";

            // Open other app
            public const string AppName = "app_name";
            public const string AppId = "app_id";
            public const string AppUrl = "app_url";
        }
    }
}
