/*
 * Builds the package-change confirmation page in code as a scrolling stack of sections and
 * confirm/cancel buttons, each shown or hidden by bindings to the autowired view model, beneath an
 * overlay and spinner bound to ShowProgress.
 */
namespace NORVARIO.SelfCare.App.Views.Packages
{
    using NORVARIO.SelfCare.App.Converters;
    using NORVARIO.SelfCare.App.CustomControls;
    using NORVARIO.SelfCare.App.Domain;
    using NORVARIO.SelfCare.App.Enums;
    using NORVARIO.SelfCare.App.Localization;
    using NORVARIO.SelfCare.App.Localization.Packages;
    using Prism.Mvvm;
    using Prism.Navigation;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackageChangeConfirm : CyvotorBaseContentPage, INavigatedAware
    {
        /// <summary>
        /// Created with IsVisible false; nothing in InitializeComponent makes it visible.
        /// </summary>
        private StackLayout ParentLayout;
        private ContentView PreContractView;
        private Label RequiredFeeText;
        /// <summary>
        /// Of these spans, only PackageTo gets text here, from a resource string; none of them is
        /// bound.
        /// </summary>
        private Span ChangeDialog;
        private Span PackageType;
        private Span PackageTo;
        private Span PackageName;
        private Span BundlePricingText;

        private void InitializeComponent()
        {
            var emptyStringToBooleanConverter = new EmptyStringToBooleanConverter();
            var packagePlanToVisibilityConverter = new PackagePlanToVisibilityConverter();
            Resources = new ResourceDictionary
            {
                { "EmptyStringToBooleanConverter", emptyStringToBooleanConverter },
                { "PackagePlanToVisibilityConverter", packagePlanToVisibilityConverter }
            };

            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            SetDynamicResource(VisualElement.BackgroundColorProperty, "PageBackgroundColor");
            Title = "sprememba paketa";
            NavigationPage.SetHasNavigationBar(this, false);

            // Header section
            var headerLabel = new Label { FontSize = 25 };
            headerLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelBobBold");
            headerLabel.SetBinding(Label.TextProperty, "Header");

            ChangeDialog = new Span { FontAttributes = FontAttributes.None };
            PackageType = new Span { FontAttributes = FontAttributes.None };
            PackageTo = new Span { Text = PackageChangeConfirmResources.PackageTo, FontAttributes = FontAttributes.None };
            PackageName = new Span { FontAttributes = FontAttributes.Bold };
            var spaceSpan = new Span { FontAttributes = FontAttributes.None, Text = " " };
            BundlePricingText = new Span { FontAttributes = FontAttributes.None };

            var formattedText = new FormattedString();
            formattedText.Spans.Add(ChangeDialog);
            formattedText.Spans.Add(PackageType);
            formattedText.Spans.Add(PackageTo);
            formattedText.Spans.Add(PackageName);
            formattedText.Spans.Add(spaceSpan);
            formattedText.Spans.Add(BundlePricingText);

            var changeLabel = new Label
            {
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 18, 0, 0),
                FormattedText = formattedText
            };
            changeLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
            changeLabel.SetBinding(VisualElement.IsVisibleProperty, "ChangePossible");

            RequiredFeeText = new Label { FontSize = 14, Margin = new Thickness(0, 20, 0, 0) };
            RequiredFeeText.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
            RequiredFeeText.SetBinding(VisualElement.IsVisibleProperty, "ChangePossible");

            var headerLayout = new StackLayout { Spacing = 0, Margin = new Thickness(12, 0, 12, 0) };
            headerLayout.Children.Add(headerLabel);
            headerLayout.Children.Add(changeLabel);
            headerLayout.Children.Add(RequiredFeeText);

            // Postpaid section
            var postpaidLayout = new StackLayout { Spacing = 0 };
            postpaidLayout.SetBinding(
                VisualElement.IsVisibleProperty,
                new Binding("PackagePlan", converter: packagePlanToVisibilityConverter, converterParameter: PackagePlan.Postpaid));

            var feeInfoLabel = new Label
            {
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 11, 0, 0)
            };
            feeInfoLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormalBlack");
            feeInfoLabel.SetBinding(VisualElement.IsVisibleProperty, "FeeInfoProvided");
            feeInfoLabel.SetBinding(Label.TextProperty, "FeeInfo");
            postpaidLayout.Children.Add(feeInfoLabel);

            var feeMessageLabel = new Label
            {
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 11, 0, 0)
            };
            feeMessageLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormalBlack");
            feeMessageLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("FeeMessage", converter: emptyStringToBooleanConverter));
            feeMessageLabel.SetBinding(Label.TextProperty, "FeeMessage");
            postpaidLayout.Children.Add(feeMessageLabel);

            var penaltyMessageLabel = new Label
            {
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 11, 0, 0)
            };
            penaltyMessageLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormalBlack");
            penaltyMessageLabel.SetBinding(VisualElement.IsVisibleProperty, "PenaltyMessageVisible");
            penaltyMessageLabel.SetBinding(Label.TextProperty, "PenaltyMessage");
            postpaidLayout.Children.Add(penaltyMessageLabel);

            var phoneInstallmentsLabel = new Label
            {
                FontSize = 14,
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 11, 0, 0)
            };
            phoneInstallmentsLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormalBlack");
            phoneInstallmentsLabel.SetBinding(VisualElement.IsVisibleProperty, "PhoneInstallmentsMsgVisible");
            phoneInstallmentsLabel.SetBinding(Label.TextProperty, "PhoneInstallmentsMsg");
            postpaidLayout.Children.Add(phoneInstallmentsLabel);

            // Prepaid section
            var prepaidLayout = new StackLayout { Spacing = 0, Margin = new Thickness(12, 0, 12, 0) };
            prepaidLayout.SetBinding(
                VisualElement.IsVisibleProperty,
                new Binding("PackagePlan", converter: packagePlanToVisibilityConverter, converterParameter: PackagePlan.Prepaid));

            var impactMessageLabel = new Label
            {
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 11, 0, 0)
            };
            impactMessageLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
            impactMessageLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ImpactMessage", converter: emptyStringToBooleanConverter));
            impactMessageLabel.SetBinding(Label.TextProperty, "ImpactMessage");
            prepaidLayout.Children.Add(impactMessageLabel);

            PreContractView = new ContentView { Margin = new Thickness(12, 0, 12, 0) };

            // Disclaimer section
            var disclaimerLayout = new StackLayout { Spacing = 0, Margin = new Thickness(12, 0, 12, 0) };
            disclaimerLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Disclaimer", converter: emptyStringToBooleanConverter));

            var disclaimerLabel = new Label
            {
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 11, 0, 0)
            };
            disclaimerLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");
            disclaimerLabel.SetBinding(Label.TextProperty, "Disclaimer");
            disclaimerLayout.Children.Add(disclaimerLabel);

            var consentLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(12, 11, 12, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                Text = PackageChangeConfirmResources.PackageChangeConsent
            };
            consentLabel.SetDynamicResource(VisualElement.StyleProperty, "LabelNormal");

            // Buttons
            var confirmButton = new CyvotorBobButton();
            confirmButton.SetValue(CyvotorBaseButton.TextProperty, CommonResources.ButtonConfirm);
            confirmButton.SetDynamicResource(VisualElement.StyleProperty, "MainButton");
            confirmButton.HorizontalOptions = LayoutOptions.Fill;
            confirmButton.SetBinding(CyvotorBaseButton.CommandProperty, "ConfirmPackageChangeCommand");
            confirmButton.Margin = new Thickness(0, 20);
            confirmButton.SetBinding(VisualElement.IsVisibleProperty, "ChangePossible");
            confirmButton.SetValue(CyvotorBaseButton.GlyphIconProperty, "\uF00C");
            confirmButton.GlyphFont = (string)Application.Current.Resources["FontAwesome"];

            var cancelButton = new CyvotorHollowButton();
            cancelButton.SetValue(CyvotorBaseButton.TextProperty, CommonResources.ButtonCancel);
            cancelButton.SetDynamicResource(VisualElement.StyleProperty, "HollowButton");
            cancelButton.HorizontalOptions = LayoutOptions.Fill;
            cancelButton.SetBinding(CyvotorBaseButton.CommandProperty, "CancelPackageChangeCommand");
            cancelButton.Margin = new Thickness(0, 11);
            cancelButton.SetValue(CyvotorBaseButton.GlyphIconProperty, "\uF00D");
            cancelButton.GlyphFont = (string)Application.Current.Resources["FontAwesome"];

            ParentLayout = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(16, 50, 16, 50),
                IsVisible = false
            };
            ParentLayout.Children.Add(headerLayout);
            ParentLayout.Children.Add(postpaidLayout);
            ParentLayout.Children.Add(prepaidLayout);
            ParentLayout.Children.Add(PreContractView);
            ParentLayout.Children.Add(disclaimerLayout);
            ParentLayout.Children.Add(consentLabel);
            ParentLayout.Children.Add(confirmButton);
            ParentLayout.Children.Add(cancelButton);

            var scrollView = new ScrollView { Content = ParentLayout };

            var contentLayout = new StackLayout();
            AbsoluteLayout.SetLayoutFlags(contentLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(contentLayout, new Rectangle(0, 0, 1, 1));
            contentLayout.Children.Add(scrollView);

            // Progress overlay
            var overlayLayout = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutFlags(overlayLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(overlayLayout, new Rectangle(0, 0, 1, 1));
            overlayLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowProgress");
            overlayLayout.BackgroundColor = (Color)Application.Current.Resources["ActivityOverlayColor"];

            var activityIndicator = new CyvotorActivityIndicator();
            AbsoluteLayout.SetLayoutFlags(activityIndicator, AbsoluteLayoutFlags.PositionProportional);
            AbsoluteLayout.SetLayoutBounds(activityIndicator, new Rectangle(0.5, 0.5, 100, 100));
            activityIndicator.SetBinding(VisualElement.IsVisibleProperty, "ShowProgress");
            activityIndicator.SetBinding(CyvotorActivityIndicator.IsRunningProperty, "ShowProgress");
            activityIndicator.Color = (Color)Application.Current.Resources["ActivityIndicatorMain"];

            var rootLayout = new AbsoluteLayout();
            rootLayout.Children.Add(contentLayout);
            rootLayout.Children.Add(overlayLayout);
            rootLayout.Children.Add(activityIndicator);

            Content = rootLayout;
        }
    }
}
