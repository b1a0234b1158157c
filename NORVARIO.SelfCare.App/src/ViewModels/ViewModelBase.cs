/*
 * Base class for the page view models. It holds the shared services, tracks in IsActive whether
 * the page is visible, and centralises how service responses wrapped in Model<T> are checked and
 * turned into dialogs. Pages call a service, check IsActive, and pass the response to
 * ProcessResponse with callbacks. ProcessResponse picks the error or success path from HasError
 * and lets an onEmptyResult callback claim a result before onSuccess runs. Error texts come from
 * the overridable TranslateErrorCode and from TranslateErrorCodeTitle, and menu-level navigation
 * is published as IEventAggregator events.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels
{
    public abstract class ViewModelBase : BindableBase
    {
        protected readonly INavigationService _navigationService;
        protected readonly ISelfCareService _selfCareService;
        protected readonly IPageDialogService _dialogService;
        protected readonly ISelfCareAnalytics _selfCareAnalytics;
        protected readonly ILoggerService _loggerService;
        protected readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Trace category of a page being opened.
        /// </summary>
        protected const string PageVisit = "PageVisit";

        /// <summary>
        /// Trace category of an action on a page.
        /// </summary>
        protected const string PageAction = "PageAction";

        public bool ExcludePageFromAnalytics;
        protected bool BlockDoubleTapRequest;

        bool _showProgress;

        /// <summary>
        /// Name that SetActiveScreen reports to analytics. Each page supplies its own.
        /// </summary>
        protected abstract string PageName { get; set; }

        /// <summary>
        /// Is used to control visibility of Progress bar
        /// </summary>
        public bool ShowProgress
        {
            get => _showProgress;

            set => SetProperty(ref _showProgress, value);
        }

        /// <summary>
        /// Indicates whether view is visible and active
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// Resolves every service except navigation from the application container. The as casts
        /// yield null if a resolved object does not implement the requested interface.
        /// </summary>
        protected ViewModelBase(INavigationService navigationService)
        {
            _navigationService = navigationService;
            _selfCareService =
                ((XApp)Application.Current).Container.Resolve(typeof(ISelfCareService)) as ISelfCareService;
            _dialogService =
                ((XApp)Application.Current).Container.Resolve(typeof(IPageDialogService)) as IPageDialogService;
            _selfCareAnalytics =
                ((XApp)Application.Current).Container.Resolve(typeof(ISelfCareAnalytics)) as ISelfCareAnalytics;
            _loggerService =
                ((XApp)Application.Current).Container.Resolve(typeof(ILoggerService)) as ILoggerService;
            _eventAggregator =
                ((XApp)Application.Current).Container.Resolve(typeof(IEventAggregator)) as IEventAggregator;
        }

        protected ViewModelBase(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService)
        {
            _navigationService = navigationService;
            _selfCareService = selfCareService;
            _dialogService = dialogService;
            _selfCareAnalytics = selfCareAnalytics;
            _loggerService = loggerService;
            // Only the event aggregator comes from the container here; the other services are the
            // injected ones.
            _eventAggregator =
                ((XApp)Application.Current).Container.Resolve(typeof(IEventAggregator)) as IEventAggregator;
        }

        public async Task DefaultProcessErrorCode(string errorCode, string description = "")
        {
            // This first comparison tolerates a null code, but the StartsWith check below throws
            // on null, so callers must pass a code.
            if ("InternetConnectionUnavailable".Equals(errorCode, StringComparison.OrdinalIgnoreCase))
            {
                await _dialogService.DisplayAlertAsync(string.Empty, CommonResources.NoInternetError,
                    CommonResources.AlertButtonOk);
            }
            else if (errorCode.StartsWith("MAX", StringComparison.Ordinal))
            {
                // Codes starting with upper-case MAX (an ordinal, case-sensitive match) show the
                // caller's description as the message. Any other code gets the generic error.
                await _dialogService.DisplayAlertAsync(string.Empty, description,
                    CommonResources.AlertButtonOk);
            }
            else
            {
                await _dialogService.DisplayAlertAsync(string.Empty, CommonResources.GenericError,
                    CommonResources.AlertButtonOk);
            }
        }

        public async void RestartApp()
        {
            // Short pause before navigating to PreLoginChecks. The method is async void, so
            // callers cannot await it or observe its failures.
            await Task.Delay(100);
            await _navigationService.NavigateAsync("PreLoginChecks");
        }

        protected async Task<T> InvokeServiceWithProgress<T>(Func<Task<T>> webApiDelegate)
        {
            ShowProgress = true;
            // If the delegate throws, the exception propagates and ShowProgress stays true.
            var result = await webApiDelegate.Invoke();
            ShowProgress = false;
            return result;
        }

        protected async Task NoDataAlert()
        {
            await ShowDialogAsync(string.Empty, CommonResources.NoData, CommonResources.AlertButtonOk);
        }

        protected async Task NavigateBack()
        {
            // Uses the same 100 ms pause as the other navigation helpers, then goes one step back.
            await Task.Delay(100);
            await _navigationService.GoBackAsync();
        }

        protected virtual string TranslateErrorCode(string errorCode)
        {
            // All comparisons in this method ignore case. Subclasses may override it to add their
            // own codes.
            if (ErrorCodes.SystemUpgradeInProgress.Equals(errorCode, StringComparison.OrdinalIgnoreCase))
            {
                return CommonResources.SystemUpgradeMessage;
            }
            else if ("InternetConnectionUnavailable".Equals(errorCode, StringComparison.OrdinalIgnoreCase))
            {
                return "mobilni podatki so onemogočeni. poveži se z omrežjem wi-fi " +
                       "ali omogoči mobilne podatke in poskusi znova.";
            }
            else if ("TechnicalError".Equals(errorCode, StringComparison.OrdinalIgnoreCase))
            {
                return "prišlo je do nepričakovane napake. prosimo, poskusi kasneje.";
            }
            else
            {
                // An unknown code is shown in brackets on its own line ahead of the generic text.
                // For example, "X42" gives "[X42]" followed by the generic sentence.
                return $"[{errorCode}]\nprišlo je do nepričakovane napake. prosimo, poskusi kasneje.";
            }
        }

        protected string TranslateErrorCodeTitle(string errorCode)
        {
            if ("InternetConnectionUnavailable".Equals(errorCode, StringComparison.OrdinalIgnoreCase))
            {
                return "ni omrežne povezave";
            }
            else if ("TechnicalError".Equals(errorCode, StringComparison.OrdinalIgnoreCase))
            {
                return "tehnična napaka";
            }
            else
            {
                // Codes without a known title give an empty dialog title.
                return string.Empty;
            }
        }

        public async Task ShowDefaultDialogAsync()
        {
            await _dialogService.DisplayAlertAsync(string.Empty, CommonResources.GenericError, CommonResources.AlertButtonOk);
        }

        public async Task<bool> ShowDialogAsync(string title, string text,
            string cancelButtonText,
            string okButtonText = null)
        {
            _loggerService.Trace("DialogDetails", text);
            // With two buttons the returned bool is true when the okButtonText button is tapped.
            // With one button the method always returns false.
            if (okButtonText != null)
            {
                return await _dialogService.DisplayAlertAsync(title, text, okButtonText, cancelButtonText);
            }
            else
            {
                await _dialogService.DisplayAlertAsync(title, text, cancelButtonText);
                return false;
            }
        }

        /// <summary>
        /// Used for validation of generic responses - handling of basic errors and empty responses.
        /// Custom code can be provided through parameters. The pages name some of them differently:
        /// onErrorNavigateTo is also navigationFailedDelegate, goToLanding or preExecuteAsync;
        /// onEmptyResult is also onSuccessAsync, noContentDelegate, testNoResultFunc,
        /// checkAdditionalError or preConditionCheck; onSuccess is also successDelegate;
        /// showDialogOnError is also showPersistentIssue. handleResultAsync is an awaited success
        /// handler, postExecute runs last on every path. ShowProgress is never changed here, which
        /// setShowProgressOutside states for callers that manage it themselves.
        /// </summary>
        protected async Task ProcessResponse<T>(
            Model<T> response,
            Func<Task> customErrorAlert = null,
            Func<Task> onErrorNavigateTo = null,
            Func<T, Task<bool>> onEmptyResult = null,
            Action<T> onSuccess = null,
            Action onErrorAnalytics = null,
            Action onSuccessAnalytics = null,
            bool showDialogOnError = false,
            Func<Task> navigationFailedDelegate = null,
            Func<Task> goToLanding = null,
            Func<Task> preExecuteAsync = null,
            Func<T, Task<bool>> onSuccessAsync = null,
            Func<T, Task<bool>> noContentDelegate = null,
            Func<T, Task<bool>> testNoResultFunc = null,
            Func<T, Task<bool>> checkAdditionalError = null,
            Func<T, Task<bool>> preConditionCheck = null,
            Action<T> successDelegate = null,
            Func<T, Task> handleResultAsync = null,
            Action postExecute = null,
            bool showPersistentIssue = false,
            bool setShowProgressOutside = false)
        {
            // Each alias chain keeps the first non-null callback in parameter order, so passing
            // both onErrorNavigateTo and goToLanding uses only onErrorNavigateTo. The two flags
            // are OR-ed, so showPersistentIssue true alone turns dialogs on.
            onErrorNavigateTo = onErrorNavigateTo ?? navigationFailedDelegate ?? goToLanding ?? preExecuteAsync;
            onEmptyResult = onEmptyResult ?? onSuccessAsync ?? noContentDelegate ?? testNoResultFunc ?? checkAdditionalError ?? preConditionCheck;
            onSuccess = onSuccess ?? successDelegate;
            showDialogOnError = showDialogOnError || showPersistentIssue;

            if (response.HasError)
            {
                // A customErrorAlert replaces the built-in dialog and runs even when
                // showDialogOnError is false.
                if (customErrorAlert == null)
                {
                    if (showDialogOnError)
                    {
                        // This comparison is case-sensitive, unlike TranslateErrorCode. A matching
                        // code gets the generic Error title instead of one from
                        // TranslateErrorCodeTitle.
                        if (ErrorCodes.SystemUpgradeInProgress.Equals(response.ErrorCode))
                        {
                            await ShowDialogAsync(CommonResources.Error, TranslateErrorCode(response.ErrorCode),
                                CommonResources.AlertButtonOk);
                        }
                        else
                        {
                            await ShowDialogAsync(TranslateErrorCodeTitle(response.ErrorCode),
                                TranslateErrorCode(response.ErrorCode),
                                CommonResources.AlertButtonOk);
                        }
                    }
                }
                else
                {
                    await customErrorAlert.Invoke();
                }

                // Navigation is awaited after the dialog closes, and only then does
                // onErrorAnalytics run.
                if (onErrorNavigateTo != null)
                {
                    await onErrorNavigateTo.Invoke();
                }
                
                onErrorAnalytics?.Invoke();
            }
            else
            {
                // An onEmptyResult that returns true has handled the result itself, and default
                // processing is skipped. A false return or no callback lets onSuccess run, even
                // with a null Result.
                var doDefaultProcessing = onEmptyResult == null || 
                                          await onEmptyResult.Invoke(response.Result) == false;

                //Default processing
                if (doDefaultProcessing)
                {
                    // An exception in onSuccess skips handleResultAsync and onSuccessAnalytics. It
                    // is logged as ParsingResponseFailed and an internal-error dialog is shown
                    // instead.
                    try
                    {
                        onSuccess?.Invoke(response.Result);
                        if (handleResultAsync != null)
                        {
                            await handleResultAsync.Invoke(response.Result);
                        }
                        onSuccessAnalytics?.Invoke();
                    }
                    catch (Exception e)
                    {
                        _loggerService.Error(e, "ParsingResponseFailed");
                        await ShowDialogAsync(CommonResources.Error, CommonResources.InternalAppError, CommonResources.AlertButtonOk);
                    }
                }
            }

            postExecute?.Invoke();
        }

        internal async void SetActiveScreen()
        {
            // A null PageName is sent as an empty string.
            await _selfCareAnalytics.SetActiveScreenAsync(PageName ?? "");
        }

        public virtual void OnAppearing()
        {
            // Pages read IsActive after awaiting a response so they can drop results once the user
            // has left.
            IsActive = true;
        }

        public virtual void OnDisappearing()
        {
            IsActive = false;
        }

        public async Task ReturnToLanding()
        {
            // Yields once, then publishes "Landing" on MenuItemSelectedEvent for its subscriber to
            // switch pages.
            await Task.Yield();
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Landing");
        }
        
        public void ReturnToPaymentSettings()
        {
            // Synchronous counterpart that publishes "PaymentSettings" immediately, without
            // yielding.
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("PaymentSettings");
        }
    }
}
