/*
 * A page of top-ups: the list, named Vouchers, and the filter for it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.TopUps
{
    public class TopUpsModel {
        /// <summary>
        /// Creates a filter so that Filter starts with its defaults rather than null.
        /// </summary>
        public TopUpsModel() {
            Filter = new TopUpsFilter();
        }

        public TopUpsFilter Filter { get; set; }

        public IList<TopUp> Vouchers { get; set; }
    }
}
