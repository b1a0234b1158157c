/*
 * Builds a scrollable menu in code from horizontal rows, each holding an empty label and a tap
 * recognizer bound to MenuItemCommand. Some rows take their visibility from boolean view-model
 * properties, and a collapsible preferences block is shown or hidden through
 * SubsectionPreferencesVisible, which its header toggles via SubsectionToggleCommand. All bindings
 * are path strings, so they resolve against whatever BindingContext the elements inherit.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.General;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Views.General
{
    public partial class HomeMasterMenu : CyvotorBaseContentPage
    {
        public HomeMasterMenu()
        {
            InitializeComponent();
        }

        private View BuildMenuLayout()
        {
            var menu = new StackLayout();

            // A null path skips the visibility binding, so this row keeps the default IsVisible of
            // true.
            menu.Children.Add(CreateMenuRow(null));
            menu.Children.Add(CreateMenuRow(nameof(HomeMasterMenuViewModel.SinglePackagesItemVisible)));
            menu.Children.Add(CreateMenuRow(nameof(HomeMasterMenuViewModel.TopUpItemVisible)));

            var preferencesHeader = new StackLayout { Orientation = StackOrientation.Horizontal };
            var preferencesToggle = new TapGestureRecognizer();
            // The header binds to the toggle command rather than MenuItemCommand, so tapping it
            // flips the subsection instead of acting as a menu item.
            preferencesToggle.SetBinding(TapGestureRecognizer.CommandProperty, nameof(HomeMasterMenuViewModel.SubsectionToggleCommand));
            preferencesHeader.GestureRecognizers.Add(preferencesToggle);
            preferencesHeader.Children.Add(new Label());

            var preferencesIndicator = new Image();
            // The indicator and the section below bind to the same property, so they appear and
            // disappear together.
            preferencesIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(HomeMasterMenuViewModel.SubsectionPreferencesVisible));
            preferencesHeader.Children.Add(preferencesIndicator);
            menu.Children.Add(preferencesHeader);

            var preferencesSection = new StackLayout();
            preferencesSection.SetBinding(VisualElement.IsVisibleProperty, nameof(HomeMasterMenuViewModel.SubsectionPreferencesVisible));
            preferencesSection.Children.Add(CreateMenuRow(null));
            preferencesSection.Children.Add(CreateMenuRow(nameof(HomeMasterMenuViewModel.IsProfileSettingsVisible)));
            preferencesSection.Children.Add(CreateMenuRow(nameof(HomeMasterMenuViewModel.PaymentSettingsVisible)));
            // Rows inside the section need both their own flag and SubsectionPreferencesVisible to
            // be true, because a hidden parent hides its children.
            preferencesSection.Children.Add(CreateMenuRow(nameof(HomeMasterMenuViewModel.SubsectionGdprVisible)));
            menu.Children.Add(preferencesSection);

            menu.Children.Add(CreateMenuRow(null));
            menu.Children.Add(CreateMenuRow(null));
            menu.Children.Add(CreateMenuRow(null));

            // Wrapping in a ScrollView lets the list scroll when the rows exceed the available
            // height.
            return new ScrollView { Content = menu };
        }

        /// <summary>
        /// Makes one menu row; when visibilityPath is non-null, the row's IsVisible follows that
        /// view-model property.
        /// </summary>
        private static View CreateMenuRow(string visibilityPath)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            if (visibilityPath != null)
            {
                row.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            }

            var tap = new TapGestureRecognizer();
            // Every row binds the same command and sets no CommandParameter here.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(HomeMasterMenuViewModel.MenuItemCommand));
            row.GestureRecognizers.Add(tap);
            row.Children.Add(new Label());

            return row;
        }
    }
}
