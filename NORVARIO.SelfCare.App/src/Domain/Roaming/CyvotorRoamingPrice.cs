using Bravinor.A1.SelfCare.Model.Roaming;

namespace NORVARIO.SelfCare.App.Domain.Roaming
{
    /// <summary>
    /// One roaming price of an operator, as the roaming page shows it.
    /// </summary>
    public class CyvotorRoamingPrice
    {
        public string Name { get; set; }
        public string UnitId { get; set; }
        public decimal Price { get; set; }
        public bool IsEU { get; set; }

        /// <summary>
        /// Copies the price from the API model; roamingPrice must be non-null.
        /// </summary>
        public CyvotorRoamingPrice(RoamingPrice roamingPrice)
        {
            Name = roamingPrice.Name;
            UnitId = roamingPrice.UnitId;
            Price = roamingPrice.Price;
            IsEU = roamingPrice.IsEU;
        }
    }
}
