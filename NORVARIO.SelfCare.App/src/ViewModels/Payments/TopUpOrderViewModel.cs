/*
 * Runs a phone top-up order form in which the user enters a phone number, picks an amount and
 * accepts the terms. The SendData command stays disabled until all three are set. On send, the
 * number is normalized and checked locally, and the service then validates the order. The user
 * confirms it in a dialog, the order is created, and the app navigates to the PayInvoice page with
 * the returned redirect URL. Service errors from either the validation or the creation call go
 * through ProcessErrorCode, which picks the dialog text by error code.
 */
using Bravinor.A1.SelfCare.Model.PaymentOrders;
using NORVARIO.SelfCare.App.Localization.Payments;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.ViewModels.Payments
{
    public class TopUpOrderViewModel : ViewModelBase
    {
        protected override string PageName { get; set; } = "elektronsko polnjenje";

        /// <summary>
        /// The amount sent in both service calls and shown in the confirmation text. It is a plain
        /// field, so assigning it raises no change notification and does not re-evaluate SendData.
        /// </summary>
        public int TopUpAmount;
        private string _phoneNumberErrorText;
        public string PhoneNumberErrorText
        {
            get { return _phoneNumberErrorText; }
            set { SetProperty(ref _phoneNumberErrorText, value); }
        }


        private bool _phoneNumberShowError;
        public bool PhoneNumberShowError
        {
            get
            {
                return _phoneNumberShowError;
            }
            set { SetProperty(ref _phoneNumberShowError, value); }
        }
        private string _phoneNumber;
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                SetProperty(ref _phoneNumber, value);
                // Re-queries SendData_CanExecute so the send command enables as soon as the
                // number, amount and terms are all set.
                SendData.RaiseCanExecuteChanged();
            }
        }
        private bool _termsChecked;
        public bool TermsChecked
        {
            get { return _termsChecked; }
            set
            {
                SetProperty(ref _termsChecked, value);
                SendData.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// -1 means no amount is selected, and SendData_CanExecute stays false until the index is 0
        /// or higher.
        /// </summary>
        private int _amountSelectedIndex = -1;
        public int AmountSelectedIndex
        {
            get { return _amountSelectedIndex; }
            set
            {
                SetProperty(ref _amountSelectedIndex, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand SendData { get; }
        public DelegateCommand TermsLinkCommand { get; }

        public TopUpOrderViewModel(INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            // Records a page visit each time the view model is constructed.
            _loggerService.Trace("PageVisit", "TopUpOrder");
            SendData = new DelegateCommand(SendData_Execute, SendData_CanExecute);
            TermsLinkCommand = new DelegateCommand(TermsLinkCommand_Execute);
        }

        async void TermsLinkCommand_Execute()
        {
            // Opens the terms URL taken from the application config.
            await Launcher.TryOpenAsync(XApp.ApplicationConfig.ElectronicTopUpTermsUrl);
        }

        private bool SendData_CanExecute()
        {
            // Only checks that the input is present. The phone number format is validated later,
            // in SendData_Execute.
            return !string.IsNullOrEmpty(PhoneNumber) && AmountSelectedIndex >= 0 && TermsChecked;
        }

        private async void SendData_Execute()
        {
            bool showError = false;
            string phoneNumber = PhoneNumber;
            // Removes every character that is not an ASCII digit, so "+386 41 123 456" becomes
            // "38641123456".
            phoneNumber = Regex.Replace(PhoneNumber, "[^0-9]", "");
            // Replaces a leading 386 country code with a 0, so "38641123456" becomes "041123456".
            if (phoneNumber.StartsWith("386"))
            {
                phoneNumber = "0" + phoneNumber.Substring(3);
            }
            // The normalized number must be exactly 9 digits; "041123456" passes, while "41123456"
            // fails and shows the inline error.
            if (phoneNumber.Length != 9 || !phoneNumber.All(char.IsDigit))
            {
                PhoneNumberErrorText = CommonResources.ErrorInvalidPhoneNumber;
                showError = true;
                PhoneNumberShowError = true;
            }
            else
            {
                // Clears any error shown by an earlier attempt once the number is valid.
                PhoneNumberShowError = false;
            }

            if (showError)
                return;

            ShowProgress = true;
            // Verifies the session token before the first order call.
            await _selfCareService.VerifyToken();
            // Validates the order without creating it, using the normalized number.
            var profileResponse = await _selfCareService.CreateTopUpOrderValidateAsync(TopUpAmount, phoneNumber);
            ShowProgress = false;

            if (profileResponse.HasError)
            {
                ProcessErrorCode(profileResponse);
            }
            else
            {
                // The confirmation text shows the number as the user typed it, not the normalized
                // one. If the dialog returns false, nothing is created.
                if (!await ShowDialogAsync(string.Empty,
                    string.Format(TopUpOrderResources.TransferDialogText, TopUpAmount, PhoneNumber ?? string.Empty),
                    CommonResources.AlertButtonNo,
                    CommonResources.AlertButtonYes))
                    return;

                ShowProgress = true;
                // Creates the order with the same amount and normalized number that were just
                // validated.
                var transferResponse = await _selfCareService.CreateTopUpOrderAsync(TopUpAmount, phoneNumber);
                ShowProgress = false;
                if (transferResponse.HasError)
                {
                    ShowProgress = false;
                    ProcessErrorCode(transferResponse);
                }
                else if (transferResponse.Result == null)
                {
                    // Covers a response with no error but also no result, in which case there is
                    // no redirect URL to follow.
                    await NoDataAlert();
                }
                else
                {
                    PreparePayment(transferResponse.Result.RedirectUrl);
                }
            }
        }

        /// <summary>
        /// Three codes show text from local resources, nine codes show the server's own
        /// ErrorDescription, and any other code is passed through TranslateErrorCode.
        /// </summary>
        private async void ProcessErrorCode(Model<PaymentOrderResponse> response)

        {
            switch (response.ErrorCode)
            {
                case "OrderDuplicatedError":
                    await ShowDialogAsync("napaka",
                         TopUpOrderResources.OrderDuplicated,
                         CommonResources.AlertButtonOk);
                    break;
                case "OrderInProgress":
                    await ShowDialogAsync("napaka",
                         TopUpOrderResources.OrderInProgress,
                         CommonResources.AlertButtonOk);
                    break;
                case "RecipAndInitMustNotBeSame":
                    await ShowDialogAsync("napaka",
                         TopUpOrderResources.RecipientAndInitiatorMustNotBeSame,
                         CommonResources.AlertButtonOk);
                    break;
                case "PhoneNumberNotActive":
                case "ExceededMonthlyLimit":
                case "InvalidReceiverState":
                case "PhoneNumberNotPrepaid":
                case "ExceededMaxTopUpsPerDay":
                case "PolniBlocked":
                case "NotEnoughDebit":
                case "OMInvalidRequest":
                case "InvalidSenderState":
                    await ShowDialogAsync("napaka",
                         response.ErrorDescription,
                         CommonResources.AlertButtonOk);
                    break;
                default:
                    await ShowDialogAsync("napaka",
                         TranslateErrorCode(response.ErrorCode),
                         CommonResources.AlertButtonOk);
                    break;
            }
        }

        private async void PreparePayment(string redirectUrl)
        {
            // Waits 100 ms before navigating.
            await Task.Delay(100);
            // Passes the redirect URL along with IsTopUp set to true to the PayInvoice page.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("PayInvoice", false),
                new NavigationParameters { { "RedirectUrl", redirectUrl }, { "IsTopUp", true } });
        }
    }
}
