/*
 * Offers to turn on biometric login. The constructor picks Face ID or fingerprint texts and icon.
 * Enable checks device availability and stores the setting, while Cancel stores it as disabled.
 * Every path ends with absolute navigation to HomeMasterDetail, and only an Available result skips
 * the error alert first. The choice is kept in Settings.FingerprintAssistedLogin, and enabling
 * also switches Settings.AutoLogin off.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using Bravinor.A1.SelfCare.Model.Auth;
using Plugin.Fingerprint.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class FingerprintSetupViewModel : ViewModelBase
    {
        private DelegateCommand _enableCommand;
        private DelegateCommand _cancelCommand;
        private string _btnAuthText = "Authenticate";
        /// <summary>
        /// Computed once, when the view model is created, from the current user type and the stored
        /// setting. Later changes to either are not picked up.
        /// </summary>
        private bool _hasSmsEnabled = (XApp.UserProfile.User == UserType.Registered) && Settings.SmsRequiredStatus;

        private string _biometricsLabel1;
        private string _biometricsLabel3;

        /// <summary>
        /// Overwritten by each availability check; Denied is only the starting value.
        /// </summary>
        private FingerprintAvailability _fingerprintAvailable = FingerprintAvailability.Denied;

        protected override string PageName { get; set; } = "prstni odtis - aktivacija";

        public string BtnAuthText
        {
            get { return _btnAuthText; }
            set { SetProperty(ref _btnAuthText, value); }
        }

        public bool HasSmsEnabled
        {
            get { return _hasSmsEnabled; }
            set { SetProperty(ref _hasSmsEnabled, value); }
        }

        private Style biometricIcon;
        public Style BiometricIcon
        {
            get
            {
                return biometricIcon;
            }
            set
            {
                SetProperty(ref biometricIcon, value);
            }
        }

        public DelegateCommand EnableCommand => _enableCommand ?? (_enableCommand = new DelegateCommand(EnableCommand_Execute));

        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelCommand_Execute));

        public string BiometricsLabel1
        {
            get { return _biometricsLabel1; }
            set { SetProperty(ref _biometricsLabel1, value); }
        }

        public string BiometricsLabel3
        {
            get { return _biometricsLabel3; }
            set { SetProperty(ref _biometricsLabel3, value); }
        }

        public FingerprintSetupViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService
        ) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            bool hasFaceId = HelperFunctions.DeviceHasFaceId();
            BiometricsLabel1 = hasFaceId ? CommonResources.BiometricsFaceIdLabel1 : CommonResources.BiometricsFingerprintLabel1;
            BiometricsLabel3 = hasFaceId ? CommonResources.BiometricsFaceIdLabel3 : CommonResources.BiometricsFingerprintLabel3;
            // The icon styles are looked up by key in the application resources and cast to Style.
            BiometricIcon = hasFaceId ? (Style)Application.Current.Resources["Icon_Face"] : (Style)Application.Current.Resources["Icon_Fingerprint"];

            _loggerService.Trace("PageVisit", "FingerprintSetup");
        }

        private async void CancelCommand_Execute()
        {
            // Stores the disabled value explicitly instead of leaving the setting untouched.
            Settings.FingerprintAssistedLogin = Settings.FingerprintDisabled;
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(Enums.ViewName.HomeMasterDetail, isAbsolute: true));
        }

        private async void EnableCommand_Execute()
        {
            // ShowProgress doubles as a re-entry guard, so a second tap during the availability
            // check does nothing.
            if (ShowProgress)
                return;

            try
            {
                ShowProgress = true;
                _fingerprintAvailable = await XApp.GetFingerprintAvailabilitySafe();
                ShowProgress = false;

                switch (_fingerprintAvailable)
                {
                    // The only success path. It logs the result, enables biometric login, turns
                    // auto login off and leaves without reaching the alert below.
                    case FingerprintAvailability.Available:
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.Available}");
                        // Each logged result is flushed right away, before any navigation or alert
                        // follows.
                        _loggerService.Flush();
                        Settings.FingerprintAssistedLogin = Settings.FingerprintEnabled;
                        Settings.AutoLogin = false;
                        await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(Enums.ViewName.HomeMasterDetail, isAbsolute: true));
                        return;

                    // Every result other than Available only logs and breaks out to the shared
                    // alert after the switch.
                    case FingerprintAvailability.Denied:
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.Denied}");
                        _loggerService.Flush();
                        break;

                    case FingerprintAvailability.NoApi:
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoApi}");
                        _loggerService.Flush();
                        break;

                    case FingerprintAvailability.NoFingerprint:
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoFingerprint}");
                        _loggerService.Flush();
                        break;

                    case FingerprintAvailability.NoImplementation:
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoImplementation}");
                        _loggerService.Flush();
                        break;

                    case FingerprintAvailability.NoPermission:
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoPermission}");
                        _loggerService.Flush();
                        break;

                    case FingerprintAvailability.NoSensor:
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoSensor}");
                        _loggerService.Flush();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception from the availability check is logged and then ends in the same
                // alert and navigation as an unavailable result.
                _loggerService.Error(ex, "Fingerprint.GetAvailability");
            }

            // Reached for every outcome except Available. FingerprintAssistedLogin is left as it
            // was, and the user is still sent to HomeMasterDetail.
            await _dialogService.DisplayAlertAsync(string.Empty, "napaka pri vklopu prijave s prstnim odtisom. prosim, preveri nastavitve za prstni odtis na vaši napravi in opcijo vklopi v nastavitvah.", CommonResources.AlertButtonOk);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(Enums.ViewName.HomeMasterDetail, isAbsolute: true));
        }
    }
}
