/*
 * Hosts the app's main screen as a flyout page whose Flyout is a HomeMasterMenu and whose Detail
 * is swapped for a fresh NavigationPage each time a page is chosen. Page choices arrive as events
 * from Prism's event aggregator: a plain page name goes through SetSelectedMenuItemAsync, and a
 * parameter set carrying a "page" entry goes through SetSelectedMenuItemWithNavigationParams. Open
 * and close menu events toggle IsPresented only while the page is appearing, and the IsPresented
 * change handler publishes events back out. After navigation to this page, OpenLaunchRequest first
 * runs any pending widget setup and then handles pending push notification data, which can end in
 * a page change through the same menu event.
 */
using Bravinor.A1.SelfCare.Model;
using NORVARIO.SelfCare.App.Domain.Notifications;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.General;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.Views.Advertising;
using NORVARIO.SelfCare.App.Views.Billing;
using NORVARIO.SelfCare.App.Views.Campaigns;
using NORVARIO.SelfCare.App.Views.DeviceData;
using NORVARIO.SelfCare.App.Views.Info;
using NORVARIO.SelfCare.App.Views.Options;
using NORVARIO.SelfCare.App.Views.Packages;
using NORVARIO.SelfCare.App.Views.Payments;
using NORVARIO.SelfCare.App.Views.Usage;
using NORVARIO.SelfCare.App.Views.User;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SubcriptionEvents = NORVARIO.SelfCare.App.SubcriptionEvents;

namespace NORVARIO.SelfCare.App.Views.General
{
    public partial class HomeMasterDetail : FlyoutPage, INavigatedAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggerService _loggerService;
        private SubscriptionToken _openMenuSubscriptionToken;
        private SubscriptionToken _closeMenuSubscriptionToken;
        private IPageDialogService _pageDialogService;

        /// <summary>
        /// Builds the flyout, picks the first Detail page and subscribes the two page-change
        /// handlers, so any publisher of those events can switch Detail from then on.
        /// </summary>
        public HomeMasterDetail(IEventAggregator eventAggregator, ILoggerService loggerService, IPageDialogService pageDialogService)
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            _eventAggregator = eventAggregator;
            _loggerService = loggerService;
            _pageDialogService = pageDialogService;
            var menu = new HomeMasterMenu();

            // The consent page replaces Landing as the first Detail whenever
            // XApp.ShowAppPrizeContestDialog is set; otherwise Landing is shown.
            if (XApp.ShowAppPrizeContestDialog)
            {
                Detail = new NavigationPage(new AppPrizeContestConsent())
                {
                    BarTextColor = (Color)Application.Current.Resources["BarTextColor"],
                    BarBackgroundColor = (Color)Application.Current.Resources["BarBackgroundColor"],
                    BackgroundColor = (Color)Application.Current.Resources["PageBackgroundColor"]
                };
            }
            else
            {
                Detail = new NavigationPage(new Landing(loggerService, eventAggregator))
                {
                    BarTextColor = (Color)Application.Current.Resources["BarTextColor"],
                    BarBackgroundColor = (Color)Application.Current.Resources["BarBackgroundColor"],
                    BackgroundColor = (Color)Application.Current.Resources["PageBackgroundColor"]
                };
            }

            Flyout = menu;
            // Each handler is removed before being added, so each event holds at most one
            // subscription of this instance's handler.
            _eventAggregator?.GetEvent<SubcriptionEvents.MenuItemSelectedEvent>().Unsubscribe(SetSelectedMenuItemAsync);
            _eventAggregator?.GetEvent<SubcriptionEvents.MenuItemNavigationParametersEvent>().Unsubscribe(SetSelectedMenuItemWithNavigationParams);

            _eventAggregator?.GetEvent<SubcriptionEvents.MenuItemSelectedEvent>().Subscribe(SetSelectedMenuItemAsync);
            _eventAggregator?.GetEvent<SubcriptionEvents.MenuItemNavigationParametersEvent>().Subscribe(SetSelectedMenuItemWithNavigationParams);
        }

        /// <summary>
        /// Maps the "page" parameter to a page type, hands that page the same parameters by calling
        /// its OnNavigatedTo directly, then shows it as the new Detail.
        /// </summary>
        void SetSelectedMenuItemWithNavigationParams(INavigationParameters parameters)
        {
            ContentPage page = null;

            // A value that is not a string, or that names no case below, leaves page null; the
            // method then returns without changing Detail.
            switch (parameters["page"] as string)
            {
                // For example, "page" = "CreateTopUpInvoice" builds a CreateTopUpInvoice page and
                // calls its OnNavigatedTo with the parameters before it is shown.
                case nameof(CreateTopUpInvoice):
                    page = new CreateTopUpInvoice();
                    ((CreateTopUpInvoice)page).OnNavigatedTo(parameters);
                    break;
                case nameof(BillTypeSettings):
                    page = new BillTypeSettings(_loggerService, _pageDialogService, _eventAggregator);
                    ((BillTypeSettings)page).OnNavigatedTo(parameters);
                    break;
                case nameof(BillingCycleChangeConfirm):
                    page = new BillingCycleChangeConfirm();
                    ((BillingCycleChangeConfirm)page).OnNavigatedTo(parameters);
                    break;
                case nameof(BillTypeSettingsFinished):
                    page = new BillTypeSettingsFinished();
                    ((BillTypeSettingsFinished)page).OnNavigatedTo(parameters);
                    break;
                case nameof(SepaOrderCompleted):
                    page = new SepaOrderCompleted();
                    ((SepaOrderCompleted)page).OnNavigatedTo(parameters);
                    break;
                case nameof(EmailVerification):
                    page = new EmailVerification();
                    ((EmailVerification)page).OnNavigatedTo(parameters);
                    break;
                case nameof(OptionChangeConfirm):
                    page = new OptionChangeConfirm();
                    ((OptionChangeConfirm)page).OnNavigatedTo(parameters);
                    break;
                case nameof(PackageChangeFinish):
                    page = new PackageChangeFinish();
                    ((PackageChangeFinish)page).OnNavigatedTo(parameters);
                    break;
                case nameof(PackageOptionChangeConfirm):
                    page = new PackageOptionChangeConfirm();
                    ((PackageOptionChangeConfirm)page).OnNavigatedTo(parameters);
                    break;
                case nameof(PaymentStatus):
                    page = new PaymentStatus();
                    ((PaymentStatus)page).OnNavigatedTo(parameters);
                    break;
                case nameof(ReconnectFinished):
                    page = new ReconnectFinished();
                    ((ReconnectFinished)page).OnNavigatedTo(parameters);
                    break;
                case nameof(TopUpFinished):
                    page = new TopUpFinished();
                    ((TopUpFinished)page).OnNavigatedTo(parameters);
                    break;
                case nameof(OptionDetails):
                    page = new OptionDetails(_eventAggregator);
                    ((OptionDetails)page).OnNavigatedTo(parameters);
                    break;
            }

            if (page == null)
            {
                return;
            }

            // The three colours come from application resources by key; the ResourceDictionary
            // indexer throws if a key is absent, and the cast throws if the value is not a Color.
            var navigationPage = new NavigationPage(page)
            {
                BarTextColor = (Color)Application.Current.Resources["BarTextColor"],
                BarBackgroundColor = (Color)Application.Current.Resources["BarBackgroundColor"],
                BackgroundColor = (Color)Application.Current.Resources["PageBackgroundColor"]
            };

            Detail = navigationPage;

            try
            {
                // Closes the flyout so the newly set Detail page is visible.
                IsPresented = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the page for a plain page name and shows it as the new Detail. Being async void,
        /// it returns to the publisher at its first await, so the swap finishes after Publish has
        /// returned.
        /// </summary>
        async void SetSelectedMenuItemAsync(string pageName)
        {
            Page page = null;

            // An unknown name leaves page null, and Detail and the flyout state stay unchanged.
            switch (pageName)
            {
                case nameof(Landing):
                    page = new Landing(_loggerService, _eventAggregator);
                    break;
                case nameof(PackagesPage):
                    page = new PackagesPage(_eventAggregator);
                    break;
                case nameof(Options):
                    page = new Options.Options(_eventAggregator);
                    break;
                case nameof(MyDevice):
                    page = new MyDevice(_loggerService, _eventAggregator);
                    break;
                case nameof(Preferences):
                    page = new Preferences();
                    break;
                case nameof(Invoices):
                    page = new Invoices(_eventAggregator);
                    break;
                case nameof(UsageCurrent):
                    page = new UsageCurrent(_eventAggregator);
                    break;
                case nameof(UsagePast):
                    // UsagePast is shown at once, without the pause used for the other pages, and
                    // returns so that the shared code below does not set Detail a second time.
                    var usagePage = new UsagePast(_eventAggregator);
                    Detail = new NavigationPage(usagePage)
                    {
                        BarTextColor = (Color)Application.Current.Resources["BarTextColor"],
                        BarBackgroundColor = (Color)Application.Current.Resources["BarBackgroundColor"],
                        BackgroundColor = (Color)Application.Current.Resources["PageBackgroundColor"]
                    };

                    try
                    {
                        IsPresented = false;
                    }
                    catch
                    {
                    }
                    return;

                case nameof(UsagePast2):
                    page = new UsagePast2(_eventAggregator);
                    break;
                case nameof(MobilePayments):
                    page = new MobilePayments(_eventAggregator);
                    break;
                case nameof(PaymentSettings):
                    page = new PaymentSettings(_loggerService, _eventAggregator);
                    break;
                case nameof(TopUpOverview):
                    page = new TopUpOverview(_eventAggregator);
                    break;
                case nameof(ProfileSettings):
                    page = new ProfileSettings();
                    break;
                case nameof(GdprConsents):
                    page = new GdprConsents(_eventAggregator);
                    break;
                case nameof(AdvertisingCampaign):
                    page = new AdvertisingCampaign();
                    break;
            }

            if (page == null)
            {
                return;
            }

            // Waits 100 ms before replacing Detail, so every page other than UsagePast appears
            // after this pause.
            await Task.Delay(100);

            var detailPage = new NavigationPage(page)
            {
                BarTextColor = (Color)Application.Current.Resources["BarTextColor"],
                BarBackgroundColor = (Color)Application.Current.Resources["BarBackgroundColor"],
                BackgroundColor = (Color)Application.Current.Resources["PageBackgroundColor"]
            };
            Detail = detailPage;

            try
            {
                IsPresented = false;
            }
            catch
            {
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Removes the menu subscriptions by the tokens that OnAppearing stored, so open and
            // close events no longer change IsPresented once the page has disappeared.
            _eventAggregator.GetEvent<SubcriptionEvents.OpenMenuEvent>().Unsubscribe(_openMenuSubscriptionToken);
            _eventAggregator.GetEvent<SubcriptionEvents.CloseMenuEvent>().Unsubscribe(_closeMenuSubscriptionToken);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();


            // Stores the token so OnDisappearing can remove exactly this subscription.
            _openMenuSubscriptionToken = _eventAggregator.GetEvent<SubcriptionEvents.OpenMenuEvent>().Subscribe(() =>
            {
                IsPresented = true;
            });

            // Publishing CloseMenuEvent while IsPresented is already false sets the same value
            // again, and Xamarin.Forms raises no change for an unchanged property value.
            _closeMenuSubscriptionToken = _eventAggregator.GetEvent<SubcriptionEvents.CloseMenuEvent>().Subscribe(() =>
            {
                IsPresented = false;
            });
        }

        /// <summary>
        /// Shown after sign-in: opens what the app was opened for meanwhile.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            OpenLaunchRequest();
        }

        /// <summary>
        /// Nothing to do on leaving.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Opens what the app was opened for: a widget's setup, where the user picks which of their lines the widget
        /// shows, or the page a tapped push notification names, recording the click of its campaign.
        /// </summary>
        public async void OpenLaunchRequest()
        {
            INotifyWidget notifyWidget = DependencyService.Get<INotifyWidget>();
            // A null id means no widget setup is pending, and the action sheet is skipped.
            string widgetId = notifyWidget.TakeWidgetSetupId();
            if (widgetId != null)
            {
                // Flattens every account's groups into their subscribers and keeps only postpaid
                // and prepaid lines. For example, one account with two groups, each holding one
                // postpaid and one prepaid subscriber, gives four lines.
                var lines = from ban in XApp.Subscriptions from @group in ban.Bens
                            from customer in @group.Subscribers
                            where customer.ServiceType == SubscriberServiceType.Postpaid || customer.ServiceType == SubscriberServiceType.Prepaid
                            select new { BanNumber = ban.BanNumber, BenNumber = @group.BenNumber, Subscriber = customer };

                // Each button is labelled with the line's Service. Picking it stores four
                // preferences keyed by user and widget id, for example "WidgetServiceKey-u1-7" for
                // user u1 and widget 7, and then asks the widget to refresh.
                IActionSheetButton[] buttons = lines.Select(line => ActionSheetButton.CreateButton(line.Subscriber.Service, () =>
                {
                    Xamarin.Essentials.Preferences.Set($"WidgetServiceKey-{Settings.Username}-{widgetId}", line.Subscriber.Service);
                    Xamarin.Essentials.Preferences.Set($"WidgetServiceTypeKey-{Settings.Username}-{widgetId}", line.Subscriber.ServiceType.ToString());
                    Xamarin.Essentials.Preferences.Set($"WidgetServiceBanKey-{Settings.Username}-{widgetId}", line.BanNumber);
                    Xamarin.Essentials.Preferences.Set($"WidgetServiceBenKey-{Settings.Username}-{widgetId}", line.BenNumber);
                    notifyWidget.NotifyWidgetToUpdate();
                })).Append(ActionSheetButton.CreateCancelButton(HomeMasterMenuResources.ActionSheetNumberChangeCancel, () => { })).ToArray();

                // The sheet is awaited, so notification data is only handled after it closes.
                await _pageDialogService.DisplayActionSheetAsync(HomeMasterMenuResources.ActionSheetNumberChangeTitle, buttons);
            }

            // Null means there is no pending notification data, and nothing else is opened.
            IDictionary<string, string> data = DependencyService.Get<IFirebaseDataService>().TakeNotificationData();
            if (data == null)
            {
                return;
            }
            // A campaign id that does not parse as a long is skipped, but the redirect below is
            // still handled.
            if (data.TryGetValue(PushNotificationKeys.CampaignIdRedirect, out string campaignId) && long.TryParse(campaignId, out long id))
            {
                // Resolves the service from the application's container at call time rather than
                // taking it through the constructor.
                await ((ISelfCareService)((XApp)Application.Current).Container.Resolve(typeof(ISelfCareService))).SetPushNotificationToClickedAsync(id);
            }
            if (data.TryGetValue(PushNotificationKeys.A1RedirectTo, out string pageName))
            {
                // Routes through SetSelectedMenuItemAsync, so a page name it does not know leaves
                // Detail unchanged.
                _eventAggregator.GetEvent<SubcriptionEvents.MenuItemSelectedEvent>().Publish(pageName);
            }
        }

        /// <summary>
        /// Getter-only and set to false here, so it always reads false.
        /// </summary>
        public bool IsPresentedAfterNavigation { get; } = false;

        private void HomeMasterDetailPage_OnIsPresentedChanged(object sender, EventArgs e)
        {
            // Opening the flyout publishes SubscriptionCheckEvent, and closing it publishes
            // CloseMenuEvent.
            if (IsPresented)
            {
                _eventAggregator.GetEvent<SubcriptionEvents.SubscriptionCheckEvent>().Publish();
            }

            if (!IsPresented)
            {
                _eventAggregator.GetEvent<SubcriptionEvents.CloseMenuEvent>().Publish();
            }
        }
    }
}
