/*
 * Search filter for tribes by text, result count, sort order and free-slot option. With no base
 * class, base.ToString() yields object's default text, the full type name.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class GetTribesRequest
    {
        public string SearchString { get; set; }
        public int NumberOfResults { get; set; }
        public SortOrder SortOrder { get; set; }
        public FreeSlots FreeSlots { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, SearchString:{SearchString}, NumberOfResults:{NumberOfResults}, SortOrder:{SortOrder}, FreeSlots:{FreeSlots}";
        }
    }
}
