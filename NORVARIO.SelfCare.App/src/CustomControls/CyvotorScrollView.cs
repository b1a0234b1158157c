/*
 * Extends ScrollView with a single bindable InterceptMoveEvent flag, false by default. The class
 * only stores the flag and never reads it.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    public class CyvotorScrollView : ScrollView
    {
        public static BindableProperty InterceptMoveEventProperty = BindableProperty.Create(nameof(InterceptMoveEvent),
            typeof(bool), typeof(CyvotorScrollView), false);

        public bool InterceptMoveEvent
        {
            get { return (bool)GetValue(InterceptMoveEventProperty); }
            set { SetValue(InterceptMoveEventProperty, value); }
        }
    }
}
