/*
 * Runs the last registration screen. OnNavigatedTo keeps the username and password passed in, and
 * the navigate command hands them to the Login page with registrationAutoLogin set to true.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class RegistrationCompleteViewModel : ViewModelBase, INavigationAware
    {
        private string _username;
        private string _password;

        protected override string PageName { get; set; } = "registracija - zaključek";

        /// <summary>
        /// Each read builds a new DelegateCommand; it holds no state of its own, so every instance
        /// does the same thing.
        /// </summary>
        public DelegateCommand NavigateCommand
        {
            get
            {
                return new DelegateCommand(NavigateCommand_Execute);
            }
        }

        public RegistrationCompleteViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "RegistrationComplete");
        }

        public async void NavigateCommand_Execute()
        {
            await Task.Delay(100);
            // If OnNavigatedTo received no credentials, both values go to Login as null along with
            // the auto-login flag.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login", true), new NavigationParameters()
            {
                { "username", _username },
                { "password", _password },
                { "registrationAutoLogin", true }
            });
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Each key is copied only when present, so a missing one keeps its earlier value (null on
        /// a fresh instance); a value that is not a string throws on the cast.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            //---Needed data to automatically login user---
            if (parameters.ContainsKey("username"))
                _username = (string)parameters["username"];

            if (parameters.ContainsKey("password"))
                _password = (string)parameters["password"];
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
    }
}
