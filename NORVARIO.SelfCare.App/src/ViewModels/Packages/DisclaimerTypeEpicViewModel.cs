/*
 * Backs a disclaimer page in the package-change flow whose two commands leave it by publishing
 * MenuItemSelectedEvent with a menu key: "PaymentSettings" to open payment settings and
 * "PackagesPage" to close the page.
 */
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.Packages
{
    public class DisclaimerTypeEpicViewModel : ViewModelBase
    {
        protected override string PageName { get; set; } = "sprememba paketa - posebni pogoji(epic)";

        private DelegateCommand _closeCommand;
        private DelegateCommand _gotoPaymentSettingsCommand;

        /// <summary>
        /// Each command is created on first access and cached in its backing field.
        /// </summary>
        public DelegateCommand CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand(CloseCommand_Execute));
        public DelegateCommand GotoPaymentSettingsCommand => _gotoPaymentSettingsCommand ?? (_gotoPaymentSettingsCommand = new DelegateCommand(GotoPaymentSettingsCommand_Execute));

        public DisclaimerTypeEpicViewModel(INavigationService navigationService, 
                                            ISelfCareService selfCareService, 
                                            IPageDialogService dialogService, 
                                            ISelfCareAnalytics selfCareAnalytics, 
                                            ILoggerService loggerService) 
            : base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            // The null-conditional call skips the visit trace when no logger was injected into the
            // base.
            _loggerService?.Trace(PageVisit, "DisclaimerType");
        }

        private void GotoPaymentSettingsCommand_Execute()
        {
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("PaymentSettings");
        }

        private void CloseCommand_Execute()
        {
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("PackagesPage");
        }
    }
}
