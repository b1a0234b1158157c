/*
 * Backs the invoice payment page by exposing a title and an amount. NavigateToStatusPage turns a
 * payment outcome into a navigation request for the PaymentStatus page. That request is published
 * as MenuItemNavigationParametersEvent on the event aggregator rather than sent through the
 * navigation service.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain.Invoices;
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.Payments
{
    public class PayInvoiceViewModel : ViewModelBase
    {
        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        protected sealed override string PageName { get; set; } = PayInvoiceResources.PayInvoiceTitle;

        /// <summary>
        /// A plain auto-property with no change notification. NavigateToStatusPage forwards
        /// whatever value it holds at call time.
        /// </summary>
        public string Amount { get; set; }

        public PayInvoiceViewModel(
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
            _loggerService.Trace("PageVisit", "PayInvoice");

            // Title is copied from PageName once, here, so any later change to PageName does not
            // reach Title.
            Title = PageName;
        }

        /// <summary>
        /// The result is forwarded under the key "result", alongside "page", "IsTopUp" and
        /// "Amount"; these keys are what the event's subscriber receives.
        /// </summary>
        public async Task NavigateToStatusPage(string s, bool isTopUp)
        {
            // Yielding first makes the method return to its caller before the publish runs as a
            // continuation.
            await Task.Yield();

            _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(new NavigationParameters
            {
                { "page", "PaymentStatus" },
                { "result", s },
                { "IsTopUp", isTopUp },
                { "Amount", Amount }
            });
        }
    }
}
