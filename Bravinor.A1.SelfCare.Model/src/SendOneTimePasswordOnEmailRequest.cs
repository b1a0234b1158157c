/*
 * Request to send a one-time password by email, naming the email, the subscriber service and the
 * operation, along with error codes and operation strings.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class SendOneTimePasswordOnEmailRequest
    {
        public string Email { get; set; }

        public string SubscriberService { get; set; }

        public string Operation { get; set; }

        public override string ToString()
        {
            return "Email: " + Email + ", SubscriberService: " + SubscriberService + " Operation: " + Operation;
        }

        public const string WrongOperation = "WrongOperation";
        public const string EmptySubscriberEmailError = "EmptySubscriberEmail";
        public const string SubscriberEmailDoesNotMatch = "SubscriberEmailDoesNotMatch";
        public const string WrongSubscriberServiceType = "WrongSubscriberService";

        /// <summary>
        /// These values equal SendSmsVerificationRequest.RegistrationOperation and
        /// SmsLoginOperation; RegistrationVerificationOldOperation is a separate, different string.
        /// </summary>
        public const string RegistrationVerificatrionOperation = "registration";
        public const string RegistrationVerificationOldOperation = "RegisterVerificationOperation";
        public const string LoginOperation = "sms login";
    }
}
