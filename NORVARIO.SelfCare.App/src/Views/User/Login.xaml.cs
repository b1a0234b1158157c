/*
 * Code-behind for the login page: tapping the remember-credentials label toggles its checkbox, and
 * the page's appear and disappear events are passed on to the base page's view model.
 */
using NORVARIO.SelfCare.App.Domain;
using Xamarin.Forms;
using Prism.Navigation;
using Prism.Services;
using System;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.CustomControls;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : CyvotorBaseContentPage
    {
        public Login()
        {
            AssignTopMargin = true;

            InitializeComponent();
            BindingContextChanged += OnBindingContextChanged;
        }

        private void RememberCredentialsLabel_OnTapped(object sender, EventArgs e)
        {
            // Flipping the current value lets a tap on the label work like a tap on the checkbox
            // itself.
            RememberCredentialsCheckbox.Checked = !RememberCredentialsCheckbox.Checked;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The base handling runs first, and only then is the view model told.
            this.viewModelBase.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            this.viewModelBase.OnDisappearing();
        }
    }
}
