/*
 * Reads an image's pixel width and height from its encoded bytes without decoding the pixels
 * themselves.
 */
using Android.Graphics;
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Droid.Services
{
    public class ImageResource : NORVARIO.SelfCare.App.Services.IImageResource
    {
        public Size GetSize(byte[] imageData)
        {
            var options = new BitmapFactory.Options();
            // With this flag only the header is parsed. If the bytes cannot be decoded, both sizes
            // come back as -1.
            options.InJustDecodeBounds = true;
            BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length, options);

            return new Size()
            {
                Width = options.OutWidth,
                Height = options.OutHeight
            };
        }
    }
}
