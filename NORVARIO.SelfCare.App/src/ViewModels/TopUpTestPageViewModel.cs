/*
 * Requests a top-up order when the pay command runs. On success it stores the returned RedirectUrl
 * and announces it through TopUpTestOrderPreparedEvent. NavigateToStatusPage later hands a payment
 * result to the PaymentStatus page through MenuItemNavigationParametersEvent. The
 * TranslateErrorCode override adds a message for one error code and defers every other code to the
 * base class.
 */
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.ViewModels
{
    public class TopUpTestPageViewModel: ViewModelBase
    {
        public DelegateCommand PayInvoiceCommand { get; }
        protected override string PageName { get; set; } = "Polnjenje - test";

        /// <summary>
        /// Plain auto-property with no change notification, so readers pick it up after
        /// TopUpTestOrderPreparedEvent is published.
        /// </summary>
        public string RedirectUrl { get; set; }

        public TopUpTestPageViewModel(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            PayInvoiceCommand = new DelegateCommand(PayInvoiceCommand_Execute);
        }

        private async void PayInvoiceCommand_Execute()
        {
            ShowProgress = true;
            var response = await _selfCareService.CreateTopUpOrderAsync(
                5.0,
                "040123456");
            await ProcessResponse(
                response,
                onEmptyResult: async result =>
                {
                    // A result whose RedirectUrl is null counts as empty: progress is hidden, the
                    // no-data alert is shown, and returning true skips onSuccess.
                    if (result == null || result.RedirectUrl != null) return false;

                    ShowProgress = false;
                    await NoDataAlert();
                    return true;
                },
                onSuccess: result =>
                {
                    RedirectUrl = result.RedirectUrl;
                    _eventAggregator.GetEvent<TopUpTestOrderPreparedEvent>().Publish();
                },
                onErrorAnalytics: () => { ShowProgress = false; },
                onSuccessAnalytics: null,
                showDialogOnError: true);
        }

        protected override string TranslateErrorCode(string errorCode)
        {
            // This is an exact, case-sensitive match, unlike the base class's case-insensitive
            // comparisons. Every other code falls through to the base text.
            if (errorCode == "AmountLimitExceeded")
            {
                return "Prišlo je do napake pri pripravi naročila. Mesečni limit je presežen.";
            }
            return base.TranslateErrorCode(errorCode);
        }

        public async Task NavigateToStatusPage(string s)
        {
            await Task.Yield();
            var parameters = new NavigationParameters();
            parameters.Add("page", "PaymentStatus");
            parameters.Add("result", s);
            // The parameters go to the event's subscriber rather than to the navigation service.
            // "page" names the target and "result" carries s unchanged.
            _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(
                parameters as INavigationParameters);
        }
    }
}
