/*
 * Verifies a SEPA order by SMS and submits it. OnNavigatedTo keeps the SepaSettings and action
 * from the disclaimer page and requests a code at once, storing its verification id for the later
 * submission. Confirming sends the settings, typed code, id and action to ChangeSepaAsync. Three
 * known code errors show an alert and clear the code. Success or any other error publishes a
 * MenuItemNavigationParametersEvent naming the SepaOrderCompleted page, with isError, userAction
 * and, on success, the server message.
 */
using System;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class SepaOrderSmsVerificationViewModel : ViewModelBase, INavigatedAware
    {
        protected override string PageName { get; set; } = "SEPA trajni nalog - SMS verifikacija";
        
        /// <summary>
        /// Id from the most recent successful code request. It stays 0 until a request succeeds and
        /// keeps its old value if a resend fails.
        /// </summary>
        private long _smsVerificationId;
        private SepaSettings _sepaSettings;
        /// <summary>
        /// Stays "change" when no userAction parameter arrives.
        /// </summary>
        private string _userAction = "change";
        
        private string _smsCode;
        public string SmsCode
        {
            get => _smsCode;
            set
            {
                SetProperty(ref _smsCode, value);
                // Raising CanExecuteChanged on every set keeps the confirm button in step with
                // each change, including the clears after errors and the prefill from
                // SendNewSmsCodeAsync.
                ConfirmSmsCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Backing field for SendNewSmsCommand.
        /// </summary>
        private DelegateCommand _moreDetailsCommand;

        public DelegateCommand SendNewSmsCommand =>
            _moreDetailsCommand ?? (_moreDetailsCommand = new DelegateCommand(SendNewSmsCommand_Execute));

        private DelegateCommand _confirmSmsCommand;

        public DelegateCommand ConfirmSmsCommand =>
            _confirmSmsCommand ?? (_confirmSmsCommand =
                new DelegateCommand(ConfirmSmsCommand_Execute, ConfirmSmsCommand_CanExecute));

        public SepaOrderSmsVerificationViewModel(INavigationService navigationService, ISelfCareService selfCareService,
            IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics,ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics,loggerService)
        {
            _loggerService.Trace("PageVisit", "SepaOrderSmsVerification");
        }

        private async void SendNewSmsCommand_Execute()
        {
            // ShowProgress is true while a send or confirm request is running, so a resend tapped
            // during one is ignored.
            if (ShowProgress)
            {
                return;
            }

            await SendNewSmsCodeAsync();
        }

        private bool ConfirmSmsCommand_CanExecute()
        {
            // Whitespace-only input counts as empty, so Confirm stays disabled until a visible
            // character is entered.
            return !string.IsNullOrWhiteSpace(SmsCode);
        }

        private async void ConfirmSmsCommand_Execute()
        {
            if (ShowProgress)
            {
                return;
            }

            ShowProgress = true;

            var response = await _selfCareService.ChangeSepaAsync(_sepaSettings, SmsCode, _smsVerificationId, _userAction);

            ShowProgress = false;

            if (response.HasError)
            {
                // Error codes are compared case-insensitively. Each of these three keeps the user
                // on this page with an empty code field, ready to retype or request a new code.
                if ("WrongSmsVerificationCode".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, "SMS koda ni pravilna.",
                        CommonResources.AlertButtonOk);

                    SmsCode = null;
                }
                else if ("SmsCodeExpired".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, "SMS koda je potekla.",
                        CommonResources.AlertButtonOk);

                    SmsCode = null;
                }
                else if ("SmsVerificationNotFound".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
                {
                    await _dialogService.DisplayAlertAsync(string.Empty, "prosimo, da zahtevaš novo SMS kodo.",
                        CommonResources.AlertButtonOk);

                    SmsCode = null;
                }
                else
                {
                    // Any other error is passed on as a failed result, and
                    // SepaOrderCompletedViewModel then shows its error sentence for this action.
                    _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(new NavigationParameters
                    {
                        {"page", "SepaOrderCompleted"},
                        {"isError", true},
                        {"userAction", _userAction}
                    });
                }
            }
            else
            {
                // response.Result?.Message may be null, in which case the completed page shows no
                // confirmation text.
                _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(new NavigationParameters
                {
                    {"page", "SepaOrderCompleted"},
                    {"isError", false},
                    {"userAction", _userAction},
                    {"message",response.Result?.Message}
                });
            }
        }

        private async Task SendNewSmsCodeAsync()
        {
            // Clears the old code first, which also disables Confirm until a new code is typed or
            // prefilled.
            SmsCode = null;
            ShowProgress = true;

            var smsVerificationResult = await _selfCareService.SendSmsVerificationCodeAsync("Sepa", null);

            ShowProgress = false;

            if (!smsVerificationResult.HasError && smsVerificationResult.Result != null)
            {
                // When the service returns the code itself, it is filled in, so the user can
                // confirm without typing it.
                if (!string.IsNullOrWhiteSpace(smsVerificationResult.Result?.VerificationCode))
                {
                    SmsCode = smsVerificationResult.Result.VerificationCode;
                }

                _smsVerificationId = smsVerificationResult.Result.VerificationCodeId;
                ConfirmSmsCommand.RaiseCanExecuteChanged();
            }
            else
            {
                // Failures go to the inherited DefaultProcessErrorCode, and the previous
                // verification id stays in place.
                await DefaultProcessErrorCode(smsVerificationResult.ErrorCode);
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("sepaOrder"))
            {
                _sepaSettings = (SepaSettings) parameters["sepaOrder"];
            }

            if (parameters.ContainsKey("userAction"))
            {
                _userAction = (string) parameters["userAction"];
            }

            // A code is requested on every navigation to this page, not only the first.
            await SendNewSmsCodeAsync();
        }
    }
}
