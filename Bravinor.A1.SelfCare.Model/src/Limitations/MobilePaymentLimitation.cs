namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// The spending limit of mobile payments.
    /// </summary>
    [PhoneSettingsType(PhoneSettingsType.MobilePaymentLimitation)]
    public class MobilePaymentLimitation : PhoneSettingsBaseModel
    {
        /// <summary>
        /// The limit.
        /// </summary>
        public double? Amount { get; set; }

        /// <summary>
        /// Currency of the limit.
        /// </summary>
        public string Currency { get; set; }
    }
}
