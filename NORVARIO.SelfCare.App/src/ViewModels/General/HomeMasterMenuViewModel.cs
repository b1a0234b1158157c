/*
 * Drives the app's side menu. It reads the signed-in profile and its subscriptions from the static
 * XApp state and turns them into menu visibility flags and an in-app search list, publishing each
 * menu tap as a page key on MenuItemSelectedEvent. The refresh runs in a fixed order:
 * SetActiveNumber, then UpdateMenuItemsVisibility, then BuildDefaultInAppSearchList, then
 * SetGdprVisibility. It runs from the constructor and again on every ReloadMenuItemsEvent.
 * Switching numbers fills _numbers in ChangeMyNumber_Execute, and the chosen label flows into
 * UpdateActiveUserProfile, which rewrites XApp.UserProfile and reruns the refresh.
 * BlockDoubleTapRequest is shared by every menu tap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.System;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.General;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.Packages;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NORVARIO.SelfCare.App.ViewModels.General
{
    public class HomeMasterMenuViewModel : ViewModelBase
    {
        /// <summary>
        /// Maps each display label (service number plus an optional status suffix) to its
        /// subscriber snapshot. ChangeMyNumber_Execute rebuilds it only when Subscriptions is
        /// non-null, and UpdateActiveUserProfile reads it, so lookups must use the full label and
        /// not the raw number.
        /// </summary>
        private Dictionary<string, TempProfile> _numbers;
        private String _activeNumber;

        private bool _subsectionPackagesAndOptionsVisible;
        private bool _subsectionBillsAndPaymentsViewVisible;
        private bool _packagesAndOptionsGroupVisible;
        private bool _isVisibleForPrepaid;
        private bool _topUpItemVisible;
        private bool _myDeviceItemVisible;
        private bool _packagesItemVisible;
        private bool _subsectionPreferencesVisible;
        private bool _isVisibleForLineusername;
        private bool _invoicesVisible;
        private bool _paymentSettingsVisible;
        private bool _isProfileSettingsVisible;

        private bool _usageCurrentVisible;
        private bool _usagePastVisible;

        private bool _mobilePaymentsVisible;
        private bool _optionsItemVisible;

        private bool _billsAndPaymentsGroupVisible;
        private MenuItemEnum _selectedMenuItem;
        private bool _subsectionGdprVisible;
        private bool _singlePackagesItemVisible;

        /// <summary>
        /// Picked once, when the object is built: PROD, TEST and PREPROD each map to their own
        /// resource, and any other server type value falls through to SimulatorIconColor. Each of
        /// the four resource keys must exist in the application resources.
        /// </summary>
        private Color _logoHeaderIconColor = XApp.SelectedServerType.Equals("PROD") ? (Color)Application.Current.Resources["DefaultIconColor"] :
            XApp.SelectedServerType.Equals("TEST") ? (Color)Application.Current.Resources["TestIconColor"] :
                XApp.SelectedServerType.Equals("PREPROD") ? (Color)Application.Current.Resources["PreprodIconColor"] :
                    (Color)Application.Current.Resources["SimulatorIconColor"]; //SIM

        /// <summary>
        /// Wires the three commands, starts the first refresh, and subscribes so that later reload
        /// requests rerun the same refresh.
        /// </summary>
        public HomeMasterMenuViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            ExcludePageFromAnalytics = true;

            this.ChangeMyNumberCommand = new DelegateCommand(ChangeMyNumber_Execute);
            this.SubsectionToggleCommand = new DelegateCommand<string>(SubsectionToggle_Execute);
            this.MenuItemCommand = new DelegateCommand<string>(MenuItem_Execute);

            // Started without awaiting, because a constructor cannot await. The menu flags and
            // search list are filled in only when the task reaches them, after the constructor has
            // returned.
            SetActiveNumber();

            // Another part of the app publishes ReloadMenuItemsEvent to rebuild the whole menu
            // state from the current XApp profile and subscriptions.
            _eventAggregator.GetEvent<ReloadMenuItemsEvent>().Subscribe(async () =>
            {
                await SetActiveNumber();
            });
        }

        protected override string PageName { get; set; } = "Meni";


        #region BindingProperties
        /// <summary>
        /// Display value of the active subscriber service. It is copied from XApp.UserProfile in
        /// SetActiveNumber.
        /// </summary>
        public String ActiveNumber
        {
            get { return _activeNumber; }
            set { SetProperty(ref _activeNumber, value); }
        }

        /// <summary>
        /// This flag and the bills and preferences subsection flags act as an accordion that
        /// SubsectionToggle_Execute keeps to at most one open.
        /// </summary>
        public bool SubsectionPackagesAndOptionsVisible
        {
            get { return _subsectionPackagesAndOptionsVisible; }
            set { SetProperty(ref _subsectionPackagesAndOptionsVisible, value); }
        }
        public bool SubsectionBillsAndPaymentsViewVisible
        {
            get { return _subsectionBillsAndPaymentsViewVisible; }
            set { SetProperty(ref _subsectionBillsAndPaymentsViewVisible, value); }
        }
        /// <summary>
        /// Set together with SinglePackagesItemVisible in UpdateMenuItemsVisibility, and only while
        /// the packages-and-options permission holds. In that case exactly one of the two is true.
        /// </summary>
        public bool PackagesAndOptionsGroupVisible
        {
            get { return _packagesAndOptionsGroupVisible; }
            set { SetProperty(ref _packagesAndOptionsGroupVisible, value); }
        }
        public bool SubsectionPreferencesVisible
        {
            get { return _subsectionPreferencesVisible; }
            set { SetProperty(ref _subsectionPreferencesVisible, value); }
        }

        public bool SinglePackagesItemVisible
        {
            get { return _singlePackagesItemVisible; }
            set { SetProperty(ref _singlePackagesItemVisible, value); }
        }

        public bool OptionsItemVisible
        {
            get { return _optionsItemVisible; }
            set { SetProperty(ref _optionsItemVisible, value); }
        }
        public bool PackagesItemVisible
        {
            get { return _packagesItemVisible; }
            set { SetProperty(ref _packagesItemVisible, value); }
        }
        public bool MyDeviceItemVisible
        {
            get { return _myDeviceItemVisible; }
            set { SetProperty(ref _myDeviceItemVisible, value); }
        }
        public bool InvoicesVisible
        {
            get { return _invoicesVisible; }
            set { SetProperty(ref _invoicesVisible, value); }
        }
        public bool PaymentSettingsVisible
        {
            get { return _paymentSettingsVisible; }
            set { SetProperty(ref _paymentSettingsVisible, value); }
        }
        public bool TopUpItemVisible
        {
            get { return _topUpItemVisible; }
            set { SetProperty(ref _topUpItemVisible, value); }
        }
        public MenuItemEnum SelectedMenuItem
        {
            get { return _selectedMenuItem; }
            set { SetProperty(ref _selectedMenuItem, value); }
        }

        public bool IsProfileSettingsVisible
        {
            get { return _isProfileSettingsVisible; }
            set { SetProperty(ref _isProfileSettingsVisible, value); }
        }

        /// <summary>
        /// UpdateMenuItemsVisibility sets this to true when the active service is prepaid. No other
        /// line in this class assigns it.
        /// </summary>
        public bool IsVisibleForLineusername
        {
            get
            { return _isVisibleForLineusername; }
            set { SetProperty(ref _isVisibleForLineusername, value); }
        }

        public bool SubsectionGdprVisible
        {
            get => _subsectionGdprVisible;
            set { SetProperty(ref _subsectionGdprVisible, value); }
        }
        /// <summary>
        /// Starts as true. For User and BasicUser, SetActiveNumber sets it true only when there is
        /// more than one postpaid or prepaid subscriber, which matches ChangeMyNumber_Execute
        /// skipping the sheet when it has one number or fewer.
        /// </summary>
        private bool _isArrowVisible = true;
        public bool IsArrowVisible
        {
            get => _isArrowVisible;
            set { SetProperty(ref _isArrowVisible, value); }
        }

        public bool UsageCurrentVisible
        {
            get => _usageCurrentVisible;
            set { SetProperty(ref _usageCurrentVisible, value); }
        }

        public bool UsagePastVisible
        {
            get => _usagePastVisible;
            set { SetProperty(ref _usagePastVisible, value); }
        }

        public bool MobilePaymentsVisible
        {
            get => _mobilePaymentsVisible;
            set { SetProperty(ref _mobilePaymentsVisible, value); }
        }

        public bool BillsAndPaymentsGroupVisible
        {
            get => _billsAndPaymentsGroupVisible;
            set { SetProperty(ref _billsAndPaymentsGroupVisible, value); }
        }

        public Color LogoHeaderIconColor
        {
            get => _logoHeaderIconColor;
            set { SetProperty(ref _logoHeaderIconColor, value); }
        }

        /// <summary>
        /// UpdateMenuItemsVisibility sets this to true for the Prepaid user type.
        /// </summary>
        public bool IsVisibleForPrepaid
        {
            get
            { return _isVisibleForPrepaid; }
            set { SetProperty(ref _isVisibleForPrepaid, value); }
        }

        #endregion

        #region DelegateCommands
        public DelegateCommand ChangeMyNumberCommand { get; }
        public DelegateCommand<string> SubsectionToggleCommand { get; }
        public DelegateCommand<string> MenuItemCommand { get; }



        #endregion

        /// <summary>
        /// Refreshes all menu state from XApp. Because &amp;&amp; binds tighter than ||, the guard
        /// redirects to Login when the profile is null, or when the user type is User or BasicUser
        /// and Subscriptions is null. Any other user type with null subscriptions carries on. For
        /// single-subscriber types it also sets the switch arrow and attaches TV and fixed services
        /// that share the active line's group id.
        /// </summary>
        private async Task SetActiveNumber()
        {
            if (XApp.UserProfile == null || (XApp.UserProfile.User == UserType.BasicUser || XApp.UserProfile.User == UserType.User) && XApp.Subscriptions == null)
            {
                await Task.Delay(10);
                await Task.Delay(100);
                // Returning here keeps the code below from dereferencing a null profile or null
                // subscriptions.
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login?clearAutologin=true", true));
                return;
            }

            ActiveNumber = XApp.UserProfile.ActiveSubscriberService;
            if (XApp.UserProfile.User == UserType.BasicUser || XApp.UserProfile.User == UserType.User)
            {
                // Flattens account to group to subscriber, keeping postpaid and prepaid lines
                // only. Example: one account holds a postpaid line, a prepaid line and a TV line,
                // which gives a count of 2, so the arrow shows.
                var activeSubscriberPossibleSegregation = (from ban in XApp.Subscriptions from @group in ban.Bens
                    from customer in @group.Subscribers
                    select new
                    {
                        BanNumber = ban.BanNumber,
                        BenNumber = @group.BenNumber,
                        BenType = @group.BenType,
                        Subscriber = customer
                    })
                .Where(o => (new[] { SubscriberServiceType.Postpaid, SubscriberServiceType.Prepaid }).Any(u => u == o.Subscriber.ServiceType));
                IsArrowVisible = activeSubscriberPossibleSegregation.Count() > 1;

                // Same flattening without a type filter, materialised once so that the selection
                // and the TV and fixed lookups below reuse a single array.
                var activeSubscriber = (from ban in XApp.Subscriptions from @group in ban.Bens
                    from customer in @group.Subscribers
                    select new
                    {
                        BanNumber = ban.BanNumber,
                        BenNumber = @group.BenNumber,
                        BenType = @group.BenType,
                        Subscriber = customer
                    })
                .ToArray();

                // Precondition: ActiveNumber must match a postpaid, prepaid or fixed subscriber. First
                // throws when no element matches, and nothing in this method catches it.
                var selected = activeSubscriber
                    .Where(o => (new[] { SubscriberServiceType.Postpaid, SubscriberServiceType.Prepaid, SubscriberServiceType.Fixed }).Any(u => u == o.Subscriber.ServiceType)).First(o => o.Subscriber.Service == ActiveNumber);

                //start injecting new members for vat specific processes
                if (!string.IsNullOrWhiteSpace(selected.Subscriber.GroupIdentId))
                {
                    // This runs only when the selected line has a group id. TV and fixed
                    // subscribers with the same group id are then linked to the profile. When the
                    // id is blank, ActiveSubscriberTvService and HasFixedServices keep whatever
                    // values they held before.
                    var selectedTv = activeSubscriber
                        .Where(o => o.Subscriber.ServiceType == SubscriberServiceType.Tv 
                        && o.Subscriber.GroupIdentId == selected.Subscriber.GroupIdentId).ToArray();

                    var fixedServices = activeSubscriber
                        .Where(o => o.Subscriber.ServiceType == SubscriberServiceType.Fixed 
                        && o.Subscriber.GroupIdentId == selected.Subscriber.GroupIdentId).ToArray();

                    // The first TV subscriber in subscription order wins. With no match the field
                    // is set to null, which overwrites any earlier value.
                    try { XApp.UserProfile.ActiveSubscriberTvService = selectedTv.Any() ? selectedTv.First().Subscriber.Service : null; }
                    catch (Exception ex) { _loggerService.Error(ex, "Failed to extract TV_. Possible buggy Subscriptions structure"); }
                    
                    try { XApp.UserProfile.HasFixedServices = fixedServices.Any(); }
                    catch (Exception ex) { _loggerService.Error(ex, "Failed to extract FSISDN services. Possible buggy Subscriptions structure"); }
                }
                //end injecting new members for vat specific processes
            }
            else
            {
                // Other user types get no switching arrow, and no TV or fixed linking happens for
                // them.
                IsArrowVisible = false;
            }

            // Must run before BuildDefaultInAppSearchList, because the search entries copy these
            // visibility flags at the moment they are built.
            UpdateMenuItemsVisibility();
            BuildDefaultInAppSearchList();
            // This is async void, so SetActiveNumber completes before the eligibility request
            // returns.
            SetGdprVisibility();
            
        }

        /// <summary>
        /// Hides the GDPR subsection first, so no stale value shows while the request is pending.
        /// It shows only when the permission check passes and the service answers without error
        /// with IsApplicable set. A null, errored or empty response leaves it hidden.
        /// </summary>
        private async void SetGdprVisibility()
        {
            SubsectionGdprVisible = false;
            if (AppUserPermissions.IsGdprMenuItemVisible())
            {
                Model<Bravinor.A1.SelfCare.Model.Consents.IsEligibleResponse> isEligibleResponse = await _selfCareService.IsUserEligibleForGdpr();

                if (isEligibleResponse != null && !isEligibleResponse.HasError && isEligibleResponse.Result != null)
                {
                    SubsectionGdprVisible = isEligibleResponse.Result.IsApplicable;
                }
            }
        }

        /// <summary>
        /// Translates a command parameter into a page key published on MenuItemSelectedEvent.
        /// Several keys differ from their parameters: Packages becomes PackagesPage, QuickView
        /// becomes Landing, MyPhone becomes MyDevice, GDPR becomes GdprConsents, and
        /// AdvertisingCampaigns becomes AdvertisingCampaign. An unknown parameter publishes nothing
        /// and only clears the tap flag.
        /// </summary>
        private async void MenuItem_Execute(string cmdParam)
        {
            switch (cmdParam)
            {
                case "Logout":
                    // A repeat tap that arrives while the flag is set returns here without
                    // clearing it, leaving the flag to the call still in progress. Inside this
                    // method the flag holds only while an awaited branch (logout, usage or terms)
                    // is pending, since the publish-only branches set it and clear it in one
                    // synchronous run.
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;

                    // Awaited, so the flag stays set for as long as the logout confirmation dialog
                    // is open.
                    await Logout();

                    break;

                case "Packages":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("PackagesPage");
                    break;
                case "Options":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Options");
                    break;
                case "QuickView":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Landing");
                    break;
                case "MyPhone":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("MyDevice");
                    break;
                case "Preferences":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Preferences");
                    break;
                case "Invoices":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Invoices");
                    break;
                case "UsageCurrent":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("UsageCurrent");
                    break;
                case "UsagePast":
                // UsagePast and UsagePrepaid share one branch. On Android the key is UsagePast2
                // and on other platforms UsagePast, and BuildDefaultInAppSearchList makes the same
                // choice, so the two must be kept in sync. The break inside the Android block
                // leaves the switch, so the flag is still cleared at the end.
                case "UsagePrepaid":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;

                    // HACK: Because we can't reset the control otherwise we are stuck with no option to reselect
                    await Task.Delay(300);

                    if (Device.RuntimePlatform == "Android")
                    {
                        _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("UsagePast2");

                        break;
                    }

                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("UsagePast");
                    break;
                case "MobilePayments":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("MobilePayments");
                    break;
                case "PaymentSettings":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("PaymentSettings");
                    break;
                case "TopUpOverview":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("TopUpOverview");
                    break;
                case "ProfileSettings":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("ProfileSettings");
                    break;
                case "GDPR":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("GdprConsents");
                    break;
                case "AdvertisingCampaigns":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;
                    _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("AdvertisingCampaign");
                    break;
                case "TermsAndChanges":
                    if (BlockDoubleTapRequest)
                        return;
                    BlockDoubleTapRequest = true;

                    // Opens the configured terms link in the system-preferred browser. The tap
                    // flag stays set until this call returns.
                    await Browser.OpenAsync(new Uri(XApp.ApplicationConfig.ZekomTermsLink), BrowserLaunchMode.SystemPreferred);

                    break;
            }
            // Reached after every branch that ends with break, and also for unmatched parameters.
            BlockDoubleTapRequest = false;
        }

        /// <summary>
        /// Closes the menu and asks for confirmation. Only when ShowDialogAsync returns true does
        /// it reset the stored login settings and the static profile, rebuild the service instance,
        /// notify the widget and navigate to Login.
        /// </summary>
        private async Task Logout()
        {
            _eventAggregator.GetEvent<CloseMenuEvent>().Publish();
            _loggerService.Trace("PageAction", "[Page:HomeMasterMenu] Logout");
            if (await ShowDialogAsync(CommonResources.TitleLogout,
            CommonResources.LogoutConfirmationQuestion,
            CommonResources.AlertButtonNo,
            CommonResources.AlertButtonYes))
            {
                //Reset the settings for current user:
                Settings.FingerprintAssistedLogin = Settings.FingerprintUndefined;
                Settings.AutoLogin = false;
                // With the profile now null, any later SetActiveNumber call, for example from
                // ReloadMenuItemsEvent, also redirects to Login.
                XApp.UserProfile = null;
                XApp.VocSurvey = null;

                XApp app = (XApp)Application.Current;
                app.ResetSelfcareServiceInstance();
                DependencyService.Get<INotifyWidget>().NotifyWidgetToUpdate();
                await Task.Delay(100);
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login?clearAutologin=true", true));
            }
        }

        /// <summary>
        /// Accordion toggle. Tapping an open subsection closes it, and opening one closes the other
        /// two, publishing a scroll request only on opening. Example: with packages open, tapping
        /// bills sets bills to true, publishes its scroll key, and sets packages and preferences to
        /// false. SubsectionPhoneSettings collapses all three without opening any, and an unknown
        /// name changes nothing.
        /// </summary>
        private void SubsectionToggle_Execute(string sectionName)
        {
            if (sectionName == "SubsectionPackagesAndOptions")
            {
                SubsectionPackagesAndOptionsVisible = !SubsectionPackagesAndOptionsVisible;
                if(SubsectionPackagesAndOptionsVisible)
                {
                    _eventAggregator.GetEvent<SubsectionScrollToEvent>().Publish("SubsectionPackagesAndOptions");
                }
                // Chained assignment runs right to left, so both preferences and bills receive
                // false.
                SubsectionBillsAndPaymentsViewVisible = SubsectionPreferencesVisible = false;
            }
            else if (sectionName == "SubsectionPhoneSettings")
            {
                SubsectionPackagesAndOptionsVisible = SubsectionBillsAndPaymentsViewVisible = SubsectionPreferencesVisible = false;
            }
            else if (sectionName == "SubsectionBillsAndPaymentsView")
            {
                SubsectionBillsAndPaymentsViewVisible = !SubsectionBillsAndPaymentsViewVisible;
                if (SubsectionBillsAndPaymentsViewVisible)
                {
                    _eventAggregator.GetEvent<SubsectionScrollToEvent>().Publish("SubsectionBillsAndPaymentsView");
                }
                SubsectionPackagesAndOptionsVisible = SubsectionPreferencesVisible = false;
            }
            else if (sectionName == "SubsectionPreferences")
            {
                SubsectionPreferencesVisible = !SubsectionPreferencesVisible;
                if(SubsectionPreferencesVisible)
                {
                    _eventAggregator.GetEvent<SubsectionScrollToEvent>().Publish("SubsectionPreferences");
                }
                SubsectionPackagesAndOptionsVisible = SubsectionBillsAndPaymentsViewVisible = false;
            }
        }

        /// <summary>
        /// Builds one action-sheet button per distinct number label, plus a cancel button, and
        /// shows the sheet. When Subscriptions is null the previous _numbers is reused as is. With
        /// one label or fewer no sheet appears. Choosing a label calls UpdateActiveUserProfile with
        /// that label.
        /// </summary>
        private async void ChangeMyNumber_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:HomeMasterMenu] Change number picker");
            try
            {
                if (XApp.Subscriptions != null)
                {
                    // Same postpaid-and-prepaid flattening as in SetActiveNumber, so these labels
                    // cover exactly the lines that make the switch arrow visible.
                    var customers = (from ban in XApp.Subscriptions from @group in ban.Bens
                                     from customer in @group.Subscribers
                                     select new
                                     {
                                         BanNumber = ban.BanNumber,
                                         BenNumber = @group.BenNumber,
                                         BenType = @group.BenType,
                                         Subscriber = customer
                                     })
                                               .Where(o => (new[] { SubscriberServiceType.Postpaid, SubscriberServiceType.Prepaid }).Any(u => u == o.Subscriber.ServiceType)).ToList();

                    // The label is the service followed by a space and TranslateStatus. TrimEnd
                    // drops the trailing space when the suffix is empty. Example: service 123 with
                    // status CLOSED and group type DEFAULT gives "123 (neaktivna/poslovni)", while
                    // an active line with an unrecognised group type gives just "123".
                    var tmpProfile = customers.Select(o => new TempProfile
                    {
                        Number = $"{o.Subscriber.Service} {TranslateStatus(o.Subscriber.Service, o.Subscriber.ServiceStatus, o.BenType)}".TrimEnd(),
                        Service = o.Subscriber.Service,
                        ServiceType = o.Subscriber.ServiceType,
                        IsOwner = o.Subscriber.IsOwner,
                        GroupId = o.Subscriber.GroupIdentId,
                        ServiceStatus = o.Subscriber.ServiceStatus,
                        BanNumber = o.BanNumber,
                        BenNumber = o.BenNumber
                    }).ToList();

                    // Two subscribers can produce the same label. The repeated labels are logged
                    // as one concatenated string.
                    var duplicatesT = tmpProfile.GroupBy(o => o.Number).Where(o => o.Count() > 1).ToList();
                    if (duplicatesT.Any())
                    {
                        var keysCombined = duplicatesT.Aggregate(string.Empty, (agg, profiles) => agg + profiles.Key);
                        _loggerService.Error(new Exception("DuplicateKeysInSubscriptions"), XApp.UserProfile.LoginSubscriberService + " " + keysCombined);
                    }
                    // Keeping the first profile per label is required because ToDictionary throws
                    // on a duplicate key. Example: two entries labelled 123 leave only the first
                    // in the dictionary.
                    _numbers = tmpProfile.GroupBy(o => o.Number).Select(o => o.First()).ToDictionary(o => o.Number);
                }

                // A null or single-entry dictionary means there is nothing to switch between.
                if (_numbers == null || _numbers.Count <= 1)
                {
                    return;
                }

                var buttons = _numbers.Select(number => ActionSheetButton.CreateButton(number.Key, () =>
                {
                    UpdateActiveUserProfile(number.Key);
                })).Union(new IActionSheetButton[]
                    {ActionSheetButton.CreateCancelButton(HomeMasterMenuResources.ActionSheetNumberChangeCancel, () => { })}).ToArray();

                // On iOS the menu closes, followed by a 100 ms wait, before the sheet is shown. On
                // other platforms it closes only after the sheet returns.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    _eventAggregator.GetEvent<CloseMenuEvent>().Publish();
                    await Task.Delay(100);
                }

                await _dialogService.DisplayActionSheetAsync(HomeMasterMenuResources.ActionSheetNumberChangeTitle, buttons);

                _eventAggregator.GetEvent<CloseMenuEvent>().Publish();
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the sheet logs the full serialized
                // subscriptions, or NULL, and then shows the default dialog.
                _loggerService.Error(ex, $"Menu_ChangeMyNumber (crash): VAT={(XApp.Subscriptions == null ? "NULL" : JsonConvert.SerializeObject(XApp.Subscriptions))}");
                await ShowDefaultDialogAsync();
            }
        }

        /// <summary>
        /// Snapshot of one subscriber together with its account and group numbers. It carries
        /// exactly the fields that UpdateActiveUserProfile copies onto XApp.UserProfile.
        /// </summary>
        private class TempProfile
        {
            public SubscriberServiceType ServiceType { get; set; }
            public string Service { get; set; }
            public string GroupId { get; set; }
            public string Number { get; set; }
            public bool IsOwner { get; set; }
            public string ServiceStatus { get; set; }

            public string BanNumber { get; set; }
            public string BenNumber { get; set; }
        }

        /// <summary>
        /// Builds the parenthesised suffix for a number label, returned as a string. The status
        /// part comes from CLOSED or SUSPENDED and the billing part from DEFAULT or USAGE, both
        /// matched case-insensitively through ToUpper, so neither argument may be null. When both
        /// parts are present they are joined with a slash, a single part stands alone, and with no
        /// parts the result is an empty string.
        /// </summary>
        object TranslateStatus(string service, string serviceStatus, string benType)
        {
            string status = string.Empty;
            string billingType = string.Empty;

            switch (serviceStatus.ToUpper())
            {
                case "CLOSED":
                    status = "neaktivna";
                    break;
                case "SUSPENDED":
                    status = "blokirana";
                    break;
            }

            switch (benType.ToUpper())
            {
                case "DEFAULT":
                    billingType = "poslovni";
                    break;
                case "USAGE":
                    billingType = "zasebni";
                    break;
            }

            // A number recognised by this helper always gets this billing text, replacing whatever
            // the group type gave.
            if (HelperFunctions.IsSmartHomeNumber(service))
            {
                billingType = "Rešitev za dom in posel";
            }

            // Example: status SUSPENDED with group type USAGE gives "(blokirana/zasebni)", while
            // SUSPENDED with an unknown group type gives "(blokirana)".
            bool shouldIncludeMinus = !string.IsNullOrWhiteSpace(status)
                && !string.IsNullOrWhiteSpace(billingType);

            if (string.IsNullOrWhiteSpace(status) && string.IsNullOrWhiteSpace(billingType))
            {
                return string.Empty;
            }
            return "(" + status + (shouldIncludeMinus ? "/" : string.Empty) + billingType + ")";
        }

        /// <summary>
        /// Applies a label chosen in the sheet. It waits 300 ms, looks the label up in _numbers,
        /// and copies service, type, owner flag, status and account numbers onto the profile,
        /// linking TV and fixed services as SetActiveNumber does. It then purges the cache, reruns
        /// SetActiveNumber and publishes ActiveUserProfileChangeEvent.
        /// </summary>
        private async void UpdateActiveUserProfile(object number)
        {
            await Task.Delay(300);
            // ActiveNumber still holds the previous number at this point, so the trace records the
            // line being left.
            _loggerService.Trace("PageAction", $"[Page:HomeMasterMenu] UpdateActiveUserProfile[{ActiveNumber}]");

            // Needs Subscriptions to be non-null, because it is enumerated here before the
            // dictionary lookup.
            var activeSubscriber = (from ban in XApp.Subscriptions from @group in ban.Bens
                                    from customer in @group.Subscribers
                                    select new
                                    {
                                        BanNumber = ban.BanNumber,
                                        BenNumber = @group.BenNumber,
                                        BenType = @group.BenType,
                                        Subscriber = customer
                                    })
                .ToArray();


            // The key is the full label from the button, so it is present whenever _numbers has
            // not been rebuilt since the sheet was shown.
            var selected = _numbers[(String)number];
            // Must be set before SetActiveNumber below, whose First lookup searches for this
            // service. Because _numbers holds only postpaid and prepaid lines, the lookup finds
            // it.
            XApp.UserProfile.ActiveSubscriberService = selected.Service;
            XApp.UserProfile.ActiveService = selected.ServiceType;

            //begin VAT injections
            if (!string.IsNullOrWhiteSpace(selected.GroupId))
            {
                var selectedTv = activeSubscriber
                    .Where(o => o.Subscriber.ServiceType == SubscriberServiceType.Tv 
                    && o.Subscriber.GroupIdentId == selected.GroupId).ToArray();

                var fixedServices = activeSubscriber
                    .Where(o => o.Subscriber.ServiceType == SubscriberServiceType.Fixed 
                    && o.Subscriber.GroupIdentId == selected.GroupId).ToArray();

                try { XApp.UserProfile.ActiveSubscriberTvService = selectedTv.Any() ? selectedTv.First().Subscriber.Service : null; }
                catch (Exception ex) { _loggerService.Error(ex, "Failed to extract TV_. Possible buggy Subscriptions structure"); }
                                    
                try { XApp.UserProfile.HasFixedServices = fixedServices.Any(); }
                catch (Exception ex) { _loggerService.Error(ex, "Failed to extract FSISDN services. Possible buggy Subscriptions structure"); }

            }
            //end VAT injections

            XApp.UserProfile.ActiveServiceIsOwner = selected.IsOwner;
            XApp.UserProfile.ActiveServiceStatus = selected.ServiceStatus;
            XApp.UserProfile.ActiveSubscriberBan = selected.BanNumber;
            XApp.UserProfile.ActiveSubscriberBen = selected.BenNumber;

            ((XApp)Application.Current).PurgeCache(false);
            // Runs after the purge, so the GDPR check and the customer-profile request it triggers
            // happen after the cache has been cleared.
            await SetActiveNumber();
            // Published last, once the menu has been rebuilt for the new number.
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Publish();
        }

        /// <summary>
        /// Derives every menu flag from the permission helpers and the profile. When the
        /// packages-and-options permission is false, the group and single-package flags keep their
        /// previous values, while OptionsItemVisible becomes false.
        /// </summary>
        private void UpdateMenuItemsVisibility()
        {
            bool packagesAndOptionsGroupVisible = AppUserPermissions.IsPackagesAndOptionGroupVisible();
            //Options section
            OptionsItemVisible = packagesAndOptionsGroupVisible && AppUserPermissions.IsOptionGroupVisible();
            // Example: with the group permission and the option permission, the group shows and
            // the single item hides. With the group permission but no option permission, it is the
            // reverse.
            if (packagesAndOptionsGroupVisible)
            {
                if (OptionsItemVisible)
                {
                    PackagesAndOptionsGroupVisible = true;
                    SinglePackagesItemVisible = false;
                }
                else
                {
                    PackagesAndOptionsGroupVisible = false;
                    SinglePackagesItemVisible = true;
                }
            }

            // Packages has its own permission, separate from the group check. The device item
            // below needs a non-null profile, a status other than exactly "CLOSED"
            // (case-sensitive, unlike TranslateStatus), and a postpaid active service.
            PackagesItemVisible = AppUserPermissions.IsPackagesItemVisible();


            //Phone section
            MyDeviceItemVisible = XApp.UserProfile != null && XApp.UserProfile.ActiveServiceStatus != "CLOSED" && XApp.UserProfile.ActiveService == SubscriberServiceType.Postpaid;

            //Bills section
            InvoicesVisible = AppUserPermissions.IsInvoicesItemVisible();
            PaymentSettingsVisible = AppUserPermissions.IsPaymentSettingsItemVisible();
            // Profile settings are always visible.
            IsProfileSettingsVisible = true;

            // With a null profile the null-conditional comparisons yield false, so all three usage
            // and payment flags are false.
            bool isSingleSubscriber = (new[] { UserType.User, UserType.BasicUser }).Any(o => o == XApp.UserProfile?.User);
            bool isActivePostpaid = isSingleSubscriber && XApp.UserProfile?.ActiveService == SubscriberServiceType.Postpaid;
            // Unlike isActivePostpaid, this also accepts the Prepaid user type. Example: a Prepaid
            // user type whose active service is postpaid sees past usage but not current usage or
            // mobile payments.
            bool isActive = (new[] { UserType.User, UserType.BasicUser, UserType.Prepaid }).Any(o => o == XApp.UserProfile?.User)
                            && XApp.UserProfile?.ActiveService == SubscriberServiceType.Postpaid;
            UsageCurrentVisible = isActivePostpaid;
            UsagePastVisible = isActive;
            MobilePaymentsVisible = isActivePostpaid;

            // Computed from the three flags, then forced off below for a Prepaid user type or a
            // prepaid active service, even when invoices are visible.
            BillsAndPaymentsGroupVisible = InvoicesVisible || UsageCurrentVisible || UsagePastVisible;

            //VisibleForPrepaid
            if (XApp.UserProfile?.User == UserType.Prepaid)
            {
                IsVisibleForPrepaid = true;
                BillsAndPaymentsGroupVisible = false;
            }

            if (XApp.UserProfile?.ActiveService == SubscriberServiceType.Prepaid)
            {
                IsVisibleForLineusername = true;
                BillsAndPaymentsGroupVisible = false;
            }

            //Preference section
            TopUpItemVisible = AppUserPermissions.IsTopUpItemVisible();
        }

        /// <summary>
        /// Replaces XApp.InAppSearchList with fixed page entries that copy the current visibility
        /// flags. Preferences is always visible, and the GDPR entry keeps the IsVisible default. It
        /// then adds one OptionDetails entry per OptionTypeEnum value, merges display names, tags
        /// and weights from the configured search definitions, and starts the option visibility
        /// update.
        /// </summary>
        private void BuildDefaultInAppSearchList()
        {
            MenuItemSelectedEvent menuSelectEvent = _eventAggregator.GetEvent<MenuItemSelectedEvent>();
            MenuItemNavigationParametersEvent menuNavEvent = _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>();

            //Page without params
            XApp.InAppSearchList = new List<InAppSearchEntry>()
            {
                new InAppSearchEntry() { PageName = "PackagesPage", PageEvent = menuSelectEvent, IsVisible = PackagesItemVisible },
                new InAppSearchEntry() { PageName = "Options", PageEvent = menuSelectEvent, IsVisible = OptionsItemVisible },
                new InAppSearchEntry() { PageName = "MyDevice", PageEvent = menuSelectEvent, IsVisible = MyDeviceItemVisible },
                new InAppSearchEntry() { PageName = "Preferences", PageEvent = menuSelectEvent, IsVisible = true },
                new InAppSearchEntry() { PageName = "Invoices", PageEvent = menuSelectEvent, IsVisible = InvoicesVisible },
                new InAppSearchEntry() { PageName = "UsageCurrent", PageEvent = menuSelectEvent, IsVisible = UsageCurrentVisible },
                new InAppSearchEntry() { PageName = Device.RuntimePlatform == Device.Android ? "UsagePast2":"UsagePast", IsVisible = UsagePastVisible, PageEvent = menuSelectEvent },
                new InAppSearchEntry() { PageName = "MobilePayments", PageEvent = menuSelectEvent, IsVisible = MobilePaymentsVisible },
                new InAppSearchEntry() { PageName = "PaymentSettings", PageEvent = menuSelectEvent, IsVisible = PaymentSettingsVisible },
                new InAppSearchEntry() { PageName = "TopUpOverview", PageEvent = menuSelectEvent, IsVisible = TopUpItemVisible },
                new InAppSearchEntry() { PageName = "ProfileSettings", PageEvent = menuSelectEvent, IsVisible = IsProfileSettingsVisible },
                new InAppSearchEntry() { PageName = "GdprConsents", PageEvent = menuSelectEvent },
            };

            //Page with parameters
            Enum.GetValues(typeof(OptionTypeEnum)).Cast<OptionTypeEnum>().ForEach(o =>
            {
                // NavDetails holds the enum name, which is how the config merge and
                // UpdateOptionDetailEntriesVisibility tell the option entries apart.
                XApp.InAppSearchList.Add(new InAppSearchNavEntry()
                {
                    PageName = "OptionDetails",
                    PageEvent = menuNavEvent,
                    NavDetails = o.ToString(),
                    NavParams = new NavigationParameters
                    {
                        { "page", "OptionDetails" },
                        { "optionType", o }
                    }
                });
            });

            //Sync default pages with settings file
            try
            {
                // An exception anywhere in this block, such as a null profile or unparsable
                // definitions, is swallowed by the empty catch, and the entries keep their default
                // names, tags and weights.
                var userType = XApp.UserProfile.User.ToString();
                var userService = XApp.UserProfile.ActiveService.ToString();

                // A definition applies when its SubscriberService and UserType are each blank or
                // equal, ignoring case, to the enum names of the profile. Example: a definition
                // limited to Prepaid is dropped while the active service is Postpaid.
                var settings = JsonConvert.DeserializeObject<InAppSearchEntry[]>(XApp.ApplicationConfig.SearchDefinitions)
                    .Where(o => string.IsNullOrWhiteSpace(o.SubscriberService) || userService.Equals(o.SubscriberService, StringComparison.OrdinalIgnoreCase))
                    .Where(o => string.IsNullOrWhiteSpace(o.UserType) || userType.Equals(o.UserType, StringComparison.OrdinalIgnoreCase))
                    .ToList();

                XApp.InAppSearchList?.ForEach(o =>
                {
                    // Matched by exact page name, and also by NavDetails for entries that have
                    // one. The first matching definition wins.
                    var ret = settings.FirstOrDefault(u => u.PageName.Equals(o.PageName) && (string.IsNullOrWhiteSpace(o.NavDetails) || o.NavDetails.Equals(u.NavDetails)));
                    if (ret != null)
                    {
                        o.PageFriendlyName = ret.PageFriendlyName;
                        o.Tags = ret.Tags;
                        // A configured weight replaces the entry's weight only when it is greater
                        // than zero.
                        o.Weight = ret.Weight > 0 ? ret.Weight : o.Weight;
                    }
                });

                // Started without awaiting, so this method returns before the customer-profile
                // request completes.
                UpdateOptionDetailEntriesVisibility();
            }
            catch { }
        }

        /// <summary>
        /// Fetches the customer profile, stores its package type as ActivePricePlan, and then sets
        /// visibility on the OptionDetails entries that received tags from the config merge.
        /// Entries without tags keep their current IsVisible value. An error response returns
        /// before anything changes.
        /// </summary>
        private async Task UpdateOptionDetailEntriesVisibility()
        {
            Model<ProfileDataModel> customerProfileResponse = await _selfCareService.GetCustomerProfileAsync();
            if (customerProfileResponse.HasError)
            {
                return;
            }
            XApp.UserProfile.ActivePricePlan = customerProfileResponse.Result.PackageType;

            // True when the profile holds any of these three role names.
            var hasCommonRoles = XApp.UserProfile.Roles.Any(o => (new[] { "User_Owner", "User_Admin", "User_Full" }).Any(u => u == o));

            var inAppSearches = XApp.InAppSearchList;

            if (inAppSearches == null) { return; }

            // Only navigation entries for OptionDetails with non-null Tags are updated.
            inAppSearches.Where(o => o is InAppSearchNavEntry && ((InAppSearchNavEntry)o).PageName
            .Equals("OptionDetails") && ((InAppSearchNavEntry)o).Tags != null)
            .ForEach(o =>
            {
                switch (o.NavDetails)
                {
                    // Visible when the profile's IsSlovenianRailwayUser flag is set. It is also
                    // visible for a postpaid line on ConsumerBasic or BusinessBasic whose user is
                    // User, or BasicUser holding one of the roles above. Example: a BasicUser with
                    // no such role on ConsumerBasic postpaid sees it only if the flag is set.
                    case "Data":
                        o.IsVisible = (XApp.UserProfile.IsSlovenianRailwayUser ||
                            (XApp.UserProfile.ActiveService == SubscriberServiceType.Postpaid && (new[]
                                { PricePlanType.ConsumerBasic, PricePlanType.BusinessBasic })
                            .Any(c => c == XApp.UserProfile.ActivePricePlan)
                            && (XApp.UserProfile.User == UserType.User || (XApp.UserProfile.User == UserType.BasicUser && hasCommonRoles))));
                        break;
                    // Same postpaid and price-plan rule as Data, but with no flag shortcut and no
                    // role check for BasicUser.
                    case "OtherOption":
                        o.IsVisible = XApp.UserProfile.ActiveService == SubscriberServiceType.Postpaid && (new[]
                            { PricePlanType.ConsumerBasic, PricePlanType.BusinessBasic })
                        .Any(d => d == XApp.UserProfile.ActivePricePlan)
                        && (XApp.UserProfile.User == UserType.User || XApp.UserProfile.User == UserType.BasicUser);
                        break;
                    // Every other option type that has tags is hidden.
                    default:
                        o.IsVisible = false;
                        break;
                }
            });
        }
    }
}
