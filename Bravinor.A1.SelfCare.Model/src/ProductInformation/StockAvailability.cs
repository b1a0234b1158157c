/*
 * Result of a stock check: whether the stock is available, and how many items were requested.
 */
namespace Bravinor.A1.SelfCare.Model.ProductInformation
{
    public class StockAvailability
    {
        public bool IsAvailable { get; set; }
        public int NumberOfRequestedItems { get; set; }
    }
}
