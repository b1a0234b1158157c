/*
 * Token response extended with the subscriber's service, account numbers, roles, package,
 * user-group flags and password-change state. It inherits Token from TokenResponse and adds
 * RefreshToken beside it.
 */
using Bravinor.A1.SelfCare.Model.Packages;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Bravinor.A1.SelfCare.Model.Auth
{
    public class GetTokenResponse : TokenResponse
    {
        /// <summary>
        /// Constant text that PasswordChangeReason can be compared against.
        /// </summary>
        public const string PasswordChangeReasonWeakPassword = @"WeakPassword";

        #region Properties
        public string RefreshToken { get; set; }

        public string SubscriberService { get; set; }

        public SubscriberServiceType SubscriberServiceType { get; set; }

        public string SubscriberBan { get; set; }

        public string SubscriberBen { get; set; }

        public string SubscriberServiceStatus { get; set; }

        public List<string> Roles { get; set; }
     
        public UserType SubscriberType { get; set; }
        public PricePlanType PackageType { get; set; }

        public string PricePlanGroup { get; set; }

        public bool IsPublicAdministrationUser { get; set; }
        public bool IsSlovenianRailwayUser { get; set; }
        public bool IsInternalUser { get; set; }
        public bool RequiresSmsPassword { get; set; }
        public bool HasFsisdn { get; set; }
        public string Username { get; set; }
        public bool IsIncomingSmsEnabled { get; set; }

        public bool PasswordChangeRequired { get; set; }
        public string PasswordChangeReason { get; set; }


        /// <summary>
        /// Marked obsolete, so any use draws a warning that names the two properties below as its
        /// replacements.
        /// </summary>
        [System.Obsolete("Use IsParentalControlMasterGuard or IsParentalControlMasterProtekt instead")]
        public bool IsParentalControlMaster { get; set; }

        public bool IsParentalControlMasterGuard { get; set; }
        public bool IsParentalControlMasterProtekt { get; set; }
        public bool AppPrizeContestIsUserEligible { get; set; }
        public string SubscriberHash { get; set; }
        #endregion Properties
        #region Overrides

        public override string ToString()
        {
            // A null Roles list prints as empty parentheses instead of making string.Join fail.
            var roles = string.Join(", ", Roles ?? new List<string>());
            // The summary covers identity, service, account numbers, package and the two SMS
            // settings. It leaves out Token, RefreshToken, SubscriberHash and the other boolean
            // flags.
            return string.Format("Username: {0}, SubscriberService: {1}, SubscriberServiceType: {2}, SubscriberBan: {3}, SubscriberBen: {4}, SubscriberType: {5}, PackageType: {6}, Roles({7}), PricePlanGroup: {8}, RequireSmsPassword: {9}, " +
                "IsIncomingSmsEnabled: {10}.", 
                Username, SubscriberService, SubscriberServiceType, SubscriberBan, SubscriberBen, SubscriberType, PackageType, roles, PricePlanGroup, RequiresSmsPassword, IsIncomingSmsEnabled);
        }
        #endregion
    }
}
