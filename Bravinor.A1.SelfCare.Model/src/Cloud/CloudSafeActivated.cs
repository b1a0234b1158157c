/*
 * Active safe option value as a string, plus an error code.
 */
namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudSafeActivated
    {
        public string AmisSafeOption { get; set; }
        public string ErrorCode { get; set; }

    }
}
