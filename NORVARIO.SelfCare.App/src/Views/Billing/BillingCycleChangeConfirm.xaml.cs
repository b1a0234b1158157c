/*
 * Page confirming a billing cycle change, forwarding back presses and navigation parameters to its
 * view model.
 */
using Prism.Navigation;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillingCycleChangeConfirm : Domain.CyvotorContentPage
    {
        public BillingCycleChangeConfirm()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }

        /// <summary>
        /// Runs the view model's close command; the cast throws InvalidCastException unless
        /// viewModelBase is a BillingCycleChangeConfirmViewModel.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            ((ViewModels.Billing.BillingCycleChangeConfirmViewModel)viewModelBase).CloseCommand_Execute();
            return false;
        }
        
        /// <summary>
        /// Reads the view model from BindingContext, not viewModelBase, so BindingContext must also
        /// hold that type.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((ViewModels.Billing.BillingCycleChangeConfirmViewModel)BindingContext).OnNavigatedTo(parameters);
        }
    }
}
