/*
 * Fills a page's labels from navigation parameters: a bill type model becomes display text through
 * HelperFunctions.MapBillingType, and a package name string is copied as is. Each key is optional,
 * so a missing key leaves its labels as the XAML set them.
 */
using Prism.Navigation;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.Helpers;
using NORVARIO.SelfCare.App.ViewModels.Packages;
using NORVARIO.SelfCare.App.Domain;

namespace NORVARIO.SelfCare.App.Views.Packages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DisclaimerTypeEpic : CyvotorBaseContentPage, INavigatedAware
    {

        public DisclaimerTypeEpic()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Empty; INavigatedAware requires this method.
        /// </summary>
        public void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("BillTypeModel"))
            {
                // A value under this key that is not a BillTypeModel makes the cast throw
                // InvalidCastException.
                Bravinor.A1.SelfCare.Model.BillSettings.BillTypeModel billTypeModel = (Bravinor.A1.SelfCare.Model.BillSettings.BillTypeModel)parameters["BillTypeModel"];

                string id = billTypeModel.BillTypeId;
                Dictionary<string, string> sasIds = billTypeModel.BillTypes;
                string billtype = HelperFunctions.MapBillingType(id, sasIds);

                // The same text goes into two places on the page.
                this.BillTypeLabel.Text = billtype;
                this.BillTypeSpan.Text = billtype;
            }

            if (parameters.ContainsKey("PackageName"))
            {
                this.PackageName.Text = (string)parameters["PackageName"];
                this.PackageName2.Text = (string)parameters["PackageName"];
            }

        }

    }
}
