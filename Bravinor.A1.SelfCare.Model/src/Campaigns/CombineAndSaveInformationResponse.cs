/*
 * Wraps the list of Combine and Save member entries.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Campaigns
{
    public  class CombineAndSaveInformationResponse
    {
        public List<CombineAndSaveInformation> CombineAndSaveMember { get; set; }
    }
}
