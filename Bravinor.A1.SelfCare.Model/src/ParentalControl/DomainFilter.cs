/*
 * One domain filter with Id, Name and whether it is Enabled.
 */
namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class DomainFilter
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; }
    }
}
