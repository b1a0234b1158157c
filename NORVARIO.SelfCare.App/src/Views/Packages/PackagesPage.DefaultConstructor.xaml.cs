/*
 * Gives the packages page a parameterless constructor that only builds its XAML-defined layout,
 * which is compiled at build time.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Domain.Packages;
using NORVARIO.SelfCare.App.Services;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using Prism.Ioc;
using Styles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Unity;
using NORVARIO.SelfCare.App.ApplicationResources.Localization;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackagesPage : CyvotorContentPage
    {
        public PackagesPage()
        {
            // Builds the controls declared in the page's XAML; named elements stay null until this
            // runs, so it must come before any code that uses them.
            InitializeComponent();
        }
    }
}
