/*
 * Backs the page that reports the outcome of switching an option on or off. On navigation it reads
 * flags and text from the navigation parameters. It picks a success or error icon style from
 * application resources and sets the confirmation text to either the passed message or a message
 * built from an error code. Closing publishes a menu selection event carrying "Options" through
 * the base class's event aggregator. OnNavigatedTo must read "isError" before "optionTitle",
 * because the choice of text depends on the stored flag.
 */
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Options
{
    public class OptionChangeConfirmViewModel : ViewModelBase, INavigationAware 
    {
        #region private variable
        private DelegateCommand _closeCommand;
        /// <summary>
        /// Stays false unless a navigation passes "isError". It is set before the text is chosen so
        /// that the same call can branch on it.
        /// </summary>
        private bool _isError;
        private string _message;
        #endregion

        #region public properties

        private Style _iconSuccessOrFail;
        public Style IconSuccessOrFail
        {
            get { return _iconSuccessOrFail; }
            set { SetProperty(ref _iconSuccessOrFail, value); }
        }

        private string _confirmationText;
        public string ConfirmationText
        {
            get { return _confirmationText; }
            set { SetProperty(ref _confirmationText, value); }
        }

        public DelegateCommand CloseCommand => _closeCommand;

        protected override string PageName { get; set; } = "opcije - detajli";

        #endregion

        #region constructor
        public OptionChangeConfirmViewModel(INavigationService navigationService, ISelfCareService selfCareService, IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics, ILoggerService loggerService) : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            // The command is built without a CanExecute delegate, so it is always enabled.
            _closeCommand = new DelegateCommand(CloseCommand_Execute);

            this._loggerService.Trace("PageVisit", "OptionChangeConfirm");
        }

        #endregion

        private void CloseCommand_Execute()
        {
            // Does not call the navigation service; whatever subscribes to MenuItemSelectedEvent
            // handles the move to "Options".
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("Options");
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
            
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            //vklop
            var mode = false;
            // mode defaults to false when "vklop" is absent, which selects the "izklopu" wording
            // in error messages. The casts unbox the stored object, so a value of another type
            // throws InvalidCastException.
            if (parameters.ContainsKey("vklop"))
            {
                mode = (bool)parameters["vklop"];
            }

            if (parameters.ContainsKey("isError"))
            {
                _isError = (bool)parameters["isError"];
                // The icon changes only when "isError" is passed; otherwise the bound style keeps
                // its previous value.
                IconSuccessOrFail = _isError
                                        ? (Style)Application.Current.Resources["Icon_Error"]
                                        : (Style)Application.Current.Resources["Icon_CheckmarkFat"];
            }

            if (parameters.ContainsKey("message"))
            {
                _message = (string)parameters["message"];
            }

            // Without "optionTitle", ConfirmationText is left unchanged even if a message was
            // passed. On error, "errorCode" and "errorDescription" are read without a key check.
            if (parameters.ContainsKey("optionTitle"))
            {
                var optionName = (string)parameters["optionTitle"];
                ConfirmationText = _isError
                                       ? ProcessErrorCode(optionName
                                           , (string)parameters["errorCode"]
                                           , (string)parameters["errorDescription"]
                                           , mode)
                                       : _message;
            }
        }


        /// <summary>
        /// Maps a service error code to user text. Most cases insert "vklopu" or "izklopu"
        /// according to mode, but "ProductNotActive" always uses "izklopu" and "TechnicalError"
        /// omits the option name. Example: "OrderInProgress" with mode true and option "X" yields
        /// text starting "pri vklopu opcije "X"" and ending with the in-progress sentence.
        /// </summary>
        private string ProcessErrorCode(string optionName, string errorCode, string errorDescription, bool mode)
        {
            switch (errorCode)
            {
                case "ProductNotActive":
                    return $"pri izklopu opcije \"{optionName}\" je prišlo do napake. opcija ni aktivna.";
                case "ProductNotFound":
                case "notempty_error":
                case "OfferNotFound":
                    return
                        $"pri {(mode ? "vklopu" : "izklopu")} opcije \"{optionName}\" je prišlo do tehnične napake.";
                case "OrderDuplicatedError":
                    return
                        $"pri {(mode ? "vklopu" : "izklopu")} opcije \"{optionName}\" je prišlo do napake. zahteva za spremembo je že bila poslana.";
                case "OrderInProgress":
                    return
                        $"pri {(mode ? "vklopu" : "izklopu")} opcije \"{optionName}\" je prišlo do napake. zahtevana sprememba je že v teku.";
                case "OrderValidationError":
                    // Only this case appends the caller-supplied errorDescription.
                    return
                        $"pri {(mode ? "vklopu" : "izklopu")} opcije \"{optionName}\" je prišlo do napake. {errorDescription}";
                case "ProductAlreadyActive":
                    return
                        $"pri {(mode ? "vklopu" : "izklopu")} opcije \"{optionName}\" je prišlo do napake. opcija je že aktivna.";
                case "MissingUserContactMobileNumber":
                    return
                        $"pri {(mode ? "vklopu" : "izklopu")} opcije \"{optionName}\" je prišlo do napake. pred aktivacijo izbrane spremembe moraš nastaviti kontaktno mobilno številko za prejemanje obvestil o spremembah. to lahko urediš s klicem na 012 345 678 ali v najbližji poslovalnici.";
                case "TechnicalError":
                    return $"prišlo do tehnične napake. prosimo, poskusite kasneje.";
                default:
                    // Unknown codes, including a null code, fall through to here and are shown raw
                    // in brackets.
                    return $"pri {(mode ? "vklopu" : "izklopu")} opcije \"{optionName}\" je prišlo do napake [{errorCode}]. prosimo, poskusi ponovno.";
            }
        }

        /// <summary>
        /// Empty; all setup happens in OnNavigatedTo.
        /// </summary>
        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
    }
}
