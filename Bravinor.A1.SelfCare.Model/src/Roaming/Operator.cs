/*
 * A roaming operator with a numeric Id, a name, a boolean flag, promotion description, code and
 * number, and its list of roaming prices.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Roaming
{
    public class Operator
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Vodafone { get; set; }
        public string PromoDescription { get; set; }
        public string PromoCode { get; set; }
        public string PromoNumber { get; set; }
        public IList<RoamingPrice> RoamingPrices { get; set; }
    }
}
