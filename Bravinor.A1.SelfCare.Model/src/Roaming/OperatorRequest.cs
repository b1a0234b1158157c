/*
 * Request for roaming operators in one or more countries, with a flag to include their prices.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Roaming
{
    public class OperatorRequest : RequestBase
    {
        public const string NotEmptyError = "notempty_error";

        public IList<string> CountryId { get; set; }
        public bool WithPrices { get; set; }

        public override string ToString()
        {
            // Stays null when CountryId is null or empty, so ToString then returns null and no
            // base text.
            string countryIds = null;

            if (CountryId != null && CountryId.Count > 0)
            {
                countryIds = "Id: ";

                foreach (var id in CountryId)
                {
                    // Each id is appended after ", ", so the ids 5 and 7 give "Id: , 5, 7".
                    countryIds = $"{countryIds}, {id}";
                }

            }
            return countryIds;
        }
    }
}
