/*
 * Builds a resource dictionary whose entries are loaded from its paired XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace NORVARIO.SelfCare.App
{
    public partial class GlobalResources : Xamarin.Forms.ResourceDictionary
    {
        public GlobalResources()
        {
            InitializeComponent();
        }
    }
}
