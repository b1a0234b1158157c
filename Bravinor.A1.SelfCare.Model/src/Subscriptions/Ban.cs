/*
 * A Ban with its number, its list of Ben entries and a membership flag.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Subscriptions {
    public class Ban {
        public string BanNumber { get; set; }
        public List <Ben> Bens { get; set; } 
        public bool IsSimplKidzMember { get; set; }
    }
}
