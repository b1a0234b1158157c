/*
 * Page that loads its XAML layout, asks for a top margin, passes navigation parameters to its view
 * model and turns the back action into that view model's close command.
 */
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.Localization;
using NORVARIO.SelfCare.App.ViewModels.Options;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App.Views.Info
{
    public partial class OptionChangeConfirm : CyvotorContentPage
    {
        public OptionChangeConfirm()
        {
            InitializeComponent();
            AssignTopMargin = true;
        }

        /// <summary>
        /// An unset BindingContext skips the call, but one of another type makes the cast throw.
        /// </summary>
        public void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
        {
            ((OptionChangeConfirmViewModel)BindingContext)?.OnNavigatedTo(parameters);
        }

        public override bool CyvotorBackPressed()
        {
            ((OptionChangeConfirmViewModel)BindingContext)?.CloseCommand.Execute();
            return false;
        }
    }
}
