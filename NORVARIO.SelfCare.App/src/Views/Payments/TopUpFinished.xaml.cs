/*
 * Code-behind for the page shown after a top-up finishes: the back button runs the view model's
 * close command, and navigation parameters are passed on to the bound view model.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.Payments;
using Prism.Navigation;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Payments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopUpFinished : CyvotorContentPage
    {
        public TopUpFinished()
        {
            InitializeComponent();

            AssignTopMargin = true;
        }

        public override bool CyvotorBackPressed()
        {
            ((TopUpFinishedViewModel)viewModelBase).CloseCommand_Execute();

            return false;
        }

        /// <summary>
        /// The call is skipped when BindingContext is null.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((TopUpFinishedViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }
    }
}
