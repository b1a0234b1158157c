/*
 * A country given by a string Id and a Name.
 */
namespace Bravinor.A1.SelfCare.Model.Roaming
{
    public class Country
    {
        public string Id { get; set; }
        public string Name { get; set; }
        
    }
}
