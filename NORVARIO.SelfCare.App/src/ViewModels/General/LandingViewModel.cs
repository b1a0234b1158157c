/*
 * Drives the landing page: each time the page appears it clears some cached data, verifies the
 * token, decides from stored customer-setting dates which info boxes to show, and then starts
 * loaders that are not awaited. The loaders are chosen by the active service (mobile or fixed) and
 * the user type (residential, business or prepaid). Most loaders raise a progress flag, call the
 * self-care service, and pass the result to ProcessResponse with three callbacks. They store the
 * data in a public field and publish an event-aggregator event so the view can re-render. Commands
 * either navigate after a 100 ms delay, or close an info box and record the date as a customer
 * setting that the next OnAppearing reads. State shared with the rest of the app lives in
 * XApp.UserProfile, XApp.ApplicationConfig and XApp.VocSurvey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Packages;
using NORVARIO.SelfCare.App.Domain.Usage;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Domain.VocSurvey;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.General;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Bravinor.A1.SelfCare.Model.Campaigns;
using Bravinor.A1.SelfCare.Model.Consents;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Model.Packages;
using Bravinor.A1.SelfCare.Model.Phone;
using Bravinor.A1.SelfCare.Model.Usage;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.General
{
    public class LandingViewModel : ViewModelBase
    {
        /// <summary>
        /// Plain public fields with no change notification; this class only reads them, in
        /// GoToUsageDetails_Execute and GoToMobilePaymentsDetails_Execute, where a false value
        /// turns the command into a silent no-op instead of disabling it.
        /// </summary>
        public bool CanUsageExecute;
        public bool CanMobilePaymentsExecute;
        /// <summary>
        /// Data holders filled by the loaders below. As fields they raise no PropertyChanged, so
        /// the view learns of each new value only through the event the loader publishes right
        /// after assigning it (QuickUsageReceivedEvent, MobilePaymentsReceivedEvent, and so on).
        /// </summary>
        public QuickUsageModel QuickUsageModel;
        public MobilePaymentsUsage MobilePaymentsUsage;
        public ProductPackage PrepaidPackage;
        public ProfileDataModel CustomerProfile;
        public GetProfileDataResponse ProfileData;
        public DeviceDataModel MyDeviceData;
        public PrepaidQuickUsage PrepaidQuickUsage;
        public PackagePostpaidLineUsernameModel FixedPackage;
        public CombineAndSaveInformationResponse CombineAndSave;
        public Bravinor.A1.SelfCare.Model.Bills.Discounts.DiscountGroupsData DiscountGroups;
        public Bravinor.A1.SelfCare.Model.Bills.Discounts.DiscountBenefitResponse DiscountBenefits;

        /// <summary>
        /// Progress flags for the individual landing cards; each loader sets its flag to true when
        /// it starts. SetProperty stores the value and notifies bindings.
        /// </summary>
        public bool ShowUsageProgress
        {
            get => _showUsageProgress;
            set => SetProperty(ref _showUsageProgress, value);
        }

        private bool _showUsageProgress;

        public bool ShowMobilePaymentsProgress
        {
            get => _showMobilePaymentsProgress;
            set => SetProperty(ref _showMobilePaymentsProgress, value);
        }

        private bool _showMobilePaymentsProgress;

        public bool ShowCustomerProfileProgress
        {
            get => _showCustomerProfileProgress;
            set => SetProperty(ref _showCustomerProfileProgress, value);
        }

        private bool _showCustomerProfileProgress;

        public bool ShowMyDeviceProgress
        {
            get => _showMyDeviceProgress;
            set => SetProperty(ref _showMyDeviceProgress, value);
        }

        private bool _showMyDeviceProgress;

        public bool ShowPrepaidAccountDataProgress
        {
            get => _showPrepaidAccountDataProgress;
            set => SetProperty(ref _showPrepaidAccountDataProgress, value);
        }

        private bool _showPrepaidAccountDataProgress;

        public bool ShowContractProgress
        {
            get => _showContractProgress;
            set => SetProperty(ref _showContractProgress, value);
        }

        private bool _showContractProgress;

        public bool ShowFixedPackageProgress
        {
            get => _showFixedPackageProgress;
            set => SetProperty(ref _showFixedPackageProgress, value);
        }

        private bool _showFixedPackageProgress;

        /// <summary>
        /// Set on every OnAppearing from the stored EmailVerificationClickedDate; cleared by
        /// CloseEmailVerificationInfoBox and by nothing else in this class.
        /// </summary>
        public bool ShowEmailVerificationInfoBox
        {
            get => _showEmailVerificationInfoBox;
            set => SetProperty(ref _showEmailVerificationInfoBox, value);
        }

        private bool _showEmailVerificationInfoBox;

        /// <summary>
        /// Only residential MSISDN owners or admins can see this box; for everyone else OnAppearing
        /// forces it to false.
        /// </summary>
        public bool ShowPlaceOfBirthInfoBox
        {
            get => _showPlaceOfBirthInfoBox;
            set => SetProperty(ref _showPlaceOfBirthInfoBox, value);
        }

        private bool _showPlaceOfBirthInfoBox;

        public bool ShowTnpsInfoBox
        {
            get => _showTnpsInfoBox;
            set => SetProperty(ref _showTnpsInfoBox, value);
        }

        private bool _showTnpsInfoBox;

        /// <summary>
        /// Works as a pair with RadialBarDisclaimer: ShowRadialBarDisclaimer fills the text from
        /// its command parameter and raises this flag, and CloseRadialBarDisclaimer only lowers the
        /// flag, leaving the last text in place.
        /// </summary>
        public bool DisplayRadialBarDisclaimer
        {
            get => _displayRadialBarDisclaimer;
            set => SetProperty(ref _displayRadialBarDisclaimer, value);
        }

        private bool _displayRadialBarDisclaimer;

        public string RadialBarDisclaimer
        {
            get => _radialBarDisclaimer;
            set => SetProperty(ref _radialBarDisclaimer, value);
        }

        private string _radialBarDisclaimer;

        public string TnpsUrl
        {
            get => _tnpsUrl;
            set => SetProperty(ref _tnpsUrl, value);
        }

        private string _tnpsUrl;

        /// <summary>
        /// Toggled by ExpandDetailsCommand with the parameter "ActiveUsageDate";
        /// PrepaidAccountExpirationDateVisible below is toggled with "AccountExpiration".
        /// </summary>
        public bool PrepaidActiveUsageDateDetailsVisible
        {
            get => _prepaidActiveUsageDateDetailsVisible;
            set => SetProperty(ref _prepaidActiveUsageDateDetailsVisible, value);
        }

        private bool _prepaidActiveUsageDateDetailsVisible;

        public bool PrepaidAccountExpirationDateVisible
        {
            get => _prepaidAccountExpirationDateVisible;
            set => SetProperty(ref _prepaidAccountExpirationDateVisible, value);
        }

        private bool _prepaidAccountExpirationDateVisible;

        /// <summary>
        /// Set by SetGdprInfoBox and cleared by CloseGdprDialogCommand. It also acts as a guard:
        /// while it is true, SetGdprInfoBox returns at once without reading the setting or asking
        /// the service again.
        /// </summary>
        public bool ShowGdprInfoBox
        {
            get => _showGdprInfoBox;
            set => SetProperty(ref _showGdprInfoBox, value);
        }

        private bool _showGdprInfoBox;

        /// <summary>
        /// Recomputed on every OnAppearing from the active subscriber service. A true value skips
        /// the usage and device loaders and disables GoToMyPackageDetails.
        /// </summary>
        public bool IsSmarthomeUser
        {
            get => _isSmarthomeUser;
            set => SetProperty(ref _isSmarthomeUser, value);
        }

        private bool _isSmarthomeUser;

        /// <summary>
        /// Set by SetEbillInfoBox and also used there as a guard, so a box that is already showing
        /// is not checked again.
        /// </summary>
        public bool ShowEbillInfoBox
        {
            get => _showEbillInfoBox;
            set => SetProperty(ref _showEbillInfoBox, value);
        }

        private bool _showEbillInfoBox;

        /// <summary>
        /// Cached by SetEbillInfoBox from GetBillTypeAsync and handed to the BillTypeSettings page;
        /// it stays null if that check never reached the service.
        /// </summary>
        private BillTypeModel _billTypeModel;

        /// <summary>
        /// Evaluated on each read, so the binding sees a permission change only when something else
        /// makes it re-read.
        /// </summary>
        public bool ShowEbillDiscountChevron => AppUserPermissions.IsPaymentSettingsItemVisible();

        /// <summary>
        /// Auto-property without change notification. The view is told through
        /// RenderZppInfoBoxEvent, which is published when the box is turned on and when it is
        /// closed, but not when ProcessCustomerProfileAttributes sets it to false.
        /// </summary>
        public bool ShowZppInfobox { get; set; }

        /// <summary>
        /// Four of these commands are given a CanExecute predicate over data that arrives later. In
        /// this class RaiseCanExecuteChanged is called only for ActivateFixCommand, after
        /// FixedPackage has loaded.
        /// </summary>
        public DelegateCommand GoToMyPackageDetails { get; }
        public DelegateCommand GoToMyDeviceDetails { get; }
        public DelegateCommand ChangeDeviceCommand { get; }
        public DelegateCommand ActivateFixCommand { get; }
        public DelegateCommand GoToMobilePaymentsDetails { get; }
        public DelegateCommand GoToUsageDetails { get; }
        public DelegateCommand GoToEmailVerification { get; }
        public DelegateCommand GoToEditProfile { get; }
        public DelegateCommand CloseEmailVerificationInfoBox { get; }
        public DelegateCommand ClosePlaceOfBirthInfoBox { get; }
        public DelegateCommand<string> ShowRadialBarDisclaimer { get; }
        public DelegateCommand CloseRadialBarDisclaimer { get; }
        public DelegateCommand OpenBroadbandContractUrlCommand { get; }
        public DelegateCommand GoToPackageListCommand { get; }
        public DelegateCommand OpenTnpsSurveyCommand { get; }
        public DelegateCommand CloseTnpsDialogCommand { get; }
        public DelegateCommand CloseGdprDialogCommand { get; }
        public DelegateCommand<string> ExpandDetailsCommand { get; }
        public DelegateCommand GdprOpenCommand { get; }
        public DelegateCommand CloseEbillInfoboxCommand { get; }
        public DelegateCommand GoToEbillSettingsCommand { get; }
        public DelegateCommand GoToEbillDiscountCommand { get; }

        /// <summary>
        /// Expression-bodied, so every read of this property builds a new DelegateCommand instance.
        /// </summary>
        public DelegateCommand CloseZppInfobox => new DelegateCommand(CloseZppInfobox_Execute);

        protected override string PageName { get; set; } = "hitri pregled";

        /// <summary>
        /// Logs and flushes a page-visit trace as soon as the view model is built, before any
        /// command exists. _eventAggregator, used throughout, is not injected here and is taken
        /// from the base class.
        /// </summary>
        public LandingViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "Landing");
            _loggerService.Flush();

            // The first four commands get CanExecute delegates; the rest are always enabled and
            // guard themselves inside their Execute methods, if at all.
            GoToMyPackageDetails = new DelegateCommand(GoToMyPackageDetails_Execute, GoToMyPackageDetails_CanExecute);
            GoToMyDeviceDetails = new DelegateCommand(GoToMyDeviceDetails_Execute, GoToMyDeviceDetails_CanExecute);
            ChangeDeviceCommand = new DelegateCommand(ChangeDeviceCommand_Execute, ChangeDeviceCommand_CanExecute);
            ActivateFixCommand = new DelegateCommand(ActivateFixCommand_Execute, ActivateFixCommand_CanExecute);
            GoToMobilePaymentsDetails = new DelegateCommand(GoToMobilePaymentsDetails_Execute);
            GoToUsageDetails = new DelegateCommand(GoToUsageDetails_Execute);
            CloseEmailVerificationInfoBox = new DelegateCommand(CloseEmailVerificationInfoBox_Execute);
            GoToEmailVerification = new DelegateCommand(GoToEmailVerification_Execute);
            GoToEditProfile = new DelegateCommand(GoToEditProfile_Execute);
            ShowRadialBarDisclaimer = new DelegateCommand<string>(ShowRadialDisclaimer_Execute);
            CloseRadialBarDisclaimer = new DelegateCommand(CloseRadialBarDisclaimer_Execute);
            ClosePlaceOfBirthInfoBox = new DelegateCommand(ClosePlaceOfBirthInfoBox_Execute);
            OpenBroadbandContractUrlCommand = new DelegateCommand(OpenBroadbandContractUrlCommand_Execute);
            GoToPackageListCommand = new DelegateCommand(GoToPackageListCommand_Execute);
            OpenTnpsSurveyCommand = new DelegateCommand(OpenTnpsSurveyCommand_Execute);
            CloseTnpsDialogCommand = new DelegateCommand(CloseTnpsDialogCommand_Execute);
            ExpandDetailsCommand = new DelegateCommand<string>(ExpandDetailsCommand_Execute);
            CloseGdprDialogCommand = new DelegateCommand(CloseGdprDialogCommand_Execute);
            GdprOpenCommand = new DelegateCommand(GdprOpenCommand_Execute);
            CloseEbillInfoboxCommand = new DelegateCommand(CloseEbillInfoboxCommand_Execute);
            GoToEbillSettingsCommand = new DelegateCommand(GoToEbillSettingsCommand_Execute);
            GoToEbillDiscountCommand = new DelegateCommand(GoToEbillDiscountCommand_Execute);
        }

        /// <summary>
        /// CloseGdprDialogCommand_Execute is async void, so calling it hides the box and starts its
        /// own 100 ms delay and settings save without this method waiting for them. The navigation
        /// to GdprQuickConsent after this method's own 100 ms delay therefore runs alongside that
        /// save.
        /// </summary>
        private async void GdprOpenCommand_Execute()
        {
            CloseGdprDialogCommand_Execute();
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("GdprQuickConsent", false));
        }

        /// <summary>
        /// Stores the current time as GdprPopupDisplayedDate. SetGdprInfoBox later compares it with
        /// GdprRepeatTimeframeHours: with 24 hours, a box closed Monday 10:00 can show again on an
        /// appearance after Tuesday 10:00.
        /// </summary>
        private async void CloseGdprDialogCommand_Execute()
        {
            ShowGdprInfoBox = false;
            await Task.Delay(100);
            await _selfCareService.AddOrUpdateCustomerSettingAsync("GdprPopupDisplayedDate", KeyValueTypeEnum.ValueTypeDateTime, DateTime.Now);
        }

        /// <summary>
        /// The parameter chooses which prepaid detail section flips; any other string, null
        /// included, changes nothing. Each call inverts the flag, so a second tap collapses the
        /// section again.
        /// </summary>
        private void ExpandDetailsCommand_Execute(string param)
        {
            if (param == "ActiveUsageDate")
            {
                PrepaidActiveUsageDateDetailsVisible = !PrepaidActiveUsageDateDetailsVisible;
                return;
            }

            if (param == "AccountExpiration")
            {
                PrepaidAccountExpirationDateVisible = !PrepaidAccountExpirationDateVisible;
            }
        }

        /// <summary>
        /// Clears the cached survey, pauses it through the service, and records the close date. It
        /// then publishes TnpsDataReceivedEvent so the view re-reads XApp.VocSurvey, which is now
        /// null. SetTnpsInfoBox also calls this when no survey is available, so the date is written
        /// in that case too.
        /// </summary>
        private async void CloseTnpsDialogCommand_Execute()
        {
            XApp.VocSurvey = null;
            _selfCareService.PauseVocSurvey();
            await _selfCareService.AddOrUpdateCustomerSettingAsync("TnpsInfoBoxDisplayedDate", KeyValueTypeEnum.ValueTypeDateTime, DateTime.Now);
            _eventAggregator.GetEvent<TnpsDataReceivedEvent>().Publish();
        }

        /// <summary>
        /// The stored date opens the EbillInfoBoxDaySpan window during which SetEbillInfoBox will
        /// not show the box again; the event lets the view hide it.
        /// </summary>
        private async void CloseEbillInfoboxCommand_Execute()
        {
            await Task.Delay(100);
            ShowEbillInfoBox = false;
            await _selfCareService.AddOrUpdateCustomerSettingAsync("EBillInfoBoxDisplayedDate", KeyValueTypeEnum.ValueTypeDateTime, DateTime.Now);
            _eventAggregator.GetEvent<EbillInfoboxEvent>().Publish();
        }

        /// <summary>
        /// Hides the box without storing EBillInfoBoxDisplayedDate, so unlike closing it, this path
        /// leaves the box eligible on the next appearance. Passes the cached bill type model, which
        /// SetEbillInfoBox filled before showing the box.
        /// </summary>
        private async void GoToEbillSettingsCommand_Execute()
        {
            await Task.Delay(100);
            ShowEbillInfoBox = false;
            var parameters = new NavigationParameters
            {
                { "BillTypeModel", _billTypeModel }
            };
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("BillTypeSettings", false), parameters);
        }

        /// <summary>
        /// Same delayed-navigation pattern as the other navigation commands, with no parameters.
        /// </summary>
        private async void GoToEbillDiscountCommand_Execute()
        {
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("PaymentSettings", false));
        }

        private async void OpenTnpsSurveyCommand_Execute()
        {
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("VocSurvey", false));
        }

        private async void GoToPackageListCommand_Execute()
        {
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("PackagesPage", false));
        }

        /// <summary>
        /// The setting save is started but not awaited, so ShowProgress goes true and back to false
        /// in the same step. Publishing ProfileDataReceivedEvent makes the view re-render the
        /// profile area without the box.
        /// </summary>
        private void ClosePlaceOfBirthInfoBox_Execute()
        {
            ShowProgress = true;
            _selfCareService.AddOrUpdateCustomerSettingAsync("PlaceOfBirthClickedDate", KeyValueTypeEnum.ValueTypeDateTime, DateTime.Now);
            ShowProgress = false;
            ShowPlaceOfBirthInfoBox = false;
            _eventAggregator.GetEvent<ProfileDataReceivedEvent>().Publish();
        }

        /// <summary>
        /// Writes the same PlaceOfBirthClickedDate key as closing the box, so either action hides
        /// it for PlaceOfBirthHourSpan hours. ProfileData is passed as loaded by
        /// GetProfileDataAsync and is null if that call failed or has not finished.
        /// </summary>
        private async void GoToEditProfile_Execute()
        {
            ShowProgress = true;
            await _selfCareService.AddOrUpdateCustomerSettingAsync("PlaceOfBirthClickedDate", KeyValueTypeEnum.ValueTypeDateTime, DateTime.Now);
            await Task.Delay(100);
            ShowPlaceOfBirthInfoBox = false;
            ShowProgress = false;
            var parameters = new NavigationParameters
            {
                { "ProfileData", ProfileData }
            };
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("EditProfile", false), parameters);
        }

        /// <summary>
        /// Opens option details preset to the internet-speed option through the optionType
        /// parameter.
        /// </summary>
        private async void OpenBroadbandContractUrlCommand_Execute()
        {
            await Task.Delay(100);
            var parameters = new NavigationParameters
            {
                { "optionType", OptionTypeEnum.InternetSpeed }
            };
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("OptionDetails", false), parameters);
        }

        private void CloseRadialBarDisclaimer_Execute()
        {
            DisplayRadialBarDisclaimer = false;
        }

        private void ShowRadialDisclaimer_Execute(string disclaimer)
        {
            RadialBarDisclaimer = disclaimer;
            DisplayRadialBarDisclaimer = true;
        }

        /// <summary>
        /// Stores today's date, with no time part, unlike the place-of-birth key, which stores
        /// DateTime.Now. It does not navigate itself: it publishes
        /// MenuItemNavigationParametersEvent with the target page and the email, and the subscriber
        /// performs the navigation. A missing ProfileData gives a null Email.
        /// </summary>
        private async void GoToEmailVerification_Execute()
        {
            ShowProgress = true;
            await _selfCareService.AddOrUpdateCustomerSettingAsync("EmailVerificationClickedDate", KeyValueTypeEnum.ValueTypeDateTime, DateTime.Today);
            ShowProgress = false;
            var parameters = new NavigationParameters
            {
                { "page", "EmailVerification" },
                { "Email", ProfileData?.EmailAddress }
            };
            _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(parameters);
        }

        /// <summary>
        /// Uses the same key as GoToEmailVerification, so either action hides the box for
        /// EmailVerificationDaySpan days. With a span of 7 and a click on the 1st, OnAppearing
        /// shows it again from the 8th.
        /// </summary>
        private void CloseEmailVerificationInfoBox_Execute()
        {
            ShowProgress = true;
            _selfCareService.AddOrUpdateCustomerSettingAsync("EmailVerificationClickedDate", KeyValueTypeEnum.ValueTypeDateTime, DateTime.Today);
            ShowProgress = false;
            ShowEmailVerificationInfoBox = false;
            _eventAggregator.GetEvent<ProfileDataReceivedEvent>().Publish();
        }

        /// <summary>
        /// Returns without feedback when CanUsageExecute is false;
        /// GoToMobilePaymentsDetails_Execute below follows the same rule with its own flag.
        /// </summary>
        private async void GoToUsageDetails_Execute()
        {
            if (CanUsageExecute)
            {
                await Task.Delay(100);
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("UsageCurrent", false));
            }
        }

        private async void GoToMobilePaymentsDetails_Execute()
        {
            if (CanMobilePaymentsExecute)
            {
                await Task.Delay(100);
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("MobilePayments", false));
            }
        }

        /// <summary>
        /// False until GetCustomerProfileAsync has found the fixed package. Business users holding
        /// a User_Limited role, matched case-insensitively, are refused; every other user type is
        /// allowed.
        /// </summary>
        private bool ActivateFixCommand_CanExecute()
        {
            if (FixedPackage == null || XApp.UserProfile == null)
            {
                return false;
            }

            if (XApp.UserProfile.User == UserType.Business)
            {
                return !XApp.UserProfile.Roles.Any(o => o.Equals("User_Limited", StringComparison.OrdinalIgnoreCase));
            }

            return true;
        }

        /// <summary>
        /// A non-empty FixDisclaimer on the package blocks activation: it is shown in an alert and
        /// the method stops. Otherwise the confirmation page gets the current fee with its " / m"
        /// suffix removed, for example "19,99 € / m" becomes "19,99 €", and the new price is passed
        /// separately as FeeInfoNewPrice.
        /// </summary>
        private async void ActivateFixCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] ActivateFixCommand_Execute");
            if (!string.IsNullOrEmpty(FixedPackage?.FixDisclaimer))
            {
                await _dialogService.DisplayAlertAsync(CommonResources.Explanation, FixedPackage?.FixDisclaimer, CommonResources.AlertButtonOk);
                return;
            }

            await Task.Delay(100);
            var parameters = new NavigationParameters
            {
                { "Title", "Aktivacija fiksne telefonije na paketu " + FixedPackage?.Name },
                { "ConfirmationText", "Ali ste prepričani, da želite aktivirati fiksno telefonijo?" },
                { "FeeInfo", "Z aktivacijo storitve se bo vaša naročnina povečala iz " + FixedPackage?.MonthlyFeeActual.Replace(" / m", string.Empty) + " na " },
                { "FeeInfoNewPrice", FixedPackage?.FixFeeActivated },
                { "Action", PackageOptionChangeEnum.ActivateFix }
            };
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("PackageOptionChange", false), parameters);
        }

        /// <summary>
        /// Enabled only for prepaid users; a missing user profile also disables it.
        /// </summary>
        private bool ChangeDeviceCommand_CanExecute()
        {
            return XApp.UserProfile != null && XApp.UserProfile.User == UserType.Prepaid;
        }

        private async void ChangeDeviceCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] ChangeDeviceCommand_Execute");
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("ChangeDevice", false));
        }

        /// <summary>
        /// Needs a loaded package id, the packages menu permission and a non-smarthome number; all
        /// three are checked only when the command re-queries CanExecute.
        /// </summary>
        private bool GoToMyPackageDetails_CanExecute()
        {
            return !string.IsNullOrEmpty(CustomerProfile?.PackageId) && AppUserPermissions.IsPackagesItemVisible() && !IsSmarthomeUser;
        }

        /// <summary>
        /// Chooses the plan passed to CurrentPackageDetails. Mobile residential or business users
        /// get Postpaid and other mobile user types get Prepaid. Fixed gives PostpaidLineUsername,
        /// and any other service keeps the Postpaid default. Only the Prepaid plan carries the
        /// ProductPackage built by GetCustomerProfileAsync; every other plan passes null.
        /// </summary>
        private async void GoToMyPackageDetails_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] GoToMyPackageDetails_Execute");
            if (XApp.UserProfile == null)
            {
                return;
            }

            PackagePlan packagePlan = PackagePlan.Postpaid;
            if (XApp.UserProfile.ActiveService == SubscriberServiceType.Mobile)
            {
                if (XApp.UserProfile.User == UserType.Residential || XApp.UserProfile.User == UserType.Business)
                {
                    packagePlan = PackagePlan.Postpaid;
                }
                else
                {
                    packagePlan = PackagePlan.Prepaid;
                }
            }
            else if (XApp.UserProfile.ActiveService == SubscriberServiceType.Fixed)
            {
                packagePlan = PackagePlan.PostpaidLineUsername;
            }

            await Task.Delay(100);
            var parameters = new NavigationParameters
            {
                { "PackageId", CustomerProfile.PackageId },
                { "PackagePlan", packagePlan },
                { "ProductPackage", packagePlan == PackagePlan.Prepaid ? PrepaidPackage : null }
            };
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("CurrentPackageDetails", false), parameters);
        }

        private bool GoToMyDeviceDetails_CanExecute()
        {
            return MyDeviceData != null;
        }

        private async void GoToMyDeviceDetails_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] GoToMyDeviceDetails_Execute");
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("MyDevice", false));
        }

        /// <summary>
        /// The GOU4 endpoint is used only when the config exists and its flag is true; otherwise
        /// the classic endpoint is used.
        /// </summary>
        private async void GetUsageOverviewAsync()
        {
            ShowUsageProgress = true;
            _loggerService.Trace("PageAction", "[Page:Landing] GetUsageOverviewAsync");

            Model<List<QuickUsageModel>> response;
            if (XApp.ApplicationConfig?.GOU4Active == true)
            {
                response = await _selfCareService.GetUsageOverviewGou4Async();
            }
            else
            {
                response = await _selfCareService.GetUsageOverviewAsync();
            }

            // The first lambda returns true only for an empty list, after clearing QuickUsageModel
            // and publishing; for a null or non-empty list it returns false and does nothing. The
            // second keeps the first item, and the third clears the field. Each path that changes
            // the field publishes QuickUsageReceivedEvent.
            await ProcessResponse<List<QuickUsageModel>>(response, null, null,
                async result =>
                {
                    if (result == null || result.Any())
                    {
                        return false;
                    }

                    await Task.Yield();
                    QuickUsageModel = null;
                    _eventAggregator.GetEvent<QuickUsageReceivedEvent>().Publish();
                    return true;
                },
                result =>
                {
                    // Only the first quick-usage entry is kept; it is read from response.Result,
                    // the same list ProcessResponse received.
                    QuickUsageModel = response.Result.FirstOrDefault();
                    _eventAggregator.GetEvent<QuickUsageReceivedEvent>().Publish();
                },
                () =>
                {
                    QuickUsageModel = null;
                    _eventAggregator.GetEvent<QuickUsageReceivedEvent>().Publish();
                },
                null, false);
        }

        /// <summary>
        /// Both requests are started before either is awaited, so they run in parallel; the two
        /// answers are then merged into one model for ProcessResponse.
        /// </summary>
        private async void GetMobilePaymentsUsageAsync()
        {
            ShowMobilePaymentsProgress = true;
            _loggerService.Trace("PageAction", "[Page:Landing] GetMobilePaymentsUsageAsync");

            Task<Model<MobilePayments>> responsePaymentsUsage = _selfCareService.GetUsageMobilePaymentsAsync();
            Task<Model<MobilePaymentLimitation>> responseLimitUsage = _selfCareService.GetLimitationsMobilePaymentAsync();
            await Task.WhenAll(responsePaymentsUsage, responseLimitUsage);

            // The .Result reads here do not block, because Task.WhenAll above has already
            // completed both tasks.
            Model<MobilePaymentsUsage> response = MergeResponses(responsePaymentsUsage.Result, responseLimitUsage.Result);

            await ProcessResponse<MobilePaymentsUsage>(response, null, null,
                async result =>
                {
                    if (result != null)
                    {
                        return false;
                    }

                    await Task.Yield();
                    MobilePaymentsUsage = null;
                    _eventAggregator.GetEvent<MobilePaymentsReceivedEvent>().Publish();
                    return true;
                },
                result =>
                {
                    MobilePaymentsUsage = response.Result;
                    _eventAggregator.GetEvent<MobilePaymentsReceivedEvent>().Publish();
                },
                () =>
                {
                    MobilePaymentsUsage = null;
                    _eventAggregator.GetEvent<MobilePaymentsReceivedEvent>().Publish();
                },
                null, false);
        }

        /// <summary>
        /// Error code and description come from the payments response when non-empty, otherwise
        /// from the limitation response. HasError is set if either side failed.
        /// </summary>
        private Model<MobilePaymentsUsage> MergeResponses(Model<MobilePayments> responsePaymentsUsage, Model<MobilePaymentLimitation> responseLimitUsage)
        {
            var merged = new Model<MobilePaymentsUsage>
            {
                ErrorCode = !string.IsNullOrEmpty(responsePaymentsUsage.ErrorCode) ? responsePaymentsUsage.ErrorCode : responseLimitUsage.ErrorCode,
                ErrorDescription = !string.IsNullOrEmpty(responsePaymentsUsage.ErrorDescription) ? responsePaymentsUsage.ErrorDescription : responseLimitUsage.ErrorDescription,
                HasError = responsePaymentsUsage.HasError || responseLimitUsage.HasError
            };

            // Both calls reported success but at least one returned no data: the merge is turned
            // into an error with code "-1" and the no-data message, and no Result is built.
            if ((responseLimitUsage.Result == null || responsePaymentsUsage.Result == null) && !merged.HasError)
            {
                merged.HasError = true;
                merged.ErrorDescription = LandingResources.Message_NoData;
                merged.ErrorCode = "-1";
                return merged;
            }

            // Reached both on full success and when an error was already present. Limit and
            // Currency come from the limitation, TotalAmount from the payments, and a missing side
            // leaves its fields null. Example: payments OK with a total, limitation failed, gives
            // HasError true with TotalAmount set and Limit null.
            merged.Result = new MobilePaymentsUsage
            {
                Limit = responseLimitUsage.Result?.Amount,
                TotalAmount = responsePaymentsUsage.Result?.TotalAmount,
                Currency = responseLimitUsage.Result?.Currency
            };
            return merged;
        }

        /// <summary>
        /// Returns the first argument that is neither null nor empty, checked in order, else an
        /// empty string. Example: ("", null, "x") gives "x"; (null, "", null) gives "".
        /// </summary>
        private string GetNonEmptyValue(string data1, string data2, string data3)
        {
            if (!string.IsNullOrEmpty(data1))
            {
                return data1;
            }

            if (!string.IsNullOrEmpty(data2))
            {
                return data2;
            }

            if (string.IsNullOrEmpty(data3))
            {
                return string.Empty;
            }

            return data3;
        }

        /// <summary>
        /// Copies only the two results into one wrapper; the error fields of the inputs are not
        /// carried over, so the wrapper's error fields keep their defaults. A null profile
        /// response, as passed on the prepaid path, gives a null Profile.
        /// </summary>
        private Model<DeviceWithProfileModel> MergeDeviceAndProfile(Model<DeviceDataModel> responseDeviceResult, Model<ProfileDataModel> responseProfileResult)
        {
            return new Model<DeviceWithProfileModel>
            {
                Result = new DeviceWithProfileModel
                {
                    Profile = responseProfileResult?.Result,
                    DeviceData = responseDeviceResult.Result
                }
            };
        }

        /// <summary>
        /// Publishes ProfileDataReceivedEvent on success and failure alike, so the view always
        /// re-renders. A failure stores null, which the email-verification and edit-profile
        /// commands then pass on.
        /// </summary>
        private async void GetProfileDataAsync()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] GetProfileDataAsync");
            if (XApp.UserProfile == null)
            {
                return;
            }

            Model<GetProfileDataResponse> response = await _selfCareService.GetProfileDataAsync();
            if (!response.HasError && response.Result != null)
            {
                ProfileData = response.Result;
                _eventAggregator.GetEvent<ProfileDataReceivedEvent>().Publish();
            }
            else
            {
                ProfileData = null;
                _eventAggregator.GetEvent<ProfileDataReceivedEvent>().Publish();
            }
        }

        /// <summary>
        /// Returns null when there is no user profile, the call failed or it returned nothing. The
        /// info-box checks treat that null the same as a setting that was never stored.
        /// </summary>
        private async Task<UserSettings> GetUserSetting(string key)
        {
            _loggerService.Trace("PageAction", "[Page:Landing] GetUserSetting key=" + key);
            if (XApp.UserProfile == null)
            {
                return null;
            }

            Model<UserSettings> response = await _selfCareService.GetCustomerSettings(key);
            if (!response.HasError && response.Result != null)
            {
                return response.Result;
            }

            return null;
        }

        /// <summary>
        /// Fixed users get the contract and fixed-package spinners, all others the customer-profile
        /// spinner. The profile request is started first, and depending on the user it is then
        /// awaited together with the prepaid or fixed package list.
        /// </summary>
        private async void GetCustomerProfileAsync()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] GetCustomerProfileAsync");
            if (XApp.UserProfile == null)
            {
                return;
            }

            if (XApp.UserProfile.ActiveService == SubscriberServiceType.Fixed)
            {
                ShowContractProgress = true;
                ShowFixedPackageProgress = true;
            }
            else
            {
                ShowCustomerProfileProgress = true;
            }

            Task<Model<ProfileDataModel>> response = _selfCareService.GetCustomerProfileAsync();
            ProductPackage prepaidPackage = null;

            if (XApp.UserProfile.User == UserType.Prepaid)
            {
                Task<Model<List<PackagePrepaidModel>>> prepaidPackages = _selfCareService.GetPrepaidPackageListAsync(XApp.UserProfile.ActiveSubscriberService);
                await Task.WhenAll(response, prepaidPackages);

                // Folds the package-list outcome into the profile response, so ProcessResponse
                // sees a failure of either call as a failure. The profile's own code and
                // description win when they are present.
                response.Result.HasError = response.Result.HasError || prepaidPackages.Result.HasError;
                response.Result.ErrorCode = !string.IsNullOrEmpty(response.Result.ErrorCode) ? response.Result.ErrorCode : prepaidPackages.Result.ErrorCode;
                response.Result.ErrorDescription = !string.IsNullOrEmpty(response.Result.ErrorDescription) ? response.Result.ErrorDescription : prepaidPackages.Result.ErrorDescription;

                // The product package is built only when both calls succeeded and the list is
                // non-empty; an entry flagged IsProduct is wrapped together with the current
                // service status.
                if (!response.Result.HasError && prepaidPackages.Result?.Result != null && prepaidPackages.Result.Result.Any())
                {
                    PackagePrepaidModel product = prepaidPackages.Result.Result.Find(x => x.IsProduct);
                    if (product != null)
                    {
                        prepaidPackage = new ProductPackage(product, XApp.UserProfile.ActiveServiceStatus);
                    }
                }
            }
            else if (XApp.UserProfile.ActiveService == SubscriberServiceType.Fixed)
            {
                // The fixed line's current package (its telephony and TV state) is the one
                // flagged IsProduct; ActivateFixCommand needs it.
                Task<Model<List<PackagePostpaidLineUsernameModel>>> fixedPackages = _selfCareService.GetLineUsernamePackageListAsync();
                await Task.WhenAll(response, fixedPackages);
                // FixedPackage is set before the profile is processed, even if the profile call
                // fails; a null list leaves it null, and ActivateFixCommand then stays disabled.
                FixedPackage = fixedPackages.Result.Result?.Find(x => x.IsProduct);
                ShowFixedPackageProgress = false;
                ActivateFixCommand.RaiseCanExecuteChanged();
            }
            else
            {
                // With a single task this is just an await of the profile request.
                await Task.WhenAll(response);
            }

            // The system-upgrade dialog is awaited and shown first; ProcessResponse still runs
            // afterwards with the same error response.
            if (response.Result.HasError && ErrorCodes.SystemUpgradeInProgress.Equals(response.Result.ErrorCode))
            {
                await ShowDialogAsync(CommonResources.Error, CommonResources.SystemUpgradeMessage, CommonResources.AlertButtonOk, null);
            }

            // The same three-callback pattern as the other loaders. A null result clears both the
            // profile and the prepaid package, and only a successful result leads on to the ZPP
            // infobox check.
            await ProcessResponse<ProfileDataModel>(response.Result, null, null,
                async result =>
                {
                    if (result != null)
                    {
                        return false;
                    }

                    await Task.Yield();
                    CustomerProfile = null;
                    PrepaidPackage = null;
                    _eventAggregator?.GetEvent<CustomerProfileReceivedEvent>().Publish();
                    return true;
                },
                result =>
                {
                    CustomerProfile = result;
                    // The prepaid package is stored only together with a successful profile; for
                    // users other than prepaid the local variable is still null here.
                    PrepaidPackage = prepaidPackage;
                    _eventAggregator?.GetEvent<CustomerProfileReceivedEvent>()?.Publish();
                    ProcessCustomerProfileAttributes();
                },
                () =>
                {
                    CustomerProfile = null;
                    PrepaidPackage = null;
                    _eventAggregator?.GetEvent<CustomerProfileReceivedEvent>()?.Publish();
                },
                null, false);
        }

        /// <summary>
        /// Thin wrapper so the device request can be started as a task alongside the profile
        /// request.
        /// </summary>
        private async Task<Model<DeviceDataModel>> GetDeviceDataAsync()
        {
            return await _selfCareService.GetDeviceAsync();
        }

        /// <summary>
        /// Has no progress flag and no failure callback. On an error CombineAndSave keeps its
        /// previous value and no event is published; OnAppearing does not reset this field.
        /// </summary>
        private async void GetCombineAndSaveDataAsync()
        {
            Model<CombineAndSaveInformationResponse> response = await _selfCareService.GetCombineAndSave();
            if (!response.HasError)
            {
                CombineAndSave = response.Result;
                _eventAggregator.GetEvent<CombineAndSaveReceivedEvent>().Publish();
            }
        }

        /// <summary>
        /// Called only for mobile users with a loadable device. Returns at once without a user
        /// profile, before any spinner is raised.
        /// </summary>
        private async void GetMyDeviceDataWithProfileAsync(ActiveUserProfile activeUserProfile)
        {
            if (activeUserProfile == null)
            {
                return;
            }

            ShowMyDeviceProgress = true;
            _loggerService.Trace("PageAction", "[Page:Landing] GetMyDeviceDataWithProfileAsync");

            Task<Model<DeviceDataModel>> responseDevice = GetDeviceDataAsync();
            Task<Model<ProfileDataModel>> responseProfile = _selfCareService.GetCustomerProfileAsync();

            Model<DeviceWithProfileModel> response;
            // Prepaid users get device data here and their profile, with the prepaid package, from
            // GetCustomerProfileAsync. Everyone else waits for device and profile together and
            // also shows the profile spinner.
            if (activeUserProfile.User == UserType.Prepaid)
            {
                GetCustomerProfileAsync();
                await responseDevice;
                response = MergeDeviceAndProfile(responseDevice.Result, null);
            }
            else
            {
                ShowCustomerProfileProgress = true;
                await Task.WhenAll(responseDevice, responseProfile);
                response = MergeDeviceAndProfile(responseDevice.Result, responseProfile.Result);
            }

            await ProcessResponse<DeviceWithProfileModel>(response, null, null,
                async result =>
                {
                    if (result != null)
                    {
                        return false;
                    }

                    await Task.Yield();
                    MyDeviceData = null;
                    _eventAggregator.GetEvent<MyDeviceDataReceived>().Publish();
                    return true;
                },
                result =>
                {
                    // Device data is always replaced, while the profile is replaced only when this
                    // path loaded one, that is, for users other than prepaid. Prepaid users get
                    // CustomerProfile from GetCustomerProfileAsync, which also runs the ZPP check
                    // itself.
                    MyDeviceData = response.Result.DeviceData;
                    if (response.Result.Profile != null)
                    {
                        CustomerProfile = response.Result.Profile;
                    }

                    _eventAggregator.GetEvent<MyDeviceDataReceived>().Publish();
                    // Every user whose profile this path loads triggers a profile refresh, on
                    // success and on failure alike.
                    if (activeUserProfile.User != UserType.Prepaid)
                    {
                        _eventAggregator.GetEvent<CustomerProfileReceivedEvent>().Publish();
                    }

                    ProcessCustomerProfileAttributes();
                },
                () =>
                {
                    MyDeviceData = null;
                    _eventAggregator.GetEvent<MyDeviceDataReceived>().Publish();
                    if (activeUserProfile.User != UserType.Prepaid)
                    {
                        _eventAggregator.GetEvent<CustomerProfileReceivedEvent>().Publish();
                    }
                },
                null, false);
        }

        /// <summary>
        /// The number passed in is the active subscriber service from the user profile. The
        /// callbacks follow the usual pattern: a null result clears and publishes, success stores
        /// and publishes, failure clears and publishes PrepaidAccountDataReceivedEvent.
        /// </summary>
        private async void GetPrepaidAccountStatusAsync(string msisdn)
        {
            ShowPrepaidAccountDataProgress = true;
            _loggerService.Trace("PageAction", "[Page:Landing] GetPrepaidAccountStatusAsync");

            Model<PrepaidQuickUsage> response = await _selfCareService.GetPrepaidAccountStatusAsync(msisdn);

            await ProcessResponse<PrepaidQuickUsage>(response, null, null,
                async result =>
                {
                    if (result != null)
                    {
                        return false;
                    }

                    await Task.Yield();
                    PrepaidQuickUsage = null;
                    _eventAggregator.GetEvent<PrepaidAccountDataReceivedEvent>().Publish();
                    return true;
                },
                result =>
                {
                    PrepaidQuickUsage = response.Result;
                    _eventAggregator.GetEvent<PrepaidAccountDataReceivedEvent>().Publish();
                },
                () =>
                {
                    PrepaidQuickUsage = null;
                    _eventAggregator.GetEvent<PrepaidAccountDataReceivedEvent>().Publish();
                },
                null, false);
        }

        /// <summary>
        /// Runs on every appearance. The token check and the info-box settings reads are awaited
        /// one after another. The loaders after them are not awaited, so they run concurrently,
        /// finish in any order and each report through their own event.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            _loggerService.Trace("PageAction", "[Page:Landing] OnAppearing");

            // Only these three data fields are reset; the view sees them empty until their loaders
            // publish again.
            QuickUsageModel = null;
            MobilePaymentsUsage = null;
            CustomerProfile = null;
            IsSmarthomeUser = HelperFunctions.IsSmartHomeNumber(XApp.UserProfile?.ActiveSubscriberService);

            _loggerService.Trace("PageAction", "[Page:Landing] Invoking VerifyToken");
            // Every request below starts only after this verification has completed.
            await InvokeServiceWithProgress(() => _selfCareService.VerifyToken());
            _loggerService.Trace("PageAction", "[Page:Landing] VerifyToken finished");

            _loggerService.Trace("PageAction", "[Page:Landing] Getting EmailVerificationDate");
            UserSettings emailVerificationSetting = await GetUserSetting("EmailVerificationClickedDate");
            _loggerService.Trace("PageAction", "[Page:Landing] EmailVerificationDate received");

            // The email box shows when no setting exists or when the stored date plus
            // EmailVerificationDaySpan days is today or earlier. A setting without a DateValue
            // keeps it hidden.
            ShowEmailVerificationInfoBox = false;
            if (emailVerificationSetting != null)
            {
                if (emailVerificationSetting.DateValue.HasValue && emailVerificationSetting.DateValue.Value.AddDays(Domain.Constants.EmailVerificationDaySpan) <= DateTime.Today)
                {
                    ShowEmailVerificationInfoBox = true;
                }
            }
            else
            {
                ShowEmailVerificationInfoBox = true;
            }

            // Counted in hours against DateTime.Now: with a 48-hour span, a click on Monday at
            // 09:00 lets the box return from Wednesday at 09:00.
            if (AppUserPermissions.IsResidentialMsisdnOwnerOrAdmin())
            {
                UserSettings placeOfBirthSetting = await GetUserSetting("PlaceOfBirthClickedDate");
                ShowPlaceOfBirthInfoBox = false;
                if (placeOfBirthSetting != null)
                {
                    if (placeOfBirthSetting.DateValue.HasValue && placeOfBirthSetting.DateValue.Value.AddHours(Domain.Constants.PlaceOfBirthHourSpan) <= DateTime.Now)
                    {
                        ShowPlaceOfBirthInfoBox = true;
                    }
                }
                else
                {
                    ShowPlaceOfBirthInfoBox = true;
                }
            }
            else
            {
                ShowPlaceOfBirthInfoBox = false;
            }

            _loggerService.Trace("PageAction", "[Page:Landing] GetProfileDataAsync");
            // Not awaited; ProfileData arrives later through ProfileDataReceivedEvent.
            GetProfileDataAsync();

            // Taken as a whole, this is false only when there is no user profile, or for a
            // residential user whose active service status is "CLOSED"; every other combination
            // gives true.
            bool canLoadCustomerProfile = XApp.UserProfile != null
                && (XApp.UserProfile.ActiveServiceStatus != "CLOSED"
                    || XApp.UserProfile.User != UserType.Residential
                    || (XApp.UserProfile.ActiveServiceStatus == "CLOSED"
                        && XApp.UserProfile.User == UserType.Business
                        && XApp.UserProfile.Roles.Any(r => r.Equals("User_Owner", StringComparison.OrdinalIgnoreCase) || r.Equals("User_Admin", StringComparison.OrdinalIgnoreCase))));
            // The device path needs a profile, a number that is not a smarthome number and a
            // service status other than "CLOSED".
            bool canLoadDevice = XApp.UserProfile != null && !IsSmarthomeUser && XApp.UserProfile.ActiveServiceStatus != "CLOSED";

            bool isMobile = XApp.UserProfile?.ActiveService == SubscriberServiceType.Mobile;
            bool isFixed = XApp.UserProfile?.ActiveService == SubscriberServiceType.Fixed;
            // Residential and business count as postpaid here; prepaid is the remaining case
            // handled below.
            bool isPostpaid = XApp.UserProfile?.User == UserType.Residential || XApp.UserProfile?.User == UserType.Business;

            // Postpaid mobile or fixed users who are not on a smarthome number get the usage
            // overview, and mobile users among them also get mobile payments. Prepaid mobile users
            // get the prepaid account status instead, and smarthome numbers get neither.
            if ((isMobile || isFixed) && isPostpaid && !IsSmarthomeUser)
            {
                GetUsageOverviewAsync();
                if (isMobile)
                {
                    GetMobilePaymentsUsageAsync();
                }
            }
            else if (!IsSmarthomeUser && isMobile && XApp.UserProfile?.User == UserType.Prepaid)
            {
                GetPrepaidAccountStatusAsync(XApp.UserProfile?.ActiveSubscriberService);
            }

            // Limited to mobile users and read directly from the application config.
            if (XApp.ApplicationConfig.CombineAndSaveActive && XApp.UserProfile != null && isMobile)
            {
                GetCombineAndSaveDataAsync();
            }

            // The device path also loads the profile (for prepaid users through
            // GetCustomerProfileAsync), so GetCustomerProfileAsync runs here only when the device
            // path is not taken.
            if (!IsSmarthomeUser && isMobile && canLoadDevice)
            {
                GetMyDeviceDataWithProfileAsync(XApp.UserProfile);
            }
            else if ((isFixed && isPostpaid) || (isMobile && canLoadCustomerProfile))
            {
                // Covers fixed postpaid users, and mobile users who cannot take the device path
                // but may load a profile. Example: a mobile business user with a "CLOSED" service
                // loads here; a mobile residential user with a "CLOSED" service loads no profile
                // at all.
                GetCustomerProfileAsync();
            }

            // The three info-box checks start without being awaited and run concurrently with the
            // loaders above.
            SetTnpsInfoBox();
            SetGdprInfoBox();
            SetEbillInfoBox();
        }

        /// <summary>
        /// Skipped when the box is already visible, for users who are not mobile, and without the
        /// payment-settings permission. It is also skipped while the last display plus
        /// EbillInfoBoxDaySpan days is still in the future.
        /// </summary>
        private async void SetEbillInfoBox()
        {
            if (ShowEbillInfoBox || XApp.UserProfile == null || XApp.UserProfile.ActiveService != SubscriberServiceType.Mobile || !AppUserPermissions.IsPaymentSettingsItemVisible())
            {
                return;
            }

            DateTime? lastDisplayed = (await GetUserSetting("EBillInfoBoxDisplayedDate"))?.DateValue;
            if (lastDisplayed.HasValue && lastDisplayed.Value.AddDays(Domain.Constants.EbillInfoBoxDaySpan) > DateTime.Now)
            {
                return;
            }

            Model<BillTypeModel> response = await _selfCareService.GetBillTypeAsync();
            if (response != null && !response.HasError && response.Result != null)
            {
                _billTypeModel = response.Result;
                // The box appears only when the bill type can be changed and the current bill type
                // id is not "O216"; the model is cached even when the box stays hidden.
                if (_billTypeModel.IsChangePossible && _billTypeModel.BillTypeId != "O216")
                {
                    ShowEbillInfoBox = true;
                    _eventAggregator.GetEvent<EbillInfoboxEvent>().Publish();
                }
            }
        }

        /// <summary>
        /// Needs the config, its GdprEnabledNew flag and the GDPR menu permission, and respects the
        /// GdprRepeatTimeframeHours window since the last close.
        /// </summary>
        private async void SetGdprInfoBox()
        {
            if (ShowGdprInfoBox || XApp.ApplicationConfig == null || !XApp.ApplicationConfig.GdprEnabledNew || !AppUserPermissions.IsGdprMenuItemVisible())
            {
                return;
            }

            DateTime? lastDisplayed = (await GetUserSetting("GdprPopupDisplayedDate"))?.DateValue;
            if (lastDisplayed.HasValue && lastDisplayed.Value.AddHours(XApp.ApplicationConfig.GdprRepeatTimeframeHours) > DateTime.Now)
            {
                return;
            }

            Model<IsEligibleResponse> response = await _selfCareService.IsUserEligibleForGdpr();
            if (response != null && !response.HasError && response.Result != null)
            {
                // The box shows only if all four eligibility flags are true; a failed call leaves
                // ShowGdprInfoBox unchanged.
                ShowGdprInfoBox = response.Result.AskForConsents && response.Result.IsApplicable && response.Result.CanViewConsents && response.Result.CanEditConsents;
            }
        }

        /// <summary>
        /// The survey is fetched only when none is cached in XApp.VocSurvey, and a failed or null
        /// response caches null. The cached survey survives later appearances until
        /// CloseTnpsDialogCommand clears it.
        /// </summary>
        private async Task GetTnpsEligibility()
        {
            if (XApp.VocSurvey == null)
            {
                Model<VocSurvey> response = await _selfCareService.GetVocSurvey();
                XApp.VocSurvey = response == null || response.HasError ? null : response.Result;
            }

            if (XApp.VocSurvey != null)
            {
                _eventAggregator.GetEvent<TnpsDataReceivedEvent>().Publish();
            }
        }

        /// <summary>
        /// When no survey is available this reuses the close path, which clears the cache, pauses
        /// the survey, stores the date and publishes TnpsDataReceivedEvent.
        /// </summary>
        private async void SetTnpsInfoBox()
        {
            await GetTnpsEligibility();
            if (XApp.VocSurvey == null)
            {
                CloseTnpsDialogCommand_Execute();
            }
        }

        /// <summary>
        /// Runs after a successful profile load, from GetCustomerProfileAsync and from the device
        /// path. It acts only for mobile users whose profile has ZppReminder set.
        /// </summary>
        private async void ProcessCustomerProfileAttributes()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] ProcessCustomerProfileAttributes");
            if (XApp.UserProfile == null || XApp.UserProfile.ActiveService != SubscriberServiceType.Mobile || CustomerProfile == null || !CustomerProfile.ZppReminder)
            {
                return;
            }

            UserSettings zppSetting = await GetUserSetting("ZppInfoboxClosedDate");
            // The box shows when it was never closed or when the close date plus ZppInfoboxSpan
            // days is today or earlier. Example: a span of 30 and a close on the 1st show it again
            // from the 31st.
            if (zppSetting?.DateValue == null || zppSetting.DateValue.Value.AddDays(Domain.Constants.ZppInfoboxSpan) <= DateTime.Today)
            {
                ShowZppInfobox = true;
                _eventAggregator.GetEvent<RenderZppInfoBoxEvent>().Publish();
            }
            else
            {
                ShowZppInfobox = false;
            }
        }

        /// <summary>
        /// The save of today's date is started but not awaited, so ShowProgress drops immediately.
        /// The event tells the view to hide the box, and the stored date suppresses it for
        /// ZppInfoboxSpan days.
        /// </summary>
        private void CloseZppInfobox_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Landing] CloseZppInfobox_Execute");
            ShowProgress = true;
            _selfCareService.AddOrUpdateCustomerSettingAsync("ZppInfoboxClosedDate", KeyValueTypeEnum.ValueTypeDateTime, DateTime.Today);
            ShowProgress = false;
            ShowZppInfobox = false;
            _eventAggregator.GetEvent<RenderZppInfoBoxEvent>().Publish();
            _loggerService.Trace("PageAction", "[Page:Landing] CloseZppInfobox_Execute Finished");
        }
    }
}
