/*
 * Sets filtering types; ToString lists each filter's Enabled flag and FilteringType1 after the
 * base text.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class SetFilteringRequest : RequestBase
    {
        public List<FilteringType> Filters { get; set; }

        public override string ToString()
        {
            string filters = string.Empty;
            if (Filters != null)
                foreach (var filter in Filters)
                {
                    filters = $"{filters}, Filter(Enabled: {filter.Enabled} Type: {filter.FilteringType1})";
                }
            // Only the first entry's leading comma is trimmed; with a null or empty list the text
            // after the base stays empty.
            filters = filters.Trim(',');
            return $"{base.ToString()}, {filters}'";
        }
    }
}
