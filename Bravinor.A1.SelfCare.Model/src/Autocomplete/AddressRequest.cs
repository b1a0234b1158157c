/*
 * Paged address search by street text, with a ShowAllItems flag.
 */
namespace Bravinor.A1.SelfCare.Model.Autocomplete
{
    public class AddressRequest : Paging
    {
        public string Street { get; set; }

        public bool ShowAllItems { get; set; }
    }
}
