/*
 * Loads the current package and one compared package for a single plan type, and lets the user
 * start switching to the compared one. OnMiberenNavigatedTo reads the navigation parameters and
 * branches on PackagePlan. For prepaid, it builds the comparison from the two ProductPackage
 * objects it was given. For postpaid and line-username plans, it fetches a shared configuration
 * and both package plans concurrently, then folds the three replies together with Merge. Each
 * branch fills its own public comparison field and CanActivate, then publishes
 * PakageComparisonReceivedEvent. ActivatePackageCommand_Execute reads those same fields later, so
 * it acts only after a load has succeeded, and the page must call OnMiberenNavigatedTo itself.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Packages;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Packages;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.Services.AnalyticsConstants.Packages;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.Views.Purchases;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Packages;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.ViewModels.Packages
{
    /// <summary>
    /// Side-by-side comparison of the current package and the one tapped on the packages page.
    /// The data is loaded for the plan type, then PakageComparisonReceivedEvent tells the page to
    /// render it; the activate button leads to the package change confirmation.
    /// </summary>
    public class PackageComparisonViewModel : ViewModelBase
    {
        protected override string PageName { get; set; } = "primerjava paketov";

        /// <summary>
        /// These are public fields, not properties, so setting them raises no change notification;
        /// the page reads them after PakageComparisonReceivedEvent. Each GetData method fills only
        /// the field for its own plan.
        /// </summary>
        public PackagePlan PackagePlan;
        public PrepaidPackageComparison PrepaidPackageComparison;
        public PostpaidPackageComparison PostpaidPackageComparison;
        public LineUsernamePackageComparison FixedPackageComparison;

        /// <summary>
        /// Id of the compared package. Only the postpaid and line-username requests use it; prepaid
        /// works from _comparingProductPackage instead.
        /// </summary>
        private string _packageId;
        /// <summary>
        /// Both ProductPackage fields come from the navigation and are null when their key is
        /// missing or holds another type. Prepaid needs both; the other plans use only the current
        /// package's Id.
        /// </summary>
        private ProductPackage _comparingProductPackage;
        private ProductPackage _currentProductPackage;

        private bool _mainLayoutVisibility;
        public bool MainLayoutVisibility
        {
            get => _mainLayoutVisibility;
            set => SetProperty(ref _mainLayoutVisibility, value);
        }

        /// <summary>
        /// Starts false and becomes true only inside a successful load, so the activate command
        /// does nothing until data is present.
        /// </summary>
        private bool _canActivate;
        /// <summary>
        /// The compared package can be activated only on an active line and when it is neither
        /// the current nor a premium package.
        /// </summary>
        public bool CanActivate
        {
            get => _canActivate;
            set => SetProperty(ref _canActivate, value);
        }

        public DelegateCommand ActivatePackageCommand { get; }
        public DelegateCommand<string> GoToUrlCommand { get; }

        public PackageComparisonViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService,
                                          ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "PackageComparison");

            ActivatePackageCommand = new DelegateCommand(ActivatePackageCommand_Execute);
            GoToUrlCommand = new DelegateCommand<string>(GoToUrlCommand_Execute);
        }

        private async void GoToUrlCommand_Execute(string url)
        {
            // The URL arrives as the command parameter. TryOpenAsync returns false instead of
            // throwing when nothing can open it, and that result is ignored.
            await Launcher.TryOpenAsync(url);
        }

        /// <summary>
        /// Called by the page once it listens for PakageComparisonReceivedEvent. Reads the
        /// parameters the packages page sends and loads the data for the plan.
        /// </summary>
        public void OnMiberenNavigatedTo(INavigationParameters parameters)
        {
            // Without both keys, nothing is loaded or published and CanActivate stays false.
            if (!parameters.ContainsKey(ParameterConstants.PackageId) || !parameters.ContainsKey(ParameterConstants.PackagePlan))
            {
                return;
            }

            // These are direct casts, so a value of another type throws InvalidCastException. The
            // optional ProductPackage values below use as and become null instead.
            _packageId = (string)parameters[ParameterConstants.PackageId];
            PackagePlan = (PackagePlan)parameters[ParameterConstants.PackagePlan];
            _comparingProductPackage = parameters.ContainsKey(ParameterConstants.ProductPackage)
                ? parameters[ParameterConstants.ProductPackage] as ProductPackage
                : null;
            // The current package travels under the CurrentProductPage key.
            _currentProductPackage = parameters.ContainsKey(ParameterConstants.CurrentProductPage)
                ? parameters[ParameterConstants.CurrentProductPage] as ProductPackage
                : null;

            // Any other PackagePlan value loads nothing. The GetData methods are async void, so
            // this method returns before their data arrives, and their exceptions are not handed
            // back here.
            if (PackagePlan == PackagePlan.Prepaid)
            {
                GetDataPrepaid();
            }
            else if (PackagePlan == PackagePlan.Postpaid)
            {
                GetDataPostpaid();
            }
            else if (PackagePlan == PackagePlan.PostpaidLineUsername)
            {
                GetDataLineUsername();
            }
        }

        /// <summary>
        /// Prepaid packages come with the navigation, so no call is made; both packages get the
        /// same fixed set of properties, as on the prepaid package details.
        /// </summary>
        private async void GetDataPrepaid()
        {
            _loggerService.Trace("PageAction", "[Page:PackageComparison] GetDataPrepaid");

            // Prepaid needs both packages from the navigation. If either is missing, the no-data
            // alert is shown and the page is left before anything is published.
            if (_comparingProductPackage == null || _currentProductPackage == null)
            {
                await NoDataAlert();
                await NavigateBack();
                return;
            }

            // Configurations holds one entry per package, keyed by its GroupId; when both packages
            // share a group, the list holds two identical entries.
            PrepaidPackageComparison = new PrepaidPackageComparison
            {
                MyPackageData = _currentProductPackage,
                ComparingPackageData = _comparingProductPackage,
                Configurations = new List<PackageGroupConfiguration>
                {
                    CreatePrepaidConfiguration(_currentProductPackage.GroupId),
                    CreatePrepaidConfiguration(_comparingProductPackage.GroupId)
                }
            };

            // Only prepaid also excludes premium packages. Example: line status "ACTIVE" with a
            // compared package where IsProduct is false and IsPremium is true gives false.
            CanActivate = IsLineActive() && !_comparingProductPackage.IsProduct && !_comparingProductPackage.IsPremium;

            _eventAggregator.GetEvent<PakageComparisonReceivedEvent>().Publish();
        }

        private static PackageGroupConfiguration CreatePrepaidConfiguration(string groupId)
        {
            // Every prepaid group gets the same six properties in this order, as enum names turned
            // into strings.
            return new PackageGroupConfiguration
            {
                PackageGroupId = groupId,
                Properties = new List<string>
                {
                    AdditionalInfoPackagesEnum.ShowTariffFreeMinutes.ToString(),
                    AdditionalInfoPackagesEnum.ShowTariffFreeMessages.ToString(),
                    AdditionalInfoPackagesEnum.ShowTariffFreeData.ToString(),
                    AdditionalInfoPackagesEnum.ShowTariffFreeDataEU.ToString(),
                    AdditionalInfoPackagesEnum.ShowPriceAfterSmsMms.ToString(),
                    AdditionalInfoPackagesEnum.ShowBundlePrice.ToString(),
                }
            };
        }

        private async void GetDataPostpaid()
        {
            // While this flag is set, ActivatePackageCommand_Execute returns at its first check.
            ShowProgress = true;
            _loggerService.Trace("PageAction", "[Page:PackageComparison] GetDataPostpaid");

            // The three requests run concurrently.
            Task<Model<List<PackageGroupConfiguration>>> configuration = _selfCareService.GetPostpaidPlansConfigurationAsync();
            // A null current package sends a null id. The bool argument is true for the current
            // plan and false for the compared one.
            Task<Model<PackagePostpaidModel>> myPackage = _selfCareService.GetPostpaidPackagePlanAsync(_currentProductPackage?.Id, true);
            Task<Model<PackagePostpaidModel>> comparingPackage = _selfCareService.GetPostpaidPackagePlanAsync(_packageId, false);
            // WhenAll waits for all three requests. If any task faults, the await rethrows and the
            // rest of this async void method is skipped.
            await Task.WhenAll(configuration, myPackage, comparingPackage);

            // The user may have left the page while the requests were in flight.
            if (!IsActive)
            {
                return;
            }

            // Merge returns the first error in the order configuration, current, compared; with no
            // error it builds the comparison from the three results.
            var response = Merge(configuration.Result, myPackage.Result, comparingPackage.Result,
                (config, mine, comparing) => new PostpaidPackageComparison
                {
                    Configurations = config,
                    MyPackageData = mine,
                    ComparingPackageData = comparing
                });

            // ProcessResponse receives the merged model, ProcessErrorCode for failures,
            // NavigateBack and the success callback. The callback is the only place the postpaid
            // field and CanActivate are set.
            await ProcessResponse(response,
                () => ProcessErrorCode(response),
                NavigateBack,
                onSuccess: result =>
                {
                    PostpaidPackageComparison = result;
                    // Unlike prepaid, premium status is not checked here.
                    CanActivate = IsLineActive() && !result.ComparingPackageData.IsProduct;
                    _eventAggregator.GetEvent<PakageComparisonReceivedEvent>().Publish();
                });
        }

        /// <summary>
        /// Same flow as GetDataPostpaid, but using the line-username plan requests and storing into
        /// FixedPackageComparison.
        /// </summary>
        private async void GetDataLineUsername()
        {
            ShowProgress = true;
            _loggerService.Trace("PageAction", "[Page:PackageComparison] GetDataLineUsername");

            Task<Model<List<PackageGroupConfiguration>>> configuration = _selfCareService.GetPostpaidPlansConfigurationAsync();
            Task<Model<PackagePostpaidLineUsernameModel>> myPackage = _selfCareService.GetLineUsernamePackagePlanAsync(_currentProductPackage?.Id, true);
            Task<Model<PackagePostpaidLineUsernameModel>> comparingPackage = _selfCareService.GetLineUsernamePackagePlanAsync(_packageId, false);
            await Task.WhenAll(configuration, myPackage, comparingPackage);

            // Same early exit as postpaid when the page is no longer active.
            if (!IsActive)
            {
                return;
            }

            var response = Merge(configuration.Result, myPackage.Result, comparingPackage.Result,
                (config, mine, comparing) => new LineUsernamePackageComparison
                {
                    Configurations = config,
                    MyPackageData = mine,
                    ComparingPackageData = comparing
                });

            await ProcessResponse(response,
                () => ProcessErrorCode(response),
                NavigateBack,
                onSuccess: result =>
                {
                    FixedPackageComparison = result;
                    CanActivate = IsLineActive() && !result.ComparingPackageData.IsProduct;
                    _eventAggregator.GetEvent<PakageComparisonReceivedEvent>().Publish();
                });
        }

        /// <summary>
        /// One response for the three calls: the first error found wins, and a missing part with
        /// no error becomes error code "-1" with the no-data text, as on the package details.
        /// </summary>
        private static Model<TComparison> Merge<TPackage, TComparison>(
            Model<List<PackageGroupConfiguration>> configuration,
            Model<TPackage> myPackage,
            Model<TPackage> comparingPackage,
            Func<List<PackageGroupConfiguration>, TPackage, TPackage, TComparison> create)
            where TPackage : class
        {
            // The tuple elements take their names from the members, so part.HasError reads each
            // model's flag. The array order makes a configuration error win over the current
            // package's, and the current package's over the compared one's. Example: if the
            // current package fails with code A and the compared one with code B, the result
            // carries A.
            foreach (var part in new[] { (configuration.HasError, configuration.ErrorCode, configuration.ErrorDescription),
                                         (myPackage.HasError, myPackage.ErrorCode, myPackage.ErrorDescription),
                                         (comparingPackage.HasError, comparingPackage.ErrorCode, comparingPackage.ErrorDescription) })
            {
                if (part.HasError)
                {
                    return new Model<TComparison> { HasError = true, ErrorCode = part.ErrorCode, ErrorDescription = part.ErrorDescription };
                }
            }

            // Reached only when no part reported an error but some result is still null, such as a
            // reply without a package.
            if (configuration.Result == null || myPackage.Result == null || comparingPackage.Result == null)
            {
                return new Model<TComparison> { HasError = true, ErrorCode = "-1", ErrorDescription = CurrentPackageDetailsResources.NoData };
            }

            // create runs only when all three results are non-null, so the success callbacks can
            // read ComparingPackageData without a null check.
            return new Model<TComparison> { Result = create(configuration.Result, myPackage.Result, comparingPackage.Result) };
        }

        private async Task ProcessErrorCode<T>(Model<T> response)
        {
            ShowProgress = false;
            // The "-1" set by Merge is shown with the missing-package text, not the NoData
            // description Merge stored; any other code goes through TranslateErrorCode. Example: a
            // null compared plan with no error shows Error_NoPackageId under
            // TranslateErrorCodeTitle("-1").
            var message = response.ErrorCode == "-1"
                ? PackageComparisonResources.Error_NoPackageId
                : TranslateErrorCode(response.ErrorCode);
            await ShowDialogAsync(TranslateErrorCodeTitle(response.ErrorCode), message, CommonResources.AlertButtonOk);
        }

        private static bool IsLineActive()
        {
            // Requires an exact, case-sensitive match with "ACTIVE"; a missing profile counts as
            // inactive.
            return XApp.UserProfile != null && XApp.UserProfile.ActiveServiceStatus == "ACTIVE";
        }

        /// <summary>
        /// The same steps as activating from the package list: a disclaimer only informs; a
        /// postpaid change needs the change preview first; a prepaid package goes straight to the
        /// confirmation when it can be activated.
        /// </summary>
        private async void ActivatePackageCommand_Execute()
        {
            // Ignores taps while a load or preview is running, and any tap before a successful
            // load.
            if (ShowProgress || !CanActivate)
            {
                return;
            }

            _loggerService.Trace("PageAction", "[Page:PackageComparison] ActivatePackageCommand_Execute");

            if (PackagePlan == PackagePlan.Prepaid)
            {
                // IsActive on the compared prepaid package decides between going to the
                // confirmation and only explaining, so ChangePossible is always true when it is
                // sent.
                if (_comparingProductPackage.IsActive)
                {
                    await Task.Delay(100);
                    // CurrentDisclaimer is sent empty. IsCurrentBundle is false and
                    // CurrentPackageId is null when there is no current package.
                    await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(PageConstants.PackageChangeConfirm),
                        new NavigationParameters
                        {
                            { ParameterConstants.PackageId, _comparingProductPackage.Id },
                            { ParameterConstants.PackageName, _comparingProductPackage.Name },
                            { ParameterConstants.ChangePossible, _comparingProductPackage.IsActive },
                            { ParameterConstants.Disclaimer, _comparingProductPackage.Disclaimer },
                            { ParameterConstants.Price, _comparingProductPackage.Price },
                            { ParameterConstants.CurrentDisclaimer, string.Empty },
                            { ParameterConstants.PackagePlan, PackagePlan },
                            { ParameterConstants.IsTargetBundle, _comparingProductPackage.IsBundle },
                            { ParameterConstants.IsCurrentBundle, _currentProductPackage?.IsBundle ?? false },
                            { ParameterConstants.CurrentPackageId, _currentProductPackage?.Id },
                            { ParameterConstants.ImpactMessage, _comparingProductPackage.ImpactMessage }
                        });
                }
                else if (_comparingProductPackage.DisclaimerType != DisclaimerType.Hidden)
                {
                    // Shown only when the disclaimer type is not Hidden, with the fixed text
                    // replacing an empty disclaimer. When the type is Hidden, the tap does
                    // nothing.
                    var disclaimer = string.IsNullOrEmpty(_comparingProductPackage.Disclaimer)
                        ? "sprememba paketa ni mogoča."
                        : _comparingProductPackage.Disclaimer;
                    await ShowDialogAsync("pojasnilo", disclaimer, CommonResources.AlertButtonOk);
                }

                return;
            }

            // Any plan other than Postpaid reads the line-username comparison.
            PackageAndOptionBaseModel myPackage = PackagePlan == PackagePlan.Postpaid
                ? (PackageAndOptionBaseModel)PostpaidPackageComparison?.MyPackageData
                : FixedPackageComparison?.MyPackageData;
            PackageAndOptionBaseModel comparingPackage = PackagePlan == PackagePlan.Postpaid
                ? (PackageAndOptionBaseModel)PostpaidPackageComparison?.ComparingPackageData
                : FixedPackageComparison?.ComparingPackageData;

            // Null when the matching comparison has not been filled.
            if (comparingPackage == null)
            {
                return;
            }

            // The current package's disclaimer takes precedence over the compared one's.
            var disclaimerToDisplay = string.IsNullOrEmpty(myPackage?.Disclaimer) ? comparingPackage.Disclaimer : myPackage.Disclaimer;
            // A non-empty disclaimer ends the flow after its dialog. The preview and navigation
            // happen only when both disclaimers are empty.
            if (!string.IsNullOrEmpty(disclaimerToDisplay))
            {
                await ShowDialogAsync("Pojasnilo", disclaimerToDisplay, CommonResources.AlertButtonOk);
                return;
            }

            // The flag is set around the preview request, so a second tap returns at the first
            // check above.
            ShowProgress = true;
            var preview = await _selfCareService.GetPackageChangePreviewData(comparingPackage.Id);
            ShowProgress = false;

            if (preview.HasError)
            {
                await DefaultProcessErrorCode(preview.ErrorCode, preview.ErrorDescription);
                return;
            }

            // A successful reply without data is reported as the migration fee error; the
            // confirmation needs the preview's message and document ids.
            if (preview.Result == null)
            {
                await ShowDialogAsync(CommonResources.AlertHeaderGeneralError, PackagesPageResources.MigrationFeeError, CommonResources.AlertButtonOk);
                return;
            }

            await Task.Delay(100);
            // The three document values come from the preview. PackagePlan is sent as Postpaid for
            // both the postpaid and line-username plans.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(PageConstants.PackageChangeConfirm),
                new NavigationParameters
                {
                    { ParameterConstants.PackageId, comparingPackage.Id },
                    { ParameterConstants.PackageName, comparingPackage.Name },
                    { ParameterConstants.Price, comparingPackage.Price },
                    { ParameterConstants.Disclaimer, comparingPackage.Disclaimer },
                    { ParameterConstants.CurrentDisclaimer, myPackage?.Disclaimer },
                    { ParameterConstants.PackagePlan, PackagePlan.Postpaid },
                    { ParameterConstants.PreContractMessage, preview.Result.PreContractMessage },
                    { ParameterConstants.InfoDocumentId, preview.Result.InformationDocumentId },
                    { ParameterConstants.ContractDocumentId, preview.Result.ContractDocumentId },
                });
        }

        /// <summary>
        /// Lets the page leave through the same NavigateBack used by the load paths.
        /// </summary>
        public async Task GoBack()
        {
            await NavigateBack();
        }
    }
}
