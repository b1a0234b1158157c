/*
 * Builds the package change confirmation page in code, binding each element to the view model; a
 * dimmed overlay with a spinner covers the scrolling content while ShowProgress is true.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Enums;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using Prism.Navigation;
using System;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    public partial class PackageChangeConfirm : CyvotorBaseContentPage, INavigatedAware
    {
        private void InitializeComponent()
        {
            var headerLabel = new Label { FontAttributes = FontAttributes.Bold };
            headerLabel.SetBinding(Label.TextProperty, nameof(PackageChangeConfirmViewModel.Header));

            ChangeDialog = new Span();
            PackageType = new Span();
            PackageTo = new Span();
            PackageName = new Span { FontAttributes = FontAttributes.Bold };
            var changeFormatted = new FormattedString();
            changeFormatted.Spans.Add(ChangeDialog);
            changeFormatted.Spans.Add(PackageType);
            changeFormatted.Spans.Add(PackageTo);
            changeFormatted.Spans.Add(PackageName);
            var changeLabel = new Label { FormattedText = changeFormatted };
            changeLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(PackageChangeConfirmViewModel.ChangePossible));

            BundlePricingText = new Span();
            var bundleFormatted = new FormattedString();
            bundleFormatted.Spans.Add(BundlePricingText);
            var bundleLabel = new Label { FormattedText = bundleFormatted };
            bundleLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(PackageChangeConfirmViewModel.ChangePossible));
            bundleLabel.Triggers.Add(HiddenWhen(typeof(Label), nameof(PackageChangeConfirmViewModel.PackagePlan), default(PackagePlan)));

            RequiredFeeText = new Label();
            RequiredFeeText.SetBinding(VisualElement.IsVisibleProperty, nameof(PackageChangeConfirmViewModel.FeeInfoProvided));
            RequiredFeeText.SetBinding(Label.TextProperty, nameof(PackageChangeConfirmViewModel.FeeInfo));

            var feeMessageLabel = new Label();
            feeMessageLabel.Triggers.Add(HiddenWhen(typeof(Label), nameof(PackageChangeConfirmViewModel.FeeMessage), null));
            feeMessageLabel.SetBinding(Label.TextProperty, nameof(PackageChangeConfirmViewModel.FeeMessage));

            var penaltyLabel = new Label();
            penaltyLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(PackageChangeConfirmViewModel.PenaltyMessageVisible));
            penaltyLabel.SetBinding(Label.TextProperty, nameof(PackageChangeConfirmViewModel.PenaltyMessage));

            var installmentsLabel = new Label();
            installmentsLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(PackageChangeConfirmViewModel.PhoneInstallmentsMsgVisible));
            installmentsLabel.SetBinding(Label.TextProperty, nameof(PackageChangeConfirmViewModel.PhoneInstallmentsMsg));

            PreContractView = new ContentView();
            PreContractView.Triggers.Add(HiddenWhen(typeof(ContentView), nameof(PackageChangeConfirmViewModel.PackagePlan), default(PackagePlan)));

            var impactLabel = new Label();
            impactLabel.Triggers.Add(HiddenWhen(typeof(Label), nameof(PackageChangeConfirmViewModel.ImpactMessage), null));
            impactLabel.SetBinding(Label.TextProperty, nameof(PackageChangeConfirmViewModel.ImpactMessage));

            var disclaimerLabel = new Label { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)) };
            disclaimerLabel.Triggers.Add(HiddenWhen(typeof(Label), nameof(PackageChangeConfirmViewModel.Disclaimer), null));
            disclaimerLabel.SetBinding(Label.TextProperty, nameof(PackageChangeConfirmViewModel.Disclaimer));

            var confirmButton = new Button { Text = "Confirm" };
            confirmButton.SetBinding(Button.CommandProperty, nameof(PackageChangeConfirmViewModel.ConfirmPackageChangeCommand));
            confirmButton.SetBinding(VisualElement.IsVisibleProperty, nameof(PackageChangeConfirmViewModel.ChangePossible));

            var cancelButton = new Button { Text = "Cancel" };
            cancelButton.SetBinding(Button.CommandProperty, nameof(PackageChangeConfirmViewModel.CancelPackageChangeCommand));

            ParentLayout = new StackLayout { Padding = new Thickness(20), Spacing = 12 };
            ParentLayout.Children.Add(headerLabel);
            ParentLayout.Children.Add(changeLabel);
            ParentLayout.Children.Add(bundleLabel);
            ParentLayout.Children.Add(RequiredFeeText);
            ParentLayout.Children.Add(feeMessageLabel);
            ParentLayout.Children.Add(penaltyLabel);
            ParentLayout.Children.Add(installmentsLabel);
            ParentLayout.Children.Add(PreContractView);
            ParentLayout.Children.Add(impactLabel);
            ParentLayout.Children.Add(disclaimerLabel);
            ParentLayout.Children.Add(confirmButton);
            ParentLayout.Children.Add(cancelButton);

            var progressIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            progressIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(PackageChangeConfirmViewModel.ShowProgress));
            progressIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(PackageChangeConfirmViewModel.ShowProgress));

            var progressOverlay = new Grid { BackgroundColor = Color.FromRgba(0, 0, 0, 0.3) };
            progressOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(PackageChangeConfirmViewModel.ShowProgress));
            progressOverlay.Children.Add(progressIndicator);

            var root = new Grid();
            root.Children.Add(new ScrollView { Content = ParentLayout });
            root.Children.Add(progressOverlay);

            Content = root;
        }

        /// <summary>
        /// Hides the element while the bound property equals value, such as null for FeeMessage;
        /// otherwise visibility falls back to any IsVisible binding.
        /// </summary>
        private static DataTrigger HiddenWhen(Type targetType, string path, object value)
        {
            var trigger = new DataTrigger(targetType)
            {
                Binding = new Binding(path),
                Value = value
            };
            trigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            return trigger;
        }
    }
}
