using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Configuration
{
    /// <summary>
    /// Colours the pages set in code, taken from the theme's resources.
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// The main colour of icons and headers in the current theme.
        /// </summary>
        public static Color MainColor => (Color)Application.Current.Resources["DefaultIconColor"];
    }
}
