/*
 * A usage value and its accompanying Text, both kept as strings.
 */
namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class VpnUsage
    {
        public string Usage { get; set; }
        public string Text { get; set; }
    }
}
