using Bravinor.A1.SelfCare.Model.Auth;

namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Customer profile of the active line, from GET Customer/Profile.
    /// </summary>
    public class ProfileDataModel
    {
        /// <summary>
        /// Id of the current package.
        /// </summary>
        public string PackageId { get; set; }

        /// <summary>
        /// Name of the current package.
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// Kind of price plan.
        /// </summary>
        public PricePlanType PackageType { get; set; }

        /// <summary>
        /// Static IP address, when the line has one.
        /// </summary>
        public string StaticIp { get; set; }

        /// <summary>
        /// The ZPP reminder is shown to the customer.
        /// </summary>
        public bool ZppReminder { get; set; }

        /// <summary>
        /// The line controls other lines through parental control.
        /// </summary>
        public bool IsParentalControlMaster { get; set; }

        /// <summary>
        /// Billing details.
        /// </summary>
        public BillingInformation BillingInformation { get; set; }

        /// <summary>
        /// Details of the phone bought with the line.
        /// </summary>
        public PhoneInformation PhoneInformation { get; set; }

        /// <summary>
        /// Details of the SIM card.
        /// </summary>
        public SimInformation SimInformation { get; set; }
    }
}
