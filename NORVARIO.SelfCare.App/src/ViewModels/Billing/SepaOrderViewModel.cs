/*
 * Runs the SEPA order form for activating, deactivating or changing the debit account. The first
 * appearance loads SepaSettings once and keeps the loaded IBAN as _originalIban. OnNavigatedTo
 * receives the requested action, and HandleForm enables and checks the matching radio buttons.
 * Every IBAN change runs ValidateIban, which asks the service to validate the IBAN and supply the
 * BIC. Confirm is enabled for a valid IBAN that differs from the original, and always for
 * deactivation. Confirming writes the IBAN and BIC into the loaded settings and passes them with
 * the action to SepaOrderDisclaimer.
 */
using System;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Services;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class SepaOrderViewModel : ViewModelBase, INavigatedAware
    {
        protected override string PageName { get; set; } = "SEPA trajni nalog";

        private SepaSettings _sepaSettings;
        /// <summary>
        /// Result of the last IBAN validation, read only by ConfirmCommand_CanExecute.
        /// </summary>
        private bool _canConfirm;
        /// <summary>
        /// Set before the settings request is awaited, so later appearances never reload, even when
        /// the first load failed.
        /// </summary>
        private bool _formInitialized;
        /// <summary>
        /// IBAN as loaded from the service. It is null until OnAppearing's load succeeds.
        /// </summary>
        private string _originalIban;
        private string _userAction;

        private bool _areDetailsVisible;
        public bool AreDetailsVisible
        {
            get => _areDetailsVisible;
            set => SetProperty(ref _areDetailsVisible, value);
        }

        private bool _isIbanEnabled;
        public bool IsIbanEnabled
        {
            get => _isIbanEnabled;
            set => SetProperty(ref _isIbanEnabled, value);
        }

        private string _iban;

        public string Iban
        {
            get => _iban;
            set
            {
                // Validation runs only when the value actually changes, so assigning the same IBAN
                // again does not call the service.
                bool hasChange = SetProperty(ref _iban, value);

                if (hasChange)
                {
                    ValidateIban();
                }
            }
        }

        private string _bic;

        public string Bic
        {
            get => _bic;
            set => SetProperty(ref _bic, value);
        }

        private string _debitDay;
        public string DebitDay
        {
            get => _debitDay;
            set => SetProperty(ref _debitDay, value);
        }

        private bool _isRadioActivateEnabled;
        public bool IsRadioActivateEnabled
        {
            get => _isRadioActivateEnabled;
            set => SetProperty(ref _isRadioActivateEnabled, value);
        }

        private bool _isRadioDeactivateEnabled;

        public bool IsRadioDeactivateEnabled
        {
            get => _isRadioDeactivateEnabled;
            set => SetProperty(ref _isRadioDeactivateEnabled, value);
        }

        private bool _isRadioChangeEnabled;
        public bool IsRadioChangeEnabled
        {
            get => _isRadioChangeEnabled;
            set => SetProperty(ref _isRadioChangeEnabled, value);
        }

        private bool _isRadioActivateChecked;
        public bool IsRadioActivateChecked
        {
            get => _isRadioActivateChecked;
            set => SetProperty(ref _isRadioActivateChecked, value);
        }

        private bool _isRadioDeactivateChecked;
        public bool IsRadioDeactivateChecked
        {
            get => _isRadioDeactivateChecked;
            set
            {
                SetProperty(ref _isRadioDeactivateChecked, value);

                if (value)
                {
                    IsIbanEnabled = false;
                    // Restores the loaded IBAN, which runs validation again if the field had been
                    // edited. Before the settings load, this sets the field to null.
                    Iban = _originalIban;
                    _userAction = "deactivate";
                    ConfirmCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private bool _isRadioChangeChecked;
        public bool IsRadioChangeChecked
        {
            get => _isRadioChangeChecked;
            set
            {
                SetProperty(ref _isRadioChangeChecked, value);
                // Unlike deactivation, choosing change keeps whatever IBAN is currently typed.
                if (value)
                {
                    IsIbanEnabled = true;
                    _userAction = "change";
                    ConfirmCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private DelegateCommand _moreDetailsCommand;

        public DelegateCommand MoreDetailsCommand =>
            _moreDetailsCommand ?? (_moreDetailsCommand = new DelegateCommand(MoreDetailsCommand_Execute));

        private DelegateCommand _confirmCommand;

        public DelegateCommand ConfirmCommand =>
            _confirmCommand ??
            (_confirmCommand = new DelegateCommand(ConfirmCommand_Execute, ConfirmCommand_CanExecute));

        public SepaOrderViewModel(INavigationService navigationService, ISelfCareService selfCareService,
            IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics,ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics,loggerService)
        {
            _loggerService.Trace("PageVisit", "SepaOrder");
        }

        private async void ValidateIban()
        {
            // Spaces are removed before the length check. For example, 23 characters with four
            // spaces give 19 and go on to the service. A null value or any other length clears the
            // BIC and disables Confirm without a request.
            var unformattedIban = _iban?.Replace(" ", string.Empty);

            if (unformattedIban?.Length != 19)
            {
                _canConfirm = false;
                Bic = null;

                ConfirmCommand.RaiseCanExecuteChanged();
                return;
            }

            ShowProgress = true;

            // Remembers which value was sent, because the user may keep typing while the request
            // runs.
            var requestedIban = _iban;

            var response = await _selfCareService.ValidateIbanAndGetBicAsync(_iban);

            ShowProgress = false;

            // A response for an IBAN that has since been edited is dropped, so an older reply
            // cannot overwrite the state set for the newer value.
            if (requestedIban != _iban)
            {
                return;
            }

            if (response.HasError)
            {
                _canConfirm = false;
                ConfirmCommand.RaiseCanExecuteChanged();

                // Three error codes have their own messages. Any other code is shown through
                // TranslateErrorCode.
                switch (response.ErrorCode)
                {
                    case "IbanBlacklisted":
                        await _dialogService.DisplayAlertAsync(string.Empty,
                            SepaResources.SepaOrderErrorIbanBanned,
                            CommonResources.AlertButtonOk);
                        break;
                    case "IbanBusiness":
                        await _dialogService.DisplayAlertAsync(string.Empty,
                            SepaResources.SepaOrderErrorIbanBusiness,
                            CommonResources.AlertButtonOk);
                        break;
                    case "WrongIbanFormat":
                        await _dialogService.DisplayAlertAsync(string.Empty,
                            SepaResources.SepaOrderErrorIbanWrong,
                            CommonResources.AlertButtonOk);
                        break;
                    default:
                        await _dialogService.DisplayAlertAsync(string.Empty, TranslateErrorCode(response.ErrorCode),
                            CommonResources.AlertButtonOk);
                        break;
                }

                return;
            }

            Bic = response.Result.Bic;

            // Confirm is allowed only for an IBAN that differs from the loaded one. With no loaded
            // IBAN, the fallback compares the value with itself, so the result is false.
            _canConfirm = !unformattedIban.Equals(_originalIban ?? unformattedIban);

            ConfirmCommand.RaiseCanExecuteChanged();
        }

        private bool ConfirmCommand_CanExecute()
        {
            // Deactivation does not depend on IBAN validation, so it is enabled whatever
            // _canConfirm holds.
            return _canConfirm || "deactivate".Equals(_userAction, StringComparison.OrdinalIgnoreCase);
        }

        private async void ConfirmCommand_Execute()
        {
            // Without loaded settings there is nothing to send, so the command does nothing.
            if (_sepaSettings == null)
            {
                return;
            }

            // Changes the loaded settings object itself, which is then passed on to the disclaimer
            // page.
            _sepaSettings.Iban = Iban;
            _sepaSettings.Bic = Bic;

            await Task.Delay(100);
            await
                _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("SepaOrderDisclaimer"),
                new NavigationParameters
                {
                    {"sepaOrder", _sepaSettings},
                    {"userAction", _userAction}
                });
        }

        private void MoreDetailsCommand_Execute()
        {
            AreDetailsVisible = !AreDetailsVisible;
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();

            if (_formInitialized)
            {
                return;
            }

            _formInitialized = true;
            ShowProgress = true;

            var response = await _selfCareService.GetSepaSettings();

            ShowProgress = false;

            if (response.HasError || response.Result == null)
            {
                await _dialogService.DisplayAlertAsync(string.Empty, TranslateErrorCode(response.ErrorCode),
                    CommonResources.AlertButtonOk);

                return;
            }

            _sepaSettings = response.Result;
            // Iban is assigned before _originalIban, so its setter starts ValidateIban while
            // _originalIban still holds its earlier value.
            _originalIban = Iban = _sepaSettings.Iban;
            Bic = _sepaSettings.Bic;
            DebitDay = _sepaSettings.DayOfDebit;
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("userAction"))
            {
                _userAction = (string) parameters["userAction"];
                // After HandleForm, this extra raise covers the activate case, whose checked
                // setter does not refresh Confirm.
                HandleForm(_userAction);
                ConfirmCommand.RaiseCanExecuteChanged();
            }
            
        }

        private void HandleForm(string userAction)
        {
            // Any other action string changes no radio or field state.
            switch (userAction)
            {
                case "activate":
                    // Chained assignments run right to left, so each checked property's setter,
                    // with its side effects, runs before the flags to its left are set.
                    IsRadioActivateEnabled = IsIbanEnabled = IsRadioActivateChecked = true;
                    IsRadioDeactivateEnabled = IsRadioChangeEnabled = false;
                    break;
                case "deactivate":
                    // Setting IsRadioDeactivateChecked runs its setter, which locks the IBAN
                    // field, restores _originalIban and sets _userAction to deactivate.
                    IsRadioChangeEnabled = IsRadioDeactivateEnabled =
                        IsRadioDeactivateChecked = true;
                    IsIbanEnabled = IsRadioActivateEnabled = false;
                    break;
                case "change":
                    IsRadioChangeEnabled = IsRadioDeactivateEnabled = IsRadioChangeChecked = IsIbanEnabled = true;
                    IsRadioActivateEnabled = false;
                    break;
            }
        }
    }
}
