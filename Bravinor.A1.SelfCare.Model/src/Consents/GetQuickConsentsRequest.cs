/*
 * Request for quick consents by client type and optional user channel, both serialized by enum
 * name.
 */
using Bravinor.A1.SelfCare.Model.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class GetQuickConsentsRequest : RequestBase
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public ClientType ClientType { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public UserChannel? UserChannel { get; set; }

        public override string ToString()
        {
            // Logs the client type but not the user channel.
            return string.Format("{0}, ClientType:{1}", base.ToString(), ClientType.ToString()); ;
        }

    }
}
