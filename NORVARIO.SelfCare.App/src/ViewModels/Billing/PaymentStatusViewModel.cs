/*
 * Shows the outcome of a payment after navigation to this page. OnNavigatedTo reads a top-up flag,
 * an amount and a JSON result object, then picks an icon style and confirmation text from the
 * status in that result. It also logs analytics events for processed and awaiting-confirmation
 * payments and enables the invoice-PDF button only for successful top-ups. The close and
 * create-PDF commands use the top-up flag and transaction id stored there, so they depend on
 * OnNavigatedTo having run first.
 */
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class PaymentStatusViewModel : ViewModelBase, INavigatedAware
    {
        protected override string PageName { get; set; } =  Localization.Billing.PaymentStatusResources.PageTitle;

        /// <summary>
        /// _isError is set by the status handling and, together with _isTopUp, decides whether the
        /// PDF button appears; _isTopUp also picks the page the close command returns to.
        /// </summary>
        bool _isError;
        bool _isTopUp;
        Style _iconSuccessOrFail;
        string _confirmationText;


        public DelegateCommand CloseCommand { get; }
        public DelegateCommand CreateInvoicePdf { get; }

        public Style IconSuccessOrFail
        {
            get => _iconSuccessOrFail;
            set => SetProperty(ref _iconSuccessOrFail, value);
        }

        public string ConfirmationText
        {
            get => _confirmationText;
            set => SetProperty(ref _confirmationText, value);
        }

        public PaymentStatusViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            loggerService?.Trace("PageVisit", "PaymentStatus");
            CloseCommand = new DelegateCommand(CloseCommand_Execute);
            CreateInvoicePdf = new DelegateCommand(CreateInvoicePdf_Execute);
        }

        /// <summary>
        /// Filled from the result JSON in OnNavigatedTo, or set to an empty string if the key was
        /// absent; it is sent with the create-invoice request.
        /// </summary>
        string _transactionId;

        bool _showCreatePdfButton;
        public bool ShowCreatePdfButton
        {
            get => _showCreatePdfButton;
            set => SetProperty(ref _showCreatePdfButton, value);
        }

        /// <summary>
        /// Requests the CreateTopUpInvoice page with the stored transaction id by publishing
        /// MenuItemNavigationParametersEvent; the button is shown only for successful top-ups.
        /// </summary>
        void CreateInvoicePdf_Execute()
        {
            // Send paratmeters to Document Page -> Generate Top Up invoice  
            _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>()
            .Publish(new NavigationParameters
            {
                {"page", "CreateTopUpInvoice"},
                {"transactionId", _transactionId}
            });
        }

        /// <summary>
        /// Publishes the menu item name to return to TopUpOverview after a top-up payment and to
        /// Invoices otherwise.
        /// </summary>
        public void CloseCommand_Execute()
        {
            if (_isTopUp)
                _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("TopUpOverview");
            else
                _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Invoices");
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Without a "result" entry only the flag and the amount are read, and the icon, text and
        /// button are left unchanged.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            string amount = null;
            if (parameters.ContainsKey("IsTopUp"))
            {
                // The value must be a boxed bool; any other type makes this cast throw
                // InvalidCastException.
                _isTopUp = (bool)parameters["IsTopUp"];
            }
            if (parameters.ContainsKey("Amount"))
            {
                amount = (string)parameters["Amount"];
            }
            if (parameters.ContainsKey("result"))
            {
                var result = parameters["result"] as string;
                // The result is a flat JSON object of string values, for example
                // {"status":"Processed","transactionId":"T1"}; any of the three keys missing from
                // it becomes an empty string.
                Dictionary<string, string> resultValue = JsonConvert.DeserializeObject<Dictionary<string, string>>(result);
                var status = resultValue.ContainsKey("status") ? resultValue["status"] : string.Empty;
                _transactionId = resultValue.ContainsKey("transactionId") ? resultValue["transactionId"] : string.Empty;
                var failedReason = resultValue.ContainsKey("failedReason") ? resultValue["failedReason"] : string.Empty;

                _loggerService.Trace("PageAction", $"[Page:PaymentStatus] transactionid: {_transactionId}, status: {status}, failedReason: {failedReason}");

                // An empty transaction id or an empty status is treated as a technical error,
                // whatever the other fields hold.
                if (string.IsNullOrEmpty(_transactionId) || string.IsNullOrEmpty(status))
                {
                    _isError = true;
                    IconSuccessOrFail = (Style)XApp.Current.Resources["Icon_Error"];
                    ConfirmationText = Localization.Billing.PaymentStatusResources.PaymentTechnicalError;
                }
                else
                {

                    // Matching is case-insensitive through ToLower, so "Processed" and "PROCESSED"
                    // both reach the processed case.
                    switch (status.ToLower())
                    {
                        case "processed":
                            _isError = false;
                            IconSuccessOrFail = (Style)XApp.Current.Resources["Icon_CheckmarkFat"];
                            ConfirmationText = Localization.Billing.PaymentStatusResources.PaymentSucesfulMessage;
                            // Top-ups log the amount under "value" and bill payments under
                            // "price"; amount is null when no Amount parameter was passed.
                            if (_isTopUp)
                            {
                                _selfCareAnalytics.LogEvent("ecommerce_purchase",
                                        new Dictionary<string, string> { { "value", amount }, { "currency", "EUR" } });
                                _selfCareAnalytics.LogEvent("elektronsko_polnjenje_ecommerce_purchase",
                                        new Dictionary<string, string> { { "value", amount }, { "currency", "EUR" } });
                            }
                            else
                            {
                                _selfCareAnalytics.LogEvent("ecommerce_purchase",
                                        new Dictionary<string, string> { { "price", amount }, { "currency", "EUR" } });
                                _selfCareAnalytics.LogEvent("monthly_bill_purchase",
                                        new Dictionary<string, string> { { "price", amount }, { "currency", "EUR" } });
                            }
                            break;
                        case "awaitingconfirmation":
                            _isError = false;
                            IconSuccessOrFail = (Style)XApp.Current.Resources["Icon_Warning"];
                            ConfirmationText = Localization.Billing.PaymentStatusResources.AwaitingConfirmationMessage1 +
                                Localization.Billing.PaymentStatusResources.AwaitingConfirmationMessage2 + Localization.Billing.PaymentStatusResources.AwaitingConfirmationMessage3 + $"številka transakcije: {_transactionId}";
                            // Unlike the processed case, both branches here log the amount under
                            // "price".
                            if (_isTopUp)
                            {
                                _selfCareAnalytics.LogEvent("ecommerce_purchase",
                                        new Dictionary<string, string> { { "price", amount }, { "currency", "EUR" } });
                                _selfCareAnalytics.LogEvent("elektronsko_polnjenje_ecommerce_purchase",
                                        new Dictionary<string, string> { { "price", amount }, { "currency", "EUR" } });
                            }
                            else
                            {
                                _selfCareAnalytics.LogEvent("ecommerce_purchase",
                                        new Dictionary<string, string> { { "price", amount }, { "currency", "EUR" } });
                                _selfCareAnalytics.LogEvent("monthly_bill_purchase",
                                        new Dictionary<string, string> { { "price", amount }, { "currency", "EUR" } });
                            }

                            break;
                        case "aborted":
                            _isError = true;
                            IconSuccessOrFail = (Style)XApp.Current.Resources["Icon_Error"];
                            ConfirmationText = Localization.Billing.PaymentStatusResources.PaymentNotSucesfulMessage;
                            break;
                        // Any status other than the three above counts as a failure, and
                        // failedReason picks the text.
                        default:
                            _isError = true;
                            IconSuccessOrFail = (Style)XApp.Current.Resources["Icon_Error"];
                            if (failedReason != null)
                            {
                                // Comparisons are exact and case-sensitive, so only the literals
                                // "Denied" and "Techincal" get their own texts; anything else,
                                // including an empty reason, gets the default text.
                                if (failedReason == "Denied")

                                    ConfirmationText = Localization.Billing.PaymentStatusResources.TransactionFailedDeniedMessage1 +
                                      Localization.Billing.PaymentStatusResources.TransactionFailedDeniedMessage2 + Localization.Billing.PaymentStatusResources.TransactionFailedDeniedMessage3 + $"številka transakcije: {_transactionId}";

                                else if (failedReason == "Techincal")

                                    ConfirmationText = Localization.Billing.PaymentStatusResources.TransactionFailedTechnicalMessage1 +
                                      Localization.Billing.PaymentStatusResources.TransactionFailedTechnicalMessage2 + $"številka transakcije: {_transactionId}";

                                else
                                    ConfirmationText = Localization.Billing.PaymentStatusResources.TransactionFailedDefaultMessage1 +
                                       Localization.Billing.PaymentStatusResources.TransactionFailedDefaultMessage2 + $"številka transakcije: {_transactionId}";
                            }
                            else
                            {
                                ConfirmationText = Localization.Billing.PaymentStatusResources.TransactionFailedDefaultMessage1 +
                                         Localization.Billing.PaymentStatusResources.TransactionFailedDefaultMessage2 + $"številka transakcije: {_transactionId}";
                            }
                            break;

                    }
                }

                // The PDF button is switched on only here, for a top-up that did not end in error;
                // awaiting confirmation counts as not an error.
                if (_isTopUp && !_isError)
                {
                    ShowCreatePdfButton = true;
                }

            }

        }
    }
}
