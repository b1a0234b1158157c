// Stand-in for FFImageLoading.Forms (not served here): written from this project's callers.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>
    /// An image view (Source, Aspect, size requests as on Xamarin.Forms' Image); the stand-in
    /// loads and shows its source as Image does, without a download cache.
    /// </summary>
    public class CachedImage : Image
    {
    }
}
