using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Services
{
    /// <summary>
    /// Reads image data. Implemented by the platform project.
    /// </summary>
    public interface IImageResource
    {
        /// <summary>
        /// Width and height of the encoded image, or -1 for both when it cannot be decoded.
        /// </summary>
        Size GetSize(byte[] imageData);
    }
}
