/*
 * Loads and shows a customer's payment settings (bill type, billing-cycle data from the customer
 * profile, and SEPA direct-debit settings) and offers commands that open pages for changing them
 * or download the direct-debit document. OnAppearing hides the SEPA frame, awaits token
 * verification, then starts the bill-type and profile loads without awaiting them. The SEPA load
 * starts only from a successful profile load for users of type Vt. Each load stores its result in
 * a public field and publishes a matching received event, also when the page is inactive or the
 * result is null, clearing the field in those cases. The command guards read those same fields.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.System;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class PaymentSettingsViewModel : ViewModelBase
    {
        bool _showBillTypeProgress;
        /// <summary>
        /// These three are public fields rather than bindable properties, so assigning them raises
        /// no property change; the received events published right after each assignment are how
        /// other code learns of new values.
        /// </summary>
        public BillTypeModel BillTypeModel;
        public ProfileDataModel CustomerProfile;
        public SepaSettings SepaSettings;
        bool _showBillingCycleProgress;
        bool _showSepaProgress;
        bool _sepaFrameVisible;

        protected override string PageName { get; set; } =  Localization.Billing.PaymentSettingsResources.PageTitle;

        string _directDebitActivationParam;
        string _directDebitChangeParam;
        public DelegateCommand ChangeBillType { get; }
        public DelegateCommand ChangeBillingCycle { get; }
        public DelegateCommand GetDirectDebitDocument { get; }
        public DelegateCommand <string> ChangeDirectDebit { get; }

        public string DirectDebitActivationParam { get => _directDebitActivationParam;
            set => SetProperty(ref _directDebitActivationParam, value);
        }

        public string DirectDebitChangeParam { get => _directDebitChangeParam;
            set => SetProperty(ref _directDebitChangeParam, value);
        }

        public PaymentSettingsViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {

            _loggerService.Trace("PageVisit", "PaymentSettings");

            // ChangeBillingCycle has no guard and so is always executable; the other three
            // commands depend on the loaded fields.
            ChangeBillType = new DelegateCommand(ChangeBillType_Execute, ChangeBillType_CanExecute);
            ChangeBillingCycle = new DelegateCommand(ChangeBillingCycle_Execute);
            GetDirectDebitDocument = new DelegateCommand(GetDirectDebitDocument_Execute, GetDirectDebitDocument_CanExecute);
            ChangeDirectDebit = new DelegateCommand<string>(ChangeDirectDebit_Execute, ChangeDirectDebit_CanExecute);
        }

        public bool ShowBillTypeProgress
        {
            get { return _showBillTypeProgress; }
            set { SetProperty(ref _showBillTypeProgress, value); }
        }

        public bool ShowBillingCycleProgress
        {
            get { return _showBillingCycleProgress; }
            set { SetProperty(ref _showBillingCycleProgress, value); }
        }

        public bool ShowSepaProgress
        {
            get { return _showSepaProgress; }
            set { SetProperty(ref _showSepaProgress, value); }
        }

        public bool SepaFrameVisible
        {
            get { return _sepaFrameVisible; }
            set { SetProperty(ref _sepaFrameVisible, value); }
        }

        async void ChangeBillType_Execute()
        {
            await Task.Delay(100);
            var navResult = await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("BillTypeSettings"), new NavigationParameters()
            {
                {"BillTypeModel", BillTypeModel }
            });
        }

        /// <summary>
        /// Enabled when BillTypeModel is non-null, which within this class happens only after
        /// GetBillTypeAsync stores a non-null model.
        /// </summary>
        private bool ChangeBillType_CanExecute()
        {
            return BillTypeModel is not null;
        }

        async void ChangeBillingCycle_Execute()
        {
            await Task.Delay(100);
            await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("BillingCycle"));
        }

        /// <summary>
        /// Requires the whole chain SepaSettings, SepaDocument and Eid to be non-null, because
        /// Execute passes Eid to the service.
        /// </summary>
        bool GetDirectDebitDocument_CanExecute()
        {
            return SepaSettings?.SepaDocument?.Eid is not null;
        }
        async void GetDirectDebitDocument_Execute()
        {
            _loggerService.Trace("PageAction", "[Page:Invoices] GetDetailedInvoicePdf_Execute");

            // Returns without downloading when the storage-permission check fails.
            if (!await PermissionChecks.HasStoragePermissions(_dialogService, Localization.CommonResources.NeedStoragePermissions))
                return;

            if (SepaSettings?.SepaDocument is null)
                return;

            // Falls back to "SepaDD.pdf" when the document carries no file name, so both a null
            // and an empty FileName give SepaDD.pdf.
            string filename = SepaSettings?.SepaDocument?.FileName;

            if (String.IsNullOrEmpty(filename))
                filename = "SepaDD.pdf";

            // ShowProgress stays on until one of the handlers below or the save callback turns it
            // off.
            ShowProgress = true;
            var response = await _selfCareService.GetSepaDocumentAsync(SepaSettings.SepaDocument.Eid);

            await this.ProcessResponse(response, null, null,
                async result =>
                {
                    // A null payload turns the spinner off and shows the no-data alert; this
                    // handler returns true in that case and false otherwise.
                    if (result is null)
                    {
                        ShowProgress = false;
                        await NoDataAlert();
                        return true;
                    }
                    return false;
                },
                async result =>
                {
                    // Reads the returned content fully into data, then saves it through the
                    // platform IFileDownload implementation; the callback given to Save turns the
                    // spinner off, and localPath receives the path used.
                    var data = HelperFunctions.ReadFully(result);
                    var fdd = DependencyService.Get<IFileDownload>();
                    var saveResult = fdd.Save(filename, data, out var localPath, () =>
                    {
                        ShowProgress = false;
                    });

                    if (!saveResult.Success)
                    {
                        _loggerService.Trace("FileSaveError", $"[Page:PaymentSettings] FilePath: {saveResult.FilePath}, FileName: {saveResult.FileName}, ErrorMessage: {saveResult.ErrorMessage}");
                        ShowProgress = false;
                        // Error code -1 gets the explanation alert naming localPath, or an empty
                        // string if there is none; any other failure code gets the generic
                        // save-error alert.
                        if (saveResult.ErrorCode == -1)
                            await _dialogService.DisplayAlertAsync(Localization.CommonResources.Explanation, string.Format(Localization.CommonResources.UnableToViewPdfFile, localPath ?? string.Empty), Localization.CommonResources.AlertButtonOk);
                        else
                            await _dialogService.DisplayAlertAsync(Localization.CommonResources.Error, Localization.Billing.PaymentSettingsResources.FileSaveError, Localization.CommonResources.AlertButtonOk);
                    }
                },
            () =>{ ShowProgress = false; }, null, true);
        }

        /// <summary>
        /// The action argument is ignored; a change is allowed only when SEPA settings are loaded
        /// and report IsChangePossible.
        /// </summary>
        bool ChangeDirectDebit_CanExecute(string action)
        {
            return SepaSettings != null && SepaSettings.IsChangePossible;
        }
        async void ChangeDirectDebit_Execute(string action)
        {
            await Task.Delay(100);
            // The command parameter reaches the SepaOrder page unchanged under the key
            // "userAction".
            var navResult = await _navigationService.NavigateAsync(NavigationBuilder.BuildNavigation("SepaOrder"), new NavigationParameters()
            {
                {"userAction", action }
            });
        }


        /// <summary>
        /// Fetches the bill type. Every branch shown here assigns BillTypeModel (the result or
        /// null) and publishes BillTypeReceivedEvent, whether the page went inactive, the result
        /// was null, the load succeeded, or the last handler ran.
        /// </summary>
        private async void GetBillTypeAsync()
        {
            ShowBillTypeProgress = true;
            _loggerService.Trace("PageAction", "[Page:PaymentSettings] GetBillTypeAsync");
            Model<BillTypeModel> response = await _selfCareService.GetBillTypeAsync();

            // Checked after the await: if the page is inactive by then, the response is discarded
            // rather than processed.
            if (!IsActive)
            {
                BillTypeModel = null;
                _eventAggregator.GetEvent<BillTypeReceivedEvent>().Publish();
                return;
            }

            await this.ProcessResponse(response, null, null,
                async result =>
                {
                    if (result is null)
                    {
                        await Task.Yield();

                        BillTypeModel = null;
                        _eventAggregator.GetEvent<BillTypeReceivedEvent>().Publish();
                        return true;
                    }
                    return false;
                },
                result =>
                {
                    BillTypeModel = response.Result;
                    _eventAggregator.GetEvent<BillTypeReceivedEvent>().Publish();
                },
            () =>
            {
                BillTypeModel = null;
                _eventAggregator.GetEvent<BillTypeReceivedEvent>().Publish();
            });
        }

        /// <summary>
        /// Fetches the customer profile and announces the outcome through
        /// BillingCycleReceivedEvent. It turns on ShowBillTypeProgress, the same flag
        /// GetBillTypeAsync uses.
        /// </summary>
        private async void GetCustomerProfile()
        {
            ShowBillTypeProgress = true;
            _loggerService.Trace("PageAction", "[Page:PaymentSettings] GetCustomerProfile");
            Model<ProfileDataModel> response = await _selfCareService.GetCustomerProfileAsync();

            // A system-upgrade error code shows a dialog first; processing then continues into the
            // same inactive check and response handling as any other response.
            if (response.HasError && ErrorCodes.SystemUpgradeInProgress.Equals(response.ErrorCode))
            {
                await ShowDialogAsync(Localization.CommonResources.Error, Localization.CommonResources.SystemUpgradeMessage, Localization.CommonResources.AlertButtonOk, null);
            }

            if (!IsActive)
            {
                CustomerProfile = null;
                _eventAggregator.GetEvent<BillingCycleReceivedEvent>().Publish();
                return;
            }

            await this.ProcessResponse(response, null, null,
                async result =>
                {
                    if (result is null)
                    {
                        await Task.Yield();

                        CustomerProfile = null;
                        _eventAggregator.GetEvent<BillingCycleReceivedEvent>().Publish();
                        return true;
                    }
                    return false;
                },
                result =>
                {
                    CustomerProfile = response.Result;
                    _eventAggregator.GetEvent<BillingCycleReceivedEvent>().Publish();

                    // Only users of type Vt get the SEPA frame and the direct-debit load. For
                    // other users SepaFrameVisible stays false as set in OnAppearing, and
                    // SepaSettings keeps whatever value it had before.
                    if (XApp.UserProfile?.User == Bravinor.A1.SelfCare.Model.Auth.UserType.Vt)
                    {
                        SepaFrameVisible = true;
                        GetDirectDebitData();
                    }
                },
            () =>
            {
                CustomerProfile = null;
                _eventAggregator.GetEvent<BillingCycleReceivedEvent>().Publish();
            });
        }


        /// <summary>
        /// Loads SEPA settings in the same pattern as the other loads, using
        /// SepaSettingsReceivedEvent; its result drives both direct-debit command guards.
        /// </summary>
        private async void GetDirectDebitData()
        {
            ShowSepaProgress = true;
            _loggerService.Trace("PageAction", "[Page:PaymentSettings] GetDirectDebitData");

            Model<SepaSettings> response = await _selfCareService.GetSepaSettings();

            if (!IsActive)
            {
                SepaSettings = null;
                _eventAggregator.GetEvent<SepaSettingsReceivedEvent>().Publish();
                return;
            }

            await this.ProcessResponse(response, null, null,
                async result =>
                {
                    if (result is null)
                    {
                        await Task.Yield();

                        SepaSettings = null;
                        _eventAggregator.GetEvent<SepaSettingsReceivedEvent>().Publish();
                        return true;
                    }
                    return false;
                },
                result =>
                {
                    SepaSettings = response.Result;
                    _eventAggregator.GetEvent<SepaSettingsReceivedEvent>().Publish();
                },
            () =>
            {
                SepaSettings = null;
                _eventAggregator.GetEvent<SepaSettingsReceivedEvent>().Publish();
            });
        }

        /// <summary>
        /// Runs on each appearance, so all data is reloaded every time. VerifyToken is awaited
        /// before the loads start. The two loads are async void and run concurrently, so their
        /// order of completion is not fixed.
        /// </summary>
        public async override void OnAppearing()
        {
            base.OnAppearing();

            SepaFrameVisible = false;
            await InvokeServiceWithProgress(() => _selfCareService.VerifyToken());

            GetBillTypeAsync();
            GetCustomerProfile();
        }
    }
}
