/*
 * Request to change the bill type together with its email and SMS reminder settings, built on
 * RequestBase.
 */
namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class ChangeBillTypeRequest : RequestBase
    {
        /// <summary>
        /// Error codes for order problems and for a bad type, email or reminder number.
        /// OrderDuplicated holds the text "OrderDuplicatedError", not its own name.
        /// </summary>
        public const string OrderValidationError = "OrderValidationError";
        public const string OrderDuplicated = "OrderDuplicatedError";
        public const string OrderInProgress = "OrderInProgress";
        public const string InvalidBillType = "InvalidBillType";
        public const string InvalidEmailAddress = "InvalidEmailAddress";
        public const string SmsReminderMustBeChecked = "SmsReminderMustBeChecked";
        public const string InvalidSmsReminderPhoneNumber = "InvalidSmsReminderPhoneNumber";

        #region Properties
        public string BillType { get; set; }

        public string Email { get; set; }

        public bool SmsReminder { get; set; }

        public string SmsReminderPhoneNumber { get; set; }

        public bool SmsDueDateReminder { get; set; }

        #endregion

        #region Operations
        /// <summary>
        /// All five fields follow the base request's text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, BillType: {1}, Email:{2}, SmsReminder:{3}, SmsReminderPhoneNumber: {4}, SmsDueDateReminder:{5}", base.ToString(),
                BillType, Email, SmsReminder, SmsReminderPhoneNumber, SmsDueDateReminder);
        }
        #endregion
    }
}
