/*
 * Drives the last step of user registration: it collects name, username, password, confirmation
 * and email, then registers the account through the self-care service. The create command enables
 * only once all six text fields are filled. On execute it first checks locally that the two
 * passwords match, then asks the backend whether the username is unique, and only then calls
 * registration. Server errors are routed into per-field error text and visibility flags that the
 * page binds to, and unknown errors produce a generic dialog. Name and gender arrive as navigation
 * parameters from the previous step, and success navigates to the completion page with the
 * credentials.
 */
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using Prism.Services;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    /// <summary>
    /// Each input field has a value property plus an error-text and show-error pair, and the value
    /// setters re-evaluate whether the create command can run.
    /// </summary>
    public class RegistrationUserDetailsViewModel : ViewModelBase, INavigatedAware
    {
        /// <summary>
        /// Page name reported by the base view model for this screen.
        /// </summary>
        protected override string PageName { get; set; } = "registracija - detajli";

        /// <summary>
        /// Maps server validation error codes to user-facing messages for ProcessErrorField. Length
        /// errors need one entry per property, because a single "length_error" code has different
        /// limits per field; codes missing from this table fall back to the generic error.
        /// </summary>
        private readonly Dictionary<String, String> _formErrors = new Dictionary<String, String>()
        {
            { "email_error", "elektronski naslov ni veljaven." },
            { "InvalidCharacters", "podatek vsebuje neveljavne znake." },
            { "length_errorPassword", "geslo mora biti dolžine med 8 in 64 znaki." },
            { "length_errorUsername", "uporabniško ime mora biti dolžine med 4 in 50 znaki." },
            { "length_errorFirstName", "ime lahko vsebuje največ 32 znakov." },
            { "length_errorLastName", "priimek lahko vsebuje največ 50 znakov." },
            { "NotOnlyNumbers", "podatek ne sme vsebovati samo številke." },
            { "NotStartWithDash", "podatek se ne sme pričeti z znakom -" },
            { "NotStartWithDot", "podatek se ne sme pričeti z znakom ." },
            { "OnlyOneDash", "znak - se lahko pojavi samo enkrat." },
            { "OnlyOneDot", "znak . se lahko pojavi samo enkrat." },
            { "OnlyOneUnderscore", "znak _ se lahko pojavi samo enkrat." },
            { "atleast_one_upercase_letter", "geslo mora vsebovati vsaj eno veliko črko." },
            { "atleast_one_number", "geslo mora vsebovati vsaj eno številko." },
            { "atleast_one_specialCharacter", "geslo mora vsebovati vsaj en znak."  }
        };

        #region Properties
        /// <summary>
        /// Gender selector: 1 is sent to the service as "F" and every other value, including the
        /// default 0, as "M".
        /// </summary>
        private int _selectedOption;
        public int SelectedOption
        {
            get => _selectedOption;
            set
            {
                SetProperty(ref _selectedOption, value);
            }
        }

        private string _firstname;
        public string Firstname
        {
            get => _firstname;
            set
            {
                // Every value setter calls RaiseCanExecuteChanged after storing the value, so the
                // bound create button re-checks CreateProfileCommand_CanExecute on each keystroke.
                SetProperty(ref _firstname, value);
                CreateProfileCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The error text and show flag for each field are set together, either by server responses
        /// or by ProcessErrorField.
        /// </summary>
        private string _firstnameErrorText;
        public string FirstnameErrorText
        {
            get => _firstnameErrorText;
            set => SetProperty(ref _firstnameErrorText, value);
        }

        private bool _firstnameShowError;
        public bool FirstnameShowError
        {
            get => _firstnameShowError;
            set => SetProperty(ref _firstnameShowError, value);
        }

        private string _lastname;
        public string Lastname
        {
            get => _lastname;
            set
            {
                SetProperty(ref _lastname, value);
                CreateProfileCommand.RaiseCanExecuteChanged();
            }
        }

        private string _lastnameErrorText;
        public string LastnameErrorText
        {
            get => _lastnameErrorText;
            set => SetProperty(ref _lastnameErrorText, value);
        }

        private bool _lastnameShowError;
        public bool LastnameShowError
        {
            get => _lastnameShowError;
            set => SetProperty(ref _lastnameShowError, value);
        }

        private string _username;
        public string Username
        {
            get => _username;
            set
            {
                SetProperty(ref _username, value);
                CreateProfileCommand.RaiseCanExecuteChanged();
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
                SetProperty(ref _password, value);
                CreateProfileCommand.RaiseCanExecuteChanged();
            }
        }

        private string _passwordErrorText;
        public string PasswordErrorText
        {
            get => _passwordErrorText;
            set => SetProperty(ref _passwordErrorText, value);
        }

        private bool _passwordShowError;
        public bool PasswordShowError
        {
            get => _passwordShowError;
            set => SetProperty(ref _passwordShowError, value);
        }

        /// <summary>
        /// Confirmation password; it is only compared with Password in ValidateInputLocal and is
        /// never sent to the service.
        /// </summary>
        private string _password2;
        public string Password2
        {
            get => _password2;
            set
            {
                SetProperty(ref _password2, value);
                CreateProfileCommand.RaiseCanExecuteChanged();
            }
        }

        private string _password2ErrorText;
        public string Password2ErrorText
        {
            get => _password2ErrorText;
            set => SetProperty(ref _password2ErrorText, value);
        }

        private bool _password2ShowError;
        public bool Password2ShowError
        {
            get => _password2ShowError;
            set => SetProperty(ref _password2ShowError, value);
        }

        private string _email;
        public string Email
        {
            get => _email;
            set
            {
                SetProperty(ref _email, value);
                CreateProfileCommand.RaiseCanExecuteChanged();
            }
        }

        private string _emailErrorText;
        public string EmailErrorText
        {
            get => _emailErrorText;
            set => SetProperty(ref _emailErrorText, value);
        }

        private bool _emailShowError;
        public bool EmailShowError
        {
            get => _emailShowError;
            set => SetProperty(ref _emailShowError, value);
        }

        /// <summary>
        /// Defaults to on. RegisterUserAsync receives the negation, so the service parameter is
        /// true when two-factor authentication is turned off.
        /// </summary>
        private bool use2FactorAuth = true;
        public bool Use2FactorAuth
        {
            get => use2FactorAuth;
            set => SetProperty(ref use2FactorAuth, value);
        }


        /// <summary>
        /// Visibility of the OTP dialog, toggled only by the open and close commands.
        /// </summary>
        private bool showOtpDialog;
        public bool ShowOtpDialog
        {
            get => showOtpDialog;
            set => SetProperty(ref showOtpDialog, value);
        }
        #endregion

        #region Commands

        /// <summary>
        /// These expression-bodied properties build a new DelegateCommand on every read, unlike
        /// CreateProfileCommand.
        /// </summary>
        public DelegateCommand CancelCommand => new DelegateCommand(CancelCommand_Execute);
        /// <summary>
        /// Created once in the constructor so that RaiseCanExecuteChanged from the setters reaches
        /// the same instance the view is bound to.
        /// </summary>
        public DelegateCommand CreateProfileCommand { get; }
        public DelegateCommand OpenOtpDialogCommand => new DelegateCommand(OpenOtpDialogCommand_Execute);
        public DelegateCommand CloseOtpDialogCommand => new DelegateCommand(CloseOtpDialogCommand_Execute);

        #endregion

        public RegistrationUserDetailsViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            CreateProfileCommand = new DelegateCommand(CreateProfileCommand_Execute, CreateProfileCommand_CanExecute);

            _loggerService.Trace("PageVisit", "RegistrationUserDetails");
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
        /// True only when all six fields are non-null and contain a non-whitespace character;
        /// Gender and the two-factor flag are not checked.
        /// </summary>
        private bool CreateProfileCommand_CanExecute()
        {
            return !string.IsNullOrWhiteSpace(Password)
                && !string.IsNullOrWhiteSpace(Username)
                && !string.IsNullOrWhiteSpace(Firstname)
                && !string.IsNullOrWhiteSpace(Lastname)
                && !string.IsNullOrWhiteSpace(Password2)
                && !string.IsNullOrWhiteSpace(Email);
        }

        /// <summary>
        /// This is async void, so exceptions from the service calls are not observed by any
        /// caller.
        /// </summary>
        private async void CreateProfileCommand_Execute()
        {            
            // Processing happens in this order: password match, then username uniqueness, then
            // registration. Each later step runs only if the earlier one succeeds.
            _loggerService.Trace("PageAction", "[Page:RegistrationUserDetails] CreateProfileCommand_Execute");

            // On a password mismatch nothing is sent, and only the confirmation field error is
            // shown.
            if (ValidateInputLocal())
            {
                //Ask backend to verify is username is unique
                ShowProgress = true;
                // ShowProgress is on while each request runs, which also makes
                // CancelCommand_Execute return without effect.
                var responseUsernameVerify = await _selfCareService.VerifyUsernameUniqueAsync(Username);
                ShowProgress = false;

                //Check is username is unique
                if (responseUsernameVerify.HasError)
                {
                    // Error codes are compared case-insensitively. The two known codes become
                    // inline username errors, and any other error goes to the dialog below.
                    if ("UsernameNotUnique".Equals(responseUsernameVerify.ErrorCode, StringComparison.OrdinalIgnoreCase))
                    {
                        _loggerService.Trace("PageAction", "[Page:RegistrationUserDetails] CreateProfileCommand_Execute[UsernameNotUnique]");

                        UsernameErrorText = "uporabniško ime je že uporabljeno.";
                        UsernameShowError = true;
                    }
                    else if ("length_error".Equals(responseUsernameVerify.ErrorCode, StringComparison.OrdinalIgnoreCase))
                    {
                        _loggerService.Trace("PageAction", "[Page:RegistrationUserDetails] CreateProfileCommand_Execute[length_error]");

                        UsernameErrorText = "uporabniško ime je prekratko ali predolgo.";
                        UsernameShowError = true;
                    }
                    else
                    {
                        await ShowDialogAsync(String.Empty, CommonResources.GenericError, CommonResources.AlertButtonOk);
                    }
                }
                else
                {
                    // Clears earlier error flags before registering. Password2ShowError is omitted
                    // here because ValidateInputLocal already cleared it when the passwords
                    // matched.
                    FirstnameShowError = LastnameShowError = UsernameShowError = PasswordShowError = EmailShowError = false;
                    ShowProgress = true;
                    // Arguments are in the service's order: first name, last name, gender letter,
                    // username, password, email and the inverted two-factor flag.
                    var response = await _selfCareService.RegisterUserAsync(Firstname, Lastname, SelectedOption == 1 ? "F" : "M", Username, Password, Email, !Use2FactorAuth);
                    ShowProgress = false;

                    if (response.HasError)
                    {
                        if ("UsernameNotUnique".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                        {
                            UsernameErrorText = "uporabniško ime je že uporabljeno";
                            UsernameShowError = true;
                        }
                        else if ("ModelStateNotValid".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                        {
                            _loggerService.Trace("PageAction", "[Page:RegistrationUserDetails] CreateProfileCommand_Execute[ModelStateNotValid]");

                            // Groups server validation errors by property name and fills in each
                            // field's error once. If ValidationErrors is null the null-conditional
                            // skips this, so a "ModelStateNotValid" response with no details shows
                            // nothing.
                            response.ValidationErrors?.GroupBy(o => o.PropertyName).ForEach(ProcessErrorField);
                        }
                        else
                        {
                            await ShowDialogAsync(String.Empty, CommonResources.GenericError, CommonResources.AlertButtonOk);
                        }
                    }
                    else
                    {
                        // Waits 100 ms before navigating to RegistrationComplete, passing username
                        // and password as navigation parameters; the sign-up analytics event is
                        // logged only after navigation returns.
                        await Task.Delay(100);
                        await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("RegistrationComplete", true), new NavigationParameters
                        {
                            { "username", Username },
                            { "password", Password }
                        });

                        _selfCareAnalytics.LogEvent("sign_up", "sign_up_method", "");
                    }
                }
            }
        }

        /// <summary>
        /// Receives one group of validation errors whose key is the server property name, such as
        /// "Password".
        /// </summary>
        private void ProcessErrorField(IGrouping<string, Bravinor.A1.SelfCare.Model.ValidationError> o)
        {
            // Each message is looked up by error code, except "length_error", which is keyed by
            // code plus property name, e.g. "length_error" on "Password" uses
            // "length_errorPassword". A code or code/property pair not in _formErrors shows the
            // generic error message instead. Messages are joined with
            // newlines and the trailing newline is trimmed.
            var errorText = o.Aggregate(string.Empty, (result, error) => result + (_formErrors.TryGetValue(error.ErrorCode.Equals("length_error", StringComparison.OrdinalIgnoreCase) ? error.ErrorCode + error.PropertyName : error.ErrorCode, out var message) ? message : CommonResources.GenericError) + Environment.NewLine).TrimEnd('\r', '\n');
            // Keys are matched case-sensitively. A group for any property not listed, or with
            // different casing, gets its text built but is never shown.
            switch (o.Key)
            {
                case "FirstName":
                    FirstnameErrorText = errorText;
                    FirstnameShowError = true;
                    break;
                case "LastName":
                    LastnameErrorText = errorText;
                    LastnameShowError = true;
                    break;
                case "Username":
                    UsernameErrorText = errorText;
                    UsernameShowError = true;
                    break;
                case "Password":
                    PasswordErrorText = errorText;
                    PasswordShowError = true;
                    break;
                case "Email":
                    EmailErrorText = errorText;
                    EmailShowError = true;
                    break;
            }
        }

        /// <summary>
        /// Only checks that Password equals Password2 with an ordinal, case-sensitive comparison.
        /// For example, "Abc12345!" against "abc12345!" fails. Length, character and email rules
        /// are left to the server.
        /// </summary>
        private bool ValidateInputLocal()
        {
            bool result = true;
            // Calls Equals on Password, so it depends on CreateProfileCommand_CanExecute having
            // kept Password non-null.
            if (!Password.Equals(Password2))
            {
                result = false;
                Password2ErrorText = "geslo se ne ujema";
                Password2ShowError = true;
            }
            else
            {
                Password2ShowError = false;
            }

            return result;
        }

        /// <summary>
        /// Cancelling is ignored while a request is in progress. Otherwise the user confirms, and a
        /// true result from the dialog leads to the Login page.
        /// </summary>
        private async void CancelCommand_Execute()
        {
            if (ShowProgress)
            {
                //Can't cancel after request has been sent
                return;
            }
            _loggerService.Trace("PageAction", "[Page:RegistrationUserDetails] CancelCommand_Execute");

            // The No text is passed before the Yes text. Navigation happens only when
            // ShowDialogAsync returns true.
            if (await ShowDialogAsync(String.Empty, "ali ste prepričan, da želiš prekiniti registracijo?", CommonResources.AlertButtonNo, CommonResources.AlertButtonYes))
            {
                await Task.Delay(100);
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true));
            }
        }

        #region INavigatedAware

        /// <summary>
        /// No state is saved or cleared when leaving the page.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// Pre-fills name and gender from the previous registration step. Values go through the
        /// property setters, so the create command's state is refreshed. The casts throw if a
        /// parameter has a different type, for example a "Gender" value that is not a boxed int.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Firstname"))
            {
                Firstname = (string)parameters["Firstname"];
            }
                        
            if (parameters.ContainsKey("Lastname"))
            {
                Lastname = (string)parameters["Lastname"];
            }
            
            if (parameters.ContainsKey("Gender"))
            {
                SelectedOption = (int)parameters["Gender"];
            }
        }

        #endregion
    }
}
