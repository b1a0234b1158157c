/*
 * Flags for email taken in domain and username taken.
 */
namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CheckEmailAddressData
    {

        public bool EmailAlreadyInUseDomain { get; set; }
        
        public bool UsernameAlreadyinUse { get; set; }

    }
}
