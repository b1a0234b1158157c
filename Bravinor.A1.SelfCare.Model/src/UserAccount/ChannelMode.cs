/*
 * Four channel modes, and None is 0, the default for an unset value.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public enum ChannelMode
    {
        None,
        All,
        New,
        Special
    }
}
