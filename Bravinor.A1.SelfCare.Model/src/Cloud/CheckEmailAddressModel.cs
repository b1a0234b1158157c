/*
 * Same in-use flags as CheckEmailAddressData, plus an error code.
 */
namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CheckEmailAddressModel
    {
        public bool EmailAlreadyInUseDomain { get; set; }
        
        public bool UsernameAlreadyinUse { get; set; }

        public string ErrorCode { get; set; }

    }
}
