/*
 * Fingerprint setup page that passes its appearing event on to the view model and, when a
 * FingerprintSetupViewModel is bound, answers a back press by running that view model's cancel
 * command.
 */
using NORVARIO.SelfCare.App.ViewModels.User;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FingerprintSetup
    {
        public FingerprintSetup()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs after the base appearing logic, so the view model's work follows the page's
            // own.
            viewModelBase.OnAppearing();
        }

        public override bool CyvotorBackPressed()
        {
            // A direct cast, so a binding context of any other type throws instead of giving null.
            var viewModel = (FingerprintSetupViewModel)BindingContext;
            if (viewModel != null)
            {
                viewModel.CancelCommand.Execute();
                
                return false;
            }

            return true;
        }
    }
}
