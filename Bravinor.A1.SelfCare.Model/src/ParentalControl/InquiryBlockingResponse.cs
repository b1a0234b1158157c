/*
 * Reports the global blocking type as a single flag.
 */
namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class InquiryBlockingResponse
    {
        public bool BlockGlobalType { get; set; }
    }
}
