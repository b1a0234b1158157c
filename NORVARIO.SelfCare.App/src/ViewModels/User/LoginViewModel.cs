/*
 * Runs the login screen. It takes a username and password that are typed in, passed as navigation
 * parameters, restored from saved settings or released after a fingerprint check, and signs in
 * through the self-care service. It then branches to a forced password change, an SMS code step,
 * or loading the user's subscriptions before moving on to the home or fingerprint setup page. The
 * static Settings and XApp objects hold shared state that the flow reads and rewrites at each
 * step. Several commands return early while ShowProgress is set, so a second tap during a request
 * does nothing. OnNavigatedTo runs each time the page is shown and either starts login at once or
 * falls back to the saved-session check.
 */
namespace NORVARIO.SelfCare.App.ViewModels.User
{
    using Bravinor.A1.SelfCare.Model;
    using Bravinor.A1.SelfCare.Model.Auth;
    using Bravinor.A1.SelfCare.Model.Subscriptions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Prism.Commands;
    using Prism.Navigation;
    using Prism.Services;
    using NORVARIO.SelfCare.App.Domain;
    using NORVARIO.SelfCare.App.Services;
    using NORVARIO.SelfCare.App.Enums;
    using NORVARIO.SelfCare.App.Helpers;
    using NORVARIO.SelfCare.App.Localization;
    using NORVARIO.SelfCare.App.Localization.User;
    using Plugin.Fingerprint;
    using Plugin.Fingerprint.Abstractions;
    using Microsoft.AppCenter.Analytics;

    /// <summary>
    /// View model bound to the login page; Prism calls its INavigationAware methods when the page
    /// is navigated to and from.
    /// </summary>
    public class LoginViewModel : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Resolved through the Xamarin DependencyService in the constructor rather than injected;
        /// holds key/value entries that are written per user and for the widget.
        /// </summary>
        private readonly ISharedStorageService _sharedStorage;
        /// <summary>
        /// Started after an SMS code has been sent, so that an incoming message can fill in the
        /// code.
        /// </summary>
        private readonly IShortMessageServiceListener _shortMessageServiceListener;

        /// <summary>
        /// Position in the hidden six-tap environment switch sequence; any wrong tap puts it back
        /// to 0.
        /// </summary>
        private int _step = 0;
        /// <summary>
        /// Starts from the saved AutoLogin setting, so the checkbox shows the user's last choice.
        /// </summary>
        private bool _rememberLogin = Settings.AutoLogin;
        /// <summary>
        /// Id returned when an SMS code is sent; while it is null, SmsConfirmCommand cannot
        /// execute.
        /// </summary>
        private long? _smsVerificationId;
        /// <summary>
        /// Most places that set IsAutologinLabel also set this block flag to its negation, so the
        /// two act as a pair.
        /// </summary>
        private bool _isAutologinBlock;
        private bool _isAutologinLabel;
        private string _username;
        private string _password;
        private string _smsCode;
        /// <summary>
        /// Chosen from application resources by the selected server type: PROD, TEST and PREPROD
        /// each have their own colour, and any other value gets the simulator colour; the same
        /// chain is rerun after the environment is switched.
        /// </summary>
        private Color _logoHeaderIconColor = (XApp.SelectedServerType.Equals("PROD"))
                ? (Color)Application.Current.Resources["DefaultIconColor"]
                : (XApp.SelectedServerType.Equals("TEST"))
                ? (Color)Application.Current.Resources["TestIconColor"]
                : (XApp.SelectedServerType.Equals("PREPROD"))
                ? (Color)Application.Current.Resources["PreprodIconColor"]
                : (Color)Application.Current.Resources["SimulatorIconColor"];
        private bool _isSmsVerificationRequested;
        private bool _isFingerprintFallback;
        private bool showOtpDialog;

        public bool RememberLogin
        {
            get => _rememberLogin;
            set => SetProperty(ref _rememberLogin, value);
        }

        public bool IsAutologinBlock
        {
            get => _isAutologinBlock;
            set => SetProperty(ref _isAutologinBlock, value);
        }

        public bool IsAutologinLabel
        {
            get => _isAutologinLabel;
            set => SetProperty(ref _isAutologinLabel, value);
        }

        public string Username
        {
            get => _username;
            set
            {
                // CanExecute is raised only when the value really changes, which lets the login
                // button enable once both fields are filled.
                if (SetProperty(ref _username, value))
                {
                    LoginCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (SetProperty(ref _password, value))
                {
                    LoginCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string SmsCode
        {
            get => _smsCode;
            set
            {
                // Unlike Username and Password, this raises CanExecuteChanged on every set,
                // including when the code arrives from the SMS listener.
                SetProperty(ref _smsCode, value);
                SmsConfirmCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsSmsVerificationRequested
        {
            get => _isSmsVerificationRequested;
            set => SetProperty(ref _isSmsVerificationRequested, value);
        }

        public bool IsFingerprintFallback
        {
            get => _isFingerprintFallback;
            set => SetProperty(ref _isFingerprintFallback, value);
        }

        public bool ShowOtpDialog
        {
            get { return showOtpDialog; }
            set { SetProperty(ref showOtpDialog, value); }
        }

        public Color LogoHeaderIconColor
        {
            get => _logoHeaderIconColor;
            set => SetProperty(ref _logoHeaderIconColor, value);
        }

        public DelegateCommand LoginCommand { get; }
        public DelegateCommand RegistrationCommand { get; }
        public DelegateCommand ResetPasswordCommand { get; }
        public DelegateCommand SmsConfirmCommand { get; }
        public DelegateCommand SmsCancelCommand { get; }
        public DelegateCommand RequestNewSmsCommand { get; }
        public DelegateCommand<string> ToggleActiveServerCommand { get; }
        public DelegateCommand OpenOtpDialogCommand { get; }
        public DelegateCommand CloseOtpDialogCommand { get; }
        protected override string PageName { get; set; } = "prijava";

        /// <summary>
        /// Sets up the commands and services, and subscribes to the SmsReceived message so that a
        /// code caught from an incoming SMS is written to SmsCode, which re-evaluates
        /// SmsConfirmCommand.
        /// </summary>
        public LoginViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            LoginCommand = new DelegateCommand(LoginCommand_Execute, LoginCommand_CanExecute);
            RegistrationCommand = new DelegateCommand(RegistrationCommand_Execute);
            ResetPasswordCommand = new DelegateCommand(ResetPasswordCommand_Execute);
            SmsConfirmCommand = new DelegateCommand(SmsConfirmCommand_Execute, SmsConfirmCommand_CanExecute);
            SmsCancelCommand = new DelegateCommand(SmsCancelCommand_Execute);
            RequestNewSmsCommand = new DelegateCommand(RequestNewSmsCommand_Execute);
            ToggleActiveServerCommand = new DelegateCommand<string>(ToggleActiveServerCommand_Execute, ToggleActiveServerCommand_CanExecute);
            OpenOtpDialogCommand = new DelegateCommand(OpenOtpDialogCommand_Execute);
            CloseOtpDialogCommand = new DelegateCommand(CloseOtpDialogCommand_Execute);

            this._sharedStorage = DependencyService.Get<ISharedStorageService>();
            this._shortMessageServiceListener = DependencyService.Get<IShortMessageServiceListener>();

            _loggerService.Trace("PageVisit", "Login");

            HelperFunctions.Subscribe<string>(this, SmsData.SmsReceived, smsCode =>
            {
                this.SmsCode = smsCode;
            });
        }

        /// <summary>
        /// Maps four server error codes to local messages, with the wrong-credentials and
        /// invalid-model codes sharing one text; every other code is passed to the base
        /// translation.
        /// </summary>
        protected override string TranslateErrorCode(string errorCode)
        {
            switch (errorCode)
            {
                case "WrongUsernamePassword":
                case "ModelStateNotValid":
                    return "vpisano uporabniško ime ali telefonska številka in geslo se ne ujemata!";
                case "UserNotAuthorizedForThisApplication":
                    return "nimaš pravic za prijavo v izbrano aplikacijo!";
                case "WrongSmsVerificationCode":
                    return "sms koda ni pravilna!";
                case "SmsCodeExpired":
                    return "sms koda je potekla!";
            }

            return base.TranslateErrorCode(errorCode);
        }

        private void OpenOtpDialogCommand_Execute()
        {
            ShowOtpDialog = true;
        }

        private void CloseOtpDialogCommand_Execute()
        {
            ShowOtpDialog = false;
        }

        /// <summary>
        /// Only reads the config flag, so whether the header taps count depends on the current
        /// ApplicationConfig.
        /// </summary>
        private bool ToggleActiveServerCommand_CanExecute(string trigger)
        {
            return XApp.ApplicationConfig.EnvironmentSwitchEnabled;
        }

        /// <summary>
        /// Walks through the tap sequence CENTER, LEFT, CENTER, RIGHT, LEFT, RIGHT. A tap that does
        /// not match the expected trigger resets to step 0 and is not counted as a new first tap,
        /// so CENTER tapped at step 1 still has to be tapped again to start over.
        /// </summary>
        private void ToggleActiveServerCommand_Execute(string trigger)
        {
            if (ShowProgress)
            {
                return;
            }

            switch (_step)
            {
                case 0:
                    if (trigger.Equals("CENTER"))
                    {
                        _step = _step + 1;
                    }
                    else
                        _step = 0;
                    break;
                case 1:
                    if (trigger.Equals("LEFT"))
                    {
                        _step = _step + 1;
                    }
                    else
                        _step = 0;
                    break;
                case 2:
                    if (trigger.Equals("CENTER"))
                    {
                        _step = _step + 1;
                    }
                    else
                        _step = 0;
                    break;
                case 3:
                    if (trigger.Equals("RIGHT"))
                    {
                        _step = _step + 1;
                    }
                    else
                        _step = 0;
                    break;
                case 4:
                    if (trigger.Equals("LEFT"))
                    {
                        _step = _step + 1;
                    }
                    else
                        _step = 0;
                    break;
                case 5:
                    if (trigger.Equals("RIGHT"))
                    {
                        // Cycles PROD to PREPROD to TEST to SIM and back to PROD, so TEST becomes
                        // SIM; any unrecognised value also goes to PROD.
                        XApp.SelectedServerType = XApp.SelectedServerType.Equals("PROD") ? "PREPROD" : XApp.SelectedServerType.Equals("PREPROD") ? "TEST" : XApp.SelectedServerType.Equals("TEST") ? "SIM" : "PROD";

                        _selfCareService.ToggleServerType();
                        // GetConfig is async void and is not awaited, so the new environment's
                        // config replaces the current one only after the colour and setting below
                        // have already been updated.
                        GetConfig();

                        LogoHeaderIconColor = (XApp.SelectedServerType.Equals("PROD"))
                        ? (Color)Application.Current.Resources["DefaultIconColor"]
                        : (XApp.SelectedServerType.Equals("TEST"))
                        ? (Color)Application.Current.Resources["TestIconColor"]
                        : (XApp.SelectedServerType.Equals("PREPROD"))
                        ? (Color)Application.Current.Resources["PreprodIconColor"]
                        : (Color)Application.Current.Resources["SimulatorIconColor"];

                        // Persists the choice so the selected environment is kept the next time
                        // Settings is read.
                        Settings.SelectedEnvironment = XApp.SelectedServerType;
                    }

                    // Reached for both a correct and a wrong final tap, so each full attempt
                    // starts from the beginning.
                    _step = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fire-and-forget fetch that replaces XApp.ApplicationConfig only when the call has no
        /// error and returns a non-null result; otherwise the current config stays in place.
        /// </summary>
        private async void GetConfig()
        {
            var result = await _selfCareService.GetAppConfigurationAsync();

            if (!result.HasError)
            {
                if (result.Result != null)
                {
                    XApp.ApplicationConfig = result.Result;
                }
            }
        }

        private bool SmsConfirmCommand_CanExecute()
        {
            // Requires a typed or received code, an id from a sent SMS, and no request in flight.
            return !String.IsNullOrWhiteSpace(SmsCode) && _smsVerificationId.HasValue && !ShowProgress;
        }

        private async void RequestNewSmsCommand_Execute()
        {
            if (ShowProgress)
            {
                return;
            }
            _loggerService.Trace("PageAction", "[Page:Login] RequestNewSmsCommand_Execute");

            // Sends a fresh code through the same path as the first request, which also replaces
            // the stored verification id.
            await RequiresSmsVerification();
        }

        private async void SmsCancelCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Login] SmsCancelCommand_Execute");

            var stopVerification = await ShowDialogAsync(String.Empty, "ali si prepričan, da želiš prekiniti prijavo?", CommonResources.AlertButtonNo, CommonResources.AlertButtonYes);

            // The dialog result is negated, so a true answer switches the SMS step off and a false
            // one keeps it open.
            IsSmsVerificationRequested = !stopVerification; // inverse result
        }

        private async void SmsConfirmCommand_Execute()
        {
            if (ShowProgress)
            {
                return;
            }
            _loggerService.Trace("PageAction", "[Page:Login] SmsConfirmCommand_Execute");

            // Guards against confirming before any code request has returned an id, for example
            // after a failed send.
            if (!_smsVerificationId.HasValue)
            {
                await ShowDialogAsync(String.Empty, "napaka pri sms verifikaciji. prosimo ponovi prijavo.", CommonResources.AlertButtonOk);

                return;
            }

            ShowProgress = true;

            var result = await _selfCareService.LoginUserWithSmsAsync(SmsCode, _smsVerificationId.Value);

            ShowProgress = false;

            // ProcessResponse is given the success handler, which logs and then runs the
            // post-login redirect.
            await this.ProcessResponse(result, handleResultAsync: async (response) =>
            {
                _loggerService.Trace("PageAction", "[Page:Login] SmsVerificationPassed");

                await LoginRedirect();
            }, showPersistentIssue: true);
        }

        private async void RegistrationCommand_Execute()
        {
            if (ShowProgress)
            {
                return;
            }
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("RegistrationAuthenticate", true));
        }

        private async void ResetPasswordCommand_Execute()
        {
            if (!ShowProgress)
            {
                _loggerService.Trace("PageAction", "[Page:Login] ResetPassword");
            }
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("LostPasswordStepOne", false));
        }

        /// <summary>
        /// Starts login by itself only when AutoLogin is on and both the saved username and
        /// password are non-blank; in every other case it just shows the manual login block.
        /// </summary>
        private async Task CheckSavedSession()
        {
            await Task.Yield(); // fix for Login page animation stutter

            if (Settings.AutoLogin)
            {
                _loggerService.Trace("PageAction", "[Page:Login] AutoLogin");

                if (!string.IsNullOrWhiteSpace(Settings.Username) && !string.IsNullOrWhiteSpace(Settings.Password))
                {
                    // Setting these through the properties also raises CanExecuteChanged on
                    // LoginCommand.
                    Username = Settings.Username;
                    Password = Settings.Password;

                    // The chained assignment sets both RememberLogin and the autologin label to
                    // true.
                    IsAutologinLabel = RememberLogin = true;
                    IsAutologinBlock = !IsAutologinLabel;

                    LoginCommand_Execute();
                }
                else
                {
                    IsAutologinLabel = false;
                    IsAutologinBlock = !IsAutologinLabel;
                }
            }
            else
            {
                IsAutologinLabel = false;
                IsAutologinBlock = !IsAutologinLabel;
            }
        }

        private bool LoginCommand_CanExecute()
        {
            return !string.IsNullOrWhiteSpace(_username) && !string.IsNullOrWhiteSpace(_password) && !ShowProgress;
        }

        /// <summary>
        /// Saves the remember choice and credentials, calls the login service, and on success picks
        /// the next step from the response: a password change, the SMS code step, or the redirect.
        /// </summary>
        private async void LoginCommand_Execute()
        {
            if (ShowProgress)
            {
                return;
            }
            _loggerService.Trace("PageAction", "[Page:Login] LoginCommand_Execute");

            ShowProgress = true;

            // Written before the request, so the choice is kept even if the app leaves during the
            // call; a failure below resets it.
            Settings.AutoLogin = RememberLogin;

            // When a different user logs in (compared ignoring case, so USER1 matches user1), the
            // four per-user service entries stored under the previous username are blanked.
            if (!Username.Equals(Settings.Username, StringComparison.OrdinalIgnoreCase))
            {
                _sharedStorage.SaveToSharedStorage("keyService-" + Settings.Username, string.Empty);
                _sharedStorage.SaveToSharedStorage("keyServiceBen-" + Settings.Username, string.Empty);
                _sharedStorage.SaveToSharedStorage("keyServiceBan-" + Settings.Username, string.Empty);
                _sharedStorage.SaveToSharedStorage("keyServiceType-" + Settings.Username, string.Empty);
            }

            // LoginUserAsyncV3 is given no username or password here, and the typed values are
            // written to Settings just before it.
            Settings.Username = Username;
            Settings.Password = Password;

            var response = await _selfCareService.LoginUserAsyncV3(tokenExpiredMode: false);

            ShowProgress = false;

            // A failed login switches autologin off and shows the manual block, so the next visit
            // does not retry the same credentials.
            if (response.HasError)
            {
                IsAutologinLabel = Settings.AutoLogin = RememberLogin = false;
                IsAutologinBlock = !IsAutologinLabel;
            }

            await this.ProcessResponse(response, handleResultAsync: async (response) =>
            {
                _loggerService.Trace("PageAction", "[Page:Login] LogginPassed");

                // The prize contest dialog is shown only when the config enables the consent
                // feature and the server says the user is eligible.
                XApp.ShowAppPrizeContestDialog = XApp.ApplicationConfig.FirstTimeAppUserConsentEnabled
                    && response.AppPrizeContestIsUserEligible;

                // Replaces the typed username with the one the server returns.
                Settings.Username = response.Username;

                if (Settings.FirstLogin)
                {
                    Settings.FirstLogin = false;
                }

                // A weak password and any other required change are told apart only by the reason
                // string, and each gets its own disclaimer and navigation parameter.
                if (response.PasswordChangeRequired && response.PasswordChangeReason == "WeakPassword")
                {
                    await RequiresPasswordChange(LoginResources.WeakPasswordChangeRequiredDisclaimer, nameof(IParametersExtension.RequiredWeakPasswordChange));
                }
                else if (response.PasswordChangeRequired)
                {
                    await RequiresPasswordChange(LoginResources.PasswordChangeRequiredDisclaimer, nameof(IParametersExtension.RequiredPasswordChange));
                }
                else
                {
                    // One assignment both shows the SMS step and gives the value stored in
                    // Settings.
                    var requiresSmsCheck = IsSmsVerificationRequested = response.RequiresSmsPassword;
                    Settings.SmsRequiredStatus = requiresSmsCheck;
                    if (requiresSmsCheck)
                    {
                        await RequiresSmsVerification();
                    }
                    else if (IsActive)
                    {
                        await LoginRedirect();
                    }
                }
            }, showPersistentIssue: true);
        }

        /// <summary>
        /// Loads subscriptions first; only when they are usable does it save the credentials for
        /// the widget, choose between fingerprint setup and home, log the login event and update
        /// push mapping. Progress is cleared at the end on either path.
        /// </summary>
        private async Task LoginRedirect()
        {
            ShowProgress = true;

            _loggerService.Flush();

            var resultSubscriptionLoad = await LoadConfigurations();

            // load user profiles only if successfully loaded saved BANs
            if (resultSubscriptionLoad)
            {
                var resultFingerprint = await CrossFingerprint.Current.GetAvailabilityAsync(false);
                _loggerService.Trace("FingerprintCheck", $"Fingerprint.GetAvailability result: {resultFingerprint}");
                _loggerService.Flush();
                // The username comes from Settings, which by now holds the value returned by the
                // server, while the password is the one typed or restored on this page.
                _sharedStorage.SaveToSharedStorage("keyUsername", Settings.Username);
                _sharedStorage.SaveToSharedStorage("keyPassword", Password);
                DependencyService.Get<INotifyWidget>().NotifyWidgetToUpdate();

                // Fingerprint setup is offered only when the user has not yet made a choice and
                // the device reports the sensor as available; otherwise the user goes straight to
                // home.
                if (Settings.FingerprintAssistedLogin.Equals(Settings.FingerprintUndefined) && resultFingerprint == FingerprintAvailability.Available)
                {
                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("FingerprintSetup", true));
                }
                else
                {
                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("HomeMasterDetail", true));
                }

                _selfCareAnalytics.LogEvent("login", "sign_up_method", "password");

                await UpdatePushNotificationMapping();
            }

            ShowProgress = false;
        }

        /// <summary>
        /// Asks for the notification permission, then sends the device's push token with whether notifications are
        /// off, when the token is known and an update is due; records when it was sent.
        /// </summary>
        private async Task UpdatePushNotificationMapping()
        {
            IFirebaseDataService firebaseDataService = DependencyService.Get<IFirebaseDataService>();
            await firebaseDataService.CheckNotificationPermissions();
            Settings.PushNotificationsEnabled = await firebaseDataService.AreNotificationsEnabled();

            string firebaseToken = await firebaseDataService.GetFirebaseInstanceIdAsync();
            // Skips the call when there is no token or the last successful send is more recent
            // than the resend interval; with an interval of 7 days and a send 3 days ago, nothing
            // is sent.
            if (string.IsNullOrWhiteSpace(firebaseToken)
                || Settings.LastFirebaseTokenUpdate.AddDays(Constants.PushNotificationFirebaseKeyResendAfterDays) > DateTime.Now)
            {
                return;
            }

            // The second argument is the negated enabled flag, so it is true when notifications
            // are turned off.
            Model<string> response = await _selfCareService.SetPushNotificationMappingAsync(firebaseToken, !Settings.PushNotificationsEnabled);
            if (!response.HasError)
            {
                // The timestamp moves only on success, so a failed send is tried again on the next
                // login.
                Settings.LastFirebaseTokenUpdate = DateTime.Now;
            }
        }

        /// <summary>
        /// Returns true and stores the subscriptions only when the call succeeds and the hierarchy
        /// is complete. A failed call shows a connection or general error and switches autologin
        /// off, and an incomplete hierarchy is reported and sends the user back to login.
        /// </summary>
        private async Task<bool> LoadConfigurations()
        {
            var subscriptions = await _selfCareService.GetSubscriptionsAsync();

            if (subscriptions.HasError)
            {
                if ("InternetConnectionUnavailable".Equals(subscriptions.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await _dialogService.DisplayAlertAsync(String.Empty, CommonResources.NoInternetError, CommonResources.AlertButtonOk);
                }
                else
                {
                    await _dialogService.DisplayAlertAsync(String.Empty, "prišlo je do nepričakovane napake. prosimo, poskusi kasneje.", CommonResources.AlertButtonOk);
                }

                IsAutologinLabel = Settings.AutoLogin = RememberLogin = false;
                IsAutologinBlock = !IsAutologinLabel;

                return false;
            }

            Dictionary<string, string> properties = new Dictionary<string, string>();

            // Only the first problem found is recorded: no result at all, then any subscription
            // without Bens, then any Ben without Subscribers.
            if (subscriptions.Result == null)
            {
                properties.Add("SubscriptionEmpty", Settings.Username);
            }
            else if (subscriptions.Result.Any(o => o.Bens == null))
            {
                properties.Add("SubscriptionBensEmpty", Settings.Username);
            }
            else if (subscriptions.Result.Any(o => o.Bens.Any(u => u.Subscribers == null)))
            {
                properties.Add("SubscriptionSubscribersEmpty", Settings.Username);
            }

            if (properties.Any())
            {
                Analytics.TrackEvent("ERROR", properties);

                await Task.Delay(10); // short delay required so loader can be removed

                await _dialogService.DisplayAlertAsync("napaka", "ni mogoče pridobiti veljavne hierarhije za ta račun!", CommonResources.AlertButtonOk);

                await Task.Delay(100);
                // Reopens the login page with clearAutologin=true, which makes OnNavigatedTo
                // switch RememberLogin and the AutoLogin setting off.
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login?clearAutologin=true", true));

                return false;
            }

            XApp.Subscriptions = subscriptions.Result;

            return true;
        }

        /// <summary>
        /// Hides the autologin label, asks the service to send a code and, on success, starts the
        /// SMS listener, pre-fills any code the response carries and stores its id. On failure it
        /// shows an error and switches autologin off.
        /// </summary>
        private async Task RequiresSmsVerification()
        {
            IsAutologinLabel = false;
            IsAutologinBlock = !IsAutologinLabel;

            _loggerService.Trace("PageAction", "[Page:Login] RequiresSmsVerification");

            ShowProgress = true;

            var result = await _selfCareService.SendSmsVerificationCodeAsync("sms login");

            ShowProgress = false;

            if (!result.HasError)
            {
                _shortMessageServiceListener.ListenToMessage();

                if (!String.IsNullOrWhiteSpace(result.Result?.VerificationCode))
                {
                    SmsCode = result.Result?.VerificationCode;
                }

                // If the response has no result the id becomes null, which keeps SmsConfirmCommand
                // disabled.
                _smsVerificationId = result.Result?.VerificationCodeId;
            }
            else
            {
                if ("InternetConnectionUnavailable".Equals(result.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await ShowDialogAsync(String.Empty, CommonResources.NoInternetError, CommonResources.AlertButtonOk);
                }
                else
                {
                    await this.ShowDefaultDialogAsync();
                }

                Settings.AutoLogin = RememberLogin = false;
            }
        }

        /// <summary>
        /// Shows the required-change dialog with the given message, then opens the change password
        /// page with a true parameter named by changeReason and clearAutologin=true.
        /// </summary>
        private async Task RequiresPasswordChange(string msg, string changeReason)
        {
            _loggerService.Flush();

            await ShowDialogAsync(LoginResources.PasswordChangeRequiredDialogText, msg, CommonResources.AlertButtonOk);

            _loggerService.Trace("PageAction", "[Page:ChangePassword] RequiresSmsVerification");

            var navigationParameters = new NavigationParameters();
            navigationParameters.Add(changeReason, true);

            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("ChangePassword?clearAutologin=true", false), navigationParameters);
        }


        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Handles the parameters in a fixed order, so later ones override earlier ones. For
        /// example, fingerprintLogin=fallback clears credentials that the username and password
        /// parameters just set. Once they are handled, it refreshes config and either checks the
        /// saved session or starts login.
        /// </summary>
        public async void OnNavigatedTo(INavigationParameters parameters)
        {
            var autologin = false;
            // Drops the service's cached data so that nothing from a previous session is reused
            // after returning to login.
            _selfCareService.InvalidateAllCaches();

            var fingerprintLoginEnabled = Settings.FingerprintAssistedLogin.Equals(Settings.FingerprintEnabled);

            // With fingerprint login enabled, the label is set but the block is left unchanged,
            // and remembering is turned off.
            if (fingerprintLoginEnabled)
            {
                IsFingerprintFallback = true;
                RememberLogin = false;
                IsAutologinLabel = true;
            }

            if (parameters.ContainsKey("clearAutologin"))
            {
                // Only the exact string "true" turns remembering off; any other value turns it on.
                // The value is cast to string, so it must be passed as one.
                RememberLogin = !((string)parameters["clearAutologin"]).Equals("true");
                Settings.AutoLogin = RememberLogin;
                IsAutologinLabel = false;
                IsAutologinBlock = !IsAutologinLabel;
            }

            if (parameters.ContainsKey("username"))
            {
                autologin = true;
                Username = (string)parameters["username"];
            }

            if (parameters.ContainsKey("password"))
            {
                autologin = true;
                Password = (string)parameters["password"];
            }

            if (parameters.ContainsKey("registrationAutoLogin"))
            {
                IsAutologinLabel = true;
                IsAutologinBlock = !IsAutologinLabel;
            }

            if (parameters.ContainsKey("fingerprintLogin"))
            {
                // An authorized fingerprint check reuses the saved credentials and marks them for
                // automatic login only when both are non-blank.
                if (((string)parameters["fingerprintLogin"]) == "authorized")
                {
                    _selfCareAnalytics.LogEvent("login", "sign_up_method", "fingerprint");
                    IsAutologinLabel = true;
                    IsAutologinBlock = !IsAutologinLabel;

                    if (!string.IsNullOrWhiteSpace(Settings.Username) && !string.IsNullOrWhiteSpace(Settings.Password))
                    {
                        Username = Settings.Username;
                        Password = Settings.Password;
                        autologin = true;
                    }
                }
                else if (((string)parameters["fingerprintLogin"]) == "fallback")
                {
                    IsAutologinLabel = false;
                    IsAutologinBlock = !IsAutologinLabel;
                    Username = null;
                    Password = null;
                }
            }

            GetConfig();

            // Falls back to the saved session only when both fields are blank; filled fields start
            // login only if a parameter or the fingerprint path set autologin.
            if (string.IsNullOrWhiteSpace(Username) && string.IsNullOrWhiteSpace(Password))
            {
                await CheckSavedSession();
            }
            else if (autologin)
            {
                LoginCommand_Execute();
            }
            _loggerService.Flush();
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
    }
}
