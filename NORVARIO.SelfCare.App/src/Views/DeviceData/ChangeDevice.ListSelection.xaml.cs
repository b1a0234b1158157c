/*
 * Drives a page where the user picks a manufacturer and then a model from two lists. The
 * constructor binds control visibility to two flags and hooks the tap handlers. A manufacturer tap
 * resets the models, stores the choice on ViewModel, waits a second, then closes the manufacturer
 * section and opens the model section. A model tap stores the model and closes its section.
 */
using NORVARIO.SelfCare.App.ViewModels.DeviceData;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using NORVARIO.SelfCare.App.Domain.Devices;
using NORVARIO.SelfCare.App.Domain;
using Prism.Navigation;

namespace NORVARIO.SelfCare.App.Views.DeviceData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangeDevice : CyvotorBaseContentPage, INavigatedAware
    {
        public ChangeDevice()
        {
            InitializeComponent();

            // Bindings below that name no source also resolve against the page itself.
            MainLayout.BindingContext = this;

            // For each list, the button and select label show only while the flag is false and the
            // button label only while it is true, so just one of the two sets is visible.
            ManufacturerButton.SetBinding(IsVisibleProperty, new Binding(nameof(ViewModel.IsManufacturerButtonEnabled),
                converter: new InverseBoolConverter(),
                source: this));

            ManufacturerSelectLabel.SetBinding(IsVisibleProperty, new Binding(nameof(ViewModel.IsManufacturerButtonEnabled),
                converter: new InverseBoolConverter(),
                source: this));

            ManufacturerButtonLabel.SetBinding(IsVisibleProperty, new Binding(nameof(ViewModel.IsManufacturerButtonEnabled),
                source: this));

            ModelButton.SetBinding(IsVisibleProperty, new Binding(nameof(ViewModel.IsModelButtonEnabled),
                converter: new InverseBoolConverter(),
                source: this));

            ModelSelectLabel.SetBinding(IsVisibleProperty, new Binding(nameof(ViewModel.IsModelButtonEnabled),
                converter: new InverseBoolConverter(),
                source: this));

            ModelButtonLabel.SetBinding(IsVisibleProperty, new Binding(nameof(ViewModel.IsModelButtonEnabled),
                source: this));
            // Each list gets the selection-removal effect and its own tap handler.
            ManufacturerList.Effects.Add(new RemoveListSelectionEffect());
            ManufacturerList.ItemTapped += ManufacturerList_ItemTapped;

            ModelList.Effects.Add(new RemoveListSelectionEffect());
            ModelList.ItemTapped += ModelList_ItemTapped;
        }

        private void ModelList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Taps with no item are ignored, so the cast below never runs on one.
            if (e.Item == null)
            {
                return;
            }

            // SelectedItem is read before it is cleared on the next line, or the cast would yield
            // null.
            ViewModel.SelectedModel = (DeviceModel)ModelList.SelectedItem;

            ModelList.SelectedItem = null;
            Task.Delay(1);

            ViewModel.IsModelOpen = false;

            Task.Delay(1);
        }

        private async void ManufacturerList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }

            ((ListView)sender).SelectedItem = e.Item;
            Task.Delay(1);
            ResetModels();

            // SelectedItem was set to the tapped item above, so this stores exactly that
            // manufacturer.
            ViewModel.SelectedManufacturer = (Manufacturer)ManufacturerList.SelectedItem;

            ManufacturerList.SelectedItem = null;

            // The one-second await runs before the section flags change, so the switch to the
            // model list happens only after it.
            await Task.Delay(1000);

            ViewModel.IsManufacturerButtonEnabled = false;
            ViewModel.IsManufacturerOpen = false;
            ViewModel.IsModelOpen = true;
        }
    }
}
