/*
 * Confirms or changes the user's email address. OnNavigatedTo loads the current address from the
 * "Email" parameter and remembers it. SendData checks the format with a regex and asks for
 * confirmation. It then either submits a new address or requests another verification mail for the
 * unchanged one. ProcessErrorCode maps server error codes to specific dialogs, and both success
 * and cancel return to the landing page.
 */
using Bravinor.A1.SelfCare.Model.UserAccount;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class EmailVerificationViewModel : ViewModelBase, INavigatedAware
    {
        private string _email;
        /// <summary>
        /// Address as received on navigation. It is compared on send to choose between updating the
        /// address and resending the verification mail.
        /// </summary>
        private string _originalEmail;
        private bool _emailShowError;
        private string _emailErrorText;

        public string Email
        {
            get { return _email; }
            set
            {
                SetProperty(ref _email, value);
                SendData.RaiseCanExecuteChanged();
            }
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

        public DelegateCommand CancelEmailVerification { get; }
        public DelegateCommand SendData { get; }

        protected override string PageName { get; set; } = "potrditev e-naslova";

        public EmailVerificationViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService
        ) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "EmailVerification");

            CancelEmailVerification = new DelegateCommand(CancelEmailVerification_Execute);
            SendData = new DelegateCommand(SendData_Execute, SendData_CanChange);
        }

        private async void SendData_Execute()
        {
            string emailPattern = @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            // A format failure sets the error and returns before any dialog or server call.
            if (!Regex.IsMatch(Email, emailPattern))
            {
                EmailShowError = true;
                EmailErrorText = CommonResources.ErrorInvalidEmail;
                return;
            }
            else
                EmailShowError = false;

            bool userResponse = await ShowDialogAsync(string.Empty, EmailVerificationResources.VerificationEmailDialog, CommonResources.AlertButtonNo, CommonResources.AlertButtonYes);

            if (!userResponse)
                return;

            ShowProgress = true;
            await _selfCareService.VerifyToken();
            Model<string> response;

            // If no "Email" parameter arrived, _originalEmail is null, so any entered address goes
            // through UpdateEmail.
            if (Email != _originalEmail)
            {
                response = await _selfCareService.UpdateEmail(Email);
            } else
            {
                response = await _selfCareService.ResendVerificationEmail();
            }

            ShowProgress = false;

            if (response.HasError)
            {
                ShowProgress = false;
                ProcessErrorCode(response);
            } else
            {
                await ShowDialogAsync("potrditveni e-mail", EmailVerificationResources.VerificationEmailSuccess, CommonResources.AlertButtonOk);
                await ReturnToLanding();
            }
        }

        private async void ProcessErrorCode(Model<string> response)
        {
            string errorCode = response.ErrorCode;

            switch (errorCode)
            {
                case "ModelStateNotValid":
                    ProcessValidationErrors(response.ValidationErrors);
                    break;

                // Matched as a literal server message rather than a short code.
                case "User is not allowed to change email address.":
                    await ShowDialogAsync("napaka", EmailVerificationResources.UserIsNotAllowed, CommonResources.AlertButtonOk);
                    break;

                case "InvalidEmailAddress":
                    await ShowDialogAsync("napaka", CommonResources.ErrorInvalidEmail, CommonResources.AlertButtonOk);
                    break;

                // Shows the server's own description instead of a local text.
                case "OrderValidationError":
                    await ShowDialogAsync("napaka", response.ErrorDescription, CommonResources.AlertButtonOk);
                    break;

                case "OrderInProgress":
                    await ShowDialogAsync("napaka", EmailVerificationResources.OrderInProgress, CommonResources.AlertButtonOk);
                    break;

                default:
                    await ShowDialogAsync("napaka", TranslateErrorCode(errorCode), CommonResources.AlertButtonOk);
                    break;
            }
        }

        private async void ProcessValidationErrors(System.Collections.Generic.List<Bravinor.A1.SelfCare.Model.ValidationError> validationErrors)
        {
            // Only the first validation error is reported, and the list must not be empty.
            string errorCode = validationErrors.First().ErrorCode;

            if (errorCode == "InvalidEmailAddress")
            {
                await ShowDialogAsync("napaka", CommonResources.ErrorInvalidEmail, CommonResources.AlertButtonOk);
            }
            else
                await ShowDialogAsync("napaka", TranslateErrorCode(errorCode), CommonResources.AlertButtonOk);
        }

        private bool SendData_CanChange()
        {
            // Only an empty field disables the command. Format is checked on execute, so an
            // invalid address can be reported through EmailShowError.
            return !string.IsNullOrEmpty(Email);
        }

        private async void CancelEmailVerification_Execute()
        {
            // Cancel returns to the landing page without calling the server.
            await ReturnToLanding();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("Email"))
            {
                Email = (string)parameters["Email"];
                _originalEmail = Email;
            }
        }
    }
}
