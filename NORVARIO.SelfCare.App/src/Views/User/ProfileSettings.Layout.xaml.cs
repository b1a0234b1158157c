using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.ViewModels.User;
using Prism.Mvvm;

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class ProfileSettings : NORVARIO.SelfCare.App.Domain.CyvotorContentPage
    {
        private CyvotorSwitch LoginSmsRequired;
        private CyvotorSwitch FingerprintAssistedLogin;

        private void InitializeComponent()
        {
            SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            var content = new StackLayout { Spacing = 0 };

            content.Children.Add(CreateActionItem("Edit profile", nameof(ProfileSettingsViewModel.ActionEditProfile)));
            content.Children.Add(CreateActionItem("Change password", nameof(ProfileSettingsViewModel.ChangePasswordCommand)));

            var smsSection = new Grid { Padding = new Thickness(16, 12) };
            smsSection.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            smsSection.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            smsSection.SetBinding(VisualElement.IsVisibleProperty, nameof(ProfileSettingsViewModel.IsSmsSectionVisible));
            var smsLabel = new Label { VerticalOptions = LayoutOptions.Center };
            smsLabel.SetBinding(Label.TextProperty, nameof(ProfileSettingsViewModel.SmsCodeSettingLabel));
            LoginSmsRequired = new CyvotorSwitch { VerticalOptions = LayoutOptions.Center };
            LoginSmsRequired.SetBinding(VisualElement.IsEnabledProperty, nameof(ProfileSettingsViewModel.IsSmsCodeSwitchEnabled));
            var smsTapped = new TapGestureRecognizer();
            smsTapped.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ProfileSettingsViewModel.LoginSmsRequiredTappedCommand));
            LoginSmsRequired.GestureRecognizers.Add(smsTapped);
            LoginSmsRequired.SetBinding(CyvotorSwitch.IsToggledProperty, nameof(ProfileSettingsViewModel.IsLoginSmsRequired));
            smsSection.Children.Add(smsLabel, 0, 0);
            smsSection.Children.Add(LoginSmsRequired, 1, 0);
            content.Children.Add(smsSection);

            var biometricsSeparator = new BoxView { HeightRequest = 1, Color = Color.LightGray };
            biometricsSeparator.SetBinding(VisualElement.IsVisibleProperty, nameof(ProfileSettingsViewModel.IsBiometricsSectionVisible));
            content.Children.Add(biometricsSeparator);

            var biometricsSection = new Grid { Padding = new Thickness(16, 12) };
            biometricsSection.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            biometricsSection.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            biometricsSection.SetBinding(VisualElement.IsVisibleProperty, nameof(ProfileSettingsViewModel.IsBiometricsSectionVisible));
            var biometricsLabel = new Label { VerticalOptions = LayoutOptions.Center };
            biometricsLabel.SetBinding(Label.TextProperty, nameof(ProfileSettingsViewModel.BiometricsLabel));
            FingerprintAssistedLogin = new CyvotorSwitch { VerticalOptions = LayoutOptions.Center };
            var fingerprintTapped = new TapGestureRecognizer();
            fingerprintTapped.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ProfileSettingsViewModel.FingerprintAssistedLoginCommand));
            FingerprintAssistedLogin.GestureRecognizers.Add(fingerprintTapped);
            FingerprintAssistedLogin.SetBinding(CyvotorSwitch.IsToggledProperty, nameof(ProfileSettingsViewModel.IsFingerprintAssistedLogin));
            biometricsSection.Children.Add(biometricsLabel, 0, 0);
            biometricsSection.Children.Add(FingerprintAssistedLogin, 1, 0);
            content.Children.Add(biometricsSection);

            var contactSection = new StackLayout { Spacing = 0 };
            contactSection.SetBinding(VisualElement.IsVisibleProperty, nameof(ProfileSettingsViewModel.IsContactSectionVisible));
            var addressItem = CreateActionItem("Address", nameof(ProfileSettingsViewModel.ActionEditAddress));
            addressItem.SetBinding(VisualElement.IsVisibleProperty, nameof(ProfileSettingsViewModel.IsAddressesItemVisible));
            contactSection.Children.Add(addressItem);
            var emailItem = CreateActionItem("E-mail", nameof(ProfileSettingsViewModel.ActionEditEmail));
            emailItem.SetBinding(VisualElement.IsVisibleProperty, nameof(ProfileSettingsViewModel.IsEmailItemVisible));
            contactSection.Children.Add(emailItem);
            content.Children.Add(contactSection);

            content.Children.Add(CreateActionItem("Delete profile", nameof(ProfileSettingsViewModel.ActionDeleteProfile)));

            var progressOverlay = new Grid { BackgroundColor = Color.FromRgba(0, 0, 0, 0.3) };
            progressOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(ProfileSettingsViewModel.ShowProgress));
            var progressIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            progressIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(ProfileSettingsViewModel.ShowProgress));
            progressIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(ProfileSettingsViewModel.ShowProgress));
            progressOverlay.Children.Add(progressIndicator);

            var root = new Grid();
            root.Children.Add(new ScrollView { Content = content });
            root.Children.Add(progressOverlay);
            Content = root;
        }

        /// <summary>
        /// The tap recognizer sits on the whole padded row, so taps beside the label also run the
        /// command, bound against the inherited BindingContext.
        /// </summary>
        private static View CreateActionItem(string text, string commandPath)
        {
            var item = new StackLayout { Padding = new Thickness(16, 12) };
            item.Children.Add(new Label { Text = text, VerticalOptions = LayoutOptions.Center });
            var tapped = new TapGestureRecognizer();
            tapped.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            item.GestureRecognizers.Add(tapped);
            return item;
        }
    }
}
