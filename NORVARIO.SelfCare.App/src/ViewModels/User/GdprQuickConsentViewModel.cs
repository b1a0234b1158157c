/*
 * Shows the quick GDPR consent screen. OnAppearing loads the quick consents and returns to landing
 * with an alert when there are no info texts. Otherwise it exposes the checkboxes and publishes
 * GdprQuickConsentReadyEvent with the result. The accept command saves either a blanket acceptance
 * or the checkbox list, depending on ShowChannels, and returns to landing on success; the open
 * command asks the menu to show the full consent page.
 */
using NORVARIO.SelfCare.App.Localization.General;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Bravinor.A1.SelfCare.Model.Consents;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.ViewModels.User
{
    public class GdprQuickConsentViewModel : ViewModelBase
    {
        private bool _showChannels;
        /// <summary>
        /// Chooses what GdprAcceptAllCommand saves: false sends acceptance of all with no
        /// checkboxes, true sends the current ConsentCheckboxes.
        /// </summary>
        public bool ShowChannels
        {
            get
            {
                return _showChannels;
            }
            set
            {
                SetProperty(ref _showChannels, value);
            }
        }
        private DelegateCommand _gdprAcceptAllCommand;
        private DelegateCommand _gdprOpenCommand;
        private IList<QuickConsentCheckBox> _consentCheckboxes;

        public IList<QuickConsentCheckBox> ConsentCheckboxes
        {
            get
            {
                return _consentCheckboxes;
            }
            set
            {
                SetProperty(ref _consentCheckboxes, value);
            }
        }

        /// <summary>
        /// Created on first read and reused afterwards, so every read returns the same command
        /// instance.
        /// </summary>
        public DelegateCommand GdprAcceptAllCommand =>
            _gdprAcceptAllCommand ?? (_gdprAcceptAllCommand = new DelegateCommand(GdprAcceptAllCommand_Execute));
        private async void GdprAcceptAllCommand_Execute()
        {
            ShowProgress = true;
            await Task.Delay(100);
            // On failure the user stays on the page and can try again; only a successful save
            // navigates back to landing.
            Domain.Model<bool> result;
            if (!ShowChannels)
            {
                result = await _selfCareService.SaveQuickConsentsAsync(true, null);
            }
            else
            {
                result = await _selfCareService.SaveQuickConsentsAsync(false, ConsentCheckboxes);
            }
            ShowProgress = false;
            if (result.HasError)
            {
                await _dialogService.DisplayAlertAsync("napaka", LandingResources.GdprQuickSaveError, Localization.CommonResources.AlertButtonOk);
            }
            else
            {
                await _dialogService.DisplayAlertAsync(string.Empty, LandingResources.GdprQuickSaveSuccess, Localization.CommonResources.AlertButtonOk);
                await ReturnToLanding();
            }
        }


        public DelegateCommand GdprOpenCommand =>
            _gdprOpenCommand ?? (_gdprOpenCommand = new DelegateCommand(GdprOpenCommand_Execute));

        /// <summary>
        /// Publishes the menu key of the full consent page instead of navigating directly; what
        /// happens next is up to the MenuItemSelectedEvent subscribers.
        /// </summary>
        private void GdprOpenCommand_Execute()
        {
            _eventAggregator.GetEvent<MenuItemSelectedEvent>().Publish("GdprConsents");
        }

        protected override string PageName { get; set; } = "zasebnost";

        public GdprQuickConsentViewModel(INavigationService navigationService,
            ISelfCareService selfCareService,
            IPageDialogService dialogService,
            ISelfCareAnalytics selfCareAnalytics,
            ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            loggerService.Trace("PageVisit", "GdprQuickConsent");
        }

        /// <summary>
        /// Token verification and a short delay come before the fetch, the same order the full
        /// consent page uses.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            ShowProgress = true;
            _loggerService.Trace("PageAction", "[Page:GdprQuickConsent] OnAppearing");
            await _selfCareService.VerifyToken();
            await Task.Delay(100);
            var response = await _selfCareService.GetQuickConsentsAsync();
            await ProcessResponse(response, null, ReturnToLanding, async result =>
            {
                // Has consents or no consents?
                if (result == null || (result.QuickConsentInfoTexts != null && result.QuickConsentInfoTexts.Any()) == false)
                {
                    // Reached when the result is null or its QuickConsentInfoTexts is null or
                    // empty; the page is left, and true is returned, so the checkboxes are never
                    // set.
                    await NoDataAlert();
                    await ReturnToLanding();
                    return true;
                }
                // A result that has info texts continues to the success handler below.
                return false;
            }, result =>
            {
                ConsentCheckboxes = result.QuickConsentCheckBoxes;
                _eventAggregator.GetEvent<GdprQuickConsentReadyEvent>().Publish(result);
            });
        }
    }
}
