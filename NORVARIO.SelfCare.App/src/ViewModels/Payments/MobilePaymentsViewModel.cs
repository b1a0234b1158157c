/*
 * Loads the user's mobile payments each time the page appears and exposes them as an observable
 * list, or sets NoData when the response carries none. OnAppearing is the only entry point, so
 * there are no commands and the data is fetched again on every appearance.
 */
using System;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Usage;
using NORVARIO.SelfCare.App.Domain.System;
using NORVARIO.SelfCare.App.Exceptions;
using Device = Xamarin.Forms.Device;
using Payment = Bravinor.A1.SelfCare.Model.Payment;

namespace NORVARIO.SelfCare.App.ViewModels.Payments
{
    public class MobilePaymentsViewModel : ViewModelBase
    {
        private ObservableCollection<Payment> _paymentsList;
        public ObservableCollection<Payment> PaymentsList
        {
            get => _paymentsList;
            set => SetProperty(ref _paymentsList, value);
        }

        private bool _noData;

        public bool NoData
        {
            get => _noData;
            set => SetProperty(ref _noData, value);
        }

        protected override string PageName { get; set; } = "mobilna plačila";

        public MobilePaymentsViewModel(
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
            _loggerService.Trace("PageVisit", "MobilePayments");
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();

            // The progress flag covers only the service call and is cleared before the result is
            // inspected.
            ShowProgress = true;

            Domain.Model<MobilePayments> response = await _selfCareService.GetUsageMobilePaymentsExAsync();

            ShowProgress = false;

            // A successful response with at least one payment fills the list. Any response whose
            // Result or Payments is null or empty sets NoData, whether or not it has an error.
            // Only an error response that still carries payments reaches DefaultProcessErrorCode.
            if (!response.HasError && (response.Result?.Payments?.Any() ?? false))
            {
                // A new collection instance replaces the old one, so SetProperty sees a different
                // value and raises the change for the whole list.
                PaymentsList = new ObservableCollection<Payment>(response.Result.Payments);
            }
            else if (!(response.Result?.Payments?.Any() ?? false))
            {
                NoData = true;
            }
            else
            {
                await DefaultProcessErrorCode(response.ErrorCode, "");
            }
        }
    }
}
