/*
 * Request to set a new mailbox password, carrying the new value and its confirmation.
 */
using Bravinor.A1.SelfCare.Model.Common;
using System;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudChangePasswordRequest : RequestBase
    {
        public string Email { get; set; }
        public string PasswordNew { get; set; }
        public string PasswordConfirm { get; set; }

        public override string ToString()
        {
            // Passwords are logged as asterisks of equal length, so 'abc' shows as '***' and null
            // as nothing.
            return string.Format("{0} Email:{1}, PasswordNew: {2}, PasswordConfirm: {3}", base.ToString(), Email, new string('*', (PasswordNew ?? String.Empty).Length), new string('*', (PasswordConfirm ?? String.Empty).Length));
        }

    }
}
