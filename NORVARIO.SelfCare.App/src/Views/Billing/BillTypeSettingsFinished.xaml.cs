/*
 * Page whose back press runs its view model's close command, and which hands navigation parameters
 * on to its bound view model.
 */
using NORVARIO.SelfCare.App.Domain;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillTypeSettingsFinished : CyvotorContentPage
    {
        public BillTypeSettingsFinished()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }

        /// <summary>
        /// The close command is reached through the base page's viewModelBase.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            ((ViewModels.Billing.BillTypeSettingsFinishedViewModel) viewModelBase).CloseCommand_Execute();
            return false;
        }

        /// <summary>
        /// If BindingContext is null, the parameters are dropped and nothing runs.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((ViewModels.Billing.BillTypeSettingsFinishedViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }
    }
}
