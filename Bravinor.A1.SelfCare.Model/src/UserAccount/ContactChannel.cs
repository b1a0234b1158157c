/*
 * Four contact channels, numbered 0 to 3 from Email through Call.
 */
using Newtonsoft.Json;

namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public enum ContactChannel
    {
        Email,
        Sms,
        Mail,
        Call
    }
}
