/*
 * Extends the profile response with a certificate and three separate SMS-password flags. It also
 * adds a place-of-birth requirement, a MaxPassword string and the subscriber service.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class SsoProfileModel : GetProfileDataResponse
    {
        public Certificate Certificate { get; set; }

        public bool RequireSmsPassword { get; set; }

        public bool RequireSmsPasswordMobileApp { get; set; }

        public bool RequiresPlaceOfBirth { get; set; }

        public string MaxPassword { get; set; }

        public string SubscriberService { get; set; }

        public bool RequireSmsPasswordV2 { get; set; }
    }
}
