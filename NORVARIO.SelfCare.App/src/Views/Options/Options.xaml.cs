/*
 * Code-behind for the options page: it clears list selections, listens for active-profile changes
 * only while the page is visible, and passes lifecycle calls to the view model. When the profile
 * changes, the page goes back to landing if the option groups are now hidden; otherwise it runs a
 * full disappear/appear cycle to reload.
 */
using System;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Prism.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Options
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Options : CyvotorContentPage
	{
        #region Dependencies

        private readonly IEventAggregator _eventAggregator;

        #endregion

        #region Constructor

       public Options(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
		}

        #endregion

        private void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // disable selecting
            var item = sender as ListView;
            if (item != null)
                item.SelectedItem = null;
        }

        #region Page Lifecycle Methods

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The handler runs on the UI thread because it may navigate or reload the view model.
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);

            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);

            viewModelBase.OnDisappearing();
        }

        private void RefreshPageOnProfileChange()
        {
            // Both option groups must be visible for the page to stay open.
            if (!(AppUserPermissions.IsOptionGroupVisible() && AppUserPermissions.IsPackagesAndOptionGroupVisible()))
            {
                viewModelBase.ReturnToLanding();
                return;
            }

            // Unsubscribing first stops OnAppearing from adding a second subscription, and the
            // view model reloads for the new profile.
            OnDisappearing();

            OnAppearing();
        }

        #endregion

        public override bool CyvotorBackPressed()
        {
            viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
