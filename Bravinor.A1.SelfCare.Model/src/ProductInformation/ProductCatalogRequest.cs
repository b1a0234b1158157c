/*
 * Request for product catalogue data that names one Id.
 */
namespace Bravinor.A1.SelfCare.Model.ProductInformation
{
    public class ProductCatalogRequest
    {
        public string Id { get; set; }
    }
}
