using NORVARIO.SelfCare.App.Domain;

using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditProfile : CyvotorBaseContentPage
    {
        /// <summary>
        /// Builds the page from its XAML.
        /// </summary>
        public EditProfile()
        {
            InitializeComponent();
        }
    }
}
