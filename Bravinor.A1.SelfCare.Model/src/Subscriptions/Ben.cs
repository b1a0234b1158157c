/*
 * A Ben with its number, its type and the subscribers under it.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Subscriptions {

    public class Ben {

        /// <summary>
        /// Subscribers starts as an empty list, so it is not null unless it is reassigned.
        /// </summary>
        public Ben()
        {
            Subscribers = new List<Subscriber>();
        }

        public string BenNumber { get; set; }
        public List<Subscriber> Subscribers { get; set; }
        public string BenType { get; set; }
    }
}
