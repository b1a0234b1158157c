/*
 * Code-behind that forwards the back-button press and arrival navigation parameters to the view
 * model held in BindingContext, keeping no state of its own.
 */
using Prism.Navigation;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.Payments;

namespace NORVARIO.SelfCare.App.Views.Payments
{
    public partial class CreateTopUpInvoice : CyvotorContentPage
    {
        public CreateTopUpInvoice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null BindingContext skips the call, but a BindingContext of another type makes the
        /// cast throw.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            ((CreateTopUpInvoiceViewModel)BindingContext)?.GoToOverview();
            // Returns false; what the caller does with it is decided in CyvotorContentPage.
            return false;
        }

        /// <summary>
        /// Parameters pass unchanged to the view model.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((CreateTopUpInvoiceViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }
    }
}
