/*
 * Themed page that builds its XAML layout and forwards appearing events to its view model.
 */
using NORVARIO.SelfCare.App.Domain;

namespace NORVARIO.SelfCare.App.Views.General
{
    public partial class PreLoginChecks : CyvotorThemeModePage
    {
        public PreLoginChecks()
        {
            AssignTopMargin = true;

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Skipped when no view model is set.
            viewModelBase?.OnAppearing();
        }
    }
}
