/*
 * Builds the past-usage carousel in code: pages come from the bound PastUsageList, plus one page
 * with a no-data label and a spinner.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace NORVARIO.SelfCare.App.Views.Usage
{
    public partial class UsagePast : CyvotorCarouselPage
    {
        /// <summary>
        /// The extra page is added after ItemsSource is bound, as a fixed child.
        /// </summary>
        private void InitializeComponent()
        {
            SetDynamicResource(VisualElement.BackgroundColorProperty, "PageBackgroundColor");
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            Title = CommonResources.TitlePastUsage;
            SetBinding(MultiPage<ContentPage>.ItemsSourceProperty, new Binding("PastUsageList"));

            var itemTemplateLoader = new PastUsageItemTemplate();
            var dataTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { dataTemplate, this };
            itemTemplateLoader.root = this;
            SetValue(MultiPage<ContentPage>.ItemTemplateProperty, dataTemplate);

            var usageMobilePastUsagePage = new ContentPage();
            // UsagePast looks up "PageCrumbs" in every page it gets, so this one has a name scope too.
            NameScope.SetNameScope(usageMobilePastUsagePage, new NameScope());
            usageMobilePastUsagePage.SetDynamicResource(VisualElement.BackgroundColorProperty, "PageBackgroundColor");
            var absoluteLayout = new AbsoluteLayout();

            var label = new Label
            {
                Text = CommonResources.NoData,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(10, 0, 5, 30)
            };
            label.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
            label.FontSize = 14;
            AbsoluteLayout.SetLayoutFlags(label, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(label, new Rectangle(0.5, 0.02, 0.5, 0.1));
            label.SetBinding(VisualElement.IsVisibleProperty, "NoData");
            absoluteLayout.Children.Add(label);

            var cyvotorActivityIndicator = new CyvotorActivityIndicator();
            AbsoluteLayout.SetLayoutFlags(cyvotorActivityIndicator, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(cyvotorActivityIndicator, new Rectangle(0.5, 0.5, 100.0, 100.0));
            cyvotorActivityIndicator.SetBinding(VisualElement.IsVisibleProperty, "ShowProgress");
            cyvotorActivityIndicator.SetBinding(CyvotorActivityIndicator.IsRunningProperty, "ShowProgress");
            cyvotorActivityIndicator.Color = (Color)Application.Current.Resources["ActivityIndicatorMain"];
            absoluteLayout.Children.Add(cyvotorActivityIndicator);

            usageMobilePastUsagePage.Content = absoluteLayout;
            Children.Add(usageMobilePastUsagePage);
        }
    }
}
