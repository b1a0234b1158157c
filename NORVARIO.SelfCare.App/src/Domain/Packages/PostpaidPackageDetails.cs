/*
 * Pairs one postpaid package with the list of package group configurations that goes with it.
 */
using System.Collections.Generic;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Packages;

namespace NORVARIO.SelfCare.App.Domain.Packages
{
    public class PostpaidPackageDetails
    {
        public List<PackageGroupConfiguration> PackageGroupConfigurationList { get; set; }
        public PackagePostpaidModel PackageData { get; set; }
    }
}
