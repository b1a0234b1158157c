using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.General
{
    /// <summary>
    /// The start page: picks the server the app talks to, builds the service for it and hands
    /// over to the terms (until agreed), then to the fingerprint login or the normal login.
    /// </summary>
    public class PreLoginChecksViewModel : ViewModelBase
    {
        private const string DefaultServerType = "PROD";

        private bool _checksStarted;

        protected override string PageName { get; set; } = "zagon";

        /// <summary>
        /// Takes no ISelfCareService: the service is built for the selected server only after
        /// this view model has picked it, so the base keeps a null service.
        /// </summary>
        public PreLoginChecksViewModel(INavigationService navigationService,
                                       IPageDialogService dialogService,
                                       ISelfCareAnalytics selfCareAnalytics,
                                       ILoggerService loggerService) :
            base(navigationService, null, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "PreLoginChecks");
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();

            // The checks run once per visit of the page, not again when a dialog closes over it.
            if (_checksStarted)
            {
                return;
            }

            _checksStarted = true;
            await RunChecks();
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            _checksStarted = false;
        }

        private async Task RunChecks()
        {
            ShowProgress = true;

            XApp.AppVersion = AppInfo.Version;
            // The platform reports a dark system theme from Android 10 and iOS 13 on.
            XApp.SupportsDarkTheme = Device.RuntimePlatform == Device.iOS
                ? DeviceInfo.Version.Major >= 13
                : DeviceInfo.Version.Major >= 10;

            XApp.SelectedServerType = SelectServerType(Settings.SelectedEnvironment);
            Settings.SelectedEnvironment = XApp.SelectedServerType;

            // The service reads the selected server when it is built, so it is (re)built here,
            // after the choice; Login and every later page resolve this instance.
            var app = (XApp)Application.Current;
            app.ResetSelfcareServiceInstance();
            app.ActiveServiceUriUpdated();

            var page = Settings.FingerprintAssistedLogin == Settings.FingerprintEnabled
                ? "LoginWithFingerprint"
                : "Login";

            _loggerService.Trace("PageAction", $"[Page:PreLoginChecks] server={XApp.SelectedServerType} next={page}");

            ShowProgress = false;
            await Task.Delay(100);

            // Who has not agreed to the terms agrees first; agreeing comes back here and the checks run again.
            if (!Settings.AgreeToTerms)
            {
                _checksStarted = false;
                await _navigationService.NavigateAsync("TermsAndConditions");
                return;
            }

            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(page, true));
        }

        /// <summary>
        /// A stored environment that names no known server falls back to production.
        /// </summary>
        private static string SelectServerType(string storedEnvironment)
        {
            if (!string.IsNullOrEmpty(storedEnvironment) && XApp.ServiceUris.ContainsKey(storedEnvironment))
            {
                return storedEnvironment;
            }

            return DefaultServerType;
        }
    }
}
