/*
 * Shows the outcome of a SEPA order request. OnNavigatedTo reads the isError, userAction and
 * message parameters and picks the error or checkmark icon style from the application resources.
 * It then logs a sepa_order analytics event for the action and builds the confirmation text.
 * Closing returns to the payment settings through the inherited ReturnToPaymentSettings.
 */
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.Billing;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Billing
{
    public class SepaOrderCompletedViewModel : ViewModelBase, INavigatedAware
    {
        protected override string PageName { get; set; } = "SEPA trajni nalog - potrdilo";
        
        private Style _iconSuccessOrFail;
        public Style IconSuccessOrFail
        {
            get => _iconSuccessOrFail;
            set => SetProperty(ref _iconSuccessOrFail, value);
        }
        
        private string _confirmationText;
        public string ConfirmationText
        {
            get => _confirmationText;
            set => SetProperty(ref _confirmationText, value);
        }

        public DelegateCommand CloseCommand { get; }

        public SepaOrderCompletedViewModel(INavigationService navigationService, ISelfCareService selfCareService,
            IPageDialogService dialogService, ISelfCareAnalytics selfCareAnalytics,ILoggerService loggerService)
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics,loggerService)
        {
            _loggerService.Trace("PageVisit", "SepaOrderCompleted");
            CloseCommand = new DelegateCommand(CloseCommand_Execute);
        }

        private void CloseCommand_Execute()
        {
            ReturnToPaymentSettings();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // Defaults to success when isError is absent, and in that case the icon is left unset.
            bool isError = false;
            
            if (parameters.ContainsKey("isError"))
            {
                isError = (bool) parameters["isError"];
                IconSuccessOrFail = isError
                    ? (Style) Application.Current.Resources["Icon_Error"]
                    : (Style) Application.Current.Resources["Icon_CheckmarkFat"];
            }
            
            if (parameters.ContainsKey("userAction"))
            {
                string action = null;

                // Maps the action to the Slovenian noun used in the error sentence. An unknown
                // value leaves action null, which the interpolation renders as empty text, and
                // logs no analytics event.
                switch ((string) parameters["userAction"])
                {
                    case "activate":
                        action = "aktivacijo";
                        _selfCareAnalytics.LogEvent("sepa_order", "action_type", "enable");
                        break;
                    case "deactivate":
                        action = "deaktivacijo";
                        _selfCareAnalytics.LogEvent("sepa_order", "action_type", "disable");
                        break;
                    case "change":
                        action = "spremembo";
                        _selfCareAnalytics.LogEvent("sepa_order", "action_type", "change");
                        break;
                }

                var message = string.Empty;
                if (parameters.ContainsKey("message"))
                {
                    message = (string) parameters["message"];    
                }
                // On error, the text is built from the action and any passed message is ignored.
                // On success, the passed message is shown, or an empty string when no message
                // parameter was sent.
                ConfirmationText = isError
                    ? $"pri oddaji zahteve za {action} SEPA trajnega naloga je prišlo do napake."
                    : message;
                
                // Runs for both outcomes, but only when a userAction parameter was passed.
                _selfCareService.InvalidateCache("GetSepaSettings");
            }
        }
    }
}
