/*
 * Loads past usage analysis when the page appears and turns it into a list of side-by-side period
 * comparisons for the view. OnAppearing calls the self-care service and then does one of three
 * things: sets NoData, hands the error code to the base error handler, or passes the periods to
 * MapResponse. MapResponse sorts the periods newest first and builds one overview for each pair of
 * neighbouring periods. It uses GetMonthString for the month headers and GetUsageOrDefault for
 * each formatted value, and writes "/" for a missing side. The finished list and PageCount are
 * exposed as properties that raise change notification through SetProperty.
 */
using Bravinor.A1.SelfCare.Model.Usage;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NORVARIO.SelfCare.App.Services;
using Prism.Navigation;
using Prism.Services;
using NORVARIO.SelfCare.App.Domain.Usage;

namespace NORVARIO.SelfCare.App.ViewModels.Usage
{
    public class UsagePast2ViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Holds one overview per comparison step; MapResponse replaces the whole list rather than
        /// editing it in place.
        /// </summary>
        private List<MobilePastUsageOverview> _pastUsageList;
        public List<MobilePastUsageOverview> PastUsageList
        {
            get => _pastUsageList;
            set => SetProperty(ref _pastUsageList, value);
        }

        /// <summary>
        /// Counts returned periods, not overview items: with three periods it is 3 while
        /// PastUsageList holds two items.
        /// </summary>
        private int _pageCount;
        public int PageCount
        {
            get => _pageCount;
            set => SetProperty(ref _pageCount, value);
        }

        /// <summary>
        /// Set true only when the service call succeeds but returns a null or empty period list.
        /// </summary>
        private bool _noData;

        public bool NoData
        {
            get => _noData;
            set => SetProperty(ref _noData, value);
        }

        private string _monthLeft;

        public string MonthLeft
        {
            get => _monthLeft;
            set => SetProperty(ref _monthLeft, value);
        }

        private string _monthRight;

        public string MonthRight
        {
            get => _monthRight;
            set => SetProperty(ref _monthRight, value);
        }

        #endregion

        protected override string PageName { get; set; } = "pretekla poraba";

        /// <summary>
        /// Gives the Slovenian month names and the comma decimal separator used in formatted
        /// volumes.
        /// </summary>
        private readonly CultureInfo _slSi = new CultureInfo("sl-SI");

        /// <summary>
        /// Characteristic type keys looked up in each period's value list; GetUsageOrDefault
        /// matches them ignoring case, while the title lookups in MapResponse use plain Equals,
        /// which is case-sensitive.
        /// </summary>
        private readonly string CallsInsideObratra = "CallsInsideObratra";
        private readonly string CallsOutside = "CallsOutside";
        private readonly string CallsToFixLines = "CallsToFixLines";
        private readonly string InternationalCalls = "InternationalCalls";
        private readonly string RoamingCalls = "RoamingCalls";
        private readonly string NrOfSentSMS = "NrOfSentSMS";
        private readonly string NrOfSentRoamingSMS = "NrOfSentRoamingSMS";
        private readonly string DataVolume = "DataVolume";
        private readonly string RoamingDataVolume = "RoamingDataVolume";



        public UsagePast2ViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            // Logged once when the view model is constructed, not on each appearance.
            _loggerService.Trace("PageVisit", "UsagePast");
        }

        public override async void OnAppearing()
        {
            ShowProgress = true;

            var response = await _selfCareService.GetUsageAnalysisAsync();

            // Cleared right after the await and before the result is inspected, so the indicator
            // also hides on the error path.
            ShowProgress = false;

            // The first branch needs no error and at least one period; the null-conditional chain
            // with ?? false treats a missing Result or data list as no data instead of throwing.
            if (!response.HasError && (response.Result?.UsageAnalysisData?.Any() ?? false))
            {
                // Set before mapping, so it is in place even if MapResponse ends up assigning
                // nothing.
                PageCount = response.Result.UsageAnalysisData.Count;
                MapResponse(response.Result.UsageAnalysisData);
            }
            else if (!response.HasError && ((response.Result?.UsageAnalysisData == null) || response.Result.UsageAnalysisData.Count == 0))
            {
                NoData = true;
            }
            else
            {

                // This branch is reached whenever HasError is set, with or without data.
                await DefaultProcessErrorCode(response.ErrorCode ?? string.Empty);
            }

        }

        private void MapResponse(IList<UsageCounter> usageAnalysisData)
        {
            var list = new List<MobilePastUsageOverview>();
            // Periods are compared as strings, so newest-first order holds because they share the
            // fixed-width year-month form that GetMonthString also requires; later steps index
            // orderedData, while usageAnalysisData is used only for counts.
            var orderedData = usageAnalysisData.OrderByDescending(o => o.Period).ToArray();

            // With a single period there is nothing to compare against, so every right-hand value
            // is "/" and both chevrons are hidden.
            if (usageAnalysisData.Count == 1)
            {
                var data = orderedData[0];
                var item = new MobilePastUsageOverview()
                {
                    Step = 1,
                    ShowLeftChevron = false,
                    ShowRightChevron = false,
                    MonthLeft = GetMonthString(data.Period),
                    MonthRight = "/",
                    CallsInsideLeft = GetUsageOrDefault(CallsInsideObratra, data.UsageCharacteristicValueList),
                    CallsInsideRight = "/",
                    CallsInsideTitle = data.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsInsideObratra))?.CharacteristicDescription,
                    CallsOutsideLeft = GetUsageOrDefault(CallsOutside, data.UsageCharacteristicValueList),
                    CallsOutsideRight = "/",
                    CallsOutsideTitle = data.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsOutside))?.CharacteristicDescription,
                    CallsFixedLineLeft = GetUsageOrDefault(CallsToFixLines, data.UsageCharacteristicValueList),
                    CallsFixedLineRight = "/",
                    CallsFixedLineTitle = data.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsToFixLines))?.CharacteristicDescription,
                    CallsInternationalLeft = GetUsageOrDefault(InternationalCalls, data.UsageCharacteristicValueList),
                    CallsInternationalRight = "/",
                    CallsInternationalTitle = data.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(InternationalCalls))?.CharacteristicDescription,
                    CallsRoamingLeft = GetUsageOrDefault(RoamingCalls, data.UsageCharacteristicValueList),
                    CallsRoamingRight = "/",
                    CallsRoamingTitle = data.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(RoamingCalls))?.CharacteristicDescription,
                    MessagesLeft = GetUsageOrDefault(NrOfSentSMS, data.UsageCharacteristicValueList),
                    MessagesRight = "/",
                    MessagesTitle = data.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(NrOfSentSMS))?.CharacteristicDescription,
                    MessagesRoamingLeft = GetUsageOrDefault(NrOfSentRoamingSMS, data.UsageCharacteristicValueList),
                    MessagesRoamingRight = "/",
                    MessagesRoamingTitle = data.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(NrOfSentRoamingSMS))?.CharacteristicDescription,
                    DataLeft = GetUsageOrDefault(DataVolume, data.UsageCharacteristicValueList),
                    DataRight = "/",
                    DataTitle = data.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(DataVolume))?.CharacteristicDescription,
                    DataRoamingLeft = GetUsageOrDefault(RoamingDataVolume, data.UsageCharacteristicValueList),
                    DataRoamingRight = "/",
                    DataRoamingTitle = data.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(RoamingDataVolume))?.CharacteristicDescription
                };

                list.Add(item);
            }
            else
            {
                // Builds Count - 1 overlapping pairs. With periods A, B and C ordered newest
                // first, i=0 gives Step 1 comparing A with B: the left chevron is hidden and the
                // right is shown, since 0 < 1. Then i=1 gives Step 2 comparing B with C, with the
                // left chevron shown and the right hidden. Every period except the newest and
                // oldest appears in two steps.
                for (var i = 0; i < usageAnalysisData.Count - 1; i++)
                {
                    var current = orderedData[i];
                    var next = orderedData[i + 1];

                    var item = new MobilePastUsageOverview()
                    {
                        Step = i + 1,
                        ShowLeftChevron = i > 0,
                        ShowRightChevron = i < usageAnalysisData.Count - 2,
                        MonthLeft = GetMonthString(current.Period),
                        MonthRight = GetMonthString(next.Period),
                        CallsInsideLeft = GetUsageOrDefault(CallsInsideObratra, current.UsageCharacteristicValueList),
                        CallsInsideRight = GetUsageOrDefault(CallsInsideObratra, next.UsageCharacteristicValueList),
                        CallsInsideTitle = current.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsInsideObratra))?.CharacteristicDescription,
                        CallsOutsideLeft = GetUsageOrDefault(CallsOutside, current.UsageCharacteristicValueList),
                        CallsOutsideRight = GetUsageOrDefault(CallsOutside, next.UsageCharacteristicValueList),
                        CallsOutsideTitle = current.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsOutside))?.CharacteristicDescription,
                        CallsFixedLineLeft = GetUsageOrDefault(CallsToFixLines, current.UsageCharacteristicValueList),
                        CallsFixedLineRight = GetUsageOrDefault(CallsToFixLines, next.UsageCharacteristicValueList),
                        CallsFixedLineTitle = current.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsToFixLines))?.CharacteristicDescription,
                        CallsInternationalLeft = GetUsageOrDefault(InternationalCalls, current.UsageCharacteristicValueList),
                        CallsInternationalRight = GetUsageOrDefault(InternationalCalls, next.UsageCharacteristicValueList),
                        CallsInternationalTitle = current.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(InternationalCalls))?.CharacteristicDescription,
                        CallsRoamingLeft = GetUsageOrDefault(RoamingCalls, current.UsageCharacteristicValueList),
                        CallsRoamingRight = GetUsageOrDefault(RoamingCalls, next.UsageCharacteristicValueList),
                        CallsRoamingTitle = current.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(RoamingCalls))?.CharacteristicDescription,
                        MessagesLeft = GetUsageOrDefault(NrOfSentSMS, current.UsageCharacteristicValueList),
                        MessagesRight = GetUsageOrDefault(NrOfSentSMS, next.UsageCharacteristicValueList),
                        MessagesTitle = current.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(NrOfSentSMS))?.CharacteristicDescription,
                        MessagesRoamingLeft = GetUsageOrDefault(NrOfSentRoamingSMS, current.UsageCharacteristicValueList),
                        MessagesRoamingRight = GetUsageOrDefault(NrOfSentRoamingSMS, next.UsageCharacteristicValueList),
                        MessagesRoamingTitle = current.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(NrOfSentRoamingSMS))?.CharacteristicDescription,
                        DataLeft = GetUsageOrDefault(DataVolume, current.UsageCharacteristicValueList),
                        DataRight = GetUsageOrDefault(DataVolume, next.UsageCharacteristicValueList),
                        DataTitle = current.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(DataVolume))?.CharacteristicDescription,
                        DataRoamingLeft = GetUsageOrDefault(RoamingDataVolume, current.UsageCharacteristicValueList),
                        DataRoamingRight = GetUsageOrDefault(RoamingDataVolume, next.UsageCharacteristicValueList),
                        DataRoamingTitle = current.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(RoamingDataVolume))?.CharacteristicDescription
                    };

                    list.Add(item);
                }
            }

            // An empty input skips the single-period branch, and the loop bound of -1 builds no
            // items, so PastUsageList keeps its previous value.
            if (list.Any())
            {
                PastUsageList = list;
            }
        }

        /// <summary>
        /// Expects the period as a six-digit year and month. Appending a day of 01 lets ParseExact
        /// accept it with the yyyyMMdd pattern, and any other shape throws FormatException. Only
        /// the full sl-SI month name is returned, so the year is dropped.
        /// </summary>
        private string GetMonthString(string period)
        {
            return DateTime.ParseExact($"{period}01", "yyyyMMdd", CultureInfo.InvariantCulture).ToString("MMMM", _slSi);
        }
        
        /// <summary>
        /// Returns the formatted spent volume of the first entry whose type matches elementName
        /// ignoring case. It returns "/" when there is no such entry or the volume is not positive,
        /// so zero usage looks the same as missing usage.
        /// </summary>
        private string GetUsageOrDefault(string elementName, IList<UsageCharacteristicValue> list)
        {
            // DefaultIfEmpty turns an empty list into a single null, which the o != null check
            // skips, so an empty list yields null rather than an exception.
            var element = list.DefaultIfEmpty().FirstOrDefault(o => o != null && o.CharacteristicType.Equals(elementName, StringComparison.OrdinalIgnoreCase));
            if (element != null && element.SpentVolume > 0)
            {
                // The custom format has no group separator, drops trailing zeros and shows no
                // leading zero, and sl-SI uses a comma for decimals. So 1234.5 becomes "1234,5",
                // 3.10 becomes "3,1" and 0.5 becomes ",5". A unit of "pcs" in any case, or a null
                // unit, leaves a trailing space that TrimEnd removes: 15 pcs shows as "15", while
                // 2.5 with unit MB shows as "2,5 MB".
                return $"{element.SpentVolume.ToString("######.##", _slSi)} {(element.CharacteristicUnit?.Equals("pcs", StringComparison.OrdinalIgnoreCase) ?? false ? string.Empty : element.CharacteristicUnit)}".TrimEnd();
            }

            return "/";
        }

    }
}
