/*
 * Bill type settings for one form: the chosen type, email, SMS reminder choices and the available
 * types. BillTypes starts as an empty dictionary rather than null.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class BillTypeModel
    {
        public BillTypeModel()
        {
            BillTypes = new Dictionary<string, string>();
        }

        //edit mode
        public string BillTypeId { get; set; }

        //read mode
        public string BillingType { get; set; }

        //email
        public string Email { get; set; }

        public bool SmsReminder { get; set; }

        public string SmsReminderPhoneNumber { get; set; }

        public bool SmsDueDateReminder { get; set; }

        public string Disclaimer { get; set; }

        public bool IsChangePossible { get; set; }

        public Dictionary<string, string> BillTypes { get; set; }

    }
}
