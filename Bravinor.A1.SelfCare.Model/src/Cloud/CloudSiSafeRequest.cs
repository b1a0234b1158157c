/*
 * Request naming the SiSafe option to act on; ToString adds its id to the base log text.
 */
using Bravinor.A1.SelfCare.Model.Common;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudSiSafeRequest : RequestBase
    {
        public string SiSafeOptionId { get; set; }

        public override string ToString()
        {
            return string.Format("{0} SiSafeOptionId:{1}", base.ToString(), SiSafeOptionId);
        }
    }
}
