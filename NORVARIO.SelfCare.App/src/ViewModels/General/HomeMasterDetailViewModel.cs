/*
 * Backs the top bar of the home master-detail page. One command publishes an OpenMenuEvent through
 * the event aggregator, for any subscriber that opens the menu. The other command navigates to the
 * in-app search page. This page is excluded from analytics.
 */
namespace NORVARIO.SelfCare.App.ViewModels.General
{
    using NORVARIO.SelfCare.App.Services;
    using NORVARIO.SelfCare.App.SubcriptionEvents;
    using Prism.Commands;
    using Prism.Events;
    using Prism.Navigation;
    using Prism.Services;
    using System;

    public class HomeMasterDetailViewModel : ViewModelBase
    {
        public DelegateCommand OpenMenuCommand { get; }
        public DelegateCommand SearchCommand { get; }

        protected override string PageName { get; set; } = "Orodna vrstica";

        public HomeMasterDetailViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics,
            IEventAggregator eventAggregator, ILoggerService loggerService): base( navigationService, selfCareService, dialogService, selfCareAnalytics,loggerService)
        {
            // The aggregator is captured by this lambda instead of being stored, since only this
            // command uses it.
            OpenMenuCommand = new DelegateCommand(() =>
            {
                eventAggregator.GetEvent<OpenMenuEvent>().Publish();
            });

            SearchCommand = new DelegateCommand(InAppSearch_Execute, InAppSearch_CanExecute);
            ExcludePageFromAnalytics = true;
        }

        /// <summary>
        /// Search is always enabled, because InAppSearch_CanExecute returns true without any check.
        /// </summary>
        private async void InAppSearch_Execute() => await _navigationService.NavigateAsync("InAppSearch", null, true);

        private bool InAppSearch_CanExecute()
        {
            return true;
        }
    }
}
