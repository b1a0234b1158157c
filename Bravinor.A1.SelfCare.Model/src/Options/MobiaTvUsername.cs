/*
 * Reports whether a username is already in use, with an ErrorCode string.
 */
namespace Bravinor.A1.SelfCare.Model.Options
{
    public class MobiaTvUsername
    {
        public bool UsernameAlreadyInUse { get; set; }
        public string ErrorCode { get; set; }
    }
}
