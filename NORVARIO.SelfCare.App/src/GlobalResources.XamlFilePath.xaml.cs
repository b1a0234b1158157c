using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App
{
    [Xamarin.Forms.Xaml.XamlFilePath("GlobalResources.xaml")]
    public partial class GlobalResources : ResourceDictionary
    {
    }
}
