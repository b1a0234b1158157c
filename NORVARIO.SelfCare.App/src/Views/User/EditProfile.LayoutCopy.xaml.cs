/*
 * Builds the profile-editing page in code, binding each control to a view-model property by name.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Extensions;
using NORVARIO.SelfCare.App.Layout;
using NORVARIO.SelfCare.App.ViewModels.User;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class EditProfile : CyvotorBaseContentPage
    {
        /// <summary>
        /// The progress overlay is added after the ScrollView, so it draws on top while
        /// ShowProgress is true.
        /// </summary>
        private void InitializeComponent()
        {
            var userNameLabel = new Label();
            userNameLabel.SetBinding(Label.TextProperty, nameof(EditProfileViewModel.UserName));

            var roleTypeLabel = new Label();
            roleTypeLabel.SetBinding(Label.TextProperty, nameof(EditProfileViewModel.RoleType));

            var firstNameEntry = new Entry();
            firstNameEntry.SetBinding(Entry.TextProperty, nameof(EditProfileViewModel.FirstName));

            FirstNameErrorLabel = new Label();
            FirstNameErrorLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(EditProfileViewModel.FirstNameShowError));
            FirstNameErrorLabel.SetBinding(Label.TextProperty, nameof(EditProfileViewModel.FirstNameErrorText));

            var lastNameEntry = new Entry();
            lastNameEntry.SetBinding(Entry.TextProperty, nameof(EditProfileViewModel.LastName));

            LastNameErrorLabel = new Label();
            LastNameErrorLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(EditProfileViewModel.LastNameShowError));
            LastNameErrorLabel.SetBinding(Label.TextProperty, nameof(EditProfileViewModel.LastNameErrorText));

            var placeOfBirthEntry = new Entry();
            placeOfBirthEntry.SetBinding(Entry.TextProperty, nameof(EditProfileViewModel.PlaceOfBirth));

            PlaceOfBirthErrorLabel = new Label();
            PlaceOfBirthErrorLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(EditProfileViewModel.PlaceOfBirthShowError));
            PlaceOfBirthErrorLabel.SetBinding(Label.TextProperty, nameof(EditProfileViewModel.PlaceOfBirthErrorText));

            var placeOfBirthSection = new StackLayout
            {
                Children = { placeOfBirthEntry, PlaceOfBirthErrorLabel }
            };
            placeOfBirthSection.SetBinding(VisualElement.IsVisibleProperty, nameof(EditProfileViewModel.PlaceOfBirthRequested));

            GenderRadioGroup = new CyvotorBindableRadioGroup();
            GenderRadioGroup.SetBinding(CyvotorBindableRadioGroup.SelectedIndexProperty, nameof(EditProfileViewModel.GenderTypeIndex));

            var sendButton = new Button();
            sendButton.SetBinding(Button.CommandProperty, nameof(EditProfileViewModel.SendData));

            MainContent = new StackLayout
            {
                Children =
                {
                    userNameLabel,
                    roleTypeLabel,
                    firstNameEntry,
                    FirstNameErrorLabel,
                    lastNameEntry,
                    LastNameErrorLabel,
                    placeOfBirthSection,
                    GenderRadioGroup,
                    sendButton
                }
            };

            var progressIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            progressIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(EditProfileViewModel.ShowProgress));
            progressIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(EditProfileViewModel.ShowProgress));

            var progressOverlay = new Grid
            {
                Children = { progressIndicator }
            };
            progressOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(EditProfileViewModel.ShowProgress));

            Content = new Grid
            {
                Children =
                {
                    new ScrollView { Content = MainContent },
                    progressOverlay
                }
            };
        }
    }
}
