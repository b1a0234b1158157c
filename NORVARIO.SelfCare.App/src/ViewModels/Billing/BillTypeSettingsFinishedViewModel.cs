/*
 * Shows the result of saving the bill type and bill option settings, built entirely from the
 * navigation parameters received when the page is navigated to. OnNavigatedTo sets the visibility
 * flags for the two result sections and picks an error or checkmark icon style from the
 * application resources. It fills the confirmation texts, passing error cases to ProcessErrorCode
 * to get a fixed message. The close command hands control to the base class's
 * ReturnToPaymentSettings.
 */
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class BillTypeSettingsFinishedViewModel : ViewModelBase, INavigationAware
    {
        public DelegateCommand CloseCommand { get; }

        private bool _showBillTypeResult;
        private bool _showBillOptionResult;
        /// <summary>
        /// Stays false unless an isError parameter arrives with a saved bill option; it then
        /// decides both the icon style and whether ConfirmationText comes from ProcessErrorCode.
        /// </summary>
        private bool _isError = false;

        private Style _iconSuccessOrFail;
        private string _confirmationText;
        private string _billTypeConfirmationText;


        protected override string PageName { get; set; } = BillTypeSettingsFinishedResources.PageTitle;

        public bool ShowBillTypeResult
        {
            get { return this._showBillTypeResult; }
            set { this.SetProperty(ref _showBillTypeResult, value); }
        }

        public bool ShowBillOptionResult
        {
            get { return this._showBillOptionResult; }
            set { this.SetProperty(ref _showBillOptionResult, value); }
        }

        public Style IconSuccessOrFail
        {
            get { return this._iconSuccessOrFail; }
            set { this.SetProperty(ref _iconSuccessOrFail, value); }
        }

        public string ConfirmationText
        {
            get { return this._confirmationText; }
            set { this.SetProperty(ref _confirmationText, value); }
        }

        public string BillTypeConfirmationText
        {
            get { return this._billTypeConfirmationText; }
            set { this.SetProperty(ref _billTypeConfirmationText, value); }
        }

        public BillTypeSettingsFinishedViewModel(INavigationService navigationService,
                                                 ISelfCareService selfCareService,
                                                 IPageDialogService dialogService,
                                                 ISelfCareAnalytics selfCareAnalytics,
                                                 ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {

            loggerService.Trace("PageVisit", "BillTypeSettingsFinished");
            CloseCommand = new DelegateCommand(CloseCommand_Execute);
        }

        public void CloseCommand_Execute()
        {
            ReturnToPaymentSettings();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {

        }

        /// <summary>
        /// Most keys are checked before use, but billItemized is read without a check once
        /// billOptionSaved is true, and errorCode and errorDescription are read without a check
        /// when isError is true, so the sender is expected to supply them in those cases.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("billTypeSaved"))
            {
                ShowBillTypeResult = (bool)parameters["billTypeSaved"];
                if (parameters.ContainsKey("BillTypeMessage"))
                {
                    BillTypeConfirmationText = (string)parameters["BillTypeMessage"];
                }

            }
            if (parameters.ContainsKey("billOptionSaved"))
            {
                ShowBillOptionResult = (bool)parameters["billOptionSaved"];
                // A false billOptionSaved hides the section and leaves the icon and the
                // confirmation text at their previous values.
                if (ShowBillOptionResult)
                {
                    if (parameters.ContainsKey("isError"))
                    {
                        this._isError = (bool)parameters["isError"];

                        // Both styles are looked up by key in the application-wide resource
                        // dictionary; without an isError key the icon is not set at all.
                        IconSuccessOrFail = _isError ? (Style)Application.Current.Resources["Icon_Error"]
                                                               : (Style)Application.Current.Resources["Icon_CheckmarkFat"];

                    }

                    bool billItemized = (bool)parameters["billItemized"];

                    // The empty default means a success without a BillItemizedMessage shows blank
                    // confirmation text.
                    string billingOption = string.Empty;
                    if (parameters.ContainsKey("BillItemizedMessage"))
                    {
                        billingOption = (string)parameters["BillItemizedMessage"];
                    }

                    // For example, isError true with errorCode OrderInProgress and billItemized
                    // true gives the fixed in-progress message in its billItemized wording, while
                    // isError false shows the passed message unchanged.
                    ConfirmationText = _isError ? ProcessErrorCode((string)parameters["errorCode"], (string)parameters["errorDescription"], billItemized) : billingOption;
                }
            }
        }

        /// <summary>
        /// Maps a service error code to a fixed user-facing sentence; mode, which receives
        /// billItemized, picks one of two words that is inserted into every message.
        /// </summary>
        private string ProcessErrorCode(string errorCode, string errorDescription, bool mode)
        {
            switch (errorCode)
            {
                case "notempty_error":
                    return $"pri {(mode ? "vklopu" : "izklopu")} razčlenjenega računa je prišlo do napake. izbira ne sme biti prazna.";

                case "OrderDuplicatedError":
                    return $"pri {(mode ? "vklopu" : "izklopu")} razčlenjenega računa je prišlo do napake. naročilo je podvojeno.";

                case "OrderInProgress":
                    return $"pri {(mode ? "vklopu" : "izklopu")} razčlenjenega računa je prišlo do napake. naročilo je v teku.";

                case "OrderValidationError":
                    // Only validation errors append the service's own errorDescription.
                    return $"pri {(mode ? "vklopu" : "izklopu")} razčlenjenega računa je prišlo do validacijske napake. {errorDescription}";

                default:
                    // Unknown codes are placed inside brackets, so errorCode E42 gives text
                    // containing [E42]; a null code also lands here and leaves the brackets empty.
                    return $"pri {(mode ? "vklopu" : "izklopu")} razčlenjenega računa je prišlo do napake [{errorCode}]. prosimo, poskusi ponovno.";
            }
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {

        }
    }
}
