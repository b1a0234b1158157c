/*
 * Page shown once the order completes: the back button sends the user through the view model back
 * to payment settings, and navigation parameters are forwarded to the bound view model.
 */
using System.CodeDom.Compiler;
using NORVARIO.SelfCare.App.Domain;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SepaOrderCompleted : CyvotorContentPage
    {
        public SepaOrderCompleted()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }

        public override bool CyvotorBackPressed()
        {
            viewModelBase.ReturnToPaymentSettings();
            return false;
        }

        /// <summary>
        /// The cast throws if BindingContext is some other type, and the call is skipped when
        /// BindingContext is null.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((ViewModels.Billing.SepaOrderCompletedViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }
    }
}
