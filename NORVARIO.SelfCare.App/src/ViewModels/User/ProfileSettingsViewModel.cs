/*
 * Runs the profile settings screen. It shows or hides the contact, SMS-code and biometrics
 * sections, opens the profile, e-mail, address, password and delete pages, and toggles two login
 * protections. The constructor builds the commands and sets contact-section visibility from user
 * permissions. OnAppearing then checks the fingerprint sensor and awaits FetchSmsRequiredStatus,
 * which loads the security settings into _securitySettings and sets the SMS switch, label and
 * visibility. LoginSmsRequiredTappedCommand_Execute later reads that cached object and sends the
 * toggled value to the server, while the fingerprint toggle writes only to local Settings.
 * ShowProgress doubles as a busy flag that blocks repeated SMS taps.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Helpers;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class ProfileSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Filled by FetchSmsRequiredStatus only when the security-settings request succeeds, and
        /// stays null until then; LoginSmsRequiredTappedCommand_Execute reads and updates it.
        /// </summary>
        private SecuritySettingsV2 _securitySettings;

        protected override string PageName { get; set; } = "Nastavitve profila";

        public bool IsEmailItemVisible
        {
            get { return _isEmailItemVisible; }
            set
            {
                SetProperty(ref _isEmailItemVisible, value);
            }
        }

        public bool IsAddressesItemVisible
        {
            get { return _isAddressesItemVisible; }
            set
            {
                SetProperty(ref _isAddressesItemVisible, value);
            }
        }

        /// <summary>
        /// Field initializer, so it runs before the constructor: true only when the stored
        /// FingerprintAssistedLogin setting equals Settings.FingerprintEnabled.
        /// </summary>
        bool _isFingerprintAssistedLogin = Settings.FingerprintAssistedLogin.Equals(Settings.FingerprintEnabled);

        public bool IsContactSectionVisible
        {
            get { return isContactSectionVisible; }
            set { SetProperty(ref isContactSectionVisible, value); }
        }

        public bool IsLoginSmsRequired
        {
            get { return _isLoginSmsRequired; }
            set
            {
                // Settings.SmsRequiredStatus is written only when SetProperty reports a change, so
                // assigning the same value again leaves the stored setting alone; both
                // FetchSmsRequiredStatus and a successful tap go through this setter.
                if (SetProperty(ref _isLoginSmsRequired, value))
                    Settings.SmsRequiredStatus = value;
            }
        }

        /// <summary>
        /// The setter is private: only UpdateAppSectionVisibility assigns it, from the SMS and
        /// biometrics section flags.
        /// </summary>
        public bool IsAppSettingsSectionVisible
        {
            get { return _isAppSettingsSectionVisible; }
            private set
            {
                SetProperty(ref _isAppSettingsSectionVisible, value);
            }
        }

        public bool IsSmsSectionVisible
        {
            get { return _isSmsSectionVisible; }
            set
            {
                SetProperty(ref _isSmsSectionVisible, value);
            }
        }

        public bool IsBiometricsSectionVisible
        {
            get { return _isBiometricsSectionVisible; }
            set
            {
                SetProperty(ref _isBiometricsSectionVisible, value);
            }
        }

        public bool IsFingerprintAssistedLogin
        {
            get { return _isFingerprintAssistedLogin; }
            set { SetProperty(ref _isFingerprintAssistedLogin, value); }
        }

        /// <summary>
        /// Default text shown until FetchSmsRequiredStatus replaces it with a label based on the
        /// loaded settings.
        /// </summary>
        string _smsCodeSettingLabel = "dvofaktorska avtentikacija služi, kot dodatna zaščita tvojega profila.";

        public string SmsCodeSettingLabel
        {
            get { return _smsCodeSettingLabel; }
            set { SetProperty(ref _smsCodeSettingLabel, value); }
        }

        public string BiometricsLabel
        {
            get { return _biometricsLabel; }
            set
            {
                SetProperty(ref _biometricsLabel, value);
            }
        }

        /// <summary>
        /// Set by FetchSmsRequiredStatus; it is false only when the setting is off and neither
        /// incoming SMS nor an e-mail address is available.
        /// </summary>
        public bool IsSmsCodeSwitchEnabled
        {
            get { return isSmsCodeSwitchEnabled; }
            set { SetProperty(ref isSmsCodeSwitchEnabled, value); }
        }

        public DelegateCommand ActionEditProfile { get; }

        public DelegateCommand ChangePasswordCommand { get; }

        public DelegateCommand ActionEditEmail { get; }

        public DelegateCommand ActionEditAddress { get; }

        public DelegateCommand ActionDeleteProfile { get; }

        public DelegateCommand FingerprintAssistedLoginCommand { get; }

        public DelegateCommand LoginSmsRequiredTappedCommand { get; }

        private bool _isEmailItemVisible;
        private bool _isAddressesItemVisible;
        private bool _isLoginSmsRequired;
        private bool isContactSectionVisible;
        private bool _isAppSettingsSectionVisible;
        private bool _isSmsSectionVisible;
        private bool _isBiometricsSectionVisible;
        private string _biometricsLabel;
        private bool isSmsCodeSwitchEnabled;

        public ProfileSettingsViewModel(
            INavigationService navigationService)
            : base(navigationService)
        {
            _loggerService.Trace("PageVisit", "ProfileSettings");

            ActionEditProfile = new DelegateCommand(ActionEditProfile_Execute);
            ChangePasswordCommand = new DelegateCommand(ChangePasswordCommand_Execute);
            ActionEditEmail = new DelegateCommand(ActionEditEmail_Execute);
            ActionEditAddress = new DelegateCommand(ActionEditAddress_Execute);

            // Permission checks decide which contact items appear, and the contact section is
            // shown when at least one is; e.g. e-mail visible and addresses hidden still gives a
            // visible section.
            this.IsEmailItemVisible = Domain.User.AppUserPermissions.IsProfileEmailItemVisible();
            this.IsAddressesItemVisible = Domain.User.AppUserPermissions.IsProfileAdressesItemVisible();

            this.IsContactSectionVisible = this.IsEmailItemVisible || this.IsAddressesItemVisible;

            ActionDeleteProfile = new DelegateCommand(ActionDeleteProfile_Execute);

            FingerprintAssistedLoginCommand = new DelegateCommand(FingerprintAssistedLoginCommand_Execute);
            LoginSmsRequiredTappedCommand = new DelegateCommand(LoginSmsRequiredTappedCommand_Execute);

            // Face ID devices get the Face ID wording and all others the fingerprint wording; this
            // only changes the label, not the availability check the toggle runs.
            var hasFaceId = HelperFunctions.DeviceHasFaceId();
            BiometricsLabel = hasFaceId ? Localization.User.PreferencesResources.BiometricsFaceIdLabel : Localization.User.PreferencesResources.BiometricsFingerprintLabel;
        }
        private async void ActionEditProfile_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:ProfileSettings] ActionEditProfile_Execute");

            // ShowProgress covers only the fetch and is cleared before ProcessResponse, so any
            // dialog or navigation that follows runs without the progress indicator.
            ShowProgress = true;
            await Task.Delay(100);
            Model<GetProfileDataResponse> response = await _selfCareService.GetProfileDataAsync();
            ShowProgress = false;

            // The first lambda reports a null result as no result (true) and a non-null one as
            // false; the second opens EditProfile with the data under the ProfileData key, the
            // name the target page must read.
            await this.ProcessResponse(response,
                testNoResultFunc: async (result) =>
                {
                    if (result != null)
                    {
                        return false;
                    }

                    // EditProfile data was null
                    await Task.Yield();

                    return true;
                },
                handleResultAsync: async (result) =>
                {
                    await Task.Delay(100);

                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("EditProfile"), new NavigationParameters()
                    {
                        { "ProfileData", result },
                    });
                });
        }

        /// <summary>
        /// Nothing is fetched first, so this navigates without parameters and without setting
        /// ShowProgress.
        /// </summary>
        private async void ChangePasswordCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:ProfileSettings] ChangePasswordCommand_Execute");
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("ChangePassword"));
        }

        private async void ActionEditAddress_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:ProfileSettings] ActionEditAddress_Execute");
            ShowProgress = true;
            await Task.Delay(100);
            Model<AddressData> response = await _selfCareService.GetCustomerAddressesAsync();
            ShowProgress = false;

            // Same pattern as ActionEditProfile_Execute: a null AddressData counts as no result,
            // otherwise UserAddresses opens with it under the AddressData key.
            await this.ProcessResponse(response,
                testNoResultFunc: async (result) =>
                {
                    if (result != null)
                    {
                        return false;
                    }

                    await Task.Yield();

                    return true;
                },
                handleResultAsync: async (result) =>
                {
                    await Task.Delay(100);

                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("UserAddresses"), new NavigationParameters()
                    {
                        { "AddressData", result },
                    });
                });
        }

        private async void ActionEditEmail_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:ProfileSettings] ActionEditEmail_Execute");

            ShowProgress = true;
            await Task.Delay(100);
            Model<EmailAddressesData> response = await _selfCareService.GetEmailAddressesAsync();
            ShowProgress = false;

            // Same pattern again: a null EmailAddressesData counts as no result, otherwise
            // UserEmails opens with it under the EmailData key.
            await this.ProcessResponse(response,
                testNoResultFunc: async (result) =>
                {
                    if (result != null)
                    {
                        return false;
                    }

                    await Task.Yield();

                    return true;
                },
                handleResultAsync: async (result) =>
                {
                    await Task.Delay(100);

                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("UserEmails"), new NavigationParameters()
                    {
                        { "EmailData", result },
                    });
                });
        }

        private async void ActionDeleteProfile_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:ProfileSettings] ActionDeleteProfile_Execute");
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("DeleteProfile"));
        }

        private async void LoginSmsRequiredTappedCommand_Execute()
        {
            // A tap that arrives while this method or FetchSmsRequiredStatus still has
            // ShowProgress set is ignored, so two update requests never overlap.
            if (ShowProgress)
                return;

            _loggerService.Trace("PageAction", "[Page:Preferences] LoginSmsRequiredTappedCommand_Execute");

            ShowProgress = true;

            // The request carries the opposite of the current switch state, e.g. a switch that is
            // on (true) sends RequireSmsPassword = false; the cached _securitySettings takes that
            // value before the call, whatever its outcome.
            _securitySettings.RequireSmsPassword = !IsLoginSmsRequired;
            var result = await _selfCareService.UpdateSecuritySettingsAsync(new UpdateSecuritySettingsV2Request
            {
                RequireSmsPassword = _securitySettings.RequireSmsPassword
            });

            ShowProgress = false;

            // On error the switch keeps its old value, so IsLoginSmsRequired and
            // Settings.SmsRequiredStatus stay unchanged; the error code only picks which alert
            // text is shown.
            if (result.HasError)
            {
                // The error code is compared case-insensitively, so any casing of
                // InternetConnectionUnavailable selects the connection alert.
                if ("InternetConnectionUnavailable".Equals(result.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, "mobilni podatki so onemogočeni. povežite se z omrežjem Wi-Fi ali omogoči mobilne podatke in poskusi znova.", "OK");
                }
                else
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, "prišlo je do nepričakovane napake. prosimo, poskusi kasneje.", "OK");
                }
            }
            else
            {
                // Switch only on success
                IsLoginSmsRequired = !IsLoginSmsRequired;
            }
        }

        /// <summary>
        /// Loads the security settings and, when incoming SMS is not enabled for the profile, also
        /// the customer profile to find the billing e-mail; together they decide the SMS section's
        /// visibility, label and switch state.
        /// </summary>
        private async Task FetchSmsRequiredStatus()
        {
            ShowProgress = true;
            var response = await _selfCareService.GetSecuritySettingsAsync();
            var email = string.Empty;

            // The e-mail is needed only when SMS codes cannot be delivered, so users with incoming
            // SMS skip the profile request and email stays empty.
            if (!XApp.UserProfile.IsIncomingSmsEnabled)
            {
                var profileResult = await _selfCareService.GetCustomerProfileAsync();

                if (!profileResult.HasError && profileResult.Result != null)
                    email = profileResult.Result.BillingInformation.Email;
                else
                {
                    // A failed profile request ends the method early: an alert is shown, the SMS
                    // section is hidden and _securitySettings is left unchanged, even if the
                    // security-settings request succeeded.
                    ShowProgress = false;
                    if ("InternetConnectionUnavailable".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                    {
                        await _dialogService.DisplayAlertAsync(string.Empty, "mobilni podatki so onemogočeni. poveži se z omrežjem Wi-Fi ali omogoči mobilne podatke in poskusi znova.", "OK");
                    }
                    else
                    {
                        await _dialogService.DisplayAlertAsync(string.Empty, "prišlo je do nepričakovane napake. prosimo, poskusi kasneje.", "OK");
                    }
                    IsSmsSectionVisible = false;
                    UpdateAppSectionVisibility();
                    return;
                }
            }

            ShowProgress = false;
            if (!response.HasError && response.Result != null)
            {
                _securitySettings = response.Result;

                // Label choice: incoming SMS enabled gives the SMS text with
                // LoginSubscriberService; otherwise an empty email gives the text asking for an
                // e-mail address, and a found email gives the e-mail text with that address.
                string labelText = XApp.UserProfile.IsIncomingSmsEnabled ? $"vklopi dvofaktorsko avtentikacijo z SMS geslom. ekratno geslo boš prejel na telefonsko št. {XApp.UserProfile.LoginSubscriberService}." :
                    string.IsNullOrEmpty(email) ? "za vklop dvofaktorske avtentikacije moraš najprej nastaviti veljaven e-poštni naslov." : $"vklopi dvofaktorsko avtentikacijo z geslom po e-pošti. enkratno geslo boš prejel na e-poštni naslov {email}";

                IsLoginSmsRequired = _securitySettings.RequireSmsPassword;
                // When the setting is already on, the fixed on-state text replaces labelText, so
                // the phone number or e-mail appears only while it is off.
                SmsCodeSettingLabel = IsLoginSmsRequired ? "varnostna koda služi kot dodatna zaščita tvojega bob profila. izklop varnostne kode velja zgolj za mobilno aplikacijo moj bob." : labelText;

                // The switch is disabled only when it is off and neither channel exists, so a user
                // who already has it on can still turn it off; e.g. no incoming SMS, no e-mail and
                // RequireSmsPassword false gives a disabled switch.
                if (!IsLoginSmsRequired && !XApp.UserProfile.IsIncomingSmsEnabled && string.IsNullOrEmpty(email))
                {
                    IsSmsCodeSwitchEnabled = false;
                }
                else
                {
                    IsSmsCodeSwitchEnabled = true;
                }

                // UpdateAppSectionVisibility runs after every change to IsSmsSectionVisible so the
                // parent section follows it.
                IsSmsSectionVisible = true;
                UpdateAppSectionVisibility();
            }
            else
            {
                if ("InternetConnectionUnavailable".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, "mobilni podatki so onemogočeni. poveži se z omrežjem Wi-Fi ali omogoči mobilne podatke in poskusi znova.", "OK");
                }
                else
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, "prišlo je do nepričakovane napake. prosimo, poskusi kasneje.", "OK");
                }

                IsSmsSectionVisible = false;
                UpdateAppSectionVisibility();
            }
        }

        /// <summary>
        /// Only an Available sensor toggles the setting; every other result, including any value
        /// not listed in the switch, falls through to the reset at the end.
        /// </summary>
        private async void FingerprintAssistedLoginCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Preferences] FingerprintAssistedLoginToggledCommand_Execute");

            //---Check if device has biometrics---
            var fingerprintSensorAvailability = await CrossFingerprint.Current.GetAvailabilityAsync(true);

            switch (fingerprintSensorAvailability)
            {
                //---Device has biometrics---
                case FingerprintAvailability.Available:
                    {
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.Available}");
                        _loggerService.Flush();

                        // A toggle in either direction also stores AutoLogin as false.
                        IsFingerprintAssistedLogin = !IsFingerprintAssistedLogin;
                        Settings.FingerprintAssistedLogin = IsFingerprintAssistedLogin ? Settings.FingerprintEnabled : Settings.FingerprintDisabled;
                        Settings.AutoLogin = false;
                    }
                    // Returning here skips the reset that follows the switch.
                    return;
                //---Device doesn't have biometrics---
                case FingerprintAvailability.NoApi:
                    {
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoApi}");
                        _loggerService.Flush();
                    }
                    break;
                case FingerprintAvailability.NoFingerprint:
                    {
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoFingerprint}");
                        _loggerService.Flush();
                    }
                    break;
                case FingerprintAvailability.NoImplementation:
                    {
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoImplementation}");
                        _loggerService.Flush();
                    }
                    break;
                case FingerprintAvailability.NoPermission:
                    {
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoPermission}");
                        _loggerService.Flush();
                    }
                    break;
                case FingerprintAvailability.NoSensor:
                    {
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.NoSensor}");
                        _loggerService.Flush();
                    }
                    break;
                case FingerprintAvailability.Denied:
                    {
                        _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {FingerprintAvailability.Denied}");
                        _loggerService.Flush();
                    }
                    break;
            }

            //---Otherwise switch back off, and do nothing---
            Helpers.Settings.FingerprintAssistedLogin = Settings.FingerprintDisabled;
            // Reset for every result other than Available: both the stored setting and the bound
            // property become disabled, so the switch snaps back off.
            IsFingerprintAssistedLogin = false;
        }

        /// <summary>
        /// Needs a call after each change of IsSmsSectionVisible or IsBiometricsSectionVisible; the
        /// app settings section is hidden only when both are false.
        /// </summary>
        private void UpdateAppSectionVisibility()
        {
            IsAppSettingsSectionVisible = IsSmsSectionVisible || IsBiometricsSectionVisible;
        }

        /// <summary>
        /// Declared async void, so the fingerprint check and the SMS fetch finish after
        /// base.OnAppearing has returned and the page is already showing.
        /// </summary>
        public async override void OnAppearing()
        {
            base.OnAppearing();

            var availability = await XApp.GetFingerprintAvailabilitySafe();

            IsBiometricsSectionVisible = availability == FingerprintAvailability.Available;

            // A stored enabled setting is switched to disabled when the sensor is not available,
            // so it does not stay on for a device that cannot use it.
            if (!IsBiometricsSectionVisible && Settings.FingerprintAssistedLogin == Settings.FingerprintEnabled)
            {
                Settings.FingerprintAssistedLogin = Settings.FingerprintDisabled;
            }

            // Called before the SMS fetch so the app section reflects biometrics at once;
            // FetchSmsRequiredStatus calls it again once the SMS section is known.
            UpdateAppSectionVisibility();

            await FetchSmsRequiredStatus();
        }
    }
}
