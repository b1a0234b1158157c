namespace Bravinor.A1.SelfCare.Model.CustomerInformation.Address
{
    /// <summary>
    /// A postal address.
    /// </summary>
    public class RegularAddressInfo
    {
        /// <summary>
        /// Street name.
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// House number.
        /// </summary>
        public string Location { get; set; }

        /// <summary>
        /// Postal code.
        /// </summary>
        public string Zip { get; set; }

        /// <summary>
        /// Town.
        /// </summary>
        public string City { get; set; }
    }
}
