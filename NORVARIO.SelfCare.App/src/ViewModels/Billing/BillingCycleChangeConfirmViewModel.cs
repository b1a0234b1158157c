/*
 * Shows the result of a billing-cycle change once the page is navigated to. OnNavigatedTo reads
 * "isError", picks an error or checkmark icon style from the application resources, and sets the
 * confirmation text either to the passed "message" or to a localized text chosen by "errorCode" in
 * ProcessErrorCode. CloseCommand hands control to the base class's ReturnToPaymentSettings. The
 * other two navigation callbacks are empty, so nothing is kept or cleaned up when leaving.
 */
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    /// <summary>
    /// Shows the outcome of a billing-cycle change; everything displayed comes from the navigation
    /// parameters that BillingCycleViewModel publishes.
    /// </summary>
    public class BillingCycleChangeConfirmViewModel : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Defaults to false on a new instance, so when "isError" is missing the success path is
        /// taken and "message" becomes the text.
        /// </summary>
        private bool _isError;
        private Style _iconSuccessOrFail;
        private string _confirmationText;

        protected override string PageName { get; set; } = BillingCycleChangeConfirmResources.PageTitle;

        public DelegateCommand CloseCommand { get; }

        public Style IconSuccessOrFail
        {
            get { return _iconSuccessOrFail; }
            set { SetProperty(ref _iconSuccessOrFail, value); }
        }

        public string ConfirmationText
        {
            get { return _confirmationText; }
            set { SetProperty(ref _confirmationText, value); }
        }

        public BillingCycleChangeConfirmViewModel(INavigationService navigationService,
                                                  ISelfCareService selfCareService,
                                                  IPageDialogService dialogService,
                                                  ISelfCareAnalytics selfCareAnalytics,
                                                  ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            loggerService.Trace("PageVisit", "BillingCycleChangeConfirm");
            CloseCommand = new DelegateCommand(CloseCommand_Execute);
        }

        /// <summary>
        /// Closing goes back to the payment settings, where the billing cycle is shown.
        /// </summary>
        public void CloseCommand_Execute()
        {
            ReturnToPaymentSettings();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without this key the icon is left unset; only the confirmation text is assigned.
            if (parameters.ContainsKey("isError"))
            {
                // Unboxing requires the parameter to hold a bool; any other type throws
                // InvalidCastException here.
                _isError = (bool)parameters["isError"];
                // Both styles are looked up by key in the app-wide resources, so a missing key
                // throws KeyNotFoundException.
                IconSuccessOrFail = _isError
                                        ? (Style)Application.Current.Resources["Icon_Error"]
                                        : (Style)Application.Current.Resources["Icon_CheckmarkFat"];
            }

            // On success the text is the server's message; on error it is built from the code.
            ConfirmationText = _isError
                                   ? ProcessErrorCode(parameters.ContainsKey("errorCode") ? (string)parameters["errorCode"] : null,
                                                      parameters.ContainsKey("errorDescription") ? (string)parameters["errorDescription"] : null)
                                   : (parameters.ContainsKey("message") ? (string)parameters["message"] : null);
        }

        /// <summary>
        /// Builds the error message for a failed change of the billing day.
        /// </summary>
        private string ProcessErrorCode(string errorCode, string errorDescription)
        {
            // A null or unrecognized code falls through to the generic text; for example
            // "OrderInProgress" yields the in-progress message, while "SomethingElse" yields the
            // generic error.
            switch (errorCode)
            {
                case "OrderDuplicatedError":
                    return BillingCycleChangeConfirmResources.BillingCycleOrderDuplicated;
                case "OrderInProgress":
                    return BillingCycleChangeConfirmResources.BillingCycleOrderInProgress;
                case "OrderValidationError":
                    // Only this case uses errorDescription; string.Format inserts an empty string
                    // when it is null.
                    return string.Format(BillingCycleChangeConfirmResources.BillingCycleOrderValidationError, errorDescription);
                case "InvalidBillingCycleId":
                    return BillingCycleChangeConfirmResources.BillingCycleInvalidBillingCycleId;
                case "notempty_error":
                    return BillingCycleChangeConfirmResources.BillingCycleNotEmptyError;
                // Also reached when the navigation parameters carried no "errorCode" at all.
                default:
                    return BillingCycleChangeConfirmResources.BillingCycleGenericError;
            }
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
    }
}
