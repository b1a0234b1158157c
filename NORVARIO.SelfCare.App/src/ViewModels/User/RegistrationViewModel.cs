/*
 * Runs a multi-step account registration flow. The user first picks a mobile or fixed-line option.
 * A mobile number is then checked with the self-care service and confirmed either by an SMS code
 * or by a PUK code, while a fixed line is confirmed with a username and password. All view buttons
 * route through NavigateCommand with an origin string, which selects both the enable rule and the
 * async step to run. Field values, the current RegistrationSectionType and the stored SMS
 * verification id carry state between steps. Every successful path ends in
 * GoToRegistrationDetails, which opens the user details page modally.
 */
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    /// <summary>
    /// One instance serves both the option selection page and the authentication steps:
    /// OnNavigatedTo restores SelectedOption when the start step navigates onward with it as a
    /// parameter.
    /// </summary>
    public class RegistrationViewModel : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Set by VerifyWithSmsCode from the send-code response and read by VerifySmsCode, so the
        /// SMS code must be sent before it can be verified.
        /// </summary>
        private long _smsVerificationId;

        /// <summary>
        /// The string argument is the step origin. NavigateCommand_CanExecute and
        /// NavigateCommand_Execute both switch on it, and an unknown origin is disabled and does
        /// nothing.
        /// </summary>
        public DelegateCommand<string> NavigateCommand { get; }

        public DelegateCommand OptionMobileTapCommand { get; }

        public DelegateCommand OptionFixedTapCommand { get; }

        protected override string PageName { get; set; } = "registracija";

        public RegistrationViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            NavigateCommand = new DelegateCommand<string>(NavigateCommand_Execute, NavigateCommand_CanExecute);
            OptionFixedTapCommand = new DelegateCommand(OptionFixedTapCommand_Execute);
            OptionMobileTapCommand = new DelegateCommand(OptionMobileTapCommand_Execute);
        }

        private void OptionMobileTapCommand_Execute()
        {
            SelectedOption = (int)MobileOrFixed.MobileNumber;
        }

        private void OptionFixedTapCommand_Execute()
        {
            SelectedOption = (int)MobileOrFixed.FixedPhoneNumber;
        }

        /// <summary>
        /// A new command is built on every read of the property.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                return new DelegateCommand(CancelCommand_Execute);
            }
        }

        /// <summary>
        /// Ignored while a service call is in progress. Otherwise it asks for confirmation and
        /// navigates to Login only when the dialog returns true.
        /// </summary>
        private async void CancelCommand_Execute()
        {
            if (ShowProgress)
                return;

            _loggerService.Trace("PageAction", "[Page:RegistrationAuthenticate] CancelCommand_Execute");

            bool result = await ShowDialogAsync(string.Empty, "ali si prepričani, da želiš prekiniti registracijo?", CommonResources.AlertButtonNo, CommonResources.AlertButtonYes);

            if (result)
            {
                await Task.Delay(100);
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true), animated: false);
            }
        }

        /// <summary>
        /// Starts from the application config flag, so the fixed-line choice appears only when
        /// line-username registration is enabled.
        /// </summary>
        private bool _isFixedLineOptionVisible = XApp.ApplicationConfig.AllowLineUsernameRegistration;
        public bool IsMainBlockVisible
        {
            get => _isMainBlockVisible;
            set => SetProperty(ref _isMainBlockVisible, value);
        }

        private RegistrationSectionType _registrationSectionType;
        /// <summary>
        /// Tracks which input step is active, and the MobileNumber setter depends on it.
        /// VerifyWithSmsCode switches it to SmsCode and VerifyWithPuk switches it to PukCode.
        /// </summary>
        public RegistrationSectionType RegistrationSectionType
        {
            get => _registrationSectionType;
            set => SetProperty(ref _registrationSectionType, value);
        }

        public bool IsFixedLineOptionVisible
        {
            get => _isFixedLineOptionVisible;
            set => SetProperty(ref _isFixedLineOptionVisible, value);
        }


        private int _selectedOption;
        /// <summary>
        /// Besides storing the choice, it shows the main block only when the new value equals 1 and
        /// hides it for any other value.
        /// </summary>
        public int SelectedOption
        {
            get => _selectedOption;
            set
            {
                SetProperty(ref _selectedOption, value);
                IsMainBlockVisible = value == 1;
            }
        }

        public static string SelectedOptionParam;

        /// <summary>
        /// Drives the step indicator. It starts at 0.25, moves to 0.5 once a verification channel
        /// is chosen, and reaches 0.75 after a code or credentials are accepted.
        /// </summary>
        private float _progressValue = 0.25f;
        public float ProgressValue
        {
            get => _progressValue;
            set => SetProperty(ref _progressValue, value);
        }

        private bool _isMainBlockVisible;
        private string _username;
        /// <summary>
        /// Raising CanExecuteChanged on every real change keeps the button state in step with the
        /// fields. The same applies to Password, SMSCode and PukCode.
        /// </summary>
        public string Username
        {
            get => _username;
            set
            {
                if (SetProperty(ref _username, value))
                {
                    NavigateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private string _usernameErrorText;
        public string UsernameErrorText
        {
            get => _usernameErrorText;
            set => SetProperty(ref _usernameErrorText, value);
        }

        private bool _usernameShowError;
        public bool UsernameShowError
        {
            get => _usernameShowError;
            set => SetProperty(ref _usernameShowError, value);
        }

        private string _password;
        public string Password
        {
            get => _password;
            set
            {
                if (SetProperty(ref _password, value))
                {
                    NavigateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private string _mobileNumber;
        /// <summary>
        /// Writes are accepted only while the section is MobileNumber. Once the flow moves to the
        /// SmsCode or PukCode section, edits are dropped, so later steps keep using the number that
        /// was verified.
        /// </summary>
        public string MobileNumber
        {
            get => _mobileNumber;
            set
            {
                if (RegistrationSectionType == RegistrationSectionType.MobileNumber)
                {
                    if (SetProperty(ref _mobileNumber, value))
                    {
                        NavigateCommand.RaiseCanExecuteChanged();
                    }
                }
            }
        }

        private string _smsCode;
        public string SMSCode
        {
            get => _smsCode;
            set
            {
                if (SetProperty(ref _smsCode, value))
                {
                    NavigateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private string _phoneNumberErrorText;
        public string PhoneNumberErrorText
        {
            get => _phoneNumberErrorText;
            set => SetProperty(ref _phoneNumberErrorText, value);
        }

        private bool _phoneNumberShowError;
        public bool PhoneNumberShowError
        {
            get => _phoneNumberShowError;
            set => SetProperty(ref _phoneNumberShowError, value);
        }

        private string _smsCodeErrorText;
        public string SmsCodeErrorText
        {
            get => _smsCodeErrorText;
            set => SetProperty(ref _smsCodeErrorText, value);
        }

        private bool _smsCodeShowError;
        public bool SmsCodeShowError
        {
            get => _smsCodeShowError;
            set => SetProperty(ref _smsCodeShowError, value);
        }

        private string _pukCode;
        public string PukCode
        {
            get => _pukCode;
            set
            {
                if (SetProperty(ref _pukCode, value))
                {
                    NavigateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private string _pukCodeErrorText;
        public string PukCodeErrorText
        {
            get => _pukCodeErrorText;
            set => SetProperty(ref _pukCodeErrorText, value);
        }

        private bool _pukCodeShowError;
        public bool PukCodeShowError
        {
            get => _pukCodeShowError;
            set => SetProperty(ref _pukCodeShowError, value);
        }


        /// <summary>
        /// Returns false for every origin while ShowProgress is set, which blocks repeated taps
        /// during service calls. Each other case checks only the field its step needs, and unknown
        /// origins are disabled.
        /// </summary>
        private bool NavigateCommand_CanExecute(string origin)
        {
            if (ShowProgress)
                return false;

            switch (origin)
            {
                case "RegistrationStart":
                    return true;
                case "AskForUserDetails2":
                    {
                        if (!string.IsNullOrWhiteSpace(Username))
                        {
                            // Both fields must hold non-whitespace text. An empty username returns
                            // false without checking the password.
                            return !string.IsNullOrWhiteSpace(Password);
                        }

                        return false;
                    }

                case "VerifyMsisdn":
                    return IsMobileNumberValid(MobileNumber);

                case "AskForUserDetails":
                    return !string.IsNullOrWhiteSpace(SMSCode);

                case "AskForUserDetailsPuk":
                    // Unlike the other fields, a whitespace-only PUK code passes this check,
                    // because only null or empty is rejected.
                    return !string.IsNullOrEmpty(PukCode);

                default:
                    return false;

            }
        }

        /// <summary>
        /// Trims the text and removes inner spaces, then requires only the characters 0 to 9. It
        /// accepts two shapes: 9 digits starting with "0", or 11 digits starting with "386". For
        /// example, "041 123 456" becomes "041123456" and passes, while "+386 41 123 456" fails on
        /// the plus sign.
        /// </summary>
        private bool IsMobileNumberValid(string mobileNumber)
        {
            if (string.IsNullOrWhiteSpace(mobileNumber))
                return false;

            var validSet = "0123456789".ToCharArray();

            string noSpaces = mobileNumber.Trim().Replace(" ", string.Empty);
            bool allChars = noSpaces.ToCharArray().All(o => validSet.Contains(o));
            return allChars && ((noSpaces.Length == 9 && noSpaces.StartsWith("0")) || (noSpaces.Length == 11 && noSpaces.StartsWith("386")));
        }

        /// <summary>
        /// Rechecks ShowProgress because the command may still be invoked while a call is running.
        /// It then dispatches by origin to the matching step, and only the start step navigates
        /// directly.
        /// </summary>
        private async void NavigateCommand_Execute(string origin)
        {
            if (ShowProgress)
                return;

            switch (origin)
            {
                case "RegistrationStart":
                    await Task.Delay(100);
                    // The int passed here under SelectedOptionParam is cast back to int in
                    // OnNavigatedTo on the next page.
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("RegistrationAuthenticate", true), new NavigationParameters() { { "SelectedOptionParam", SelectedOption } });
                    break;

                case "VerifyMsisdn":
                    _loggerService.Trace("PageVisit", "RegistrationAuthenticate[VerifyMsisdn]");
                    await VerifyMsisdn();
                    break;

                case "AskForUserDetails":
                    _loggerService.Trace("PageVisit", "RegistrationAuthenticate[Username]");
                    await VerifySmsCode();
                    break;

                case "AskForUserDetailsPuk":
                    _loggerService.Trace("PageVisit", "RegistrationAuthenticate[Username]");
                    await VerifyPukCode();
                    break;

                case "AskForUserDetails2":
                    await VerifyUsernamePassword();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Fixed-line path with three ordered calls: look up the service type, confirm no account
        /// exists for the username, then check the line username and password. Each failure clears
        /// ShowProgress, shows a field error or dialog, flushes the log, and stops before the next
        /// call.
        /// </summary>
        private async Task VerifyUsernamePassword()
        {
            ShowProgress = true;

            var subscriberInfoResponse = await _selfCareService.GetSubscriberServiceTypeAsync(Username);

            if (subscriberInfoResponse.HasError || subscriberInfoResponse.Result == null)
            {
                ShowProgress = false;

                // This error code is compared case-sensitively, while the other error codes in
                // this class ignore case.
                if ("UnknownServiceType".Equals(subscriberInfoResponse.ErrorCode))
                {
                    UsernameErrorText = "vpisati moraš uporabniško ime iz pisma dobrodošlice";
                    UsernameShowError = true;
                }
                else
                {
                    await ShowDialogAsync(string.Empty, CommonResources.GenericError, CommonResources.AlertButtonOk);
                }
                _loggerService.Flush();
                return;
            }

            // Runs only after the service type lookup succeeded, and always checks the username as
            // a fixed-line service.
            var uniqueService = await _selfCareService.VerifySubscriberServiceUniqueAsync(Username, SubscriberServiceType.FixedLine);

            if (uniqueService.HasError)
            {
                if ("ServiceNotUnique".Equals(uniqueService.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    _loggerService.Trace("PageAction", $"[Page:RegistrationAuthenticate] VerifyUsernamePassword[ServiceNotUnique={Username}]");

                    ShowProgress = false;
                    UsernameErrorText = "uporabniški račun za to uporabniško ime že obstaja";
                    UsernameShowError = true;
                }
                else
                {
                    ShowProgress = false;
                    await ShowDialogAsync(string.Empty, CommonResources.GenericError, CommonResources.AlertButtonOk);
                }
                _loggerService.Flush();
                return;
            }

            var msisdnVerificationResponse = await _selfCareService.VerifyLineUsernamePasswordAsync(Username, Password);
            // Cleared before the result is checked, so every branch below leaves progress hidden
            // and the username error reset.
            ShowProgress = false;
            UsernameShowError = false;

            if (msisdnVerificationResponse.HasError)
            {
                if ("WrongLineUsernamePassword".Equals(msisdnVerificationResponse.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await ShowDialogAsync(string.Empty, "vpisano uporabniško ime ali geslo ni pravilno", CommonResources.AlertButtonOk);
                }
                else
                {
                    await ShowDialogAsync(string.Empty, CommonResources.GenericError, CommonResources.AlertButtonOk);
                }
            }
            else
            {
                ProgressValue = 0.75f;
                // Fixed-line details are looked up by the username itself, not by a normalized
                // phone number.
                GoToRegistrationDetails(Username, SubscriberServiceType.FixedLine);
            }
            _loggerService.Flush();
        }

        /// <summary>
        /// Sends the PUK code together with the space-free number. A wrong or unregistered PUK sets
        /// an inline error, and any other error shows the default dialog.
        /// </summary>
        private async Task VerifyPukCode()
        {
            _loggerService.Trace("PageAction", $"[Page:RegistrationAuthenticate] VerifyPukCode");

            ShowProgress = true;

            var pukVerificationResponse = await _selfCareService.VerifyPukCodeAsync(PukCode, MobileNumber.Trim().Replace(" ", string.Empty));

            ShowProgress = false;

            if (pukVerificationResponse.HasError)
            {
                if ("WrongPukCode".Equals(pukVerificationResponse.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    PukCodeErrorText = "puk koda ni pravilna!";
                    PukCodeShowError = true;
                }
                else if ("SmsVerificationNotFound".Equals(pukVerificationResponse.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    PukCodeErrorText = "puk koda ni zabeležena. prosimo, pokliči na 012 345 678.";
                    PukCodeShowError = true;
                }
                else
                {
                    await ShowDefaultDialogAsync();
                }
            }
            else
            {
                // Converts a local form to the prefixed form by replacing the first character. For
                // example, "041 123 456" becomes "041123456" and then "38641123456", while a
                // number already starting with "386" is kept. This relies on IsMobileNumberValid
                // having allowed only these two shapes.
                string noSpacesMsisdn = MobileNumber.Trim().Replace(" ", string.Empty);

                if (!noSpacesMsisdn.StartsWith("386"))
                {
                    noSpacesMsisdn = $"386{noSpacesMsisdn.Substring(1)}";
                }

                ProgressValue = 0.75f;
                GoToRegistrationDetails(noSpacesMsisdn, SubscriberServiceType.MobileNumber);
            }
        }

        /// <summary>
        /// Uses the id stored by VerifyWithSmsCode. On success it normalizes the number the same
        /// way as VerifyPukCode and continues to the details page.
        /// </summary>
        private async Task VerifySmsCode()
        {
            _loggerService.Trace("PageAction", $"[Page:RegistrationAuthenticate] VerifySmsCode");

            ShowProgress = true;

            var smsVerificationResponse = await _selfCareService.VerifySmsCodeAsync(SMSCode, _smsVerificationId, true);

            ShowProgress = false;

            if (smsVerificationResponse.HasError)
            {
                if ("WrongSmsVerificationCode".Equals(smsVerificationResponse.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    SmsCodeErrorText = "sms koda ni pravilna!";
                    SmsCodeShowError = true;
                }
                else
                {
                    await ShowDefaultDialogAsync();
                }
            }
            else
            {
                string noSpacesMsisdn = MobileNumber.Trim().Replace(" ", string.Empty);

                if (!noSpacesMsisdn.StartsWith("386"))
                {
                    noSpacesMsisdn = $"386{noSpacesMsisdn.Substring(1)}";
                }

                ProgressValue = 0.75f;
                GoToRegistrationDetails(noSpacesMsisdn, SubscriberServiceType.MobileNumber);
            }
        }

        /// <summary>
        /// Mobile path. It checks that the number is a known mobile service, then asks which
        /// verification channel applies. Any failure clears ShowProgress and either sets a
        /// phone-number error or shows a dialog.
        /// </summary>
        private async Task VerifyMsisdn()
        {
            _loggerService.Trace("PageAction", $"[Page:RegistrationAuthenticate] VerifyMsisdn");

            ShowProgress = true;
            string noSpacesMsisdn = MobileNumber.Trim().Replace(" ", string.Empty);

            var subscriberInfoResponse = await _selfCareService.GetSubscriberServiceTypeAsync(noSpacesMsisdn);

            if (subscriberInfoResponse.HasError || subscriberInfoResponse.Result == null)
            {
                ShowProgress = false;

                if ("UnknownServiceType".Equals(subscriberInfoResponse.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await ShowDialogAsync(string.Empty, "registracija z vneseno storitvijo ni dovoljena!", CommonResources.AlertButtonOk);
                }
                else
                {
                    await DefaultProcessErrorCode(subscriberInfoResponse.ErrorCode);
                }
            }
            else
            {
                // A known service of any other type is rejected inline instead of by dialog.
                if (subscriberInfoResponse.Result.SubscriberServiceType != SubscriberServiceType.MobileNumber)
                {
                    ShowProgress = false;
                    PhoneNumberErrorText = "prijaviš se lahko samo z mobilno številko";
                    PhoneNumberShowError = true;
                    return;
                }

                // Both lookups use the space-free number, not the "386"-prefixed form that later
                // steps build.
                var registrationTypeResponse = await _selfCareService.GetRegistrationTypeForService(noSpacesMsisdn);

                if (registrationTypeResponse.HasError || registrationTypeResponse.Result == null)
                {
                    ShowProgress = false;

                    if (registrationTypeResponse.ErrorCode == "ServiceNotFound")
                    {
                        PhoneNumberErrorText = "registracija z vneseno telefonsko številko ni dovoljena!";
                        PhoneNumberShowError = true;
                    }
                    else
                    {
                        await DefaultProcessErrorCode(registrationTypeResponse.ErrorCode);
                    }

                    return;
                }

                PhoneNumberShowError = false;

                // ShowProgress is still set at this point, and both branches clear it after their
                // own service call returns.
                switch (registrationTypeResponse.Result.RegistrationVerificationChannel)
                {
                    case RegistrationVerificationChannel.SmsCode:
                        await VerifyWithSmsCode();
                        break;
                    case RegistrationVerificationChannel.Puk:
                        await VerifyWithPuk();
                        break;
                }
            }
        }

        /// <summary>
        /// Requests account verification for the number. It maps the WrongDomain, ServiceNotUnique
        /// and not-found codes to inline phone-number errors and passes any other code to
        /// DefaultProcessErrorCode.
        /// </summary>
        private async Task VerifyWithPuk()
        {
            var msisdnVerificationResponse = await _selfCareService.VerifyAccountForRegistration(MobileNumber.Trim().Replace(" ", string.Empty));

            ShowProgress = false;

            if (msisdnVerificationResponse.HasError || msisdnVerificationResponse.Result == null)
            {
                if ("WrongDomain".Equals(msisdnVerificationResponse.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    PhoneNumberErrorText = "registracija z vneseno telefonsko številko ni dovoljena!";
                    PhoneNumberShowError = true;
                }
                else if ("ServiceNotUnique".Equals(msisdnVerificationResponse.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    PhoneNumberErrorText = "uporabniški račun za to številko že obstaja";
                    PhoneNumberShowError = true;
                }
                else if (new[] { "ServiceNotFound", "NonObratraDomain" }.Any(o => o.Equals(msisdnVerificationResponse.ErrorCode, StringComparison.OrdinalIgnoreCase)))
                {
                    PhoneNumberErrorText = "številka ni veljavna zeta mobilna številka";
                    PhoneNumberShowError = true;
                }
                else
                {
                    await DefaultProcessErrorCode(msisdnVerificationResponse.ErrorCode);
                }
            }
            else
            {
                // Prefills the PUK field from the response, using an empty string when the
                // response has none. Changing the section then shows the PUK input.
                PukCode = msisdnVerificationResponse.Result.PukCode ?? string.Empty;
                RegistrationSectionType =  RegistrationSectionType.PukCode;
                ProgressValue = 0.5f;
            }
        }

        /// <summary>
        /// Sends a code for the registration purpose. It maps uniqueness and not-found codes to
        /// inline errors, and on success stores the code id needed by VerifySmsCode.
        /// </summary>
        private async Task VerifyWithSmsCode()
        {
            var smsResponse = await _selfCareService.SendSmsVerificationCodeAsync("registration", MobileNumber.Trim().Replace(" ", string.Empty));

            ShowProgress = false;

            if (smsResponse.HasError || smsResponse.Result == null)
            {
                if ("ServiceNotUnique".Equals(smsResponse.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    PhoneNumberErrorText = "uporabniški račun za to številko že obstaja";
                    PhoneNumberShowError = true;
                }
                else if (new[] { "ServiceNotFound", "NonObratraDomain" }.Any(o => o.Equals(smsResponse.ErrorCode, StringComparison.OrdinalIgnoreCase)))
                {
                    PhoneNumberErrorText = "registracija z vneseno telefonsko številko ni dovoljena!";
                    PhoneNumberShowError = true;
                }
                else
                {
                    await DefaultProcessErrorCode(smsResponse.ErrorCode);
                }
            }
            else
            {
                // Prefills the entry with any code returned in the response. Setting SMSCode also
                // re-evaluates whether the AskForUserDetails step can run.
                SMSCode = smsResponse.Result.VerificationCode ?? string.Empty;
                _smsVerificationId = smsResponse.Result.VerificationCodeId;

                RegistrationSectionType = RegistrationSectionType.SmsCode;
                ProgressValue = 0.5f;
            }
        }

        /// <summary>
        /// Fetches the customer profile for the verified identifier, for prefilling only. A failed
        /// lookup still navigates, with null names and the default gender.
        /// </summary>
        private async void GoToRegistrationDetails(string msisdn, SubscriberServiceType serviceTpe)
        {
            await Task.Delay(100);

            ShowProgress = true;

            string firstName = null;
            string lastName = null;
            // The default gender is Male. It changes to Female only when the profile's private
            // address gender equals "IF".
            int gender = (int)Gender.Male;

            var customerProfile = await _selfCareService.GetCustomerProfileForRegistrationAsync(msisdn, serviceTpe);

            if (!customerProfile.HasError)
            {
                // Null-conditional access leaves the names null when the profile has no private
                // address.
                firstName = customerProfile.Result.SubscriberAddress?.Private?.FirstName;
                lastName = customerProfile.Result.SubscriberAddress?.Private?.LastName;

                if (customerProfile.Result.SubscriberAddress?.Private?.Gender == "IF")
                {
                    gender = (int)Gender.Female;
                }
            }

            await Task.Delay(100);

            // Opens the details page modally with the prefill values. ShowProgress stays set until
            // this navigation call returns.
            await _navigationService.NavigateAsync(
                NavigationBuilder.BuildNavigation("RegistrationUserDetails", false), 
                new NavigationParameters() { { "Firstname", firstName }, { "Lastname", lastName }, { "Gender", gender } },
                useModalNavigation: true,
                animated: true);

            ShowProgress = false;
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// Restores the option chosen on the start step. The cast to int matches the value sent by
        /// the RegistrationStart branch.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("SelectedOptionParam"))
            {
                SelectedOption = (int)parameters["SelectedOptionParam"];
            }
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {

        }
    }
}
