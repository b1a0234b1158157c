/*
 * Xamarin.Forms page whose view model is told when the page appears, and which sends back presses
 * to the landing screen.
 */
using NORVARIO.SelfCare.App.Domain;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Views.User
{
	public partial class Preferences : CyvotorContentPage
	{
		public Preferences()
		{
			InitializeComponent();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Runs only after the base page has finished its own appearing work.
			viewModelBase.OnAppearing();
		}

		public override bool CyvotorBackPressed()
		{
			viewModelBase.ReturnToLanding();
			return false;
		}
	}
}
