/*
 * Gives the Xamarin.Forms settings page a parameterless constructor that builds its XAML-declared
 * layout on creation.
 */
using NORVARIO.SelfCare.App.Core;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.Billing;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillTypeSettings : CyvotorContentPage
    {
        public BillTypeSettings()
        {
            // Controls named in the compiled XAML stay null until this call assigns them.
            InitializeComponent();
        }
    }
}
