/*
 * One archive entry: when a change happened, its details, change type and status. The JSON names
 * match the ArchiveOrderBy keys.
 */
using System;
using Newtonsoft.Json;

namespace Bravinor.A1.SelfCare.Model.Archive
{
    public class OrderHistoryModel
    {
        [JsonProperty("dateTime")]
        public DateTime DateTime { get; set; }

        [JsonProperty("details")]
        public string Details { get; set; }

        [JsonProperty("changeType")]
        public string ChangeType { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
