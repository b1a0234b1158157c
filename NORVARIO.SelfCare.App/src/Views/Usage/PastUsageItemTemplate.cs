using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NORVARIO.SelfCare.App.Views.Usage
{
    /// <summary>
    /// Builds one page of the past-usage carousel (UsagePast): the usage rows of one month and
    /// the "PageCrumbs" strip that UsagePast fills when the page is added.
    /// </summary>
    public class PastUsageItemTemplate
    {
        /// <summary>
        /// The usage kinds shown, top to bottom; each has Title, Left and Right properties on
        /// MobilePastUsageOverview.
        /// </summary>
        private static readonly string[] UsageKinds =
        {
            "CallsInside", "CallsOutside", "CallsFixedLine", "CallsInternational", "CallsRoaming",
            "Messages", "MessagesRoaming", "Data", "DataRoaming"
        };

        /// <summary>
        /// The template and the page it belongs to, as the page sets them.
        /// </summary>
        public object[] parentValues;

        public UsagePast root;

        /// <summary>
        /// A new page for one MobilePastUsageOverview item.
        /// </summary>
        public object LoadDataTemplate()
        {
            var rows = new StackLayout { Margin = new Thickness(16, 10) };
            foreach (var kind in UsageKinds)
            {
                rows.Children.Add(CreateUsageRow(kind + "Title", kind + "Left", kind + "Right"));
            }

            var pageCrumbs = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center
            };

            var page = new ContentPage
            {
                Content = new StackLayout { Children = { new ScrollView { Content = rows }, pageCrumbs } }
            };
            page.SetDynamicResource(VisualElement.BackgroundColorProperty, "PageBackgroundColor");

            // UsagePast finds the strip by name when the page is added.
            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(page, nameScope);
            nameScope.RegisterName("PageCrumbs", pageCrumbs);

            return page;
        }

        private static Grid CreateUsageRow(string titlePath, string leftPath, string rightPath)
        {
            var title = new Label();
            title.SetDynamicResource(VisualElement.StyleProperty, "LabelNormalShadow");
            title.SetBinding(Label.TextProperty, titlePath);

            var left = new Label();
            left.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
            left.SetBinding(Label.TextProperty, leftPath);

            var right = new Label();
            right.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
            right.SetBinding(Label.TextProperty, rightPath);

            var row = new Grid();
            row.Children.Add(title, 0, 0);
            Grid.SetColumnSpan(title, 2);
            row.Children.Add(left, 0, 1);
            row.Children.Add(right, 1, 1);
            return row;
        }
    }
}
