/*
 * Code-behind for a registration page: it binds the text and visibility of four error labels to
 * validation properties of its binding context, and turns a close event into the view model's
 * cancel command.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.User;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationAuthenticate : CyvotorContentPage
    {
        public RegistrationAuthenticate()
        {
            InitializeComponent();
            // Bindings must come after InitializeComponent, which creates the named labels; the
            // paths resolve against the page's BindingContext once it is set.
            BindErrorLabels();
        }

        private void BindErrorLabels()
        {
            UsernameErrorLabel.SetBinding(Label.TextProperty, nameof(RegistrationViewModel.UsernameErrorText));
            // IsVisibleProperty is the inherited VisualElement property, so it also applies to the
            // label.
            UsernameErrorLabel.SetBinding(IsVisibleProperty, nameof(RegistrationViewModel.UsernameShowError));

            PhoneNumberErrorLabel.SetBinding(Label.TextProperty, nameof(RegistrationViewModel.PhoneNumberErrorText));
            PhoneNumberErrorLabel.SetBinding(IsVisibleProperty, nameof(RegistrationViewModel.PhoneNumberShowError));

            SmsCodeErrorLabel.SetBinding(Label.TextProperty, nameof(RegistrationViewModel.SmsCodeErrorText));
            SmsCodeErrorLabel.SetBinding(IsVisibleProperty, nameof(RegistrationViewModel.SmsCodeShowError));

            PukCodeErrorLabel.SetBinding(Label.TextProperty, nameof(RegistrationViewModel.PukCodeErrorText));
            PukCodeErrorLabel.SetBinding(IsVisibleProperty, nameof(RegistrationViewModel.PukCodeShowError));
        }

        private void Close(object sender, System.EventArgs e)
        {
            // With any other binding context, closing does nothing.
            if (this.BindingContext is RegistrationViewModel vm)
            {
                vm.CancelCommand.Execute();
            }
        }
    }
}
