/*
 * Two address kinds: BillAddress has the value 0 and SubscriberAddress has 1.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public enum ChangeAddressType
    {
        BillAddress,
        SubscriberAddress
    }
}
