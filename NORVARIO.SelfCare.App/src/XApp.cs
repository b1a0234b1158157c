using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Domain.VocSurvey;
using NORVARIO.SelfCare.App.Services;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Subscriptions;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Prism.Ioc;
using Prism.Unity;
using System;
using System.Collections.Generic;
using NORVARIO.SelfCare.App.Domain.System;
using Xamarin.Essentials;
using Xamarin.Forms;

using Bravinor.A1.SelfCare.Model;
using System.Reflection;
using System.Threading.Tasks;
using Unity;
using Unity.Lifetime;
using Prism;

namespace NORVARIO.SelfCare.App
{
    public partial class XApp : PrismApplication
    {
        public static ActiveUserProfile UserProfile;

        public static AppConfiguration ApplicationConfig = null;
        public static List<Ban> Subscriptions = null;
        public static string DeviceScreen = "undefined";

        /// <summary>
        /// Name of the intent extra with which a widget's setup button opens the app (the widget id).
        /// </summary>
        public const string WidgetSetupExtra = "WidgetSetupExtra";

        /// <summary>
        /// Created once per process, so every launch gets a new identifier.
        /// </summary>
        public static readonly string UUID = $"{Guid.NewGuid()}";

        public static bool SupportsDarkTheme = false;

        public static VocSurvey VocSurvey;

        public static bool ShowAppPrizeContestDialog = false;

        public static string SelectedServerType;
        public static readonly Dictionary<string, string> ServiceUris = new Dictionary<string, string>()
                                                        {
                                                            { "PROD", "https://portal.example/api/" },
                                                            { "PREPROD", "https://portal.example/api_preprod/" },
                                                            { "TEST", "https://test.portal.example/api/" },
                                                            { "SIM", "https://test.portal.example/api/" }
                                                        };

        /// <summary>
        /// Address of the survey service, beside the API's addresses above.
        /// </summary>
        public static string VocSurveyUri = "https://survey.example/digi";

        public static Version AppVersion;

        private static LoggerService _loggerService;

        public static List<InAppSearchEntry> InAppSearchList;

        public static Theme CurrentTheme { get; set; } = Theme.Default;

        public XApp(IPlatformInitializer initializer = null) : base(initializer)
        {
            // Sets the static Color.Accent property by reflection, so the accent change is
            // process-wide and happens before any page is built.
            typeof(Color)
                .GetRuntimeProperty("Accent")
                .SetValue(null, Color.Transparent);
        }

        protected override async void OnStart()
        {
            AppCenter.Start("ios=<ios-app-secret>;android=<android-app-secret>", typeof(Analytics), typeof(Crashes));

            await NavigationService.NavigateAsync("PreLoginChecks");
        }

        /// <summary>
        /// Back in front (a widget's setup button or a tapped push notification may have brought it): with a user
        /// signed in, the home page opens what the app was opened for.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            (MainPage as Views.General.HomeMasterDetail)?.OpenLaunchRequest();
        }

        protected override void OnInitialized()
        {
            // The saved choice: the system choice follows the phone's theme; none yet is the light one.
            CurrentTheme = Helpers.Settings.NightMode == NightMode.Dark ? Theme.Dark
                : Helpers.Settings.NightMode == NightMode.System ? Helpers.UiHelpers.GetCurrentTheme().Result : Theme.Light;

            // Only the dark theme gets the dark set.
            if (CurrentTheme != Theme.Dark)
            {
                Resources = new GlobalResources();
                return;
            }

            Resources = new GlobalResourcesDark();
        }

        /// <summary>
        /// Registers the app's own services and every page under the name the code navigates by.
        /// The platform initializer registers the platform services (analytics and the like).
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            _loggerService = new LoggerService();
            containerRegistry.RegisterInstance<ILoggerService>(_loggerService);
            containerRegistry.RegisterSingleton<Helpers.SafeAreas>();

            // The service is built for the selected server by ResetSelfcareServiceInstance (first
            // from PreLoginChecks) under the name "SelfCareService"; an unnamed resolve always
            // hands out the instance registered there last.
            Container.GetContainer().RegisterFactory<ISelfCareService>(
                container => container.Resolve<ISelfCareService>(nameof(SelfCareService)));

            RegisterPages(containerRegistry);
        }

        /// <summary>
        /// Registers every page for navigation (XApp.Pages.cs).
        /// </summary>
        partial void RegisterPages(IContainerRegistry containerRegistry);

        public static async Task<FingerprintAvailability> GetFingerprintAvailabilitySafe()
        {
            try
            {
                return await CrossFingerprint.Current.GetAvailabilityAsync();
            }
            catch (Exception e)
            {
                // _loggerService is set in RegisterTypes, which runs before any caller of this.
                _loggerService.Error(e, "Workaround try/catch for failed Fingerprint query!");
            }
            // Reached only when the query throws, so callers get Unknown instead of an exception.
            return FingerprintAvailability.Unknown;
        }

        public void ActiveServiceUriUpdated()
        {
            // Throws KeyNotFoundException if SelectedServerType is null or not one of the
            // ServiceUris keys, and it must be set before this call. The same URI is written to
            // both shared storage and Preferences so both stores hold the same server.
            DependencyService.Get<ISharedStorageService>().SaveToSharedStorage("keyServiceUri", ServiceUris[SelectedServerType]);
            Preferences.Set("WidgetServiceUriKey", ServiceUris[SelectedServerType]);
        }

        public void ResetSelfcareServiceInstance()
        {
            var logger = new LoggerService();
            var selfcareService = new SelfCareService(logger);
            // Registers the new instance as a named singleton, under "SelfCareService", replacing
            // the service for later resolves of that name.
            Container.GetContainer().RegisterInstance(typeof(ISelfCareService), "SelfCareService", selfcareService, new SingletonLifetimeManager());
            // The logger gets its service after the service was built with that logger, so the two
            // refer to each other.
            logger.SelfCareService = selfcareService;
            _loggerService.SelfCareService = selfcareService;
        }

        /// <summary>
        /// restoreProfile is not read, so both values clear every cache the same way.
        /// </summary>
        public void PurgeCache(bool restoreProfile)
        {
            Container.Resolve<ISelfCareService>().InvalidateAllCaches();
        }
    }
}
