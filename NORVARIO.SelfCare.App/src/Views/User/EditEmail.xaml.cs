/*
 * Code-behind for a XAML page compiled at build time; it only loads its markup.
 */
using NORVARIO.SelfCare.App.Domain;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditEmail : CyvotorBaseContentPage
    {
        public EditEmail()
        {
            // Creates the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
