/*
 * One top-up record: when it happened, its TotalAmount and a description.
 */
using Bravinor.A1.SelfCare.Model.Usage;
using System;

namespace Bravinor.A1.SelfCare.Model.TopUps {
    public class TopUp {
        public DateTime RechargingDate { get; set; }
        public TotalAmount Amount { get; set; }
        public string Description { get; set; }
    }
}
