/*
 * Page code-behind that loads its compiled XAML layout, then sets the inherited AssignTopMargin
 * flag on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NORVARIO.SelfCare.App.Domain;

namespace NORVARIO.SelfCare.App.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LostPasswordStepTwo : CyvotorBaseContentPage
    {
        public LostPasswordStepTwo ()
        {
            // Builds the XAML-defined controls; named elements are null until this runs.
            InitializeComponent();

            AssignTopMargin = true;
        }
    }
}
