/*
 * Full mailbox user request: email, username, current, new and confirmed passwords, quota and
 * alias settings, all on top of the base request.
 */
using Bravinor.A1.SelfCare.Model.Common;
using System;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudUserData : RequestBase
    {
        public string Email { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string PasswordNew { get; set; }
        public string PasswordConfirm { get; set; }
        public string Quota { get; set; }
        public string Alias { get; set; }
        public string AliasDelivery { get; set; }

        public override string ToString()
        {
            // All three passwords log as asterisks of equal length, so 'secret' shows as '******'
            // and null as empty; other fields log as they are.
            return string.Format("{0} Email:{1}, Username:{2}, Password: {3}, PasswordNew: {4}, PasswordConfirm: {5}, Quota: {6}, Alias: {7}, AliasDelivery: {8}", base.ToString(), Email, Username, new string('*', (Password??String.Empty).Length), new string('*', (PasswordNew??String.Empty).Length), new string('*', (PasswordConfirm??String.Empty).Length), Quota, Alias, AliasDelivery );
        }
    }
}
