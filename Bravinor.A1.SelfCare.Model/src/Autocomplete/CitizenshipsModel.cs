/*
 * Paged list of citizenship entries, plus the ShowAllItems flag.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Autocomplete
{
    public class CitizenshipsModel : Paging
    {
        public IList<CitizenshipModel> List { get; set; }

        public bool ShowAllItems { get; set; }
    }
}
