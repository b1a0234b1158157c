/*
 * Builds in code the view tree for one GDPR consent item and returns it as the template's content.
 * Each bound item shows its Description in a header. When the item has sub-items and is selected,
 * an L-shaped connector and a framed list of those sub-items appear below the header. The sub-item
 * list gets its item template from FindStaticResource, which searches the parent elements'
 * resources before the application's resources.
 */
using System.Collections.Generic;
using NORVARIO.SelfCare.App.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GdprConsents : NORVARIO.SelfCare.App.Domain.CyvotorContentPage
    {
        private sealed partial class GdprItemTemplate
        {
            /// <summary>
            /// Every binding path here is resolved against the BindingContext of the returned view.
            /// HasSubItems hides the whole lower section, and IsSelected separately hides each of
            /// its visible parts.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Zero spacing lets the header and the connector section sit flush against each
                // other.
                var root = new StackLayout
                {
                    Spacing = 0.0,
                    Orientation = StackOrientation.Vertical
                };

                var headerLayout = new StackLayout
                {
                    Spacing = 0.0,
                    Orientation = StackOrientation.Horizontal
                };

                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, "Description");
                descriptionLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
                descriptionLabel.FontSize = 14.0;
                descriptionLabel.Margin = new Thickness(5.0, 0.0);
                descriptionLabel.VerticalOptions = LayoutOptions.Center;
                headerLayout.Children.Add(descriptionLabel);
                root.Children.Add(headerLayout);

                // Zero spacing lets the vertical line end exactly where the horizontal line
                // starts, so the two form an L.
                var subItemsLayout = new StackLayout();
                subItemsLayout.SetBinding(VisualElement.IsVisibleProperty, "HasSubItems");
                subItemsLayout.Spacing = 0.0;

                var verticalLine = new BoxView
                {
                    BackgroundColor = Color.Black
                };
                verticalLine.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                verticalLine.HeightRequest = 20.0;
                verticalLine.WidthRequest = 1.0;
                verticalLine.Margin = new Thickness(5.0, 5.0, 0.0, 0.0);
                verticalLine.HorizontalOptions = LayoutOptions.Start;
                subItemsLayout.Children.Add(verticalLine);

                var horizontalLine = new BoxView
                {
                    BackgroundColor = Color.Black
                };
                horizontalLine.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                horizontalLine.HeightRequest = 1.0;
                horizontalLine.WidthRequest = 20.0;
                horizontalLine.Margin = new Thickness(5.0, 0.0, 0.0, 0.0);
                horizontalLine.HorizontalOptions = LayoutOptions.Start;
                subItemsLayout.Children.Add(horizontalLine);

                // The left margin of 25 equals the horizontal line's left margin of 5 plus its
                // width of 20, so the frame starts where the line ends. The top margin of -10
                // pulls the frame up so it overlaps the line's level.
                var outerFrame = new StackLayout();
                outerFrame.SetDynamicResource(VisualElement.StyleProperty, "OuterFrame");
                outerFrame.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                outerFrame.Margin = new Thickness(25.0, -10.0, 0.0, 0.0);

                var innerFrame = new StackLayout();
                innerFrame.SetDynamicResource(VisualElement.StyleProperty, "InnerFrameUserFeedback");
                innerFrame.Padding = new Thickness(10.0);

                var subItemsList = new CyvotorBindableLayout();
                subItemsList.SetBinding(CyvotorBindableLayout.ItemsSourceProperty, "SubItems");
                // The cast throws if the resource is not a DataTemplate, and the lookup throws if
                // the key is absent, so a missing resource fails when the template loads.
                subItemsList.ItemTemplate = (DataTemplate)FindStaticResource("GdprDataTemplate");
                subItemsList.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");

                innerFrame.Children.Add(subItemsList);
                outerFrame.Children.Add(innerFrame);
                subItemsLayout.Children.Add(outerFrame);
                root.Children.Add(subItemsLayout);
                return root;
            }

            /// <summary>
            /// Returns the value from the first parent in parentValues that has the key, in the
            /// order parentValues yields them. Parents that are not VisualElements, or that have no
            /// resources, are skipped. If no parent has the key, it falls back to the application's
            /// resources and throws otherwise.
            /// </summary>
            private object FindStaticResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }

                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                    return applicationValue;

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
