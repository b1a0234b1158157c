/*
 * Builds the login page's visual tree in code and binds every control, by property name, to a
 * LoginViewModel. A header, a scrolling body (login form, autologin notice, SMS code form) and
 * full-height OTP dialog and progress layers share one root grid. Data triggers hide or disable
 * controls while a view-model flag is true, and header taps send LEFT, CENTER or RIGHT to one
 * server-toggle command.
 */
using System;
using NORVARIO.SelfCare.App.Configuration;
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class Login : CyvotorBaseContentPage
    {
        private CyvotorCheckbox RememberCredentialsCheckbox;

        private void OnBindingContextChanged(object? sender, EventArgs e)
        {
            if (BindingContext is LoginViewModel viewModel)
            {
                viewModel.LogoHeaderIconColor = Colors.MainColor;
            }
        }

        /// <summary>
        /// Children added to the root grid later draw above earlier ones, so the progress layers
        /// cover the dialog and form.
        /// </summary>
        private void InitializeComponent()
        {
            var leftServerToggle = new BoxView { Color = Color.Transparent };
            leftServerToggle.GestureRecognizers.Add(CreateServerToggle("LEFT"));

            var logoHeaderIcon = new Label
            {
                Text = "Self Care",
                FontSize = 28,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            logoHeaderIcon.SetBinding(Label.TextColorProperty, nameof(LoginViewModel.LogoHeaderIconColor));
            logoHeaderIcon.GestureRecognizers.Add(CreateServerToggle("CENTER"));

            var rightServerToggle = new BoxView { Color = Color.Transparent };
            rightServerToggle.GestureRecognizers.Add(CreateServerToggle("RIGHT"));

            var header = new Grid
            {
                HeightRequest = 80,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            header.Children.Add(leftServerToggle, 0, 0);
            header.Children.Add(logoHeaderIcon, 1, 0);
            header.Children.Add(rightServerToggle, 2, 0);

            var usernameEntry = new Entry { Placeholder = "Username" };
            usernameEntry.SetBinding(Entry.TextProperty, nameof(LoginViewModel.Username), BindingMode.TwoWay);
            usernameEntry.Triggers.Add(DisableWhen(typeof(Entry), nameof(LoginViewModel.ShowProgress)));

            var passwordEntry = new Entry { Placeholder = "Password", IsPassword = true };
            passwordEntry.SetBinding(Entry.TextProperty, nameof(LoginViewModel.Password), BindingMode.TwoWay);
            passwordEntry.Triggers.Add(DisableWhen(typeof(Entry), nameof(LoginViewModel.ShowProgress)));

            RememberCredentialsCheckbox = new CyvotorCheckbox();
            RememberCredentialsCheckbox.SetBinding(CyvotorCheckbox.IsCheckedProperty, nameof(LoginViewModel.RememberLogin), BindingMode.TwoWay);

            var rememberRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    RememberCredentialsCheckbox,
                    new Label { Text = "Remember me", VerticalTextAlignment = TextAlignment.Center }
                }
            };
            rememberRow.Triggers.Add(HideWhen(typeof(StackLayout), nameof(LoginViewModel.IsFingerprintFallback)));

            var fingerprintFallbackLabel = new Label { Text = "Please log in with your username and password." };
            fingerprintFallbackLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.IsFingerprintFallback));

            var resetPasswordButton = CreateCommandButton("Forgot password?", nameof(LoginViewModel.ResetPasswordCommand));
            resetPasswordButton.Triggers.Add(HideWhen(typeof(Button), nameof(LoginViewModel.IsFingerprintFallback)));

            var loginButton = CreateCommandButton("Log in", nameof(LoginViewModel.LoginCommand));
            var registrationButton = CreateCommandButton("Register", nameof(LoginViewModel.RegistrationCommand));

            var loginLayout = new StackLayout
            {
                Spacing = 12,
                Children =
                {
                    usernameEntry,
                    passwordEntry,
                    rememberRow,
                    fingerprintFallbackLabel,
                    resetPasswordButton,
                    loginButton,
                    registrationButton
                }
            };
            // IsAutologinBlock is true while the form is to be shown (no automatic login running).
            loginLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.IsAutologinBlock));
            loginLayout.Triggers.Add(HideWhen(typeof(StackLayout), nameof(LoginViewModel.IsSmsVerificationRequested)));

            var autologinLabel = new Label { Text = "Logging in automatically...", HorizontalTextAlignment = TextAlignment.Center };
            autologinLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.IsAutologinLabel));

            var smsCodeEntry = new Entry { Placeholder = "SMS code", Keyboard = Keyboard.Numeric };
            smsCodeEntry.SetBinding(Entry.TextProperty, nameof(LoginViewModel.SmsCode), BindingMode.TwoWay);
            smsCodeEntry.Triggers.Add(DisableWhen(typeof(Entry), nameof(LoginViewModel.ShowProgress)));

            var smsLayout = new StackLayout
            {
                Spacing = 12,
                Children =
                {
                    new Label { Text = "Enter the code we sent you by SMS." },
                    smsCodeEntry,
                    CreateCommandButton("What is this code?", nameof(LoginViewModel.OpenOtpDialogCommand)),
                    CreateCommandButton("Confirm", nameof(LoginViewModel.SmsConfirmCommand)),
                    CreateCommandButton("Send new code", nameof(LoginViewModel.RequestNewSmsCommand)),
                    CreateCommandButton("Cancel", nameof(LoginViewModel.SmsCancelCommand))
                }
            };
            smsLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.IsSmsVerificationRequested));

            var body = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(24),
                    Children = { loginLayout, autologinLabel, smsLayout }
                }
            };

            var otpDialog = new Frame
            {
                Margin = new Thickness(24),
                VerticalOptions = LayoutOptions.Center,
                Content = new StackLayout
                {
                    Children =
                    {
                        new Label { Text = "The one-time code is sent to your phone by SMS each time you log in." },
                        CreateCommandButton("Close", nameof(LoginViewModel.CloseOtpDialogCommand))
                    }
                }
            };
            otpDialog.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.ShowOtpDialog));

            var progressOverlay = new BoxView { Color = Color.FromRgba(0, 0, 0, 0.3) };
            progressOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.ShowProgress));

            var progressIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            progressIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(LoginViewModel.ShowProgress));
            progressIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(LoginViewModel.ShowProgress));

            var root = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            root.Children.Add(header, 0, 0);
            root.Children.Add(body, 0, 1);
            root.Children.Add(otpDialog, 0, 0);
            Grid.SetRowSpan(otpDialog, 2);
            root.Children.Add(progressOverlay, 0, 0);
            Grid.SetRowSpan(progressOverlay, 2);
            root.Children.Add(progressIndicator, 0, 0);
            Grid.SetRowSpan(progressIndicator, 2);

            Content = root;
        }

        private static TapGestureRecognizer CreateServerToggle(string trigger)
        {
            var tap = new TapGestureRecognizer { CommandParameter = trigger };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(LoginViewModel.ToggleActiveServerCommand));
            return tap;
        }

        private static Button CreateCommandButton(string text, string commandPath)
        {
            var button = new Button { Text = text };
            button.SetBinding(Button.CommandProperty, commandPath);
            return button;
        }

        private static DataTrigger HideWhen(Type targetType, string path)
        {
            return CreateTrigger(targetType, path, VisualElement.IsVisibleProperty);
        }

        private static DataTrigger DisableWhen(Type targetType, string path)
        {
            return CreateTrigger(targetType, path, VisualElement.IsEnabledProperty);
        }

        /// <summary>
        /// The setter applies only while the bound value equals true; once it turns false, the
        /// property reverts, e.g. entries re-enable when ShowProgress ends.
        /// </summary>
        private static DataTrigger CreateTrigger(Type targetType, string path, BindableProperty property)
        {
            var trigger = new DataTrigger(targetType) { Binding = new Binding(path), Value = true };
            trigger.Setters.Add(new Setter { Property = property, Value = false });
            return trigger;
        }
    }
}
