namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    /// <summary>
    /// Extends ProfileData with account, role and tax fields, so it inherits GenderError too.
    /// </summary>
    public class GetProfileDataResponse : ProfileData
    {
        public string EmailAddress { get; set; }

        public bool EmailAddressVerified { get; set; }

        public string RoleType { get; set; }
        public string RoleUser { get; set; }

        public string UserName { get; set; }

        public string PlaceOfBirth { get; set; }

        public string TaxNumber { get; set; }

        /// <summary>
        /// Gets or sets the CompanyID of the business user under which the person is a subscriber
        /// </summary>
        public string CompanyTaxNumber { get; set; }
    }
}
