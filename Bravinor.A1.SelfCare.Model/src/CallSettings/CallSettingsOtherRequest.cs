/*
 * Request that adds an Id to the base request.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.CallSettings
{
    
    public class CallSettingsOtherRequest : RequestBase
    {
        public string Id { get; set; }
        public override string ToString()
        {
            // Appends Id to the base request's own log text.
            return string.Format("{0}, Id: {1}", base.ToString(), Id);
        }

    }
}
