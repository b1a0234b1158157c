/*
 * Builds the current-package details page in code: an absolute root holds a full-size scrolling
 * stack and, over it, a centered 100-unit activity indicator bound to ShowProgress. The scroll
 * content stacks a standard section above a premium section whose visibility binds to IsPremium.
 * The standard section starts hidden, and its name and price labels start with empty text. Two
 * static helpers build the separators and the bulleted advantage rows.
 */
using Prism.Navigation;
using NORVARIO.SelfCare.App.Domain.Packages;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.Services;
using FFImageLoading.Forms;
using Prism.Mvvm;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization.Packages;
using NORVARIO.SelfCare.App.CustomControls;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    public partial class CurrentPackageDetails : CyvotorBaseContentPage
    {
        /// <summary>
        /// These fields are assigned only in InitializeComponent, so they are null until it runs.
        /// </summary>
        private StackLayout ParentLayout;
        private StackLayout MainLayout;
        private StackLayout MainLayoutPremium;
        private StackLayout ContentLayout;
        private StackLayout PackageNameLayout;
        private StackLayout PriceLayout;
        private Label PackageName;
        private Label PackagePrice;
        private Label PriceLabel;

        private void InitializeComponent()
        {
            ViewModelLocator.SetAutowireViewModel(this, true);
            SetDynamicResource(BackgroundColorProperty, "PageBackgroundColor");
            Title = "moj paket";

            var rootLayout = new AbsoluteLayout();

            var pageLayout = new StackLayout();
            AbsoluteLayout.SetLayoutFlags(pageLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(pageLayout, new Rectangle(0d, 0d, 1d, 1d));

            var scrollView = new ScrollView();

            ParentLayout = new StackLayout { Spacing = 0d };

            MainLayout = new StackLayout
            {
                Padding = new Thickness(0d, 0d, 0d, 10d),
                VerticalOptions = LayoutOptions.Fill,
                IsVisible = false
            };

            PackageNameLayout = new StackLayout
            {
                Padding = new Thickness(10d, 15d, 10d, 0d),
                Spacing = 0d,
                BackgroundColor = (Color)Application.Current.Resources["StackLayoutBackgroundGrey"]
            };

            PackageName = new Label
            {
                Text = "",
                FontSize = 18d,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            PackageName.SetDynamicResource(StyleProperty, "LabelNormal");
            PackageNameLayout.Children.Add(PackageName);
            PackageNameLayout.Children.Add(CreateSeparator());
            MainLayout.Children.Add(PackageNameLayout);

            PriceLayout = new StackLayout
            {
                Padding = new Thickness(10d, 15d, 10d, 0d),
                Spacing = 0d,
                Margin = new Thickness(0d)
            };

            var priceTextLayout = new StackLayout
            {
                Spacing = 0d,
                VerticalOptions = LayoutOptions.Center
            };

            PackagePrice = new Label
            {
                Text = "",
                FontSize = 18d,
                HorizontalOptions = LayoutOptions.Center
            };
            PackagePrice.SetDynamicResource(StyleProperty, "LabelNormal");
            priceTextLayout.Children.Add(PackagePrice);

            PriceLabel = new Label
            {
                Text = CurrentPackageDetailsResources.Subscription,
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.Center
            };
            PriceLabel.SetDynamicResource(StyleProperty, "LabelNormalShadow");
            priceTextLayout.Children.Add(PriceLabel);

            PriceLayout.Children.Add(priceTextLayout);
            PriceLayout.Children.Add(CreateSeparator());
            MainLayout.Children.Add(PriceLayout);

            ContentLayout = new StackLayout { Spacing = 0d };
            MainLayout.Children.Add(ContentLayout);

            ParentLayout.Children.Add(MainLayout);

            MainLayoutPremium = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Spacing = 0d,
                Padding = new Thickness(15d, 25d, 15d, 10d)
            };
            MainLayoutPremium.SetBinding(IsVisibleProperty, "IsPremium");

            var businessInfoLabel = new Label
            {
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.Start
            };
            businessInfoLabel.SetDynamicResource(StyleProperty, "LabelNormalShadow");
            var businessInfoText = new FormattedString();
            businessInfoText.Spans.Add(new Span
            {
                Text = CurrentPackageDetailsResources.BusinesInfoSpan1,
                FontAttributes = FontAttributes.None
            });
            businessInfoText.Spans.Add(new Span
            {
                Text = CurrentPackageDetailsResources.BusinesInfoSpan2,
                FontAttributes = FontAttributes.Bold,
                ForegroundColor = Color.Black
            });
            businessInfoText.Spans.Add(new Span
            {
                Text = CurrentPackageDetailsResources.BusinesInfoSpan3,
                FontAttributes = FontAttributes.None
            });
            businessInfoLabel.FormattedText = businessInfoText;
            MainLayoutPremium.Children.Add(businessInfoLabel);

            var advantageLabel = new Label
            {
                FontSize = 18d,
                FontAttributes = FontAttributes.Bold,
                Text = CurrentPackageDetailsResources.BusinesAdvantageLabel,
                Margin = new Thickness(0d, 20d, 0d, 20d)
            };
            advantageLabel.SetDynamicResource(StyleProperty, "LabelNormal");
            MainLayoutPremium.Children.Add(advantageLabel);

            var advantagesGrid = new Grid();
            advantagesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            advantagesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            advantagesGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            advantagesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            advantagesGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            AddAdvantageRow(advantagesGrid, 0, CurrentPackageDetailsResources.BusinesGridLabel1);
            AddAdvantageRow(advantagesGrid, 1, CurrentPackageDetailsResources.BusinesGridLabel2);
            AddAdvantageRow(advantagesGrid, 2, CurrentPackageDetailsResources.BusinesGridLabel3);

            MainLayoutPremium.Children.Add(advantagesGrid);
            ParentLayout.Children.Add(MainLayoutPremium);

            scrollView.Content = ParentLayout;
            pageLayout.Children.Add(scrollView);
            rootLayout.Children.Add(pageLayout);

            var activityIndicator = new CyvotorActivityIndicator();
            AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rectangle(0.5, 0.5, 100d, 100d));
            activityIndicator.SetBinding(IsVisibleProperty, "ShowProgress");
            activityIndicator.SetBinding(CyvotorActivityIndicator.IsRunningProperty, "ShowProgress");
            activityIndicator.Color = (Color)Application.Current.Resources["ActivityIndicatorMain"];
            rootLayout.Children.Add(activityIndicator);

            Content = rootLayout;
        }

        private static BoxView CreateSeparator()
        {
            // The -10 side margins cancel the 10-unit side padding of the name and price layouts,
            // so the line spans the full width.
            var separator = new BoxView
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Fill,
                Margin = new Thickness(-10d, 15d, -10d, 0d)
            };
            separator.SetDynamicResource(StyleProperty, "SeparatorNoMargin");
            return separator;
        }

        private static void AddAdvantageRow(Grid grid, int row, string text)
        {
            var dot = new CachedImage
            {
                Source = ImageSource.FromFile("grey_dot.png"),
                HeightRequest = 6d,
                WidthRequest = 6d,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0d, 5d, 0d, 0d)
            };
            // The dot goes in the auto-width column 0 and the text in the star-width column 1.
            Grid.SetRow(dot, row);
            Grid.SetColumn(dot, 0);
            grid.Children.Add(dot);

            var label = new Label
            {
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Text = text
            };
            label.SetDynamicResource(StyleProperty, "LabelNormalShadow");
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 1);
            grid.Children.Add(label);
        }
    }
}
