/*
 * Keeps the top-up page in step with the active user profile. While the page is shown, it listens
 * for profile-change events on the UI thread. On each event it reloads the view model, or returns
 * to the landing page if top-up is no longer permitted.
 */
using NORVARIO.SelfCare.App.ViewModels.Payments;
using Prism.Events;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Payments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopUpOverview : Domain.CyvotorContentPage
    {
        private readonly IEventAggregator _eventAggregator;

        public TopUpOverview(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribed here and removed in OnDisappearing, so profile changes reach the page
            // only while it is on screen.
            _eventAggregator.GetEvent<SubcriptionEvents.ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            viewModelBase.OnDisappearing();
            _eventAggregator.GetEvent<SubcriptionEvents.ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
        }

        private void RefreshPageOnProfileChange()
        {
            if (Domain.User.AppUserPermissions.IsTopUpItemVisible())
            {
                // Calling disappear then appear unsubscribes before subscribing again, so a single
                // handler stays registered while the view model reloads.
                OnDisappearing();
                OnAppearing();
            }
            else
            {
                viewModelBase.ReturnToLanding();
            }
        }

        public override bool CyvotorBackPressed()
        {
            viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
