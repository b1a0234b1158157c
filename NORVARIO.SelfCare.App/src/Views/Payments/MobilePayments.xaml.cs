/*
 * Shows a payments list page that tracks changes of the active user profile only while it is on
 * screen. On a change, it either leaves for the landing page when mobile payments are no longer
 * permitted, or reloads its view model by running its disappear and appear steps again.
 */
using Prism.Events;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Payments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MobilePayments : Domain.CyvotorContentPage
    {
        private readonly IEventAggregator _eventAggregator;

        public MobilePayments(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The subscription is added here and removed in OnDisappearing, so a hidden page does
            // not react to profile changes.
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            viewModelBase.OnAppearing();
        }

        private async void RefreshPageOnProfileChange()
        {
            if (!Domain.User.AppUserPermissions.IsMobilePaymentsItemAvailable()) await viewModelBase.ReturnToLanding();
            else
            {
                // Calling disappear before appear lets the view model reload for the new profile.
                viewModelBase.OnDisappearing();
                viewModelBase.OnAppearing();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
        }

        private void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection lets the same row be tapped again.
            PaymentsList.SelectedItem = null;
        }

        public override bool CyvotorBackPressed()
        {
            // The landing navigation is started but not awaited before returning.
            viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
