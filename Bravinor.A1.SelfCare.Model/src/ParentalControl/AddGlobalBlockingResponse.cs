/*
 * Reports whether a blocking already existed and the list of blocking table ids.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class AddGlobalBlockingResponse
    {
        public bool BlockingExisted { get; set; }
        public IList<string> BlockingTableID { get; set; }
    }
}
