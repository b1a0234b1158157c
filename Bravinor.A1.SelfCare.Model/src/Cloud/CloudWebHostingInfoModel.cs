/*
 * Web hosting list with a description and an error code.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudWebHostingInfoModel
    {
        public IList<WebHostingInfoModel> WebHostingInfoList { get; set; }
        public string Description { get; set; }
        public string ErrorCode { get; set; }
    }
}
