/*
 * One filtering type name, held in FilteringType1, with its Enabled flag.
 */
namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class FilteringType
    {
        public string FilteringType1 { get; set; }

        public bool Enabled { get; set; }
    }
}
