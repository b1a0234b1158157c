/*
 * Base request plus an optional user channel written to JSON by enum name.
 */
using Bravinor.A1.SelfCare.Model.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class ConsentRequest : RequestBase
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public UserChannel? UserChannel { get; set; }
    }
}
