/*
 * Page code-behind that loads its XAML layout, then switches on the inherited AssignTopMargin
 * setting.
 */
using NORVARIO.SelfCare.App.Domain;

namespace NORVARIO.SelfCare.App.Views.General
{
    public partial class TermsAndConditions: CyvotorBaseContentPage
    {
        public TermsAndConditions()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }
    }
}
