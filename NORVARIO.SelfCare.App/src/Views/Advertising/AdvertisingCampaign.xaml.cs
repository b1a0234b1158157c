/*
 * Code-behind for a compiled XAML page that hands its appearing event to the view model and turns
 * a back press into a return to the landing page.
 */
using NORVARIO.SelfCare.App.Domain;
using Prism.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Advertising
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdvertisingCampaign : CyvotorContentPage
    {
        private readonly IEventAggregator _eventAggregator;

        public AdvertisingCampaign()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after base.OnAppearing, so the page's own appearing steps finish before the
            // view model's.
            viewModelBase.OnAppearing();
        }

        public override bool CyvotorBackPressed()
        {
            viewModelBase.ReturnToLanding();
            return false;
        }
    }
}
