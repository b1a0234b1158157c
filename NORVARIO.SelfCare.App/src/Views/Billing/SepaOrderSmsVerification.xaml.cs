/*
 * Xamarin.Forms page that loads its layout from XAML and passes each appearing event on to the
 * base page's view model.
 */
using NORVARIO.SelfCare.App.Domain;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    public partial class SepaOrderSmsVerification : CyvotorBaseContentPage
    {
        public SepaOrderSmsVerification()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base handler, so the page's own appearing logic finishes first.
            this.viewModelBase.OnAppearing();
        }
    }
}
