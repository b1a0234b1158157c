/*
 * Result of a sign-on. It holds the subscriber's service, service type, Ban and Ben, and the
 * user's names, username and roles. It also carries the price-plan data, two user types, an
 * incoming SMS flag, and the issued token with its expiry. ToString joins most of these into one
 * log line.
 */
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.Packages;
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Sso
{
    public class SsoLoginResponse
    {
        public string SubscriberService { get; set; }
        public SubscriberServiceType SubscriberServiceType { get; set; }
        public string SubscriberBan { get; set; }
        public string SubscriberBen { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Username { get; set; }
        public List<string> Roles { get; set; }
        public bool IsIncomingSmsEnabled { get; set; }

        /// <summary>
        /// The Obsolete attribute is set without error, so using this only produces a warning;
        /// ToString still prints it.
        /// </summary>
        [Obsolete("Use PricePlanGroup instead")]
        public PricePlanType PackageType { get; set; }

        public string PricePlanGroup { get; set; }
        public UserType SubscriberType { get; set; }
        public UserType UserType { get; set; }
        public string Token { get; set; }
        public DateTime TokenExpires { get; set; }

        public override string ToString()
        {
            // string.Join fails with an exception when Roles is null, so a null Roles
            // is logged as empty.
            string roles = Roles == null ? string.Empty : String.Join(", ", Roles);
            // Leaves FirstName, LastName, UserType, IsIncomingSmsEnabled, Token and TokenExpires
            // out of the log line.
            return $"Username: {Username}, SubscriberService: {SubscriberService}, SubscriberServiceType: {SubscriberServiceType}, SubscriberBan: {SubscriberBan}, SubscriberBen: {SubscriberBen}, SubscriberType: {SubscriberType}, PackageType: {PackageType}, Roles({roles}), PricePlanGroup: {PricePlanGroup}.";
        }
    }
}
