/*
 * Code-behind for a XAML page whose constructor builds the declared layout, then turns on the
 * inherited AssignTopMargin setting.
 */
using NORVARIO.SelfCare.App.Domain;

namespace NORVARIO.SelfCare.App.Views.User
{
    public partial class LostPasswordStepTempCode : CyvotorBaseContentPage
    {
        public LostPasswordStepTempCode()
        {         
            InitializeComponent();
            AssignTopMargin = true;
        }
    }
}
