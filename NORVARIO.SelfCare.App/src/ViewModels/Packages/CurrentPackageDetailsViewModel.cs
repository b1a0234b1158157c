/*
 * Loads and shows the current package for one of three plans: postpaid, postpaid line-username or
 * prepaid. OnNavigatedTo reads the package id and plan from the navigation parameters, and GetData
 * sends each plan to its own loader. The two postpaid loaders fetch the package and the shared
 * plan configuration in parallel, merge them into one Model and hand it to ProcessResponse. The
 * prepaid loader instead builds its configuration locally around a package passed in by
 * navigation. Each loader stores its result in its own public field and then publishes
 * PackageDetailsReceivedEvent. The fix and TV commands read FixedPackageDetails to either show a
 * disclaimer or open PackageOptionChange with the fee texts.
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
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Packages;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.ViewModels.Packages
{
    /// <summary>
    /// View model for the current-package page; as INavigationAware it receives the navigation
    /// parameters that decide what is loaded.
    /// </summary>
    public class CurrentPackageDetailsViewModel : ViewModelBase, INavigationAware
    {
        protected override string PageName { get; set; } = "moj paket";
        /// <summary>
        /// Set only by the postpaid loader, just before PackageDetailsReceivedEvent is published.
        /// </summary>
        public PostpaidPackageDetails PackageDetails;
        /// <summary>
        /// Set by the line-username loader; all four fix and TV commands take their disclaimers,
        /// package name and fees from it, and while it is null their null-conditional chains leave
        /// empty parts in the texts.
        /// </summary>
        public LineUsernamePackageDetails FixedPackageDetails;
        /// <summary>
        /// Built from the ProductPackage passed in navigation, not fetched from the service.
        /// </summary>
        public PrepaidPackageDetails PrepaidPackageDetails;
        /// <summary>
        /// Set in OnNavigatedTo and used by GetData to choose the loader.
        /// </summary>
        public PackagePlan PackagePlan;
        private bool _isPremium;

        public bool IsPremium
        {
            get => _isPremium;
            set => SetProperty(ref _isPremium, value);
        }

        public DelegateCommand<string> GoToUrlCommand { get; }
        public DelegateCommand DeactivateFixCommand { get; }
        public DelegateCommand ActivateFixCommand { get; }
        public DelegateCommand DeactivateTvCommand { get; }
        public DelegateCommand ActivateTvCommand { get; }


        public CurrentPackageDetailsViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, 
                                                ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) : 
                                            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace(PageVisit, "CurrentPackageDetails");

            GoToUrlCommand = new DelegateCommand<string>(GoToUrlCommand_Execute);
            DeactivateFixCommand = new DelegateCommand(DeactivateFixCommand_Execute);
            ActivateFixCommand = new DelegateCommand(ActivateFixCommand_Execute);
            // Both TV commands share ChangeTv; the flag picks the title, the wording, the new fee
            // and the action.
            DeactivateTvCommand = new DelegateCommand(() => ChangeTv(false));
            ActivateTvCommand = new DelegateCommand(() => ChangeTv(true));
        }

        private async void GoToUrlCommand_Execute(string url)
        {
            // The bool result of TryOpenAsync is not checked, so a URL that cannot be opened gives
            // no feedback.
            await Launcher.TryOpenAsync(url);
        }

        /// <summary>
        /// A non-empty FixDisclaimer ends the command with an alert and no navigation; otherwise
        /// PackageOptionChange is opened with the texts it shows and the action it confirms.
        /// </summary>
        private async void DeactivateFixCommand_Execute()
        {
            _loggerService.Trace(PageAction, "[Page:Landing] DeactivateFixCommand_Execute");

            if (!string.IsNullOrEmpty(FixedPackageDetails?.PackageData?.FixDisclaimer))
            {
                await _dialogService.DisplayAlertAsync(CommonResources.Explanation, FixedPackageDetails?.PackageData?.FixDisclaimer, CommonResources.AlertButtonOk);
            } 
            else
            {
                await Task.Delay(100);

                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("Title", $"odstranitev fiksne telefonije iz paketa {FixedPackageDetails?.PackageData?.Name}");
                parameters.Add("ConfirmationText", $"ali si prepričani, da želiš odstraniti fiksno telefonijo?");
                // The " / m" suffix is stripped so the old fee fits the sentence, e.g. "19,99 € /
                // m" becomes "19,99 €"; the sentence ends in "na " and the new price follows
                // separately as FeeInfoNewPrice.
                parameters.Add("FeeInfo", $"z odstranitvijo storitve se bo tvoja naročnina znižala iz {FixedPackageDetails?.PackageData?.MonthlyFeeActual.Replace(" / m", string.Empty)} na ");
                parameters.Add("FeeInfoNewPrice", FixedPackageDetails?.PackageData?.FixFeeDropped);
                // Tells PackageOptionChange which change to carry out once the user confirms.
                parameters.Add("Action", PackageOptionChangeEnum.DeactivateFix);

                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("PackageOptionChange", false), parameters);
            }
        }

        /// <summary>
        /// Mirrors the deactivation flow with the same FixDisclaimer gate, but passes
        /// FixFeeActivated as the new price and ActivateFix as the action.
        /// </summary>
        private async void ActivateFixCommand_Execute()
        {
            _loggerService.Trace(PageAction, "[Page:Landing] ActivateFixCommand_Execute");

            if (!string.IsNullOrEmpty(FixedPackageDetails?.PackageData?.FixDisclaimer))
            {
                await _dialogService.DisplayAlertAsync(CommonResources.Explanation, FixedPackageDetails?.PackageData?.FixDisclaimer, CommonResources.AlertButtonOk);
            }
            else
            {
                await Task.Delay(100);

                NavigationParameters parameters = new NavigationParameters();
                parameters.Add("Title", $"aktivacija fiksne telefonije na paketu {FixedPackageDetails?.PackageData?.Name}");
                parameters.Add("ConfirmationText", $"ali si prepričan, da želiš aktivirati fiksno telefonijo?");
                parameters.Add("FeeInfo", $"z aktivacijo storitve se bo tvoja naročnina povečala iz {FixedPackageDetails?.PackageData?.MonthlyFeeActual.Replace(" / m", string.Empty)} na ");
                parameters.Add("FeeInfoNewPrice", FixedPackageDetails?.PackageData?.FixFeeActivated);
                parameters.Add("Action", PackageOptionChangeEnum.ActivateFix);

                await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("PackageOptionChange", false), parameters);
            }
        }

        /// <summary>
        /// As for fixed telephony: a disclaimer replaces the confirmation step, else PackageOptionChange confirms the
        /// TV change with the package's fee after it.
        /// </summary>
        private async void ChangeTv(bool activate)
        {
            _loggerService.Trace(PageAction, $"[Page:CurrentPackageDetails] {(activate ? "ActivateTvCommand" : "DeactivateTvCommand")}_Execute");

            // TvDisclaimer is checked, not FixDisclaimer, so TV and fix telephony are gated
            // separately.
            if (!string.IsNullOrEmpty(FixedPackageDetails?.PackageData?.TvDisclaimer))
            {
                await _dialogService.DisplayAlertAsync(CommonResources.Explanation, FixedPackageDetails?.PackageData?.TvDisclaimer, CommonResources.AlertButtonOk);
                return;
            }
            await Task.Delay(100);

            NavigationParameters parameters = new NavigationParameters();
            parameters.Add("Title", activate ? $"aktivacija televizije na paketu {FixedPackageDetails?.PackageData?.Name}" : $"odstranitev televizije iz paketa {FixedPackageDetails?.PackageData?.Name}");
            parameters.Add("ConfirmationText", $"ali si prepričan, da želiš {(activate ? "aktivirati" : "odstraniti")} televizijo?");
            parameters.Add("FeeInfo", $"z {(activate ? "aktivacijo" : "odstranitvijo")} storitve se bo tvoja naročnina {(activate ? "povečala" : "znižala")} iz {FixedPackageDetails?.PackageData?.MonthlyFeeActual.Replace(" / m", string.Empty)} na ");
            // With activate true this passes TvFeeActivated and the next line ActivateTv; with
            // false, TvFeeDropped and DeactivateTv.
            parameters.Add("FeeInfoNewPrice", activate ? FixedPackageDetails?.PackageData?.TvFeeActivated : FixedPackageDetails?.PackageData?.TvFeeDropped);
            parameters.Add("Action", activate ? PackageOptionChangeEnum.ActivateTv : PackageOptionChangeEnum.DeactivateTv);

            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("PackageOptionChange", false), parameters);
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Both keys must be present, otherwise nothing is loaded and the detail fields stay as
            // they were.
            if (parameters.ContainsKey(NavigationParamsConstants.PackageId) && parameters.ContainsKey(NavigationParamsConstants.PackagePlan))
            {
                ProductPackage productPackage = null;

                PackagePlan = (PackagePlan)parameters[NavigationParamsConstants.PackagePlan];

                // Only prepaid reads ProductPackage; the other plans pass null and fetch by
                // package id.
                if (PackagePlan == PackagePlan.Prepaid)
                {
                    productPackage = (ProductPackage)parameters[NavigationParamsConstants.ProductPackage];
                }

                // Get data
                GetData((string)parameters[NavigationParamsConstants.PackageId], this.PackagePlan, productPackage);
            }
        }

        /// <summary>
        /// A plan other than these three loads nothing.
        /// </summary>
        private void GetData(string packageId, PackagePlan packagePlan, ProductPackage productPackage)
        {
            if (packagePlan == PackagePlan.Postpaid)
            {
                this.GetDataPostpaid(packageId);
            }
            else if (packagePlan == PackagePlan.Prepaid)
            {
                this.GetDataPrepaid(productPackage);
            }
            else if (packagePlan == PackagePlan.PostpaidLineUsername)
            {
                this.GetDataLineUsername(packageId);
            }
        }

        private async void GetDataPrepaid(ProductPackage productPackage)
        {
            this.ShowProgress = true;
            _loggerService.Trace(PageAction, "[Page:CurrentPackageDetails] GetDataPrepaid");

            // in case of a quick back navigation after page load
            if (!IsActive)
            {
                return;
            }

            // With no package there is nothing to show, so the user gets the no-data alert and is
            // sent back.
            if (productPackage == null)
            {
                await NoDataAlert();
                await NavigateBack();
            }
            else
            {
                // Takes the place of the service configuration used by the postpaid plans: one
                // group listing five AdditionalInfoPackagesEnum names as strings.
                var packageGroupConfiguration = new PackageGroupConfiguration()
                {
                    Properties = new List<string>()
                    {
                        AdditionalInfoPackagesEnum.ShowTariffFreeMinutes.ToString(),
                        AdditionalInfoPackagesEnum.ShowTariffFreeMessages.ToString(),
                        AdditionalInfoPackagesEnum.ShowTariffFreeData.ToString(),
                        AdditionalInfoPackagesEnum.ShowTariffFreeDataEU.ToString(),
                        AdditionalInfoPackagesEnum.ShowPriceAfterSmsMms.ToString(),
                    }
                };

                this.PrepaidPackageDetails = new PrepaidPackageDetails()
                {
                    PackageData = productPackage,
                    PackageGroupConfigurationList = new List<PackageGroupConfiguration>() { packageGroupConfiguration },
                };

                // Published only after PrepaidPackageDetails is assigned, so a handler reading the
                // field finds the new data.
                _eventAggregator.GetEvent<PackageDetailsReceivedEvent>().Publish();
            }
        }

        private async void GetDataLineUsername(string packageId)
        {
            this.ShowProgress = true;
            _loggerService.Trace(PageAction, "[Page:CurrentPackageDetails] GetDataLineUsername");

            // Both requests are started before anything is awaited, so they run concurrently and
            // WhenAll waits for both.
            Task<Model<List<PackageGroupConfiguration>>> plansConfiguration = this.GetPostpaidPlansConfiguration();
            Task<Model<PackagePostpaidLineUsernameModel>> packageDetails = this.GetLineUsernamePackageDetails(packageId);
            await Task.WhenAll(plansConfiguration, packageDetails);

            // The user may have left the page while the requests ran; in that case the results are
            // dropped, and the check is repeated after merging.
            if (!IsActive)
            {
                return;
            }

            // The overload is chosen by the line-username model type.
            Model<LineUsernamePackageDetails> response = this.MergeResponses(packageDetails.Result, plansConfiguration.Result);

            if (!IsActive)
            {
                return;
            }

            // Arguments in order: an error handler showing the translated error, NavigateBack, a
            // check that alerts, navigates back and returns true when package data or
            // configuration is missing (false otherwise), and a success action that stores the
            // result.
            await this.ProcessResponse(
                response,
                () => this.ProcessErrorCode(response),
                this.NavigateBack,
                async (result) =>
                {
                    if (result?.PackageData == null ||
                        result.PackageGroupConfigurationList == null)
                    {
                        await NoDataAlert();
                        await NavigateBack();
                        return true;
                    }

                    return false;
                },
                (result) =>
                {
                    // The field is assigned before the event is published so subscribers can read
                    // it.
                    FixedPackageDetails = response.Result;
                    _eventAggregator.GetEvent<PackageDetailsReceivedEvent>().Publish();
                    return;
                },
                null,
                null);
        }

        /// <summary>
        /// Same flow as GetDataLineUsername, but with the postpaid package endpoint and the
        /// PackageDetails field.
        /// </summary>
        private async void GetDataPostpaid(string packageId)
        {
            this.ShowProgress = true;
            _loggerService.Trace(PageAction, "[Page:CurrentPackageDetails] GetDataPostpaid");

            Task<Model<List<PackageGroupConfiguration>>> plansConfiguration = this.GetPostpaidPlansConfiguration();
            Task<Model<PackagePostpaidModel>> packageDetails = this.GetPostpaidPackageDetails(packageId);
            await Task.WhenAll(plansConfiguration, packageDetails);

            if (!IsActive)
            {
                return;
            }

            Model<PostpaidPackageDetails> response = this.MergeResponses(packageDetails.Result, plansConfiguration.Result);

            if (!IsActive)
            {
                return;
            }

            await this.ProcessResponse(
                response,
                () => this.ProcessErrorCode(response),
                this.NavigateBack,
                async (result) =>
                {
                    if (result?.PackageData == null ||
                        result.PackageGroupConfigurationList == null)
                    {
                        await NoDataAlert();
                        await NavigateBack();
                        return true;
                    }

                    return false;
                },
                (result) =>
                {
                    PackageDetails = response.Result;
                    _eventAggregator.GetEvent<PackageDetailsReceivedEvent>().Publish();
                    return;
                },
                null,
                null);
        }

        /// <summary>
        /// The title always comes from TranslateErrorCodeTitle; only the NotFound code gets a
        /// page-specific message instead of the generic translation.
        /// </summary>
        private async Task ProcessErrorCode<T>(Model<T> response)
        {
            string title = this.TranslateErrorCodeTitle(response.ErrorCode);
            string message = response.ErrorCode == ApiErrorCodeEnum.NotFound.ToString()
                ? CurrentPackageDetailsResources.ErrorNotFound
                : TranslateErrorCode(response.ErrorCode);
            await ShowDialogAsync(title, message, CommonResources.AlertButtonOk);
        }

        private async Task<Model<List<PackageGroupConfiguration>>> GetPostpaidPlansConfiguration()
        {
            return await _selfCareService.GetPostpaidPlansConfigurationAsync();
        }

        private async Task<Model<PackagePostpaidModel>> GetPostpaidPackageDetails(string packageId)
        {
            return await _selfCareService.GetPostpaidPackagePlanAsync(packageId, true);
        }

        private async Task<Model<PackagePostpaidLineUsernameModel>> GetLineUsernamePackageDetails(string packageId)
        {
            return await _selfCareService.GetLineUsernamePackagePlanAsync(packageId, true);
        }

        /// <summary>
        /// Error code and description from the package details win when non-empty, e.g. details ""
        /// and configuration "500" give "500"; HasError is true if either response reports one.
        /// </summary>
        private Model<PostpaidPackageDetails> MergeResponses(Model<PackagePostpaidModel> packageDetails, Model<List<PackageGroupConfiguration>> packageConfiguration)
        {
            var response = new Model<PostpaidPackageDetails>()
            {
                ErrorCode = !string.IsNullOrEmpty(packageDetails.ErrorCode) ? packageDetails.ErrorCode : packageConfiguration.ErrorCode,
                ErrorDescription = !string.IsNullOrEmpty(packageDetails.ErrorDescription) ? packageDetails.ErrorDescription : packageConfiguration.ErrorDescription,
                HasError = packageDetails.HasError || packageConfiguration.HasError
            };
            
            // A missing result with no reported error becomes error "-1" with the NoData text;
            // when an error is already reported, the else branch still builds Result from whatever
            // parts exist.
            if ((packageDetails.Result == null ||
                packageConfiguration.Result == null) &&
                !response.HasError)
            {
                response.HasError = true;
                response.ErrorDescription = CurrentPackageDetailsResources.NoData;
                response.ErrorCode = "-1";
            }
            else
            {
                response.Result = new PostpaidPackageDetails()
                {
                    PackageGroupConfigurationList = packageConfiguration.Result,
                    PackageData = packageDetails.Result,
                };
            }

            return response;
        }

        /// <summary>
        /// Same merge rules as the postpaid overload, for the line-username model.
        /// </summary>
        private Model<LineUsernamePackageDetails> MergeResponses(Model<PackagePostpaidLineUsernameModel> packageDetails, Model<List<PackageGroupConfiguration>> packageConfiguration)
        {
            var response = new Model<LineUsernamePackageDetails>()
            {
                ErrorCode = !string.IsNullOrEmpty(packageDetails.ErrorCode) ? packageDetails.ErrorCode : packageConfiguration.ErrorCode,
                ErrorDescription = !string.IsNullOrEmpty(packageDetails.ErrorDescription) ? packageDetails.ErrorDescription : packageConfiguration.ErrorDescription,
                HasError = packageDetails.HasError || packageConfiguration.HasError
            };

            if ((packageDetails.Result == null ||
                packageConfiguration.Result == null) &&
                !response.HasError)
            {
                response.HasError = true;
                response.ErrorDescription = CurrentPackageDetailsResources.NoData;
                response.ErrorCode = "-1";
            }
            else
            {
                response.Result = new LineUsernamePackageDetails()
                {
                    PackageGroupConfigurationList = packageConfiguration.Result,
                    PackageData = packageDetails.Result,
                };
            }

            return response;
        }

        /// <summary>
        /// Public entry point so the view can trigger the base NavigateBack.
        /// </summary>
        public async Task GoBack()
        {
            await NavigateBack();
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
    }
}
