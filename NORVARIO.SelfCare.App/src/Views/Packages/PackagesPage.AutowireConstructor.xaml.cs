/*
 * Builds the packages page from its markup and lets Prism's locator attach its view model
 * automatically.
 */
using Prism.Mvvm;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    public partial class PackagesPage
    {
        public PackagesPage()
        {
            InitializeComponent();
            ViewModelLocator.SetAutowireViewModel(this, true);
            Title = "paketi";
        }
    }
}
