/*
 * Web hosting list with a description, without an error code field.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CloudWebHostingsData
    {
        public IList<WebHostingInfoModel> WebHostingInfoList { get; set; }
        public string Description { get; set; }
    }
}
