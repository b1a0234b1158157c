/*
 * Reports whether buying data is blocked, as a single flag.
 */
namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class BlockDataResponse
    {
        public bool BlockBuyData { get; set; }
    }
}
