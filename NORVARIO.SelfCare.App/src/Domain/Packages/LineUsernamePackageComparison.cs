/*
 * Bundles group configurations with two line-username postpaid packages: the user's own package
 * and the one it is compared against.
 */
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Packages;

namespace NORVARIO.SelfCare.App.Domain.Packages
{
    public class LineUsernamePackageComparison
    {
        public List<PackageGroupConfiguration> Configurations { get; set; }
        public PackagePostpaidLineUsernameModel MyPackageData { get; set; }
        public PackagePostpaidLineUsernameModel ComparingPackageData { get; set; }
    }
}
