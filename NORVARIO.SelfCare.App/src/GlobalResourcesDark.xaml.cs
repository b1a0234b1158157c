/*
 * Resource dictionary whose entries are defined in its companion XAML, compiled at build time
 * rather than parsed at runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class GlobalResourcesDark : ResourceDictionary
    {
        public GlobalResourcesDark()
        {
            // Fills the dictionary from its XAML markup; without this call the dictionary has no
            // entries.
            InitializeComponent();
        }
    }
}
