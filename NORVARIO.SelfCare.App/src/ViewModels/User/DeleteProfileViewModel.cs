/*
 * Lets the user delete their profile after entering the password and confirming in a dialog.
 * DeleteProfileCommand_Execute checks the field locally, calls ISelfCareService.DeleteUserAsync
 * and maps its error codes, through _formErrors, to a message under the password field. On success
 * it clears the fingerprint and automatic login settings, the cached user profile and the service
 * instance, then navigates to Login with clearAutologin=true.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.User;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class DeleteProfileViewModel : ViewModelBase
    {
        private readonly Dictionary<string, string> _formErrors = new Dictionary<string, string>
        {
            {"UserNotAuthorizedForThisApplication", "nimaš pravic za prijavo v izbrano aplikacijo!"},
            {"WrongUsernamePassword", "uporabniško ime in geslo se ne ujemata!"},
            {"DEFAULT", "prišlo je do nepričakovane napake. prosimo, poskusi kasneje."}
        };

        protected override string PageName { get; set; } = "izbris profila";

        private string _password;
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        private bool _passwordShowError;
        public bool PasswordShowError
        {
            get => _passwordShowError;
            set => SetProperty(ref _passwordShowError, value);
        }

        private string _passwordErrorText;
        public string PasswordErrorText
        {
            get => _passwordErrorText;
            set => SetProperty(ref _passwordErrorText, value);
        }

        /// <summary>
        /// Created once in the constructor with no CanExecute, so the handler itself must reject
        /// empty input.
        /// </summary>
        public DelegateCommand DeleteProfileCommand { get; }
        
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public DeleteProfileViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) 
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            // metric logs
            _loggerService.Trace("PageVisit", "DeleteProfile");

            DeleteProfileCommand = new DelegateCommand(DeleteProfileCommand_Execute);
        }
        
        private async void DeleteProfileCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:DeleteProfile] DeleteProfileCommand_Execute");

            // Check if some fields are empty
            PasswordShowError = false;
            // A null or blank password sets the error flag and stops before the confirmation
            // dialog. The required message is written either way but is visible only while the
            // flag is set.
            PasswordShowError = string.IsNullOrWhiteSpace(Password);
            PasswordErrorText = "podatek je obvezen!";

            // Exit if any error
            if (PasswordShowError) return;


            // Check with User
            var executeDeletion = await ShowDialogAsync(string.Empty, DeleteProfileResources.DeleteProfileConfirmDialog, Localization.CommonResources.AlertButtonNo, Localization.CommonResources.AlertButtonYes);

            // Declining the confirmation returns without calling the service and leaves the form
            // as it is.
            if (executeDeletion)
            {
                ShowProgress = true;
                var deleteResult = await _selfCareService.DeleteUserAsync(Password);
                ShowProgress = false;

                if (deleteResult.HasError)
                {
                    PasswordShowError = true;

                    // Codes are matched exactly and case-sensitively, unlike the change-password
                    // page. Any other code, including null, shows the DEFAULT message.
                    switch (deleteResult.ErrorCode)
                    {
                        case "UserNotAuthorizedForThisApplication":
                            PasswordErrorText = _formErrors["UserNotAuthorizedForThisApplication"];
                            break;
                        case "WrongUsernamePassword":
                            PasswordErrorText = _formErrors["WrongUsernamePassword"];
                            break;
                        default:
                            PasswordErrorText = _formErrors["DEFAULT"];
                            break;
                    }
                }
                else
                {
                    // Local login state is cleared first: fingerprint login goes back to its
                    // undefined value, automatic login is turned off and the cached profile is
                    // dropped. Then the application's self-care service instance is reset.
                    Settings.FingerprintAssistedLogin = Settings.FingerprintUndefined;
                    Settings.AutoLogin = false;
                    XApp.UserProfile = null;
                    ((XApp)XApp.Current).ResetSelfcareServiceInstance();
                    await Task.Delay(100);
                    // After a 100 ms pause, navigation goes to Login with clearAutologin=true in
                    // the query string.
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login?clearAutologin=true", true));

                }
            }      
        }
    }
}
