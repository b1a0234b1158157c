/*
 * Shows the confirmation after a top-up transfer and builds its message from the phone number and
 * amount passed as navigation parameters. Its close command publishes the TopUpOverview menu
 * entry, and the message is rebuilt on every navigation to the page.
 */
using NORVARIO.SelfCare.App.Localization.Payments;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.Payments
{
    public class TopUpFinishedViewModel : ViewModelBase, INavigatedAware
    {
        private string _topUpTitle;
        public string TopUpTitle
        {
            get => _topUpTitle;
            set => SetProperty(ref _topUpTitle, value);
        }

        private string _topUpSuccessMessage;
        public string TopUpSuccessMessage
        {
            get => _topUpSuccessMessage;
            set => SetProperty(ref _topUpSuccessMessage, value);
        }

        public DelegateCommand CloseCommand { get; }

        protected override string PageName { get; set; } = "polnjenje - potrdilo";

        public TopUpFinishedViewModel(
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
            loggerService.Trace("PageVisit", "TopUpFinished");

            CloseCommand = new DelegateCommand(CloseCommand_Execute);
        }

        public void CloseCommand_Execute()
        {
            // The page change is left to whatever subscribes to MenuItemSelectedEvent; this method
            // only publishes the key.
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("TopUpOverview");
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Both values default to empty, so a missing parameter still formats. For example,
            // Amount "10" with no PhoneNumber gives "10" as format argument 0 and an empty string
            // as argument 1.
            var phoneNumber = string.Empty;
            var amount = string.Empty;
            if (parameters.ContainsKey("PhoneNumber"))
            {
                // A present key with a null value leaves the local null, which the ?? below turns
                // back into an empty string. A non-string value throws on the cast.
                phoneNumber = (string)parameters["PhoneNumber"];
            }
            if (parameters.ContainsKey("Amount"))
            {
                amount = (string)parameters["Amount"];
            }

            // Amount is always format argument 0 and the phone number argument 1; the resource
            // text decides where each appears.
            TopUpSuccessMessage = string.Format(TopUpFinishedResources.TopUpTransferSuccess, amount ?? string.Empty, phoneNumber ?? string.Empty);
        }
    }
}
