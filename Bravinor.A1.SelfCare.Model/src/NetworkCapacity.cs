/*
 * Two flags telling whether LTE and TV are available.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class NetworkCapacity
    {
        public bool LteAvailable { get; set; }

        public bool TvAvailable { get; set; }
    }
}
