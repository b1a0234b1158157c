/*
 * Sets domain filters; ToString lists each filter's Id and Name after the base text.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class SetDomainFilteringRequest : RequestBase
    {
        public List<DomainFilter> Filters { get; set; }

        public override string ToString()
        {
            string filters = string.Empty;
            if (Filters != null)
                foreach (var filter in Filters)
                {
                    // Each entry starts with ", ", so two filters give ", Filter(Id: 1 Name: a),
                    // Filter(Id: 2 Name: b)".
                    filters += ", Filter(Id: " + filter.Id + " Name: " + filter.Name + ")";
                }
            // Each entry ends with ")", so Trim(',') drops only the leading comma; a null list
            // leaves filters empty.
            filters = filters.Trim(',');
            return $"{base.ToString()}, {filters}'";
        }
    }
}
