/*
 * Mailbox overview: user and mailbox lists, free and in-use counts, a free mailbox message, and
 * Slovenian wording of the paid count.
 */
using Bravinor.A1.SelfCare.Model.Packages;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudEmailInboxData
    {
        public IList<EmailUserModel> EmailInbox { get; set; }

        public IList<MailboxModel> ListOfMailbox { get; set; }

        public int NumberOfFreeEmails { get; set; }

        public int NumberOfEmailsInUse { get; set; }

        public string MessageFreeEmail { get; set; }

        public string GetEmailsDeclension()
        {   
            // Paid count is used minus free; 1 and 2 get their own wording, any other value, even
            // 0 or negative, gets the plural text with the number, e.g. 5 used and 2 free shows 3.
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
