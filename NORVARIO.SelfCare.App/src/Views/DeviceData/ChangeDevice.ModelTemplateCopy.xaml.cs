/*
 * Builds the row template for the device list on this page: each row is a tappable cell holding a
 * layout whose style follows the model's IsSelected flag through a converter, wrapping a name
 * label. The converter is looked up by key, first in the page's resources and then in the
 * application's.
 */
using NORVARIO.SelfCare.App.Domain.Devices;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.DeviceData
{
    public partial class ChangeDevice : Domain.CyvotorBaseContentPage, INavigatedAware
    {
        private DataTemplate CreateDeviceTemplate()
        {
            // The factory runs once for each row created, so every row gets its own cell, layouts
            // and Tapped handler.
            return new DataTemplate(() =>
            {
                var cell = new CustomControls.CyvotorDeviceViewCell();
                cell.Tapped += ModelCell_OnTapped;

                var container = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                // The converter turns IsSelected into a Style, so changing selection restyles the
                // row.
                container.SetBinding(
                    VisualElement.StyleProperty,
                    new Binding(nameof(DeviceModel.IsSelected),
                        converter: (IValueConverter)FindStaticResource("DeviceListItemToStyleConverter")));

                var content = new StackLayout
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(15, 0, 0, 0)
                };

                var nameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center
                };
                nameLabel.SetBinding(Label.TextProperty, nameof(DeviceModel.Name));
                nameLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
                // A locally set FontSize takes precedence over the font size in the LabelNormal
                // style.
                nameLabel.FontSize = 16;

                content.Children.Add(nameLabel);
                container.Children.Add(content);
                cell.View = container;
                return cell;
            });
        }

        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // If the key is in neither dictionary, this indexer throws KeyNotFoundException.
            return Application.Current.Resources[key];
        }
    }
}
