/*
 * Builds the cell shown for each manufacturer entry: a tappable device cell holding a full-size
 * outer layout, an indented inner layout and a name label. The outer layout's style follows the
 * item's IsSelected value through a converter, and the label shows the item's Name.
 */
using Xamarin.Forms;
using Prism.Navigation;
using NORVARIO.SelfCare.App.CustomControls;

#nullable enable
namespace NORVARIO.SelfCare.App.Views.DeviceData
{
    public partial class ChangeDevice : global::NORVARIO.SelfCare.App.Domain.CyvotorBaseContentPage, global::Prism.Navigation.INavigatedAware
    {
        private object LoadDataTemplate()
        {
            var cell = new CyvotorDeviceViewCell();
            // Each new cell subscribes to the same handler, so every row routes its taps to
            // ManufacturerCell_OnTapped.
            cell.Tapped += ManufacturerCell_OnTapped;

            var outerLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The converter is looked up again for each cell that is built.
            var styleConverter = (IValueConverter)FindResource("DeviceListItemToStyleConverter");
            outerLayout.SetBinding(VisualElement.StyleProperty, new Binding("IsSelected", converter: styleConverter));

            var innerLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(15, 0, 0, 0)
            };

            var nameLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                FontSize = 16
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            // A dynamic resource lets the label restyle itself if the LabelNormal entry is
            // replaced later.
            nameLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");

            innerLayout.Children.Add(nameLabel);
            outerLayout.Children.Add(innerLayout);
            cell.View = outerLayout;
            return cell;
        }

        private object FindResource(string key)
        {
            // A page-level entry takes precedence over an application-wide entry with the same
            // key.
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
