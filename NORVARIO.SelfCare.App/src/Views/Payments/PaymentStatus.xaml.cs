using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using Prism.Navigation;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Payments
{
#pragma warning disable CA1506 // Avoid excessive class coupling
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentStatus : CyvotorContentPage
    {
        public PaymentStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Back press runs the same close logic as the Close button; returning false reports the
        /// press as not consumed, so what follows depends on CyvotorContentPage.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            ((PaymentStatusViewModel)viewModelBase).CloseCommand_Execute();
            return false;
        }

        /// <summary>
        /// Forwards navigation parameters to the auto-wired view model; the null-conditional skips
        /// the call when no binding context is set yet.
        /// </summary>
        public void OnNavigatedTo(INavigationParameters parameters)
        {
            ((PaymentStatusViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }
    }
#pragma warning restore CA1506 // Avoid excessive class coupling
}
