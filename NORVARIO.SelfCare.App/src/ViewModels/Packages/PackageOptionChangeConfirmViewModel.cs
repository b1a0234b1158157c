/*
 * Shows the result of a fixed telephony or TV change using only the navigation parameters, without
 * calling the service. OnNavigatedTo picks a success or error icon style from the application
 * resources and builds the text. On success, the text is the server message or a default sentence;
 * on error, it is a message chosen by error code. Both name the change through ActionText. Close
 * returns to the landing page.
 */
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Packages
{
    /// <summary>
    /// Outcome of adding or removing fixed telephony (or TV) on the package; everything displayed
    /// comes from the navigation parameters that PackageOptionChangeViewModel publishes.
    /// </summary>
    public class PackageOptionChangeConfirmViewModel : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Set only from the isError parameter and false when that key is absent on a new instance.
        /// </summary>
        private bool _isError;
        private Style _iconSuccessOrFail;
        private string _confirmationText;

        protected override string PageName { get; set; } = "sprememba paketa - potrditev";

        public DelegateCommand CloseCommand { get; }

        public Style IconSuccessOrFail
        {
            get { return _iconSuccessOrFail; }
            set { SetProperty(ref _iconSuccessOrFail, value); }
        }

        public string ConfirmationText
        {
            get { return _confirmationText; }
            set { SetProperty(ref _confirmationText, value); }
        }

        public PackageOptionChangeConfirmViewModel(INavigationService navigationService,
                                                   ISelfCareService selfCareService,
                                                   IPageDialogService dialogService,
                                                   ISelfCareAnalytics selfCareAnalytics,
                                                   ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            loggerService.Trace("PageVisit", "PackageOptionChangeConfirm");
            CloseCommand = new DelegateCommand(CloseCommand_Execute);
        }

        /// <summary>
        /// Closing returns to the landing page, where the package's services are shown.
        /// </summary>
        private async void CloseCommand_Execute()
        {
            await ReturnToLanding();
        }

        /// <summary>
        /// Nothing is kept or cleared when leaving.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without isError, the icon stays unset and the success text is built.
            if (parameters.ContainsKey("isError"))
            {
                // A direct cast, so a non-bool value throws.
                _isError = (bool)parameters["isError"];
                IconSuccessOrFail = _isError
                                        ? (Style)Application.Current.Resources["Icon_Error"]
                                        : (Style)Application.Current.Resources["Icon_CheckmarkFat"];
            }

            // A missing action becomes Unknown, which ActionText words as a general package
            // change.
            var action = parameters.ContainsKey("action") ? (PackageOptionChangeEnum)parameters["action"] : PackageOptionChangeEnum.Unknown;
            var message = parameters.ContainsKey("message") ? (string)parameters["message"] : null;

            // Example: isError true, errorCode "OrderInProgress" and action ActivateFix give the
            // in-progress sentence naming aktivacijo fiksne telefonije. isError false with no
            // message gives the default success sentence for the action.
            ConfirmationText = _isError
                                   ? ProcessErrorCode(action,
                                                      parameters.ContainsKey("errorCode") ? (string)parameters["errorCode"] : null,
                                                      parameters.ContainsKey("errorDescription") ? (string)parameters["errorDescription"] : null)
                                   : (string.IsNullOrEmpty(message)
                                          ? $"zahteva za {ActionText(action)} je bila uspešno oddana."
                                          : message);
        }

        /// <summary>
        /// The change named in the messages, e.g. "aktivacijo fiksne telefonije".
        /// </summary>
        private static string ActionText(PackageOptionChangeEnum action)
        {
            // Unknown and any unlisted value use the default wording.
            switch (action)
            {
                case PackageOptionChangeEnum.ActivateFix:
                    return "aktivacijo fiksne telefonije";
                case PackageOptionChangeEnum.DeactivateFix:
                    return "odstranitev fiksne telefonije";
                case PackageOptionChangeEnum.ActivateTv:
                    return "aktivacijo televizije";
                case PackageOptionChangeEnum.DeactivateTv:
                    return "odstranitev televizije";
                default:
                    return "spremembo paketa";
            }
        }

        private static string ProcessErrorCode(PackageOptionChangeEnum action, string errorCode, string errorDescription)
        {
            // Codes are matched exactly and case-sensitively. A null or unlisted code uses the
            // default, which prints the code in brackets, so null shows as [].
            switch (errorCode)
            {
                case "OrderDuplicatedError":
                    return $"pri zahtevi za {ActionText(action)} je prišlo do napake. zahteva za spremembo je že bila poslana.";
                case "OrderInProgress":
                    return $"pri zahtevi za {ActionText(action)} je prišlo do napake. zahtevana sprememba je že v teku.";
                case "OrderValidationError":
                    // Only validation errors append the server's description after the common
                    // prefix.
                    return $"pri zahtevi za {ActionText(action)} je prišlo do napake. {errorDescription}";
                case "TechnicalError":
                    // The technical error text does not name the change.
                    return "prišlo do tehnične napake. prosimo, poskusite kasneje.";
                default:
                    return $"pri zahtevi za {ActionText(action)} je prišlo do napake [{errorCode}]. prosimo, poskusi ponovno.";
            }
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
    }
}
