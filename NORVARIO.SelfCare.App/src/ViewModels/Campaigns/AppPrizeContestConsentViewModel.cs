using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Essentials;

namespace NORVARIO.SelfCare.App.ViewModels.Campaigns
{
    /// <summary>
    /// First screen after login for users eligible for the prize contest: the user ticks the
    /// consent and confirms, which stores the consent as a customer setting, or skips it. Both
    /// end on the landing page.
    /// </summary>
    public class AppPrizeContestConsentViewModel : ViewModelBase
    {
        private bool _isParticipationChecked;

        protected override string PageName { get; set; } = "nagradna igra";

        public DelegateCommand ConfirmParticipationCommand { get; }
        public DelegateCommand CancelParticipationCommand { get; }
        public DelegateCommand GoToTermsCommand { get; }

        public bool IsParticipationChecked
        {
            get => _isParticipationChecked;
            set => SetProperty(ref _isParticipationChecked, value);
        }

        public AppPrizeContestConsentViewModel(INavigationService navigationService,
                                               ISelfCareService selfCareService,
                                               IPageDialogService dialogService,
                                               ISelfCareAnalytics selfCareAnalytics,
                                               ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "AppPrizeContestConsent");

            // Confirming needs the consent ticked.
            ConfirmParticipationCommand = new DelegateCommand(ConfirmParticipationCommand_Execute)
                .ObservesCanExecute(() => IsParticipationChecked);
            CancelParticipationCommand = new DelegateCommand(CancelParticipationCommand_Execute);
            GoToTermsCommand = new DelegateCommand(GoToTermsCommand_Execute);
        }

        private async void ConfirmParticipationCommand_Execute()
        {
            if (ShowProgress || !IsParticipationChecked)
            {
                return;
            }

            ShowProgress = true;
            var response = await _selfCareService.AddOrUpdateCustomerSettingAsync(Domain.Constants.AppPrizeContestConsent, KeyValueTypeEnum.ValueTypeBool, true);
            ShowProgress = false;

            // A failed save keeps the page open so the user can try again.
            await ProcessResponse(response,
                onErrorNavigateTo: null,
                showDialogOnError: true,
                onSuccess: _ => CloseContest());
        }

        private void CancelParticipationCommand_Execute()
        {
            if (ShowProgress)
            {
                return;
            }

            CloseContest();
        }

        /// <summary>
        /// The contest screen is shown once per login; the landing page replaces it.
        /// </summary>
        private async void CloseContest()
        {
            XApp.ShowAppPrizeContestDialog = false;
            await ReturnToLanding();
        }

        private async void GoToTermsCommand_Execute()
        {
            var url = XApp.ApplicationConfig?.ZekomTermsLink;
            if (!string.IsNullOrEmpty(url))
            {
                await Launcher.TryOpenAsync(url);
            }
        }
    }
}
