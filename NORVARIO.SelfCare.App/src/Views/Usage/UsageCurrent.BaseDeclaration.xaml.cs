namespace NORVARIO.SelfCare.App.Views.Usage
{
    public partial class UsageCurrent : global::NORVARIO.SelfCare.App.Domain.CyvotorContentPage
    {
    }
}
