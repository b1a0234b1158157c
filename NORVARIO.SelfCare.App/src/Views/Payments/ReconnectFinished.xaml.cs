/*
 * Page that compiles its XAML, requests a top margin, sends back presses to its view model's close
 * command, and passes navigation parameters to its binding-context view model.
 */
using Prism.Navigation;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Payments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReconnectFinished : Domain.CyvotorContentPage
    {
        public ReconnectFinished()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }

        public override bool CyvotorBackPressed()
        {
            ((ViewModels.Payments.ReconnectFinishedViewModel)viewModelBase).CloseCommand_Execute();

            return false;
        }

        /// <summary>
        /// Does nothing when BindingContext is null, but a BindingContext of any other type makes
        /// the cast throw.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((ViewModels.Payments.ReconnectFinishedViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }
    }
}
