/*
 * Being a List of ProductPackage itself, a group holds its packages directly and adds an id, group
 * and section names, and a show-name flag.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Domain.Packages
{
    public class ProductPackageGroup : List<ProductPackage>
    {
        public string GroupName { get; set; }
        public string GroupId { get; set; }
        public bool ShowGroupName { get; set; }

        public string SectionName { get; set; }
    }
}
