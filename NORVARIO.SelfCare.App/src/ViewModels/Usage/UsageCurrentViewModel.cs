/*
 * Loads the current billing-cycle usage summary each time the page appears and exposes it as
 * bindable values: the cycle's start and end dates, how far through the cycle the customer is (0
 * to 1), the amount so far, and empty-state flags. OnAppearing chooses one of two service calls
 * based on application configuration and shows the progress indicator around the wait. It then
 * takes the first summary returned, formats it, and publishes UsageCurrentDataAvailableEvent only
 * when the fields have been filled. An empty or missing result turns on the no-data state, and any
 * other error goes to the base class's error-code handling.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Usage;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model.Usage;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NORVARIO.SelfCare.App.ViewModels.Usage
{
    public class UsageCurrentViewModel : ViewModelBase
    {
        /// <summary>
        /// First summary from the last successful load; stays null until one arrives.
        /// </summary>
        public QuickUsageModel QuickUsageModel;

        private double _billingProgress;
        public double BillingProgress
        {
            get => _billingProgress;
            set => SetProperty(ref _billingProgress, value);
        }

        private string _quickUsageAmount;
        public string QuickUsageAmount
        {
            get => _quickUsageAmount;
            set => SetProperty(ref _quickUsageAmount, value);
        }

        private string _startProgressDate;
        public string StartProgressDate
        {
            get => _startProgressDate;
            set => SetProperty(ref _startProgressDate, value);
        }

        private string _endProgressDate;
        public string EndProgressDate
        {
            get => _endProgressDate;
            set => SetProperty(ref _endProgressDate, value);
        }

        /// <summary>
        /// Date labels are formatted with Slovenian month names in "d. MMM" form: the day number, a
        /// dot, then the abbreviated month.
        /// </summary>
        private readonly CultureInfo _slSi = new CultureInfo("sl-SI");
        /// <summary>
        /// Starts with the normal period caption and is later replaced by a no-data or
        /// missing-period message.
        /// </summary>
        private string _billingPeriodLabel = UsageCurrentResources.BillingPeriod;

        public string BillingPeriodLabel
        {
            get => _billingPeriodLabel;
            set => SetProperty(ref _billingPeriodLabel, value);
        }

        private bool _isCallsFrameVisible;
        public bool IsCallsFrameVisible
        {
            get => _isCallsFrameVisible;
            set => SetProperty(ref _isCallsFrameVisible, value);
        }

        private bool _isMessagesFrameVisible;
        public bool IsMessagesFrameVisible
        {
            get => _isMessagesFrameVisible;
            set => SetProperty(ref _isMessagesFrameVisible, value);
        }

        private bool _isDataFrameVisible;
        public bool IsDataFrameVisible
        {
            get => _isDataFrameVisible;
            set => SetProperty(ref _isDataFrameVisible, value);
        }

        private bool _isUnitsFrameVisible;
        public bool IsUnitsFrameVisible
        {
            get => _isUnitsFrameVisible;
            set => SetProperty(ref _isUnitsFrameVisible, value);
        }

        private bool _noData;

        public bool NoData
        {
            get => _noData;
            set => SetProperty(ref _noData, value);
        }

        protected override string PageName { get; set; } = "trenutna poraba";

        public UsageCurrentViewModel(INavigationService navigationService, ISelfCareService selfCareService,
            IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "UsageCurrent");
        }

        /// <summary>
        /// Runs again on every appearance, so the values are fetched fresh each time and nothing
        /// from an earlier load is cleared first.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();

            ShowProgress = true;
            Model<List<QuickUsageModel>> result;
            // With no configuration loaded, the standard overview call is used.
            if (XApp.ApplicationConfig != null && XApp.ApplicationConfig.GOU4Active)
            {
                result = await _selfCareService.GetUsageOverviewGou4Async();
            }
            else
            {
                result = await _selfCareService.GetUsageOverviewAsync();
            }
            ShowProgress = false;

            // Success path: no error and at least one item; only the first item is used.
            if (!result.HasError && result.Result?.Any() == true)
            {
                QuickUsageModel = result.Result.FirstOrDefault();
                // The assignment sets NoData to whether the first element is null, and the check
                // uses that result, so a list whose first item is null shows the no-data state.
                if (NoData = QuickUsageModel == null)
                {
                    BillingPeriodLabel = CommonResources.NoData;
                    return;
                }

                var start = QuickUsageModel.BillingCycleStartDate;
                var end = QuickUsageModel.BillingCycleEndDate;
                if (start != null && end != null)
                {
                    StartProgressDate = start.Value.ToString("d. MMM", _slSi);
                    EndProgressDate = end.Value.ToString("d. MMM", _slSi);
                }
                else
                {
                    // When either date is missing, the date labels keep whatever they held before
                    // and only the caption changes.
                    BillingPeriodLabel = UsageCurrentResources.Message_NoBillingPeriodData;
                }

                // Turns a percentage into a 0–1 progress value, with null becoming 0; anything
                // above 100 is capped, so 150 gives 1.
                double billingProgress = QuickUsageModel.DaysPassedInBillingCyleInProcents / 100 ?? 0;
                BillingProgress = billingProgress > 1 ? 1 : billingProgress;

                // Without a total, QuickUsageAmount keeps its previous text.
                if (QuickUsageModel.TotalAmount.HasValue)
                    QuickUsageAmount = HelperFunctions.GetCurrency(QuickUsageModel.TotalAmount, "€");

                // Subscribers are told only after every field has been set, and never on the
                // no-data or error paths.
                _eventAggregator.GetEvent<UsageCurrentDataAvailableEvent>().Publish();
                return;
            }

            // Reached when an error is flagged or the list is empty; an empty or null list shows
            // no-data even if an error was also reported.
            if (result.Result == null || !result.Result.Any())
            {
                NoData = true;
                BillingPeriodLabel = CommonResources.NoData;
                return;
            }

            // An error that still came back with items is handed to the shared error-code
            // handling.
            await DefaultProcessErrorCode(result.ErrorCode);
        }
    }
}
