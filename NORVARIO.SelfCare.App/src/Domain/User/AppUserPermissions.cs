using System;
using System.Linq;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;

namespace NORVARIO.SelfCare.App.Domain.User
{
    /// <summary>
    /// Which menu items and pages the logged-in user may see, from XApp.UserProfile. With no
    /// profile nothing is visible.
    /// </summary>
    public static class AppUserPermissions
    {
        private const string ClosedStatus = "CLOSED";
        private static readonly string[] ManagingRoles = { "User_Owner", "User_Admin", "User_Full" };

        private static ActiveUserProfile Profile => XApp.UserProfile;

        /// <summary>
        /// Packages and options are shown to everyone but limited business users, and not for TV
        /// lines.
        /// </summary>
        public static bool IsPackagesAndOptionGroupVisible()
        {
            return Profile != null && !IsLimited() && !IsTvService();
        }

        /// <summary>
        /// The packages item needs the packages-and-options group and a line that is not closed.
        /// </summary>
        public static bool IsPackagesItemVisible()
        {
            return IsPackagesAndOptionGroupVisible() && IsItemAvailableForClosed();
        }

        /// <summary>
        /// Options exist for mobile lines only (postpaid or prepaid).
        /// </summary>
        public static bool IsOptionGroupVisible()
        {
            return Profile != null && IsMobileService();
        }

        /// <summary>
        /// False only when the active line is closed.
        /// </summary>
        public static bool IsItemAvailableForClosed()
        {
            return Profile != null && !string.Equals(Profile.ActiveServiceStatus, ClosedStatus, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Bills are for postpaid users who may manage the account: not prepaid, not limited, and
        /// either a single-line user or one holding an owner, admin or full role.
        /// </summary>
        public static bool IsInvoicesItemVisible()
        {
            return Profile != null && !IsPrepaid() && !IsLimited() && (IsSingleLineUser() || HasManagingRole());
        }

        /// <summary>
        /// Payment settings: as bills, but not for public administration users, whose payment is
        /// set by contract.
        /// </summary>
        public static bool IsPaymentSettingsItemVisible()
        {
            return IsInvoicesItemVisible() && !Profile.IsPublicAdministrationUser;
        }

        /// <summary>
        /// Top-ups are for prepaid users or prepaid lines.
        /// </summary>
        public static bool IsTopUpItemVisible()
        {
            return Profile != null && IsPrepaid();
        }

        /// <summary>
        /// The top-up history needs top-ups and ownership of the line.
        /// </summary>
        public static bool IsTopUpHistoryVisible()
        {
            return IsTopUpItemVisible() && (Profile.ActiveServiceIsOwner || HasManagingRole());
        }

        /// <summary>
        /// The device page is for postpaid lines that are not closed.
        /// </summary>
        public static bool IsMyDeviceItemVisible()
        {
            return IsItemAvailableForClosed() && Profile.ActiveService == SubscriberServiceType.Postpaid;
        }

        /// <summary>
        /// Mobile payments are for single-line users on an open postpaid line.
        /// </summary>
        public static bool IsMobilePaymentsItemAvailable()
        {
            return IsItemAvailableForClosed() && IsSingleLineUser() && Profile.ActiveService == SubscriberServiceType.Postpaid;
        }

        /// <summary>
        /// Residential users who own or administer the account.
        /// </summary>
        public static bool IsResidentialMsisdnOwnerOrAdmin()
        {
            return Profile != null
                   && Profile.User == UserType.Residential
                   && (Profile.ActiveServiceIsOwner || HasRole("User_Owner") || HasRole("User_Admin"));
        }

        /// <summary>
        /// Consents belong to the account holder: the line's owner or a user with an owner, admin
        /// or full role; never a limited user.
        /// </summary>
        public static bool IsGdprMenuItemVisible()
        {
            return Profile != null && !IsLimited() && (Profile.ActiveServiceIsOwner || HasManagingRole());
        }

        /// <summary>
        /// The e-mail addresses of the account, for everyone but prepaid and limited users.
        /// </summary>
        public static bool IsProfileEmailItemVisible()
        {
            return Profile != null && !IsPrepaid() && !IsLimited();
        }

        /// <summary>
        /// The addresses of the account: as e-mail, and only for the owner or a managing role.
        /// </summary>
        public static bool IsProfileAdressesItemVisible()
        {
            return IsProfileEmailItemVisible() && (Profile.ActiveServiceIsOwner || HasManagingRole());
        }

        private static bool HasRole(string role)
        {
            return Profile.Roles != null && Profile.Roles.Any(r => string.Equals(r, role, StringComparison.OrdinalIgnoreCase));
        }

        private static bool HasManagingRole()
        {
            return ManagingRoles.Any(HasRole);
        }

        private static bool IsLimited()
        {
            return HasRole("User_Limited");
        }

        private static bool IsPrepaid()
        {
            return Profile.User == UserType.Prepaid || Profile.ActiveService == SubscriberServiceType.Prepaid;
        }

        private static bool IsSingleLineUser()
        {
            return Profile.User == UserType.User || Profile.User == UserType.BasicUser;
        }

        private static bool IsMobileService()
        {
            return Profile.ActiveService == SubscriberServiceType.Mobile
                   || Profile.ActiveService == SubscriberServiceType.Postpaid
                   || Profile.ActiveService == SubscriberServiceType.Prepaid;
        }

        private static bool IsTvService()
        {
            return Profile.ActiveService == SubscriberServiceType.Tv;
        }
    }
}
