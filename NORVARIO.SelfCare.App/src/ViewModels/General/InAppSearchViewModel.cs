/*
 * Runs an in-app search page: each search cancels any pending one, waits 100 ms, then
 * fuzzy-matches the lowercased query against the tags of visible entries in XApp.InAppSearchList.
 * Entries whose best Dice coefficient is above 0.38 are kept and ordered by coefficient times
 * weight. Blank or one-character queries only clear the results. Choosing a result goes back a
 * page and then publishes that entry's page event.
 */
using NORVARIO.SelfCare.App.Domain.System;
using NORVARIO.SelfCare.App.Localization.General;
using NORVARIO.SelfCare.App.Services;
using DuoVia.FuzzyStrings;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.ViewModels.General
{
    public class InAppSearchViewModel : ViewModelBase
    {
        /// <summary>
        /// Replaced on every search; cancelling the old source makes an earlier search stop during
        /// its delay or skip filtering.
        /// </summary>
        CancellationTokenSource _cancelToken;

        /// <summary>
        /// Static, so filtering is serialized across every instance; the filter writes
        /// DiceCoefficient onto the shared list entries.
        /// </summary>
        private static object _syncLock = new object();

        private string _searchString;
        public string SearchString
        {
            get
            {
                return this._searchString;
            }
            set
            {
                SetProperty(ref this._searchString, value);
            }
        }
        public string NoResultsInfo
        {
            get
            {
                return this._noResultsInfo;
            }
            set
            {
                SetProperty(ref this._noResultsInfo, value);
            }
        }
        private string _noResultsInfo = InAppSearchResources.EmtpyViewLabel;
        private List<InAppSearchEntry> _searchResults;
        public List<InAppSearchEntry> SearchResults
        {
            get
            {
                return this._searchResults;
            }
            set
            {
                SetProperty(ref this._searchResults, value);
            }
        }

        public DelegateCommand CancelCommand { get; }
        public DelegateCommand<string> SearchCommand { get; }
        public DelegateCommand<InAppSearchEntry> SelectedResultCommand { get; }

        protected override string PageName { get; set; } = "MojBobIskanje";

        public InAppSearchViewModel(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {

            _loggerService.Trace("PageVisit", "InAppSearch");
            this.CancelCommand = new DelegateCommand(CancelCommand_Execute);
            this.SearchCommand = new DelegateCommand<string>(SearchCommand_Execute, SearchCommand_CanExecute);
            this.SelectedResultCommand = new DelegateCommand<InAppSearchEntry>(SelectedResultCommand_Execute);
        }

        private async void SelectedResultCommand_Execute(InAppSearchEntry selectedItem)
        {
            // Navigation entries publish their NavParams; any other entry publishes its PageName.
            // In both cases the event is published only after going back completes.
            if(selectedItem is InAppSearchNavEntry selectedNavItem)
            {
                await _navigationService.GoBackAsync();
                selectedNavItem.PageEvent.Publish(selectedNavItem.NavParams);
                return;
            }

            await _navigationService.GoBackAsync();
            selectedItem.PageEvent.Publish(selectedItem.PageName);
        }

        private bool SearchCommand_CanExecute(string arg)
        {
            // Blank input may run, so it can clear results; a single character like "a" cannot,
            // while "ab" can.
            return string.IsNullOrWhiteSpace(arg) || arg.Length > 1;
        }

        private async void SearchCommand_Execute(string arg)
        {
            // Cancel the previous search before starting a new one, so only the latest query can
            // set SearchResults.
            _cancelToken?.Cancel();
            _cancelToken = new CancellationTokenSource();
            await UpdateSearchResults(arg, _cancelToken.Token);
        }

        private async void CancelCommand_Execute()
        {
            await _navigationService.GoBackAsync();
        }

        public async Task UpdateSearchResults(string query, CancellationToken token)
        {
            // The empty-state text is set before filtering: the prompt for a blank query, the
            // no-results text otherwise.
            if (string.IsNullOrWhiteSpace(query))
            {
                NoResultsInfo = InAppSearchResources.EmtpyViewLabel;
            }
            else
            {
                NoResultsInfo = InAppSearchResources.NoResultsLabel;
            }

            // Length counts spaces, so " a" has length 2 and goes on to filtering.
            if (string.IsNullOrWhiteSpace(query) || query?.Length == 1)
            {
                SearchResults = null;
                return;
            }

            try
            {
                // If cancelled during the delay, the exception is swallowed by the empty catch and
                // nothing is updated.
                await Task.Delay(100, token);
                if (!token.IsCancellationRequested)
                {
                    lock (_syncLock)
                    {
                        string queryLower = query.ToLower();
                        // An entry's score is its best tag score, stored on the entry; null tags
                        // and null Tags score 0. Example: 0.5 with weight 2 gives 1.0 and ranks
                        // above 0.9 with weight 1.
                        SearchResults = XApp.InAppSearchList
                            .Where(o => o.IsVisible && ( (o.DiceCoefficient = o.Tags?.Max(u => u?.ToLower().DiceCoefficient(queryLower) ?? 0) ?? 0) > 0.38 ) )
                            .OrderByDescending(o => o.DiceCoefficient * o.Weight)
                            .ToList();
                    }
                }
            }
            catch { }
        }
    }
}
