/*
 * One mailbox user: type, email, quota with a text description, username, customer type and price,
 * all strings.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class EmailUserModel
    {
        public string Type { get; set; }
        public string Email { get; set; }
        public string Quota { get; set; }
        public string QuotaDesc { get; set; }
        public string Username { get; set; }

        public string CustomerType { get; set; }
        public string Price { get; set; }
    }
}
