/*
 * Xamarin.Forms page code-behind whose constructor loads its XAML-declared layout, then sets the
 * inherited AssignTopMargin flag to true.
 */
using Xamarin.Forms;

// ReSharper disable SuggestBaseTypeForParameter
// ReSharper disable UnusedMember.Global

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class LostPasswordStepOne
    {
        public LostPasswordStepOne()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }
    }
}
