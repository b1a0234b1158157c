/*
 * One roaming price for an operator: its name, unit id, decimal price, and whether it is an EU
 * price.
 */
namespace Bravinor.A1.SelfCare.Model.Roaming
{
    public class RoamingPrice
    {
        public int OperatorId { get; set; }
        public string Name { get; set; }
        public string UnitId { get; set; }
        public decimal Price { get; set; }
        public bool IsEU { get; set; }
    }
}
