/*
 * Paged citizenship search by text, with a ShowAllItems flag.
 */
namespace Bravinor.A1.SelfCare.Model.Autocomplete
{
    public class CitizenshipRequest : Paging
    {
        public string Citizenship { get; set; }

        public bool ShowAllItems { get; set; }
    }
}
