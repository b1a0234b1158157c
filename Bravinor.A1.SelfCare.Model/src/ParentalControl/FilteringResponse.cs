/*
 * Wraps the list of filtering types with their enabled flags.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class FilteringResponse
    {
        public List<FilteringType> FilteringTypes { get; set; }
    }
}
