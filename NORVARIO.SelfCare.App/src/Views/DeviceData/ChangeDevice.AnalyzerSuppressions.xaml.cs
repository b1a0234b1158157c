using System.Diagnostics.CodeAnalysis;
using NORVARIO.SelfCare.App.Domain;
using NORVARIO.SelfCare.App.ViewModels.DeviceData;
using Prism.Navigation;

namespace NORVARIO.SelfCare.App.Views.DeviceData
{
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global",
        Justification = "Members are accessed through XAML bindings or code-behind")]
    [SuppressMessage("ReSharper", "UnusedMember.Global",
        Justification = "Members are accessed through XAML bindings or code-behind")]
    public partial class ChangeDevice : CyvotorBaseContentPage, INavigatedAware
    {
    }
}
