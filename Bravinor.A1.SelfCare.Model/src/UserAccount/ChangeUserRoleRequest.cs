using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class ChangeUserRoleRequest
    {
        /// <summary>
        /// Gets or sets service
        /// </summary>
        public string Service { get; set; }

        /// <summary>
        /// Gets or sets current role
        /// </summary>
        public string CurrentRole { get; set; }

        /// <summary>
        /// Gets or sets new role
        /// </summary>
        public string NewRole { get; set; }

        /// <summary>
        /// Gets or sets BANs and BENs for CCare users, which data shuld by synchronized with current user
        /// </summary>
        public List<string> BanBens { get; set; }

        /// <summary>
        /// BanBens is left out of the logged text, so a long list does not swell the log.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Service: {0}, CurrentRole: {1}, NewRole:{2}", Service, CurrentRole, NewRole);
        }
    }
}
