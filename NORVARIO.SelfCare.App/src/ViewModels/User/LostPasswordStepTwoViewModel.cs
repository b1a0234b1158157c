/*
 * Completes password recovery. The user types a new password twice, and ActivateCommand sends it,
 * with the verification code and id, to ResetPasswordAsync. OnNavigatedTo stores the username,
 * verification id and code that the temp-code page sends, and none of them is displayed. A
 * mismatch between the two entries, or validation errors from the service, appear inline through
 * the error properties, while other service errors appear as alerts. On success an alert is shown
 * and the app navigates to Login with the username and the new password. CancelCommand goes to
 * Login with clearAutologin=true instead.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class LostPasswordStepTwoViewModel : ViewModelBase, INavigationAware
    {
        protected override string PageName { get; set; } = "izgubljeno geslo - korak 2";
        /// <summary>
        /// _verificationId, _username and _verificationCode are set only in OnNavigatedTo and read
        /// only in ActivateCommand_Execute.
        /// </summary>
        private long _verificationId;
        private string _username;
        private string _verificationCode;
        private string _newPassword;
        public string NewPassword { get { return _newPassword; } set { if (SetProperty(ref _newPassword, value)) { ActivateCommand.RaiseCanExecuteChanged(); } } }
        private string _newPasswordConfirm;
        public string NewPasswordConfirm { get { return _newPasswordConfirm; } set { if (SetProperty(ref _newPasswordConfirm, value)) { ActivateCommand.RaiseCanExecuteChanged(); } } }
        private bool _showPasswordError;
        public bool ShowPasswordError { get { return _showPasswordError; } set { SetProperty(ref _showPasswordError, value); } }
        private bool _showPasswordConfirmError;
        public bool ShowPasswordConfirmError { get { return _showPasswordConfirmError; } set { SetProperty(ref _showPasswordConfirmError, value); } }
        private string _passwordErrorText;
        public string PasswordErrorText { get { return _passwordErrorText; } set { SetProperty(ref _passwordErrorText, value); } }
        private string _passwordConfirmErrorText;
        public string PasswordConfirmErrorText { get { return _passwordConfirmErrorText; } set { SetProperty(ref _passwordConfirmErrorText, value); } }

        public LostPasswordStepTwoViewModel(INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService
            )
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "LostPasswordStepTwo");
        }

        private DelegateCommand _activateCommand;
        public DelegateCommand ActivateCommand => _activateCommand ?? (_activateCommand = new DelegateCommand(ActivateCommand_Execute, ActivateCommand_CanExecute));

        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelCommand_Execute));

        private async void CancelCommand_Execute()
        {
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login?clearAutologin=true", true));
        }

        private bool ActivateCommand_CanExecute()
        {
            // Both entries must be non-blank. This also ensures _newPassword is not null when
            // ActivateCommand_Execute calls Equals on it.
            return (!string.IsNullOrWhiteSpace(_newPassword) && !string.IsNullOrWhiteSpace(_newPasswordConfirm));
        }

        private async void ActivateCommand_Execute()
        {
            // Both inline errors are cleared first, so messages from an earlier attempt do not
            // stay on screen after a new submit.
            ShowPasswordConfirmError = false;
            ShowPasswordError = false;
            // string.Equals is ordinal and case-sensitive, so "Abc1!" and "abc1!" count as
            // different. A mismatch returns before any service call and before ShowProgress
            // changes.
            if (!_newPassword.Equals(_newPasswordConfirm))
            {
                ShowPasswordConfirmError = true;
                PasswordConfirmErrorText = LostPasswordResources.NonMatchingPassword;
                return;
            }

            // Re-entry guard: while a reset request is pending, further taps return here.
            if (ShowProgress)
                return;

            ShowProgress = true;

            var response = await _selfCareService.ResetPasswordAsync(_newPassword, _verificationCode, _verificationId);
            ShowProgress = false;

            if (response.HasError)
            {
                // Only a ModelStateNotValid response with at least one validation error becomes
                // inline text. ModelStateNotValid with no errors skips the other checks and
                // reaches DefaultProcessErrorCode.
                if (response.ErrorCode.Equals("ModelStateNotValid") && response.ValidationErrors?.Any() == true)
                {
                    string errors = string.Empty;
                    // Each known code adds one localized line, unknown codes are skipped, and a
                    // repeated code adds its line again. For example, length_error followed by
                    // atleast_one_number gives two lines separated by a newline.
                    foreach (var validationError in response.ValidationErrors)
                    {
                        if (validationError.ErrorCode == "InvalidCharacters")
                        {
                            errors += LostPasswordResources.ErrorInvalidCharacters + System.Environment.NewLine;
                        }
                        else if (validationError.ErrorCode == "length_error")
                        {
                            errors += LostPasswordResources.ErrorLengthError + System.Environment.NewLine;
                        }
                        else if (validationError.ErrorCode == "atleast_one_upercase_letter")
                        {
                            errors += LostPasswordResources.AtleastOneUpercaseLetter + System.Environment.NewLine;
                        }
                        else if (validationError.ErrorCode == "atleast_one_number")
                        {
                            errors += LostPasswordResources.AtleastOneNumber + System.Environment.NewLine;
                        }
                        else if (validationError.ErrorCode == "atleast_one_specialCharacter")
                        {
                            errors += LostPasswordResources.AtleastOneSpecialCharacter + System.Environment.NewLine;
                        }
                    }

                    // If every code was unknown, there is no text to show inline, so a generic
                    // alert is shown instead.
                    if (errors != string.Empty)
                    {
                        // TrimEnd removes the newline left after the last appended message, so the
                        // error text does not end with an empty row.
                        PasswordErrorText = errors.TrimEnd('\r', '\n');
                        ShowPasswordError = true;
                    }
                    else
                        await _dialogService.DisplayAlertAsync(string.Empty, CommonResources.GenericError, CommonResources.AlertButtonOk);

                    return;
                }
                else if ("SmsCodeExpired".Equals(response.ErrorCode))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, LostPasswordResources.ErrorSmsCodeExpired, CommonResources.AlertButtonOk);
                }
                else if ("WrongSmsVerificationCode".Equals(response.ErrorCode))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, LostPasswordResources.ErrorWrongSmsVerificationCode, CommonResources.AlertButtonOk);
                }
                else
                {
                    await DefaultProcessErrorCode(response.ErrorCode);

                }

                return;
            }
            await _dialogService.DisplayAlertAsync(string.Empty, LostPasswordResources.PasswordChangeSuccess, CommonResources.AlertButtonOk);

            await Task.Delay(100);
            // Unlike CancelCommand, this navigation has no clearAutologin flag. The username and
            // the new password travel as navigation parameters.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true),
                        new NavigationParameters
                        {
                            {"username",_username },
                            {"password", _newPassword }
                        });
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("verificationId"))
            {
                // A missing key leaves its field at the default, 0 for the id and null for the
                // strings, and that default is then sent to ResetPasswordAsync.
                _verificationId = (long)parameters["verificationId"];
            }

            if (parameters.ContainsKey("username"))
            {
                _username = (string)parameters["username"];
            }

            if (parameters.ContainsKey("verificationCode"))
            {
                _verificationCode = (string)parameters["verificationCode"];
            }
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {

        }
    }
}
