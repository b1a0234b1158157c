/*
 * Runs a biometric check each time the page appears and then sends the user back to the Login page
 * according to the result. OnAppearing calls FingerprintScan. FingerprintScan uses
 * HelperFunctions.DeviceHasFaceId to pick Face ID or fingerprint wording, an icon style and a
 * failure message, then awaits CrossFingerprint.Current.AuthenticateAsync. Every listed result
 * status is logged and ends with navigation to "Login", and some statuses show an alert first.
 * Succeeded passes fingerprintLogin=authorized. Denied switches fingerprint-assisted login off and
 * navigates with clearAutologin=true. The remaining statuses pass fingerprintLogin=fallback.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Prism.Navigation;
using Prism.Services;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class LoginWithFingerprintViewModel : ViewModelBase
    {
        /// <summary>
        /// Set in FingerprintScan before authentication starts, so the Failed, NotAvailable,
        /// Unknown and UnknownError alerts match the detected biometric type. It stays null until
        /// FingerprintScan has run.
        /// </summary>
        private string _authenticationFailedText;
        protected override string PageName { get; set; } = "prijava s prstnim odtisom";

        /// <summary>
        /// The fingerprint text and icon are the defaults, so the page has something to bind to
        /// before FingerprintScan runs. FingerprintScan overwrites both in either branch.
        /// </summary>
        private string _biometricText = "Prosimo uporabite prstni odtis za prijavo v aplikacijo.";
        public string BiometricText { get { return _biometricText; } set => SetProperty(ref _biometricText, value); }

        /// <summary>
        /// Read from the running application's resource dictionary when the view model is
        /// constructed. The dictionary indexer throws if the "Icon_Fingerprint" key is absent.
        /// </summary>
        private Style _biometricImage = (Style)Prism.PrismApplicationBase.Current.Resources["Icon_Fingerprint"];
        public Style BiometricImage { get { return _biometricImage; } set => SetProperty(ref _biometricImage, value); }

        public LoginWithFingerprintViewModel(INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService
            )
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "LoginWithFingerprint");
        }

        /// <summary>
        /// The override has to keep the void return type, so the caller does not wait for the scan.
        /// A new scan starts on every appearance, after the base handling has run.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            await FingerprintScan();
        }

        private async Task FingerprintScan()
        {
            // Text, icon and failure message are set together in both branches. BiometricText must
            // be chosen before AuthenticateAsync because it becomes the reason text shown in the
            // system prompt.
            if (HelperFunctions.DeviceHasFaceId())
            {
                BiometricText = "Prosimo uporabite prepoznavo Face ID za prijavo v aplikacijo.";
                BiometricImage = (Style)Prism.PrismApplicationBase.Current.Resources["Icon_Face"];
                _authenticationFailedText = "Avtentikacija s prepoznavo Face ID ni uspela.";
            }
            else
            {
                BiometricText = "Prosimo uporabite prstni odtis za prijavo v aplikacijo.";
                BiometricImage = (Style)Prism.PrismApplicationBase.Current.Resources["Icon_Fingerprint"];
                _authenticationFailedText = "Avtentikacija s prstnim odtisom ni uspela.";
            }
            // Cancel is called on this token only after the switch has handled the result.
            var ctoken = new CancellationTokenSource();
            // "Avtentikacija" is the prompt title and BiometricText is its reason text. The cancel
            // and fallback button labels come from localized common resources.
            var authResult = await CrossFingerprint.Current.AuthenticateAsync(new AuthenticationRequestConfiguration("Avtentikacija", BiometricText)
            {
                // If false then all you can use to authenticate is finger prints
                AllowAlternativeAuthentication = true,
                CancelTitle = CommonResources.LabelCancel,
                FallbackTitle = CommonResources.LabelUsePassword

            }, ctoken.Token);
            // Only Failed, NotAvailable, Unknown and UnknownError show _authenticationFailedText.
            // TooManyAttempts shows its own fixed message. Canceled, FallbackRequested and Denied
            // navigate without an alert.
            switch (authResult.Status)
            {
                case FingerprintAuthenticationResultStatus.Succeeded:
                    _loggerService.Trace("FingerprintLogin", $"Fingerprint.AuthenticateAsync result: {FingerprintAuthenticationResultStatus.Succeeded}");

                    await Task.Delay(100);
                    // Every branch passes true as the second BuildNavigation argument. The
                    // branches differ only in their parameters and delays.
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true),
                        new NavigationParameters
                        {
                            {"fingerprintLogin","authorized" }
                        });

                    break;
                case FingerprintAuthenticationResultStatus.Canceled:
                    _loggerService.Trace("FingerprintLogin", $"Fingerprint.AuthenticateAsync result: {FingerprintAuthenticationResultStatus.Canceled}");

                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true),
                        new NavigationParameters
                        {
                            {"fingerprintLogin","fallback" }
                        });
                    break;
                case FingerprintAuthenticationResultStatus.Denied:
                    _loggerService.Trace("FingerprintLogin", $"Fingerprint.AuthenticateAsync result: {FingerprintAuthenticationResultStatus.Denied}");

                    // Denied is the only outcome that changes a stored setting:
                    // fingerprint-assisted login is set to Settings.FingerprintDisabled before
                    // navigating.
                    Settings.FingerprintAssistedLogin = Settings.FingerprintDisabled;

                    await Task.Delay(200);
                    // This branch sends its flag as a query string rather than as
                    // NavigationParameters, and it waits 200 ms instead of 100 ms.
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation($"Login?clearAutologin=true", true));

                    break;
                case FingerprintAuthenticationResultStatus.Failed:
                    _loggerService.Trace("FingerprintLogin", $"Fingerprint.AuthenticateAsync result: {FingerprintAuthenticationResultStatus.Failed}");

                    // The alert is awaited, so navigation starts only after the user dismisses it.
                    await _dialogService.DisplayAlertAsync(string.Empty, _authenticationFailedText, CommonResources.AlertButtonOk);
                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true), new NavigationParameters
                    {
                        {"fingerprintLogin","fallback"}
                    });
                    break;
                case FingerprintAuthenticationResultStatus.FallbackRequested:
                    _loggerService.Trace("FingerprintLogin", $"Fingerprint.AuthenticateAsync result: {FingerprintAuthenticationResultStatus.FallbackRequested}");

                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true), new NavigationParameters
                    {
                        {"fingerprintLogin","fallback" }
                    });
                    break;
                case FingerprintAuthenticationResultStatus.NotAvailable:
                    _loggerService.Trace("FingerprintLogin", $"Fingerprint.AuthenticateAsync result: {FingerprintAuthenticationResultStatus.NotAvailable}");

                    await _dialogService.DisplayAlertAsync(string.Empty, _authenticationFailedText, CommonResources.AlertButtonOk);
                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(
                        NavigationBuilder.BuildNavigation("Login", true),
                        new NavigationParameters { { "fingerprintLogin", "fallback" } }
                    );
                    break;
                case FingerprintAuthenticationResultStatus.TooManyAttempts:
                    _loggerService.Trace("FingerprintLogin", $"Fingerprint.AuthenticateAsync result: {FingerprintAuthenticationResultStatus.TooManyAttempts}");
                    await _dialogService.DisplayAlertAsync(string.Empty, "zaradi prekoračitve neuspelih poizkusov moraš izvesti prijavo z uporabniškim imenom in geslom.", CommonResources.AlertButtonOk);
                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(
                        NavigationBuilder.BuildNavigation("Login", true),
                        new NavigationParameters { { "fingerprintLogin", "fallback" } }
                    );
                    break;
                case FingerprintAuthenticationResultStatus.Unknown:
                    _loggerService.Trace("FingerprintLogin", $"Fingerprint.AuthenticateAsync result: {FingerprintAuthenticationResultStatus.Unknown}");
                    await _dialogService.DisplayAlertAsync(string.Empty, _authenticationFailedText, CommonResources.AlertButtonOk);
                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true), new NavigationParameters
                    {
                        {"fingerprintLogin","fallback" }
                    });
                    break;
                case FingerprintAuthenticationResultStatus.UnknownError:
                    _loggerService.Trace("FingerprintLogin", $"Fingerprint.AuthenticateAsync result: {FingerprintAuthenticationResultStatus.UnknownError}");
                    await _dialogService.DisplayAlertAsync(string.Empty, _authenticationFailedText, CommonResources.AlertButtonOk);
                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true), new NavigationParameters
                    {
                        {"fingerprintLogin","fallback" }
                    });
                    break;
            }

            // Reached after whichever case ran. A status not listed in the switch skips navigation
            // and comes here directly, and the logger is flushed in every case.
            ctoken.Cancel();
            _loggerService.Flush();

        }

    }
}
