namespace Bravinor.A1.SelfCare.Model.CustomerInformation.Address
{
    /// <summary>
    /// The customer's own address with the company or private person it belongs to.
    /// </summary>
    public class CustomerAddressInfo
    {
        /// <summary>
        /// Filled for a company.
        /// </summary>
        public CompanyInfo Company { get; set; }

        /// <summary>
        /// Filled for a private person.
        /// </summary>
        public PrivateInfo Private { get; set; }

        /// <summary>
        /// The address itself.
        /// </summary>
        public AddressInfo Address { get; set; }
    }
}
