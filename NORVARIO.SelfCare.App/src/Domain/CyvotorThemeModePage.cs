/*
 * Content page subclass that adds no behavior of its own to CyvotorBaseContentPage.
 */
using NORVARIO.SelfCare.App.Helpers;
using Prism.Unity;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Domain
{
    public class CyvotorThemeModePage : CyvotorBaseContentPage
    {
        public CyvotorThemeModePage()
        {
        }
    }
}
