/*
 * Code-behind for a top-up order page that passes the amount chosen in a radio group to its view
 * model.
 */
using NORVARIO.SelfCare.App.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Payments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopUpOrder : CyvotorBaseContentPage
    {
        public TopUpOrder()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Assumes viewModelBase is a TopUpOrderViewModel, since the cast throws otherwise; the
        /// checked integer e becomes TopUpAmount.
        /// </summary>
        private void AmountRadioGroup_OnCheckedChanged(object sender, int e)
        {
            ((ViewModels.Payments.TopUpOrderViewModel)viewModelBase).TopUpAmount = e;
        }
    }
}
