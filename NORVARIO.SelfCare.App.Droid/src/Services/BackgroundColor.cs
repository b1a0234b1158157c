/*
 * Implements the background-color service with a setter that does nothing with the given color.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class BackgroundColor : NORVARIO.SelfCare.App.Services.IBackgroundColor
    {
        public void SetBackgroundColor(Color pColor)
        {
        }
    }
}
