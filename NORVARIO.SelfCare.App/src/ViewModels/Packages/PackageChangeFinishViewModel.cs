/*
 * Turns the outcome parameters published by the confirm page into an icon and a message. When
 * isError is present, OnNavigatedTo takes the error or the checkmark style from the application
 * resources. It then builds the text: an error gets wording chosen by its code, and a success gets
 * the service message or a default sentence that names the package. Closing publishes
 * MenuItemSelectedEvent with the packages page.
 */
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.ViewModels.Packages
{
    /// <summary>
    /// Outcome of a package change; everything displayed comes from the navigation parameters
    /// that PackageChangeConfirmViewModel publishes.
    /// </summary>
    public class PackageChangeFinishViewModel : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Kept between navigations. Without an isError parameter, the previous value, false at
        /// first, decides the text and the icon is left unchanged.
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

        public PackageChangeFinishViewModel(INavigationService navigationService,
                                            ISelfCareService selfCareService,
                                            IPageDialogService dialogService,
                                            ISelfCareAnalytics selfCareAnalytics,
                                            ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            loggerService.Trace("PageVisit", "PackageChangeFinish");
            CloseCommand = new DelegateCommand(CloseCommand_Execute);
        }

        /// <summary>
        /// Closing goes back to the package list, which then shows the changed package.
        /// </summary>
        private void CloseCommand_Execute()
        {
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("PackagesPage");
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("isError"))
            {
                // Unboxing cast, so the value must be a bool. The confirm page always sends
                // response.HasError under this key.
                _isError = (bool)parameters["isError"];
                IconSuccessOrFail = _isError
                                        ? (Style)Application.Current.Resources["Icon_Error"]
                                        : (Style)Application.Current.Resources["Icon_CheckmarkFat"];
            }

            // A missing name becomes an empty string, so the messages show empty quotes where the
            // name would be.
            var packageName = parameters.ContainsKey("packageName") ? (string)parameters["packageName"] : string.Empty;
            var message = parameters.ContainsKey("message") ? (string)parameters["message"] : null;

            // On success, a non-empty service message replaces the default sentence.
            ConfirmationText = _isError
                                   ? ProcessErrorCode(packageName,
                                                      parameters.ContainsKey("errorCode") ? (string)parameters["errorCode"] : null,
                                                      parameters.ContainsKey("errorDescription") ? (string)parameters["errorDescription"] : null)
                                   : (string.IsNullOrEmpty(message)
                                          ? $"zahteva za spremembo paketa v \"{packageName}\" je bila uspešno oddana."
                                          : message);
        }

        /// <summary>
        /// Builds the error message for the failed change in the wording of the option change
        /// confirmation.
        /// </summary>
        private string ProcessErrorCode(string packageName, string errorCode, string errorDescription)
        {
            // A null or unknown code falls to the default case. For example, a null code gives
            // empty brackets "[]" in the text.
            switch (errorCode)
            {
                case "OrderDuplicatedError":
                    return $"pri spremembi paketa \"{packageName}\" je prišlo do napake. zahteva za spremembo je že bila poslana.";
                case "OrderInProgress":
                    return $"pri spremembi paketa \"{packageName}\" je prišlo do napake. zahtevana sprememba je že v teku.";
                case "OrderValidationError":
                    // The description is appended as sent. A null description leaves the text
                    // ending after the first sentence.
                    return $"pri spremembi paketa \"{packageName}\" je prišlo do napake. {errorDescription}";
                case "TechnicalError":
                    // Only this case leaves out the package name.
                    return "prišlo do tehnične napake. prosimo, poskusite kasneje.";
                default:
                    return $"pri spremembi paketa \"{packageName}\" je prišlo do napake [{errorCode}]. prosimo, poskusi ponovno.";
            }
        }

        public void OnNavigatingTo(INavigationParameters parameters)
        {
        }
    }
}
