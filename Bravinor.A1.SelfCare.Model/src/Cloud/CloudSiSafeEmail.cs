/*
 * Whether an email is already in use, plus an error code.
 */
namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudSiSafeEmail
    {
        public bool EmailAlreadyInUse { get; set; }
        public string ErrorCode { get; set; }
    }
}
