/*
 * Opens the terms of use in the browser, stores whether the user agreed, and leaves the page. The
 * link command loads the app configuration first when none is cached, so the URL can be found
 * before any login has run. Confirming sets Settings.AgreeToTerms and calls NavigateBack.
 * Rejecting clears the flag and navigates to Login with clearAutologin set.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.ViewModels.General
{
    /// <summary>
    /// Agreement to the app's terms of use: the link opens the terms, confirming records the
    /// agreement and rejecting returns to the login.
    /// </summary>
    public class TermsAndConditionsViewModel : ViewModelBase
    {
        protected override string PageName { get; set; } = "pogoji uporabe";

        public DelegateCommand OpenUriCommand { get; }
        public DelegateCommand ConfirmCommand { get; }
        public DelegateCommand RejectCommand { get; }

        public TermsAndConditionsViewModel(INavigationService navigationService,
                                           ISelfCareService selfCareService,
                                           IPageDialogService dialogService,
                                           ISelfCareAnalytics selfCareAnalytics,
                                           ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "TermsAndConditions");

            OpenUriCommand = new DelegateCommand(OpenUriCommand_Execute);
            ConfirmCommand = new DelegateCommand(ConfirmCommand_Execute);
            RejectCommand = new DelegateCommand(RejectCommand_Execute);
        }

        private async void OpenUriCommand_Execute()
        {
            // A new phone shows the terms before Login has loaded the app's configuration.
            if (XApp.ApplicationConfig == null)
            {
                // A failed call or an empty result leaves ApplicationConfig null, and the tap then
                // opens nothing and shows no message.
                var result = await _selfCareService.GetAppConfigurationAsync();
                if (!result.HasError && result.Result != null)
                {
                    XApp.ApplicationConfig = result.Result;
                }
            }

            var url = XApp.ApplicationConfig?.SelfcareTermsAndConditionsURL;
            if (!string.IsNullOrEmpty(url))
            {
                await Launcher.TryOpenAsync(url);
            }
        }

        private async void ConfirmCommand_Execute()
        {
            // PreLoginChecksViewModel reads this flag on each start to decide whether the terms
            // page comes before the login.
            Settings.AgreeToTerms = true;
            await NavigateBack();
        }

        private async void RejectCommand_Execute()
        {
            Settings.AgreeToTerms = false;
            // The flag is cleared even if it was set before, so the next start shows the terms
            // again. Login is built through NavigationBuilder with the clearAutologin query
            // parameter.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("Login?clearAutologin=true", true));
        }
    }
}
