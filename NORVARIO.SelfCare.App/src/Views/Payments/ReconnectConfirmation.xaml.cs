/*
 * Code-behind for a page whose XAML is compiled at build time; the constructor only loads that
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace NORVARIO.SelfCare.App.Views.Payments {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReconnectConfirmation : NORVARIO.SelfCare.App.Domain.CyvotorBaseContentPage {
        
        public ReconnectConfirmation() {
            // Builds the controls from the paired XAML, so named elements stay null until this
            // call returns.
            this.InitializeComponent();
        }
    }
}
