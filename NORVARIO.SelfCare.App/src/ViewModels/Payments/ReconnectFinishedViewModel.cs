/*
 * Shows a success message after an account reconnection and offers a close command that returns to
 * the Invoices menu entry. The message is reloaded from a resource on every navigation to the
 * page, and the navigation parameters themselves are not read.
 */
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.Payments
{
    public class ReconnectFinishedViewModel : ViewModelBase, INavigatedAware
    {
        private string _successMessage;
        public string SuccessMessage
        {
            get => _successMessage;
            set => SetProperty(ref _successMessage, value);
        }

        public DelegateCommand CloseCommand { get; }

        protected override string PageName { get; set; } = "ponovni vklop razmerja";

        public ReconnectFinishedViewModel(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService)
            : base(navigationService,
                selfCareService,
                dialogService,
                selfCareAnalytics,
                loggerService)
        {
            // The logger is called null-conditionally here, so a null logger only skips this
            // trace.
            loggerService?.Trace("PageVisit", "ReconnectFinished");
            CloseCommand = new DelegateCommand(CloseCommand_Execute);
        }

        public void CloseCommand_Execute()
        {
            // Close publishes the "Invoices" menu key on the event aggregator instead of calling
            // the navigation service; the subscriber to MenuItemSelectedEvent performs the page
            // change.
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Invoices");
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Set on every arrival, so returning to the page restores the same resource text.
            SuccessMessage = ReconnectFinishedResources.ReconnectSuccessMessage;
        }
    }
}
