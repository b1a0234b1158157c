/*
 * Builds in code the group header cell of the packages list: a vertical stack holding one label
 * bound to the group's SectionName, whose visibility goes through a converter looked up by key.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Packages;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    public partial class PackagesPage : CyvotorContentPage
    {
        private ViewCell LoadDataTemplate()
        {
            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                Orientation = StackOrientation.Vertical
            };
            // A dynamic resource, so the background follows later changes to that entry.
            layout.SetDynamicResource(VisualElement.BackgroundColorProperty, "FrameBackroundColor");

            var sectionLabel = new Label();
            sectionLabel.SetBinding(Label.TextProperty, nameof(ProductPackageGroup.SectionName));
            sectionLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelBobBold");
            sectionLabel.FontSize = 25;
            sectionLabel.Margin = new Thickness(20d, 10d, 0d, 5d);
            // The same property feeds the visibility, so the converter alone decides when the
            // heading shows.
            sectionLabel.SetBinding(
                VisualElement.IsVisibleProperty,
                nameof(ProductPackageGroup.SectionName),
                converter: FindConverter("EmptyStringToBooleanConverter"));
            layout.Children.Add(sectionLabel);

            return new ViewCell { View = layout };
        }

        /// <summary>
        /// Page resources come first, so they override an application entry with the same key; null
        /// when neither holds one, or it isn't a converter.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value as IValueConverter;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value as IValueConverter;
            }

            return null;
        }
    }
}
