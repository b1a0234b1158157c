/*
 * Minimal page view model that forwards its injected services to ViewModelBase and adds no
 * commands or state of its own.
 */
using Prism.Navigation;
using NORVARIO.SelfCare.App.Services;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels
{
    public class MainPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Left null, so SetActiveScreen reports an empty screen name for this page.
        /// </summary>
        protected override string PageName { get; set; } 
        
        public MainPageViewModel(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService) : base(navigationService, selfCareService, dialogService,
            selfCareAnalytics, loggerService)
        {
        }
    }
}
