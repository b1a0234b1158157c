/*
 * Adds an OrderNumber string to the inherited order result.
 */
namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class BobOrderResultModel : OrderResultModel
    {
        public string OrderNumber { get; set; }
    }
}
