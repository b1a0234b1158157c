using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.General;
using System.Threading;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Views.General
{
    public partial class InAppSearch : CyvotorContentPage
    {
        /// <summary>
        /// Null until the first text change.
        /// </summary>
        private CancellationTokenSource _cancelToken;

        public InAppSearch()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.viewModelBase.OnAppearing();
        }

        /// <summary>
        /// as 'special' back button navigation in this page, take user back to wherever they may be in the Hamburger context
        /// However, we are taking them to the landing page of the current context they are in now
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            viewModelBase.ReturnToLanding();
            // Returns true, so the platform closes this page in front of the landing page.
            return true;
        }

        private void SearchFor_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = e.NewTextValue;

            // Throws if the page is wired to a different view model type.
            var vm = (InAppSearchViewModel)this.viewModelBase;
            
            // Each keystroke cancels the previous lookup's token before starting a new one, so a
            // slower earlier search cannot overwrite results for the newer text.
            _cancelToken?.Cancel();
            _cancelToken = new CancellationTokenSource();

            vm.UpdateSearchResults(txt, _cancelToken.Token);
        }
    }
}
