/*
 * Builds in code the visual tree for one consent item: a header label bound to `Description`, then
 * a sub-items panel and an attributes panel that each show a nested bindable list. Item templates
 * for those lists come from `FindTemplate`, which checks the elements in `parentValues` before
 * application-wide resources. Each call to `LoadDataTemplate` returns a fresh, unshared tree whose
 * bindings resolve against the item it is given as binding context.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class GdprConsents : CyvotorContentPage
    {
        private sealed partial class GdprItemTemplate
        {
            /// <summary>
            /// The template, the page's resources and the page, searched in this order for the
            /// nested templates.
            /// </summary>
            internal object[] parentValues;

            internal GdprConsents root;

            /// <summary>
            /// Builds a new tree on each call; the local `root` hides the `root` field within this
            /// method.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var root = new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Vertical
                };

                var headerLayout = new StackLayout
                {
                    Spacing = 0,
                    Orientation = StackOrientation.Horizontal
                };

                var descriptionLabel = new Label();
                // `Description`, `HasSubItems`, `IsSelected`, `SubItems`, `HasAttributes` and
                // `Attributes` are looked up by name on the bound item at run time; a misspelt
                // path gives no compile error, and the binding just stays unresolved.
                descriptionLabel.SetBinding(Label.TextProperty, "Description");
                descriptionLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
                descriptionLabel.FontSize = 14d;
                descriptionLabel.Margin = new Thickness(5d, 0d);
                descriptionLabel.VerticalOptions = LayoutOptions.Center;
                headerLayout.Children.Add(descriptionLabel);
                root.Children.Add(headerLayout);

                // Visibility is two-level: the outer panel follows `HasSubItems`, and everything
                // inside it follows `IsSelected`, so the nested list shows only when both are
                // true.
                var subItemsLayout = new StackLayout();
                subItemsLayout.SetBinding(VisualElement.IsVisibleProperty, "HasSubItems");
                subItemsLayout.Spacing = 0;

                // This 1×20 vertical line and the 20×1 horizontal line below it, both indented 5
                // from the left, draw an L-shaped connector from the header to the nested frame.
                var verticalLine = new BoxView { BackgroundColor = Color.Black };
                verticalLine.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                verticalLine.HeightRequest = 20d;
                verticalLine.WidthRequest = 1d;
                verticalLine.Margin = new Thickness(5d, 5d, 0d, 0d);
                verticalLine.HorizontalOptions = LayoutOptions.Start;
                subItemsLayout.Children.Add(verticalLine);

                var horizontalLine = new BoxView { BackgroundColor = Color.Black };
                horizontalLine.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                horizontalLine.HeightRequest = 1d;
                horizontalLine.WidthRequest = 20d;
                horizontalLine.Margin = new Thickness(5d, 0d, 0d, 0d);
                horizontalLine.HorizontalOptions = LayoutOptions.Start;
                subItemsLayout.Children.Add(horizontalLine);

                var subItemsOuterFrame = new StackLayout();
                subItemsOuterFrame.SetDynamicResource(VisualElement.StyleProperty, "OuterFrame");
                subItemsOuterFrame.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                // A left margin of 25 is the connector's 5 indent plus the horizontal line's 20
                // width, so the frame starts where the line ends; the -10 top margin pulls it up
                // to overlap that line.
                subItemsOuterFrame.Margin = new Thickness(25d, -10d, 0d, 0d);

                var subItemsInnerFrame = new StackLayout();
                subItemsInnerFrame.SetDynamicResource(VisualElement.StyleProperty, "InnerFrameUserFeedback");
                subItemsInnerFrame.Padding = new Thickness(10d);

                var subItemsList = new CyvotorBindableLayout();
                subItemsList.SetBinding(CyvotorBindableLayout.ItemsSourceProperty, "SubItems");
                // The template is resolved once here, while the tree is built; a template added to
                // resources later is not picked up by this list.
                subItemsList.ItemTemplate = FindTemplate("GdprDataTemplate");
                subItemsList.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                subItemsInnerFrame.Children.Add(subItemsList);
                subItemsOuterFrame.Children.Add(subItemsInnerFrame);
                subItemsLayout.Children.Add(subItemsOuterFrame);
                root.Children.Add(subItemsLayout);

                // Repeats the sub-items layout without the connector lines, gated by
                // `HasAttributes` and then `IsSelected`.
                var attributesLayout = new StackLayout();
                attributesLayout.SetBinding(VisualElement.IsVisibleProperty, "HasAttributes");
                attributesLayout.Spacing = 0;

                var attributesOuterFrame = new StackLayout();
                attributesOuterFrame.SetDynamicResource(VisualElement.StyleProperty, "OuterFrame");
                attributesOuterFrame.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                attributesOuterFrame.Margin = new Thickness(25d, -10d, 0d, 0d);

                var attributesInnerFrame = new StackLayout();
                attributesInnerFrame.SetDynamicResource(VisualElement.StyleProperty, "InnerFrameUserFeedback");
                attributesInnerFrame.Padding = new Thickness(10d);

                var attributesList = new CyvotorBindableLayout();
                attributesList.SetBinding(CyvotorBindableLayout.ItemsSourceProperty, "Attributes");
                attributesList.ItemTemplate = FindTemplate("AttributesTemplate");
                attributesList.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                attributesInnerFrame.Children.Add(attributesList);
                attributesOuterFrame.Children.Add(attributesInnerFrame);
                attributesLayout.Children.Add(attributesOuterFrame);
                root.Children.Add(attributesLayout);

                return root;
            }

            /// <summary>
            /// Returns the first `DataTemplate` stored under `key`, searching the elements in
            /// `parentValues` in array order, then the current application's resources; returns
            /// null if nothing is found. If the key maps to a value of another type, the cast
            /// throws `InvalidCastException`.
            /// </summary>
            private DataTemplate FindTemplate(string key)
            {
                if (parentValues != null)
                {
                    // Only entries that are `VisualElement`s with a non-null `Resources`
                    // dictionary are checked; any other kind of entry in the array is skipped.
                    foreach (var value in parentValues)
                    {
                        if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var template))
                            return (DataTemplate)template;
                    }
                }

                // `Application.Current` can be null, for example before the application starts, so
                // this fallback is guarded by the null-conditional operator.
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationTemplate))
                    return (DataTemplate)applicationTemplate;

                // A null result leaves the list's `ItemTemplate` unset.
                return null;
            }
        }
    }
}
