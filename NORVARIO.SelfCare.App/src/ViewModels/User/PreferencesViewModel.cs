/*
 * Backs the profile preferences page. It shows the app version and exposes two commands. One opens
 * the terms-and-conditions URL from the application configuration through Launcher. The other
 * navigates to ChangeAppTheme.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.User;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class PreferencesViewModel : ViewModelBase
    {
        protected override string PageName { get; set; } = "Nastavitve profila";
        /// <summary>
        /// Built once from XApp.AppVersion when the view model is created.
        /// </summary>
        public string AppVersionText { get; } = $"Verzija {XApp.AppVersion}";

        public DelegateCommand ChangeAppThemeCommand { get; }
        /// <summary>
        /// The expression-bodied getter creates a new command on every read, while
        /// ChangeAppThemeCommand is created once in the constructor.
        /// </summary>
        public DelegateCommand TermsLinkCommand => new DelegateCommand(TermsLinkCommand_Execute);

        private void TermsLinkCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Preferences] TermsLinkCommand_Execute");

            // The task from TryOpenAsync is not awaited, so the command returns before the launch
            // attempt finishes and its result is not checked.
            Launcher.TryOpenAsync(XApp.ApplicationConfig.SelfcareTermsAndConditionsURL);
        }

        public PreferencesViewModel(INavigationService navigationService) : base(navigationService)
        {
            this.ChangeAppThemeCommand = new DelegateCommand(ChangeAppThemeCommand_Execute);

            // The null-conditional call skips tracing when _loggerService is null.
            _loggerService?.Trace("PageVisit", "Preferences");
        }


        private async void ChangeAppThemeCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Preferences] ChangeAppThemeCommand_Execute");

            await Task.Delay(100);

            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("ChangeAppTheme", false));
        }
    }
}
