/*
 * Code-behind for the packages page: on appearing it subscribes to profile-change and
 * package-list-ready events on the UI thread, and on disappearing it unsubscribes, forwarding both
 * lifecycle calls to the view model. When the package list is ready, the page either hides the
 * list or shows it along with an info box built in code. A profile change either sends the user to
 * the landing page, if permissions no longer allow this page, or repeats the disappear and appear
 * cycle. Cell taps toggle the selected package through the view model.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Packages;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.Packages;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using Prism;
using Prism.Events;
using Prism.Ioc;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    public partial class PackagesPage : CyvotorContentPage
    {
        private readonly IEventAggregator _eventAggregator;

        public PackagesPage(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // subscribing to various events
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);
            _eventAggregator.GetEvent<PackageListPreparedEvent>().Subscribe(ShowPage, ThreadOption.UIThread);
            // The handlers are subscribed before the view model's appearing logic runs, so they
            // are already in place when it starts.
            viewModelBase.OnAppearing();
        }

        private void ShowPage()
        {
            var viewModel = (PackagesPageViewModel)viewModelBase;
            if( viewModel != null)
            {
                // In this mode the list stays hidden and the info box is not built.
                if (viewModel.IsBobStart)
                {
                    GroupListView.IsVisible = false;
                }
                else
                {
                    // The info box is filled in before the list becomes visible.
                    RenderSavingsInfoBox();
                    GroupListView.IsVisible = true;
                }
            }
        }

        private void RefreshPageOnProfileChange()
        {
            var isItemAvailableForClosed = AppUserPermissions.IsItemAvailableForClosed();

            // All three permission checks must pass; if any one fails, the page hands off to the
            // landing page and skips the refresh.
            if (!(AppUserPermissions.IsPackagesAndOptionGroupVisible() && isItemAvailableForClosed && AppUserPermissions.IsPackagesItemVisible()))
            {
                viewModelBase.ReturnToLanding();
                return;
            }

            // Unsubscribing before resubscribing keeps each handler registered once, so a second
            // profile change does not fire it twice.
            this.OnDisappearing();
            this.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            //unsubscribe from events
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            _eventAggregator.GetEvent<PackageListPreparedEvent>().Unsubscribe(ShowPage);
            viewModelBase.OnDisappearing();
        }

        private void Cell_OnTapped(object sender, EventArgs e)
        {
            // Taps from anything other than a ViewCell are ignored.
            if (!(sender is ViewCell cell)) return;

            // The cast throws if a cell's binding context is not a ProductPackage.
            var cellItemBoundToCell = (ProductPackage)cell.BindingContext;
            var viewModel = (PackagesPageViewModel)viewModelBase;

            //try to hide the selected package
            if (cellItemBoundToCell.IsSelected)
            {
                cellItemBoundToCell.IsSelected = false;
                viewModel.SelectedItem = null;
            }
            else
            {
                viewModel.SelectedItem = cellItemBoundToCell;
            }
        }

        private void RenderSavingsInfoBox()
        {
            var vm = (PackagesPageViewModel)viewModelBase;
            // If the view model is null or ShowInfo is not true, the placeholder keeps whatever
            // content it already had.
            if (vm?.ShowInfo == true)
            {
                var iconLabel = new Label
                {
                    Style = (Style)Application.Current.Resources["Icon_Coins"],
                    FontSize = 40,
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    Margin = new Thickness(0, 0, 30, 0)
                };
                var content = UiHelpers.CreateInfoBox(
                    title: PackagesPageResources.EnableEbillHeaderInfoText,
                    text: PackagesPageResources.EnableEbillInfoText,
                    hideClose: true,
                    buttonText: PackagesPageResources.EnableEbill,
                    commandName: "OpenPaymentSettingsCommand",
                    padding: new Thickness(0, 5, 0, 0),
                    iconLabel: iconLabel);
                SavingsInfoBoxPlaceholder.Content = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(10, 0),
                    Orientation = StackOrientation.Vertical,
                    Children = { content }
                };
            }
        }


        public override bool CyvotorBackPressed()
        {
            viewModelBase.ReturnToLanding();

            // The back press always hands navigation to the view model's landing route and returns
            // false.
            return false;
        }
    }
}
