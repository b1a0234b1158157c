/*
 * Consent groups plus an optional user channel, sent as a request; the channel is serialized by
 * enum name.
 */
using Bravinor.A1.SelfCare.Model.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Consents
{
    public class ConsentList : RequestBase
    {
        public IList<ConsentGroup> ConsentGroups { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public UserChannel? UserChannel { get; set; }
    }
}
