/*
 * Builds a Xamarin.Forms DataTemplate that lays out nine usage categories for a past-usage
 * overview item, from calls and messages to data and roaming. The template's factory stacks one
 * grid per category, and CreateUsageRow makes each grid from three binding paths that resolve
 * against whatever BindingContext the instantiated view receives.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Usage;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Views.Usage {
    public partial class UsagePast2 : CyvotorContentPage {
        /// <summary>
        /// The lambda runs each time the template is instantiated, so every item gets its own fresh
        /// StackLayout and labels rather than shared views.
        /// </summary>
        private static DataTemplate CreatePastUsageOverviewTemplate()
            => new DataTemplate(() => {
                var rows = new StackLayout();
                // nameof keeps the paths in step with MobilePastUsageOverview renames at compile
                // time, but binding still happens by string at runtime.
                rows.Children.Add(CreateUsageRow(
                    nameof(MobilePastUsageOverview.CallsInsideTitle),
                    nameof(MobilePastUsageOverview.CallsInsideLeft),
                    nameof(MobilePastUsageOverview.CallsInsideRight)));
                rows.Children.Add(CreateUsageRow(
                    nameof(MobilePastUsageOverview.CallsOutsideTitle),
                    nameof(MobilePastUsageOverview.CallsOutsideLeft),
                    nameof(MobilePastUsageOverview.CallsOutsideRight)));
                rows.Children.Add(CreateUsageRow(
                    nameof(MobilePastUsageOverview.CallsFixedLineTitle),
                    nameof(MobilePastUsageOverview.CallsFixedLineLeft),
                    nameof(MobilePastUsageOverview.CallsFixedLineRight)));
                rows.Children.Add(CreateUsageRow(
                    nameof(MobilePastUsageOverview.CallsInternationalTitle),
                    nameof(MobilePastUsageOverview.CallsInternationalLeft),
                    nameof(MobilePastUsageOverview.CallsInternationalRight)));
                rows.Children.Add(CreateUsageRow(
                    nameof(MobilePastUsageOverview.CallsRoamingTitle),
                    nameof(MobilePastUsageOverview.CallsRoamingLeft),
                    nameof(MobilePastUsageOverview.CallsRoamingRight)));
                rows.Children.Add(CreateUsageRow(
                    nameof(MobilePastUsageOverview.MessagesTitle),
                    nameof(MobilePastUsageOverview.MessagesLeft),
                    nameof(MobilePastUsageOverview.MessagesRight)));
                rows.Children.Add(CreateUsageRow(
                    nameof(MobilePastUsageOverview.MessagesRoamingTitle),
                    nameof(MobilePastUsageOverview.MessagesRoamingLeft),
                    nameof(MobilePastUsageOverview.MessagesRoamingRight)));
                rows.Children.Add(CreateUsageRow(
                    nameof(MobilePastUsageOverview.DataTitle),
                    nameof(MobilePastUsageOverview.DataLeft),
                    nameof(MobilePastUsageOverview.DataRight)));
                rows.Children.Add(CreateUsageRow(
                    nameof(MobilePastUsageOverview.DataRoamingTitle),
                    nameof(MobilePastUsageOverview.DataRoamingLeft),
                    nameof(MobilePastUsageOverview.DataRoamingRight)));
                // Rows appear top to bottom in the order they were added, so reordering these
                // calls reorders the display.
                return rows;
            });

        /// <summary>
        /// Produces a two-row grid with the title across the top and the two values side by side
        /// beneath it.
        /// </summary>
        private static Grid CreateUsageRow(string titlePath, string leftPath, string rightPath) {
            var title = new Label();
            // The path is relative to the inherited BindingContext, so labels show nothing useful
            // until an item is bound.
            title.SetBinding(Label.TextProperty, titlePath);

            var left = new Label();
            left.SetBinding(Label.TextProperty, leftPath);

            var right = new Label();
            right.SetBinding(Label.TextProperty, rightPath);

            var row = new Grid();
            // Grid.Children.Add takes column then row, so the title sits at column 0, row 0.
            row.Children.Add(title, 0, 0);
            // Spanning both columns keeps a long title from being squeezed into the left value's
            // width.
            Grid.SetColumnSpan(title, 2);
            row.Children.Add(left, 0, 1);
            row.Children.Add(right, 1, 1);
            return row;
        }
    }
}
