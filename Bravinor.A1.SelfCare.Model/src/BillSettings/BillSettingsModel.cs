/*
 * Error-capable model of a customer's bill settings. Several settings come in pairs, an Old value
 * next to the current one, so the earlier state and the edited state travel together. The
 * constructor gives BillTypes an empty dictionary, so it is not null unless it is set to null.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class BillSettingsModel : ErrorModel
    {
        public BillSettingsModel()
        {
            BillTypes = new Dictionary<string, string>();
        }

        public bool IsLimited { get; set; }

        public bool IsBussiness { get; set; }

        //Filled from FrontEnd
        public bool HideBillSettings { get; set; }

        // only when buss nump cards
        public bool IsBillItemizedOld { get; set; }

        // only when buss nump cards
        public bool IsBillItemized { get; set; }

        public string OldBillType { get; set; }

        public string BillType { get; set; }

        public Dictionary<string, string> BillTypes { get; set; }

        public bool IsBillTypeChangePossible { get; set; }

        public string Disclaimer { get; set; }

        public bool IsBillItemizedChangePossible { get; set; }

        public string BillItemizedDisclaimer { get; set; }

        /// <summary>
        /// Each Old property holds the earlier value of the property that follows it.
        /// </summary>
        public bool SmsReminderOld { get; set; }
        public bool SmsReminder { get; set; }

        public bool SmsDueDateReminderOld { get; set; }
        public bool SmsDueDateReminder { get; set; }

        public string SmsReminderMsisdnOld { get; set; }
        public string SmsReminderMsisdn { get; set; }

        public string EmailOld { get; set; }
        public string Email { get; set; }

        public string EncodedBillTypeActiveProduct { get; set; }

        /// <summary>
        /// Four bill type codes kept as named constants.
        /// </summary>
        public const string HardCopy = "O214";
        public const string EBill = "O216";
        public const string PortalOnly = "O217";
        public const string EBillEbank = "O218";
    }
}
