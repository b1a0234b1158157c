/*
 * Code-behind for a page where the user picks a device manufacturer and model from collapsible
 * lists. Navigating to the page subscribes three Prism events, delivered on the UI thread:
 * manufacturer data ready, device data ready, and active profile change. Leaving the page
 * unsubscribes them. The data-ready handlers show or hide each "select" prompt label depending on
 * whether the view model already holds a selection, then clear the progress indicator. A profile
 * change returns the user to the landing page.
 */
using NORVARIO.SelfCare.App.ViewModels.DeviceData;
using Prism.Events;
using Prism.Navigation;
using System;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.DeviceData
{
    public partial class ChangeDevice : CyvotorBaseContentPage, INavigatedAware
    {
        private readonly IEventAggregator _eventAggregator;
       
        public ChangeDevice(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            _eventAggregator = eventAggregator;
        }

        private void ManufacturerCell_OnTapped(object sender, EventArgs e)
        {
            // The cast assumes the page's view model is a ChangeDeviceViewModel; any other type
            // throws InvalidCastException.
            var viewModel = (ChangeDeviceViewModel)viewModelBase;
            // Tapping a cell collapses the list. The prompt is hidden only once a selection
            // exists, so an empty tap leaves it showing.
            viewModel.IsManufacturerOpen = false;
            if (viewModel.SelectedManufacturer != null)
            {
                ManufacturerSelectLabel.IsVisible = false;
            }
        }

        private void ModelCell_OnTapped(object sender, EventArgs e)
        {
            var viewModel = (ChangeDeviceViewModel)viewModelBase;
            viewModel.IsModelOpen = false;
            if (viewModel.SelectedModel != null)
            {
                ModelSelectLabel.IsVisible = false;
            }
        }

        private void RenderManufacturerData()
        {
            var viewModel = (ChangeDeviceViewModel)viewModelBase;

            if (viewModel.SelectedManufacturer == null)
            {
                ManufacturerSelectLabel.IsVisible = true;
            }
            else
            {
                ManufacturerSelectLabel.IsVisible = false;
            }

            // Only manufacturer data reveals the main layout; device data arriving alone leaves it
            // hidden.
            MainLayout.IsVisible = true;
            viewModel.ShowProgress = false;
        }

        private void RenderDevicesData()
        {
            var viewModel = (ChangeDeviceViewModel)viewModelBase;

            if (viewModel.SelectedModel == null)
            {
                ModelSelectLabel.IsVisible = true;
            }
            else
            {
                ModelSelectLabel.IsVisible = false;
            }

            viewModel.ShowProgress = false;
        }

        /// <summary>
        /// The method is async void so it fits the parameterless Action the event subscription
        /// expects.
        /// </summary>
        private async void RefreshPageOnProfileChange()
        {
            await viewModelBase.ReturnToLanding();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Unsubscribe uses the same method groups passed to Subscribe in OnNavigatedTo, so the
            // matching handlers are removed.
            _eventAggregator.GetEvent<ManufacturersDataReadyEvent>().Unsubscribe(RenderManufacturerData);
            _eventAggregator.GetEvent<DevicesDataReadyEvent>().Unsubscribe(RenderDevicesData);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);
            viewModelBase.OnDisappearing();
        }

        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            // UIThread delivery lets the handlers change controls and bound properties directly.
            _eventAggregator.GetEvent<ManufacturersDataReadyEvent>().Subscribe(RenderManufacturerData, Prism.Events.ThreadOption.UIThread);
            _eventAggregator.GetEvent<DevicesDataReadyEvent>().Subscribe(RenderDevicesData, Prism.Events.ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, Prism.Events.ThreadOption.UIThread);
            ((ChangeDeviceViewModel)BindingContext).OnCyvotorNavigatedTo();
        }
    }
}
