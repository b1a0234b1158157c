/*
 * Code-behind for an address editing page that sends typed street text to the page's view model
 * for suggestions and controls when the suggestion list and Panner show. Focusing the street entry
 * shows Panner, scrolls the entry into view and refreshes suggestions; choosing a suggestion fills
 * the fields and unfocuses the entry, which hides Panner. Handlers touch the view model only when
 * viewModelBase is an EditAddressViewModel.
 */
using System;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.User;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditAddress : CyvotorBaseContentPage
    {
        public EditAddress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refreshes on every text change with no minimum length, unlike the focus handler.
        /// </summary>
        private async void CyvotorEntry_OnTextChanged(object sender, EventArgs e)
        {
            if (viewModelBase is EditAddressViewModel viewModel)
                await viewModel.BeginRefreshSuggestions(StreetNameEntry.Text);
        }

        private void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (viewModelBase is EditAddressViewModel viewModel)
                viewModel.UpdateFields((AddressSuggestion)e.SelectedItem);

            // Unfocusing raises StreetNameEntry_OnUnfocused, which hides Panner.
            StreetNameEntry.Unfocus();
        }

        private void StreetNameEntry_OnUnfocused(object sender, EventArgs e)
        {
            Panner.IsVisible = false;
            // Only Android hides the suggestion list on unfocus.
            if (Device.RuntimePlatform == "Android"
                && viewModelBase is EditAddressViewModel viewModel)
                viewModel.IsSuggestionListVisible = false;
        }

        private async void StreetNameEntry_OnFocused(object sender, EventArgs e)
        {
            Panner.IsVisible = true;
            // Waits 100 ms after showing Panner before scrolling the entry to the start of Sw.
            await Task.Delay(100);
            await Sw.ScrollToAsync(StreetNameEntry, ScrollToPosition.Start, true);
            // Needs at least four characters; null text makes the lifted comparison false, so
            // nothing is refreshed.
            if (viewModelBase is EditAddressViewModel viewModel
                && StreetNameEntry?.Text?.Length > 3)
                await viewModel.BeginRefreshSuggestions(StreetNameEntry.Text);
        }

        private void TapGestureRecognizer_OnTapped(object sender, System.EventArgs e)
        {
            // Unlike unfocus, a tap hides the list on every platform.
            if (viewModelBase is EditAddressViewModel viewModel)
                viewModel.IsSuggestionListVisible = false;
            StreetNameEntry.Unfocus();
        }
    }
}
