using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.CustomControls
{
    /// <summary>
    /// A row of the device manufacturer and model lists.
    /// </summary>
    public class CyvotorDeviceViewCell : ViewCell
    {
    }
}
