/*
 * Code-behind for the LoginWithFingerprint page that sets its top-margin flag before loading XAML
 * and passes each appearance on to its view model.
 */
using NORVARIO.SelfCare.App.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginWithFingerprint : CyvotorBaseContentPage
    {
        public LoginWithFingerprint()
        {
            AssignTopMargin = true;

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This runs after the base page's own appearance handling has finished.
            viewModelBase.OnAppearing();
        }
    }
}
