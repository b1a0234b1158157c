/*
 * Gives the PaymentSettings page a parameterless constructor that only builds the layout declared
 * in its XAML.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization.Billing;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentSettings : CyvotorContentPage
    {
        public PaymentSettings()
        {
            // Builds the controls from the compiled XAML; fields for named elements stay null
            // until this call runs.
            InitializeComponent();
        }
    }
}
