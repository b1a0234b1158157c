/*
 * Base phone setting model that adds display text and a change flag to the request fields; its
 * attribute makes PhoneSettingsType report Base.
 */
using Newtonsoft.Json;

namespace Bravinor.A1.SelfCare.Model
{
    [PhoneSettingsType(PhoneSettingsType.Base)]
    public class PhoneSettingsBaseModel : PhoneSettingsBaseRequest, IPhoneSettings, IPhoneSettingsBase
    {
        public PhoneSettingsBaseModel()
        {
            // New instances allow changes unless IsChangePossible is cleared later.
            IsChangePossible = true;
        }

        public string Name { get; set; }

        public bool IsChangePossible { get; set; }

        public string Disclaimer { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Json.NET leaves both encoded strings out of its output.
        /// </summary>
        [JsonIgnore]
        public string EncodedOffer { get; set; }

        [JsonIgnore]
        public string EncodedProduct { get; set; }
    }
}
