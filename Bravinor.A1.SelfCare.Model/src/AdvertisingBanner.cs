/*
 * Holds one advertising banner: its title and content text, two redirect targets each with a
 * display name, and small and large images as raw bytes, each with its own type string.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class AdvertisingBanner
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string AppRedirectUrl { get; set; }
        public string AppRedirectName { get; set; }
        public string AppPageRedirect { get; set; }
        public string AppPageRedirectName { get; set; }
        public byte[] SmallBanner { get; set; }
        public byte[] LargeBanner { get; set; }
        public string SmallBannerType { get; set; }
        public string LargeBannerType { get; set; }
    }
}
