/*
 * Holds the data for swapping a subscriber's SIM: the Msisdn, which the only constructor requires,
 * the current and new SIM numbers, and the PUK and PIN2 codes.
 */
namespace Bravinor.A1.SelfCare.Model.Phone
{
    public class SimSwapData
    {
        public SimSwapData(string msisdn)
        {
            Msisdn = msisdn;
        }

        public string Msisdn { get; set; }
        public string CurrentSimNumber { get; set; }
        public string NewSimNumber { get; set; }
        public string Puk1 { get; set; }
        public string Puk2 { get; set; }
        public string Pin2 { get; set; }
    }
}
