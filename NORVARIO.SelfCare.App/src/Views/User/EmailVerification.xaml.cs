using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.User;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailVerification : CyvotorContentPage
    {
        public EmailVerification()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Back is redirected to the landing screen via the view model; the returned false is
        /// passed back to CyvotorContentPage, whose handling of it decides whether default back
        /// navigation runs.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            viewModelBase.ReturnToLanding();
            return false;
        }

        /// <summary>
        /// Forwards navigation parameters to the autowired view model; if BindingContext is another
        /// type, they are dropped.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (BindingContext is EmailVerificationViewModel viewModel)
            {
                viewModel.OnNavigatedTo(parameters);
            }
        }
    }
}
