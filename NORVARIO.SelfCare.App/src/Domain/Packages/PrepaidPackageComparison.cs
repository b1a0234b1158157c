/*
 * Bundles two prepaid product packages, the user's own and the compared one, with their group
 * configurations.
 */
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model.App;

namespace NORVARIO.SelfCare.App.Domain.Packages
{
    public class PrepaidPackageComparison
    {
        public ProductPackage MyPackageData { get; set; }
        public ProductPackage ComparingPackageData { get; set; }
        public List<PackageGroupConfiguration> Configurations { get; set; }
    }
}
