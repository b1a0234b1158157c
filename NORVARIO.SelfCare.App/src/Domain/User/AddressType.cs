/*
 * Kinds of user address: subscriber, user or invoice address.
 */
namespace NORVARIO.SelfCare.App.Domain.User
{
    public enum AddressType
    {
        Subscriber,
        User,
        Invoice
    }
}
