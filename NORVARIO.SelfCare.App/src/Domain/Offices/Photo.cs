/*
 * JSON-mapped photo entry holding three image URLs of different sizes, plus listing and
 * description text. The last two keys are camelCase, unlike the snake_case URL keys.
 */
using Newtonsoft.Json;

namespace NORVARIO.SelfCare.App.Domain.Offices
{
    public class Photo
    {
        [JsonProperty(PropertyName = "thumbnail_url")]
        public string ThumbnailUrl { get; set; }

        [JsonProperty(PropertyName = "photo_url")]
        public string PhotoUrl { get; set; }

        [JsonProperty(PropertyName = "big_photo_url")]
        public string BigPhotoUrl { get; set; }

        [JsonProperty(PropertyName = "spotListing")]
        public string SpotListing { get; set; }

        [JsonProperty(PropertyName = "spotDescription")]
        public string SpotDescription { get; set; }
    }
}
