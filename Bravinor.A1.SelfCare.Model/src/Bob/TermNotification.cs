/*
 * Term notification form data: the customer's name, address, tax number and phone number, the
 * chosen notification mode and agreement to contract terms, with const strings for the allowed
 * modes and for validation error codes.
 */
namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class TermNotification
    {
        // Notification Modes
        public const string SmsNotificationMode = "SMS";
        public const string EmailNotificationMode = "E-MAIL";
        public const string PostNotificationMode = "MAIL";


        // Validations
        public const string NotEmptyError = "notempty_error";
        public const string TaxNumberNotValid = "tax_notvalid";
        public const string NotificationModeNotValid = "NotificationModeNotValid";


        /// <summary>
        /// Every property is virtual, so a derived type can override any of them.
        /// </summary>
        public virtual string Name { get; set; }
        public virtual string Surname { get; set; }
        public virtual string Street { get; set; }
        public virtual string StreetNumber { get; set; }
        public virtual string Post { get; set; }
        public virtual string City { get; set; }
        public virtual string TaxNumber { get; set; }
        public virtual string Msisdn { get; set; }
        public virtual string NotificationMode { get; set; }
        public virtual bool AgreeContractTerms { get; set; }

    }
}
