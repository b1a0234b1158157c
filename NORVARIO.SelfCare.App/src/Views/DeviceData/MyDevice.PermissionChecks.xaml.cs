/*
 * Runs permission checks in the device page's lifecycle. When the check fails, appearing or
 * disappearing sends the user back to the landing view. Otherwise, appearing and a new binding
 * context turn on the view model's progress flag, and disappearing clears its sensitive data.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Helpers;
using NORVARIO.SelfCare.App.Domain.User;
using NORVARIO.SelfCare.App.ViewModels.DeviceData;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.DeviceData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyDevice : CyvotorContentPage
    {
        protected async override void OnDisappearing()
        {
            if (!AppUserPermissions.IsMyDeviceItemVisible())
            {
                await viewModelBase.ReturnToLanding();
                // Returning here skips both base.OnDisappearing and ClearSensitiveData, so the
                // view model's data is not cleared on this path.
                return;
            }

            (this.BindingContext as MyDeviceViewModel)?.ClearSensitiveData();

            base.OnDisappearing();
        }

        protected override async void OnAppearing()
        {
            if (!AppUserPermissions.IsMyDeviceItemVisible())
            {
                await viewModelBase.ReturnToLanding();
                return;
            }

            (this.BindingContext as MyDeviceViewModel).ShowProgress = true;

            base.OnAppearing();
        }

        protected override void OnBindingContextChanged()
        {
            var viewModel = this.BindingContext as MyDeviceViewModel;
            // A null binding context, or one of another type, is ignored, so only a
            // MyDeviceViewModel gets its progress flag set.
            if (viewModel != null)
            {
                viewModel.ShowProgress = true;
            }
        }
    }
}
