/*
 * One citizenship entry with its id, display text and code.
 */
namespace Bravinor.A1.SelfCare.Model.Autocomplete
{
    public class CitizenshipModel
    {
        public string Id { get; set; }
        public string Citizenship { get; set; }
        public string Code { get; set; }
    }
}
