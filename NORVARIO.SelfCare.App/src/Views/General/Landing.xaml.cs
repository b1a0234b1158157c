/*
 * Code-behind for a landing page that shows or hides its cards according to the current user
 * profile, then fills the device, contract and package cards from a LandingViewModel.
 * SetActiveNumberAndEnableCards decides which frames are visible from the active service type, the
 * user type, the service status and a smart-home number check. The Render methods return early
 * unless the page's view model is an active LandingViewModel. Each Render method clears the
 * matching progress flag on that model both after filling its card and on its no-data path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Bravinor.A1.SelfCare.Model.Auth;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Localization.General;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels.General;
using Prism.Events;
using Xamarin.Forms;
using NORVARIO.SelfCare.App.Helpers;
using Bravinor.A1.SelfCare.Model;

namespace NORVARIO.SelfCare.App.Views.General
{
    public partial class Landing : CyvotorContentPage
    {
        /// <summary>
        /// Slovenian culture, created once in the constructor so it can be reused for formatting.
        /// </summary>
        private readonly CultureInfo _slSi;
        /// <summary>
        /// Collections for progress-bar layouts and bars, created empty in the constructor so they
        /// are never null.
        /// </summary>
        private readonly List<StackLayout> _activeBarLayouts;
        private readonly List<CyvotorRadialProgressBar> _activeBars;
        private readonly object _quickUsageLock = new object();
        private readonly object _mobilePaymentsLock = new object();
        private readonly ILoggerService _loggerService;
        private readonly IEventAggregator _eventAggregator;
        private CyvotorSlimProgressBar _quickUsageBar;
        private CyvotorRadialProgressBar _mobilePaymentsProgressBar;

        public Landing(
            ILoggerService loggerService,
            IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
            _loggerService = loggerService;
            _slSi = new CultureInfo("sl-SI");
            _activeBarLayouts = new List<StackLayout>();
            _activeBars = new List<CyvotorRadialProgressBar>();
        }

        /// <summary>
        /// Sets visibility of every card frame from XApp.UserProfile, which may be null; the
        /// null-conditional checks make each card hidden when there is no profile.
        /// </summary>
        private void SetActiveNumberAndEnableCards()
        {
            _loggerService.Trace("PageAction",$"[Page:Landing] SetActiveNumberAndEnableCards");
            
            // Evaluated once up front because the usage, prepaid, contract and device cards all
            // exclude smart-home numbers.
            var isSmartHomeNumber = HelperFunctions.IsSmartHomeNumber(XApp.UserProfile?.ActiveSubscriberService);

            // The mobile number is shown as the usage title only for Mobile;
            // RenderLineUsernameProfileData later overwrites this title with the package name for
            // Landline.
            UsageTitle.Text = XApp.UserProfile?.ActiveService == SubscriberServiceType.Mobile
                ? XApp.UserProfile?.ActiveSubscriberService
                : string.Empty;

            // Because the third clause needs Limited_Administrator, this is false only when the
            // profile is null, or when the service status is "CLOSED" and the user is
            // Administrator; for example, Limited_Administrator on a CLOSED service gives true.
            bool ContractMyContent = XApp.UserProfile != null && (!(XApp.UserProfile.ActiveServiceStatus == "CLOSED")
                                                                  || XApp.UserProfile.User !=
                                                                  UserType.Administrator ||
                                   (XApp.UserProfile.ActiveServiceStatus == "CLOSED" &&
                                    XApp.UserProfile.User == UserType.Limited_Administrator &&
                                    XApp.UserProfile.Roles.Any(r =>
                                        r.Equals("User_Owner", StringComparison.OrdinalIgnoreCase) ||
                                        r.Equals("User_Admin", StringComparison.OrdinalIgnoreCase)))
                );

            var display_mydevice = XApp.UserProfile != null && XApp.UserProfile.ActiveService == SubscriberServiceType.Mobile && XApp.UserProfile.ActiveServiceStatus != "CLOSED";

            // prikaži mobilne podatke in mobilna plačila ko imaš admin/limited admin paket
            if ((XApp.UserProfile?.ActiveService == SubscriberServiceType.Mobile || XApp.UserProfile?.ActiveService == SubscriberServiceType.Landline) &&
                (XApp.UserProfile.User == UserType.Administrator ||
                 XApp.UserProfile.User == UserType.Limited_Administrator) &&
                !isSmartHomeNumber)
            {
                UsageFrame.IsVisible = true;

                // mobilna plačila
                if (XApp.UserProfile?.ActiveService == SubscriberServiceType.Mobile)
                {
                    // MobilePaymentsFrame is shown here for Mobile and hidden below for Landline;
                    // the outer else branch hides it when the whole usage condition fails.
                    MobilePaymentsFrame.IsVisible = true;
                }
                else
                {
                    MobilePaymentsFrame.IsVisible = false;
                }
            }
            else
            {
                UsageFrame.IsVisible = false;
                MobilePaymentsFrame.IsVisible = false;
            }

            // The package card applies to Mobile or Stb services for administrators, and it is
            // hidden by ContractMyContent for a closed Administrator service.
            if ((XApp.UserProfile?.ActiveService == SubscriberServiceType.Mobile || XApp.UserProfile?.ActiveService == SubscriberServiceType.Stb) && (XApp.UserProfile.User == UserType.Administrator ||
                                                                               XApp.UserProfile.User == UserType.Limited_Administrator) && ContractMyContent)
            {
                MyPackageFrame.IsVisible = true;
            }
            else
            {
                MyPackageFrame.IsVisible = false;
            }

            // The prepaid account card is reserved for Prepaid users on a Mobile service that is
            // not a smart-home number.
            if (XApp.UserProfile?.ActiveService == SubscriberServiceType.Mobile && XApp.UserProfile.User == UserType.Prepaid && isSmartHomeNumber == false)
            {
                MyPrepaidAccountFrame.IsVisible = true;
            }
            else
            {
                MyPrepaidAccountFrame.IsVisible = false;
            }

            // The contract card is the Landline counterpart of the package card and uses the same
            // ContractMyContent rule.
            if (XApp.UserProfile?.ActiveService == SubscriberServiceType.Landline &&
                (XApp.UserProfile.User == UserType.Administrator ||
                 XApp.UserProfile.User == UserType.Limited_Administrator) && ContractMyContent && isSmartHomeNumber == false)
            {
                MyContractFrame.IsVisible = true;
            }
            else
            {
                MyContractFrame.IsVisible = false;
            }

            MyDeviceFrame.IsVisible = (display_mydevice == true && isSmartHomeNumber == false);
        }

        /// <summary>
        /// Fills the device card from model.MyDeviceData, or shows the no-data message when the
        /// profile or the device data is null.
        /// </summary>
        private void RenderMyDeviceData()
        {
            _loggerService.Trace("PageAction",$"[Page:Landing] RenderMyDeviceData");
            // The pattern match binds model and also skips rendering when the page is bound to
            // another view model type.
            if (!(viewModelBase is LandingViewModel model))
            {
                return;
            }

            // Nothing is rendered or cleared while the view model is inactive, so the progress
            // flag keeps its current value.
            if (!model.IsActive)
            {
                return;
            }

            if (XApp.UserProfile == null)
            {
                MyDeviceNameError.Text = LandingResources.Message_NoData;
                MyDeviceNameError.IsVisible = true;
                model.ShowMyDeviceProgress = false;
                return;
            }

            if (model.MyDeviceData == null)
            {
                MyDeviceNameError.Text = LandingResources.Message_NoData;
                MyDeviceNameError.IsVisible = true;
                model.ShowMyDeviceProgress = false;
                return;
            }

            // Render
            MyDeviceChevron.IsVisible = true;
            ChangeDeviceLayout.IsVisible = false;
            var manufacturer = model.MyDeviceData.Manufacturer;
            var model_name = model.MyDeviceData.Model;
            // Trim handles a missing part; for example, manufacturer "X" with a null model gives
            // "X " and then "X".
            var name_manufacturer = (manufacturer + " " + model_name).Trim();
            MyDeviceName.Text = name_manufacturer;
            MyDeviceName.IsVisible = true;
            model.ShowMyDeviceProgress = false;
        }

        /// <summary>
        /// Chooses the profile renderer by active service: Mobile goes to the package card and
        /// Landline to the contract card. Any other service renders nothing.
        /// </summary>
        private void RenderCustomerProfileData()
        {
            _loggerService.Trace("PageAction",$"[Page:Landing] RenderCustomerProfileData");
            if (!(viewModelBase is LandingViewModel model))
            {
                return;
            }

            if (!model.IsActive)
            {
                return;
            }

            if (XApp.UserProfile != null && XApp.UserProfile.ActiveService == SubscriberServiceType.Mobile)
            {
                RenderMsisdnProfileData();
            }
            else if (XApp.UserProfile != null && XApp.UserProfile.ActiveService == SubscriberServiceType.Landline)
            {
                RenderLineUsernameProfileData();
            }
        }

        /// <summary>
        /// Fills the contract card for a Landline service from model.CustomerProfile; a missing
        /// package name shows NoContractData instead.
        /// </summary>
        private void RenderLineUsernameProfileData()
        {
            if (!(viewModelBase is LandingViewModel model))
            {
                return;
            }

            // A null CustomerProfile or PackageName takes this path, so the code below can
            // dereference CustomerProfile safely.
            if (model.CustomerProfile?.PackageName == null)
            {
                ContractNameError.Text = LandingResources.NoContractData;
                ContractNameError.IsVisible = true;
                model.ShowContractProgress = false;
                return;
            }

            var packageName = model.CustomerProfile.PackageName;

            // Render
            ContractName.Text = packageName;
            ContractName.IsVisible = true;

            // The chevron is hidden when there is no profile, or when a Limited_Administrator
            // holds the "User_Limited" role (case-insensitive); all other users get it.
            if (XApp.UserProfile != null &&
                !(XApp.UserProfile.User == UserType.Limited_Administrator &&
                  XApp.UserProfile.Roles.Any(o =>
                      o.Equals("User_Limited", StringComparison.OrdinalIgnoreCase))))
            {
                CustomerProfileContractChevron.IsVisible = true;
            }
            else
            {
                CustomerProfileContractChevron.IsVisible = false;
            }

            UsageTitle.Text = packageName;

            var billingInformation = model.CustomerProfile.BillingInformation;
            var billingCycle = billingInformation?.BillingCycle;
            // Billing and binding layouts are only switched on here and never hidden again, so
            // they stay visible from an earlier render.
            if (billingCycle != null)
            {
                ContractBillingInformation.IsVisible = true;
                // The billing cycle value is concatenated with a localized suffix.
                ContractBillingInformationDay.Text = billingCycle + LandingResources.BillingCyclePostfix;
            }

            var bindingExpiration = model.CustomerProfile.PhoneInformation?.BindingExpiration;
            if (bindingExpiration != null)
            {
                ContractBindingExpirationLayout.IsVisible = true;
                // The date uses a fixed day.month.year pattern with the invariant culture, so it
                // does not depend on the device locale.
                ContractBindingExpirationDate.Text =
                    bindingExpiration.Value.ToString("dd.MM.yyyy",
                        CultureInfo.InvariantCulture);
            }

            model.ShowContractProgress = false;
            return;
        }

        /// <summary>
        /// Fills the package card for a Mobile service; a missing package name shows
        /// Message_NoPackageData and clears ShowCustomerProfileProgress.
        /// </summary>
        private void RenderMsisdnProfileData()
        {
            if (!(viewModelBase is LandingViewModel model))
            {
                return;
            }

            if (model.CustomerProfile?.PackageName == null)
            {
                CustomerProfilePackageNameError.Text = LandingResources.Message_NoPackageData;
                CustomerProfilePackageNameError.IsVisible = true;
                model.ShowCustomerProfileProgress = false;
                return;
            }

            var packageName = model.CustomerProfile.PackageName;

            // BindingExpiration is nullable, and PhoneInformation may itself be null; either case
            // leaves the binding layout unchanged.
            var bindingExpiration = model.CustomerProfile.PhoneInformation?.BindingExpiration;
            // Render
            CustomerProfilePackageName.Text = packageName;
            CustomerProfilePackageName.IsVisible = true;
            // Chevron visibility is delegated to AppUserPermissions instead of the role check used
            // for the contract card.
            CustomerProfileChevron.IsVisible = AppUserPermissions.IsPackagesItemVisible();
            if (bindingExpiration != null)
            {
                BindingExpirationLayout.IsVisible = true;
                BindingExpirationDate.Text =
                    bindingExpiration.Value.ToString("dd.MM.yyyy",
                        CultureInfo.InvariantCulture);
            }

            var staticIp = model.CustomerProfile.StaticIp;
            // The label text is always set, but the layout is hidden when the static IP is null or
            // empty, so ": " with an empty value is never shown.
            StaticIpLabel.Text = LandingResources.YourIp + @": " + staticIp;
            StaticIpLayout.IsVisible = !string.IsNullOrEmpty(staticIp);

            // Cleared only on success here; the early return above clears the same flag on the
            // no-data path.
            model.ShowCustomerProfileProgress = false;
        }
    }
}
