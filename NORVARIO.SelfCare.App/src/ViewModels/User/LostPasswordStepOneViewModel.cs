/*
 * Handles the first step of password recovery. The user enters a username, and ActivateCommand
 * asks the service to send a verification code for it. The command is enabled only while Username
 * holds non-whitespace text, and the Username setter re-checks this after each change. On success
 * the view model navigates to LostPasswordStepTempCode with the username, the verification id and
 * the code from the response. On error it shows a message chosen by error code and stays on the
 * page.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class LostPasswordStepOneViewModel : ViewModelBase
    {
        protected override string PageName { get; set; } = "izgubljeno geslo - korak 1";

        private string _username;
        /// <summary>
        /// RaiseCanExecuteChanged runs only when SetProperty reports a real change, so the button
        /// state follows every edit.
        /// </summary>
        public string Username { get { return _username; } set { if (SetProperty(ref _username, value)) { ActivateCommand.RaiseCanExecuteChanged(); } } }

        public LostPasswordStepOneViewModel(INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService
            )
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "LostPasswordStepOne");
        }

        private DelegateCommand _activateCommand;
        /// <summary>
        /// The command is created lazily on first read, so the Username setter can call
        /// RaiseCanExecuteChanged even before the view has bound it.
        /// </summary>
        public DelegateCommand ActivateCommand => _activateCommand ?? (_activateCommand = new DelegateCommand(ActivateCommand_Execute, ActivateCommand_CanExecute));

        private DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new DelegateCommand(CancelCommand_Execute));

        private async void CancelCommand_Execute()
        {
            await Task.Delay(100);
            await _navigationService.GoBackAsync();
        }

        private bool ActivateCommand_CanExecute()
        {
            return !string.IsNullOrWhiteSpace(_username);
        }

        private async void ActivateCommand_Execute()
        {
            // ShowProgress also serves as a re-entry guard: a second tap while the request is
            // pending returns here.
            if (ShowProgress)
                return;

            ShowProgress = true;

            var validateResponse = await _selfCareService.SendVerificationCodeForResetPasswrodAsync(_username);
            // ShowProgress is cleared before the response is inspected, so the progress state has
            // ended before any alert opens.
            ShowProgress = false;

            // A response with no error but a null Result is also treated as a failure. Its
            // ErrorCode goes to DefaultProcessErrorCode unless it matches one of the three codes
            // below.
            if (validateResponse.HasError || validateResponse.Result == null)
            {
                if ("UsernameNotExist".Equals(validateResponse.ErrorCode))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, LostPasswordResources.ErrorUsernameDoesNotExist, Localization.CommonResources.AlertButtonOk);
                }
                else if ("PhoneNumberNotExist".Equals(validateResponse.ErrorCode))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, LostPasswordResources.ErrorPhoneNumberDoesNotExist, Localization.CommonResources.AlertButtonOk);
                }
                else if ("UserTypeNotAllowed".Equals(validateResponse.ErrorCode))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, LostPasswordResources.ErrorUserTypeNotAllowed, Localization.CommonResources.AlertButtonOk);
                }
                else
                {
                    await DefaultProcessErrorCode(validateResponse.ErrorCode);
                }

                return;
            }

            await Task.Delay(100);
            // These keys match the ones LostPasswordStepTempCodeViewModel.OnNavigatedTo reads. The
            // code received here is passed on and prefilled on the next page.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("LostPasswordStepTempCode", false),
                new NavigationParameters { { "username", _username },
                                           { "verificationId", validateResponse.Result.VerificationCodeId },
                                           { "verificationCode", validateResponse.Result.VerificationCode } });

        }
    }
}
