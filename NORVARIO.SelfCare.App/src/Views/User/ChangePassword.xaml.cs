/*
 * Code-behind for a password-change page with three password entries, each paired with a reveal
 * button. A click flips that entry between masked and plain text and swaps the button's style
 * between the "Icon_EyeOn" and "Icon_EyeOff" application resources.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization;

namespace NORVARIO.SelfCare.App.Views.User
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ChangePassword : CyvotorBaseContentPage
  {
    public ChangePassword()
    {
      // This must run before any handler, because it creates the named entries and buttons from
      // the XAML.
      this.InitializeComponent();
    }

    private void ShowOldPassword_Clicked(object sender, EventArgs e)
    {
      // The entry's IsPassword flag is the only toggle state, and the icon is re-chosen from it on
      // each click.
      if(OldPasswordInput.IsPassword)
      {
        // The indexer throws if the key is missing from the application resources.
        ShowOldPassword.Style = (Style)Application.Current.Resources["Icon_EyeOn"];
        OldPasswordInput.IsPassword = false;
      }
      else
      {
        ShowOldPassword.Style = (Style)Application.Current.Resources["Icon_EyeOff"];
        OldPasswordInput.IsPassword = true;
      }
    }

    private void ShowNewPassword_Clicked(object sender, EventArgs e)
    {
      // This is the same toggle, applied to the first new-password entry.
      if(NewPasswordInput.IsPassword)
      {
        ShowNewPassword.Style = (Style)Application.Current.Resources["Icon_EyeOn"];
        NewPasswordInput.IsPassword = false;
      }
      else
      {
        ShowNewPassword.Style = (Style)Application.Current.Resources["Icon_EyeOff"];
        NewPasswordInput.IsPassword = true;
      }
    }

    private void ShowNewPassword2_Clicked(object sender, EventArgs e)
    {
      // This is the same toggle, applied to the confirmation entry.
      if(NewPasswordInput2.IsPassword)
      {
        ShowNewPassword2.Style = (Style)Application.Current.Resources["Icon_EyeOn"];
        NewPasswordInput2.IsPassword = false;
      }
      else
      {
        ShowNewPassword2.Style = (Style)Application.Current.Resources["Icon_EyeOff"];
        NewPasswordInput2.IsPassword = true;
      }
    }
  }
}
