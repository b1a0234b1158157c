/*
 * One blocking entry for a service, with BlockID, BlockingType and Rank all kept as strings.
 */
namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class CustomerBlockingType
    {
        public string Service { get; set; }
        public string BlockID { get; set; }

        public string BlockingType { get; set; }

        public string Rank { get; set; }

    }
}
