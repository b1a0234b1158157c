/*
 * Holds the bill, user and subscriber addresses shown for an account. Each address has a
 * preformatted string and a changeable flag, and only the user address also has a visibility flag.
 */
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.CustomerInformation.Address;

namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class AddressData
    {
        /// <summary>
        /// Each address starts with empty Company and Private parts, so code on a new instance can
        /// set nested fields without a null check. Assigning through the public setters can still
        /// replace them with null.
        /// </summary>
        public AddressData()
        {
            BillAddress = new BillAddressInfo
            {
                Company = new CompanyInfo(),
                Private = new PrivateInfo()
            };

            UserAddress = new CustomerAddressInfo
            {
                Company = new CompanyInfo(),
                Private = new PrivateInfo()
            };

            SubscriberAddress = new SubscriberAddressInfo
            {
                Company = new CompanyInfo(),
                Private = new PrivateInfo()
            };
        }

        public BillAddressInfo BillAddress { get; set; }

        public string BillAddressString { get; set; }

        public bool BillAddressChangeable { get; set; }

        public CustomerAddressInfo UserAddress { get; set; }

        public string UserAddressString { get; set; }

        public bool UserAddressVisible { get; set; }

        public bool UserAddressChangeable { get; set; }

        public SubscriberAddressInfo SubscriberAddress { get; set; }

        public string SubscriberAddressString { get; set; }

        public bool SubscriberAddressChangeable { get; set; }
    }
}
