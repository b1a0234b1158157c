/*
 * Holds the middle step of password recovery, between requesting a code and choosing a new
 * password. OnNavigatedTo copies the username, verification id and code from the incoming
 * parameters, and the code goes into the editable TempPassword. ActivateCommand is enabled while
 * TempPassword is not blank. It forwards all three values to LostPasswordStepTwo, sending
 * TempPassword as verificationCode. CancelCommand goes back one page.
 */
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Threading.Tasks;
using Xamarin.Forms;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.User;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class LostPasswordStepTempCodeViewModel : ViewModelBase, INavigationAware
    {
        protected override string PageName { get; set; } = "izgubljeno geslo - začasno geslo";
        /// <summary>
        /// Stays 0 if no verificationId parameter arrived, and that 0 is then passed on unchanged.
        /// </summary>
        private long _verificationId;
        private string _username;
        public string Username { get { return _username; } set { SetProperty(ref _username, value); } }
        private string _tempPassword;
        public string TempPassword
        {
            get { return _tempPassword; }
            set { if (SetProperty(ref _tempPassword, value)) { ActivateCommand.RaiseCanExecuteChanged(); } }
        }
        private bool _smsCodeShowError;
        public bool SmsCodeShowError { get { return _smsCodeShowError; } set { SetProperty(ref _smsCodeShowError, value); } }
        private string _smsCodeErrorText;
        public string SmsCodeErrorText { get { return _smsCodeErrorText; } set { SetProperty(ref _smsCodeErrorText, value); } }
        public LostPasswordStepTempCodeViewModel(INavigationService navigationService,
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
            await _navigationService.GoBackAsync();
        }

        private bool ActivateCommand_CanExecute()
        {
            // Blank or whitespace-only codes keep the command disabled. The TempPassword setter
            // refreshes this after each change, including the assignment in OnNavigatedTo.
            return !string.IsNullOrWhiteSpace(_tempPassword);
        }

        private async void ActivateCommand_Execute()
        {
            await Task.Delay(100);
            // Whatever TempPassword holds now, prefilled or edited, is sent as verificationCode.
            // Nothing here compares it with the code that was received.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("LostPasswordStepTwo", false),
                        new NavigationParameters
                        {
                            {"username",_username },
                            {"verificationId",_verificationId },
                            {"verificationCode", _tempPassword }
                        });
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("verificationId"))
            {
                // The direct cast needs the stored value to be a boxed long. A boxed int or any
                // other type throws InvalidCastException.
                _verificationId = (long)parameters["verificationId"];
            }

            if (parameters.ContainsKey("username"))
            {
                // Assigned through the properties so that bindings and the command's enabled state
                // update. A missing key leaves the earlier value in place.
                Username = (string)parameters["username"];
            }

            if (parameters.ContainsKey("verificationCode"))
            {
                TempPassword = (string)parameters["verificationCode"];
            }
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {

        }
    }
}
