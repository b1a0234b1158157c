/*
 * Backs the invoices page: it loads the customer's bills and a reconnect eligibility check each
 * time the page appears. It exposes commands to download a bill or its detailed breakdown as PDF,
 * start payment of a bill, enable a payment delay, open an explanation link and go to reconnect
 * confirmation. OnAppearing verifies the token, then starts GetData and ReconnectEligibilityCheck
 * without awaiting them, so both run side by side and each drops its result if the page is no
 * longer active. GetData fills Bills, which the pay command later searches by bill id. The
 * eligibility check stores the unconfirmed payments and id that the reconnect command passes on.
 */
using Bravinor.A1.SelfCare.Model.Bills;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Billing;
using NORVARIO.SelfCare.App.Domain.System;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Localization;
using Bravinor.A1.SelfCare.Model.PaymentOrders;
using Bravinor.A1.SelfCare.Model.Limitations;
using System.Collections.Generic;
using Xamarin.Forms;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class InvoicesViewModel : ViewModelBase
    {
        /// <summary>
        /// Set by GetData's handlers and read by PayInvoiceCommand_Execute to find the paid bill's
        /// amount, month and year; it is null until one of those handlers sets it.
        /// </summary>
        public BillModel Bills;
        /// <summary>
        /// Filled by ReconnectEligibilityCheck and cleared again in its onSuccess handler;
        /// ReconnectContractCommand_Execute navigates only when this holds at least one payment.
        /// </summary>
        IList<UnconfirmedPayment> _unconfirmedPayments;
        /// <summary>
        /// Id of the eligibility check result, passed as ReconnectId to the confirmation page
        /// together with the stored payments.
        /// </summary>
        string _reconnectId;

        bool _isEligibleToReconnect;
        /// <summary>
        /// Set to true at the start of each eligibility check, so it reads true while that request
        /// is pending; only the check's onSuccess handler sets it to false.
        /// </summary>
        public bool IsEligibleToReconnect
        {
            get => _isEligibleToReconnect;
            set => SetProperty(ref _isEligibleToReconnect, value);
        }

        bool _showPaymentDelayOption;
        /// <summary>
        /// Mirrors PaymentDelay of the last bills response handled by GetData's onSuccess, and is
        /// false when that response is null.
        /// </summary>
        public bool ShowPaymentDelayOption
        {
            get => _showPaymentDelayOption;
            set => SetProperty(ref _showPaymentDelayOption, value);
        }

        public DelegateCommand<string> PayInvoiceCommand { get; }
        public DelegateCommand<string> GetInvoicePdf { get; }
        public DelegateCommand OpenInvoiceExplanation { get; }
        public DelegateCommand<DetailedInvoiceRequest> GetDetailedInvoicePdf { get; }
        public DelegateCommand ReconnectContractCommand { get; }
        public DelegateCommand PaymentDelayCommand { get; }
        protected override string PageName { get; set; } = InvoicesResources.PageTitle;

        /// <summary>
        /// Logs the page visit once per view model instance and binds each command to its handler;
        /// none is given a can-execute check, so each stays enabled.
        /// </summary>
        public InvoicesViewModel(INavigationService navigationService)
            : base(navigationService)
        {
            _loggerService.Trace("PageVisit", "Invoices");

            PayInvoiceCommand = new DelegateCommand<string>(PayInvoiceCommand_Execute);
            GetInvoicePdf = new DelegateCommand<string>(GetInvoicePdf_Execute);
            GetDetailedInvoicePdf = new DelegateCommand<DetailedInvoiceRequest>(GetDetailedInvoicePdf_Execute);
            ReconnectContractCommand = new DelegateCommand(ReconnectContractCommand_Execute);
            PaymentDelayCommand = new DelegateCommand(PaymentDelayCommand_Execute);
            OpenInvoiceExplanation = new DelegateCommand(OpenInvoiceExplanation_Execute);
        }

        private void OpenInvoiceExplanation_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Invoices] OpenInvoiceExplanation_Execute");
            // The returned task is discarded, so the command returns at once and whether the link
            // actually opened is not checked.
            _ = Launcher.TryOpenAsync("https://www.telco.example/spoznaj-racun");
        }

        async void ReconnectContractCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Invoices] ReconnectContractCommand_Execute");

            // Nothing happens when the eligibility check stored no payments, which includes the
            // null list left after its onSuccess handler ran.
            if (_unconfirmedPayments != null &&
                _unconfirmedPayments.Any())
            {
                await Task.Delay(100);
                // The confirmation page receives the stored payment list and the check id as
                // navigation parameters.
                await _navigationService.NavigateAsync(
                    NavigationBuilder.BuildNavigation(page: "ReconnectConfirmation"),
                    new NavigationParameters
                    {
                        { "UnconfirmedPayments", _unconfirmedPayments },
                        { "ReconnectId", _reconnectId },
                    });
            }
        }

        async void PaymentDelayCommand_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Invoices] PaymentDelayCommand_Execute");

            // The request is sent only when the user accepts the confirmation dialog; cancelling
            // leaves everything unchanged.
            if (await _dialogService.DisplayAlertAsync(
                title: "vklop odloga",
                message: InvoicesResources.PaymentDelayConfirmText,
                accept: CommonResources.ButtonConfirm,
                cancel: CommonResources.ButtonCancel))
            {
                ShowProgress = true;

                Model<bool> response = await _selfCareService.PaymentDelayAsync();

                ShowProgress = false;

                // A failed request shows its code as translated by TranslateErrorCode below, so
                // codes such as AmountLimitExceeded get this page's own texts.
                if (response.HasError)
                {
                    _ = await _dialogService.DisplayAlertAsync(
                        title: CommonResources.Error,
                        message: TranslateErrorCode(response.ErrorCode),
                        accept: CommonResources.AlertButtonOk);
                }
                else
                {
                    await _dialogService.DisplayAlertAsync(
                        title: string.Empty,
                        message: InvoicesResources.PaymentDelaySuccessText,
                        accept: CommonResources.AlertButtonOk);
                    // Calling OnAppearing reloads bills and eligibility, so ShowPaymentDelayOption
                    // is refreshed from the server after the delay is enabled.
                    OnAppearing();
                }
            }
        }

        async void GetDetailedInvoicePdf_Execute(DetailedInvoiceRequest arg)
        {
            _loggerService.Trace("PageAction", "[Page:Invoices] GetDetailedInvoicePdf_Execute");

            // Without storage permission the handler stops before showing progress or calling the
            // service.
            var hasStoragePermission = await PermissionChecks.HasStoragePermissions(_dialogService, CommonResources.NeedStoragePermissions);

            if (!hasStoragePermission)
            {
                return;
            }

            ShowProgress = true;

            Model<global::System.IO.Stream> fileStream = await _selfCareService.GetDetailedBillPdfAsync(arg.BillId, arg.Ban, arg.Ben, arg.Service, arg.ServiceType);

            await ProcessResponse(
                response: fileStream,
                onSuccessAsync: async result =>
                {
                    // A non-null stream returns false and goes on to saving; a null stream hides
                    // progress, shows the no-data alert and returns true.
                    if (result != null)
                    {
                        return false;
                    }

                    ShowProgress = false;
                    await NoDataAlert();

                    return true;
                },
                onSuccess: async result =>
                {
                    // The whole stream is read into a byte array before anything is written to
                    // storage.
                    byte[] imageData = HelperFunctions.ReadFully(result);

                    var fileWriter = DependencyService.Get<IFileDownload>();

                    // The file name is the given prefix followed by the bill id and ".pdf". The
                    // callback passed to Save lets the file writer hide progress itself.
                    FileSaveResult fileSaveResult = fileWriter.Save(string.Format("{0}.pdf", "razclenjen_racun_" + arg?.BillId), imageData, out string errorMessage, () => ShowProgress = false);

                    if (!fileSaveResult.Success)
                    {
                        _loggerService.Trace("FileSaveError", $"[Page:Invoices] FilePath: {fileSaveResult.FilePath}, FileName: {fileSaveResult.FileName}, ErrorMessage: {fileSaveResult.ErrorMessage}");
                        ShowProgress = false;
                        // Error code -1 gets an explanation that includes the writer's out error
                        // message, or an empty string when that is null; any other failure shows
                        // the generic save error.
                        if (fileSaveResult.ErrorCode == -1)
                        {
                            await _dialogService.DisplayAlertAsync(
                                title: CommonResources.Explanation,
                                message: string.Format(CommonResources.UnableToViewPdfFile, errorMessage ?? string.Empty),
                                accept: CommonResources.AlertButtonOk
                            );
                        }
                        else
                        {
                            await _dialogService.DisplayAlertAsync(
                                    title: CommonResources.Error,
                                    message: InvoicesResources.FileSaveError,
                                    accept: CommonResources.AlertButtonOk
                                );
                        }
                    }
                },
                postExecute: () =>
                {
                    // Progress was switched on by this handler itself, as setShowProgressOutside
                    // is true, and postExecute switches it off again.
                    ShowProgress = false;
                },
                setShowProgressOutside: true
            );
        }

        /// <summary>
        /// Same flow as the detailed download, but the service call needs only the bill id.
        /// </summary>
        async void GetInvoicePdf_Execute(string arg)
        {
            _loggerService.Trace("PageAction", "[Page:Invoices] GetInvoicePdf_Execute");

            var hasStoragePermission = await PermissionChecks.HasStoragePermissions(_dialogService, CommonResources.NeedStoragePermissions);

            if (!hasStoragePermission)
            {
                return;
            }

            ShowProgress = true;

            Model<global::System.IO.Stream> fileStream = await _selfCareService.GetBillPdfAsync(arg);

            await ProcessResponse(
                response: fileStream,
                onSuccessAsync: async result =>
                {
                    if (result != null)
                    {
                        return false;
                    }

                    ShowProgress = false;
                    await NoDataAlert();

                    return true;
                },
                onSuccess: async result =>
                {
                    byte[] imageData = HelperFunctions.ReadFully(result);

                    var fileWriter = DependencyService.Get<IFileDownload>();

                    // For example, bill id 123 gives the file name racun_123.pdf.
                    FileSaveResult fileSaveResult = fileWriter.Save(string.Format("{0}.pdf", "racun_" + arg), imageData, out string errorMessage, () => ShowProgress = false);

                    if (!fileSaveResult.Success)
                    {
                        _loggerService.Trace("FileSaveError", $"[Page:Invoices] FilePath: {fileSaveResult.FilePath}, FileName: {fileSaveResult.FileName}, ErrorMessage: {fileSaveResult.ErrorMessage}");
                        ShowProgress = false;
                        if (fileSaveResult.ErrorCode == -1)
                        {
                            await _dialogService.DisplayAlertAsync(
                                title: CommonResources.Explanation,
                                message: string.Format(CommonResources.UnableToViewPdfFile, errorMessage ?? string.Empty),
                                accept: CommonResources.AlertButtonOk
                            );
                        }
                        else
                        {
                            await _dialogService.DisplayAlertAsync(
                                    title: CommonResources.Error,
                                    message: InvoicesResources.FileSaveError,
                                    accept: CommonResources.AlertButtonOk
                                );
                        }
                    }
                },
                postExecute: () =>
                {
                    ShowProgress = false;
                },
                setShowProgressOutside: true
            );
        }

        /// <summary>
        /// The service creates a payment order for the bill, run with progress by
        /// InvokeServiceWithProgress; the order's redirect URL is then opened on the PayInvoice
        /// page.
        /// </summary>
        async void PayInvoiceCommand_Execute(string billId)
        {
            Model<PaymentOrderResponse> response = await InvokeServiceWithProgress<Model<PaymentOrderResponse>>(
                () => _selfCareService.CreatePaymentOrderAsync(billId));

            await ProcessResponse(
                response: response,
                onSuccessAsync: async result =>
                {
                    // Returning false whenever a redirect URL is present lets the onSuccess path
                    // below navigate. A null order, or one with no redirect URL, is treated here
                    // as "no data" and reported with NoDataAlert.
                    if (result != null && result.RedirectUrl != null)
                    {
                        return false;
                    }

                    await NoDataAlert();

                    return true;
                },
                onSuccess: async result =>
                {
                    // First throws when no bill in Bills has this id, so the command depends on
                    // GetData having loaded the same bills the user picks from.
                    var bill = Bills.BillInfos
                            .First(o => o.BillId == billId);
                    // The en culture makes the decimal separator a point whatever the device
                    // language, e.g. 12.5 becomes "12.50" and 0.4 becomes "0.40".
                    var amount = bill?.Amount.ToString("#0.00",
                                new System.Globalization.CultureInfo("en"));

                    await Task.Delay(100);
                    await _navigationService.NavigateAsync(
                        NavigationBuilder.BuildNavigation(page: "PayInvoice"),
                        new NavigationParameters
                        {
                            { "RedirectUrl", result.RedirectUrl },
                            { "Amount", amount }
                        }
                    );

                    // Three analytics events are logged once navigation returns, each with the
                    // same formatted amount and EUR as currency; the item name combines the bill's
                    // month and year.
                    _selfCareAnalytics.LogEvent("add_to_cart", new Dictionary<string, string> {
                        { "item_id", "bill_payment" },
                        { "item_name", $"Račun {bill?.Month} {bill?.Year}" },
                        { "item_category", "monthly_bill" },
                        { "price", amount },
                        { "currency", "EUR" }
                    });

                    _selfCareAnalytics.LogEvent("begin_checkout", new Dictionary<string, string> {
                        { "price", amount },
                        { "currency", "EUR" }
                    });

                    _selfCareAnalytics.LogEvent("monthy_bill_begin_checkout", new Dictionary<string, string> {
                        { "price", amount },
                        { "currency", "EUR" }
                    });
                },
                setShowProgressOutside: true);
        }

        async void GetData()
        {
            // Loads the bill list; the IsActive check below drops the response when the page was
            // left while the request was running.
            _loggerService.Trace("PageAction", "[Page:Invoices] GetData");

            Model<BillModel> response = await _selfCareService.GetBillsAsync();

            if (!IsActive) return;

            await ProcessResponse(
                    response: response,
                    preExecuteAsync: () => ReturnToLanding(),
                    onSuccessAsync: async result =>
                    {
                        // A null result, or one with at least one bill, returns false. A non-null
                        // result with a null or empty bill list is stored here and announced with
                        // BillsReceivedEvent, and ShowPaymentDelayOption is not updated on that
                        // path.
                        if (result == null ||
                        (result.BillInfos != null && result.BillInfos.Any()))
                        {
                            return false;
                        }

                        Bills = result;
                        await Task.Yield();

                        _eventAggregator.GetEvent<BillsReceivedEvent>().Publish();

                        return true;
                    },
                    onSuccess: result =>
                    {
                        // result can be null here, because the check above returns false for it,
                        // so ShowPaymentDelayOption falls back to false.
                        Bills = result;
                        ShowPaymentDelayOption = result?.PaymentDelay ?? false;

                        // Subscribers are notified only after Bills has been assigned, so they can
                        // read the new list through the public field.
                        _eventAggregator.GetEvent<BillsReceivedEvent>().Publish();
                    },
                    setShowProgressOutside: true);
        }

        async void ReconnectEligibilityCheck()
        {
            _loggerService.Trace("PageAction", "[Page:Invoices] ReconnectEligibilityCheck");

            // Set before the request, so the reconnect option counts as available until a response
            // turns it off.
            IsEligibleToReconnect = true;

            Model<EligibilityCheck> response = await _selfCareService.ReconnectEligibilityCheck();

            if (!IsActive) return;

            await ProcessResponse(
                    response: response,
                    onSuccessAsync: async result =>
                    {
                        // && binds tighter than ||, so the last two tests form one condition.
                        // False is returned when there is no result, no change is possible, or a
                        // non-null payment list is empty; a possible change with a null list still
                        // reaches the store below.
                        if (result == null ||
                        !result.IsChangePossible ||
                        result.UnconfirmedPayments != null &&
                        !result.UnconfirmedPayments.Any())
                        {
                            return false;
                        }

                        _unconfirmedPayments = result.UnconfirmedPayments;
                        _reconnectId = result.Id;

                        // Stays true when payments were stored, keeping the reconnect option
                        // available.
                        IsEligibleToReconnect = true;

                        await Task.Yield();

                        return true;
                    },
                    onSuccess: result =>
                    {
                        // This path clears eligibility and any stored payments, so the reconnect
                        // command does nothing until a later check stores them again.
                        IsEligibleToReconnect = false;
                        _unconfirmedPayments = null;
                    },
                    setShowProgressOutside: false);
        }

        /// <summary>
        /// Exact, case-sensitive matches on the service's error codes map to this page's texts; any
        /// other code, null included, goes to the base translation.
        /// </summary>
        protected override string TranslateErrorCode(string errorCode)
        {
            switch (errorCode)
            {
                case "NotFound":
                    return InvoicesResources.DocumentMissing;

                case "BillNotFound":
                    return InvoicesResources.ErrorBillNotExists;

                case "notempty_error":
                    return InvoicesResources.ErrorNoBillGiven;

                case "OrderDuplicatedError":
                    return InvoicesResources.ErrorOrderDuplicated;

                case "OrderInProgress":
                    return InvoicesResources.ErrorOrderInProgress;

                case "OrderValidationError":
                    return InvoicesResources.ErrorValidation;

                case "AmountLimitExceeded":
                    return InvoicesResources.ErrorLimitReached;

                default: return base.TranslateErrorCode(errorCode);
            }
        }

        public async override void OnAppearing()
        {
            base.OnAppearing();

            // Progress is turned on before the token check, and the two loads below are started
            // without awaiting them.
            ShowProgress = true;

            await _selfCareService.VerifyToken();

            ReconnectEligibilityCheck();

            GetData();
        }
    }
}
