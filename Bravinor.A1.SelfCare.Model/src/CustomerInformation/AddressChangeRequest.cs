using Bravinor.A1.SelfCare.Model.UserAccount;

namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// New address of the kind in AddressType, which fills the {AddressType} route segment.
    /// </summary>
    public class AddressChangeRequest : RequestBase
    {
        /// <summary>
        /// Which address is changed.
        /// </summary>
        public ChangeAddressType AddressType { get; set; }

        /// <summary>
        /// Street name.
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// House number.
        /// </summary>
        public string HouseNumber { get; set; }

        /// <summary>
        /// Postal code.
        /// </summary>
        public string PostCode { get; set; }

        /// <summary>
        /// Post office (town).
        /// </summary>
        public string Post { get; set; }
    }
}
