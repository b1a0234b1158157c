/*
 * Request to swap the SIM of MsisdnToChange to NewSimNumber under the given Ban and Ben; ToString
 * lists all four values and prints nulls as empty.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class SimSwapRequest
    {
        public string MsisdnToChange { get; set; }

        public string Ban { get; set; }

        public string Ben { get; set; }

        public string NewSimNumber { get; set; }

        public override string ToString()
        {
            return "MsisdnToChange: " + MsisdnToChange + ", Ban: " + Ban + ", Ben: " + Ben + ", NewSimNumber: " + NewSimNumber;
        }
    }
}
