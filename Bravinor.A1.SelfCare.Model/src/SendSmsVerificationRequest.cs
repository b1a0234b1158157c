/*
 * SMS verification request naming an operation together with Msisdn, Ban and Ben, plus the
 * operation names, error codes and a static list of all eight operations.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model
{
    public class SendSmsVerificationRequest
    {
        /// <summary>
        /// The list is built once for the type; Operations returns this same mutable instance, so
        /// an Add or Remove made through it is seen by every later caller.
        /// </summary>
        private static List<string> operations = new List<string>()
        {
            RegistrationOperation,
            SmsLoginOperation,
            SepaOperation,
            JustForTestingOperation,
            BobWebShopOperation,
            BobSubscriptionOperation,
            BobMnpOperation,
            ItemizedBillOperation
        };
        /// <summary>
        /// RegistrationOperation and SmsLoginOperation have the same values as the matching
        /// constants in SendOneTimePasswordOnEmailRequest.
        /// </summary>
        public const string RegistrationOperation = "registration";
        public const string SmsLoginOperation = "sms login";
        public const string SepaOperation = "Sepa";
        public const string ItemizedBillOperation = "ItemizedBill";
        public const string JustForTestingOperation = "fortestingoperation";
        public const string BobWebShopOperation = "bobwebshop";
        public const string BobSubscriptionOperation = "bobsubscription";
        public const string BobMnpOperation = "bobmnp";

        public const string WrongDomain = "WrongDomain";
        public const string WrongOperation = "WrongOperation";
        public const string OnlyNumbers = "OnlyNumbers";
        public const string ServiceNotUnique = "ServiceNotUnique";
        public const string NonObratraDomain = "NonObratraDomain";
        public const string ServiceNotFound = "ServiceNotFound";
        public const string ContactNumberRequired = "ContactNumberRequired";

        public static List<string> Operations => operations;

        public string Operation { get; set; }

        public string Ban { get; set; }

        public string Ben { get; set; }

        public string Msisdn { get; set; }

        public override string ToString()
        {
            // Prints Msisdn, Ban, Ben and Operation; a null value prints as nothing.
            return string.Format("Msisdn: {0} Ban: {1} Ben: {2} Operation:{3}", Msisdn, Ban, Ben, Operation);
        }
    }
}
