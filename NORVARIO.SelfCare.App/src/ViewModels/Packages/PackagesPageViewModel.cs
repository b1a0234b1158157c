/*
 * Loads and shows the package list for the signed-in subscriber each time the page appears, and
 * runs the flows for opening package details and for changing package. OnAppearing checks the
 * token and then picks one of three loaders from the user profile: prepaid mobile, postpaid mobile
 * or fixed line. The postpaid and fixed loaders fetch packages and group configuration at the same
 * time and combine them into one response with MergeResponses. The prepaid loader and
 * ProcessResponse then hand the list to a grouping method, which builds ProductPackageGroups with
 * the active package in its own group first. Grouping also sets _currentProductPackage and
 * _hasProductPackage, and the details and activation commands read both afterwards. Activation can
 * show a disclaimer, open the EPIC bill-type flow, or fetch change-preview data before going to
 * the confirmation page, depending on the user type.
 */
using NORVARIO.SelfCare.App.Configuration;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Packages;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Packages;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.Views.Purchases;
using DuoVia.FuzzyStrings;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.Packages;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.ViewModels.Packages
{
    /// <summary>
    /// View model for the packages page. It relies on members that ViewModelBase supplies, such as
    /// _selfCareService, ShowProgress, IsActive, ProcessResponse and _eventAggregator.
    /// </summary>
    public class PackagesPageViewModel : ViewModelBase
    {
        #region Props

        /// <summary>
        /// Backing list of groups; each group is itself a list of ProductPackage items, since it
        /// supports Add, Count, Sort and Reverse.
        /// </summary>
        private List<ProductPackageGroup> _productPackageGroups;
        public List<ProductPackageGroup> ProductPackageGroups
        {
            get => _productPackageGroups;
            // The whole list is replaced instead of edited in place, so every assignment raises
            // one change notification for bindings.
            set
            {
                _productPackageGroups = value;
                RaisePropertyChanged(nameof(ProductPackageGroups));
            }
        }

        protected override string PageName { get; set; } = "paketi";

        /// <summary>
        /// Refers to the ProductPackage built from the package flagged IsProduct during the last
        /// grouping. Grouping never resets it, so if a new list has no active package it keeps its
        /// earlier value. It is read by details navigation, activation disclaimers and the
        /// confirmation page.
        /// </summary>
        public ProductPackage _currentProductPackage;

        private ProductPackage _selectedItem;
        public ProductPackage SelectedItem
        {
            get => _selectedItem;
            // Keeps at most one package flagged IsSelected when a new item is chosen. Setting the
            // same item again does nothing and raises no notification.
            set
            {
                //Cancel button value is null so we want to collapse the opened package
                if (value == null)
                {
                    _selectedItem = null;
                    RaisePropertyChanged(nameof(SelectedItem));
                    return;
                }

                // Example: with A selected, setting B clears A.IsSelected, sets B.IsSelected and
                // raises SelectedItem once.
                if (_selectedItem != value)
                {
                    if(_selectedItem != null)
                        _selectedItem.IsSelected = false;

                    value.IsSelected = true;
                    _selectedItem = value;
                    RaisePropertyChanged(nameof(SelectedItem));
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification; the only assignment in this class sets
        /// it to false during postpaid grouping.
        /// </summary>
        public bool ShowInfo { get; set; } = false;

        /// <summary>
        /// True when grouping produced exactly one group, for example a list holding only the
        /// active package.
        /// </summary>
        private bool _productPackageOnly = false;
        public bool ProductPackageOnly
        {
            get => _productPackageOnly;
            set => SetProperty(ref _productPackageOnly, value);
        }

        /// <summary>
        /// Set during grouping when any package is flagged IsProduct. It picks the details page
        /// and, for prepaid lists, decides whether Compare/Details stay available.
        /// </summary>
        private bool _hasProductPackage = false;

        /// <summary>
        /// Set by the prepaid loader when the first package's Id is "T20". In that case the list is
        /// not grouped.
        /// </summary>
        private bool _isBobStart = false;
        public bool IsBobStart
        {
            get => _isBobStart;
            set => SetProperty(ref _isBobStart, value);
        }

        #endregion

        #region Command Props

        public DelegateCommand<ProductPackage> PackageDetailsTappedCommand { get; }
        public DelegateCommand<ProductPackage> ActivatePackageCommand { get; }
        public DelegateCommand<ProductPackage> ItemTappedCommand { get; }
        public DelegateCommand OpenPaymentSettingsCommand { get; }
        public DelegateCommand GoToTopUpsCommand { get; }
        public DelegateCommand OpenContractUrlCommand { get; }

        #endregion Command Props

        #region Constructors

        /// <summary>
        /// Wires each command to its handler. Only ActivatePackageCommand has a can-execute check.
        /// </summary>
        public PackagesPageViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService)
           : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {

            _loggerService.Trace("PageVisit", "PackagesPage");
            PackageDetailsTappedCommand = new DelegateCommand<ProductPackage>(PackageDetailsTappedCommand_Execute);
            ActivatePackageCommand = new DelegateCommand<ProductPackage>(ActivatePackageCommand_Execute, ActivatePackageCommand_CanExecute);
            ItemTappedCommand = new DelegateCommand<ProductPackage>(ItemTappedCommand_Execute);
            OpenPaymentSettingsCommand = new DelegateCommand(OpenPaymentSettingsCommand_Execute);
            GoToTopUpsCommand = new DelegateCommand(GoToTopUpsCommand_Execute);
            OpenContractUrlCommand = new DelegateCommand(OpenContractUrlCommand_Execute);
        }

        #endregion Constructors

        #region PackageLoad

        /// <summary>
        /// Launcher.TryOpenAsync returns false when nothing can open the URL, and that result is
        /// ignored here.
        /// </summary>
        private async void OpenContractUrlCommand_Execute()
        {
            await Launcher.TryOpenAsync(XApp.ApplicationConfig.BobPostpaidUrl);
        }

        private async void GoToTopUpsCommand_Execute()
        {
            // Waits 100 ms before navigating, like the other navigation handlers in this class.
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("TopUpOverview"));
        }

        private async void OpenPaymentSettingsCommand_Execute()
        {
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(PageConstants.PaymentSettings));
        }

        /// <summary>
        /// Toggles the tapped package. Tapping the open package collapses it, and tapping another
        /// opens it through the SelectedItem setter, which deselects the previous one. A null
        /// package would throw here.
        /// </summary>
        private void ItemTappedCommand_Execute(ProductPackage package)
        {
            if(package.IsSelected)
            {
                package.IsSelected = false;
                SelectedItem = null;
            }
            else
            {
                SelectedItem = package;
            }
        }

        /// <summary>
        /// Prepaid loader, started without being awaited from OnAppearing. The IsActive check after
        /// the service call stops all further work if the page is no longer active.
        /// </summary>
        private async void GetPrepaidPackageList(string msisdn)
        {
            ShowProgress = true;
            _loggerService.Trace("PageAction", "[Page:PackagesPage] GetPrepaidPackageList");
            var response = await _selfCareService.GetPrepaidPackageListAsync(msisdn);

            if (!IsActive) return;

            await ProcessResponse(response,
                goToLanding: GoToLanding,
                checkAdditionalError: async result =>
                {
                    // Handles only an empty, non-null list: it hides progress, shows the no-data
                    // alert, navigates back and returns true. A null or non-empty list returns
                    // false so ProcessResponse continues.
                    if (result == null || result.Any())
                    {
                        return false;
                    }

                    ShowProgress = false;
                    await NoDataAlert();
                    await NavigateBack();
                    return true;
                },
                onSuccess: result =>
                {
                    // First() is read from a list that the additional-error check did not find
                    // empty. When the first Id is "T20", ProductPackageGroups is left as it was,
                    // but the prepared event is still published.
                    IsBobStart = result.First().Id == "T20";
                    if (!IsBobStart)
                    {
                        AddPrepaidPackagesToGroups(result);
                    }
                    ShowProgress = false;
                    _eventAggregator.GetEvent<PackageListPreparedEvent>().Publish();
                });
        }

        /// <summary>
        /// Adapts ReturnToLanding to the Task-returning delegate that ProcessResponse expects for
        /// its goToLanding step.
        /// </summary>
        private async Task GoToLanding()
        {
            await ReturnToLanding();
        }

        /// <summary>
        /// Fixed-line loader. Both service calls start before either is awaited, so they run at the
        /// same time. After WhenAll, reading .Result does not block because both tasks have
        /// finished.
        /// </summary>
        private async void GetLineUsernamePackageList()
        {
            ShowProgress = true;
            _loggerService.Trace("PageAction", "[Page:PackagesPage] GetLineUsernamePackageList");
            var responsePackages = _selfCareService.GetLineUsernamePackageListAsync();
            var configurations = _selfCareService.GetPostpaidPlansConfigurationAsync();

            await Task.WhenAll(responsePackages, configurations);

            if (!IsActive) return;

            // Combines the two results into one Model so ProcessResponse sees one error state. See
            // MergeResponses for how the error code, description and flag are chosen.
            var response = MergeResponses(responsePackages.Result, configurations.Result);

            if (!IsActive) return;

            await ProcessResponse(response,
               goToLanding: GoToLanding,
               checkAdditionalError: async result =>
               {
                   // && binds tighter than ||, so this returns false when the result is null or
                   // when both lists have items. Example: 3 configurations and 0 packages shows
                   // the no-data alert and navigates back.
                   if (result == null || result.PackageGroupConfigurationList.Any() && result.PackageList.Any())
                   {
                       return false;
                   }

                   ShowProgress = false;
                   await NoDataAlert();
                   await NavigateBack();
                   return true;
               },
               onSuccess: result =>
               {
                   AddProductPackagesToGroups(result.PackageList, result.PackageGroupConfigurationList);
                   ShowProgress = false;
                   _eventAggregator.GetEvent<PackageListPreparedEvent>().Publish();
               });

        }

        /// <summary>
        /// Postpaid mobile loader. It follows the same concurrent fetch, merge and check steps as
        /// the fixed-line loader, but uses the postpaid package service.
        /// </summary>
        private async void GetPostPaidPackageList()
        {
            ShowProgress = true;
            _loggerService.Trace("PageAction", "[Page:PackagesPage] GetPostPaidPackageList");
            var responsePackages = _selfCareService.GetPostpaidPackageListAsync();
            var configurations = _selfCareService.GetPostpaidPlansConfigurationAsync();

            await Task.WhenAll(responsePackages, configurations);

            if (!IsActive) return;

            var response = MergeResponses(responsePackages.Result, configurations.Result);
            if (!IsActive) return;

            await ProcessResponse(response,
               goToLanding: GoToLanding,
               checkAdditionalError: async result =>
               {
                   if (result == null || result.PackageGroupConfigurationList.Any() && result.PackageList.Any())
                   {
                       return false;
                   }

                   ShowProgress = false;
                   await NoDataAlert();
                   await NavigateBack();
                   return true;
               },
               onSuccess: result =>
               {
                   AddProductPackagesToGroups(result.PackageList, result.PackageGroupConfigurationList);
                   ShowProgress = false;
                   _eventAggregator.GetEvent<PackageListPreparedEvent>().Publish();
               });
        }

        /// <summary>
        /// Merges the fixed-line package response with the group configuration response. The
        /// package list's error code and description win when non-empty, and HasError is set if
        /// either side has it. When neither reports an error but either result is null, it makes a
        /// "-1" NoData error.
        /// </summary>
        private Model<LineUsernamePackageList> MergeResponses(Model<List<PackagePostpaidLineUsernameModel>> packageList,
            Model<List<PackageGroupConfiguration>> packageConfiguration)
        {
            var mergedResponse = new Model<LineUsernamePackageList>
            {
                ErrorCode = !string.IsNullOrEmpty(packageList.ErrorCode) ? packageList.ErrorCode : packageConfiguration.ErrorCode,
                ErrorDescription = !string.IsNullOrEmpty(packageList.ErrorDescription) ? packageList.ErrorDescription : packageConfiguration.ErrorDescription,
                HasError = packageList.HasError || packageConfiguration.HasError
            };
            // Example: both HasError false, packages non-null, configuration null leads to
            // HasError true, code "-1". If an error was already reported, the else branch still
            // builds Result, so its lists may be null.
            if ((packageList.Result == null
                || packageConfiguration.Result == null)
                && !mergedResponse.HasError)
            {
                mergedResponse.HasError = true;
                mergedResponse.ErrorDescription = PackagesPageResources.NoData;
                mergedResponse.ErrorCode = "-1";
            }
            else
            {
                mergedResponse.Result = new LineUsernamePackageList
                {
                    PackageGroupConfigurationList = packageConfiguration.Result,
                    PackageList = packageList.Result
                };
            }
            return mergedResponse;
        }

        /// <summary>
        /// Same merge rules as the fixed-line overload, for postpaid package models and a
        /// PostpaidPackageList result.
        /// </summary>
        private Model<PostpaidPackageList> MergeResponses(Model<List<PackagePostpaidModel>> packageList,
            Model<List<PackageGroupConfiguration>> packageConfiguration)
        {
            var mergedResponse = new Model<PostpaidPackageList>
            {
                ErrorCode = !string.IsNullOrEmpty(packageList.ErrorCode) ? packageList.ErrorCode : packageConfiguration.ErrorCode,
                ErrorDescription = !string.IsNullOrEmpty(packageList.ErrorDescription) ? packageList.ErrorDescription : packageConfiguration.ErrorDescription,
                HasError = packageList.HasError || packageConfiguration.HasError
            };
            if ((packageList.Result == null
                || packageConfiguration.Result == null)
                && !mergedResponse.HasError)
            {
                mergedResponse.HasError = true;
                mergedResponse.ErrorDescription = PackagesPageResources.NoData;
                mergedResponse.ErrorCode = "-1";
            }
            else
            {
                mergedResponse.Result = new PostpaidPackageList
                {
                    PackageGroupConfigurationList = packageConfiguration.Result,
                    PackageList = packageList.Result
                };
            }
            return mergedResponse;
        }

        #endregion PackageLoad

        #region BtnCommands

        /// <summary>
        /// Opens package details. It shows the comparison page only when the tapped package is not
        /// the active one and an active package exists; otherwise it shows the single-package
        /// details page.
        /// </summary>
        private async void PackageDetailsTappedCommand_Execute(ProductPackage arg)
        {
            _loggerService.Trace("PageAction", "[Page:PackagesPage] PackageDetailsTappedCommand_Execute");
            var page = PageConstants.PackageComparison;
            if (arg.IsProduct || !_hasProductPackage)
            {
                page = PageConstants.CurrentPackageDetails;
            }
            await Task.Delay(100);
            // The full ProductPackage is passed only for prepaid plans and null otherwise. The
            // active package goes along so the target page can compare against it.
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(page)
                , new NavigationParameters
                {
                    { ParameterConstants.PackageId, arg.Id },
                    { ParameterConstants.PackagePlan, arg.PackagePlan },
                    { ParameterConstants.ProductPackage, arg.PackagePlan == Enums.PackagePlan.Prepaid ? arg : null },
                    { ParameterConstants.CurrentProductPage    , _currentProductPackage }
                });
            // Logged after navigation returns, with the currency fixed to EUR.
            _selfCareAnalytics.LogEvent("view_package", new Dictionary<string, string>
            {
                { "item_id", arg.Id },
                { "item_name", arg.Name },
                { "item_category", "package" },
                { "price", arg.Price },
                { "currency", "EUR" }
        });
        }

        #region ActivatePackageBtn

        /// <summary>
        /// Enabled only for a non-null package that is neither the active one nor premium, and only
        /// while the profile exists with ActiveServiceStatus "ACTIVE".
        /// </summary>
        private bool ActivatePackageCommand_CanExecute(ProductPackage arg)
        {
            return arg != null && !arg.IsProduct && !arg.IsPremium
                && XApp.UserProfile != null && XApp.UserProfile.ActiveServiceStatus == "ACTIVE";
        }

        /// <summary>
        /// Starts a package change, and the branch taken depends on the user type. Landline and
        /// Default users get the EPIC flow, a disclaimer dialog or the preview-and-confirm path.
        /// Prepaid users go to confirmation only for packages flagged IsActive. The EPIC and Hidden
        /// early returns skip the analytics event at the end.
        /// </summary>
        private async void ActivatePackageCommand_Execute(ProductPackage arg)
        {
            _loggerService.Trace("PageAction", "[Page:PackagesPage] ActivatePackageCommand_Execute");
            // The active package's disclaimer takes precedence over the target's. Example: active
            // "A", target "B" shows "A"; an empty or null active disclaimer falls back to "B".
            var disclaimerToDisplay = _currentProductPackage?.Disclaimer;
            if (string.IsNullOrEmpty(disclaimerToDisplay))
            {
                disclaimerToDisplay = arg.Disclaimer;
            }

            if (XApp.UserProfile?.User == UserType.Landline || XApp.UserProfile?.User == UserType.Default)
            {
                // EPIC Postpaid Package Disclaimer
                if (arg.DisclaimerType == DisclaimerType.EPIC && AppUserPermissions.IsPaymentSettingsItemVisible())
                {
                    // Started without being awaited, and this method returns at once. The
                    // bill-type request and navigation go on inside ProcessEpicDisclaimer.
                    ProcessEpicDisclaimer(arg.Name);
                    return;
                }

                // A disclaimer only informs; the change does not proceed to the preview in this
                // branch.
                if (!string.IsNullOrEmpty(disclaimerToDisplay))
                {
                    await ShowDialogAsync("Pojasnilo", disclaimerToDisplay, CommonResources.AlertButtonOk);
                }
                else
                {
                    await GetPreviewData(arg);
                }
            }
            else if (XApp.UserProfile?.User == UserType.Prepaid)
            {
                if (arg.IsActive)
                {
                    // A null migration fee is acceptable here because GoToConfirmationPage checks
                    // for it only for non-prepaid users.
                    GoToConfirmationPage(null, arg);
                }
                else
                {
                    // Hidden disclaimers end the tap without a dialog or an analytics event.
                    if (arg.DisclaimerType == DisclaimerType.Hidden)
                    {
                        return;
                    }
                    if (string.IsNullOrEmpty(disclaimerToDisplay))
                    {
                        // Fallback text for prepaid packages that cannot be changed and have no
                        // disclaimer of their own.
                        disclaimerToDisplay = "sprememba paketa ni mogoča.";
                    }
                    await ShowDialogAsync("pojasnilo", disclaimerToDisplay, CommonResources.AlertButtonOk);
                }
            }
            _selfCareAnalytics.LogEvent("package_present_offer", new Dictionary<string, string>
            {
                { "item_id", arg.Id },
                { "item_name", arg.Name },
                { "item_category", "package" },
                { "price", arg.Price },
                { "currency", "EUR" }
        });
        }

        /// <summary>
        /// Loads the bill type with progress shown. It sends service errors, and a missing result,
        /// to the default error handler, and otherwise opens the EPIC disclaimer page with the bill
        /// type and package name.
        /// </summary>
        private async void ProcessEpicDisclaimer(string packageName)
        {
            ShowProgress = true;
            var response = await _selfCareService.GetBillTypeAsync();
            ShowProgress = false;

            if (response.HasError || response.Result == null)
            {
                await DefaultProcessErrorCode(response.ErrorCode, response.ErrorDescription);
            }
            else
            {
                await Task.Delay(100);
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(PageConstants.DisclaimerTypeEpic)
                    , new NavigationParameters
                    {
                        { ParameterConstants.BillTypeModel, response.Result },
                        { ParameterConstants.PackageName, packageName}
                    });
            }
        }

        /// <summary>
        /// Fetches the change preview, which carries the migration-fee data, for the target
        /// package.
        /// </summary>
        private async Task GetPreviewData(ProductPackage package)
        {
            // ShowProgress also works as a guard against repeated calls: while any load is
            // running, including the initial list load, a second tap is ignored.
            if (ShowProgress)
            {
                return;
            }
            _loggerService.Trace("PageAction", "[Page:PackagesPage] GetPreviewData");
            ShowProgress = true;
            var response = await _selfCareService.GetPackageChangePreviewData(package.Id);

            // On an error or a null result, progress is cleared here. On success
            // GoToConfirmationPage clears it after navigating.
            if (response.HasError)
            {
                ShowProgress = false;
                TranslateErrorCode(response.ErrorCode);
            }
            else if (response.Result == null)
            {
                ShowProgress = false;
                await NoDataAlert();
            }
            else
            {
                GoToConfirmationPage(response.Result, package);
            }
        }

        private async Task ShowTvChannelDataError()
        {
            await ShowDialogAsync(CommonResources.AlertHeaderGeneralError, PackageComparisonResources.ChannelDataError, CommonResources.AlertButtonOk);
        }

        /// <summary>
        /// Opens the change-confirmation page with parameters that depend on the user type.
        /// Progress started by GetPreviewData is cleared on every path.
        /// </summary>
        private async void GoToConfirmationPage(PortalChangeRequestModel migrationFee, ProductPackage package)
        {
            if (!IsActive)
            {
                ShowProgress = false;
                return;
            }
            _loggerService.Trace("PageAction", "[Page:PackagesPage] GoToConfirmationPage");

            //Handle business case for migration fee for postpaid users
            if (migrationFee == null && XApp.UserProfile?.User != UserType.Prepaid)
            {
                ShowProgress = false;
                await ShowMigrationFeeError();
                return;
            }

            // Prepaid users get PackagePlan.Prepaid; every other user type, including a null
            // profile, keeps Postpaid.
            var packagePlan = PackagePlan.Postpaid;
            if (XApp.UserProfile?.User == UserType.Prepaid)
            {
                packagePlan = PackagePlan.Prepaid;
            }

            if (XApp.UserProfile?.User == UserType.Landline ||
                XApp.UserProfile?.User == UserType.Default)
            {
                await Task.Delay(100);
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(PageConstants.PackageChangeConfirm)
                    , new NavigationParameters
                    {
                        { ParameterConstants.PackageId, package.Id },
                        { ParameterConstants.PackageName, package.Name },
                        { ParameterConstants.Price, package.Price },
                        { ParameterConstants.Disclaimer, package.Disclaimer },
                        { ParameterConstants.CurrentDisclaimer, _currentProductPackage?.Disclaimer },
                        { ParameterConstants.PackagePlan, packagePlan },
                        { ParameterConstants.PreContractMessage, migrationFee.PreContractMessage },
                        { ParameterConstants.InfoDocumentId, migrationFee.InformationDocumentId },
                        { ParameterConstants.ContractDocumentId, migrationFee.ContractDocumentId },
                    });
            }
            else if (XApp.UserProfile?.User == UserType.Prepaid)
            {
                // Prepaid confirmation sends no migration fee fields. It sends whether the change
                // is possible, the bundle flags of target and active package, and the active
                // package id, with an empty current disclaimer.
                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation(PageConstants.PackageChangeConfirm)
                    , new NavigationParameters
                    {
                        { ParameterConstants.PackageId, package.Id },
                        { ParameterConstants.PackageName, package.Name },
                        { ParameterConstants.ChangePossible, package.IsActive },
                        { ParameterConstants.Disclaimer, package.Disclaimer },
                        { ParameterConstants.Price, package.Price },
                        { ParameterConstants.CurrentDisclaimer, string.Empty },
                        { ParameterConstants.PackagePlan, packagePlan },
                        { ParameterConstants.IsTargetBundle, package.IsBundle },
                        { ParameterConstants.IsCurrentBundle, _currentProductPackage?.IsBundle ?? false },
                        { ParameterConstants.CurrentPackageId, _currentProductPackage?.Id },
                        { ParameterConstants.ImpactMessage, package.ImpactMessage }
                    });
            }
            ShowProgress = false;
        }

        private async Task ShowMigrationFeeError()
        {
            await ShowDialogAsync(CommonResources.AlertHeaderGeneralError, PackagesPageResources.MigrationFeeError, CommonResources.AlertButtonOk);
        }

        #endregion ActivatePackageBtn

        #endregion BtnCommands

        #region Methods
        /// <summary>
        /// Groups prepaid packages by PackageGroupId, compared case-insensitively, in arrival order
        /// under one fixed group title. Each package flagged IsProduct goes into a new active group
        /// inserted at index 0. Example: [P1 in A, P2 in A active, P3 in B] gives [Active(P2),
        /// A(P1), B(P3)].
        /// </summary>
        private void AddPrepaidPackagesToGroups(IEnumerable<PackagePrepaidModel> prepaidPackages)
        {
            _loggerService.Trace("PageAction", "[Page:PackagesPage] AddPrepaidPackagesToGroups");
            // The list is cleared and the flag reset first, so values from an earlier load do not
            // carry into this rebuild.
            ProductPackageGroups = null;
            _hasProductPackage = false;
            var tempGroupList = new List<ProductPackageGroup>();
            foreach (var package in prepaidPackages)
            {
                var group = package.PackageGroupId;
                var existingProductPackageGroupFound = tempGroupList.Where(x => string.Equals(x.GroupId, group, StringComparison.CurrentCultureIgnoreCase)).ToList();
                ProductPackageGroup productPackageGroup;
                if (!existingProductPackageGroupFound.Any())
                {
                    productPackageGroup = new ProductPackageGroup
                    {
                        GroupId = package.PackageGroupId,
                        GroupName = "Preplačniški paketi",
                        ShowGroupName = true
                    };
                    tempGroupList.Add(productPackageGroup);
                }
                else
                {
                    productPackageGroup = existingProductPackageGroupFound.First();
                }

                if (package.IsProduct)
                {
                    // Drops the regular group only when it was just created for this package and
                    // is still empty. Example: if the active package is the first of group A, A is
                    // removed until a later package creates it again.
                    if (productPackageGroup.Count == 0)
                    {
                        tempGroupList.Remove(productPackageGroup);
                    }

                    productPackageGroup = new ProductPackageGroup
                    {
                        GroupName = PackagesPageResources.ActivePackageGroupName,
                        GroupId = PackagesPageResources.ActivePackageGroupName,
                        ShowGroupName = false,
                        SectionName = PackagesPageResources.ActivePackageGroupName
                    };

                    tempGroupList.Insert(0, productPackageGroup);
                    _hasProductPackage = true;
                }
                // Assumes XApp.UserProfile is non-null; OnAppearing returns early when it is null.
                var productPackage = new ProductPackage(package, XApp.UserProfile.ActiveServiceStatus);
                productPackageGroup.Add(productPackage);
                //For locating active package in list for comparison
                if (package.IsProduct)
                {
                    productPackage.NextSectionName = PackagesPageResources.OtherPackages;
                    _currentProductPackage = productPackage;
                }
            }
            //If there is no active package, hide all Compare/Details buttons
            if (!_hasProductPackage)
            {
                foreach (var group in tempGroupList)
                {
                    foreach (var package in group)
                    {
                        package.CanCompare = false;
                    }
                }
            }
            // Assigning the finished list once means bindings only ever see a complete grouping.
            ProductPackageOnly = tempGroupList.Count == 1;
            ProductPackageGroups = tempGroupList;
        }

        /// <summary>
        /// Groups postpaid or fixed-line packages in the order of the group configuration, moves
        /// the active package into a leading group, and sorts the "BOB" group by price from highest
        /// to lowest.
        /// </summary>
        private void AddProductPackagesToGroups(IEnumerable<PackageBaseModel> productPackages,
            List<PackageGroupConfiguration> packageGroupConfigurationList)
        {
            _loggerService.Trace("PageAction", "[Page:PackagesPage] AddProductPackagesToGroups");
            ProductPackageGroups = null;
            _hasProductPackage = false;

            // Enumerable.Join keeps the configuration order and, within each configuration entry,
            // the package order. Packages therefore come out ordered by configured group. The
            // query is deferred until enumerated.
            IEnumerable<PackageBaseModel> orderedList = packageGroupConfigurationList
                .Join(productPackages, configGroup => configGroup.PackageGroupId, selectedPackage => selectedPackage.PackageGroupId,
                (configGroup, selectedPackage) => selectedPackage);
            // Packages not produced by the join, meaning those whose group id matches no
            // configuration entry, are moved to the shared other-packages group and appended last.
            // Select changes the original package objects.
            var productPackagesRaw = productPackages.Where(p => orderedList.All(p2 => p2.Id != p.Id));
            var productPackagesFixed = productPackagesRaw.Select(c =>
            {
                c.PackageGroupId = HelperFunctions.OtherPackagesGroup;
                c.Group = HelperFunctions.OtherPackagesGroup;
                return c;
            }).ToList();

            orderedList = orderedList.Concat(productPackagesFixed);

            var tempGroupList = new List<ProductPackageGroup>();
            //Create group list (NOTE: productPackage list is already sorted)
            foreach (var productPackage in orderedList.Distinct())
            {
                var group = productPackage.PackageGroupId;

                // Packages with a null or empty group id are left out of every group.
                if (!string.IsNullOrEmpty(group))
                {
                    var existingProductPackageGroupFound = tempGroupList.Where(x => string.Equals(x.GroupId, group, StringComparison.CurrentCultureIgnoreCase))
                        .ToList();
                    ProductPackageGroup productPackageGroup;
                    if (!existingProductPackageGroupFound.Any())
                    {
                        // The group title comes from the first configuration entry with the same
                        // id, or "*" when none matches, as can happen for the other-packages
                        // group.
                        var tempPackages = packageGroupConfigurationList.Where(x => x.PackageGroupId == productPackage.PackageGroupId).ToList();
                        var groupName = "*";
                        if (tempPackages.Any())
                        {
                            groupName = tempPackages.First().PackageGroupName;
                        }
                        productPackageGroup = new ProductPackageGroup
                        {
                            GroupId = productPackage.PackageGroupId,
                            GroupName = groupName,
                            ShowGroupName = true
                        };
                        tempGroupList.Add(productPackageGroup);
                    }
                    else
                    {
                        productPackageGroup = existingProductPackageGroupFound.First();
                    }

                    if (productPackage.IsProduct)
                    {
                        // An active postpaid package sets ShowInfo to false; other package types
                        // leave it unchanged.
                        if (productPackage is PackagePostpaidModel)
                        {
                            ShowInfo = false;
                        }

                        // As in the prepaid grouping, a regular group created just for the active
                        // package is removed while still empty.
                        if (productPackageGroup.Count == 0)
                        {
                            tempGroupList.Remove(productPackageGroup);
                        }

                        productPackageGroup = new ProductPackageGroup
                        {
                            GroupName = PackagesPageResources.ActivePackageGroupName,
                            GroupId = PackagesPageResources.ActivePackageGroupName,
                            ShowGroupName = false,
                            SectionName = PackagesPageResources.ActivePackageGroupName
                        };

                        tempGroupList.Insert(0, productPackageGroup);
                        _hasProductPackage = true;
                    }
                    var productPackage2 = new ProductPackage(productPackage, XApp.UserProfile.ActiveServiceStatus);
                    productPackageGroup.Add(productPackage2);

                    //For locating active package in list for comparison
                    if (productPackage2.IsProduct)
                    {
                        productPackage2.NextSectionName = PackagesPageResources.OtherPackages;
                        _currentProductPackage = productPackage2;
                    }
                }
            }
            // Unlike the prepaid grouping, CanCompare is not changed here when no active package
            // is found.
            ProductPackageOnly = tempGroupList.Count == 1;
            ProductPackageGroups = tempGroupList;
            if (ProductPackageGroups?.Any() ?? false)
            {
                // Only a group whose title is exactly "BOB" is sorted. Other groups keep the
                // configuration order.
                var index = ProductPackageGroups.FindIndex(o => o.GroupName == "BOB");
                if (index > -1)
                {
                    ProductPackageGroups[index].Sort((e1, e2) =>
                    {
                        int result = 0;
                        // Strips uppercase letters, runs starting with a lowercase letter, spaces,
                        // commas and periods so that only the digits of the price remain. Example:
                        // "24,99 EUR" becomes "2499" and "9,99 EUR" becomes "999".
                        var regex = new Regex("([A-Z])|([a-z])\\w+|( )|(,)|(\\.)");
                        var s1 = regex.Replace(e1.Price, string.Empty);
                        var s2 = regex.Replace(e2.Price, string.Empty);

                        // An unparsable first price compares as equal (0). A parsable first price
                        // against an unparsable second returns -1. Example: 2499 vs 999 gives a
                        // positive result, so 999 sorts first.
                        if (int.TryParse(s1, out int intS1))
                        {
                            result = int.TryParse(s2, out int intS2) ? intS1.CompareTo(intS2) : -1;
                        }

                        return result;
                    });
                    // Reversing the ascending sort leaves the highest price first; List.Sort is
                    // not stable, so equal prices may swap.
                    ProductPackageGroups[index].Reverse();
                }
            }
        }
        #endregion Methods

        #region May Be overriten by derivative classes

        /// <summary>
        /// Runs on every appearance, so the list is fetched again each time. The chosen loader is
        /// started without being awaited.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            // The token check runs with progress shown and its result is ignored. A profile that
            // is null afterwards stops loading.
            await InvokeServiceWithProgress(() => _selfCareService.VerifyToken());
            if (XApp.UserProfile == null)
            {
                return;
            }

            // Only three profile combinations load anything: Mobile with Landline or Default, Mobile
            // with Prepaid, and Fixed of any user type. Any other combination leaves the list empty.
            if (XApp.UserProfile.ActiveService == SubscriberServiceType.Mobile && (XApp.UserProfile.User == UserType.Landline || XApp.UserProfile.User == UserType.Default))
            {
                GetPostPaidPackageList();
            }
            else if (XApp.UserProfile.ActiveService == SubscriberServiceType.Mobile && XApp.UserProfile.User == UserType.Prepaid)
            {
                GetPrepaidPackageList(XApp.UserProfile.ActiveSubscriberService);
            }
            else if (XApp.UserProfile.ActiveService == SubscriberServiceType.Fixed)
            {
                GetLineUsernamePackageList();
            }
        }

        #endregion
    }
}
