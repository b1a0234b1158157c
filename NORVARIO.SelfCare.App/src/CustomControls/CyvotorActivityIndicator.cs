/*
 * Presents a loading indicator as a content view whose only content is a 100 by 100 CachedImage of
 * the ajaxloader.gif file, built once in the constructor. Two bindable properties, IsRunning
 * (default false) and Color (default Color value), are stored through the bindable-property system
 * and send their changes to static callbacks.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class CyvotorActivityIndicator : ContentView
    {
        /// <summary>
        /// Registered with one-way binding and no validation, so OnRunningChanged runs only when
        /// the stored value actually changes.
        /// </summary>
        public static BindableProperty IsRunningProperty =
            BindableProperty.Create("IsRunning", typeof(bool), typeof(CyvotorActivityIndicator), false, BindingMode.OneWay, null, OnRunningChanged);

        public bool IsRunning
        {
            get { return (bool)GetValue(IsRunningProperty); }
            set { SetValue(IsRunningProperty, value); }
        }

        public static BindableProperty ColorProperty =
            BindableProperty.Create("Color", typeof(Color), typeof(CyvotorActivityIndicator), default(Color), BindingMode.OneWay, null, OnColorChanged);

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        private static void OnRunningChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            
        }

        private static void OnColorChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            
        }

        public CyvotorActivityIndicator()
	    {
	        var loadingImage = new CachedImage
	        {
                Source = ImageSource.FromFile("ajaxloader.gif"),
                WidthRequest = 100,
                HeightRequest = 100,
	        };

	        this.Content = loadingImage;
        }
    }
}
