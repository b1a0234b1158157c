/*
 * Carries a subscriber service and its type to check, with codes for a service that is not unique
 * and for an empty value.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class VerifyServiceRequest
    {
        /// <summary>
        /// Same value as RegisterUserRequest.ServiceNotUnique, so a consumer can handle both with
        /// one check.
        /// </summary>
        public const string ServiceNotUnique = "ServiceNotUnique";
        public const string NotEmptyError = "notempty_error";

        public string SubscriberService { get; set; }

        public SubscriberServiceType SubscriberServiceType { get; set; }

        public override string ToString()
        {
            return string.Format("SubscriberService: {0}, SubscriberServiceType: {1}", this.SubscriberService, this.SubscriberServiceType);
        }
    }
}
