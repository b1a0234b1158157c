/*
 * Bindable view model for the home detail navigation page; it holds no state or commands.
 */
namespace NORVARIO.SelfCare.App.ViewModels.General
{
    using NORVARIO.SelfCare.App.Helpers;
    using NORVARIO.SelfCare.App.Services;
    using NORVARIO.SelfCare.App.SubcriptionEvents;
    using Prism.Commands;
    using Prism.Mvvm;

    public class HomeDetailNavigationViewModel : BindableBase
    {
        public HomeDetailNavigationViewModel()
        {

        }
    }
}
