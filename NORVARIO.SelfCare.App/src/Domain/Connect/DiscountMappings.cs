/*
 * Holds a fixed lookup of discount labels and their readable descriptions as a read-only
 * collection of five label and description pairs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NORVARIO.SelfCare.App.Domain.Connect
{
    /// <summary>
    /// Its fields are public and writable, so entries are plain pairs, not protected values.
    /// </summary>
    public class DiscountItem
    {
        public string DiscountLabel;
        public string DiscountDescription;
    }

    /// <summary>
    /// Holds only the static list; any search by label is done by its users.
    /// </summary>
    public static class DiscountMappings
    {
        /// <summary>
        /// ReadOnlyCollection blocks adding or removing entries, but each DiscountItem's fields can
        /// still be changed.
        /// </summary>
        public static readonly ReadOnlyCollection<DiscountItem> DiscountItems = new ReadOnlyCollection<DiscountItem>(
            new List<DiscountItem>
            {
                new DiscountItem
                {
                    // Each label in the list is distinct, so a search by label finds at most one
                    // description.
                    DiscountLabel = "OPTSECU1",
                    DiscountDescription = "A1 Protekt"
                },
                new DiscountItem
                {
                    DiscountLabel = "OPTPARCON",
                    DiscountDescription = "A1 Parental control"
                },
                new DiscountItem
                {
                    DiscountLabel = "OPATVOYO",
                    DiscountDescription = "programski paket VOYO"
                },
                new DiscountItem
                {
                    DiscountLabel = "OPATHBOD",
                    DiscountDescription = "programski paket HBO-OD"
                },
                new DiscountItem
                {
                    DiscountLabel = "OPATBLKN",
                    DiscountDescription = "programski paket Balkan"
                }
            });
    }
}
