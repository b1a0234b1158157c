namespace Bravinor.A1.SelfCare.Model.CustomerInformation.Address
{
    /// <summary>
    /// An address.
    /// </summary>
    public class AddressInfo
    {
        /// <summary>
        /// The postal address.
        /// </summary>
        public RegularAddressInfo RegularAddress { get; set; }
    }
}
