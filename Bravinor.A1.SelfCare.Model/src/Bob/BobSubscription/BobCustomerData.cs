namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Customer part of an online order; BobSubscriptionData builds on it.
    /// </summary>
    public class BobCustomerData
    {
        /// <summary>
        /// Gender; null when not chosen.
        /// </summary>
        public bool? Male { get; set; }

        /// <summary>
        /// Date of birth as entered.
        /// </summary>
        public string Birthday { get; set; }

        /// <summary>
        /// First name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Main address of the customer.
        /// </summary>
        public BobSubscriptionAddressData Address { get; set; }

        /// <summary>
        /// Contact phone number.
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Contact e-mail address.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Second contact phone number.
        /// </summary>
        public string AlternativePhoneNumber { get; set; }

        /// <summary>
        /// Prefix of the second contact phone number.
        /// </summary>
        public string AlternativePhoneNumberPrefix { get; set; }

        /// <summary>
        /// Tax (VAT) number.
        /// </summary>
        public string TaxNumber { get; set; }

        /// <summary>
        /// Where the order is delivered.
        /// </summary>
        public BobSubscriptionAddressData DeliveryAddress { get; set; }

        /// <summary>
        /// Copies the name and the main address from data.
        /// </summary>
        protected void SetNameAndAddress(BobCustomerData data)
        {
            FirstName = data.FirstName;
            LastName = data.LastName;
            Address = data.Address;
        }
    }
}
