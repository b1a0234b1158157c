/*
 * JSON mapping for the "params" block of an offices response. It holds result counts, several
 * signature strings, per-platform ad flags, the query string and location text. Each property is
 * bound to its snake_case key by JsonProperty, so the C# names can differ from the keys.
 */
using Newtonsoft.Json;

namespace NORVARIO.SelfCare.App.Domain.Offices
{
    public class Params
    {
        /// <summary>
        /// Typed as object, so Json.NET keeps whatever JSON value arrives here, a primitive or a
        /// token, without a type conversion.
        /// </summary>
        [JsonProperty(PropertyName = "iphone_version")]
        public object IphoneVersion { get; set; }

        [JsonProperty(PropertyName = "current_location")]
        public string CurrnetLocation { get; set; }

        [JsonProperty(PropertyName = "full_address")]
        public string FullAddress { get; set; }

        [JsonProperty(PropertyName = "flags")]
        public string Flags { get; set; }

        /// <summary>
        /// Left at 0 when the key is absent from the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "total_found")]
        public int TotalFound { get; set; }

        [JsonProperty(PropertyName = "total_pages")]
        public int TotalPages { get; set; }

        [JsonProperty(PropertyName = "categories_signature")]
        public string CategoriesSignature { get; set; }

        [JsonProperty(PropertyName = "cities_signature")]
        public string CitiesSignature { get; set; }

        [JsonProperty(PropertyName = "countries_signature")]
        public string CountriesSignature { get; set; }

        [JsonProperty(PropertyName = "mobile_translations_signature_iphone")]
        public string MobileTranslationsSignatureIphone { get; set; }

        [JsonProperty(PropertyName = "mobile_translations_signature_android")]
        public string MobileTranslationsSignatureAndroid { get; set; }

        /// <summary>
        /// The three ad flags stay false when their keys are absent.
        /// </summary>
        [JsonProperty(PropertyName = "iphone_ads")]
        public bool IphoneAds { get; set; }

        [JsonProperty(PropertyName = "iphone_fullscreen_ads")]
        public bool IphoneFullscreenAds { get; set; }

        [JsonProperty(PropertyName = "android_ads")]
        public bool AndroidAds { get; set; }

        [JsonProperty(PropertyName = "query_string")]
        public string QueryString { get; set; }
        
        [JsonProperty(PropertyName = "max_photos")]
        public int MaxPhotos { get; set; }

        /// <summary>
        /// Also typed as object, so the "ll" value is stored in whatever shape it has in the JSON.
        /// </summary>
        [JsonProperty(PropertyName = "ll")]
        public object LL { get; set; }
    }
}
