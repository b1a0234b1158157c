/*
 * Returns the user's system font scale from the application configuration, where 1.0 means the
 * default text size.
 */
using NORVARIO.SelfCare.App.Services;
using Android.App;

namespace NORVARIO.SelfCare.App.Droid.Services
{

    public class FontScale : IFontScale
    {
        public float GetSystemFontScale()
        {
            return Application.Context.Resources.Configuration.FontScale;
        }
    }
}
