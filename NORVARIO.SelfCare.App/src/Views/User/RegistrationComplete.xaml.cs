/*
 * Shows the registration-complete page, fills a countdown bar for five seconds, then has the view
 * model navigate onward.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationComplete : Domain.CyvotorContentPage
    {
        public RegistrationComplete()
        {
            InitializeComponent();
            AssignTopMargin = true;
            // Runs after InitializeComponent, which creates CountdownForLogin.
            StartAnimation();
        }

        public void StartAnimation()
        {
            // Fills the bar at a steady rate over 5000 ms, then runs the view model's navigate
            // command.
            CountdownForLogin.ProgressTo(1, 5000, Easing.Linear, (d, b) =>
            {
                ((ViewModels.User.RegistrationCompleteViewModel)viewModelBase).NavigateCommand_Execute();
            });
        }

        public override bool CyvotorBackPressed()
        {
            return false;
        }
    }
}
