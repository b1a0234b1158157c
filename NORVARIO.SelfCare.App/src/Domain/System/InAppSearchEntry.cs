using System.Collections.Generic;
using Newtonsoft.Json;
using Prism.Events;

namespace NORVARIO.SelfCare.App.Domain.System
{
    /// <summary>
    /// A page the in-app search can find. The search definitions in the app configuration give
    /// each page its tags, friendly name and weight, and say for which user type and service it
    /// applies; a result ranks by its best tag's Dice coefficient times its weight.
    /// </summary>
    public class InAppSearchEntry
    {
        /// <summary>
        /// Name of the page the entry opens.
        /// </summary>
        public string PageName { get; set; }

        /// <summary>
        /// The name shown in the results.
        /// </summary>
        public string PageFriendlyName { get; set; }

        /// <summary>
        /// Which variant of the page (e.g. the option type); entries with details match only
        /// definitions with the same details.
        /// </summary>
        public string NavDetails { get; set; }

        /// <summary>
        /// The words the search compares the query with.
        /// </summary>
        public List<string> Tags { get; set; }

        /// <summary>
        /// Multiplies the tag score when ranking; 1 unless a definition gives more.
        /// </summary>
        public double Weight { get; set; } = 1;

        /// <summary>
        /// The best tag score of the last search.
        /// </summary>
        [JsonIgnore]
        public double DiceCoefficient { get; set; }

        /// <summary>
        /// Whether the user may open the page; true unless the menu says otherwise.
        /// </summary>
        [JsonIgnore]
        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// The service type the definition applies to; blank for all.
        /// </summary>
        public string SubscriberService { get; set; }

        /// <summary>
        /// The user type the definition applies to; blank for all.
        /// </summary>
        public string UserType { get; set; }

        /// <summary>
        /// The menu event that opens the page, published with PageName.
        /// </summary>
        [JsonIgnore]
        public PubSubEvent<string> PageEvent { get; set; }
    }
}
