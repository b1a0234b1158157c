/*
 * Page code-behind that only loads its XAML layout and adds no logic.
 */
using NORVARIO.SelfCare.App.Domain;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Billing {
	public partial class SepaOrderDisclaimer : CyvotorBaseContentPage {
		public SepaOrderDisclaimer() {
			// Builds the XAML content; named elements stay null until this runs.
			InitializeComponent();
		}
	}
}
