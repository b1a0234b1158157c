/*
 * Validates and submits a transfer of prepaid credit to another phone number. SendData stays
 * disabled until both the phone number and the amount are non-empty; when run, it normalises and
 * checks the inputs, asks the service to validate the transfer, asks the user to confirm, and then
 * posts it. Every service failure goes through ProcessErrorCode, which picks the dialog text by
 * error code. A successful transfer publishes a navigation event to the finished page and logs two
 * analytics purchase events.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Payments;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.Payments
{
    public class TopUpTransferViewModel : ViewModelBase
    {
        public TopUpTransferViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "TopUpTransfer");
            // The can-execute check is re-evaluated from the PhoneNumber and Amount setters, which
            // raise CanExecuteChanged on every assignment.
            SendData = new Prism.Commands.DelegateCommand(SendData_Execute, SendData_CanExecute);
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

        private string _phoneNumber;
        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                SetProperty(ref _phoneNumber, value);
                (SendData as Prism.Commands.DelegateCommand).RaiseCanExecuteChanged();
            }
        }

        private string _amount;
        public string Amount
        {
            get => _amount;
            set
            {
                SetProperty(ref _amount, value);
                (SendData as Prism.Commands.DelegateCommand).RaiseCanExecuteChanged();
            }
        }

        private string _amountErrorText;
        public string AmountErrorText
        {
            get => _amountErrorText;
            set => SetProperty(ref _amountErrorText, value);
        }

        private bool _amountShowError;
        public bool AmountShowError
        {
            get => _amountShowError;
            set => SetProperty(ref _amountShowError, value);
        }

        /// <summary>
        /// Starts with the default resource text; SendData_Execute compares the message against
        /// this same text to tell whether the user wrote one of their own.
        /// </summary>
        private string _message = TopUpTransferResources.TopUpsTransferMessage;
        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public Prism.Commands.DelegateCommand SendData { get; }

        protected override string PageName { get; set; } = "storitev polni";

        /// <summary>
        /// Checks only that both fields are present; format and range checks happen in
        /// SendData_Execute.
        /// </summary>
        private bool SendData_CanExecute()
        {
            return !string.IsNullOrEmpty(PhoneNumber)
                && !string.IsNullOrEmpty(Amount);
        }

        /// <summary>
        /// Both fields are validated before returning, so phone and amount errors can show at the
        /// same time. The service receives the normalised phone number and the parsed amount, while
        /// the confirm dialog, the finished-page event and the analytics use the raw text as typed.
        /// </summary>
        private async void SendData_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:TopUpTransfer] SendData_Execute");

            bool hasError = false;

            double convertedAmount = 0;
            string phoneNumber = PhoneNumber;

            if (string.IsNullOrEmpty(PhoneNumber))
            {
                PhoneNumberErrorText = CommonResources.ErrorEmpty;
                hasError = true;
                PhoneNumberShowError = true;
            }
            else
            {
                // Keeps only ASCII digits, then replaces a leading 386 country code with a 0; for
                // example, "+386 40 000 000" becomes "38640000000" and then "040000000", which
                // passes the 9-digit check.
                phoneNumber = Regex.Replace(PhoneNumber, "[^0-9]", "");
                if (phoneNumber.StartsWith("386"))
                {
                    phoneNumber = "0" + phoneNumber.Substring(3);
                }

                if (phoneNumber.Length != 9 || !phoneNumber.All(char.IsDigit))
                {
                    PhoneNumberErrorText = CommonResources.ErrorInvalidPhoneNumber;
                    hasError = true;
                    PhoneNumberShowError = true;
                }
                else
                {
                    PhoneNumberShowError = false;
                }
            }

            if (string.IsNullOrEmpty(Amount))
            {
                AmountErrorText = CommonResources.ErrorEmpty;
                hasError = true;
                AmountShowError = true;
            }
            else if (Amount.Length > 2 || !Amount.All(char.IsDigit))
            {
                AmountErrorText = CommonResources.ErrorInvalidNaturalNumber3;
                hasError = true;
                AmountShowError = true;
            }
            else
            {
                try
                {
                    // Accepts only whole values from 1 to 40. "05" parses to 5 and passes, while
                    // "0" or "41" throws into the catch and shows the same error as a parse
                    // failure.
                    convertedAmount = Convert.ToDouble(Amount);
                    if (convertedAmount < 1 || convertedAmount > 40)
                    {
                        throw new Exception();
                    }

                    AmountShowError = false;
                }
                catch
                {
                    AmountErrorText = CommonResources.ErrorInvalidNaturalNumber3;
                    hasError = true;
                    AmountShowError = true;
                }
            }

            if (hasError)
            {
                return;
            }

            string message = this.Message;

            // The untouched default text means the user wrote no message, so an empty string is
            // sent instead.
            if (message == TopUpTransferResources.TopUpsTransferMessage)
            {
                message = string.Empty;
            }

            ShowProgress = true;
            // The server validates the transfer before the user is asked to confirm, so a rejected
            // transfer never reaches the confirmation dialog.
            await _selfCareService.VerifyToken();
            Model<OrderResultModel> topUpTransferValidate = await _selfCareService.ValidateTopUpTransfer(phoneNumber, convertedAmount, message);
            ShowProgress = false;

            if (topUpTransferValidate.HasError)
            {
                ProcessErrorCode(topUpTransferValidate);
                return;
            }

            // Shows the amount and number as the user typed them; declining returns without
            // posting anything.
            bool userConfirmed = await ShowDialogAsync(string.Empty, string.Format(TopUpTransferResources.TransferDialogText, Amount ?? string.Empty, PhoneNumber ?? string.Empty), CommonResources.AlertButtonNo, CommonResources.AlertButtonYes);
            if (!userConfirmed)
            {
                return;
            }

            ShowProgress = true;
            await _selfCareService.VerifyToken();
            Model<OrderResultModel> response = await _selfCareService.PostTopUpsTransferAsync(phoneNumber, convertedAmount, message);
            ShowProgress = false;

            // A transfer fails either at the response level (HasError) or when the order result
            // itself reports IsError; both cases go to ProcessErrorCode.
            if (response.HasError || (response.Result != null && response.Result.IsError))
            {
                ShowProgress = false;
                ProcessErrorCode(response);
            }
            else
            {
                // Navigation to the finished page goes through the event aggregator instead of the
                // navigation service, passing the raw phone and amount text as parameters.
                _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(
                    new Prism.Navigation.NavigationParameters
                    {
                        { "page", "TopUpFinished" },
                        { "PhoneNumber", PhoneNumber },
                        { "Amount", Amount }
                    });

                // Both purchase events carry the same amount text and the currency EUR.
                _selfCareAnalytics.LogEvent("ecommerce_purchase", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "value", Amount },
                    { "currency", "EUR" }
                });

                _selfCareAnalytics.LogEvent("polni_ecommerce_purchase", new System.Collections.Generic.Dictionary<string, string>
                {
                    { "value", Amount },
                    { "currency", "EUR" }
                });
            }

        }

        /// <summary>
        /// Picks the dialog message by error code: the listed service-side rejections show the
        /// description returned with the response, three codes map to dedicated localized texts,
        /// and any other code, including null, goes through TranslateErrorCode. Because the method
        /// is async void, callers carry on without waiting for the dialog to close.
        /// </summary>
        private async void ProcessErrorCode(Model<OrderResultModel> response)
        {
            string code = response.ErrorCode;

            switch (code)
            {
                case "PhoneNumberNotActive":
                case "ExceededMonthlyLimit":
                case "InvalidReceiverState":
                case "PhoneNumberNotPrepaid":
                case "ExceededMaxTopUpsPerDay":
                case "PolniBlocked":
                case "NotEnoughDebit":
                case "OMInvalidRequest":
                case "InvalidSenderState":
                    await ShowDialogAsync("napaka", response.ErrorDescription, CommonResources.AlertButtonOk);
                    break;
                case "OrderDuplicatedError":
                    await ShowDialogAsync("napaka", TopUpTransferResources.OrderDuplicated, CommonResources.AlertButtonOk);
                    break;
                case "OrderInProgress":
                    await ShowDialogAsync("napaka", TopUpTransferResources.OrderInProgress, CommonResources.AlertButtonOk);
                    break;
                case "RecipAndInitMustNotBeSame":
                    await ShowDialogAsync("napaka", TopUpTransferResources.RecipientAndInitiatorMustNotBeSame, CommonResources.AlertButtonOk);
                    break;
                default:
                    await ShowDialogAsync("napaka", TranslateErrorCode(code), CommonResources.AlertButtonOk);
                    break;
            }
        }
    }
}
