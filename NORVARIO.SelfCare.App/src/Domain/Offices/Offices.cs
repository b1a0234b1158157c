/*
 * Root JSON shape of an offices response, mapping "params" to Parameters and "spots" to a list of
 * Spot.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Domain.Offices
{
    public class Offices
    {
        [JsonProperty(PropertyName = "params")]
        public Params Parameters { get; set; }
        [JsonProperty(PropertyName = "spots")]
        public List<Spot> Locations { get; set; }
    }
}
