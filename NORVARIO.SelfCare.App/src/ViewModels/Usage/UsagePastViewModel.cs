/*
 * Loads the customer's past usage counters when the page appears and turns them into a list of
 * month-by-month comparison cards for the view. OnAppearing calls the self-care service and then
 * does one of three things: it sets PageCount and passes the counters to MapResponse, it sets
 * NoData when the result is empty, or it hands the error code to the base class handler.
 * MapResponse sorts the periods newest first and builds one card for each adjacent pair of months.
 * When only one period exists, it builds a single card with "/" on the right side. Each figure is
 * formatted by GetUsageOrDefault, and each month name comes from GetMonthString in the Slovenian
 * culture.
 */
using NORVARIO.SelfCare.App.Domain.Usage;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Services;
using Bravinor.A1.SelfCare.Model.Usage;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NORVARIO.SelfCare.App.ViewModels.Usage
{
    public class UsagePastViewModel : ViewModelBase
    {
        #region internals

        /// <summary>
        /// Backing field for the cards bound by the view; it is replaced with a new list only when
        /// MapResponse produced at least one card.
        /// </summary>
        private List<MobilePastUsageOverview> _pastUsageList;
        public List<MobilePastUsageOverview> PastUsageList
        {
            get => _pastUsageList;
            set => SetProperty(ref _pastUsageList, value);
        }

        /// <summary>
        /// Holds the number of counters the service returned, not the number of cards: with four
        /// counters this is 4 while MapResponse builds three cards.
        /// </summary>
        private int _pageCount;
        public int PageCount
        {
            get => _pageCount;
            set => SetProperty(ref _pageCount, value);
        }

        protected override string PageName { get; set; } = "pretekla poraba";

        private bool _noData;
        public bool NoData
        {
            get => _noData;
            set => SetProperty(ref _noData, value);
        }

        /// <summary>
        /// Culture used both for month names and for number formatting, so figures use its decimal
        /// separator.
        /// </summary>
        private readonly CultureInfo _slSi = new CultureInfo("sl-SI");

        #endregion


        #region CallTypeIndex
        /// <summary>
        /// Keys matched against UsageCharacteristicValue.CharacteristicType. GetUsageOrDefault
        /// compares them ignoring case, but the title lookups in MapResponse use plain Equals,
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
        #endregion

        public UsagePastViewModel(INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            // Runs once per instance in the constructor, not on every appearance of the page.
            _loggerService.Trace("PageVisit", "UsagePast");
         }

        /// <summary>
        /// Declared async void to override the base hook, so no caller awaits it; the progress flag
        /// is set only around the service call.
        /// </summary>
        public override async void OnAppearing()
        {
            ShowProgress = true;
            var pastUsageResponse = await _selfCareService.GetUsageAnalysisAsync();
            ShowProgress = false;

            // Data is mapped only when the call succeeded and returned a non-null, non-empty list;
            // a successful but empty result falls through to NoData.
            if (!pastUsageResponse.HasError &&
                pastUsageResponse.Result?.UsageAnalysisData != null &&
                pastUsageResponse.Result.UsageAnalysisData.Any())
            {
                // Set before mapping so the count is already updated when the cards arrive.
                PageCount = pastUsageResponse.Result.UsageAnalysisData.Count;
                MapResponse(pastUsageResponse.Result.UsageAnalysisData);
            }
            else if (!pastUsageResponse.HasError)
            {
                NoData = true;
            }
            else
            {
                // A null error code is passed on as an empty string so the base handler always
                // receives a string.
                await DefaultProcessErrorCode(pastUsageResponse.ErrorCode ?? string.Empty, "");
            }
        }

        private void MapResponse(IList<UsageCounter> usageAnalysisData)
        {
            var pastUsageList = new List<MobilePastUsageOverview>();

            // Periods are parsed elsewhere as yyyyMM, and fixed-width strings of that form sort
            // lexically in time order, so index 0 is the newest month.
            UsageCounter[] usageData = usageAnalysisData.OrderByDescending(o => o.Period).ToArray();

            if (usageAnalysisData.Count == 1)
            {
                // With a single counter, the card shows that month on the left and "/" in every
                // right-hand slot, with both chevrons hidden.
                UsageCounter usageCounter0 = usageData[0];

                var usageLeft = new MobilePastUsageOverview()
                {
                    Step = 1,
                    ShowLeftChevron = false,
                    ShowRightChevron = false,
                    MonthLeft = GetMonthString(usageCounter0.Period),
                    MonthRight = "/",
                    CallsInsideLeft = GetUsageOrDefault(CallsInsideObratra, usageCounter0.UsageCharacteristicValueList),
                    CallsInsideRight = "/",
                    CallsInsideTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsInsideObratra))?.CharacteristicDescription,
                    CallsOutsideLeft = GetUsageOrDefault(CallsOutside, usageCounter0.UsageCharacteristicValueList),
                    CallsOutsideRight = "/",
                    CallsOutsideTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsOutside))?.CharacteristicDescription,
                    CallsFixedLineLeft = GetUsageOrDefault(CallsToFixLines, usageCounter0.UsageCharacteristicValueList),
                    CallsFixedLineRight = "/",
                    CallsFixedLineTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsToFixLines))?.CharacteristicDescription,
                    CallsInternationalLeft = GetUsageOrDefault(InternationalCalls, usageCounter0.UsageCharacteristicValueList),
                    CallsInternationalRight = "/",
                    CallsInternationalTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(InternationalCalls))?.CharacteristicDescription,
                    CallsRoamingLeft = GetUsageOrDefault(RoamingCalls, usageCounter0.UsageCharacteristicValueList),
                    CallsRoamingRight = "/",
                    CallsRoamingTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(RoamingCalls))?.CharacteristicDescription,
                    MessagesLeft = GetUsageOrDefault(NrOfSentSMS, usageCounter0.UsageCharacteristicValueList),
                    MessagesRight = "/",
                    MessagesTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(NrOfSentSMS))?.CharacteristicDescription,
                    MessagesRoamingLeft = GetUsageOrDefault(NrOfSentRoamingSMS, usageCounter0.UsageCharacteristicValueList),
                    MessagesRoamingRight = "/",
                    MessagesRoamingTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(NrOfSentRoamingSMS))?.CharacteristicDescription,
                    DataLeft = GetUsageOrDefault(DataVolume, usageCounter0.UsageCharacteristicValueList),
                    DataRight = "/",
                    DataTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(DataVolume))?.CharacteristicDescription,
                    DataRoamingLeft = GetUsageOrDefault(RoamingDataVolume, usageCounter0.UsageCharacteristicValueList),
                    DataRoamingRight = "/",
                    DataRoamingTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(RoamingDataVolume))?.CharacteristicDescription,
                };

                pastUsageList.Add(usageLeft);
            }
            else
            {
                // Builds Count - 1 cards from overlapping pairs. For four counters, i runs 0 to 2,
                // giving the pairs (0,1), (1,2) and (2,3).
                for (int i = 0; i < usageAnalysisData.Count - 1; i++)
                {
                    // The newer month of the pair goes on the left.
                    UsageCounter usageCounter0 = usageData[i];
                    // The next older month goes on the right, so each card compares a month with
                    // the one before it.
                    UsageCounter usageCounter1 = usageData[i + 1];

                    // Step is 1-based. The left chevron is hidden on the first card, and the right
                    // chevron is hidden on the last, where i equals Count - 2. Titles come only
                    // from the newer counter, and a characteristic missing there gives a null
                    // title.
                    var usageLeft = new MobilePastUsageOverview()
                    {
                        Step = i + 1,
                        ShowLeftChevron = i > 0,
                        ShowRightChevron = i < usageAnalysisData.Count - 2,
                        MonthLeft = GetMonthString(usageCounter0.Period),
                        MonthRight = GetMonthString(usageCounter1.Period),
                        CallsInsideLeft = GetUsageOrDefault(CallsInsideObratra, usageCounter0.UsageCharacteristicValueList),
                        CallsInsideRight = GetUsageOrDefault(CallsInsideObratra, usageCounter1.UsageCharacteristicValueList),
                        CallsInsideTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsInsideObratra))?.CharacteristicDescription,
                        CallsOutsideLeft = GetUsageOrDefault(CallsOutside, usageCounter0.UsageCharacteristicValueList),
                        CallsOutsideRight = GetUsageOrDefault(CallsOutside, usageCounter1.UsageCharacteristicValueList),
                        CallsOutsideTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsOutside))?.CharacteristicDescription,
                        CallsFixedLineLeft = GetUsageOrDefault(CallsToFixLines, usageCounter0.UsageCharacteristicValueList),
                        CallsFixedLineRight = GetUsageOrDefault(CallsToFixLines, usageCounter1.UsageCharacteristicValueList),
                        CallsFixedLineTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(CallsToFixLines))?.CharacteristicDescription,
                        CallsInternationalLeft = GetUsageOrDefault(InternationalCalls, usageCounter0.UsageCharacteristicValueList),
                        CallsInternationalRight = GetUsageOrDefault(InternationalCalls, usageCounter1.UsageCharacteristicValueList),
                        CallsInternationalTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(InternationalCalls))?.CharacteristicDescription,
                        CallsRoamingLeft = GetUsageOrDefault(RoamingCalls, usageCounter0.UsageCharacteristicValueList),
                        CallsRoamingRight = GetUsageOrDefault(RoamingCalls, usageCounter1.UsageCharacteristicValueList),
                        CallsRoamingTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(RoamingCalls))?.CharacteristicDescription,
                        MessagesLeft = GetUsageOrDefault(NrOfSentSMS, usageCounter0.UsageCharacteristicValueList),
                        MessagesRight = GetUsageOrDefault(NrOfSentSMS, usageCounter1.UsageCharacteristicValueList),
                        MessagesTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(NrOfSentSMS))?.CharacteristicDescription,
                        MessagesRoamingLeft = GetUsageOrDefault(NrOfSentRoamingSMS, usageCounter0.UsageCharacteristicValueList),
                        MessagesRoamingRight = GetUsageOrDefault(NrOfSentRoamingSMS, usageCounter1.UsageCharacteristicValueList),
                        MessagesRoamingTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(NrOfSentRoamingSMS))?.CharacteristicDescription,
                        DataLeft = GetUsageOrDefault(DataVolume, usageCounter0.UsageCharacteristicValueList),
                        DataRight = GetUsageOrDefault(DataVolume, usageCounter1.UsageCharacteristicValueList),
                        DataTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(DataVolume))?.CharacteristicDescription,
                        DataRoamingLeft = GetUsageOrDefault(RoamingDataVolume, usageCounter0.UsageCharacteristicValueList),
                        DataRoamingRight = GetUsageOrDefault(RoamingDataVolume, usageCounter1.UsageCharacteristicValueList),
                        DataRoamingTitle = usageCounter0?.UsageCharacteristicValueList.FirstOrDefault(o => o.CharacteristicType.Equals(RoamingDataVolume))?.CharacteristicDescription,
                    };

                    // Cards are added in newest-first order, matching Step.
                    pastUsageList.Add(usageLeft);
                }
            }


            // Any input with at least one counter yields at least one card, so this guard only
            // matters for an empty list; in that case the previous PastUsageList is kept.
            if (pastUsageList.Any())
            {
                PastUsageList = pastUsageList;
            }
        }

        #region private methods
        /// <summary>
        /// Turns a period string into a full month name; only the month is shown, the year is
        /// dropped.
        /// </summary>
        private string GetMonthString(string period)
        {
            // Appending "01" makes a complete yyyyMMdd date. ParseExact throws a FormatException
            // when the period is not exactly six digits in yyyyMM form.
            return DateTime.ParseExact($"{period}01", "yyyyMMdd", CultureInfo.InvariantCulture).ToString("MMMM", _slSi);
        }

        /// <summary>
        /// Returns the formatted spent volume for one characteristic type, or "/" when it is absent
        /// or not positive.
        /// </summary>
        private string GetUsageOrDefault(string elementName, IList<global::Bravinor.A1.SelfCare.Model.Usage.UsageCharacteristicValue> list)
        {
            // DefaultIfEmpty(null) combined with the null check makes an empty list yield null
            // instead of failing. The type match ignores case, and when several entries match, the
            // first one wins.
            var counter = list.DefaultIfEmpty(null).FirstOrDefault(o => o != null && o.CharacteristicType.Equals(elementName, StringComparison.OrdinalIgnoreCase));
            // A zero or negative volume is treated as no usage and shown as "/", the same as a
            // missing entry.
            if (counter != null && counter.SpentVolume > 0)
            {
                // The "######.##" format keeps at most two decimals and drops trailing zeros. For
                // example, 12.5 with unit MB gives "12,5 MB" and 1.239 gives "1,24"; because #
                // never forces a digit, 0.5 gives ",5". The unit "pcs" in any case is omitted, so
                // 3 pcs shows as "3", and the trailing space left by an omitted or null unit is
                // trimmed.
                return $"{counter.SpentVolume.ToString(@"######.##", _slSi)} {(counter.CharacteristicUnit?.Equals("pcs", StringComparison.OrdinalIgnoreCase) ?? false ? string.Empty : counter.CharacteristicUnit)}".TrimEnd();
            }

            // "/" is the shared placeholder for no value, the same text MapResponse uses for the
            // empty right side of a single-month card.
            return "/";
        }
        #endregion

    }
}
