/*
 * Drives the change-password form: it checks the three fields locally, sends the old and new
 * password to ISelfCareService and turns server error codes into per-field messages or dialogs.
 * OnNavigatedTo decides from navigation parameter keys whether the change is mandatory. That
 * choice sets the old-password label and where the page goes after success.
 * ChangePasswordCommand_Execute reads the flag and the field properties, and uses _formErrors
 * directly and through ProcessErrorField for grouped validation errors. On success, saved
 * credentials are updated in Settings and shared storage before the confirmation dialog and
 * navigation.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class ChangePasswordViewModel : ViewModelBase, INavigatedAware
    {
        /// <summary>
        /// Maps server error codes to field messages. ProcessErrorField shows the DEFAULT message
        /// for a validation code that has no key here.
        /// </summary>
        private readonly Dictionary<string, string> _formErrors = new Dictionary<string, string>
        {
            {"OldPasswordIncorect", "obstoječe geslo ni pravilno."},
            {"InvalidCharacters", "geslo vsebuje neveljavne znake." },
            {"length_error", "geslo mora biti dolžine med 8 in 64 znaki." },
            {"atleast_one_upercase_letter", "geslo mora vsebovati vsaj eno veliko črko." },
            {"atleast_one_number", "geslo mora vsebovati vsaj eno številko." },
            {"atleast_one_specialCharacter", "Geslo mora vsebovati vsaj en znak." },
            {"InSufficientPermissions", "nimaš pravic za spremembo gesla." },
            {"DEFAULT", "prišlo je do nepričakovane napake. prosimo, poskusi kasneje." }
        };
        /// <summary>
        /// Resolved from the Xamarin.Forms DependencyService in the constructor; it is used only to
        /// write a new password under the key keyPassword when credentials were already saved.
        /// </summary>
        private readonly ISharedStorageService _sharedStorage;
        protected override string PageName { get; set; } = "sprememba gesla";

        /// <summary>
        /// Set by OnNavigatedTo for either mandatory-change key. When true, success leads to Login
        /// with the stored credentials instead of going back.
        /// </summary>
        private bool RequiredPasswordChange { get; set; }

        private string _oldPassword;
        public string OldPassword
        {
            get => _oldPassword;
            set => SetProperty(ref _oldPassword, value);
        }

        private string _newPassword;
        public string NewPassword
        {
            get => _newPassword;
            set => SetProperty(ref _newPassword, value);
        }

        private string _confirmPassword;
        public string ConfirmPassword
        {
            get => _confirmPassword;
            set => SetProperty(ref _confirmPassword, value);
        }

        private bool _oldPasswordShowError;
        public bool OldPasswordShowError
        {
            get => _oldPasswordShowError;
            set => SetProperty(ref _oldPasswordShowError, value);
        }

        private bool _newPasswordShowError;
        public bool NewPasswordShowError
        {
            get => _newPasswordShowError;
            set => SetProperty(ref _newPasswordShowError, value);
        }

        private bool _confirmPasswordShowError;
        public bool ConfirmPasswordShowError
        {
            get => _confirmPasswordShowError;
            set => SetProperty(ref _confirmPasswordShowError, value);
        }

        private string _confirmPasswordErrorText;
        public string ConfirmPasswordErrorText
        {
            get => _confirmPasswordErrorText;
            set => SetProperty(ref _confirmPasswordErrorText, value);
        }

        private string _oldPasswordErrorText;
        public string OldPasswordErrorText
        {
            get => _oldPasswordErrorText;
            set => SetProperty(ref _oldPasswordErrorText, value);
        }

        private string _newPasswordErrorText;
        public string NewPasswordErrorText
        {
            get => _newPasswordErrorText;
            set => SetProperty(ref _newPasswordErrorText, value);
        }

        private string _oldPasswordLabel;
        public string OldPasswordLabel
        {
            get => _oldPasswordLabel;
            set => SetProperty(ref _oldPasswordLabel, value);
        }


        /// <summary>
        /// Builds a new DelegateCommand on every read and has no CanExecute, so all validation
        /// happens inside the handler.
        /// </summary>
        public DelegateCommand ChangePasswordCommand => new DelegateCommand(ChangePasswordCommand_Execute);

        private async void ChangePasswordCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:ChangePassword] ChangePasswordCommand");

            var anyError = false;

            // Check if some fields are empty
            NewPasswordShowError = OldPasswordShowError = ConfirmPasswordShowError = false;
            // Each flag is set to whether its field is null or blank and OR-ed into anyError, so
            // every empty field is marked at once rather than stopping at the first.
            anyError |= OldPasswordShowError = string.IsNullOrWhiteSpace(OldPassword);
            anyError |= NewPasswordShowError = string.IsNullOrWhiteSpace(NewPassword);
            anyError |= ConfirmPasswordShowError = string.IsNullOrWhiteSpace(ConfirmPassword);
            // All three texts get the required message unconditionally. Only fields whose flag is
            // true show it, and later checks overwrite the text where needed.
            OldPasswordErrorText = ConfirmPasswordErrorText = NewPasswordErrorText = "podatek je obvezen!";

            // Exit if any error
            if (anyError) return;

            // Check if password match
            if (!NewPassword.Equals(ConfirmPassword))
            {
                // Reached when the ordinal, case-sensitive string.Equals finds that the new and
                // confirmation passwords differ. Both are known to be non-blank here, so
                // NewPassword is not null.
                ConfirmPasswordShowError = true;
                ConfirmPasswordErrorText = "geslo se ne ujema!";
                return;
            }

            ShowProgress = true;
            await _selfCareService.VerifyToken(); // Verify token before "critical" request

            var response = await _selfCareService.ChangePasswordAsync(OldPassword, NewPassword);

            // Progress is hidden before any error handling, so the dialogs below appear without
            // the indicator.
            ShowProgress = false;

            // Check API response
            if (response.HasError)
            {
                // Error codes are matched ignoring case. ModelStateNotValid carries validation
                // errors, which are grouped by property so each field gets all of its messages in
                // one text; a null list is skipped.
                if ("ModelStateNotValid".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    response.ValidationErrors?.GroupBy(o => o.PropertyName).ForEach(ProcessErrorField);
                }
                else if ("OldPasswordIncorect".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    OldPasswordErrorText = _formErrors["OldPasswordIncorect"];
                    OldPasswordShowError = true;
                }
                else if ("InvalidCharacters".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    NewPasswordErrorText = _formErrors["InvalidCharacters"];
                    NewPasswordShowError = true;
                }
                else if ("length_error".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    NewPasswordErrorText = _formErrors["length_error"];
                    NewPasswordShowError = true;
                }
                else if ("InSufficientPermissions".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await ShowDialogAsync(string.Empty, _formErrors["InSufficientPermissions"], Localization.CommonResources.AlertButtonOk);
                }
                else if ("InternetConnectionUnavailable".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    // A missing connection is left to the base class handler, with an empty second
                    // argument.
                    await DefaultProcessErrorCode(response.ErrorCode, "");
                }
                else
                {
                    // Any other code, including rule codes that exist in _formErrors only for
                    // validation errors, shows the generic DEFAULT message in a dialog.
                    await ShowDialogAsync(string.Empty, _formErrors["DEFAULT"], Localization.CommonResources.AlertButtonOk);
                }
            }
            else
            {
                _loggerService.Trace("PageAction", "[Page:ChangePassword] saving new password to secure storage");
                // Credentials are rewritten only when both a username and a password were already
                // stored, so nothing new is stored for users who never saved them.
                if (!string.IsNullOrWhiteSpace(Settings.Username) && !string.IsNullOrWhiteSpace(Settings.Password))
                {
                    Settings.Password = NewPassword;
                    _sharedStorage.SaveToSharedStorage("keyPassword", NewPassword);
                }

                await ShowDialogAsync(string.Empty, "geslo je bilo uspešno spremenjeno.", Localization.CommonResources.AlertButtonOk);
                await System.Threading.Tasks.Task.Delay(100);


                if (RequiredPasswordChange)
                {
                    var navigationParameters = new NavigationParameters();
                    navigationParameters.Add("username", Settings.Username);
                    // Settings.Password holds the new password only if credentials were rewritten
                    // above; otherwise its existing value is passed.
                    navigationParameters.Add("password", Settings.Password);
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", false), navigationParameters, true, true);
                }
                else
                {
                    await _navigationService.GoBackAsync();
                }

                // The analytics event is logged only on success, and only after navigation has
                // been awaited.
                _selfCareAnalytics.LogEvent("user_settings_changed",
                    "type", "user_password"
                    );
            }
        }

        private void ProcessErrorField(IGrouping<string, Bravinor.A1.SelfCare.Model.ValidationError> o)
        {
            // Each error code becomes its _formErrors message, or the DEFAULT message when the
            // code is unknown, followed by a newline; the result selector then trims trailing CR
            // and LF. Example: a NewPassword group with length_error and atleast_one_number yields
            // those two messages on separate lines with no trailing break.
            var result = o.Aggregate(string.Empty, (result, error) => result + (_formErrors.TryGetValue(error.ErrorCode, out var message) ? message : _formErrors["DEFAULT"]) + Environment.NewLine, result => result.TrimEnd('\r', '\n'));
            // Groups keyed by any property other than CurrentPassword or NewPassword produce a
            // text that is never shown.
            switch (o.Key)
            {
                case "CurrentPassword":
                    OldPasswordErrorText = result;
                    OldPasswordShowError = true;
                    break;

                case "NewPassword":
                    NewPasswordErrorText = result;
                    NewPasswordShowError = true;
                    break;
            }
        }

        /// <summary>
        /// Only the presence of the keys matters, not their values. RequiredPasswordChange is
        /// checked before RequiredWeakPasswordChange, and both make the change mandatory, differing
        /// only in the old-password label. Without either key the flag is left as it was.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("RequiredPasswordChange"))
            {
                RequiredPasswordChange = true;
                OldPasswordLabel = "začasno geslo";
            }
            else if (parameters.ContainsKey("RequiredWeakPasswordChange"))
            {
                RequiredPasswordChange = true;
                OldPasswordLabel = "staro geslo";
            }
            else
            {
                OldPasswordLabel = "staro geslo";
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public ChangePasswordViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            // metric logs
            _loggerService.Trace("PageVisit", "ChangePassword");
            _sharedStorage = DependencyService.Get<ISharedStorageService>();
        }
    }
}
