using System.Linq;
using NORVARIO.SelfCare.App.Domain.VocSurvey;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Services;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NORVARIO.SelfCare.App.ViewModels.Campaigns.Surveys
{
    /// <summary>
    /// The customer survey loaded into XApp.VocSurvey. The page renders the questions and writes
    /// each answer into UserAnswers; submitting sends them to the survey service.
    /// </summary>
    public class VocSurveyViewModel : ViewModelBase
    {
        protected override string PageName { get; set; } = "tvoje mnenje šteje!";

        /// <summary>
        /// One entry per rendered question, filled by the page.
        /// </summary>
        public Answers UserAnswers { get; } = new Answers();

        public DelegateCommand SubmitSurveyCommand { get; }
        public DelegateCommand CancelCommand { get; }

        public VocSurveyViewModel(INavigationService navigationService,
                                  ISelfCareService selfCareService,
                                  IPageDialogService dialogService,
                                  ISelfCareAnalytics selfCareAnalytics,
                                  ILoggerService loggerService) :
            base(navigationService, selfCareService, dialogService, selfCareAnalytics, loggerService)
        {
            _loggerService.Trace("PageVisit", "VocSurvey");

            SubmitSurveyCommand = new DelegateCommand(SubmitSurveyCommand_Execute);
            CancelCommand = new DelegateCommand(CancelCommand_Execute);
        }

        private async void SubmitSurveyCommand_Execute()
        {
            if (ShowProgress)
            {
                return;
            }

            // A required question left blank stops the submit; its own error text from the survey
            // is shown when it has one.
            var missing = UserAnswers.AnswerList.FirstOrDefault(o => o.IsRequired && string.IsNullOrWhiteSpace(o.Message));
            if (missing != null)
            {
                var question = XApp.VocSurvey?.Questions?.FirstOrDefault(o => o.Id == missing.Id);
                var text = question?.Language?.Error;
                await ShowDialogAsync(string.Empty,
                    string.IsNullOrEmpty(text) ? "podatek je obvezen." : text,
                    CommonResources.AlertButtonOk);
                return;
            }

            _loggerService.Trace("PageAction", "[Page:VocSurvey] SubmitSurvey");

            ShowProgress = true;
            var response = await _selfCareService.PostVocSurvey(UserAnswers);
            ShowProgress = false;

            await ProcessResponse(response,
                showDialogOnError: true,
                onSuccess: async _ =>
                {
                    // An answered survey is not offered again in this session.
                    XApp.VocSurvey = null;
                    await ReturnToLanding();
                });
        }

        private async void CancelCommand_Execute()
        {
            if (ShowProgress)
            {
                return;
            }

            await ReturnToLanding();
        }
    }
}
