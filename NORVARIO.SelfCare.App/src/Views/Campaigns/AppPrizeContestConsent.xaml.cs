/*
 * Code-behind for a compiled-XAML page that, on back press, runs its view model's
 * cancel-participation command.
 */
using NORVARIO.SelfCare.App.Localization.Campaigns;
using NORVARIO.SelfCare.App.ViewModels.Campaigns;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Campaigns
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppPrizeContestConsent : Domain.CyvotorContentPage
    {
        public AppPrizeContestConsent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If viewModelBase is null or not this page's view model, the command is skipped and false
        /// is still returned.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            (viewModelBase as AppPrizeContestConsentViewModel)?.CancelParticipationCommand.Execute();

            return false;
        }
    }
}
