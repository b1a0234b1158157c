/*
 * Shows the add-on options of one option type, lets the user toggle them and then sends one
 * activation or deactivation request. Navigation supplies the option type; FetchData then loads
 * the customer profile and hands its package id to FetchDisplayData. FetchDisplayData loads the
 * options and groups them into OptionDetailCollection. It also records a bit-string snapshot of
 * which items are checked. Each tap flips an item and compares a new snapshot with that first one.
 * If they differ, the tapped item becomes the pending change that ActivateCommand can submit. The
 * result of the request goes out as an event that opens the confirmation page, and analytics
 * events are logged before and after the request.
 */
#define TRACE
using Prism.Commands;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain.Options;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Options;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Options;
using Bravinor.A1.SelfCare.Model.Packages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NORVARIO.SelfCare.App.ViewModels.Options
{
    public class OptionDetailsViewModel : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Set only in OnNavigatedTo from the "optionType" parameter. It picks the title, the data
        /// that is fetched and the type passed to activate or deactivate calls.
        /// </summary>
        public OptionTypeEnum OptionType;
        /// <summary>
        /// Holds the item that will be submitted. It is the last tapped item while the checked
        /// states differ from the loaded ones, and null once they match again, which is also what
        /// enables ActivateCommand.
        /// </summary>
        private OptionDetail _pendingOptionChange;
        private OptionDetail _lastUserOptionChange;
        /// <summary>
        /// Snapshot from SnapshotState taken after the options load. Later snapshots are compared
        /// with it to tell whether anything has really changed.
        /// </summary>
        private string _initialOptionState;

        private string _detailsTitle;
        public string DetailsTitle
        {
            get => _detailsTitle;
            set => SetProperty(ref _detailsTitle, value);
        }

        /// <summary>
        /// Set after the option data arrives: true only when the user profile exists and its
        /// service status is "ACTIVE". While false, taps are ignored and each item's IsEnabled is
        /// false.
        /// </summary>
        public bool CanActivate { get; set; }

        public DelegateCommand<string> ExpandDetailsCommand { get; }
        public DelegateCommand<string> TapItemCommand { get; }
        public DelegateCommand ActivateCommand { get; }
        public DelegateCommand GoToPackagesCommand { get; }
        public DelegateCommand OpenBroadbandContractUrlCommand { get; }

        public PackagePostpaidLineUsernameModel FixedPackageDetails { get; set; }

        /// <summary>
        /// Outer list is one entry per option group and inner lists keep the items of that group.
        /// Both SnapshotState and the separator logic walk it in this order.
        /// </summary>
        public List<List<OptionDetail>> OptionDetailCollection
        {
            get => _optionDetailCollection;
            set => SetProperty(ref _optionDetailCollection, value);
        }

        protected override string PageName { get; set; } = "opcije - detajli";

        public OptionDetailsViewModel(
            INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            TapItemCommand = new DelegateCommand<string>(TapItemCommand_Execute);
            ActivateCommand = new DelegateCommand(ActivateCommand_Execute, ActivateCommand_CanExecute);
            ExpandDetailsCommand = new DelegateCommand<string>(ExpandDetailsCommand_Execute);
            GoToPackagesCommand = new DelegateCommand(GoToPackagesCommand_Execute);
            OpenBroadbandContractUrlCommand = new DelegateCommand(OpenBroadbandContractUrlCommand_Execute);

            _loggerService.Trace("PageVisit", "OptionDetails");
        }

        #region Commands

        /// <summary>
        /// Handles event to navigate to open broadband contract url
        /// </summary>
        private async void OpenBroadbandContractUrlCommand_Execute()
        {
            // The boolean result of TryOpenAsync is not checked, so a URL that cannot be opened
            // gives no message.
            await Launcher.TryOpenAsync(XApp.ApplicationConfig.BroadbandContractUrl);
        }

        /// <summary>
        /// Creates binary string from option state value
        /// </summary>
        private string SnapshotState(List<List<OptionDetail>> value)
        {
            // Flattens the groups in order and writes one character per item, e.g. groups
            // [[checked, unchecked], [checked]] give "101". Equal strings therefore mean identical
            // checked states, provided the item order is unchanged.
            return value
                .SelectMany(o => o.ToList())
                .Select(o => o.IsChecked ? "1" : "0")
                .Aggregate(string.Empty, (s, s1) => s + s1);
        }

        /// <summary>
        /// Handles event to navigate from select new packages
        /// </summary>
        private async void GoToPackagesCommand_Execute()
        {
            _loggerService.Trace("PageAction", $"[Page:OptionDetails] {nameof(GoToPackagesCommand_Execute)}");
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("PackagesPage", false));
        }

        /// <summary>
        /// Expands option details
        /// </summary>
        private void ExpandDetailsCommand_Execute(string itemId)
        {
            _loggerService.Trace("PageAction", $"[Page:OptionDetails] {nameof(ExpandDetailsCommand_Execute)}[{nameof(itemId)}={itemId}]");
            // First collapses every other expanded item and restores its separator, so at most one
            // item shows details at a time.
            _optionDetailCollection
                .SelectMany(o => o.ToList())
                .Where(o => o.DetailsVisible && o.ItemId != itemId)
                .ForEach(o => { o.DetailsVisible = false; o.SeparatorVisible = true; });
            // Toggles the tapped item; tapping an already expanded item collapses it again.
            _optionDetailCollection
                .SelectMany(o => o.ToList())
                .Where(o => o.ItemId == itemId)
                .ForEach(o => { o.DetailsVisible = !o.DetailsVisible; o.SeparatorVisible = !o.SeparatorVisible; });
           
            // The last item of each group never shows a separator, which overrides the restore
            // done above for any collapsed last item.
            OptionDetailCollection.Select(o => o.Last()).ToList().ForEach(o => o.SeparatorVisible = false);
        }

        /// <summary>
        /// Returns state of ActivateCommand execution
        /// </summary>
        private bool ActivateCommand_CanExecute() => _pendingOptionChange != null;

        /// <summary>
        /// Performs option activation or deactivation
        /// </summary>
        private async void ActivateCommand_Execute()
        {
            // ShowProgress doubles as a busy flag, so a second press while a request runs does
            // nothing.
            if (ShowProgress) { return; }

            _loggerService.Trace("PageAction", $"[Page:OptionDetails] {nameof(ActivateCommand_Execute)}");

            // These four analytics events fire before the confirmation dialog, so they are logged
            // even when the user then cancels.
            _selfCareAnalytics.LogEvent("add_to_cart", new Dictionary<string, string>
            {
                { "item_id", _pendingOptionChange.ItemId },
                { "item_name", _pendingOptionChange.Title },
                { "item_category", "package_option" },
                { "price", _pendingOptionChange.Cost },
                { "currency", "EUR" }
            });
            _selfCareAnalytics.LogEvent(_pendingOptionChange.IsChecked ? "package_option_enable"
                : "package_option_disable", new Dictionary<string, string>()
            {
                { "item_id", _pendingOptionChange.ItemId },
                { "item_name", _pendingOptionChange.Title },
                { "item_category", "package_option" },
                { "price", _pendingOptionChange.Cost },
                { "currency", "EUR" }
            });
            _selfCareAnalytics.LogEvent("begin_checkout", new Dictionary<string, string>
            {
                { "price", _pendingOptionChange.Cost },
                { "currency", "EUR" }
            });
            _selfCareAnalytics.LogEvent("package_option_begin_checkout", new Dictionary<string, string>
            {
                { "price", _pendingOptionChange.Cost },
                { "currency", "EUR" }
            });

            var message = string.Empty;

            // The extra withdrawal-rights paragraph is appended only when the pending change is an
            // activation.
            if (_pendingOptionChange.IsChecked)
            {
                message = $"\n\nz vklopom se tudi strinjaš, da telvia začne izvajati storitve pred 14-dnevnim odstopnim rokom, s čimer izgubiš pravico do odstopa od vklopa opcije ter si v primeru odstopa dolžen plačati sorazmerni del za že opravljene storitve.";
            }


            var dialogResult = await ShowDialogAsync(string.Empty,
                $"ali si prepričan, da želiš {(_pendingOptionChange.IsChecked ? "vklopiti" : "izklopiti")}" +
                $"\n'{_pendingOptionChange.Title}'?" +
                $"{message}",
                "ne", "da");
            // Proceeds only when the dialog returns true; otherwise nothing is sent and the
            // pending change stays as it was.
            if (!dialogResult) return;

            ShowProgress = true;

            // Token refrshing
            await _selfCareService.VerifyToken();

            // IsChecked of the pending item decides the call: checked means activate and unchecked
            // means deactivate, both for the current OptionType.
            var response = _pendingOptionChange.IsChecked ? await _selfCareService.ActivateOptionAsync(OptionType, _pendingOptionChange.ItemId) : await _selfCareService.DeactivateOptionAsync(OptionType, _pendingOptionChange.ItemId);
            // For this one item id, a successful change is followed by reloading the customer
            // profile. Its IsParentalControlMaster flag is copied into XApp.UserProfile and the
            // menu is told to reload.
            if(!response.HasError && _pendingOptionChange.ItemId == "O3162")
            {
                var ppResponse = await _selfCareService.GetCustomerProfileAsync();
                if (!ppResponse.HasError)
                {
                    XApp.UserProfile.IsParentalControlMaster = ppResponse.Result.IsParentalControlMaster;
                    _eventAggregator.GetEvent<ReloadMenuItemsEvent>().Publish(); 
                }
            }

            ShowProgress = false;

            // A missing connection only shows a dialog and returns, so no confirmation page is
            // opened and no purchase analytics are logged. The comparison ignores case, and a null
            // ErrorCode simply does not match.
            if ("InternetConnectionUnavailable".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
            {
                await ShowDialogAsync("ni omrežne povezave", CommonResources.NoInternetError, CommonResources.AlertButtonOk);
                return;
            }

            _loggerService.Trace("PageAction", $"[Page:OptionDetails] [OptionActivate: Option={_pendingOptionChange.ItemId}]");

            // Raise option change event
            _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(
                new NavigationParameters
                {
                    { "page", "OptionChangeConfirm" },
                    { "isError", response.HasError },
                    { "errorCode", response.ErrorCode },
                    { "errorDescription", response.ErrorDescription },
                    { "optionType", OptionType },
                    { "optionTitle", _pendingOptionChange.Title },
                    { "vklop", _pendingOptionChange.IsChecked },
                    { "message", response.Result?.Message }
                });
            // Purchase events are logged only on success. For a deactivation the price is sent as
            // an empty string.
            if (!response.HasError)
            {
                _selfCareAnalytics.LogEvent("ecommerce_purchase", new Dictionary<string, string>
                {
                    { "price", _pendingOptionChange.IsChecked ? _pendingOptionChange.Cost : string.Empty },
                    { "currency", "EUR" }
                });
                _selfCareAnalytics.LogEvent("package_option_ecommerce_purchase", new Dictionary<string, string>
                {
                    { "price", _pendingOptionChange.IsChecked ? _pendingOptionChange.Cost : string.Empty },
                    { "currency", "EUR" }
                });
            }
        }

        /// <summary>
        /// Uses internal collection to mark and unmark chosen option
        /// </summary>
        private async void TapItemCommand_Execute(string itemId)
        {
            if (ShowProgress) { return; }

            // Taps are refused while busy, and the tapped item is looked up in the flattened list
            // by its ItemId.
            var flatOptionDetailCollection = _optionDetailCollection.SelectMany(o => o.ToList()).ToList();
            var option = flatOptionDetailCollection.First(o => o.ItemId == itemId);

            if (!CanActivate) { return; }

            // Finds an already checked item in the tapped item's group that carries a disclaimer.
            // Such an item cannot be switched off here, so it blocks changes in that group.
            var activeMutEx = flatOptionDetailCollection
                .DefaultIfEmpty(null)
                .FirstOrDefault(o => o.GroupId == option.GroupId
                                     && o.IsChecked
                                     && !string.IsNullOrWhiteSpace(o.Disclaimer));

            // An item with a disclaimer only shows that text and is never toggled.
            if (!string.IsNullOrWhiteSpace(option.Disclaimer))
            {
                await ShowDialogAsync("pojasnilo", option.Disclaimer, CommonResources.AlertButtonOk);
            }
            else if (_pendingOptionChange != null && _pendingOptionChange.GroupId != option.GroupId)
            {
                // Only one group may hold a change at a time. The warning differs by whether the
                // pending change in the other group is a deactivation or an activation.
                if (!_pendingOptionChange.IsChecked)
                {
                    await ShowDialogAsync("opozorilo",
                        $"aktiviraš lahko le spremembo opcije v eni skupini naenkrat. " +
                        $"\nzadnja sprememba: \"{_pendingOptionChange.Title}\"",
                        CommonResources.AlertButtonOk);
                }
                else
                {
                    await ShowDialogAsync("opozorilo",
                        $"za izbiro želene opcije moraš najprej odznačiti trenutno izbrano opcijo \"{_pendingOptionChange.Title}\".",
                        CommonResources.AlertButtonOk);
                }
            }
            else if (activeMutEx != null)
            {
                await ShowDialogAsync("opozorilo", $"v skupini je že aktivna opcija \"{activeMutEx.Title}\", ki je trenutno še ne moreš izklopiti.", CommonResources.AlertButtonOk);
            }
            else if (!flatOptionDetailCollection.Any(o => o.IsChecked
                                                           && o.GroupId.Equals(option.GroupId)
                                                           && !string.IsNullOrWhiteSpace(o.Disclaimer)))
            {
                // Update irrelevant state
                option.IsChecked = !option.IsChecked;
                // Remembered so that UpdateStateHandler can promote it to the pending change when
                // the overall state differs from the loaded one.
                _lastUserOptionChange = option;

                // Recomputes the pending change after every toggle. For example, checking an item
                // and then unchecking it gives back the initial snapshot, so the pending change
                // returns to null and Activate is disabled.
                UpdateStateHandler();
            }
        }
        #endregion

        /// <summary>
        /// Backing field of OptionDetailCollection, written through the property so the UI is
        /// notified when a new list is loaded.
        /// </summary>
        private List<List<OptionDetail>> _optionDetailCollection;

        #region Execution helpers

        /// <summary>
        /// Sets state of executing command and updates UI state (Activate)
        /// </summary>
        private void UpdateStateHandler()
        {
            var state = SnapshotState(_optionDetailCollection);
            // Compares the whole snapshot rather than the single item, so toggling two items back
            // and forth can leave nothing pending. When anything differs, only the most recently
            // tapped item is recorded.
            _pendingOptionChange = state.Equals(_initialOptionState) ? null : _lastUserOptionChange;
            // Makes the command ask ActivateCommand_CanExecute again so the button's enabled state
            // follows the new pending value.
            ActivateCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Fetches remote data and prepares item collection
        /// </summary>
        private async void FetchData()
        {
            ShowProgress = true;
            _loggerService.Trace("PageAction", $"[Page:OptionDetails] {nameof(FetchData)}");

            // Token refrshing
            await _selfCareService.VerifyToken();
            var customerProfile = await _selfCareService
                .GetCustomerProfileAsync();
            // The upgrade dialog is shown in addition to the normal handling below. The error
            // response still goes through ProcessResponse.
            if (customerProfile.HasError && ErrorCodes.SystemUpgradeInProgress.Equals(customerProfile.ErrorCode))
            {
                await ShowDialogAsync(CommonResources.Error, CommonResources.SystemUpgradeMessage, CommonResources.AlertButtonOk);
            }
            // A null profile result shows the no-data alert and navigates back. A successful
            // profile passes its PackageId on, and the error callback clears the busy indicator.
            await ProcessResponse(customerProfile, null, null,
                noContentDelegate: async result =>
                {
                    if (!(result is null)) return false;
                    await NoDataAlert();
                    await NavigateBack();
                    return true;
                },
                successDelegate: result => FetchDisplayData(result.PackageId),
                onErrorAnalytics: () => ShowProgress = false);
        }

        /// <summary>
        /// Fetches option details and prepares item collection
        /// </summary>
        private async void FetchDisplayData(string packageId)
        {
            // Yields first so that the rest of the method runs after the current call returns.
            await Task.Yield();

            // The options request starts at once. For an IPTV subscriber viewing one of the four
            // TV option types, the line-username package plan is requested as well and both are
            // awaited together; otherwise only the options are awaited.
            var responseOptions = _selfCareService.GetOptionDetailsAsync(OptionType);

            Task<Domain.Model<PackagePostpaidLineUsernameModel>> responsePackage = null;
            if (XApp.UserProfile != null && XApp.UserProfile.ActiveService == SubscriberServiceType.IPTV)
            {
                var tvOptins = new List<OptionTypeEnum>
                {
                    OptionTypeEnum.TvExclusiveOption, OptionTypeEnum.TvOtherOption,
                    OptionTypeEnum.TvThemeOption, OptionTypeEnum.TvVodOption
                };
                if (tvOptins.Contains(OptionType))
                {
                    responsePackage = _selfCareService.GetLineUsernamePackagePlanAsync(packageId, true);
                    await Task.WhenAll(responseOptions, responsePackage);
                }
                else
                {
                    await responseOptions;
                }
            }
            else
            {
                await responseOptions;
            }

            // Reading Result here does not block, because the task has already been awaited on
            // every path above.
            var response = responseOptions.Result;

            // When this item id is present and already owned, an activation code is fetched with a
            // second call. Unless its status is "INACTIVE", the label and code are appended to
            // that item's description after a blank line.
            if (response.HasError == false && response.Result != null && response.Result.Any(o => o.Id == "O3261" && o.IsProduct == true))
            {
                var hboGoCode = await _selfCareService.GetHboGoCode();

                if (hboGoCode != null && hboGoCode.HasError == false && hboGoCode.Result != null && hboGoCode.Result.HboStatus != "INACTIVE")
                {
                    var code = hboGoCode.Result.HboActivationCode;
                    var trimestVsebine = OptionResources.HboCodeLabel + " " + code;

                    response.Result.First(o => o.Id == "O3261").Description += Environment.NewLine + Environment.NewLine + trimestVsebine;
                }
            }

            ShowProgress = false;

            // Must be set before the success callback, because each item's IsEnabled is computed
            // from it.
            CanActivate = XApp.UserProfile != null && XApp.UserProfile.ActiveServiceStatus == "ACTIVE";

            // Process data of main data fetch
            await ProcessResponse(response,
                navigationFailedDelegate: NavigateBack,
                noContentDelegate: async result =>
                {
                    // A null result or an empty list counts as no data and navigates back.
                    if (!(result is null) && result.Any()) return false;
                    await NoDataAlert();
                    await NavigateBack();
                    return true;
                },
                successDelegate: result =>
                {
                    // GroupBy keeps groups in order of first appearance and items in source order
                    // within each group. Items in groups g1, g2, g1 therefore give [[first,
                    // third], [second]], and this is the order SnapshotState uses.
                    OptionDetailCollection = response.Result
                        .GroupBy(o => o.Group,
                                o => new OptionDetail
                                {
                                    GroupId = o.Group,
                                    ItemId = o.Id,
                                    Details = HelperFunctions.ReplaceBRwithNewline(o.Description),
                                    Disclaimer = o.Disclaimer,
                                    IsEnabled = o.IsActive && CanActivate,
                                    Cost = o.Price,
                                    Title = o.Name,
                                    IsChecked = o.IsProduct,
                                    Quota = !string.IsNullOrWhiteSpace(o.Tariff) ? WebUtility.HtmlDecode(o.Tariff) : o.ExpiryDate.HasValue ? $"{OptionResources.ExpiryDateLabel} {o.ExpiryDate:dd.MM.yyyy}" : string.Empty,
                                    DetailsVisible = false,
                                    SeparatorVisible = true,
                                    UpdateState = UpdateStateHandler,
                                    ForeignCountriesRoamingList = o.ForeignCountriesSelected,
                                    HtmlCharacteristics = o.HtmlCharacteristics
                                },
                                (key, group) => new List<OptionDetail>(group)).ToList();

                    // Hides the separator under the last item of each group, the same rule
                    // ExpandDetailsCommand_Execute enforces later.
                    OptionDetailCollection.Select(o => o.Last()).ToList().ForEach(o => o.SeparatorVisible = false);

                    // Package details are stored only when that request was made and returned
                    // without error.
                    if (responsePackage != null && responsePackage.IsCompleted && responsePackage.Result != null && responsePackage.Result.HasError == false)
                    {
                        FixedPackageDetails = responsePackage.Result?.Result;
                    }

                    _eventAggregator.GetEvent<OptionDetailsChangedEvent>().Publish();

                    // Taken after the collection is built, so the baseline is the owned state
                    // reported by the service and no change is pending at first.
                    _initialOptionState = SnapshotState(OptionDetailCollection);
                });
        }
        #endregion

        #region Navigation

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Accepts parameters from default menu items
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // do not remove used when mobile application is awaken
            if (parameters.ContainsKey("optionType"))
            {
                // Loading happens only when the parameter is present, so navigating back to this
                // page without it keeps the current data.
                OptionType = (OptionTypeEnum)parameters["optionType"];
                // The title comes from the first AvailableOptions entry whose OptionType matches.
                DetailsTitle = AvailableOptions.OptionCollection.First(o => o.OptionType == OptionType).OptionTitle;

                _selfCareAnalytics.SetActiveScreenAsync(DetailsTitle);

                // FetchData is async void and is not awaited, so navigation finishes before the
                // data arrives and ShowProgress covers the wait.
                FetchData();
            }
        }

        /// <summary>
        /// Handles event to navigate to options screen by publishing the parameter for to product page
        /// </summary>
        public void ReturnToOptions()
        {
            // Publishing "Options" asks the menu to select its options entry, which moves the user
            // back to the options screen.
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Options");
        }
        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }

        #endregion
    }
}
