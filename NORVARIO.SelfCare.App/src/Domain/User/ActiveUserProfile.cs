using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.Packages;

namespace NORVARIO.SelfCare.App.Domain.User
{
    /// <summary>
    /// Who is logged in and which of their lines is active. The login fields stay as the token
    /// gave them; the active fields follow the number picked in the menu.
    /// </summary>
    public class ActiveUserProfile
    {
        /// <summary>
        /// Built from the login token: the logged-in line is also the active one.
        /// </summary>
        public ActiveUserProfile(
            SubscriberServiceType serviceType,
            List<string> roles,
            UserType user,
            PricePlanType pricePlan,
            string service,
            string ben,
            string ban,
            string serviceStatus,
            bool isOwner,
            bool isPublicAdministrationUser,
            bool isSlovenianRailwayUser,
            bool isIncomingSmsEnabled,
            bool isParentalControlMaster)
        {
            LoginService = serviceType;
            LoginSubscriberService = service;
            LoginSubscriberBen = ben;
            LoginSubscriberBan = ban;

            ActiveService = serviceType;
            ActiveSubscriberService = service;
            ActiveSubscriberBen = ben;
            ActiveSubscriberBan = ban;
            ActiveServiceStatus = serviceStatus;
            ActiveServiceIsOwner = isOwner;
            ActivePricePlan = pricePlan;

            Roles = roles ?? new List<string>();
            User = user;
            IsPublicAdministrationUser = isPublicAdministrationUser;
            IsSlovenianRailwayUser = isSlovenianRailwayUser;
            IsIncomingSmsEnabled = isIncomingSmsEnabled;
            IsParentalControlMaster = isParentalControlMaster;
        }

        /// <summary>
        /// The user's type (prepaid, residential, business, …).
        /// </summary>
        public UserType User { get; set; }

        /// <summary>
        /// The user's roles, e.g. "User_Owner", "User_Admin", "User_Limited".
        /// </summary>
        public List<string> Roles { get; set; }

        /// <summary>
        /// Service type of the line the user logged in with.
        /// </summary>
        public SubscriberServiceType LoginService { get; set; }

        /// <summary>
        /// Number of the line the user logged in with.
        /// </summary>
        public string LoginSubscriberService { get; set; }

        /// <summary>
        /// BEN of the line the user logged in with.
        /// </summary>
        public string LoginSubscriberBen { get; set; }

        /// <summary>
        /// BAN of the line the user logged in with.
        /// </summary>
        public string LoginSubscriberBan { get; set; }

        /// <summary>
        /// Service type of the active line.
        /// </summary>
        public SubscriberServiceType ActiveService { get; set; }

        /// <summary>
        /// Number of the active line.
        /// </summary>
        public string ActiveSubscriberService { get; set; }

        /// <summary>
        /// BEN of the active line.
        /// </summary>
        public string ActiveSubscriberBen { get; set; }

        /// <summary>
        /// BAN of the active line.
        /// </summary>
        public string ActiveSubscriberBan { get; set; }

        /// <summary>
        /// The TV service that belongs to the active line's group, or null.
        /// </summary>
        public string ActiveSubscriberTvService { get; set; }

        /// <summary>
        /// Status of the active line, e.g. "ACTIVE" or "CLOSED".
        /// </summary>
        public string ActiveServiceStatus { get; set; }

        /// <summary>
        /// Whether the user owns the active line.
        /// </summary>
        public bool ActiveServiceIsOwner { get; set; }

        /// <summary>
        /// Price plan type of the active line, as the customer profile last reported it.
        /// </summary>
        public PricePlanType ActivePricePlan { get; set; }

        /// <summary>
        /// Whether the active line's group has fixed services.
        /// </summary>
        public bool HasFixedServices { get; set; }

        /// <summary>
        /// Whether the user belongs to the public administration.
        /// </summary>
        public bool IsPublicAdministrationUser { get; set; }

        /// <summary>
        /// Whether the user is a Slovenian railway user.
        /// </summary>
        public bool IsSlovenianRailwayUser { get; set; }

        /// <summary>
        /// Whether the login line can receive SMS messages.
        /// </summary>
        public bool IsIncomingSmsEnabled { get; set; }

        /// <summary>
        /// Whether the user is the parental-control master of the line.
        /// </summary>
        public bool IsParentalControlMaster { get; set; }
    }
}
