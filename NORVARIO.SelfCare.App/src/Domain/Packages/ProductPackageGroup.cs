/*
 * Groups product packages under one section heading for the packages list.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Domain.Packages
{
    public class ProductPackageGroup
    {
        public string SectionName { get; set; }
        public List<ProductPackage> Packages { get; set; }
    }
}
