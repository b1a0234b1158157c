using NORVARIO.SelfCare.App.Domain;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ProfileSettings : CyvotorContentPage
  {
    public ProfileSettings()
    {
      InitializeComponent();
    }


    /// <summary>
    /// When the view appears
    /// </summary>
    protected override void OnAppearing()
    {
      // Base call runs first so page lifecycle handling completes before the view model refreshes
      // its data.
      base.OnAppearing();

      viewModelBase.OnAppearing();
    }

    public override bool CyvotorBackPressed()
    {
      viewModelBase.ReturnToLanding();
      // Returning false after navigating to the landing page; what false means depends on
      // CyvotorContentPage.
      return false;
    }
  }
}
