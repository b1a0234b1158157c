/*
 * Backs a page for changing an e-mail address. OnNavigatedTo reads the address data and type from
 * navigation parameters and fills Email and its placeholder, and SendData is enabled while Email
 * is non-empty. On execute, the address is checked against a local pattern, confirmed by the user
 * and sent to the self-care service. Success shows the server message and publishes a
 * ProfileSettings menu selection. Failures go through ProcessErrorCode, which maps known codes to
 * localized dialogs.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.UserAccount;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class EditEmailViewModel : ViewModelBase, INavigatedAware
    {
        /// <summary>
        /// Set from navigation. It chooses which stored address and placeholder OnNavigatedTo
        /// shows.
        /// </summary>
        private ChangeEmailType _changeEmailType;
        private string _email;
        private string _emailPlaceholder;
        /// <summary>
        /// EmailShowError and EmailErrorText drive an inline error for the field. Only the local
        /// pattern check sets them; server errors use dialogs instead.
        /// </summary>
        private bool _emailShowError;
        private string _emailErrorText;

        public EditEmailViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "EditEmail");
            SendData = new DelegateCommand(SendData_Execute, SendData_CanChange);

        }

        public string Email
        {
            get { return _email; }
            set
            {
                SetProperty(ref _email, value);
                SendData.RaiseCanExecuteChanged();
            }
        }

        public string EmailPlaceholder
        {
            get { return _emailPlaceholder; }
            set { SetProperty(ref _emailPlaceholder, value); }
        }

        public bool EmailShowError
        {
            get { return _emailShowError; }
            set { SetProperty(ref _emailShowError, value); }
        }

        public string EmailErrorText
        {
            get { return _emailErrorText; }
            set { SetProperty(ref _emailErrorText, value); }
        }

        protected override string PageName { get; set; } = "sprememba e-naslova";

        public DelegateCommand SendData { get; }

        /// <summary>
        /// Only emptiness is checked here; the address format is checked when the command runs.
        /// </summary>
        private bool SendData_CanChange() => !string.IsNullOrEmpty(Email);

        private async void SendData_Execute()
        {
            if (!Regex.IsMatch(Email, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
            {
                EmailShowError = true;
                EmailErrorText = CommonResources.ErrorInvalidEmail;
                return;
            }

            // Clears an earlier inline error once the pattern passes, before the confirmation
            // dialog.
            EmailShowError = false;

            var result = await ShowDialogAsync("", EditEmailResources.ChangeEmailDialog, CommonResources.AlertButtonNo, CommonResources.AlertButtonYes);
            if (!result) return;
            ShowProgress = true;

            await _selfCareService.VerifyToken();
            var response = await _selfCareService.UpdateEmailAddressesAsync(ChangeEmailType.SubscriberEmailAddress, Email);
            ShowProgress = false;
            if (response.HasError)
            {
                ShowProgress = false;
                ProcessErrorCode(response);
            }
            else
            {
                await ShowDialogAsync("sprememba elektronskega naslova", response.Result?.Message, CommonResources.AlertButtonOk);
                _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("ProfileSettings");
                _selfCareAnalytics.LogEvent("user_settings_changed", "type", "user_email");
            }
        }

        /// <summary>
        /// Known server codes get dedicated messages. OrderValidationError shows the server's own
        /// description, and ModelStateNotValid defers to the first validation error. Anything else
        /// is translated through TranslateErrorCode.
        /// </summary>
        private async void ProcessErrorCode(Domain.Model<OrderResult> response)
        {
            var code = response.ErrorCode;
            switch (code)
            {
                case "ModelStateNotValid":
                    ProcessValidationErrors(response.ValidationErrors);
                    break;
                case "User is not allowed to change email address.":
                    await ShowDialogAsync("napaka", EditEmailResources.UserIsNotAllowed, CommonResources.AlertButtonOk);
                    break;
                case "InvalidEmailAddress":
                    await ShowDialogAsync("napaka", CommonResources.ErrorInvalidEmail, CommonResources.AlertButtonOk);
                    break;
                case "InvalidEmailAddressType":
                    await ShowDialogAsync("napaka", EditEmailResources.InvalidEmailType, CommonResources.AlertButtonOk);
                    break;
                case "OrderValidationError":
                    await ShowDialogAsync("napaka", response.ErrorDescription, CommonResources.AlertButtonOk);
                    break;
                case "OrderInProgress":
                    await ShowDialogAsync("napaka", EditEmailResources.OrderInProgress, CommonResources.AlertButtonOk);
                    break;
                default:
                    await ShowDialogAsync("napaka", TranslateErrorCode(code), CommonResources.AlertButtonOk);
                    break;
            }
        }

        /// <summary>
        /// Reads only the first validation error, so the list must be non-empty, because First
        /// throws on an empty one.
        /// </summary>
        private async void ProcessValidationErrors(System.Collections.Generic.List<ValidationError> validationErrors)
        {
            var error = validationErrors.First().ErrorCode;
            if (error == "InvalidEmailAddress")
            {
                await ShowDialogAsync("napaka", CommonResources.ErrorInvalidEmail, CommonResources.AlertButtonOk);
            }
            else
            {
                await ShowDialogAsync("napaka", TranslateErrorCode(error), CommonResources.AlertButtonOk);
            }
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Nothing is filled unless both EmailData and Type are present. A type outside the
            // three cases leaves Email and the placeholder unset, which keeps SendData disabled.
            if (parameters.ContainsKey("EmailData"))
            {
                EmailAddressesData data = (EmailAddressesData)parameters["EmailData"];
                if (parameters.ContainsKey("Type"))
                {
                    _changeEmailType = (ChangeEmailType)parameters["Type"];
                    switch (_changeEmailType)
                    {
                        case ChangeEmailType.BillEmailAddress:
                            EmailPlaceholder = EditEmailResources.InvoiceEmail;
                            // Assigning Email through the property also re-evaluates SendData, so
                            // a stored address enables the command at once.
                            Email = data.BillEmailAddress;
                            break;

                        case ChangeEmailType.SubscriberEmailAddress:
                            EmailPlaceholder = EditEmailResources.SubscriberEmail;
                            Email = data.SubscriberEmailAddress;
                            break;

                        case ChangeEmailType.UserEmailAddress:
                            EmailPlaceholder = EditEmailResources.UserEmail;
                            Email = data.UserEmailAddress;
                            break;
                    }
                }
            }
        }
    }
}
