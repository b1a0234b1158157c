/*
 * Builds the registration form in code, binding each entry two-way to the view model with an error
 * label showing its text and visibility. The form scrolls under an OTP dialog and progress
 * indicator sharing one grid cell.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.User;
using Xamarin.Forms;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.Localization.User;

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class RegistrationUserDetails : CyvotorContentPage
    {
        /// <summary>
        /// E1 to E6 hold, in order, the first name, last name, username, password, repeated
        /// password and email entries.
        /// </summary>
        private CyvotorEntry2 E1;
        private CyvotorEntry2 E2;
        private CyvotorEntry2 E3;
        private CyvotorEntry2 E4;
        private CyvotorEntry2 E5;
        private CyvotorEntry2 E6;
        private Label FirstnameError;
        private Label LastnameError;
        private Label UsernameError;
        private Label PasswordError;
        private Label Password2Error;
        private Label EmailError;
        private CyvotorBindableRadioGroup RadioGroupOptions;

        private void InitializeComponent()
        {
            E1 = new CyvotorEntry2 { Placeholder = RegistrationUserDetailsResources.FirstnamePlaceholder };
            E1.SetBinding(CyvotorEntry2.TextProperty, nameof(RegistrationUserDetailsViewModel.Firstname), BindingMode.TwoWay);
            FirstnameError = new Label();
            FirstnameError.SetBinding(Label.TextProperty, nameof(RegistrationUserDetailsViewModel.FirstnameErrorText));
            FirstnameError.SetBinding(VisualElement.IsVisibleProperty, nameof(RegistrationUserDetailsViewModel.FirstnameShowError));

            E2 = new CyvotorEntry2 { Placeholder = RegistrationUserDetailsResources.LastnamePlaceholder };
            E2.SetBinding(CyvotorEntry2.TextProperty, nameof(RegistrationUserDetailsViewModel.Lastname), BindingMode.TwoWay);
            LastnameError = new Label();
            LastnameError.SetBinding(Label.TextProperty, nameof(RegistrationUserDetailsViewModel.LastnameErrorText));
            LastnameError.SetBinding(VisualElement.IsVisibleProperty, nameof(RegistrationUserDetailsViewModel.LastnameShowError));

            RadioGroupOptions = new CyvotorBindableRadioGroup { SelectedIndex = -1 };
            var genderLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Label { Text = RegistrationUserDetailsResources.LabelGender },
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { new CyvotorRadioButton { Group = RadioGroupOptions, RadioId = 0 }, new Label { Text = RegistrationUserDetailsResources.RadioOptionMale } }
                    },
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { new CyvotorRadioButton { Group = RadioGroupOptions, RadioId = 1 }, new Label { Text = RegistrationUserDetailsResources.RadioOptionFemale } }
                    }
                }
            };

            // Bound after the buttons are in the group: the binding sets the index at once, and only
            // buttons already in the group are checked from it.
            RadioGroupOptions.SetBinding(CyvotorBindableRadioGroup.SelectedIndexProperty, nameof(RegistrationUserDetailsViewModel.SelectedOption), BindingMode.TwoWay);

            E3 = new CyvotorEntry2 { Placeholder = RegistrationUserDetailsResources.UsernamePlaceholder };
            E3.SetBinding(CyvotorEntry2.TextProperty, nameof(RegistrationUserDetailsViewModel.Username), BindingMode.TwoWay);
            UsernameError = new Label();
            UsernameError.SetBinding(Label.TextProperty, nameof(RegistrationUserDetailsViewModel.UsernameErrorText));
            UsernameError.SetBinding(VisualElement.IsVisibleProperty, nameof(RegistrationUserDetailsViewModel.UsernameShowError));

            E4 = new CyvotorEntry2 { IsPassword = true, Placeholder = RegistrationUserDetailsResources.PasswordPlaceholder };
            E4.SetBinding(CyvotorEntry2.TextProperty, nameof(RegistrationUserDetailsViewModel.Password), BindingMode.TwoWay);
            PasswordError = new Label();
            PasswordError.SetBinding(Label.TextProperty, nameof(RegistrationUserDetailsViewModel.PasswordErrorText));
            PasswordError.SetBinding(VisualElement.IsVisibleProperty, nameof(RegistrationUserDetailsViewModel.PasswordShowError));

            E5 = new CyvotorEntry2 { IsPassword = true, Placeholder = RegistrationUserDetailsResources.Password2Placeholder };
            E5.SetBinding(CyvotorEntry2.TextProperty, nameof(RegistrationUserDetailsViewModel.Password2), BindingMode.TwoWay);
            Password2Error = new Label();
            Password2Error.SetBinding(Label.TextProperty, nameof(RegistrationUserDetailsViewModel.Password2ErrorText));
            Password2Error.SetBinding(VisualElement.IsVisibleProperty, nameof(RegistrationUserDetailsViewModel.Password2ShowError));

            E6 = new CyvotorEntry2 { Keyboard = Keyboard.Email, Placeholder = RegistrationUserDetailsResources.EmailPlaceholder };
            E6.SetBinding(CyvotorEntry2.TextProperty, nameof(RegistrationUserDetailsViewModel.Email), BindingMode.TwoWay);
            EmailError = new Label();
            EmailError.SetBinding(Label.TextProperty, nameof(RegistrationUserDetailsViewModel.EmailErrorText));
            EmailError.SetBinding(VisualElement.IsVisibleProperty, nameof(RegistrationUserDetailsViewModel.EmailShowError));

            var twoFactorSwitch = new Switch();
            twoFactorSwitch.SetBinding(Switch.IsToggledProperty, nameof(RegistrationUserDetailsViewModel.Use2FactorAuth), BindingMode.TwoWay);

            var openOtpDialogButton = new Button();
            openOtpDialogButton.SetBinding(Button.CommandProperty, nameof(RegistrationUserDetailsViewModel.OpenOtpDialogCommand));

            var createProfileButton = new Button { Text = RegistrationUserDetailsResources.ButtonCreateProfile };
            createProfileButton.SetBinding(Button.CommandProperty, nameof(RegistrationUserDetailsViewModel.CreateProfileCommand));

            var cancelButton = new Button { Text = CommonResources.ButtonCancel };
            cancelButton.SetBinding(Button.CommandProperty, nameof(RegistrationUserDetailsViewModel.CancelCommand));

            var form = new StackLayout
            {
                Children =
                {
                    E1, FirstnameError,
                    E2, LastnameError,
                    RadioGroupOptions, genderLayout,
                    E3, UsernameError,
                    E4, PasswordError,
                    E5, Password2Error,
                    E6, EmailError,
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        Children = { twoFactorSwitch, openOtpDialogButton }
                    },
                    createProfileButton,
                    cancelButton
                }
            };

            var closeOtpDialogButton = new Button { Text = CommonResources.ButtonClose };
            closeOtpDialogButton.SetBinding(Button.CommandProperty, nameof(RegistrationUserDetailsViewModel.CloseOtpDialogCommand));

            var otpDialog = new ContentView
            {
                Content = new StackLayout { Children = { closeOtpDialogButton } }
            };
            otpDialog.SetBinding(VisualElement.IsVisibleProperty, nameof(RegistrationUserDetailsViewModel.ShowOtpDialog), BindingMode.TwoWay);

            var progress = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            progress.SetBinding(ActivityIndicator.IsRunningProperty, nameof(RegistrationUserDetailsViewModel.ShowProgress));
            progress.SetBinding(VisualElement.IsVisibleProperty, nameof(RegistrationUserDetailsViewModel.ShowProgress));

            Content = new Grid
            {
                Children =
                {
                    new ScrollView { Content = form },
                    otpDialog,
                    progress
                }
            };
        }

    }
}
