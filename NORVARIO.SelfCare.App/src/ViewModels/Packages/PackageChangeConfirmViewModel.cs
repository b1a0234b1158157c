/*
 * Shows the details of a package change and sends it. OnNavigatedTo copies the navigation
 * parameters into the bindable properties, taking a prepaid or a postpaid set. It then publishes
 * PackageMigrationDataReceivedEvent so the page renders. Confirming calls ChangePackage with the
 * stored id and plan. Except for a missing connection, which keeps the user here, every outcome is
 * passed to PackageChangeFinish as parameters of a MenuItemNavigationParametersEvent. The two
 * document commands download a PDF by id and give the bytes to the platform IFileDownload service.
 * Every command checks ShowProgress first and uses it as a shared busy flag.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.Packages;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.Views.Purchases;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Packages
{
    /// <summary>
    /// Confirmation of a package change chosen on the packages page. The texts come from the
    /// navigation parameters; confirming sends the change through ChangePackage and shows the
    /// outcome on PackageChangeFinish.
    /// </summary>
    public class PackageChangeConfirmViewModel : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Set only in OnNavigatedTo from the PackageId parameter and sent unchanged to
        /// ChangePackage.
        /// </summary>
        private string _packageId;
        /// <summary>
        /// Both document ids are filled only for postpaid plans. For prepaid they stay null, and
        /// the document commands show the no-data alert.
        /// </summary>
        private string _infoDocumentId;
        private string _contractDocumentId;

        private string _header = PackageChangeConfirmResources.PackageChange;
        /// <summary>
        /// Confirming returns early while this is false. Postpaid sets it to true; prepaid takes it
        /// from the parameters.
        /// </summary>
        private bool _changePossible = true;
        private string _feeInfo;
        private bool _feeInfoProvided;
        private string _feeMessage;
        private string _penaltyMessage;
        private bool _penaltyMessageVisible;
        private string _phoneInstallmentsMsg;
        private bool _phoneInstallmentsMsgVisible;
        private string _impactMessage;
        private string _disclaimer;
        private PackagePlan _packagePlan;
        private bool _isTargetBundle;
        private string _packageName;
        private string _price;
        private string _preContractMessage;

        protected override string PageName { get; set; } = "sprememba paketa";

        public DelegateCommand ConfirmPackageChangeCommand { get; }
        public DelegateCommand CancelPackageChangeCommand { get; }
        public DelegateCommand RetrievePreContracInfoCommand { get; }
        public DelegateCommand RetrieveContractPreviewCommand { get; }

        public string Header
        {
            get => _header;
            set => SetProperty(ref _header, value);
        }

        public bool ChangePossible
        {
            get => _changePossible;
            set => SetProperty(ref _changePossible, value);
        }

        public string FeeInfo
        {
            get => _feeInfo;
            set => SetProperty(ref _feeInfo, value);
        }

        public bool FeeInfoProvided
        {
            get => _feeInfoProvided;
            set => SetProperty(ref _feeInfoProvided, value);
        }

        public string FeeMessage
        {
            get => _feeMessage;
            set => SetProperty(ref _feeMessage, value);
        }

        public string PenaltyMessage
        {
            get => _penaltyMessage;
            set => SetProperty(ref _penaltyMessage, value);
        }

        public bool PenaltyMessageVisible
        {
            get => _penaltyMessageVisible;
            set => SetProperty(ref _penaltyMessageVisible, value);
        }

        public string PhoneInstallmentsMsg
        {
            get => _phoneInstallmentsMsg;
            set => SetProperty(ref _phoneInstallmentsMsg, value);
        }

        public bool PhoneInstallmentsMsgVisible
        {
            get => _phoneInstallmentsMsgVisible;
            set => SetProperty(ref _phoneInstallmentsMsgVisible, value);
        }

        public string ImpactMessage
        {
            get => _impactMessage;
            set => SetProperty(ref _impactMessage, value);
        }

        public string Disclaimer
        {
            get => _disclaimer;
            set => SetProperty(ref _disclaimer, value);
        }

        public PackagePlan PackagePlan
        {
            get => _packagePlan;
            set => SetProperty(ref _packagePlan, value);
        }

        public bool IsTargetBundle
        {
            get => _isTargetBundle;
            set => SetProperty(ref _isTargetBundle, value);
        }

        public string PackageName
        {
            get => _packageName;
            set => SetProperty(ref _packageName, value);
        }

        public string Price
        {
            get => _price;
            set => SetProperty(ref _price, value);
        }

        /// <summary>
        /// Text with the #linkInfo# and #linkContract# placeholders that the page turns into the
        /// two document links.
        /// </summary>
        public string PreContractMessage
        {
            get => _preContractMessage;
            set => SetProperty(ref _preContractMessage, value);
        }

        public PackageChangeConfirmViewModel(INavigationService navigationService,
                                             ISelfCareService selfCareService,
                                             IPageDialogService dialogService,
                                             ISelfCareAnalytics selfCareAnalytics,
                                             ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "PackageChangeConfirm");

            ConfirmPackageChangeCommand = new DelegateCommand(ConfirmPackageChangeCommand_Execute);
            CancelPackageChangeCommand = new DelegateCommand(CancelPackageChangeCommand_Execute);
            // Each lambda reads its id field when tapped, not when built, so it picks up the ids
            // that OnNavigatedTo stores after construction.
            RetrievePreContracInfoCommand = new DelegateCommand(() => RetrieveDocument(_infoDocumentId, "predhodne_informacije.pdf"));
            RetrieveContractPreviewCommand = new DelegateCommand(() => RetrieveDocument(_contractDocumentId, "povzetek_pogodbe.pdf"));
        }

        private async void ConfirmPackageChangeCommand_Execute()
        {
            // ShowProgress doubles as a busy flag, so a second tap during the request is ignored.
            if (ShowProgress || !ChangePossible)
            {
                return;
            }

            _loggerService.Trace("PageAction", $"[Page:PackageChangeConfirm] ConfirmPackageChange: Package={_packageId}");

            // ShowProgress is cleared right after the call, before any outcome is handled, so the
            // page is usable again when the user stays on it.
            ShowProgress = true;
            var response = await _selfCareService.ChangePackage(_packageId, PackagePlan);
            ShowProgress = false;

            // Without a connection the user stays here and can confirm again.
            if ("InternetConnectionUnavailable".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
            {
                await ShowDialogAsync(TranslateErrorCodeTitle(response.ErrorCode), CommonResources.NoInternetError, CommonResources.AlertButtonOk);
                return;
            }

            // Both success and server errors go to the finish page. PackageChangeFinishViewModel
            // reads these values by the same keys. The message is null when the response carries
            // no result.
            _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(
                new NavigationParameters
                {
                    { "page", "PackageChangeFinish" },
                    { "isError", response.HasError },
                    { "errorCode", response.ErrorCode },
                    { "errorDescription", response.ErrorDescription },
                    { "packageName", PackageName },
                    { "message", response.Result?.Message }
                });
        }

        private async void CancelPackageChangeCommand_Execute()
        {
            if (ShowProgress)
            {
                return;
            }

            await NavigateBack();
        }

        /// <summary>
        /// Downloads one of the pre-contract documents and hands it to the platform to save and
        /// open.
        /// </summary>
        private async void RetrieveDocument(string documentId, string fileName)
        {
            // Downloads and the package change share one busy flag, so a download cannot start
            // while a change or another download is in progress.
            if (ShowProgress)
            {
                return;
            }

            // A prepaid plan never receives document ids, so both links end here with the no-data
            // alert.
            if (string.IsNullOrEmpty(documentId))
            {
                await NoDataAlert();
                return;
            }

            // From here ShowProgress is cleared by the null-result branch, by a failed save, by
            // the callback given to Save, or by the postExecute action of ProcessResponse.
            ShowProgress = true;
            var response = await _selfCareService.GetPortalChangeDocumentAsync(documentId);

            // The first handler shows the no-data alert and returns true for a null stream, and
            // false otherwise. The second handler reads the stream and saves it.
            await ProcessResponse(response, null, null,
                async result =>
                {
                    if (result == null)
                    {
                        ShowProgress = false;
                        await NoDataAlert();
                        return true;
                    }

                    return false;
                },
                async result =>
                {
                    // The whole stream is read into memory before it is passed to Save.
                    var data = HelperFunctions.ReadFully(result);
                    // Save returns the local path through localPath and calls the callback, which
                    // clears the progress indicator.
                    var saveResult = DependencyService.Get<IFileDownload>().Save(fileName, data, out var localPath, () =>
                    {
                        ShowProgress = false;
                    });

                    if (!saveResult.Success)
                    {
                        ShowProgress = false;
                        // Error code -1 shows an explanation that names the saved path, or an
                        // empty path if none came back. Any other failed save shows the generic
                        // error.
                        if (saveResult.ErrorCode == -1)
                            await _dialogService.DisplayAlertAsync(CommonResources.Explanation, string.Format(CommonResources.UnableToViewPdfFile, localPath ?? string.Empty), CommonResources.AlertButtonOk);
                        else
                            await _dialogService.DisplayAlertAsync(CommonResources.Error, CommonResources.GenericError, CommonResources.AlertButtonOk);
                    }
                },
                showDialogOnError: true, postExecute: () => { ShowProgress = false; });
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// Fills the page from the parameters PackagesPage sends (prepaid and postpaid send
        /// different sets), then tells the page to render.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without a PackageId nothing is filled, the render event is not published, and
            // ShowProgress keeps its previous value.
            if (!parameters.ContainsKey(ParameterConstants.PackageId))
            {
                return;
            }

            // Set here and not cleared anywhere in this method.
            ShowProgress = true;

            // This is a direct cast, so a PackageId that is not a string throws. The GetParameter
            // reads below fall back to defaults instead.
            _packageId = (string)parameters[ParameterConstants.PackageId];
            PackageName = GetParameter<string>(parameters, ParameterConstants.PackageName);
            // The price may arrive as a decimal or as a string, and FormatPrice handles both.
            Price = FormatPrice(parameters.ContainsKey(ParameterConstants.Price) ? parameters[ParameterConstants.Price] : null);
            Disclaimer = GetParameter<string>(parameters, ParameterConstants.Disclaimer);
            PackagePlan = GetParameter<PackagePlan>(parameters, ParameterConstants.PackagePlan);

            if (PackagePlan == PackagePlan.Prepaid)
            {
                // A missing or non-bool ChangePossible reads as false, which disables confirming.
                ChangePossible = GetParameter<bool>(parameters, ParameterConstants.ChangePossible);
                IsTargetBundle = GetParameter<bool>(parameters, ParameterConstants.IsTargetBundle);
                ImpactMessage = GetParameter<string>(parameters, ParameterConstants.ImpactMessage);
            }
            else
            {
                ChangePossible = true;
                // The fee line appears only when a price was formatted. For example, "19,90 €" is
                // put into PackageChange_FeeInfo, while a null or empty price hides the line.
                FeeInfoProvided = !string.IsNullOrEmpty(Price);
                FeeInfo = FeeInfoProvided ? string.Format(PackagesPageResources.PackageChange_FeeInfo, Price) : null;
                FeeMessage = PackagesPageResources.PackageChange_FeeMessage;
                PreContractMessage = GetParameter<string>(parameters, ParameterConstants.PreContractMessage);
                _infoDocumentId = GetParameter<string>(parameters, ParameterConstants.InfoDocumentId);
                _contractDocumentId = GetParameter<string>(parameters, ParameterConstants.ContractDocumentId);
            }

            // Published last, after every property has been set, so the page renders from complete
            // data.
            _eventAggregator.GetEvent<PackageMigrationDataReceivedEvent>().Publish();
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// The packages page passes the package's decimal price; it is shown in euros with the
        /// Slovenian decimal comma, e.g. 19.9 gives "19,90 €".
        /// </summary>
        private static string FormatPrice(object price)
        {
            // A string price passes through unchanged. Null or any other type gives null, which
            // hides the postpaid fee line.
            return price is decimal value
                ? value.ToString("0.00", CultureInfo.GetCultureInfo("sl-SI")) + " €"
                : price as string;
        }

        private static T GetParameter<T>(INavigationParameters parameters, string key)
        {
            // A missing key, a null value or a value of another type all give default(T). That is
            // null for strings, false for bool, and the zero value for PackagePlan.
            return parameters.ContainsKey(key) && parameters[key] is T value ? value : default;
        }
    }
}
