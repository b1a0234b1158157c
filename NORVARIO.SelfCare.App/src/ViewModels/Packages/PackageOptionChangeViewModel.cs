/*
 * Sends one chosen change to fixed telephony or TV and passes the outcome on. The confirm command
 * maps PackageOptionChangeAction to a service call in SendOptionChange. It then publishes
 * MenuItemNavigationParametersEvent with the keys that PackageOptionChangeConfirmViewModel reads.
 * Only a missing internet connection keeps the user on this page. ShowProgress blocks both
 * commands while the request runs.
 */
using System;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.Packages
{
    /// <summary>
    /// Confirmation step for adding or removing fixed telephony (or TV) on the package. The page
    /// fills Title, ConfirmationText and PackageOptionChangeAction from the navigation
    /// parameters; confirming sends the change and shows the outcome on
    /// PackageOptionChangeConfirm.
    /// </summary>
    public class PackageOptionChangeViewModel : ViewModelBase
    {
        private string _title;
        private string _confirmationText;

        protected override string PageName { get; set; } = "sprememba paketa";

        public DelegateCommand ConfirmOptionChangeCommand { get; }
        public DelegateCommand CancelOptionChangeCommand { get; }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string ConfirmationText
        {
            get => _confirmationText;
            set => SetProperty(ref _confirmationText, value);
        }

        /// <summary>
        /// Which change the confirm button sends; Unknown sends nothing.
        /// </summary>
        public PackageOptionChangeEnum PackageOptionChangeAction { get; set; }

        public PackageOptionChangeViewModel(INavigationService navigationService,
                                            ISelfCareService selfCareService,
                                            IPageDialogService dialogService,
                                            ISelfCareAnalytics selfCareAnalytics,
                                            ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "PackageOptionChange");

            ConfirmOptionChangeCommand = new DelegateCommand(ConfirmOptionChangeCommand_Execute);
            CancelOptionChangeCommand = new DelegateCommand(CancelOptionChangeCommand_Execute);
        }

        /// <summary>
        /// Unknown is refused too, so nothing is sent before the page sets an action.
        /// </summary>
        private async void ConfirmOptionChangeCommand_Execute()
        {
            // ShowProgress doubles as a busy flag, so a second tap during the request is ignored.
            if (ShowProgress || PackageOptionChangeAction == PackageOptionChangeEnum.Unknown)
            {
                return;
            }

            _loggerService.Trace("PageAction", $"[Page:PackageOptionChange] ConfirmOptionChange: Action={PackageOptionChangeAction}");

            // The flag is cleared before any dialog or publish, so after a failure the buttons
            // respond again.
            ShowProgress = true;
            var response = await SendOptionChange(PackageOptionChangeAction);
            ShowProgress = false;

            // Without a connection the user stays here and can confirm again.
            if ("InternetConnectionUnavailable".Equals(response.ErrorCode, StringComparison.OrdinalIgnoreCase))
            {
                // The comparison ignores case, and a null ErrorCode simply fails to match.
                await ShowDialogAsync(TranslateErrorCodeTitle(response.ErrorCode), CommonResources.NoInternetError, CommonResources.AlertButtonOk);
                return;
            }

            // Every other outcome, success or error, goes to PackageOptionChangeConfirm. These
            // keys must match the strings read in
            // PackageOptionChangeConfirmViewModel.OnNavigatedTo. message is null when there is no
            // result.
            _eventAggregator.GetEvent<MenuItemNavigationParametersEvent>().Publish(
                new NavigationParameters
                {
                    { "page", "PackageOptionChangeConfirm" },
                    { "isError", response.HasError },
                    { "errorCode", response.ErrorCode },
                    { "errorDescription", response.ErrorDescription },
                    { "action", PackageOptionChangeAction },
                    { "message", response.Result?.Message }
                });
        }

        /// <summary>
        /// The service turns each change into its drop-option order.
        /// </summary>
        private Task<Model<OrderResult>> SendOptionChange(PackageOptionChangeEnum action)
        {
            // DeactivateTv and any unlisted value fall to the default. The caller never passes
            // Unknown.
            switch (action)
            {
                case PackageOptionChangeEnum.ActivateFix:
                    return _selfCareService.ActivateFixOption();
                case PackageOptionChangeEnum.DeactivateFix:
                    return _selfCareService.DeactivateFixOption();
                case PackageOptionChangeEnum.ActivateTv:
                    return _selfCareService.ActivateTvOption();
                default:
                    return _selfCareService.DeactivateTvOption();
            }
        }

        private async void CancelOptionChangeCommand_Execute()
        {
            // Back navigation is refused while a request is running.
            if (ShowProgress)
            {
                return;
            }

            await NavigateBack();
        }
    }
}
