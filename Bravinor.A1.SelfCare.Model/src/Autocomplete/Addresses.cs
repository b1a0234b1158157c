/*
 * Paged list of address results, with the same ShowAllItems flag as the request.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Autocomplete
{
    public class Addresses : Paging
    {
        public IList<Address> List { get; set; }

        public bool ShowAllItems { get; set; }
    }
}
