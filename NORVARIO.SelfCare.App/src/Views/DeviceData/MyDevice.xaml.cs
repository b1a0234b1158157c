/*
 * Code-behind for a device details page that fills its controls from the page's view model
 * whenever a device-detail event arrives. OnAppearing hides the sections, subscribes to the
 * device-detail and profile-change events on the UI thread, and then tells the view model to
 * appear. OnDisappearing removes those subscriptions and hides the sections again. A profile
 * change either sends the user back to the landing page or reruns that disappear/appear cycle.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.Localization.DeviceData;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.SubcriptionEvents;
using NORVARIO.SelfCare.App.ViewModels.DeviceData;
using Bravinor.A1.SelfCare.Model.Auth;
using Prism.Events;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.DeviceData
{
    public partial class MyDevice : CyvotorContentPage
    {
        /// <summary>
        /// Prism event hub used to subscribe and unsubscribe this page's handlers.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoggerService _loggerService;

        public MyDevice(ILoggerService loggerService, IEventAggregator eventAggregator)
        {
            InitializeComponent();
            Title = MyDeviceResources.Title;
            _eventAggregator = eventAggregator;
            _loggerService = loggerService;
        }

        private void RenderMyDeviceData()
        {
            _loggerService.Trace("PageAction", $"[Page:{nameof(MyDevice)}] RenderMyDeviceData");

            // The cast gives null when viewModelBase is null and throws if it holds another type.
            var viewModel = (MyDeviceViewModel)viewModelBase;
            if (viewModel == null)
                return;

            // An inactive view model is skipped, and ShowProgress is left as it is.
            if (!viewModel.IsActive)
                return;

            // With no device data, the error label is shown in place of the data frame, and the
            // progress indicator is cleared before returning.
            if (viewModel.MyDeviceData == null)
            {
                MyDeviceNameError.IsVisible = true;
                MyDeviceDataFrame.IsVisible = false;
                MainLayout.IsVisible = true;

                viewModel.ShowProgress = false;

                return;
            }

            MyDeviceDataFrame.IsVisible = true;            
            MainLayout.IsVisible = true;
             
            // Trim removes the joining space when one part is empty, so an empty manufacturer and
            // a model "X" give "X".
            MyDeviceName.Text = $"{viewModel.MyDeviceData.DeviceData.Manufacturer} {viewModel.MyDeviceData.DeviceData.Model}".Trim();
            MyDeviceName.IsVisible = true;

            if (viewModel.MyDeviceData.Profile?.SimInformation != null)
            {
                SimCardNumber.Text = viewModel.MyDeviceData.Profile?.SimInformation.SimNumber;

                // Mobile users see only the first PUK under the plain PUK label. Everyone else
                // sees PUK1, PUK2 and PIN2.
                if (XApp.UserProfile != null && XApp.UserProfile.User == UserType.Mobile)
                {
                    Puk1.Text = viewModel.MyDeviceData.Profile?.SimInformation.Puk1;
                    Puk1LabelDesc.Text = MyDeviceResources.PUK;

                    Puk1Layout.IsVisible = true;
                    Puk2Layout.IsVisible = false;
                    Pin2Layout.IsVisible = false;
                }
                else
                {
                    Puk1LabelDesc.Text = MyDeviceResources.PUK1;
                    Puk1.Text = viewModel.MyDeviceData.Profile?.SimInformation.Puk1;
                    Puk2.Text = viewModel.MyDeviceData.Profile?.SimInformation.Puk2;
                    Pin2.Text = viewModel.MyDeviceData.Profile?.SimInformation.Pin2;

                    Puk1Layout.IsVisible = true;
                    Puk2Layout.IsVisible = true;
                    Pin2Layout.IsVisible = true;
                }                
                SimLayout.IsVisible = true;
            }

            viewModel.ShowProgress = false;
        }

        /// <summary>
        /// Counts 3 and 4 share one wording. Any other count not matched here, including 0 and
        /// negatives, falls to the plural form.
        /// </summary>
        private static string InstallmentCountToLocalizedString(int count)
        {
            switch (count)
            {
                case 1:
                    return MyDeviceResources.Installment;
                case 2:
                    return MyDeviceResources.InstallmentsDouble;
                case 3:
                case 4:
                    return MyDeviceResources.InstallmentsTripleQuadruple;
                default:
                    return MyDeviceResources.InstallmentsPlural;
            }
        }

        /// <summary>
        /// Rounds to two places and formats with N2 under the current culture, then swaps "." for
        /// ",". Where N2 yields "9.50", the result is "9,50" followed by a space and the currency
        /// text.
        /// </summary>
        private static string GetCurrency(double input, string currency)
        {
            var valueToWrite = TruncateDouble(input);

            return valueToWrite.HasValue
                ? ((double)valueToWrite.Value).ToString("N2").Replace(".", ",") + " " + currency
                : null;
        }

        private static decimal? TruncateDouble(double? input)
        {
            if (input == null)
                return null;

            // Math.Round defaults to round-half-to-even, so a midpoint such as 0.125 becomes 0.12.
            return Math.Round((decimal)input, 2);
        }

        private async void RefreshPageOnProfileChange()
        {
            var result = AppUserPermissions.IsMyDeviceItemVisible();

            // If the new profile may not see this page, the user is sent back to the landing page.
            // Otherwise the disappear/appear cycle unsubscribes, resets visibility, resubscribes
            // and reloads the view model.
            if (result == false)
            {
                await viewModelBase.ReturnToLanding();
                return;
            }

            OnDisappearing();
            OnAppearing();
        }

        private void ResetVisibility()
        {
            MyDeviceName.IsVisible = false;
            MainLayout.IsVisible = false;
            SimLayout.IsVisible = false;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Sections start hidden until RenderMyDeviceData decides what to show.
            ResetVisibility();

            // ThreadOption.UIThread delivers these events on the UI thread, because the handlers
            // change controls. Each subscription here is matched by an Unsubscribe in
            // OnDisappearing.
            _eventAggregator.GetEvent<MyDeviceDetailReceivedEvent>().Subscribe(RenderMyDeviceData, ThreadOption.UIThread);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Subscribe(RefreshPageOnProfileChange, ThreadOption.UIThread);

            viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            _eventAggregator.GetEvent<MyDeviceDetailReceivedEvent>().Unsubscribe(RenderMyDeviceData);
            _eventAggregator.GetEvent<ActiveUserProfileChangeEvent>().Unsubscribe(RefreshPageOnProfileChange);

            ResetVisibility();

            viewModelBase.OnDisappearing();
        }

        public override bool CyvotorBackPressed()
        {
            // ReturnToLanding is not awaited, so false is returned as soon as the navigation
            // starts.
            viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
