/*
 * Code-behind for a registration details page: pressing back runs the view model's cancel command,
 * and completing entries E1 to E5 moves focus to the next one.
 */
using NORVARIO.SelfCare.App.CustomControls;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.User;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.User
{
    [Xamarin.Forms.Xaml.XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationUserDetails : CyvotorContentPage
    {
        public RegistrationUserDetails() : base()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }

        /// <summary>
        /// The cast throws InvalidCastException if viewModelBase is not a
        /// RegistrationUserDetailsViewModel.
        /// </summary>
        public override bool CyvotorBackPressed()
        {
            ((RegistrationUserDetailsViewModel)viewModelBase).CancelCommand.Execute();

            return false;
        }

        /// <summary>
        /// When an entry is completed, focus moves to the next: E1 to E2 and so on, ending at E6.
        /// </summary>
        private void E1_OnCompleted(object sender, EventArgs e)
        {
            E2.Focus();
        }

        private void E2_OnCompleted(object sender, EventArgs e)
        {
            E3.Focus();
        }

        private void E3_OnCompleted(object sender, EventArgs e)
        {
            E4.Focus();
        }

        private void E4_OnCompleted(object sender, EventArgs e)
        {
            E5.Focus();
        }
        private void E5_OnCompleted(object sender, EventArgs e)
        {
            E6.Focus();
        }
    }
}
