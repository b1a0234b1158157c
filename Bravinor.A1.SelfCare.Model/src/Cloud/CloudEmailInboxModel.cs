/*
 * Same mailbox overview as CloudEmailInboxData plus an error code, with the same Slovenian wording
 * method.
 */
using Bravinor.A1.SelfCare.Model.Packages;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudEmailInboxModel
    {
        public IList<EmailUserModel> EmailInbox { get; set; }

        public IList<MailboxModel> ListOfMailbox { get; set; }

        public int NumberOfFreeEmails { get; set; }

        public int NumberOfEmailsInUse { get; set; }

        public string MessageFreeEmail { get; set; }

        public string ErrorCode { get; set; }

        public string GetEmailsDeclension()
        {
            // Paid count is used minus free; 1 and 2 have their own wording and every other value,
            // even 0 or negative, gets the plural text with the number in HTML strong tags, e.g. 4
            // used and 3 free gives the singular form.
            switch (NumberOfEmailsInUse - NumberOfFreeEmails)
            {
                case 1:
                    return "in 1 plačljiv elektronski predal";
                case 2:
                    return "in 2 plačljiva elektronska predala";
                default:
                    return "in plačljivi elektronski predali. Trenutno število plačljivih elektronskih predalov v uporabi: <strong>" + (NumberOfEmailsInUse - NumberOfFreeEmails).ToString() + "</strong>";
            }

            
        }
    }
}
