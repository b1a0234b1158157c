/*
 * Lets the user choose which unconfirmed invoice payments to confirm for an account reconnection,
 * then sends the selected invoice numbers with a reconnect id to the self-care service.
 * OnNavigatedTo receives both the id and the raw payment list. It wraps each payment and watches
 * its IsSelected changes, so SendData is enabled only while at least one payment is selected.
 * Success publishes a request for the ReconnectFinished page, failure shows a dialog and then
 * publishes the Invoices menu item, and cancel navigates back.
 */
using NORVARIO.SelfCare.App.Domain.Invoices;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model.Limitations;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace NORVARIO.SelfCare.App.ViewModels.Payments
{
    public class ReconnectConfirmationViewModel : ViewModelBase, INavigatedAware
    {
        private List<CyvotorUnconfirmedPayment> _unconfirmedPayments;
        public List<CyvotorUnconfirmedPayment> UnconfirmedPayments
        {
            get => _unconfirmedPayments;
            set => SetProperty(ref _unconfirmedPayments, value);
        }

        public DelegateCommand SendData { get; }
        public DelegateCommand CancelReconnectCommand { get; }

        protected override string PageName { get; set; } = "potrditev plačila zapadlih računov";

        public ReconnectConfirmationViewModel(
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
            loggerService.Trace("PageVisit", "ReconnectConfirmation");
            SendData = new DelegateCommand(SendData_Execute, SendData_CanExecute);
            CancelReconnectCommand = new DelegateCommand(CancelReconnectCommand_Execute);
        }

        private async void CancelReconnectCommand_Execute()
        {
            await NavigateBack();
        }
        
        /// <summary>
        /// A null list, an empty list and a list with nothing selected all return false.
        /// </summary>
        private bool SendData_CanExecute()
        {
            if (UnconfirmedPayments != null)
                return UnconfirmedPayments.Any(x => x.IsSelected == true);
            return false;
        }

        private async void SendData_Execute()
        {
            // Only the invoice number of each selected payment is sent; the other fields of the
            // wrapper are not used.
            ShowProgress = true;

            var confirmedPayments = new List<UnconfirmedPaymentBase>();
            // When no list was received, the null-conditional skips the loop and an empty list is
            // sent.
            UnconfirmedPayments?.Where(x => x.IsSelected).ForEach(u =>
            {
                confirmedPayments.Add(new UnconfirmedPaymentBase { InvoiceNumber = u.InvoiceNumber });
            });

            // _reconnectId is passed exactly as received and stays null if the navigation
            // parameter was missing.
            var response = await _selfCareService.ReconnectAccount(_reconnectId, confirmedPayments);

            ShowProgress = false;

            if (response.HasError)
            {
                ProcessErrorCode(response);
            }
            else
            {
                _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(
                    new NavigationParameters
                    {
                        { "page", "ReconnectFinished" }
                    });
            }
        }

        /// <summary>
        /// Every branch, including the two named codes, ends by publishing the Invoices menu item
        /// once its dialog has been awaited. Any error therefore moves the user away from this
        /// page.
        /// </summary>
        private async void ProcessErrorCode(Domain.Model<bool> response)
        {
            switch (response.ErrorCode)
            {
                case "InvalidId":
                    await ShowDialogAsync(
                        "napaka",
                        "neveljaven id zahteve",
                        CommonResources.AlertButtonOk);
                    break;
                case "MissingUnconfirmedPayments":
                    await ShowDialogAsync(
                        "napaka",
                        "ni izbranih poravnanih računov",
                        CommonResources.AlertButtonOk);
                    break;
                default:
                    // Unknown codes are passed on together with the server's error description.
                    await DefaultProcessErrorCode(
                        response.ErrorCode,
                        response.ErrorDescription);
                    break;
            }

            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Invoices");
        }

        /// <summary>
        /// Filled in OnNavigatedTo and read when SendData runs.
        /// </summary>
        private string _reconnectId;

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("ReconnectId"))
            {
                _reconnectId = (string)parameters["ReconnectId"];
            }
            if (parameters.ContainsKey("UnconfirmedPayments"))
            {
                // The parameter must be an IList of the model's UnconfirmedPayment; any other type
                // throws on the cast.
                var payments = (IList<Bravinor.A1.SelfCare.Model.Limitations.UnconfirmedPayment>)parameters["UnconfirmedPayments"];

                var ctunconfirmedPayments = new List<CyvotorUnconfirmedPayment>();
                payments.ForEach(payment =>
                {
                    var ctpayment = new CyvotorUnconfirmedPayment(payment);
                    // The handler reacts only to IsSelected, so toggling a row re-evaluates
                    // SendData. The lambda captures this view model and stays attached for as long
                    // as the wrapper exists.
                    ctpayment.PropertyChanged += (object sender, System.ComponentModel.PropertyChangedEventArgs args) =>
                    {
                        if (args.PropertyName == nameof(CyvotorUnconfirmedPayment.IsSelected))
                            SendData.RaiseCanExecuteChanged();
                    };
                    ctunconfirmedPayments.Add(ctpayment);
                });

                // This setter does not call RaiseCanExecuteChanged; only the per-item handlers
                // above do.
                UnconfirmedPayments = ctunconfirmedPayments;
            }
        }

    }
}
