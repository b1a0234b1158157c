/*
 * A named property entry with an integer priority and its PropertyData payload.
 */
using NORVARIO.SelfCare.App.Helpers;

namespace NORVARIO.SelfCare.App.Domain.Packages
{
    public class PackageProperties
    {
        public string Name { get; set; }
        public int Priority { get; set; }
        public PropertyData PropertyData { get; set; }
    }
}
